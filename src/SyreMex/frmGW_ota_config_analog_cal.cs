using System;
using System.Windows.Forms;

namespace SyreMex
{
    // A remote Sentinel's two-point analog calibration, over the air: with the low (4 mA) and then the high (20 mA)
    // signal applied, SET_PARAM SENSOR_CAL_LOW / SENSOR_CAL_HIGH with the nominal value (float); RESET_SENSOR_CAL
    // undoes it. The parser shows the node's uncalibrated readings and its scale and offset here.
    public partial class frmGW_ota_config_analog_cal : Form
    {
        private frmGW_ota_config config;
        private float calScale = 1.0f, calOffset = 0.0f;

        public frmGW_ota_config_analog_cal(frmGW_ota_config config)
        {
            InitializeComponent();
            this.config = config;
        }

        public void updateCalScale(float scale)
        {
            calScale = scale;
            calScaleOffset.Text = calScale + " / " + calOffset;
        }

        public void updateCalOffset(float offset)
        {
            calOffset = offset;
            calScaleOffset.Text = calScale + " / " + calOffset;
        }

        public void updateUncalLowDisplay(float low)
        {
            calLowValue.Text = low.ToString();
        }

        public void updateUncalHighDisplay(float high)
        {
            calHighValue.Text = high.ToString();
        }

        private void sensorpower_Click(object sender, EventArgs e)
        {
            config.do_sensorpower_click();
        }

        private void calibrate(sfConfig.NCConfigTag tag, float nominal, string doing)
        {
            byte[] b = BitConverter.GetBytes(nominal);
            status.Text = config.SET_Param(new byte[] { (byte)tag, b[0], b[1], b[2], b[3] }, doing) ? "Success" : doing + " failed";
        }

        private void calLow_Click(object sender, EventArgs e)
        {
            calibrate(sfConfig.NCConfigTag.SENSOR_CAL_LOW, 4.0f, "Calibrating low point");
        }

        private void calHigh_Click(object sender, EventArgs e)
        {
            calibrate(sfConfig.NCConfigTag.SENSOR_CAL_HIGH, 20.0f, "Calibrating high point");
        }

        private void calReset_Click(object sender, EventArgs e)
        {
            status.Text = config.OTA_Request(sfConfig.NCConfigCommand.RESET_SENSOR_CAL, new byte[0], "Resetting calibration", 5) ? "Success" : "Resetting calibration failed";
        }

        // closing the window only hides it; the configuration window disposes it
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
