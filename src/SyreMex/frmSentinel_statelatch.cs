using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Sentinel Digital's state change latch per channel: off, or latched on a low or high state for a duration
    public partial class frmSentinel_statelatch : Form
    {
        private frmSentinel theParent;

        public frmSentinel_statelatch(frmSentinel parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // filled by the parser from "State Change Latch <ch>: OFF | a=<high> b=<hold>"
        public void setChannelLatch(int ch, bool on, int high, int hold)
        {
            (ch == 1 ? latch1 : latch2).Text = !on ? "Off" : (high != 0 ? "High" : "Low");
            (ch == 1 ? duration1 : duration2).Text = on ? hold.ToString() : "";
        }

        // "program statelatch <ch> off" or "program statelatch <ch> <0 low|1 high> <duration>"
        public bool WriteLatch()
        {
            string[] settings = new string[2];
            for (int ch = 1; ch <= 2; ch++)
            {
                ComboBox latch = ch == 1 ? latch1 : latch2;
                int hold;
                if (latch.Text == "Off" || latch.Text == "")
                    settings[ch - 1] = "off";
                else if (int.TryParse((ch == 1 ? duration1 : duration2).Text, out hold) && hold >= 0)
                    settings[ch - 1] = (latch.Text == "High" ? "1 " : "0 ") + hold;
                else
                {
                    status.Text = "Invalid latch duration for channel " + ch;
                    return false;
                }
            }
            for (int ch = 1; ch <= 2; ch++)
            {
                status.Text = "Setting channel " + ch + " latch...";
                if (!theParent.SendCommand(SerialCommand.STATELATCH, "program statelatch " + ch + " " + settings[ch - 1], 5))
                {
                    theParent.curCommand = SerialCommand.NONE;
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

        // closing the window only hides it; the Sentinel form disposes it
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
