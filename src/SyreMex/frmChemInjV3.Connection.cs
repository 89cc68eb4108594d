/*
 * Drives one V3 chemical injection controller window in one of two modes: locally over a serial
 * port, or remotely through the gateway window held in theParent. The local constructor opens the
 * port and starts a background reader that builds lines byte by byte, strips terminal escape
 * sequences and hands each line to the UI thread, first to the debug terminal and log, then to the
 * parser. Remote work goes through RC_request, which wraps each request in an over-the-air frame
 * and sends it through the gateway. ApplyAllSettings validates the form, reads the device, then
 * writes each changed setting in a fixed order, stopping at the first failure.
 */
using System;
using System.Collections;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace SyreMex
{
    // What no fragment of frmChemInjV3 held: its state fields, the two constructors (local on a port, as
    // frmMain opens it; remote through a gateway, as frmGW_ota_config opens it), the serial transport and the
    // helpers the fragments call. Written after the sibling frmChemInjV3LiteBCO (src/SyreMex/frmChemInjV3LiteBCO.cs).
    public partial class frmChemInjV3
    {
        const int index_mask = 0xf0;
        const int total_mask = 15;
        const int default_checkin_interval = 60;
        /// <summary>
        /// Markers for values not read yet: the uint current* fields start at 65535 and the string
        /// fields at "unknown"; checkinIntSeconds and the byte fields start at their type's maximum
        /// in the same way.
        /// </summary>
        const uint unknown_uint = 65535;
        const string unknown_string = "unknown";

        /// <summary>
        /// Set only by the remote constructor, so it stays null locally; the shown callers reach
        /// RC_request and the gateway version check only when bRemoteConfig is true.
        /// </summary>
        public frmGW theParent = null;
        public sfConfig.NCConfigCommand curOtaCommand;
        /// <summary>
        /// RC_request zeroes both masks before each request is sent.
        /// </summary>
        public int packet_mask = 0, packet_mask_target = 0;
        int packet_total = 0, packet_index = 0;
        /// <summary>
        /// RC_request increments it before building each frame, so the first frame carries 2; being
        /// a byte, it wraps from 255 to 0.
        /// </summary>
        public byte seqnum = 1;
        Timer calFinished = null;

        private uint currentRadioRangeIdx = unknown_uint;
        private uint currentNetworkIndex = unknown_uint;
        private uint currentRadioGroup = unknown_uint;
        private uint currentCryptoOn = unknown_uint;
        private bool currentCryptoHide = false;
        private string currentCryptoKey = unknown_string;
        private uint currentCorpID = unknown_uint;
        private string passphrase = unknown_string;
        private ushort checkinIntSeconds = 65535;
        private string nodeName = unknown_string;
        private byte modbusId = 255;
        private byte baudRateFactor = 255;
        private byte uartMode = 255;

        public Chem_Inj_Data_V3 cic_data = new Chem_Inj_Data_V3();
        public ArrayList changeLog = new ArrayList();
        public SerialCommand curCommand;
        DateTime cmdEnd;

        /// <summary>
        /// setVersionDependentFlags combines this with curEngrRevison into one decimal version.
        /// </summary>
        public decimal curAPversion = 0.0m;
        private decimal curEngrRevison = 0;
        private int bootloader_version;

        private frmDebug_ChemInj debug;
        private frmSettingsSave saveSettings;
        private frmSettingsLoad loadSettings;
        private frmNodeFileManager nfm;
        private frmChemInjV2_hourly hourlyVolume;
        private frmChemInjV3_modbus mbSettings;
        private frmChemInjV3_zero zeroForm;
        private frmChemInjV3_specGrav specGrav;
        private frmChemInjV3Settings settings;
        private frmRebootWarning rebootWarning;
        private frmBusyWait busyWait;
        private Logger ChemInjlog;

        /// <summary>
        /// Created in create, so it is non-null in both modes, but only the local constructor opens
        /// it.
        /// </summary>
        public SerialPort serialPort;
        private TcpClient tcpSocket = null;
        /// <summary>
        /// Public because the hourly log window's connection check reads it together with
        /// hourly_log_supported.
        /// </summary>
        public bool tcpSocketOpened = false;
        private bool tcpSocketPollStatus = false;
        private bool tcpReaderEnabled = false;
        private bool serialReaderEnabled = false;
        private Thread reader;

        public bool bDeviceIsManualCal = false;
        public bool bRemoteConfig = false;
        private bool bRefreshing = false;
        private uint numChangedSettings = 0;

        private bool radio_detected = true;
        private bool radio_bootload_supported = false;
        private bool radio_corpID_supported = false;
        private bool range_mode_supported = false;
        private bool encryption_supported = false;
        /// <summary>
        /// Public for the hourly log window, whose Read Log and Erase Log buttons do nothing while
        /// this is false.
        /// </summary>
        public bool hourly_log_supported = false;
        private bool bPumpConstInQPD = false;
        private bool bMeasuredDepthRetained = false;
        private bool bVariableSpeedPumpSupported = false;
        private bool bAvgPumpCurrentSupported = false;
        private bool bPumpDailyQuartsSupported = false;
        private bool bForceCalActiveOTASupported = false;

        private bool bCalibratingViaLCD = false;
        private bool bManualCalInProgress = false;
        private bool bManualCalInvalidParam = false;
        private bool bManualCalWaitingValveClose = false;
        private bool bManualCalTimedOut = false;
        private bool bManualCalNotSetup = false;
        private bool bManualCalLowLevel = false;
        private bool bManualCalSuccess = false;
        private bool bManualCalFailed = false;
        private bool bManualCancelled = false;
        private bool bManualCalRedo = false;
        private float manualCalPumpConstant = 0;
        private float manualCalVoltage = 0;

        public CheckBox encryptionCheckBox
        {
            get { return cbCryptoOn; }
        }

        public ToolStripMenuItem websiteMenuStrip
        {
            get { return prinotiaWebsiteToolStripMenuItem; }
        }

        // local: frmMain opens the controller (V3, or V3 Lite when manualCal) on a serial port
        public frmChemInjV3(string port, bool manualCal)
        {
            // InitializeComponent must run before create, which resizes the list views' columns
            // and sets the title.
            InitializeComponent();
            ToolkitLocale.setup(this);
            bDeviceIsManualCal = manualCal;
            create();
            // The file name carries the local time to the second, so each window writes its own
            // log unless two open within the same second.
            ChemInjlog = new Logger("CHEM_INJ_CONTR_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            ChemInjlog.Open();
            // Buttons start locked; only a successful port open in the block below unlocks them,
            // while Offline mode can unlock them by hand.
            lockButtons();
            // Only names starting with "COM" are opened; with null or any other name the window
            // stays locked with no port open.
            if (port != null && port.StartsWith("COM"))
            {
                serialPort.PortName = port;
                serialPort.BaudRate = 9600;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = true;
                // One millisecond read timeout; the reader polls BytesToRead before each read.
                serialPort.ReadTimeout = 1;
                try
                {
                    // If Open throws, the status shows the failure, no reader starts, the buttons
                    // stay locked and Offline stays enabled.
                    serialPort.Open();
                    statuslabel.Text = serialPort.PortName + " Open";
                    btnOffline.Enabled = false;
                    // Must be true before the thread starts, or SerialReader's loop exits at once.
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    // A background thread does not keep the process alive after the windows close.
                    reader.IsBackground = true;
                    reader.Start();
                    unlockButtons();
                }
                catch (Exception)
                {
                    statuslabel.Text = "Failed to Open " + serialPort.PortName;
                }
            }
        }

        // remote: frmGW_ota_config opens the controller through the gateway (V4 = manual calibration)
        public frmChemInjV3(frmGW parent, bool manualCal)
        {
            InitializeComponent();
            ToolkitLocale.setup(this);
            bDeviceIsManualCal = manualCal;
            create();
            theParent = parent;
            // Makes ApplyAllSettings, the pump rate buttons and setVersionDependentFlags take
            // their over-the-air paths.
            bRemoteConfig = true;
            // The radio settings box is disabled because ApplyAllSettings writes radio settings
            // only in local mode.
            btnOffline.Enabled = false;
            chkTCP.Enabled = false;
            gbRadioSettings.Enabled = false;
            lvRegisterList.Visible = false;
            lockButtons();
        }

        private void create()
        {
            // The title comes from the product name list, at one index for the manual-calibration
            // device and another otherwise.
            Text = ToolkitLocale.ProductNames[bDeviceIsManualCal ? 53 : 21];
            lvConfigList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvRegisterList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            serialPort = new SerialPort();
            calFinished = new Timer();
            calFinished.Elapsed += new ElapsedEventHandler(calFinishedElapsed);
            debug = new frmDebug_ChemInj(this);
            nfm = new frmNodeFileManager(this);
            // Each child window gets this form as its parent; the hourly log window takes its V3
            // constructor.
            hourlyVolume = new frmChemInjV2_hourly(this);
            mbSettings = new frmChemInjV3_modbus(this);
            zeroForm = new frmChemInjV3_zero(this);
            specGrav = new frmChemInjV3_specGrav(this);
            settings = new frmChemInjV3Settings(this);
        }

        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button text holds the mode: "Offline" means the window is not offline yet, so a
            // press enters Offline mode and unlocks the buttons with no connection.
            if (btnOffline.Text == "Offline")
            {
                btnOffline.Text = "Online";
                statuslabel.Text = "Offline Mode";
                unlockButtons();
                return;
            }
            btnOffline.Text = "Offline";
            statuslabel.Text = "Not Connected";
            lockButtons();
        }

        public void SendString(string s)
        {
            // The command is UTF-8 encoded and ended with a carriage return.
            SendData(new UTF8Encoding().GetBytes(s + "\r"));
        }

        public void SendData(byte[] data)
        {
            // Writes only while the port is open; otherwise the bytes are dropped and the caller
            // gets no signal.
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
        }

        private void SerialReader()
        {
            // Holds a partial line across polls until its '\n' arrives.
            StringBuilder lineBuffer = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        // Each byte becomes one char; the line ends at '\n', which stays in the
                        // string handed on.
                        int received = serialPort.ReadByte();
                        lineBuffer.Append((char)received);
                        if (received == '\n')
                        {
                            string line = lineBuffer.ToString();
                            // Strip terminal escape sequences
                            while (line.Contains("\u001B["))
                            {
                                // Removes eight characters from the first ESC, or fewer when the
                                // line ends sooner; the loop repeats while any "ESC[" remains.
                                line = line.Remove(line.IndexOf('\u001B'), Math.Min(8, line.Length - line.IndexOf('\u001B')));
                            }
                            // Invoke blocks the reader until the UI thread has handled the line,
                            // so lines reach the terminal and then the parser strictly in arrival
                            // order.
                            this.Invoke(new StringDelegate(terminal_print), new object[] { line });
                            this.Invoke(new StringDelegate(StringParser), new object[] { line });
                            // A fresh buffer starts the next line.
                            lineBuffer = new StringBuilder();
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // Closing the port makes the port calls throw InvalidOperationException, which
                    // ends the loop; while the port is still open the error is ignored and polling
                    // continues.
                    if (!serialPort.IsOpen)
                    {
                        break;
                    }
                }
                catch
                {
                }
                // Sleeps one millisecond between polls so the loop does not spin while no bytes
                // wait.
                Thread.Sleep(1);
            }
        }

        private void terminal_print(string s)
        {
            // The debug terminal gets every line even while hidden; the log gets it only while its
            // file is open.
            debug.debugterminal.AppendText(s);
            if (ChemInjlog != null && ChemInjlog.isOpen)
            {
                ChemInjlog.AppendToLog(s, true);
            }
        }

        // the V3 Lite calibrates by hand: the calibration box says so
        private void setManualCal()
        {
            lblForceCal.Text = bDeviceIsManualCal ? "Manual calibration (V3 Lite)" : "";
        }

        // no firmware version thresholds are in the repo: every feature counts as present from firmware 1.00 on
        // (chosen); over the air, as the sibling V3 Lite BCO, force calibration from gateway version 1.41 on
        private void setVersionDependentFlags()
        {
            // Example: version 1.02 with engineering revision 15 gives 1.02 + 15 / 10000 = 1.0215.
            decimal version = curAPversion + curEngrRevison / 10000m;
            if (bRemoteConfig)
            {
                // Over the air, only the force-calibration flag is set, from the gateway's
                // configuration version; the other feature flags keep their defaults.
                bForceCalActiveOTASupported = theParent.configMainVersion.CompareTo(new Version(1, 41)) >= 0;
                return;
            }
            // The update check uses the V3 Lite product name for the manual-calibration device and
            // the V3 name otherwise.
            updateAvailable.Visible = frmMain.checkforMainboardUpdate(bDeviceIsManualCal ? "Chemical_Injection_V3_Lite" : "Chemical_Injection_V3", version, false);
            // With the threshold at 1.0, a version of 0.99 leaves all six flags false and 1.0215
            // sets them all true.
            hourly_log_supported = bPumpDailyQuartsSupported = bAvgPumpCurrentSupported = version >= 1.0m;
            bPumpConstInQPD = bMeasuredDepthRetained = bVariableSpeedPumpSupported = version >= 1.0m;
        }

        // validate, read what the device holds, then write each setting that differs
        private bool ApplyAllSettings()
        {
            // Locally an open port is required; in remote mode no connection is checked here.
            if (!bRemoteConfig && !serialPort.IsOpen)
            {
                return false;
            }
            // Each READ_ method returns error text for invalid entries, and an empty concatenation
            // means every entry passed.
            string strErrMsg = READ_modeSettings() + READ_radioSettings() + READ_deviceSettings();
            if (strErrMsg != String.Empty)
            {
                MessageBox.Show(strErrMsg, "Invalid Entries", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The device is read first so each hasChanged check compares the form against what the
            // device holds now.
            if (bRemoteConfig ? !RC_GET_AllParameters(false) : !GET_AllParameters())
            {
                return false;
            }
            statuslabel.Text = "Applying settings...";
            // Radio settings are written only locally and only when a radio was detected.
            if (!bRemoteConfig && radio_detected)
            {
                if (radioRangehasChanged() && !SET_radioRange()) return false;
                if (radioNetworkhasChanged() && !SET_radioNetwork()) return false;
                if (radioGroupHasChanged() && !SET_radioGroup()) return false;
                // With encryption on, a single key write covers changes to on/off, key and hide;
                // with it off, the key is erased and the corp ID rewritten.
                if (cbCryptoOn.Checked)
                {
                    if ((cryptoOnHasChanged() || cryptoKeyhasChanged() || cryptoHidehasChanged()) && !SET_radioKey()) return false;
                }
                else if (cryptoOnHasChanged() || corpIDhasChanged() || cryptoHidehasChanged())
                {
                    if (!SET_radioKeyErased() || !SET_radioCorpId()) return false;
                }
            }
            // The writes run in this fixed order; the first failure returns false, leaving any
            // earlier writes already applied on the device.
            if (checkinIntervalHasChanged() && !(bRemoteConfig ? RC_SET_checkinInterval() : SET_checkinInterval())) return false;
            if (modbusIdHasChanged() && !(bRemoteConfig ? RC_SET_modbusId() : SET_modbusId())) return false;
            if (nodeNameHasChanged() && !(bRemoteConfig ? RC_SET_nodeName() : SET_nodeName())) return false;
            if (baudRateHasChanged() && !(bRemoteConfig ? RC_SET_baud() : SET_baud())) return false;
            if (uartModeHasChanged() && !(bRemoteConfig ? RC_SET_uart() : SET_uart())) return false;
            if (modeHasChanged() && !(bRemoteConfig ? RC_SET_controllerMode() : SET_controllerMode())) return false;
            if (contractHourHasChanged() && !(bRemoteConfig ? RC_SET_contractHour() : SET_contractHour())) return false;
            if (pumpOnTimeHasChanged() && !(bRemoteConfig ? RC_SET_pumpOnTime() : SET_pumpOnTime())) return false;
            if (pumpIntervalHasChanged() && !(bRemoteConfig ? RC_SET_pumpInterval() : SET_pumpInterval())) return false;
            if (qtsPerUnitVolumeHasChanged() && !(bRemoteConfig ? RC_SET_qtsPerUnitVol() : SET_qtsPerUnitVol())) return false;
            if (timebaseHasChanged() && !(bRemoteConfig ? RC_SET_timebase() : SET_timebase())) return false;
            if (dosingAmountHasChanged() && !(bRemoteConfig ? RC_SET_dosingAmount() : SET_dosingAmount())) return false;
            // re-read and show what the device now holds, as the sibling V3 Lite BCO does
            return bRemoteConfig ? RC_RefreshInfo() : RefreshInfo();
        }

        // one over-the-air request through the gateway
        private bool RC_request(sfConfig.NCConfigCommand command, byte[] data, string doing, int timeout)
        {
            statuslabel.Text = doing;
            // Each request gets a new sequence number and clears the packet masks before the frame
            // is built.
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)command, data);
            curOtaCommand = command;
            // Buttons stay locked while the gateway command runs and are unlocked afterwards,
            // whether it succeeded or not.
            lockButtons();
            // The frame goes to the gateway as text after "radio ota pkt "; the result is whatever
            // the gateway command reports.
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), timeout);
            unlockButtons();
            statuslabel.Text = result ? "Success" : "Timed out: " + doing;
            return result;
        }

        public bool RC_GET_AllParameters(bool bUsingChildForm)
        {
            return RC_request(sfConfig.NCConfigCommand.GET_ALL_PARAMS, new byte[0], "Getting all configurable parameters.", 10);
        }

        public bool RC_StopCalibration()
        {
            // The abort request carries one zero byte.
            return RC_request(sfConfig.NCConfigCommand.CMD_CHEM_INJ_ABORT_CAL, new byte[1], "Aborting Calibration...", 5);
        }

        public bool RC_SET_clearVolumes()
        {
            return RC_request(sfConfig.NCConfigCommand.CHEM_INJ_CLEAR_VOL, new byte[0], "Zeroing total volume...", 5);
        }

        public bool RC_GET_errorStatus()
        {
            return RC_request(sfConfig.NCConfigCommand.GET_PARAM, new byte[] { (byte)sfConfig.NCConfigTag.CHEM_INJ_ERROR_BITS }, "Reading error status...", 5);
        }

        public bool RC_SET_errorStatusClear()
        {
            // The error bits tag followed by two zero bytes writes a zero value to clear them.
            return RC_request(sfConfig.NCConfigCommand.SET_PARAM, new byte[] { (byte)sfConfig.NCConfigTag.CHEM_INJ_ERROR_BITS, 0, 0 }, "Clearing injection errors...", 5);
        }

        // the Modbus TCP module's addresses, as the V3 Lite BCO asks for them: 0 reads; 1 and the twelve octets (IP address,
        // gateway, netmask) write; the parser fills the Modbus TCP window from the reply
        public bool RC_GET_modbusSettings()
        {
            // Thirteen zero bytes: a leading 0 asks for a read, and the remaining twelve are left
            // blank.
            return RC_request(sfConfig.NCConfigCommand.CMD_MB_TCP_SERVER, new byte[13], "Getting modbus settings...", 5);
        }

        public bool RC_SET_modbusSettings(byte[] octets)
        {
            // A leading 1 asks for a write; octets must hold at most twelve bytes, or CopyTo
            // throws.
            byte[] data = new byte[13];
            data[0] = 1;
            octets.CopyTo(data, 1);
            return RC_request(sfConfig.NCConfigCommand.CMD_MB_TCP_SERVER, data, "Setting modbus settings...", 5);
        }

        // the system settings dialog's values, each tag with its value as getLengthfromTag gives its length
        public bool RC_SET_systemSettings(bool bUsingChildForm)
        {
            // The settings dialog builds the whole tag and value payload.
            return RC_request(sfConfig.NCConfigCommand.SET_PARAM, settings.RC_systemSettingsPayload(), "Setting system settings...", 5);
        }

        // Pump Rate Get/Set (a variable-speed pump in MANUAL mode), as the clock's: over the air the pump rate tag,
        // locally "cic 0 pumprate [n]" (chosen), whose "CIC 0 PUMPRATE = n" the CIC_PUMPRATE parser reads
        private void btnPumpRateGet_Click(object sender, EventArgs e)
        {
            // If neither mode can reach the device, success stays false and the status reports a
            // timeout.
            bool success = false;

            lockButtons();

            statuslabel.Text = "Getting pump rate...";

            if (bRemoteConfig)
            {
                success = RC_GET_pumprate();
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = SendCommand(SerialCommand.CIC_PUMPRATE, "cic 0 pumprate", 5);
            }

            if (success)
            {
                // The setpoint box is refilled only after a successful reply.
                FILL_pumpRateSetpoint();
                statuslabel.Text = ("Success");
            }
            else
            {
                statuslabel.Text = ("Timed out getting pump rate");
            }

            unlockButtons();
        }

        private void btnPumpRateSet_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();

            ushort rate;
            // Accepts only whole numbers from 0 to 65535, so "-1" or "70000" shows "Invalid Pump
            // Rate" and nothing is sent.
            if (ushort.TryParse(tbPumpRate.Text, out rate))
            {
                statuslabel.Text = "Setting pump rate...";

                if (bRemoteConfig)
                {
                    // Over the air the set is followed by a get, so the box shows the value the
                    // device reports back.
                    success = RC_SET_pumprate(rate);
                    if (success)
                    {
                        success = RC_GET_pumprate();
                    }
                }
                else if (serialPort.IsOpen || tcpSocketOpened)
                {
                    // Locally a single command both sets the rate and returns the value the parser
                    // reads.
                    success = SendCommand(SerialCommand.CIC_PUMPRATE, "cic 0 pumprate " + rate, 5);
                }

                if (success)
                {
                    FILL_pumpRateSetpoint();
                    statuslabel.Text = ("Success");
                }
                else
                {
                    statuslabel.Text = ("Timed out setting pump rate");
                }
            }
            else
            {
                statuslabel.Text = ("Invalid Pump Rate");
            }

            unlockButtons();
        }
    }
}
