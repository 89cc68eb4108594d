using System.Windows.Forms;

namespace SyreMex
{
    // Explains the radio's encryption key and corporate ID box
    public partial class frmCryptoHelp : Form
    {
        public frmCryptoHelp()
        {
            InitializeComponent();
        }
    }
}
