using System.Windows.Forms;

namespace SyreMex
{
    // What the chemical injection controllers V3 ask of the main window: after a firmware upgrade and a reset to
    // defaults, frmChemInjV3LiteBCO closes and has its device's form reopened on the same port (a manual-calibration
    // device, V3 Lite or V3 Lite BCO, in frmChemInjV3LiteBCO, which knows both; a V3 in frmChemInjV3)
    public partial class frmMain
    {
        public void newChemInjV3(string port, bool manualCal)
        {
            if (manualCal)
            {
                frmChemInjV3LiteBCO form = new frmChemInjV3LiteBCO(this, port);
                form.Show();
                form.launchSerialChemInjV3(port);
            }
            else
            {
                new frmChemInjV3(port, false).Show();
            }
        }
    }
}
