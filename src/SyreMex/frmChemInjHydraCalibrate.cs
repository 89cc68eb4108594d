using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Gear meter calibration (offered in MANUAL mode, where the pump and valves are run by hand): shows the gear
    // meter's K factor and writes a new one to the controller
    public partial class frmChemInjHydraCalibrate : Form
    {
        private frmChemInjHydra theParent;

        public frmChemInjHydraCalibrate(frmChemInjHydra parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        private void frmChemInjHydraCalibrate_Shown(object sender, EventArgs e)
        {
            kfactorbox.Text = theParent.cic_data.kfactor.ToString("0.000");
            status.Text = "";
        }

        private void setKFactor_Click(object sender, EventArgs e)
        {
            float kfactor;
            if (!float.TryParse(kfactorbox.Text, out kfactor) || kfactor <= 0)
            {
                status.Text = "Invalid K factor";
                return;
            }
            theParent.cic_data.kfactor = kfactor;
            status.Text = theParent.setGearMeter() ? "Success" : "Timed out";
        }
    }
}
