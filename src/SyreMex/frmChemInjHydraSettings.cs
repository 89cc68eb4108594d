using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Hydra controller's system settings: tank pressure sensor (range, specific gravity, offset, minimum
    // level), temperature sensor and high temperature shutoff, gear meter K factor. The form fills the fields
    // (fillChemInjSettings); Set reads them back (readChemInjSettings) and writes them to the controller.
    public partial class frmChemInjHydraSettings : Form
    {
        private frmChemInjHydra theParent;

        public frmChemInjHydraSettings(frmChemInjHydra parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // writes the controller's data (cic_data) to the controller: what Set read from the fields, or what a settings file loaded
        public bool setSystemSettings()
        {
            return theParent.setTankLevel() && theParent.setTempSensor() && theParent.setGearMeter();
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            theParent.readChemInjSettings();
            setSystemSettings();
        }

        // closing the window only hides it: the form shows it again from the menu and disposes it when it closes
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
