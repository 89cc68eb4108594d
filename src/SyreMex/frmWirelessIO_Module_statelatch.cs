using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless I/O module's state change latch per digital input: off, or the input state (Low/High) latched for a duration
    public partial class frmWirelessIO_Module_statelatch : Form
    {
        private frmWirelessIO_Module theParent;

        public frmWirelessIO_Module_statelatch(frmWirelessIO_Module parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // filled by the module's parser from "State Change Latch <ch>: OFF | x=<state> y=<duration>"
        public void setChannelLatch(int ch, bool on, int state, int duration)
        {
            (ch == 1 ? latch1 : latch2).SelectedIndex = on ? (state == 0 ? 1 : 2) : 0;
            (ch == 1 ? duration1 : duration2).Text = duration.ToString();
        }

        public bool WriteLatch()
        {
            // both channels are read from the boxes first: the device answers each setting with both channels
            string[] settings = new string[2];
            for (int ch = 1; ch <= 2; ch++)
            {
                ComboBox latch = ch == 1 ? latch1 : latch2;
                int duration;
                if (latch.SelectedIndex <= 0)
                    settings[ch - 1] = "off";
                else if (int.TryParse((ch == 1 ? duration1 : duration2).Text, out duration) && duration >= 0)
                    settings[ch - 1] = (latch.SelectedIndex - 1) + " " + duration;
                else
                {
                    status.Text = "Invalid latch duration for channel " + ch;
                    return false;
                }
            }
            for (int ch = 1; ch <= 2; ch++)
            {
                status.Text = "Setting channel " + ch + " latch...";
                if (!theParent.mbcommand(frmWirelessIO_Module.WIOMCommand.STATELATCH, "program statelatch " + ch + " " + settings[ch - 1], 5))
                {
                    theParent.curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                    status.Text = "Timed out setting channel " + ch + " latch";
                    return false;
                }
            }
            status.Text = "Success";
            return true;
        }

        private void setLatch_Click(object sender, EventArgs e)
        {
            WriteLatch();
        }

        // closing the window only hides it; the module form disposes it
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
