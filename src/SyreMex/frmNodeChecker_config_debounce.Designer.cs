namespace SyreMex
{
    partial class frmNodeChecker_config_debounce
    {
        private System.Windows.Forms.Label lbldebounce1;
        private System.Windows.Forms.TextBox debounce1;
        private System.Windows.Forms.Label lbldebounce2;
        private System.Windows.Forms.TextBox debounce2;
        private System.Windows.Forms.Button setDebounce;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lbldebounce1 = new System.Windows.Forms.Label();
            this.debounce1 = new System.Windows.Forms.TextBox();
            this.lbldebounce2 = new System.Windows.Forms.Label();
            this.debounce2 = new System.Windows.Forms.TextBox();
            this.setDebounce = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lbldebounce1.Location = new System.Drawing.Point(12, 15);
            this.lbldebounce1.Size = new System.Drawing.Size(150, 16);
            this.lbldebounce1.Text = "Input 1 debounce (ms)";
            this.debounce1.Location = new System.Drawing.Point(170, 12);
            this.debounce1.Size = new System.Drawing.Size(80, 20);
            this.lbldebounce2.Location = new System.Drawing.Point(12, 41);
            this.lbldebounce2.Size = new System.Drawing.Size(150, 16);
            this.lbldebounce2.Text = "Input 2 debounce (ms)";
            this.debounce2.Location = new System.Drawing.Point(170, 38);
            this.debounce2.Size = new System.Drawing.Size(80, 20);
            this.setDebounce.Location = new System.Drawing.Point(12, 64);
            this.setDebounce.Size = new System.Drawing.Size(238, 23);
            this.setDebounce.Text = "Set Debounce";
            this.setDebounce.Click += new System.EventHandler(this.setDebounce_Click);
            this.status.Location = new System.Drawing.Point(12, 94);
            this.status.Size = new System.Drawing.Size(238, 20);
            this.ClientSize = new System.Drawing.Size(264, 122);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbldebounce1, this.debounce1, this.lbldebounce2, this.debounce2, this.setDebounce, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmNodeChecker_config_debounce";
            this.Text = "Digital Input Debounce";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
