namespace SyreMex
{
    partial class frmSentinel_debounce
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
            //
            // lbldebounce1
            //
            this.lbldebounce1.Location = new System.Drawing.Point(12, 16);
            this.lbldebounce1.Name = "lbldebounce1";
            this.lbldebounce1.Size = new System.Drawing.Size(130, 15);
            this.lbldebounce1.Text = "Input 1 Debounce (ms)";
            //
            // debounce1
            //
            this.debounce1.Location = new System.Drawing.Point(150, 12);
            this.debounce1.Name = "debounce1";
            this.debounce1.Size = new System.Drawing.Size(120, 20);
            //
            // lbldebounce2
            //
            this.lbldebounce2.Location = new System.Drawing.Point(12, 46);
            this.lbldebounce2.Name = "lbldebounce2";
            this.lbldebounce2.Size = new System.Drawing.Size(130, 15);
            this.lbldebounce2.Text = "Input 2 Debounce (ms)";
            //
            // debounce2
            //
            this.debounce2.Location = new System.Drawing.Point(150, 42);
            this.debounce2.Name = "debounce2";
            this.debounce2.Size = new System.Drawing.Size(120, 20);
            //
            // setDebounce
            //
            this.setDebounce.Location = new System.Drawing.Point(195, 74);
            this.setDebounce.Name = "setDebounce";
            this.setDebounce.Size = new System.Drawing.Size(75, 23);
            this.setDebounce.Text = "Set";
            this.setDebounce.Click += new System.EventHandler(this.setDebounce_Click);
            this.setDebounce.UseVisualStyleBackColor = true;
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 79);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(177, 18);
            //
            // frmSentinel_debounce
            //
            this.ClientSize = new System.Drawing.Size(284, 109);
            this.Controls.Add(this.lbldebounce1);
            this.Controls.Add(this.debounce1);
            this.Controls.Add(this.lbldebounce2);
            this.Controls.Add(this.debounce2);
            this.Controls.Add(this.setDebounce);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSentinel_debounce";
            this.Text = "Digital Input Debounce";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
