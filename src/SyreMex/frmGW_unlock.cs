using System.Windows.Forms;

namespace SyreMex
{
    // The NodeChecker password unlock window: frmGW's parser writes the gateway's device ID (its radio node
    // address) and the unlock status ("radio ota unlock") into it
    public partial class frmGW_unlock : Form
    {
        public frmGW_unlock()
        {
            InitializeComponent();
        }
    }
}
