using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The gateway's terminal window: shows the console traffic frmGW's reader appends to debugterminal,
    // and sends what the user types to the gateway through frmGW.SendString (serial port or TCP socket)
    public partial class frmDebug_GW : Form
    {
        private frmGW theParent;

        public frmDebug_GW(frmGW parent)
        {
            InitializeComponent();
            theParent = parent;
            Text = "[Debug] " + parent.Text;
        }

        private void commandbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                theParent.SendString(commandbox.Text);
                commandbox.Clear();
            }
        }

        // closing the window only hides it; frmGW disposes it when it closes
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
