namespace SyreMex
{
    partial class frmGW_ota_config_specGravity
    {
        private System.Windows.Forms.Label lblspecGrav;
        public System.Windows.Forms.TextBox specGravbox;
        private System.Windows.Forms.Button setSpecGrav;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblspecGrav = new System.Windows.Forms.Label();
            this.specGravbox = new System.Windows.Forms.TextBox();
            this.setSpecGrav = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblspecGrav.Location = new System.Drawing.Point(12, 16);
            this.lblspecGrav.Name = "lblspecGrav";
            this.lblspecGrav.Size = new System.Drawing.Size(95, 15);
            this.lblspecGrav.Text = "Specific Gravity";
            this.specGravbox.Location = new System.Drawing.Point(110, 12);
            this.specGravbox.Name = "specGravbox";
            this.specGravbox.Size = new System.Drawing.Size(70, 20);
            this.setSpecGrav.Location = new System.Drawing.Point(186, 11);
            this.setSpecGrav.Name = "setSpecGrav";
            this.setSpecGrav.Size = new System.Drawing.Size(50, 23);
            this.setSpecGrav.Text = "Set";
            this.setSpecGrav.Click += new System.EventHandler(this.setSpecGrav_Click);
            this.status.Location = new System.Drawing.Point(12, 46);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(226, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(250, 75);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblspecGrav, this.specGravbox, this.setSpecGrav,
                this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_ota_config_specGravity";
            this.Text = "Specific Gravity";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
