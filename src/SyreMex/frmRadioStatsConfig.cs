using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Radio statistics: enable and interval (1-24 hours). The parent's parser fills the two controls
    // (locally from the RADIO_STATS replies, remotely from the RADIO_STATS tag); Apply sends the change.
    public partial class frmRadioStatsConfig : Form
    {
        private IHaveSerialPort parent;
        private IRemoteConfig remoteParent;
        private bool bRemoteConfig;

        public frmRadioStatsConfig(IHaveSerialPort parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        public frmRadioStatsConfig(IRemoteConfig parent, bool remoteConfig)
        {
            InitializeComponent();
            remoteParent = parent;
            bRemoteConfig = remoteConfig;
        }

        // locally the dialog reads the device's settings each time it is shown, once it is up; remotely the parent has read them
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && !bRemoteConfig)
                BeginInvoke(new Action(() => parent.SendCommand(SerialCommand.RADIO_STATS, "radio stats", 5)));
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            byte hours;
            if (!byte.TryParse(tbRadioStatsInterval.Text, out hours) || hours < 1 || hours > 24)
            {
                MessageBox.Show("The interval must be 1 to 24 hours.", "Radio Stats", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            byte enable = (byte)(chkRadioStatsEnable.Checked ? 1 : 0);

            bool result;
            if (bRemoteConfig)
                result = remoteParent.RC_setRadioStats(new byte[] { (byte)sfConfig.NCConfigTag.RADIO_STATS, enable, hours });
            else
                result = parent.SendCommand(SerialCommand.RADIO_STATS, "radio stats enable " + enable, 5)
                    && parent.SendCommand(SerialCommand.RADIO_STATS, "radio stats interval " + hours, 5);

            if (result)
                Close();
            else
                MessageBox.Show("Failed to set the radio stats.", "Radio Stats", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // closing the window only hides it; the parent form shows it again from its menu
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
