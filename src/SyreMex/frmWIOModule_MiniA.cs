/*
 * A Windows Forms window that configures a wireless I/O module, either directly over a serial port
 * or remotely through a gateway window. Both constructors call setup to build the controls and
 * helper windows. The serial constructor then opens the port and starts a background thread. That
 * thread gathers bytes into lines ending in a newline and hands each line to the UI thread, first
 * for the debug terminal and log, then for a parser. Over the air, each request increments a
 * sequence number, zeroes the packet-tracking masks and sends a frame through the parent gateway.
 * Setting controls stay locked until a device is reachable or offline mode is chosen.
 */
using System;
using System.Collections;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    // What no fragment of frmWIOModule_MiniA (Wireless RSD) held: its fields, the console commands it waits
    // for, the constructors (on a port, or over the air through a gateway), the serial transport (9600 8N1,
    // lines ending in "\r", as the sibling module forms), and the remote-configuration helpers frmGW calls.
    public partial class frmWIOModule_MiniA
    {
        /// <summary>
        /// Commands on the local console path; curCommand holds one of these, and NONE means no
        /// command is pending.
        /// </summary>
        public enum WIOMCommand
        {
            NONE, ABORT, RETURN, INFO, CHECKIN, CHECKIN_INTERVAL, DEVNAME,
            PROGRAM_LIST, PROGRAM_ID, PROGRAM_COMMFAIL, PROGRAM_MESGFAIL, PROGRAM_FAILMASK, PROGRAM_DEBOUNCE, PROGRAM_RELAY, PROGRAM_COUNTCLR,
            RADIO, RADIO_SHOW, RADIO_POWER, RADIO_CORPID, RADIO_KEY, RADIO_NETWORK, RADIO_GROUP, RADIO_MODE, RADIO_CAL,
            SCALE, SCALE_SHOW_ALL, SCALE_ADJ, SCALE_ADJ_SHOW_ALL,
            SENSOR_ZERO, SENSOR_ZERO_SHOW, SENSOR_ZERO_RESET, STATECHANGE, STATELATCH
        }

        // the relay buttons' captions, which tell the state to set
        private const string ENERGIZE_RELAY1 = "Energize Relay 1";
        private const string DEENERGIZE_RELAY1 = "De-energize Relay 1";
        private const string ENERGIZE_RELAY2 = "Energize Relay 2";
        private const string DEENERGIZE_RELAY2 = "De-energize Relay 2";

        // the "not read yet" values
        private const uint unknown_uint = 0xFFFFFFFF;
        private const string unknown_string = "<unknown>";

        // packet_index of a GET_ALL_PARAMS reply: high nibble the packet's number, low nibble the number of packets
        private const int index_mask = 0xF0;
        /// <summary>
        /// With the existing masks, a packet_index of 0x23 gives 0x23 &amp; index_mask = 0x20 (the
        /// packet number, still in the high nibble) and 0x23 &amp; total_mask = 3 packets in all.
        /// </summary>
        private const int total_mask = 0x0F;

        private Logger WirelessRSDlog;
        private frmDebug debug;
        public SerialPort serialPort;
        /// <summary>
        /// Loop condition of SerialReader; it is set true only after the port has opened.
        /// </summary>
        private bool serialReaderEnabled = false;
        private Thread reader;
        private frmGW theParent;
        private frmBusyWait busyWait;
        private frmSettingsSave saveSettings;
        private frmSettingsLoad loadSettings;
        private frmRebootWarning rebootWarning;
        private frmWIOModule_MiniA_debounce debouncefrm;
        private frmWIOModule_MiniA_statelatch stateLatchfrm;
        private frmWIOModule_MiniA_analog_zero zerofrm;

        private TextBox[] analog_scaleLowValues;
        private TextBox[] analog_scaleHighValues;
        private TextBox[] analog_adjustValues;
        private CheckBox[] relay_failsafeButtons;

        /// <summary>
        /// Set true as the last step of both constructors.
        /// </summary>
        private bool bDoneInit = false;
        /// <summary>
        /// True while RC_RefreshInfo is filling the controls from a reply.
        /// </summary>
        private bool bRefreshing = false;
        public bool bRemoteConfig = false;
        public ArrayList changeLog = new ArrayList();
        private int numChangedSettings = 0;

        public WIOMCommand curCommand = WIOMCommand.NONE;
        /// <summary>
        /// Set by RC_Request before sending; if it reads NAK when the gateway command returns, the
        /// request counts as failed.
        /// </summary>
        public sfConfig.NCConfigCommand curCommandOTA = sfConfig.NCConfigCommand.NONE;
        public MiniA_Data curCheckinData = new MiniA_Data();

        // the relay failsafe mask as SET_FailsafeRelays writes it: 0x01 relay 1, 0x04 relay 2 (frmMultiIO's RELAYn_FAILSAFE)
        public class MiniA_Data : Wireless_IO_Data
        {
            /// <summary>
            /// Shifting by 2*i picks bit 0 for relay 1 and bit 2 for relay 2. With a mask of 0x04,
            /// i=0 gives (0x04&gt;&gt;0)&amp;1 = 0 and i=1 gives (0x04&gt;&gt;2)&amp;1 = 1.
            /// </summary>
            public new int get_RLY_failsafe_enabled(int i) { return (get_RLY_failmask() >> (2 * i)) & 1; }
        }

        /// <summary>
        /// These start at sentinels that mean "not read yet": 0, 255, -1, unknown_uint,
        /// unknown_string or an empty string.
        /// </summary>
        private decimal curAPversion = 0;
        private decimal curEngrRevison = 0;
        private byte curModbusId = 255;
        private string curNodeName = unknown_string;
        private uint curCheckinIntSeconds = unknown_uint;
        private string curStateChangeCheckin = unknown_string;
        private byte curCommFSTime = 255;
        private byte curMsgFSTime = 255;
        private int curNetworkIndex = -1;
        private int curRadioGroup = -1;
        private int curRadioModeIdx = -1;
        private int curRadioRangeIdx = -1;
        private uint curCorpID = unknown_uint;
        private string curPassphrase = "";
        private int curEncryptionEnabled = 255;
        private int curCryptoHide = 0;

        // over the air
        private byte seqnum = 0;
        private int packet_index = 0;
        private int packet_total = 0;
        /// <summary>
        /// RC_Request zeroes both masks at the start of every request.
        /// </summary>
        private int packet_mask = 0;
        private int packet_mask_target = 0;

        // on the gateway: RemoteConfig_launch opens the module's configuration over the air
        public frmWIOModule_MiniA(frmGW parent)
        {
            theParent = parent;
            // This is set before setup, so unlockButtons can treat the window as having a device
            // even though no serial port is ever opened. SendString therefore writes nothing in
            // this mode.
            bRemoteConfig = true;
            setup();
            btnOffline.Enabled = false;
            bDoneInit = true;
        }

        // on a serial port (9600 8N1)
        public frmWIOModule_MiniA(string port)
        {
            setup();
            // Only the serial path opens a log, named with the session's start time;
            // terminal_print skips logging when none is open.
            WirelessRSDlog = new Logger("WIRELESS_RSD_MODULE_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            WirelessRSDlog.Open();
            // Locked first; the buttons unlock only if Open succeeds below.
            lockButtons();
            // A null port name, or one not starting with "COM", leaves the port closed and the
            // buttons locked, and the window still finishes its initialization.
            if (port != null && port.StartsWith("COM"))
            {
                serialPort.PortName = port;
                serialPort.BaudRate = 9600;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                // A 1 ms timeout; SerialReader checks BytesToRead before each ReadByte anyway.
                serialPort.ReadTimeout = 1;
                try
                {
                    serialPort.Open();
                    btnOffline.Enabled = false;
                    // This comes after Open so the device check in unlockButtons sees the port as
                    // open and enables the action buttons.
                    unlockButtons();
                    serialReaderEnabled = true;
                    reader = new Thread(new ThreadStart(SerialReader));
                    // As a background thread, the reader does not keep the process running after
                    // the window closes.
                    reader.IsBackground = true;
                    reader.Start();
                }
                catch (Exception)
                {
                    // On failure the reader thread is never started and the buttons stay locked.
                    mbstatuslabel.Text = "Failed to Open " + port;
                }
            }
            bDoneInit = true;
        }

        private void setup()
        {
            // This must run before any control field below is referenced.
            InitializeComponent();
            ToolkitLocale.setup(this);
            Text = ToolkitLocale.ProductNames[49];
            // The port object exists before frmDebug receives it; it stays closed until the serial
            // constructor opens it.
            serialPort = new SerialPort();
            debug = new frmDebug(serialPort, Text);
            // There is one analog channel and there are two relays, hence the one-element and
            // two-element arrays.
            analog_scaleLowValues = new TextBox[] { tbScaleLow };
            analog_scaleHighValues = new TextBox[] { tbScaleHigh };
            analog_adjustValues = new TextBox[] { tbScaleAdj };
            relay_failsafeButtons = new CheckBox[] { chkFailsafe1, chkFailsafe2 };
            debouncefrm = new frmWIOModule_MiniA_debounce(this);
            stateLatchfrm = new frmWIOModule_MiniA_statelatch(this);
            zerofrm = new frmWIOModule_MiniA_analog_zero(this);
            cryptoHide.Visible = false;
        }

        public CheckBox encryptionCheckBox
        {
            get { return chkCryptoOn; }
        }

        public ToolStripMenuItem websiteMenuStrip
        {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }

        #region serial port
        private void SendString(string s)
        {
            // If the port is null or closed, the string is dropped silently.
            if (serialPort?.IsOpen == true)
            {
                // Every command is terminated with "\r".
                byte[] data = new UTF8Encoding().GetBytes(s + "\r");
                serialPort.Write(data, 0, data.Length);
            }
        }

        private void SerialReader()
        {
            StringBuilder str = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        // Bytes are read one at a time and cast straight to char, so each byte
                        // becomes one character with no multi-byte decoding.
                        int dataIn = serialPort.ReadByte();
                        if (dataIn != -1)
                        {
                            str.Append((char)dataIn);
                            // A line ends at '\n' and keeps that character, along with any '\r'
                            // before it.
                            if (dataIn == '\n')
                            {
                                string line = str.ToString();
                                // Invoke blocks until the UI thread has run the delegate, so the
                                // terminal sees each line before the parser does, and lines are
                                // handled in the order they arrived.
                                Invoke(new StringDelegate(terminal_print), line);
                                Invoke(new StringDelegate(StringParser), line);
                                // A fresh builder starts the next line.
                                str = new StringBuilder();
                            }
                        }
                    }
                }
                catch
                {
                }
                // The thread polls every 1 ms; any exception above is swallowed, and the loop goes
                // on for as long as serialReaderEnabled stays true.
                Thread.Sleep(1);
            }
        }

        private void terminal_print(string s)
        {
            debug.debugterminal.AppendText(s);
            if (WirelessRSDlog != null && WirelessRSDlog.isOpen)
                WirelessRSDlog.AppendToLog(s, true);
        }
        #endregion

        // the setting controls take input only with a device (or offline)
        public void lockButtons()
        {
            // Locking leaves the relay buttons as they are; unlocking sets them by the device
            // check.
            gbSettings.Enabled = gbRadio.Enabled = gbRelays.Enabled = false;
            btnApplyAllSettings.Enabled = btnRefreshInfo.Enabled = btnUpdate.Enabled = false;
        }

        public void unlockButtons()
        {
            gbSettings.Enabled = gbRadio.Enabled = gbRelays.Enabled = true;
            // With no open port and no remote mode, as in offline editing, the group boxes are
            // enabled but the buttons that talk to a device stay disabled.
            bool device = (serialPort?.IsOpen == true) || bRemoteConfig;
            btnApplyAllSettings.Enabled = btnRefreshInfo.Enabled = btnUpdate.Enabled = btnRelay1.Enabled = btnRelay2.Enabled = device;
        }

        // offline: the settings can be edited and saved to a file without a device
        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The toggle tests the button's caption, so these strings and the captions in the
            // designer must match.
            if (btnOffline.Text == "Offline")
            {
                btnOffline.Text = "Online";
                mbstatuslabel.Text = "Offline Mode";
                unlockButtons();
            }
            else
            {
                btnOffline.Text = "Offline";
                mbstatuslabel.Text = "";
                lockButtons();
            }
        }

        // asks the module for a checkin: "checkin" locally, CHECKIN over the air
        private void btnForceCheckin_Click(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                // The remote path sends CHECKIN with an empty payload and does not clear the
                // displayed data.
                mbstatuslabel.Text = RC_Request(sfConfig.NCConfigCommand.CHECKIN, new byte[0]) ? "Success" : "Failed forcing a checkin";
            }
            else if (serialPort?.IsOpen == true)
            {
                clearModuleDataDisplayed();
                mbstatuslabel.Text = "Updating reported values...";
                if (mbcommand(WIOMCommand.CHECKIN, "checkin", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out updating reported values";
                    // On timeout curCommand is put back to NONE here; the success path leaves it
                    // untouched.
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        #region over the air
        // one request frame through the gateway; the reply goes to ParseConfigResponse
        public bool RC_Request(sfConfig.NCConfigCommand command, byte[] payload)
        {
            // The sequence number is a byte, so after 255 it wraps to 0.
            seqnum++;
            packet_mask = packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, 0x11, (byte)command, payload);
            // This is recorded before the send so the NAK check below can see any change made
            // while the gateway command runs.
            curCommandOTA = command;
            bool success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);
            // Success needs both the gateway command to succeed and no NAK to be recorded.
            return success && curCommandOTA != sfConfig.NCConfigCommand.NAK;
        }

        public bool SET_RC_Param(byte[] payload, string change)
        {
            bool success = RC_Request(sfConfig.NCConfigCommand.SET_PARAM, payload);
            // The log line and the changeLog entry are written only when the request succeeded, so
            // failed changes are never recorded.
            if (success)
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + change, true);
                changeLog.Add(change);
            }
            return success;
        }

        private bool GET_RC_AllParameters()
        {
            mbstatuslabel.Text = "Getting all configurable parameters...";
            return RC_Request(sfConfig.NCConfigCommand.GET_ALL_PARAMS, new byte[0]);
        }

        private bool SET_RC_FailsafeOptions(byte mask)
        {
            // The SET_PARAM payload is a tag byte followed by the value byte. For example, a mask
            // of 0x05 (both relays) is logged as "Set Relay Failsafe Mask to 05".
            return SET_RC_Param(new byte[] { (byte)sfConfig.NCConfigTag.MIOM_FAILSAFE_ENABLE, mask }, "Set Relay Failsafe Mask to " + mask.ToString("X2"));
        }

        private bool SET_RC_MesgFailsafeTimeout(byte timeoutValue)
        {
            return SET_RC_Param(new byte[] { (byte)sfConfig.NCConfigTag.MIOM_MESG_TIMEOUT, timeoutValue }, "Set Mesg Failsafe Timer to " + timeoutValue);
        }

        // reads all parameters over the air and shows them
        public bool RC_RefreshInfo()
        {
            bRefreshing = true;
            // The FILL_ steps run only after a successful GET_ALL_PARAMS. On failure the controls
            // keep their previous values and only the status text changes.
            bool success = GET_RC_AllParameters();
            if (success)
            {
                FILL_ModbusId();
                FILL_NodeName();
                FILL_Checkin();
                FILL_StateChangeCheckin();
                FILL_FailsafeComm();
                FILL_FailsafeMsg();
                FILL_FailsafeRelays();
                FILL_ScaleValues();
                FILL_ScaleAdjust();
                FILL_DebounceData();
                updateRelayControlButtons();
                mbstatuslabel.Text = "Success";
            }
            else
            {
                mbstatuslabel.Text = "Timed out getting all configurable parameters";
            }
            bRefreshing = false;
            return success;
        }
        #endregion
    }
}
