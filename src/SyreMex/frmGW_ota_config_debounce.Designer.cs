namespace SyreMex
{
    partial class frmGW_ota_config_debounce
    {
        private System.Windows.Forms.Label lbldebounce0;
        public System.Windows.Forms.TextBox debounce0;
        private System.Windows.Forms.Label lbldebounce1;
        public System.Windows.Forms.TextBox debounce1;
        private System.Windows.Forms.Button setDebounce;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lbldebounce0 = new System.Windows.Forms.Label();
            this.debounce0 = new System.Windows.Forms.TextBox();
            this.lbldebounce1 = new System.Windows.Forms.Label();
            this.debounce1 = new System.Windows.Forms.TextBox();
            this.setDebounce = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lbldebounce0.Location = new System.Drawing.Point(12, 16);
            this.lbldebounce0.Name = "lbldebounce0";
            this.lbldebounce0.Size = new System.Drawing.Size(130, 15);
            this.lbldebounce0.Text = "Input 1 Debounce (ms)";
            this.debounce0.Location = new System.Drawing.Point(150, 12);
            this.debounce0.Name = "debounce0";
            this.debounce0.Size = new System.Drawing.Size(70, 20);
            this.lbldebounce1.Location = new System.Drawing.Point(12, 46);
            this.lbldebounce1.Name = "lbldebounce1";
            this.lbldebounce1.Size = new System.Drawing.Size(130, 15);
            this.lbldebounce1.Text = "Input 2 Debounce (ms)";
            this.debounce1.Location = new System.Drawing.Point(150, 42);
            this.debounce1.Name = "debounce1";
            this.debounce1.Size = new System.Drawing.Size(70, 20);
            this.setDebounce.Location = new System.Drawing.Point(226, 42);
            this.setDebounce.Name = "setDebounce";
            this.setDebounce.Size = new System.Drawing.Size(50, 23);
            this.setDebounce.Text = "Set";
            this.setDebounce.Click += new System.EventHandler(this.setDebounce_Click);
            this.status.Location = new System.Drawing.Point(12, 74);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(266, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(290, 100);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbldebounce0, this.debounce0, this.lbldebounce1,
                this.debounce1, this.setDebounce, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_ota_config_debounce";
            this.Text = "Digital Input Debounce";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
