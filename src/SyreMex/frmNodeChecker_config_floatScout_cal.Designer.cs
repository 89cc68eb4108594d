namespace SyreMex
{
    partial class frmNodeChecker_config_floatScout_cal
    {
        private System.Windows.Forms.Label lblcallow;
        public System.Windows.Forms.TextBox callow;
        private System.Windows.Forms.Label lblcalhigh;
        public System.Windows.Forms.TextBox calhigh;
        private System.Windows.Forms.Button setCal;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblcallow = new System.Windows.Forms.Label();
            this.callow = new System.Windows.Forms.TextBox();
            this.lblcalhigh = new System.Windows.Forms.Label();
            this.calhigh = new System.Windows.Forms.TextBox();
            this.setCal = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblcallow.Location = new System.Drawing.Point(12, 15);
            this.lblcallow.Size = new System.Drawing.Size(150, 16);
            this.lblcallow.Text = "Low level";
            this.callow.Location = new System.Drawing.Point(170, 12);
            this.callow.Size = new System.Drawing.Size(80, 20);
            this.lblcalhigh.Location = new System.Drawing.Point(12, 41);
            this.lblcalhigh.Size = new System.Drawing.Size(150, 16);
            this.lblcalhigh.Text = "High level";
            this.calhigh.Location = new System.Drawing.Point(170, 38);
            this.calhigh.Size = new System.Drawing.Size(80, 20);
            this.setCal.Location = new System.Drawing.Point(12, 64);
            this.setCal.Size = new System.Drawing.Size(238, 23);
            this.setCal.Text = "Set Calibration";
            this.setCal.Click += new System.EventHandler(this.setCal_Click);
            this.status.Location = new System.Drawing.Point(12, 94);
            this.status.Size = new System.Drawing.Size(238, 20);
            this.ClientSize = new System.Drawing.Size(264, 122);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblcallow, this.callow, this.lblcalhigh, this.calhigh, this.setCal, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmNodeChecker_config_floatScout_cal";
            this.Text = "FloatScout Calibration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
