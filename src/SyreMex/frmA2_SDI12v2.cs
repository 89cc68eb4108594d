using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    // The remote configuration window of an A2 SDI-12 V2, which frmGW opens through the gateway (RemoteConfig_launch):
    // frmGW_ota_remote with the product among the rows frmGW fills (so no device type line above the list), and what frmGW
    // calls on this one: unlockButtons(), a2configlist.
    public class frmA2_SDI12v2 : frmGW_ota_remote
    {
        public ListView a2configlist { get { return ncconfiglist; } }

        public frmA2_SDI12v2(frmGW parent)
            : base(parent, "Edit Configuration - A2 SDI-12 V2", new string[] { "Product", "Mainboard Version", "Radio Version", "Radio Address" })
        {
        }

        protected override void layoutWindow()
        {
            lblnodetype.Visible = nodetype.Visible = false;
            foreach (Control c in Controls)
                c.Top -= 28;
            ClientSize = new Size(344, 422);
        }

        public void unlockButtons()
        {
            UnlockButtons();
        }
    }
}
