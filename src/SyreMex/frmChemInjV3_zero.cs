using System;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    // The pressure sensor zero of the controller V3 / V3 Lite BCO: shows the zero offset, reads it, zeroes the sensor
    // at the present pressure, or erases the zero. Locally through the owner's console ("cic 0 zeroget", "cic 0 zeroset",
    // "cic 0 zeroreset", chosen; the owners' parsers read "ZEROGET0 = v", "ZEROSET0 = v", "ZERORESET0 = v");
    // over the air through the V3 Lite BCO's RC_GET/SET_zeroOffset. Closing hides it: the owner keeps it.
    public partial class frmChemInjV3_zero : Form
    {
        private Form owner;

        public frmChemInjV3_zero(Form owner)
        {
            InitializeComponent();
            this.owner = owner;
        }

        private frmChemInjV3LiteBCO remoteBCO
        {
            get { frmChemInjV3LiteBCO bco = owner as frmChemInjV3LiteBCO; return bco != null && bco.bRemoteConfig ? bco : null; }
        }

        public void FILL_zeroOffset()
        {
            float offset = owner is frmChemInjV3 ? ((frmChemInjV3)owner).cic_data.zeroOffset : ((frmChemInjV3LiteBCO)owner).cic_data.zeroOffset;
            tbZeroOffset.Text = offset.ToString(CultureInfo.InvariantCulture);
            btnRead.Enabled = btnZero.Enabled = btnErase.Enabled = !(owner is frmChemInjV3 && ((frmChemInjV3)owner).bRemoteConfig);
        }

        private void run(SerialCommand cmd, string text, Func<bool> remote, string doing)
        {
            lblStatus.Text = doing + "...";
            Update();
            bool ok = remoteBCO != null ? remote() : ((IHaveSerialPort)owner).SendCommand(cmd, text, 5);
            lblStatus.Text = ok ? "Success" : "Failed: " + doing;
            FILL_zeroOffset();
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            run(SerialCommand.CIC_ZEROGET, "cic 0 zeroget", () => remoteBCO.RC_GET_zeroOffset(), "Reading the zero offset");
        }

        private void btnZero_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Zero the pressure sensor at the present pressure?", "Pressure Sensor Zero", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                run(SerialCommand.CIC_ZEROSET, "cic 0 zeroset", () => remoteBCO.RC_SET_zeroOffset(), "Zeroing the pressure sensor");
            }
        }

        private void btnErase_Click(object sender, EventArgs e)
        {
            run(SerialCommand.CIC_ZERORESET, "cic 0 zeroreset", () => remoteBCO.RC_SET_zeroOffsetErase(), "Erasing the zero");
        }

        private void frmChemInjV3_zero_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
