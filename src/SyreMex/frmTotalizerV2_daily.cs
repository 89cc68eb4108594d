using System.Windows.Forms;

namespace SyreMex
{
    // The totalizer's daily volume log and its batch or monthly totals, filled by the totalizer's parser
    public partial class frmTotalizerV2_daily : Form
    {
        public frmTotalizerV2_daily(frmTotalizerV2 parent)
        {
            InitializeComponent();
            Owner = parent;
        }

        // closing the window only hides it; the totalizer form disposes it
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
