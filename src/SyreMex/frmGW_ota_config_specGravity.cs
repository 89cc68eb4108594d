/*
 * Checks a typed specific gravity against 0.1 to 2.0 and sends it to the remote node through the
 * configuration window's SET_Param as one tag byte followed by the float's four bytes, logging the
 * new value in that window's changeLog on success.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // A remote node's specific gravity (0.1 - 2.0, the parser's range), over the air: CHEM_INJ_SPEC_GRAV (float)
    public partial class frmGW_ota_config_specGravity : Form
    {
        private frmGW_ota_config config;

        public frmGW_ota_config_specGravity(frmGW_ota_config config)
        {
            InitializeComponent();
            this.config = config;
        }

        private void setSpecGrav_Click(object sender, EventArgs e)
        {
            float value;
            // A text that does not parse and an out-of-range value both stop here before anything
            // is sent; for example, "2.5" parses but fails the upper bound.
            if (!float.TryParse(specGravbox.Text, out value) || value < 0.1f || value > 2.0f)
            {
                status.Text = "Invalid specific gravity (0.1 - 2.0)";
                return;
            }
            // BitConverter gives the bytes in the machine's order, which is little-endian on x86,
            // so 1.0 goes out as 00 00 80 3F.
            byte[] b = BitConverter.GetBytes(value);
            if (config.SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.CHEM_INJ_SPEC_GRAV, b[0], b[1], b[2], b[3] }, "Setting specific gravity"))
            {
                status.Text = "Success";
                config.changeLog.Add("Set Specific Gravity to " + value);
            }
            else
                status.Text = "Setting specific gravity failed";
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
