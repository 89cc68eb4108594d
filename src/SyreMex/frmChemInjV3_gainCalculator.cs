using System;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    // The "Voltage Adjust Calculator" of the V3 Lite BCO's system settings: from the pump constant measured at the
    // calibration voltage and the one measured at the present voltage, the pump-constant voltage adjust in percent
    // (the change relative to the calibration value, 0-40 as the settings window accepts; the formula is chosen).
    public partial class frmChemInjV3_gainCalculator : Form
    {
        public frmChemInjV3_gainCalculator()
        {
            InitializeComponent();
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            float atCal, now;
            if (float.TryParse(tbPumpConstAtCal.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out atCal) && atCal > 0 &&
                float.TryParse(tbPumpConstNow.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out now) && now >= 0)
            {
                tbVoltageAdjust.Text = Math.Round(Math.Abs(now - atCal) / atCal * 100).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                tbVoltageAdjust.Text = "";
                MessageBox.Show("Enter both pump constants as numbers (the one at calibration greater than 0)", "Voltage Adjust Calculator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void frmChemInjV3_gainCalculator_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
