namespace SyreMex
{
    partial class frmNodeChecker_nwk_provisioning
    {
        private System.Windows.Forms.Label lblradiocorpid;
        public System.Windows.Forms.TextBox radiocorpid;
        private System.Windows.Forms.Label lblradionetwork;
        public System.Windows.Forms.TextBox radionetwork;
        private System.Windows.Forms.Label lblradionetworkgroup;
        public System.Windows.Forms.TextBox radionetworkgroup;
        private System.Windows.Forms.Button provision;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblradiocorpid = new System.Windows.Forms.Label();
            this.radiocorpid = new System.Windows.Forms.TextBox();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.radionetwork = new System.Windows.Forms.TextBox();
            this.lblradionetworkgroup = new System.Windows.Forms.Label();
            this.radionetworkgroup = new System.Windows.Forms.TextBox();
            this.provision = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblradiocorpid.Location = new System.Drawing.Point(12, 15);
            this.lblradiocorpid.Size = new System.Drawing.Size(150, 16);
            this.lblradiocorpid.Text = "Corporate ID";
            this.radiocorpid.Location = new System.Drawing.Point(170, 12);
            this.radiocorpid.Size = new System.Drawing.Size(80, 20);
            this.lblradionetwork.Location = new System.Drawing.Point(12, 41);
            this.lblradionetwork.Size = new System.Drawing.Size(150, 16);
            this.lblradionetwork.Text = "Network";
            this.radionetwork.Location = new System.Drawing.Point(170, 38);
            this.radionetwork.Size = new System.Drawing.Size(80, 20);
            this.lblradionetworkgroup.Location = new System.Drawing.Point(12, 67);
            this.lblradionetworkgroup.Size = new System.Drawing.Size(150, 16);
            this.lblradionetworkgroup.Text = "Network group";
            this.radionetworkgroup.Location = new System.Drawing.Point(170, 64);
            this.radionetworkgroup.Size = new System.Drawing.Size(80, 20);
            this.provision.Location = new System.Drawing.Point(12, 90);
            this.provision.Size = new System.Drawing.Size(238, 23);
            this.provision.Text = "Provision";
            this.provision.Click += new System.EventHandler(this.provision_Click);
            this.status.Location = new System.Drawing.Point(12, 120);
            this.status.Size = new System.Drawing.Size(238, 20);
            this.ClientSize = new System.Drawing.Size(264, 148);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblradiocorpid, this.radiocorpid, this.lblradionetwork, this.radionetwork, this.lblradionetworkgroup, this.radionetworkgroup, this.provision, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmNodeChecker_nwk_provisioning";
            this.Text = "Network Provisioning";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
