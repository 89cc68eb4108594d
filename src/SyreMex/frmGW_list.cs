using System.Windows.Forms;

namespace SyreMex
{
    // A gateway list window; frmGW only closes it (nothing in the sources opens or fills it)
    public partial class frmGW_list : Form
    {
        public frmGW_list()
        {
            InitializeComponent();
        }
    }
}
