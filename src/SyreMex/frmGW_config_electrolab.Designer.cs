namespace SyreMex
{
    partial class frmGW_config_electrolab
    {
        private System.Windows.Forms.Label lblmode;
        private System.Windows.Forms.Label lblinfo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblmode = new System.Windows.Forms.Label();
            this.lblinfo = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblmode.Location = new System.Drawing.Point(12, 14);
            this.lblmode.Name = "lblmode";
            this.lblmode.Size = new System.Drawing.Size(316, 16);
            this.lblmode.Text = "Register mode: Unknown";
            this.lblinfo.Location = new System.Drawing.Point(12, 40);
            this.lblinfo.Name = "lblinfo";
            this.lblinfo.Size = new System.Drawing.Size(316, 32);
            this.lblinfo.Text = "Configure the Sentinel for the Electrolab DLS2100 in this register mode?";
            this.btnYes.Location = new System.Drawing.Point(152, 84);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(80, 23);
            this.btnYes.Text = "Configure";
            this.btnNo.Location = new System.Drawing.Point(240, 84);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(80, 23);
            this.btnNo.Text = "Cancel";
            this.status.Location = new System.Drawing.Point(12, 118);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(316, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(340, 150);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblmode, this.lblinfo, this.btnYes, this.btnNo,
                this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_config_electrolab";
            this.Text = "Electrolab DLS2100 Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
