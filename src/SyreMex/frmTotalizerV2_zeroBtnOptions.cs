/*
 * The public setters only place device values into the controls. batchModeSet reads the controls
 * back and sends them as a chain of commands through the parent, stopping at the first one that
 * fails. The resettable mode and period are sent only when the parent reports support for them.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // What the totalizer's zero button does: daily totals or batch mode, which totals it zeroes, and the resettable total
    public partial class frmTotalizerV2_zeroBtnOptions : Form
    {
        private frmTotalizerV2 theParent;

        public frmTotalizerV2_zeroBtnOptions(frmTotalizerV2 parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        public void enableBatchMode(bool batch)
        {
            rbDaily.Checked = !batch;
            rbBatch.Checked = batch;
        }

        public void enableBatchGrandTotalZeroEnable(bool enable)
        {
            cbZeroTotal.Checked = enable;
        }

        public void enableBatchZeroEnable(bool enable)
        {
            cbZeroBatch.Checked = enable;
        }

        public void setResettableMode(byte mode)
        {
            // A mode with no matching entry, such as 5 in a three-item list, leaves nothing
            // selected, which batchModeSet then treats as failure.
            resettableMode.SelectedIndex = mode < resettableMode.Items.Count ? mode : -1;
        }

        public void setResettablePeriod(byte period)
        {
            resettablePeriod.Text = period.ToString();
        }

        // writes the options to the device; the replies fill them back in
        public bool batchModeSet()
        {
            byte period;
            bool success = theParent.SendCommand(SerialCommand.FTV2_BATCHMODE, "FTV2 BATCHMODE " + (rbBatch.Checked ? "TRUE" : "FALSE"), 5)
                && theParent.SendCommand(SerialCommand.FTV2_GRANDTOTAL_ZERO_ENABLE, "FTV2 GRANDTOTAL_ZERO_ENABLE " + (cbZeroTotal.Checked ? "TRUE" : "FALSE"), 5)
                && theParent.SendCommand(SerialCommand.FTV2_BATCH_ZERO_ENABLE, "FTV2 BATCH_ZERO_ENABLE " + (cbZeroBatch.Checked ? "TRUE" : "FALSE"), 5);
            if (success && theParent.bResettableModesSupported)
            {
                // The index itself is sent, so the list order must match the device's mode
                // numbers. A missing selection or a period outside 0 to 255 fails without sending,
                // after the first three settings were already written.
                success = resettableMode.SelectedIndex >= 0 && byte.TryParse(resettablePeriod.Text, out period)
                    && theParent.SendCommand(SerialCommand.FTV2_RESETTABLE_MODE, "ftv2 resettable_mode " + resettableMode.SelectedIndex, 5)
                    && theParent.SendCommand(SerialCommand.FTV2_RESETTABLE_PERIOD, "ftv2 resettable_period " + period, 5);
            }
            if (!success)
            {
                // Cleared on any failure, including validation failures where no command was sent.
                theParent.SetCurrentSerialCommand(SerialCommand.NONE);
            }
            return success;
        }

        private void setButton_Click(object sender, EventArgs e)
        {
            status.Text = batchModeSet() ? "Success" : "Failed setting zero button options";
        }
    }
}
