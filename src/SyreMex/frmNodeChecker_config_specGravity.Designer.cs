namespace SyreMex
{
    partial class frmNodeChecker_config_specGravity
    {
        private System.Windows.Forms.Label lblspecgravity;
        public System.Windows.Forms.TextBox specgravity;
        private System.Windows.Forms.Button setSpecGravity;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblspecgravity = new System.Windows.Forms.Label();
            this.specgravity = new System.Windows.Forms.TextBox();
            this.setSpecGravity = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblspecgravity.Location = new System.Drawing.Point(12, 15);
            this.lblspecgravity.Size = new System.Drawing.Size(150, 16);
            this.lblspecgravity.Text = "Specific gravity";
            this.specgravity.Location = new System.Drawing.Point(170, 12);
            this.specgravity.Size = new System.Drawing.Size(80, 20);
            this.setSpecGravity.Location = new System.Drawing.Point(12, 38);
            this.setSpecGravity.Size = new System.Drawing.Size(238, 23);
            this.setSpecGravity.Text = "Set Specific Gravity";
            this.setSpecGravity.Click += new System.EventHandler(this.setSpecGravity_Click);
            this.status.Location = new System.Drawing.Point(12, 68);
            this.status.Size = new System.Drawing.Size(238, 20);
            this.ClientSize = new System.Drawing.Size(264, 96);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblspecgravity, this.specgravity, this.setSpecGravity, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmNodeChecker_config_specGravity";
            this.Text = "Specific Gravity";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
