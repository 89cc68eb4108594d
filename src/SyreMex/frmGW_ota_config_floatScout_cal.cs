using System;
using System.Windows.Forms;

namespace SyreMex
{
    // A remote FloatScout's calibration, over the air: the level cutoffs (SCALE_LOW_C product, SCALE_HIGH_C
    // interface, float inches) and the level zero: ZERO [channel 0, type, float inches], type 0x02 zero at the
    // present level, 0x82 read the offset, 0x00 reset it (types chosen); the reply carries the offset in inches
    // at payload[2], which the configuration window's parser shows here
    public partial class frmGW_ota_config_floatScout_cal : Form
    {
        private frmGW theParent;
        private frmGW_ota_config config;

        public frmGW_ota_config_floatScout_cal(frmGW parent, frmGW_ota_config config)
        {
            InitializeComponent();
            theParent = parent;
            this.config = config;
        }

        private void setCutoffs_Click(object sender, EventArgs e)
        {
            float prod, inter;
            if (!float.TryParse(prodLvlCutoff.Text, out prod) || !float.TryParse(intLvlCutoff.Text, out inter))
            {
                calstatus.Text = "Invalid level cutoff";
                return;
            }
            byte[] p = BitConverter.GetBytes(prod), i = BitConverter.GetBytes(inter);
            byte[] payload = { (byte)sfConfig.NCConfigTag.SCALE_LOW_C, p[0], p[1], p[2], p[3], (byte)sfConfig.NCConfigTag.SCALE_HIGH_C, i[0], i[1], i[2], i[3] };
            if (config.SET_Param(payload, "Setting level cutoffs"))
            {
                calstatus.Text = "Success";
                config.changeLog.Add("Set Level Cutoffs to " + prod + ", " + inter);
            }
            else
                calstatus.Text = "Setting level cutoffs failed";
        }

        private void zeroRequest(byte type, float inches, string doing)
        {
            byte[] b = BitConverter.GetBytes(inches);
            calstatus.Text = doing + "...";
            if (!config.OTA_Request(sfConfig.NCConfigCommand.ZERO, new byte[] { 0, type, b[0], b[1], b[2], b[3] }, doing, 10))
                calstatus.Text = doing + " failed";
        }

        private void zero_Click(object sender, EventArgs e)
        {
            float ft = 0, inches = 0;
            if ((zeroval_ft.Text != "" && !float.TryParse(zeroval_ft.Text, out ft)) || (zeroval_in.Text != "" && !float.TryParse(zeroval_in.Text, out inches)))
            {
                calstatus.Text = "Invalid present level";
                return;
            }
            zeroRequest(0x02, ft * 12 + inches, "Zeroing level");
        }

        private void readzero_Click(object sender, EventArgs e)
        {
            zeroRequest(0x82, 0, "Reading level offset");
        }

        private void resetzero_Click(object sender, EventArgs e)
        {
            zeroRequest(0x00, 0, "Resetting level offset");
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
