using System;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    // The specific gravity of the injected product for the controller V3 / V3 Lite BCO: set it directly
    // ("cic 0 sg X"), or give the measured depth of the fluid and let the controller work it out ("cic 0 md X"; the
    // owners' parsers read "SG0 = v" and "MD0 = v" and call updateSpecGrav / updateMeasDepth). Over the air through the
    // V3 Lite BCO's RC_SET_specificGravity / RC_SET_measuredDepth. Closing hides it: the owner keeps it.
    public partial class frmChemInjV3_specGrav : Form
    {
        private Form owner;

        public frmChemInjV3_specGrav(Form owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        /// <summary>
        /// Yields the BCO owner only while it is in remote configuration. A null result makes the
        /// Set handlers write over the owner's serial port instead.
        /// </summary>
        private frmChemInjV3LiteBCO remoteBCO
        {
            get { frmChemInjV3LiteBCO bco = owner as frmChemInjV3LiteBCO; return bco != null && bco.bRemoteConfig ? bco : null; }
        }

        public void FILL_specGravitySettings()
        {
            // The owner must be a frmChemInjV3 or a frmChemInjV3LiteBCO; any other form makes this
            // cast throw.
            updateSpecGrav(owner is frmChemInjV3 ? ((frmChemInjV3)owner).cic_data.specificGravity : ((frmChemInjV3LiteBCO)owner).cic_data.specificGravity);
            // Only a frmChemInjV3 in remote configuration disables both Set buttons. A V3 Lite BCO
            // keeps them enabled because remoteBCO sends its writes over the air.
            btnSetSpecGrav.Enabled = btnSetMeasDepth.Enabled = !(owner is frmChemInjV3 && ((frmChemInjV3)owner).bRemoteConfig);
        }

        public void updateSpecGrav(float specGrav)
        {
            tbSpecGrav.Text = specGrav.ToString(CultureInfo.InvariantCulture);
        }

        public void updateMeasDepth(float depth)
        {
            tbMeasDepth.Text = depth.ToString(CultureInfo.InvariantCulture);
        }

        private bool value(TextBox tb, out float v)
        {
            // Invariant culture, so "1.05" parses and "1,05" does not. Zero, negative and
            // unparsable text all return false with the status message.
            if (float.TryParse(tb.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) && v > 0)
            {
                return true;
            }
            lblStatus.Text = "Enter a number greater than 0";
            return false;
        }

        private void btnSetSpecGrav_Click(object sender, EventArgs e)
        {
            float v;
            if (value(tbSpecGrav, out v))
            {
                bool ok = remoteBCO != null ? remoteBCO.RC_SET_specificGravity(v)
                    : ((IHaveSerialPort)owner).SendCommand(SerialCommand.CIC_SG, "cic 0 sg " + v.ToString(CultureInfo.InvariantCulture), 5);
                lblStatus.Text = ok ? "Success" : "Failed setting the specific gravity";
                FILL_specGravitySettings();
            }
        }

        private void btnSetMeasDepth_Click(object sender, EventArgs e)
        {
            float v;
            if (value(tbMeasDepth, out v))
            {
                bool ok = remoteBCO != null ? remoteBCO.RC_SET_measuredDepth(v)
                    : ((IHaveSerialPort)owner).SendCommand(SerialCommand.CIC_MD, "cic 0 md " + v.ToString(CultureInfo.InvariantCulture), 5);
                lblStatus.Text = ok ? "Success" : "Failed setting the measured depth";
            }
        }

        private void frmChemInjV3_specGrav_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close becomes a hide, so the owner keeps reusing this instance. Other
            // close reasons, such as application exit, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
