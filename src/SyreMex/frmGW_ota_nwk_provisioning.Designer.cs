namespace SyreMex
{
    partial class frmGW_ota_nwk_provisioning
    {
        private System.Windows.Forms.Label lblnetwork;
        public System.Windows.Forms.TextBox radionetwork;
        private System.Windows.Forms.Label lblgroup;
        public System.Windows.Forms.TextBox radionetworkgroup;
        private System.Windows.Forms.Button provision;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblnetwork = new System.Windows.Forms.Label();
            this.radionetwork = new System.Windows.Forms.TextBox();
            this.lblgroup = new System.Windows.Forms.Label();
            this.radionetworkgroup = new System.Windows.Forms.TextBox();
            this.provision = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblnetwork.Location = new System.Drawing.Point(12, 16);
            this.lblnetwork.Name = "lblnetwork";
            this.lblnetwork.Size = new System.Drawing.Size(100, 15);
            this.lblnetwork.Text = "Radio Network";
            this.radionetwork.Location = new System.Drawing.Point(120, 12);
            this.radionetwork.Name = "radionetwork";
            this.radionetwork.Size = new System.Drawing.Size(70, 20);
            this.lblgroup.Location = new System.Drawing.Point(12, 46);
            this.lblgroup.Name = "lblgroup";
            this.lblgroup.Size = new System.Drawing.Size(100, 15);
            this.lblgroup.Text = "Radio Network Group";
            this.radionetworkgroup.Location = new System.Drawing.Point(120, 42);
            this.radionetworkgroup.Name = "radionetworkgroup";
            this.radionetworkgroup.Size = new System.Drawing.Size(70, 20);
            this.provision.Location = new System.Drawing.Point(196, 41);
            this.provision.Name = "provision";
            this.provision.Size = new System.Drawing.Size(70, 23);
            this.provision.Text = "Provision";
            this.provision.Click += new System.EventHandler(this.provision_Click);
            this.status.Location = new System.Drawing.Point(12, 78);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(254, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(280, 110);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblnetwork, this.radionetwork, this.lblgroup,
                this.radionetworkgroup, this.provision, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_ota_nwk_provisioning";
            this.Text = "Network Provisioning";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
