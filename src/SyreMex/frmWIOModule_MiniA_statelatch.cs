using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless RSD's state change latch per digital input: off, or the input state (Low/High) latched for a
    // duration (s). On the port "program statelatch <ch> off|<0 low, 1 high> <duration>", answered per channel by
    // "State Change Latch <ch>: OFF|a=<state> b=<duration>"; over the air the CHANNELn_LATCH_STATE (0 off, 1 low,
    // 2 high) and CHANNELn_LATCH_DURATION tags.
    public partial class frmWIOModule_MiniA_statelatch : Form
    {
        private frmWIOModule_MiniA theParent;

        public frmWIOModule_MiniA_statelatch(frmWIOModule_MiniA parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // filled by the module's parser
        public void setChannelLatch(int ch, bool on, int state, int duration)
        {
            (ch == 1 ? latch1 : latch2).SelectedIndex = on ? (state == 0 ? 1 : 2) : 0;
            (ch == 1 ? duration1 : duration2).Text = on ? duration.ToString() : "";
        }

        public bool WriteLatch()
        {
            byte[] durations = new byte[2];
            for (int ch = 1; ch <= 2; ch++)
            {
                if ((ch == 1 ? latch1 : latch2).SelectedIndex > 0 && !byte.TryParse((ch == 1 ? duration1 : duration2).Text, out durations[ch - 1]))
                {
                    status.Text = "Invalid latch duration for channel " + ch;
                    return false;
                }
            }
            if (theParent.bRemoteConfig)
            {
                byte[] payload = { (byte)sfConfig.NCConfigTag.CHANNEL1_LATCH_STATE, (byte)Math.Max(latch1.SelectedIndex, 0),
                                   (byte)sfConfig.NCConfigTag.CHANNEL1_LATCH_DURATION, durations[0],
                                   (byte)sfConfig.NCConfigTag.CHANNEL2_LATCH_STATE, (byte)Math.Max(latch2.SelectedIndex, 0),
                                   (byte)sfConfig.NCConfigTag.CHANNEL2_LATCH_DURATION, durations[1] };
                bool success = theParent.SET_RC_Param(payload, "Set State Change Latch to " + latch1.Text + " " + durations[0] + ", " + latch2.Text + " " + durations[1]);
                status.Text = success ? "Success" : "Failed setting state change latch";
                return success;
            }
            // both settings are taken first: the device answers each write with both channels, which the parser shows here
            string[] settings = new string[2];
            for (int ch = 1; ch <= 2; ch++)
            {
                ComboBox latch = ch == 1 ? latch1 : latch2;
                settings[ch - 1] = latch.SelectedIndex <= 0 ? "off" : (latch.SelectedIndex - 1) + " " + durations[ch - 1];
            }
            for (int ch = 1; ch <= 2; ch++)
            {
                status.Text = "Setting channel " + ch + " latch...";
                if (!theParent.mbcommand(frmWIOModule_MiniA.WIOMCommand.STATELATCH, "program statelatch " + ch + " " + settings[ch - 1], 5))
                {
                    theParent.curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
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
    }
}
