/*
 * Shows and sends the latch setting of the two digital channels. The configuration window fills
 * the check boxes and time boxes, and the set button sends all four tag-value pairs in one payload
 * through setParameters. Closing by the user only hides the form, so the filled values stay for
 * the next showing.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The node's state change latch per digital channel: off, or on for a time (tags CHANNELn_LATCH_STATE, CHANNELn_LATCH_DURATION)
    public partial class frmNodeChecker_config_statelatch : Form
    {
        private frmNodeChecker theParent;
        private frmNodeChecker_config config;

        public frmNodeChecker_config_statelatch(frmNodeChecker parent, frmNodeChecker_config owner)
        {
            InitializeComponent();
            theParent = parent;
            config = owner;
        }

        // filled by the configuration window's parser
        public void setChannelLatch(int ch, byte latch)
        {
            (ch == 1 ? latch1 : latch2).Checked = latch != 0;
        }

        /// <summary>
        /// Any channel number other than 1 goes to channel 2's box. The byte shows as a number from
        /// 0 to 255.
        /// </summary>
        public void setChannelLatchDuration(int ch, byte duration)
        {
            (ch == 1 ? latchtime1 : latchtime2).Text = duration.ToString();
        }

        private void setLatch_Click(object sender, EventArgs e)
        {
            byte time1, time2;
            // Both times must fit in a byte, 0 to 255, since each duration tag carries a single
            // byte.
            if (!byte.TryParse(latchtime1.Text, out time1) || !byte.TryParse(latchtime2.Text, out time2))
            {
                status.Text = "Invalid latch time";
                return;
            }
            status.Text = "Setting state change latch...";
            // Eight bytes: for each channel, its state tag with 1 or 0 from the check box, then
            // its duration tag with the time.
            byte[] payload = { (byte)sfConfig.NCConfigTag.CHANNEL1_LATCH_STATE, (byte)(latch1.Checked ? 1 : 0), (byte)sfConfig.NCConfigTag.CHANNEL1_LATCH_DURATION, time1,
                               (byte)sfConfig.NCConfigTag.CHANNEL2_LATCH_STATE, (byte)(latch2.Checked ? 1 : 0), (byte)sfConfig.NCConfigTag.CHANNEL2_LATCH_DURATION, time2 };
            if (config.setParameters(payload, "Set State Change Latch"))
                status.Text = "Success";
            else
                status.Text = "Failed to set the state change latch";
        }

        // closing the window only hides it; the configuration window keeps it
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
