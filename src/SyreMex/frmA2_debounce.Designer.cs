namespace SyreMex
{
    partial class frmA2_debounce
    {
        private System.Windows.Forms.Label debounceLabel;
        private System.Windows.Forms.TextBox debounce1;
        private System.Windows.Forms.Button setDebounce;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.debounceLabel = new System.Windows.Forms.Label();
            this.debounce1 = new System.Windows.Forms.TextBox();
            this.setDebounce = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.debounceLabel.Location = new System.Drawing.Point(12, 15);
            this.debounceLabel.Size = new System.Drawing.Size(130, 16);
            this.debounceLabel.Text = "Input debounce (ms)";
            this.debounce1.Location = new System.Drawing.Point(150, 12);
            this.debounce1.Size = new System.Drawing.Size(80, 20);
            this.setDebounce.Location = new System.Drawing.Point(12, 42);
            this.setDebounce.Size = new System.Drawing.Size(218, 23);
            this.setDebounce.Text = "Set Debounce";
            this.setDebounce.Click += new System.EventHandler(this.setDebounce_Click);
            this.status.Location = new System.Drawing.Point(12, 72);
            this.status.Size = new System.Drawing.Size(218, 20);
            this.ClientSize = new System.Drawing.Size(244, 100);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.debounceLabel, this.debounce1, this.setDebounce, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmA2_debounce";
            this.Text = "Digital Input Debounce";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
