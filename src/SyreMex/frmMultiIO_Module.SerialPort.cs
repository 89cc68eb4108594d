/*
 * Runs the serial side of a multi-I/O module form: it opens a port at fixed settings and starts a
 * background reader thread that turns incoming bytes into work on the UI thread. Outside a
 * firmware load, the reader gathers bytes into line-feed-terminated lines and passes each one to
 * the debug terminal and then to StringParser. While a load is running, the reader passes whole
 * text lines to PromptParser when state is PROMPT, and otherwise passes raw chunks to
 * NodeLoadParser. NodeLoadParser rebuilds framed packets in recv_buffer across calls and hands
 * checked command frames to NodeLoadMachine. The loadStarted and state fields choose the reader's
 * path, and serialReaderEnabled is the flag that stops the reader.
 */
namespace SyreMex
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Ports;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;

    public partial class frmMultiIO_Module : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        /// <summary>
        /// Created and opened in the constructor; terminal_print writes to it only while it reports
        /// itself open.
        /// </summary>
        private Logger MultiIOModulelog;
        private decimal curAPversion = 0.0M;
        public Multi_IO_Data curCheckinData = new Multi_IO_Data();
        private frmMultiIO_Module_debounce debounce;
        private frmMultiIO_Module_RSD rsd;
        public SerialPort serialPort;
        /// <summary>
        /// Read by the reader thread on every pass of its loop and set from the UI thread; clearing
        /// it lets the loop end after its current pass.
        /// </summary>
        private bool serialReaderEnabled;
        /// <summary>
        /// Background worker running SerialReader; a new one is started on each successful open.
        /// </summary>
        private Thread reader;
        private frmDebug debug;
        private frmSettingsSave saveSettings;
        private frmSettingsLoad loadSettings;
        private frmMultiIO_Module_analog_zero zero;
        private frmRebootWarning rebootWarning;
        public MIOMCommand curCommand;

        private bool isModbus; //are we modbus multi io or multi io stick w/ module?

        private bool CounterRelayCommandsSupported;
        public bool DebounceandFailsafeSupported;
        public bool RSDSettingsSupported;
        public bool ScaleFloatandZeroSupported;
        public bool ScaleAdjustSupported;

        /// <summary>
        /// Channel-indexed views of the designer controls, built in the constructor: the three
        /// analog arrays hold eight entries for channels 0 to 7, and the relay array holds four.
        /// </summary>
        private TextBox[] analog_scaleLowValues;
        private TextBox[] analog_scaleHighValues;
        private TextBox[] analog_adjustValues;
        private CheckBox[] relay_failsafeButtons;
        private int curNumRetries;

        private msgbufr curRequest;

        /// <summary>
        /// Its Elapsed event runs RetryRequest; NodeLoadParser stops it as soon as a checked load
        /// command frame arrives.
        /// </summary>
        private System.Timers.Timer req_retry = new System.Timers.Timer();
        private FileStream NodeFile;
        private BinaryReader NodeFileReader;
        private string openNodeFileRoot;
        /// <summary>
        /// When true, SerialReader stops producing terminal lines and feeds PromptParser or
        /// NodeLoadParser; loadDone is called from PromptParser at the end of a successful load.
        /// </summary>
        private bool loadStarted;

        /// <summary>
        /// Chooses the reader's input mode during a load: PROMPT means text lines, and any other
        /// value means raw binary chunks.
        /// </summary>
        private NodeLoadState state;
        private int eraseSize;
        private int writeSize;
        private int firstBlk;
        private int topBlk;
        private int total_file_size;
        private int file_offset;
        private int cur_record_base_addr;
        private int cur_record_size;
        private int cur_record_offset;
        private bool end_of_record = true;
        private bool end_of_bank;
        private bool end_of_file;

        /// <summary>
        /// Holds a copy of the last complete checked frame, from its 0xca header through its
        /// checksum, so byte offsets such as msg[11] are taken from the start of the frame.
        /// </summary>
        private byte[] msg = new byte[256];
        /// <summary>
        /// Accumulates binary bytes across reads until a whole frame is present; recv_in counts the
        /// valid bytes at its start, and each processed frame is shifted out toward index 0.
        /// </summary>
        private byte[] recv_buffer = new byte[2048];
        /// <summary>
        /// Set to true by a 0xf1 acknowledgement frame and to false by a 0xf2 frame.
        /// </summary>
        private bool ack_recv;
        private int recv_in;

        private const byte BANK0 = 0x03;
        private const byte BANK1 = 0x04;
        private const byte BANK2 = 0x05;

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripTextBox updateAvailable;
        private MenuStrip mbmenustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripTextBox status;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private Button mbconnect;
        private GroupBox mbcomBox;
        private TextBox mbcomStatus;
        private Button mbrefreshButton;
        private ComboBox mbcomList;
        private Label mbcomSelect;
        private StatusStrip mbstatus;
        private ToolStripStatusLabel mbstatuslabel;
        private Button mbcloseButton;
        private Button mbopenButton;
        private ListView mbconfiglist;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private ProgressBar nodeloadprogress;
        private TextBox nodeloadfile;
        private Label lblprogress;
        private Button btnstartLoad;
        private Label nodeloadstatus;
        private Button btnopenfile;
        private Label lblradioloadfile;
        private GroupBox upgradeBox;
        private Button setScale;
        private TextBox scaleLow7;
        private TextBox scaleHigh7;
        private Label label14;
        private TextBox scaleLow6;
        private TextBox scaleHigh6;
        private TextBox scaleLow5;
        private TextBox scaleHigh5;
        private Label label15;
        private Label label16;
        private TextBox scaleLow4;
        private TextBox scaleHigh4;
        private Label label17;
        private TextBox scaleLow3;
        private TextBox scaleHigh3;
        private Label label13;
        private TextBox scaleLow2;
        private TextBox scaleHigh2;
        private TextBox scaleLow1;
        private TextBox scaleHigh1;
        private Label label8;
        private Label label7;
        private TextBox scaleLow0;
        private TextBox scaleHigh0;
        private Label label6;
        private Label label3;
        private Label label2;
        private GroupBox settingsBox;
        private Button setuart;
        private Button setbaud;
        private ComboBox uartbox;
        private Label lblmbuart;
        private Label lblmbbaud;
        private ComboBox baudbox;
        private Button setmodbusidBtn;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private Label curFirmwarelabel;
        private OpenFileDialog openNodeFileDialog;
        private Label curFirmware;
        private RadioButton fwmultiio;
        private RadioButton fwmodbus;
        private GroupBox groupBox1;
        private Label label25;
        private Label label24;
        protected internal ListView reportlist3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        protected internal ListView reportlist2;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button updateButton;
        private GroupBox analogbox;
        private ToolStripMenuItem clearCountersToolStripMenuItem;
        private ToolStripMenuItem clearCounter1ToolStripMenuItem;
        private ToolStripMenuItem clearCounter2ToolStripMenuItem;
        private ToolStripMenuItem clearCounter3ToolStripMenuItem;
        private ToolStripMenuItem clearCounter4ToolStripMenuItem;
        private ToolStripMenuItem clearCounter5ToolStripMenuItem;
        private ToolStripMenuItem zeroCounter6ToolStripMenuItem;
        private Button btnrelay4low;
        private Button btnrelay4high;
        private Button btnrelay3low;
        private Button btnrelay3high;
        private Button btnrelay2low;
        private Button btnrelay2high;
        private Button btnrelay1low;
        private Button btnrelay1high;
        private Label label28;
        private Label label27;
        private Label label26;
        private Label label20;
        private Label label1;
        private ToolStripMenuItem zeroAllCountersToolStripMenuItem;
        private GroupBox relayBox;
        private Button set_failsafe;
        private CheckBox failsafe3;
        private CheckBox failsafe2;
        private CheckBox failsafe1;
        private CheckBox failsafe0;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label29;
        private Button setmesgfailsafetimer;
        private ComboBox mesgfailsafetimer;
        private Label lblrelayfailsafe2;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem digitalInputDebounceToolStripMenuItem;
        private Button offlineButton;
        private ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private ToolStripMenuItem remoteShutdownSettingsToolStripMenuItem;
        private Label label36;
        protected internal ListView reportlist4;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ColumnHeader columnHeader9;
        private ToolStripMenuItem analogSensorZeroToolStripMenuItem;
        private TextBox scaleAdj4;
        private TextBox scaleAdj0;
        private TextBox scaleAdj7;
        private TextBox scaleAdj3;
        private TextBox scaleAdj5;
        private TextBox scaleAdj2;
        private TextBox scaleAdj1;
        private TextBox scaleAdj6;
        private Label label4;

        public CheckBox encryptionCheckBox
        {
            get { return null; }
        }

        public ToolStripMenuItem websiteMenuStrip
        {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }

        /// <summary>
        /// Builds the controls, wires the retry timer, groups the channel controls into arrays, and
        /// creates a debug window that shares the same SerialPort object, a timestamped log, and
        /// sub-forms that receive this form.
        /// </summary>
        public frmMultiIO_Module(string port, bool modbus)
        {
            InitializeComponent();
            ToolkitLocale.setup(this);

            isModbus = modbus;
            req_retry.Elapsed += new ElapsedEventHandler(RetryRequest);

            // The array order must match the channel numbering, because index i stands for analog
            // channel i or relay i wherever these arrays are used.
            analog_scaleLowValues = new TextBox[] { this.scaleLow0, scaleLow1, scaleLow2, scaleLow3, scaleLow4, scaleLow5, scaleLow6, scaleLow7 };
            analog_scaleHighValues = new TextBox[] { this.scaleHigh0, scaleHigh1, scaleHigh2, scaleHigh3, scaleHigh4, scaleHigh5, scaleHigh6, scaleHigh7 };
            analog_adjustValues = new TextBox[] { this.scaleAdj0, scaleAdj1, scaleAdj2, scaleAdj3, scaleAdj4, scaleAdj5, scaleAdj6, scaleAdj7 };
            relay_failsafeButtons = new CheckBox[] { this.failsafe0, failsafe1, failsafe2, failsafe3 };

            fillcombox();
            lockButtons();
            serialPort = new SerialPort();
            this.Text = ToolkitLocale.ProductNames[(int)Product.MULTIIO_MODULE];
            this.debug = new frmDebug(serialPort, this.Text);

            // The log file name is the prefix followed by the local time as year, month and day,
            // an underscore, then hour, minute and second, so each opening of the form gets its
            // own file.
            MultiIOModulelog = new Logger("MULTI_IO_MODULE" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            MultiIOModulelog.Open();

            this.debounce = new frmMultiIO_Module_debounce(this);
            this.rsd = new frmMultiIO_Module_RSD(this);
            this.zero = new frmMultiIO_Module_analog_zero(this);

            // With a port name given, the port opens at once by calling the open handler directly
            // with null event args; with null, the user chooses a port from the list.
            if (port != null)
            {
                this.mbcomList.Text = port;
                this.mbopenButton_Click(this, null);
            }
            // If opening failed or no port was given, the port-dependent controls stay locked.
            if (!this.serialPort.IsOpen)
                lockButtons();
        }

        /// <summary>
        /// Returns the full path of the file in the firmware folder whose name contains fwname and
        /// whose bare name sorts highest, or an empty string when no file matches.
        /// </summary>
        private string findNewestFirmware(string fwname)
        {
            string newest = "";
            string newestfile = "";
            string lstring;

            foreach (string s in Directory.GetFiles(frmMain.FirmwareDir))
            {
                // Paths that end in "sim" are never candidates, even when they contain fwname.
                if (s.Contains(fwname) && !s.EndsWith("sim"))
                {
                    try
                    {
                        // Takes the text between the last directory separator and the last dot, so
                        // ".../mio_r12.hex" yields "mio_r12"; a name with no dot after the
                        // separator gives a negative length and throws, which the catch below
                        // skips.
                        lstring = s.Substring(s.LastIndexOf(Path.DirectorySeparatorChar) + 1, s.LastIndexOf('.') - s.LastIndexOf(Path.DirectorySeparatorChar) - 1);
                        // Uses string CompareTo, which is an ordering by characters and not by
                        // number, so "mio_r13" beats "mio_r12" because '3' sorts after '2'.
                        if (lstring.CompareTo(newest) > 0)
                        {
                            newest = lstring;
                            newestfile = s;
                        }
                    }
                    catch { /*For some reason we couldn't parse this file name, so skip it.*/ }
                }
            }
            return newestfile;
        }

        /// <summary>
        /// Reloads the port list from frmMain.GetPortNames, sorted with ComboBoxComparer, and
        /// selects the first entry so that the open handler has a name to use.
        /// </summary>
        private void fillcombox()
        {
            ArrayList combox = new ArrayList();
            foreach (string str in frmMain.GetPortNames())
                combox.Add(str);
            combox.Sort(new ComboBoxComparer(true));

            mbcomList.Items.Clear();
            mbcomList.Items.AddRange(combox.ToArray());
            if (mbcomList.Items.Count > 0)
                mbcomList.SelectedIndex = 0;
        }

        #region Serial Port Setup
        /// <summary>
        /// Upon clicking the open button, open the port, set parameters, and start the serial reader.
        /// </summary>
        private void mbopenButton_Click(object sender, EventArgs e)
        {
            // Only names that start with "COM" are tried; anything else, including an empty list,
            // just shows a status message.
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
                // A 1 ms read timeout makes blocking reads give up almost at once; the reader's
                // catch swallows the resulting exceptions and polls again.
                serialPort.ReadTimeout = 1;

                try
                {
                    // Open can throw, for example when the port is in use or no longer exists; the
                    // catch below then leaves all buttons as they were.
                    serialPort.Open();
                    mbcomStatus.Text = serialPort.PortName + " Open";
                    mbcloseButton.Enabled = true;
                    mbopenButton.Enabled = false;
                    mbrefreshButton.Enabled = false;
                    offlineButton.Enabled = false;
                    unlockButtons();
                    // The flag must be set before the thread starts, otherwise SerialReader would
                    // see false and exit at once.
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    // As a background thread it does not keep the process alive after the form's
                    // application exits.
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

        /// <summary>
        /// Refresh the listing of available COM ports
        /// </summary>
        private void mbrefreshButton_Click(object sender, EventArgs e)
        {
            fillcombox();
        }

        /// <summary>
        /// Close port function
        /// </summary>
        private void mbcloseButton_Click(object sender, EventArgs e)
        {
            // Clearing the flag before closing makes the reader's loop stop after its current
            // pass, so it does not go on polling a closed port.
            serialReaderEnabled = false;
            Application.DoEvents(); //give reader a chance to kill itself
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

        /// <summary>
        /// Toggles Offline mode. Allows user to access all the controls without an open port.
        /// </summary>
        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button text doubles as the mode flag: "Offline" means the form is in port mode
            // and a click enters offline mode, and any other text switches back.
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                mbcomStatus.Text = "Offline Mode";
                // In offline mode all port controls are disabled, so no port can be opened while
                // the other controls are unlocked.
                mbcomList.Enabled = mbopenButton.Enabled = mbcloseButton.Enabled = mbrefreshButton.Enabled = false;
                unlockButtons();
            }
            else
            {
                offlineButton.Text = "Offline";
                // Leaving offline mode refreshes the port list, because ports may have changed
                // while it was hidden.
                fillcombox();
                mbcomStatus.Text = "No COM Port Open";
                mbcomList.Enabled = mbopenButton.Enabled = mbrefreshButton.Enabled = true;
                mbcloseButton.Enabled = false;
                lockButtons();
            }
        }
        #endregion

        /// <summary>
        /// Sends s followed by a carriage return as UTF-8, then pumps UI messages until the
        /// driver's output buffer is empty, so the call returns only after the bytes have left the
        /// buffer; nothing is sent when the port is closed.
        /// </summary>
        private void SendString(string s)
        {
            if (serialPort.IsOpen)
            {
                byte[] buffer = new System.Text.UTF8Encoding().GetBytes(s + '\r');
                SendData(buffer);
                while (serialPort.BytesToWrite > 0) Application.DoEvents();
            }
        }

        /// <summary>
        /// Writes the whole array without waiting for it to drain; when the port is closed it does
        /// nothing.
        /// </summary>
        private void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// This is run as the worker thread for a serial port reader.
        /// It calls parse to interpret commands that it produces.
        /// </summary>
        private void SerialReader()
        {
            StringBuilder sb = new StringBuilder();
            string s;
            int numbytes;
            // Each pass either handles the pending bytes or does nothing, then sleeps 1 ms, so the
            // thread polls instead of waiting on port events.
            while (serialReaderEnabled)
            {
                try
                {
                    if (loadStarted)
                    {
                        if (serialPort.BytesToRead > 0)
                        {
                            // Text lines are read during the prompt phase of a load, where the
                            // device answers with readable banners that PromptParser scans.
                            if (state == NodeLoadState.PROMPT) // ASCII mode
                            {
                                s = serialPort.ReadLine();
                                // Invoke runs the parser on the UI thread and blocks the reader
                                // until it returns, so parsing never overlaps with the next read.
                                this.Invoke(new StringDelegate(PromptParser), s);
                            }
                            else
                            {
                                // Every byte available at that moment is read as one chunk; chunk
                                // edges need not line up with frames, which is why NodeLoadParser
                                // keeps its own buffer.
                                numbytes = serialPort.BytesToRead;
                                byte[] tmp = new byte[numbytes];
                                serialPort.Read(tmp, 0, numbytes);
                                this.Invoke(new ByteBufferDelegate(NodeLoadParser), tmp);
                            }
                        }
                    }
                    else
                    {
                        // In terminal mode bytes are taken one at a time and kept in sb across
                        // passes until a line feed completes the line.
                        while (serialPort.BytesToRead > 0)
                        {
                            int tmp = serialPort.ReadByte();
                            if (tmp != -1)
                            {
                                sb.Append((char)tmp);
                                if (tmp == 0x0a)
                                {
                                    // Before the line is used, every escape introducer ESC
                                    // followed by '[' is removed together with the next
                                    // characters, up to eight characters from the ESC or fewer at
                                    // the end of the line.
                                    s = sb.ToString();
                                    // clear terminal escape sequence
                                    while (s.Contains("\x001b[")) s = s.Remove(s.IndexOf('\x001b'), Math.Min(8, s.Length - s.IndexOf('\x001b')));
                                    // The line is echoed to the terminal and log first, and only
                                    // then parsed, so the terminal shows it even if StringParser
                                    // throws.
                                    this.Invoke(new StringDelegate(this.terminal_print), s);
                                    this.Invoke(new StringDelegate(this.StringParser), s);
                                    // A fresh builder starts the next line, so bytes received
                                    // after the line feed do not join the line just handled.
                                    sb = new StringBuilder();
                                }
                            }
                        }
                    }
                }
                catch { }
                // Any exception in the pass, including read timeouts and Invoke failures, is
                // dropped, and the loop just goes on after this pause.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Rebuilds binary frames from raw chunks. A frame starts with 0xca, then a byte and its
        /// bitwise complement; 0xf1 or 0xf2 in that byte marks a 3-byte acknowledgement, and any
        /// other nonzero length byte n is followed by n+2 payload bytes and one checksum byte.
        /// </summary>
        private void NodeLoadParser(byte[] data)
        {
            if (loadStarted)
            {
                int csum;
                int pktsize;
                // A chunk that would overflow the 2048-byte buffer, or an empty chunk, is ignored
                // and the buffer is left as it was.
                if ((recv_in + data.Length <= recv_buffer.Length) && (data.Length != 0))
                {
                    Buffer.BlockCopy(data, 0, recv_buffer, recv_in, data.Length);
                    recv_in += data.Length;
                    // Each valid frame must begin at index 0, so a first byte other than 0xca
                    // discards everything received so far.
                    if (recv_buffer[0] == 0xca)
                    {
                        // Frames are processed only while no more bytes are waiting at the port;
                        // otherwise the method returns and the next chunk is appended before the
                        // frames are parsed.
                        while (recv_buffer[0] == 0xca && this.serialPort.BytesToRead == 0) // let's process what we have
                        {
                            if (recv_in >= 3)    // We have at least ca req/ack ~req/rack
                            {
                                // Checks the complement pair: for an acknowledgement 0xf1 the next
                                // byte must be 0x0e, and a mismatch means the frame has lost its
                                // alignment, so the buffer is reset.
                                if (recv_buffer[1] == (byte)~recv_buffer[2]) // is ack or response enumeration
                                {
                                    if ((recv_buffer[1] == 0xf1) || (recv_buffer[1] == 0xf2))
                                    {
                                        if (recv_buffer[1] == 0xf1)
                                            ack_recv = true;
                                        else
                                            ack_recv = false;
                                        // The 3-byte acknowledgement is shifted out, and the loop
                                        // checks whether another frame follows directly after it.
                                        Buffer.BlockCopy(recv_buffer, 3, recv_buffer, 0, recv_buffer.Length - 3);
                                        recv_in -= 3;
                                    }
                                    else if (recv_buffer[1] > 0)
                                    {
                                        // For a length byte of 10, pktsize is 12, the payload
                                        // occupies indexes 3 to 14, the checksum is at index 15,
                                        // and the whole frame is 16 bytes.
                                        pktsize = recv_buffer[1] + 2;
                                        // A partial frame stays in the buffer and is completed by
                                        // a later chunk.
                                        if (pktsize + 4 > recv_in) //we don't have a complete packet yet
                                            return;
                                        csum = 0;
                                        for (int k = 0; k < pktsize; k++)
                                            csum += recv_buffer[k + 3];
                                        // The payload bytes are summed and the two low bytes of
                                        // the sum are added together: a sum of 0x1F4 gives 0xF4 +
                                        // 0x01 = 0xF5, which must equal the checksum byte.
                                        if (recv_buffer[pktsize + 3] == (byte)((csum & 0xff) + ((csum & 0xff00) >> 8)))
                                        {
                                            Buffer.BlockCopy(recv_buffer, 0, msg, 0, pktsize + 4);
                                            Buffer.BlockCopy(recv_buffer, pktsize + 4, recv_buffer, 0, recv_buffer.Length - (pktsize + 4));
                                            recv_in -= (pktsize + 4);
                                            // Only command codes 0x07 to 0x0C at byte 11 of the
                                            // frame stop the retry timer, get an acknowledgement
                                            // and drive NodeLoadMachine; other checked frames are
                                            // dropped.
                                            if ((msg[11] >= 0x07) && (msg[11] <= 0x0C))
                                            {
                                                req_retry.Stop();
                                                send_ACK();
                                                NodeLoadMachine((CMD)msg[11]);
                                                // A new array makes sure that the next frame is
                                                // never read against bytes left over from this one.
                                                msg = new byte[256];
                                            }
                                        }
                                        else
                                        {
                                            // A checksum mismatch discards the whole buffer,
                                            // including any later frames already received.
                                            recv_buffer = new byte[2048];
                                            recv_in = 0;
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // A zero length byte is not a valid frame, so the buffer
                                        // is reset.
                                        recv_buffer = new byte[2048];
                                        recv_in = 0;
                                        return;
                                    }
                                }
                                else
                                {
                                    recv_buffer = new byte[2048];
                                    recv_in = 0;
                                    return;
                                }
                            }
                            else
                                return; // wait for the rest of the frame
                        }
                    }
                    else
                    {
                        recv_buffer = new byte[2048];
                        recv_in = 0;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Scans a text line received during a load for the module's start-up banner and, when a
        /// version token is found, reports which firmware type is running and finishes the load as
        /// successful.
        /// </summary>
        private void PromptParser(string s)
        {
            char cr = '\r';
            char lf = '\n';
            string line = s.TrimEnd(cr, lf);
            // Prompt characters are turned into spaces and trimmed away, so a line such as ">
            // banner" splits into clean words.
            line = line.Replace('>', ' ');
            line = line.Trim();

            // Only lines that contain both of the two fixed banner words are read; any other line
            // is ignored.
            if (line.Contains("Fenletec") && line.Contains("module"))
            {
                string[] parts = line.Split(' ');
                string parsedline = "";
                foreach (string part in parts)
                {
                    // The first word that starts with lowercase 'r' is taken as the version, with
                    // the 'r' removed; the words before it, other than the two banner words, build
                    // up parsedline.
                    if (part.StartsWith("r"))
                    {
                        // The longer Modbus name is checked first because the plain multi-I/O name
                        // is contained in it and would match both banners.
                        if (parsedline.Contains("MODBUS MULTI-IO CONTROL MODULE"))
                            nodeloadstatus.Text = "Module Upgrade Successful: Standalone Modbus Multi-IO, version " + part.TrimStart('r');
                        else if (parsedline.Contains("MULTI-IO CONTROL MODULE"))
                            nodeloadstatus.Text = "Module Upgrade Successful: Multi-IO Module w/ Multi-IO Stick, version " + part.TrimStart('r');
                        else
                            nodeloadstatus.Text = "Module Upgrade Successful: version " + part.TrimStart('r');
                        // Called only after a version word is found; a banner without one leaves
                        // the load running.
                        loadDone(true);
                        return;
                    }
                    else if (part != "Fenletec" && part != "module")
                    {
                        parsedline += part + " ";
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, so it can append to the debug terminal control
        /// directly; the log copy is written only when the logger exists and is open.
        /// </summary>
        private void terminal_print(string s)
        {
            debug.debugterminal.AppendText(s);
            if (MultiIOModulelog != null && MultiIOModulelog.isOpen)
            {
                MultiIOModulelog.AppendToLog(s, true);
            }
        }
    }
}
