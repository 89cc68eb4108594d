using System;
using System.Windows.Forms;

namespace SyreMex
{
    // A remote A2 thermocouple kit's temperature zero, over the air: ZERO [channel 0, type, float °C], type 0x02 zero at
    // the present temperature, 0x82 read the offset, 0x00 reset it (types chosen). The reply's offset (°C) is
    // shown here by the configuration window's parser, in °F when btnF is checked. A temperature Sentinel's zero
    // (frmSentinel_thermo_zero) is this window.
    public partial class frmA2_thermo_zero : Form
    {
        private frmGW_ota_config config;

        public frmA2_thermo_zero(frmGW_ota_config config)
        {
            InitializeComponent();
            this.config = config;
        }

        private void units_Click(object sender, EventArgs e)
        {
            unitslow.Text = btnF.Checked ? "°F" : "°C";
        }

        private void zeroRequest(byte type, float celsius, string doing)
        {
            byte[] b = BitConverter.GetBytes(celsius);
            status.Text = doing + "...";
            status.Text = config.OTA_Request(sfConfig.NCConfigCommand.ZERO, new byte[] { 0, type, b[0], b[1], b[2], b[3] }, doing, 10) ? "Success" : doing + " failed";
        }

        private void zero_Click(object sender, EventArgs e)
        {
            float value;
            if (!float.TryParse(zeroval.Text, out value))
            {
                status.Text = "Invalid present temperature";
                return;
            }
            zeroRequest(0x02, btnF.Checked ? (value - 32) / 1.8f : value, "Zeroing");
        }

        private void readzero_Click(object sender, EventArgs e)
        {
            zeroRequest(0x82, 0, "Reading zero offset");
        }

        private void resetzero_Click(object sender, EventArgs e)
        {
            zeroRequest(0x00, 0, "Resetting zero offset");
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
