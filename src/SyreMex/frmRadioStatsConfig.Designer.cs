namespace SyreMex
{
    partial class frmRadioStatsConfig
    {
        public System.Windows.Forms.CheckBox chkRadioStatsEnable;
        public System.Windows.Forms.TextBox tbRadioStatsInterval;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.chkRadioStatsEnable = new System.Windows.Forms.CheckBox();
            this.tbRadioStatsInterval = new System.Windows.Forms.TextBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // chkRadioStatsEnable
            //
            this.chkRadioStatsEnable.Location = new System.Drawing.Point(12, 12);
            this.chkRadioStatsEnable.Name = "chkRadioStatsEnable";
            this.chkRadioStatsEnable.Size = new System.Drawing.Size(220, 20);
            this.chkRadioStatsEnable.Text = "Send radio statistics";
            //
            // lblInterval
            //
            this.lblInterval.Location = new System.Drawing.Point(12, 43);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(140, 20);
            this.lblInterval.Text = "Interval (1-24 hours):";
            //
            // tbRadioStatsInterval
            //
            this.tbRadioStatsInterval.Location = new System.Drawing.Point(158, 40);
            this.tbRadioStatsInterval.Name = "tbRadioStatsInterval";
            this.tbRadioStatsInterval.Size = new System.Drawing.Size(74, 20);
            //
            // btnApply
            //
            this.btnApply.Location = new System.Drawing.Point(76, 76);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(157, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // frmRadioStatsConfig
            //
            this.AcceptButton = this.btnApply;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 111);
            this.Controls.Add(this.chkRadioStatsEnable);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.tbRadioStatsInterval);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRadioStatsConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Radio Stats";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
