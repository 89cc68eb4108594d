using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The chemical injection controller V2's hourly volume log: the parent's parser adds the "cic 0 log show" lines
    // to volumeLog and shows the log type ("cic 0 log type") in pumpConst / volPumped. The controller V3 keeps
    // the same log (its constructor is in frmChemInjV2_hourly.V3.cs)
    public partial class frmChemInjV2_hourly : Form
    {
        private IHaveSerialPort parent;
        private Func<bool> connected;

        public frmChemInjV2_hourly(frmChemInjV2 parent)
        {
            InitializeComponent();
            this.parent = parent;
            connected = () => (parent.serialPort.IsOpen || parent.tcpSocketOpened) && parent.hourly_log_supported;
            volumeLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void refreshLog_Click(object sender, EventArgs e)
        {
            if (connected())
            {
                refreshLog.Enabled = eraseLog.Enabled = false;
                volumeLog.Items.Clear();
                parent.SendCommand(SerialCommand.CIC_LOG_SHOW, "cic 0 log show", 5);
                refreshLog.Enabled = eraseLog.Enabled = true;
            }
        }

        private void eraseLog_Click(object sender, EventArgs e)
        {
            if (connected() && MessageBox.Show("Are you sure you want to erase the hourly volume log?", "Confirm Erasing Log", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                refreshLog.Enabled = eraseLog.Enabled = false;
                volumeLog.Items.Clear();
                parent.SendCommand(SerialCommand.CIC_LOG_ERASE, "cic 0 log erase", 5);
                refreshLog.Enabled = eraseLog.Enabled = true;
            }
        }

        // closing the window only hides it; the parent disposes it
        private void frmChemInjV2_hourly_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
