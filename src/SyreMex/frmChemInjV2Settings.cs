using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The chemical injection controller V2's system settings: controller type, tank level sensor, temperature sensor,
    // gear meter K factor and calibration. The parent reads and fills the boxes (readChemInjSettings / fillChemInjSettings);
    // Apply writes them to the controller.
    public partial class frmChemInjV2Settings : Form
    {
        private frmChemInjV2 parent;
        private bool typeChanged;

        public frmChemInjV2Settings(frmChemInjV2 parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        // writes the tank level, temperature sensor and gear meter settings held in the parent's cic_data
        public bool setSystemSettings(int controller)
        {
            // Short-circuits: if the tank level write fails, the temperature sensor and gear meter
            // are not written.
            return parent.setTankLevel(controller) && parent.setTempSensor(controller) && parent.setGearMeter(controller);
        }

        private void typeSelect_SelectionChangeCommitted(object sender, EventArgs e)
        {
            typeChanged = true;
        }

        private void enableTempSensor_CheckedChanged(object sender, EventArgs e)
        {
            enableHighTemp.Enabled = HIGHTEMP.Enabled = enableTempSensor.Checked;
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            applyButton.Enabled = false;
            // The boxes are copied into the parent's data first, because the set calls write from
            // that data and not from these controls.
            parent.readChemInjSettings(parent.curController);
            bool ok = setSystemSettings(parent.curController) && parent.setCalibration(parent.curController);
            // The controller type is written last, and only after all other writes succeeded. A
            // failure leaves typeChanged set, so the next Apply tries the type again.
            if (ok && typeChanged)
            {
                ok = parent.setControllerType((Chem_Inj_Data_V2.CIC_TYPE)typeSelect.SelectedIndex);
                typeChanged = !ok;
            }
            status.Text = ok ? "Success" : "Failed";
            applyButton.Enabled = true;
        }

        // closing the window only hides it; the parent disposes it
        private void frmChemInjV2Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
