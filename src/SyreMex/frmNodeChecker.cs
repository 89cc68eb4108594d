using System;
using System.Diagnostics;
using System.IO.Ports;
using System.Windows.Forms;

namespace SyreMex
{
    // The Node Checker: a radio on a serial port through which the toolkit reaches a node over the air.
    // Its console: "nc info" (answered by "NC VERSION|GROUP|NETWORK|KEY|CRYPTO <value>" lines and "OK"),
    // "RPUNLOCK <modbus id>" (reaches the node: "RPUNLOCK OK <modbus id> <device type> <main ver> <radio ver>"),
    // "rpsuppress <n>" ("RPSUPPRESS OK"), "o<ota frame>" ("OTA RSP <ota frame>" lines) and
    // "hart <frame>" ("HART RSP <frame>"). It opens frmNodeChecker_config, or frmLinkScout, for the node it reached.
    public partial class frmNodeChecker : Form
    {
        public enum NCCommand { NONE, RPUNLOCK, RPSUPPRESS, OTA_REQUEST }

        public SerialPort serialPort;
        public frmDebug debug;
        public Logger NodeCheckerlog;
        public Logger Configlog;

        // the node reached
        public byte cur_pactware_modbus_id { get; set; }
        public decimal cur_pactware_MainVerNum;
        public decimal cur_pactware_RadioVerNum;
        public int cur_pactware_device_type;

        public bool IsPacketSuppressionSupported;

        // the virtual COM port for PACTware / Radar Master
        public VSPortLib.VSPortAx vsport;
        public string vsportCOM = "COM20";

        // the HART sensor configuration window of the node, which takes the HART replies
        public frmGW_HART_provisioning HARTprovisioning;

        private frmNodeChecker_config config;
        private frmLinkScout linkScout;
        public NCCommand curCommand = NCCommand.NONE;      // a Link Scout's ParseConfigResponse ends its request
        private string rxBuffer = "";
        private bool infoDone;

        public frmNodeChecker(string port)
        {
            InitializeComponent();
            serialPort = new SerialPort(port, 115200);
            debug = new frmDebug(serialPort, "Node Checker Terminal");
            NodeCheckerlog = new Logger("NodeChecker.txt", frmMain.LogsDir);
            Configlog = new Logger("NodeCheckerConfig.txt", frmMain.ConfigLogsDir);
            NodeCheckerlog.Open();
            Configlog.Open();
        }

        private void frmNodeChecker_Shown(object sender, EventArgs e)
        {
            try
            {
                serialPort.Open();
            }
            catch (Exception ex)
            {
                status.Text = "Cannot open " + serialPort.PortName + ": " + ex.Message;
                return;
            }
            readTimer.Start();
            status.Text = "Reading the Node Checker...";
            infoDone = false;
            write("nc info");
            Stopwatch sw = Stopwatch.StartNew();
            while (!infoDone && sw.ElapsedMilliseconds < 3000)
                wait();
            status.Text = infoDone ? "Connected to the Node Checker on " + serialPort.PortName : "No answer from the Node Checker";
            btnConfigure.Enabled = infoDone;
        }

        // sends a command and waits for its answer
        public bool sendreceive(NCCommand cmd, string text, int timeoutMs)
        {
            if (!serialPort.IsOpen) return false;
            curCommand = cmd;
            write(text);
            Stopwatch sw = Stopwatch.StartNew();
            while (curCommand != NCCommand.NONE && sw.ElapsedMilliseconds < timeoutMs)
                wait();
            bool answered = curCommand == NCCommand.NONE;
            curCommand = NCCommand.NONE;
            return answered;
        }

        // sends a HART frame (hex) to the node's sensor; the reply goes to the HART window
        public void SendHARTFrame(string hex)
        {
            if (serialPort.IsOpen) write("hart " + hex);
        }

        private void write(string text)
        {
            debug.debugterminal.AppendText(text + Environment.NewLine);
            NodeCheckerlog.AppendToLog(text + Environment.NewLine);
            serialPort.Write(text + "\r");
        }

        private void wait()
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(1);
        }

        // reads what has arrived and handles each whole line (the read timer's tick)
        private void poll(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen || serialPort.BytesToRead == 0) return;
            rxBuffer += serialPort.ReadExisting();
            int end;
            while ((end = rxBuffer.IndexOfAny(new char[] { '\r', '\n' })) >= 0)
            {
                string line = rxBuffer.Substring(0, end).Trim().TrimStart('>', ' ');   // the console's prompt may lead a line
                rxBuffer = rxBuffer.Substring(end + 1);
                if (line.Length > 0) handleLine(line);
            }
        }

        private void handleLine(string line)
        {
            debug.debugterminal.AppendText(line + Environment.NewLine);
            NodeCheckerlog.AppendToLog(line + Environment.NewLine);
            string[] parts = line.Split(' ');
            if (line.StartsWith("OTA RSP") && curCommand == NCCommand.OTA_REQUEST)
            {
                // the open configuration window takes the reply
                if (linkScout != null && linkScout.Visible)
                    linkScout.ParseConfigResponse(line);
                else if (config == null || !config.Visible || config.ParseConfigResponse(line))
                    curCommand = NCCommand.NONE;
            }
            else if (line.StartsWith("RPSUPPRESS OK") && curCommand == NCCommand.RPSUPPRESS)
            {
                curCommand = NCCommand.NONE;
            }
            else if (line.StartsWith("RPUNLOCK OK") && parts.Length >= 6 && curCommand == NCCommand.RPUNLOCK)
            {
                cur_pactware_modbus_id = byte.Parse(parts[2]);
                cur_pactware_device_type = int.Parse(parts[3]);
                cur_pactware_MainVerNum = decimal.Parse(parts[4], System.Globalization.CultureInfo.InvariantCulture);
                cur_pactware_RadioVerNum = decimal.Parse(parts[5], System.Globalization.CultureInfo.InvariantCulture);
                curCommand = NCCommand.NONE;
            }
            else if (line.StartsWith("HART RSP") && parts.Length >= 3)
            {
                byte[] frame = new byte[parts[2].Length / 2];
                for (int i = 0; i < frame.Length; i++)
                    frame[i] = Convert.ToByte(parts[2].Substring(2 * i, 2), 16);
                if (HARTprovisioning != null)
                    HARTprovisioning.ParseHARTResponse(frame);
            }
            else if (line.StartsWith("NC ") && parts.Length >= 3)
            {
                string value = line.Substring(parts[0].Length + parts[1].Length + 2);
                switch (parts[1])
                {
                    case "VERSION":
                        radiolist.Items[0].SubItems[1].Text = value;
                        decimal version;
                        IsPacketSuppressionSupported = decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out version) && version >= 1.7M;
                        break;
                    case "GROUP": radiolist.Items[3].SubItems[1].Text = value; break;
                    case "NETWORK": radiolist.Items[4].SubItems[1].Text = value; break;
                    case "KEY":
                        radiolist.Items[5].SubItems[1].Text = value;
                        cryptoKey.Text = value;
                        break;
                    case "CRYPTO": cryptoOn.Checked = value == "ON"; break;
                }
            }
            else if (line == "OK")
            {
                infoDone = true;
            }
        }

        // reaches the node with the Modbus ID given and opens its configuration window
        private void btnConfigure_Click(object sender, EventArgs e)
        {
            byte id;
            if (!byte.TryParse(nodeidbox.Text, out id) || id == 0 || id > 240)
            {
                status.Text = "Invalid Modbus ID: IDs are numbered 1 to 240";
                return;
            }
            status.Text = "Reaching node " + id + "...";
            if (!sendreceive(NCCommand.RPUNLOCK, "RPUNLOCK " + id, 5000))
            {
                status.Text = "Node " + id + " did not answer";
                return;
            }
            radiolist.Items[1].SubItems[1].Text = cur_pactware_modbus_id.ToString();
            radiolist.Items[2].SubItems[1].Text = cur_pactware_device_type.ToString();
            status.Text = "Reached node " + cur_pactware_modbus_id;
            if (cur_pactware_device_type == (int)frmMain.PRODUCT_ID.LINK_SCOUT)
            {
                if (linkScout != null) linkScout.Dispose();
                linkScout = new frmLinkScout(this);
                linkScout.Show();
            }
            else
            {
                closeConfig();
                config = new frmNodeChecker_config(this, false);
                // the node is on the node checker's network
                config.ncconfiglist.Items[3].SubItems[1].Text = cryptoOn.Checked ? "Unknown" : cryptoKey.Text;
                config.ncconfiglist.Items[4].SubItems[1].Text = radiolist.Items[4].SubItems[1].Text;
                config.ncconfiglist.Items[5].SubItems[1].Text = radiolist.Items[3].SubItems[1].Text;
                config.Show();
            }
        }

        public void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debug.Show();
            debug.BringToFront();
        }

        // ends the configuration window as the gateway ends a session: its close hides the node's dialogs
        private void closeConfig()
        {
            if (config == null) return;
            config.init_changelog();
            config.Close();
            config.Dispose();
        }

        private void frmNodeChecker_FormClosed(object sender, FormClosedEventArgs e)
        {
            readTimer.Stop();
            closeConfig();
            if (vsport != null) vsport.Delete();
            if (serialPort.IsOpen) serialPort.Close();
            debug.Dispose();
            NodeCheckerlog.Close();
            Configlog.Close();
        }
    }
}
