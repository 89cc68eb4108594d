using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    partial class frmChemInjV2_hourly
    {
        public ListView volumeLog;
        public RadioButton pumpConst;
        public RadioButton volPumped;
        private Button refreshLog;
        private Button eraseLog;

        private void InitializeComponent()
        {
            this.volumeLog = new ListView();
            this.pumpConst = new RadioButton();
            this.volPumped = new RadioButton();
            this.refreshLog = new Button();
            this.eraseLog = new Button();
            this.SuspendLayout();
            this.volumeLog.Name = "volumeLog";
            this.volumeLog.Location = new Point(12, 12);
            this.volumeLog.Size = new Size(456, 300);
            this.volumeLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.volumeLog.View = View.Details;
            this.volumeLog.GridLines = true;
            this.volumeLog.FullRowSelect = true;
            foreach (string column in new string[] { "Time", "Vol. Pumped (qt)", "Hourly Volume (qt)", "Temperature (C)", "Temperature (F)" })
            {
                this.volumeLog.Columns.Add(column);
            }
            // the log type is shown, not chosen here
            this.volPumped.Name = "volPumped";
            this.volPumped.Text = "Volume Pumped";
            this.volPumped.AutoCheck = false;
            this.volPumped.Location = new Point(12, 320);
            this.volPumped.Size = new Size(120, 20);
            this.pumpConst.Name = "pumpConst";
            this.pumpConst.Text = "Pump Constant";
            this.pumpConst.AutoCheck = false;
            this.pumpConst.Location = new Point(136, 320);
            this.pumpConst.Size = new Size(120, 20);
            this.refreshLog.Name = "refreshLog";
            this.refreshLog.Text = "Read Log";
            this.refreshLog.Location = new Point(286, 318);
            this.refreshLog.Size = new Size(88, 23);
            this.refreshLog.Click += new System.EventHandler(this.refreshLog_Click);
            this.eraseLog.Name = "eraseLog";
            this.eraseLog.Text = "Erase Log";
            this.eraseLog.Location = new Point(380, 318);
            this.eraseLog.Size = new Size(88, 23);
            this.eraseLog.Click += new System.EventHandler(this.eraseLog_Click);
            this.volPumped.Anchor = this.pumpConst.Anchor = this.refreshLog.Anchor = this.eraseLog.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Controls.AddRange(new Control[] { this.volumeLog, this.volPumped, this.pumpConst, this.refreshLog, this.eraseLog });
            this.ClientSize = new Size(480, 352);
            this.Name = "frmChemInjV2_hourly";
            this.Text = "Hourly Volume Log";
            this.FormClosing += new FormClosingEventHandler(this.frmChemInjV2_hourly_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
