/*
 * Edits the A2's state change latch for two channels: the A2's parser fills each channel's
 * checkbox, time and delay through setChannelLatch, and the Set button checks both channels before
 * sending anything, then sends one "program statelatch" command per channel in order, stopping at
 * the first that fails. Closing the window by the user only hides it.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The A2's state change latch per channel: off, or latched for a time after a delay
    public partial class frmA2_statelatch : Form
    {
        private frmA2 theParent;

        public frmA2_statelatch(frmA2 parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // filled by the A2's parser from "State Change Latch <ch>: OFF | time=<t> delay=<d>"
        public void setChannelLatch(int ch, bool on, int time, int delay)
        {
            (ch == 1 ? latch1 : latch2).Checked = on;
            (ch == 1 ? time1 : time2).Text = time.ToString();
            (ch == 1 ? delay1 : delay2).Text = delay.ToString();
        }

        private void setLatch_Click(object sender, EventArgs e)
        {
            // Both settings are built before any send, so an invalid channel 2 stops the button
            // before channel 1 is programmed; for example, channel 1 checked with time 30 and
            // delay 5 gives "30 5", and unchecked gives "off".
            string[] settings = new string[2];
            for (int ch = 1; ch <= 2; ch++)
            {
                int time, delay;
                if (!(ch == 1 ? latch1 : latch2).Checked)
                    settings[ch - 1] = "off";
                else if (int.TryParse((ch == 1 ? time1 : time2).Text, out time) && int.TryParse((ch == 1 ? delay1 : delay2).Text, out delay) && time >= 0 && delay >= 0)
                    settings[ch - 1] = time + " " + delay;
                else
                {
                    status.Text = "Invalid latch times for channel " + ch;
                    return;
                }
            }
            for (int ch = 1; ch <= 2; ch++)
            {
                status.Text = "Setting channel " + ch + " latch...";
                if (!theParent.SendCommand(SerialCommand.STATELATCH, "program statelatch " + ch + " " + settings[ch - 1], 5))
                {
                    // curCommand is reset to NONE after a failed send; if channel 2 fails here,
                    // channel 1 has already been programmed.
                    theParent.curCommand = SerialCommand.NONE;
                    status.Text = "Timed out setting channel " + ch + " latch";
                    return;
                }
            }
            status.Text = "Success";
        }

        // closing the window only hides it; the A2 form disposes it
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
