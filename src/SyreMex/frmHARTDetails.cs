using System.ComponentModel;
using System.Windows.Forms;

namespace SyreMex
{
    // The HART devices the last "hart show" reported, one row each: identity, status and the four variables
    public partial class frmHARTDetails : Form
    {
        public BindingList<HARTDevice> hartSink = new BindingList<HARTDevice>();

        public frmHARTDetails()
        {
            InitializeComponent();
            hartGrid.DataSource = hartSink;
        }

        // closing the window only hides it; the Link Scout form disposes it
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
