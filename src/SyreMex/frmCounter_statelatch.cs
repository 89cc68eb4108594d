using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The counter's state change latch per channel: off, or latched with its x and y times
    public partial class frmCounter_statelatch : Form
    {
        private frmCounter theParent;

        public frmCounter_statelatch(frmCounter parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // filled by the counter's parser from "State Change Latch <ch>: OFF | x=<d1> y=<d2>"
        public void setChannelLatch(int ch, bool on, int d1, int d2)
        {
            CheckBox latch = ch == 1 ? latch1 : latch2;
            latch.Checked = on;
            (ch == 1 ? x1 : x2).Text = d1.ToString();
            (ch == 1 ? y1 : y2).Text = d2.ToString();
        }

        private void setLatch_Click(object sender, EventArgs e)
        {
            // both channels are read from the boxes first: the device answers each setting with both channels
            string[] settings = new string[2];
            for (int ch = 1; ch <= 2; ch++)
            {
                int x, y;
                if (!(ch == 1 ? latch1 : latch2).Checked)
                    settings[ch - 1] = "off";
                else if (int.TryParse((ch == 1 ? x1 : x2).Text, out x) && int.TryParse((ch == 1 ? y1 : y2).Text, out y) && x >= 0 && y >= 0)
                    settings[ch - 1] = x + " " + y;
                else
                {
                    status.Text = "Invalid latch times for channel " + ch;
                    return;
                }
            }
            for (int ch = 1; ch <= 2; ch++)
            {
                status.Text = "Setting channel " + ch + " latch...";
                if (!theParent.d2command(frmCounter.D2Command.STATELATCH, "program statelatch " + ch + " " + settings[ch - 1], 5))
                {
                    theParent.curCommand = frmCounter.D2Command.NONE;
                    status.Text = "Timed out setting channel " + ch + " latch";
                    return;
                }
            }
            status.Text = "Success";
        }

        // closing the window only hides it; the counter form disposes it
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
