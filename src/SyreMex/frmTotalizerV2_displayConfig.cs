using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Which screens the totalizer's display shows: one bit of the display configuration per screen
    public partial class frmTotalizerV2_displayConfig : Form
    {
        private frmTotalizerV2 theParent;

        public frmTotalizerV2_displayConfig(frmTotalizerV2 parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // in batch mode today's and yesterday's totals are the current and previous batch
        public void enableBatchMode(bool batch)
        {
            ushort config = fetchDisplayConfig();
            screens.Items[1] = batch ? "Current Batch Total" : "Today's Total";
            screens.Items[2] = batch ? "Previous Batch Total" : "Yesterday's Total";
            fillDisplayConfig(config);
        }

        public void fillDisplayConfig(ushort config)
        {
            for (int i = 0; i < screens.Items.Count; i++)
            {
                screens.SetItemChecked(i, (config & (1 << i)) != 0);
            }
        }

        public ushort fetchDisplayConfig()
        {
            ushort config = 0;
            foreach (int i in screens.CheckedIndices)
            {
                config |= (ushort)(1 << i);
            }
            return config;
        }

        // writes the configuration to the device; showStatus: report the outcome in this window
        public bool setDisplayConfig(bool showStatus)
        {
            bool success = theParent.SendCommand(SerialCommand.FTV2_DISPLAY_CONFIG, "FTV2 DISPLAYCONFIG " + fetchDisplayConfig(), 5);
            if (!success)
            {
                theParent.SetCurrentSerialCommand(SerialCommand.NONE);
            }
            if (showStatus)
            {
                status.Text = success ? "Success" : "Failed setting display configuration";
            }
            return success;
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            setDisplayConfig(true);
        }
    }
}
