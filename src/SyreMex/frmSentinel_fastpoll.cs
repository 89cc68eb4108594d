using System;
using System.Windows.Forms;
using System.Globalization;

namespace SyreMex
{
    // Adaptive reporting ("monitor"): the device watches one of its values and, when it changes by more than the
    // threshold (or always, in Continuous mode), reports fast for the duration. The device's reply and command are
    // "Monitor OFF" / "monitor off" and "Monitor <duration> <index of the watched value> <threshold>".
    public partial class frmSentinel_fastpoll : Form
    {
        private Form owner;

        public frmSentinel_fastpoll(Form owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        // the values the device can watch, by sensor type (the one watched stays ticked)
        public void switchMap(frmSentinel.SentinelType type)
        {
            // Read before Clear so the tick survives a type change; if the new list is shorter
            // than this index, nothing stays ticked.
            int watched = getCheckedIndex();
            registers.Items.Clear();
            if (type == frmSentinel.SentinelType.HART)
                registers.Items.AddRange(new object[] { "PV", "SV", "TV", "QV" });
            else if (type == frmSentinel.SentinelType.DIGITAL || type == frmSentinel.SentinelType.MODBUS_2DI)
                registers.Items.AddRange(new object[] { "Counter 1", "Counter 2" });
            else
                registers.Items.AddRange(new object[] { "Sensor Counts", "Sensor Current/Voltage", "Sensor Scaled" });
            setCheckedIndex(watched);
        }

        public string getMode() { return fpollmode.Text; }
        public void setMode(string mode) { fpollmode.Text = mode; }

        public int getCheckedIndex()
        {
            // Several items can be ticked by clicking, but only the first counts; -1 means none.
            return registers.CheckedIndices.Count > 0 ? registers.CheckedIndices[0] : -1;
        }

        public void setCheckedIndex(int index)
        {
            // At most one item stays ticked; -1 or an index past the end clears them all.
            for (int i = 0; i < registers.Items.Count; i++)
                registers.SetItemChecked(i, i == index);
        }

        // the remote configuration's monitor settings
        public void setAddress(ushort address) { setCheckedIndex(address); }
        public void setDuration(byte duration) { fpollduration.Text = duration.ToString(); }
        /// <summary>
        /// Call after setDuration, since the mode is derived from the duration text already shown.
        /// </summary>
        public void setThreshold(float threshold)
        {
            changethreshold.Text = threshold.ToString();
            // the mode follows from the values, as the Sentinel reads the device's "Monitor" reply (duration 0 is off)
            fpollmode.Text = fpollduration.Text == "0" ? "Off" : threshold > 0 ? "Threshold" : "Continuous";
        }

        public void monitorON(ushort duration, byte index, bool threshold, float thresh)
        {
            fpollmode.Text = threshold ? "Threshold" : "Continuous";
            setCheckedIndex(index);
            changethreshold.Text = thresh.ToString();
            fpollduration.Text = duration.ToString();
        }

        public void monitorOFF()
        {
            fpollmode.Text = "Off";
        }

        public bool WriteTrigger()
        {
            IHaveSerialPort device = owner as IHaveSerialPort;
            string command = "monitor off";
            ushort duration = 0;
            float threshold = 0;
            if (fpollmode.Text != "Off")
            {
                // The node payload holds the duration in one byte, so 300 is rejected over the air
                // but accepted over serial, up to 65535.
                if (!ushort.TryParse(fpollduration.Text, out duration) || (device == null && duration > byte.MaxValue) || getCheckedIndex() < 0 ||
                    (fpollmode.Text == "Threshold" && !float.TryParse(changethreshold.Text, out threshold)))
                {
                    status.Text = "Invalid adaptive reporting settings";
                    return false;
                }
                // Invariant culture sends 2.5 as "2.5", never "2,5"; Continuous mode never parses
                // the threshold, so it goes as 0.
                command = "monitor " + duration + " " + getCheckedIndex() + " " + threshold.ToString(CultureInfo.InvariantCulture);
            }
            status.Text = "Setting adaptive reporting...";
            if (device == null)
            {
                // a node configured over the air (frmNodeChecker_config): its MONITOR tags, duration 0 for off
                byte[] t = BitConverter.GetBytes(threshold);
                // The address goes as two bytes, index then 0; Math.Max keeps -1 (nothing ticked)
                // from becoming 255. The threshold bytes follow the host's byte order.
                byte[] payload = { (byte)sfConfig.NCConfigTag.MONITOR_DURATION, (byte)duration, (byte)sfConfig.NCConfigTag.MONITOR_ADDRESS, (byte)Math.Max(getCheckedIndex(), 0), 0,
                                   (byte)sfConfig.NCConfigTag.MONITOR_THRESHOLD, t[0], t[1], t[2], t[3] };
                // An owner without a serial port must be a frmNodeChecker_config, or this cast
                // throws.
                bool ok = ((frmNodeChecker_config)owner).setParameters(payload, "Set Adaptive Reporting to " + command);
                status.Text = ok ? "Success" : "Failed to set adaptive reporting";
                return ok;
            }
            if (!device.SendCommand(SerialCommand.MONITOR, command, 5))
            {
                device.SetCurrentSerialCommand(SerialCommand.NONE);
                status.Text = "Timed out setting adaptive reporting";
                return false;
            }
            status.Text = "Success";
            return true;
        }

        private void setTrigger_Click(object sender, EventArgs e)
        {
            WriteTrigger();
        }

        // closing the window only hides it; its owner disposes it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Other close reasons, such as the owner or application closing, pass through so the
            // form can be disposed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
