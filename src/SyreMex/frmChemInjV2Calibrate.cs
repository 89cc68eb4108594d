/*
 * Shows and writes the gear meter K factor of the parent's current controller. The value is read
 * from the parent's cic_data when the form appears, and Set stores the parsed value there before
 * the parent's setGearMeter writes it.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The gear meter calibration of the chemical injection controller V2: the gear meter's K factor, shown and written
    public partial class frmChemInjV2Calibrate : Form
    {
        private frmChemInjV2 parent;

        public frmChemInjV2Calibrate(frmChemInjV2 parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        private void frmChemInjV2Calibrate_Shown(object sender, EventArgs e)
        {
            KFACTOR.Text = parent.cic_data[parent.curController].kfactor.ToString("0.000");
            status.Text = "";
        }

        private void setKFactor_Click(object sender, EventArgs e)
        {
            float val;
            // On a parse failure nothing is stored or written.
            if (!float.TryParse(KFACTOR.Text, out val))
            {
                status.Text = "Invalid K Factor";
                return;
            }
            parent.cic_data[parent.curController].kfactor = val;
            status.Text = parent.setGearMeter(parent.curController) ? "Success" : "Failed";
        }
    }
}
