using System;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    // Manual sensor power control. The caller has stopped its own reader and shows this dialog modally on its open port;
    // the dialog reads the port itself and passes every line to the caller's debug terminal and log.
    // "sensor on" powers the sensor (the node answers "CHECKINS HAVE BEEN DISABLED"), "sensor off" ends it ("CHECKINS HAVE BEEN ENABLED").
    public partial class frmSensorPower : Form
    {
        private SerialPort serialPort;
        private frmDebug debug;
        private Logger log;
        private bool alwaysOn;
        private bool sensorOn;
        private bool replied;
        private StringBuilder listenString = new StringBuilder();

        // the last argument: every caller passes false, and the repo does not say what it means
        public frmSensorPower(SerialPort port, frmDebug debug, Logger log, bool alwaysOn, bool unused)
        {
            InitializeComponent();
            this.serialPort = port;
            this.debug = debug;
            this.log = log;
            this.alwaysOn = alwaysOn;
            showState();
        }

        private void showState()
        {
            if (alwaysOn)
            {
                lblState.Text = "Sensor Always On: the sensor is powered all the time.";
                sensorpower.Enabled = false;
            }
            else
                lblState.Text = "Sensor power is " + (sensorOn ? "ON" : "OFF");
            sensorpower.Text = sensorOn ? "Turn OFF" : "Turn ON";
        }

        private void sensorpower_Click(object sender, EventArgs e)
        {
            setPower(!sensorOn);
        }

        // sends "sensor on|off" and waits up to 5 s for the node's answer
        private bool setPower(bool on)
        {
            if (!serialPort.IsOpen)
                return false;
            sensorpower.Enabled = false;
            replied = false;
            serialPort.Write("sensor " + (on ? "on" : "off") + "\r");
            DateTime exit = DateTime.Now.AddSeconds(5);
            while (!replied && DateTime.Now < exit)
            {
                readPort();
                Application.DoEvents();
            }
            sensorpower.Enabled = true;
            if (!replied)
                lblState.Text = "Timed out turning sensor power " + (on ? "on" : "off");
            else
                showState();
            return replied;
        }

        private void pollTimer_Tick(object sender, EventArgs e)
        {
            readPort();
        }

        private void readPort()
        {
            try
            {
                while (serialPort.IsOpen && serialPort.BytesToRead > 0)
                {
                    int b = serialPort.ReadByte();
                    listenString.Append((char)b);
                    if (b == '\n')
                    {
                        string line = listenString.ToString();
                        listenString = new StringBuilder();
                        debug.debugterminal.AppendText(line);
                        if (log != null && log.isOpen)
                            log.AppendToLog(line, true);
                        if (line.Contains("CHECKINS HAVE BEEN DISABLED"))
                        {
                            sensorOn = true;
                            replied = true;
                        }
                        else if (line.Contains("CHECKINS HAVE BEEN ENABLED"))
                        {
                            sensorOn = false;
                            replied = true;
                        }
                    }
                }
            }
            catch { }
        }

        // manual power ends with the dialog: the node goes back to its check-ins
        private void frmSensorPower_FormClosing(object sender, FormClosingEventArgs e)
        {
            pollTimer.Enabled = false;
            if (sensorOn)
                setPower(false);
        }
    }
}
