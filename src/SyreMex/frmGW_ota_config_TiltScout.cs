using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    // The remote configuration window of a tilt monitor, pumpjack monitor or angle monitor, which frmGW opens through the
    // gateway (RemoteConfig_launch): frmGW_ota_remote with its own rows, and what frmGW also calls on this one:
    // unlockButtons(), gbSensorZero (below the Refresh button).
    public class frmGW_ota_config_TiltScout : frmGW_ota_remote
    {
        public GroupBox gbSensorZero = new GroupBox();

        public frmGW_ota_config_TiltScout(frmGW parent)
            : base(parent, "Edit Configuration - Tilt Scout", new string[] { "Device", "Checkin Interval", "Modbus ID", "Mainboard Version", "Radio Version", "Radio Address", "Radio Mode", "Radio Network", "Radio Network Group" })
        {
        }

        protected override void layoutWindow()
        {
            gbSensorZero.Enabled = false;
            gbSensorZero.Location = new Point(12, 450);
            gbSensorZero.Name = "gbSensorZero";
            gbSensorZero.Size = new Size(320, 50);
            gbSensorZero.TabStop = false;
            gbSensorZero.Text = "Sensor Zero";
            Controls.Add(gbSensorZero);
            ClientSize = new Size(344, 510);
        }

        public void unlockButtons()
        {
            UnlockButtons();
        }
    }
}
