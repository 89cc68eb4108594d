/*
 * Sends the FloatScout's low and high calibration levels to the node as one payload through the
 * configuration window's setParameters. Both levels must parse as floats and high must be above
 * low. When the user closes the form it is only hidden.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The FloatScout's calibration: the low and high levels (floats, tags SENSOR_CAL_LOW, SENSOR_CAL_HIGH)
    public partial class frmNodeChecker_config_floatScout_cal : Form
    {
        private frmNodeChecker theParent;
        private frmNodeChecker_config config;

        public frmNodeChecker_config_floatScout_cal(frmNodeChecker parent, frmNodeChecker_config owner)
        {
            InitializeComponent();
            theParent = parent;
            config = owner;
        }

        private void setCal_Click(object sender, EventArgs e)
        {
            float low, high;
            // Equal levels are rejected too, so 5 and 5 fails. Parsing follows the current
            // culture's decimal separator.
            if (!float.TryParse(callow.Text, out low) || !float.TryParse(calhigh.Text, out high) || high <= low)
            {
                status.Text = "Invalid calibration levels";
                return;
            }
            status.Text = "Setting calibration...";
            // Each float becomes 4 bytes in the host's byte order, which is little-endian on the
            // usual Windows machines. Each follows its tag byte, giving a 10-byte payload.
            byte[] l = BitConverter.GetBytes(low), h = BitConverter.GetBytes(high);
            byte[] payload = { (byte)sfConfig.NCConfigTag.SENSOR_CAL_LOW, l[0], l[1], l[2], l[3], (byte)sfConfig.NCConfigTag.SENSOR_CAL_HIGH, h[0], h[1], h[2], h[3] };
            if (config.setParameters(payload, "Set FloatScout Calibration to " + low + " - " + high))
                status.Text = "Success";
            else
                status.Text = "Failed to set the calibration";
        }

        // closing the window only hides it; the configuration window keeps it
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
