/*
 * Edits the state change latch of a remote node's two channels. The configuration window's parser
 * fills the latch and duration boxes through the setters. Set sends both channels' state and
 * duration as four tag/value byte pairs in a single SET_Param call, then adds an entry to the
 * configuration window's changeLog when the call succeeds.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // A remote node's state change latch per channel, over the air: CHANNELn_LATCH_STATE (0 off, 1 latched on
    // a low state, 2 latched on a high state; chosen) and CHANNELn_LATCH_DURATION (seconds)
    public partial class frmGW_ota_config_statelatch : Form
    {
        private frmGW theParent;
        private frmGW_ota_config config;

        public frmGW_ota_config_statelatch(frmGW parent, frmGW_ota_config config)
        {
            InitializeComponent();
            theParent = parent;
            this.config = config;
        }

        // filled by the configuration window's parser
        public void setChannelLatch(int ch, byte latch)
        {
            (ch == 1 ? latch1 : latch2).SelectedIndex = latch <= 2 ? latch : 0;
        }

        /// <summary>
        /// The duration arrives as one byte, so the box only ever shows 0 to 255.
        /// </summary>
        public void setChannelLatchDuration(int ch, byte duration)
        {
            (ch == 1 ? duration1 : duration2).Text = duration.ToString();
        }

        private void setLatch_Click(object sender, EventArgs e)
        {
            byte d1 = 0, d2 = 0;
            // A duration is parsed only for a channel whose latch is on. With index 0 or no
            // selection, the short-circuit skips TryParse and that duration is sent as 0. Text
            // such as "300" on a latched channel overflows a byte and stops the send for both
            // channels.
            if ((latch1.SelectedIndex > 0 && !byte.TryParse(duration1.Text, out d1)) || (latch2.SelectedIndex > 0 && !byte.TryParse(duration2.Text, out d2)))
            {
                status.Text = "Invalid latch duration (0-255 s)";
                return;
            }
            // Math.Max turns an empty selection (index -1) into 0, which is off.
            byte[] payload = { (byte)sfConfig.NCConfigTag.CHANNEL1_LATCH_STATE, (byte)Math.Max(latch1.SelectedIndex, 0),
                               (byte)sfConfig.NCConfigTag.CHANNEL1_LATCH_DURATION, d1,
                               (byte)sfConfig.NCConfigTag.CHANNEL2_LATCH_STATE, (byte)Math.Max(latch2.SelectedIndex, 0),
                               (byte)sfConfig.NCConfigTag.CHANNEL2_LATCH_DURATION, d2 };
            if (config.SET_Param(payload, "Setting state change latch"))
            {
                status.Text = "Success";
                config.changeLog.Add("Set State Change Latch to " + latch1.Text + " " + d1 + ", " + latch2.Text + " " + d2);
            }
            else
                status.Text = "Setting state change latch failed";
        }

        // closing the window only hides it; the configuration window disposes it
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
