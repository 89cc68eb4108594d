using System.Windows.Forms;

namespace SyreMex
{
    // The hourly volume log for the controller V3, whose parser fills it as the V2's does
    public partial class frmChemInjV2_hourly
    {
        public frmChemInjV2_hourly(frmChemInjV3 parent)
        {
            InitializeComponent();
            this.parent = parent;
            connected = () => (parent.serialPort.IsOpen || parent.tcpSocketOpened) && parent.hourly_log_supported;
            volumeLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }
    }
}
