using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The gateway's RS-485 debug window: frmGW decodes the "MB." debug lines into rs485detail;
    // the boxes choose whether it adds the frames' hex dump and CRCs, and whether it scrolls to the newest line
    public partial class frmGW485 : Form
    {
        private frmGW theParent;

        public bool showHexDump { get { return chkHexDump.Checked; } }
        public bool showCRCs { get { return chkCRCs.Checked; } }
        public bool autoScroll { get { return chkAutoScroll.Checked; } }

        public frmGW485(frmGW parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // closing the window hides it and turns the gateway's RS-485 debug output off (the menu item's handler does it)
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
                theParent.rS485DebugToolStripMenuItem.Checked = false;
            }
            base.OnFormClosing(e);
        }
    }
}
