/*
 * Reads and sets the counter's relay toggle time through the parent counter form. Showing the
 * window sends the bare query, and Set sends the same command with a parsed number of seconds.
 * Both go through relaytoggle, which reports progress in the status label and, on failure, puts
 * the parent's pending command back to NONE.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The counter's relay toggle time: read when the window opens, written with Set
    public partial class frmCounter_relaytoggle : Form
    {
        private frmCounter theParent;

        public frmCounter_relaytoggle(frmCounter parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        private bool relaytoggle(string command)
        {
            status.Text = "Working...";
            // A true result from d2command counts as success; 5 is passed as its last argument for
            // both the query and the set.
            if (theParent.d2command(frmCounter.D2Command.RELAYTOGGLE, command, 5))
            {
                status.Text = "Success";
                return true;
            }
            // The parent's curCommand is reset only on failure; on success it is left as d2command
            // left it.
            theParent.curCommand = frmCounter.D2Command.NONE;
            status.Text = "Timed out";
            return false;
        }

        private void frmCounter_relaytoggle_Shown(object sender, EventArgs e)
        {
            relaytoggle("program relaytoggle");
        }

        private void setToggle_Click(object sender, EventArgs e)
        {
            byte seconds;
            // byte.TryParse limits the time to whole seconds from 0 to 255, so "300", "-1" or
            // "1.5" is refused before anything is sent.
            if (!byte.TryParse(relaytogglebox.Text, out seconds))
            {
                status.Text = "Invalid relay toggle time";
                return;
            }
            // Entering 7 sends "program relaytoggle 7".
            relaytoggle("program relaytoggle " + seconds);
        }

        // closing the window only hides it; the counter form closes it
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
