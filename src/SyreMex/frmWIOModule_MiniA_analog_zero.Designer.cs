namespace SyreMex
{
    partial class frmWIOModule_MiniA_analog_zero
    {
        private System.Windows.Forms.Label lblzeroval;
        public System.Windows.Forms.TextBox zeroval;
        public System.Windows.Forms.Label unitslow;
        private System.Windows.Forms.Button zero;
        private System.Windows.Forms.Button show;
        private System.Windows.Forms.Button reset;
        public System.Windows.Forms.Label lbloffset;
        public System.Windows.Forms.Label lblnonzeroed;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblzeroval = new System.Windows.Forms.Label();
            this.zeroval = new System.Windows.Forms.TextBox();
            this.unitslow = new System.Windows.Forms.Label();
            this.zero = new System.Windows.Forms.Button();
            this.show = new System.Windows.Forms.Button();
            this.reset = new System.Windows.Forms.Button();
            this.lbloffset = new System.Windows.Forms.Label();
            this.lblnonzeroed = new System.Windows.Forms.Label();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblzeroval.Location = new System.Drawing.Point(12, 16);
            this.lblzeroval.Name = "lblzeroval";
            this.lblzeroval.Size = new System.Drawing.Size(100, 15);
            this.lblzeroval.Text = "Present Reading";
            this.zeroval.Location = new System.Drawing.Point(115, 12);
            this.zeroval.Name = "zeroval";
            this.zeroval.Size = new System.Drawing.Size(70, 20);
            this.unitslow.Location = new System.Drawing.Point(190, 16);
            this.unitslow.Name = "unitslow";
            this.unitslow.Size = new System.Drawing.Size(40, 15);
            this.unitslow.Text = "";
            this.zero.Location = new System.Drawing.Point(12, 42);
            this.zero.Name = "zero";
            this.zero.Size = new System.Drawing.Size(70, 23);
            this.zero.Text = "Zero";
            this.zero.Click += new System.EventHandler(this.zero_Click);
            this.show.Location = new System.Drawing.Point(88, 42);
            this.show.Name = "show";
            this.show.Size = new System.Drawing.Size(70, 23);
            this.show.Text = "Show";
            this.show.Click += new System.EventHandler(this.show_Click);
            this.reset.Location = new System.Drawing.Point(164, 42);
            this.reset.Name = "reset";
            this.reset.Size = new System.Drawing.Size(70, 23);
            this.reset.Text = "Reset";
            this.reset.Click += new System.EventHandler(this.reset_Click);
            this.lbloffset.Location = new System.Drawing.Point(12, 76);
            this.lbloffset.Name = "lbloffset";
            this.lbloffset.Size = new System.Drawing.Size(276, 16);
            this.lbloffset.Text = "Zero Offset:";
            this.lblnonzeroed.Location = new System.Drawing.Point(12, 98);
            this.lblnonzeroed.Name = "lblnonzeroed";
            this.lblnonzeroed.Size = new System.Drawing.Size(276, 16);
            this.lblnonzeroed.Text = "Non-Zeroed Reading:";
            this.status.Location = new System.Drawing.Point(12, 126);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(276, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(300, 160);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblzeroval, this.zeroval, this.unitslow, this.zero,
                this.show, this.reset, this.lbloffset, this.lblnonzeroed, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWIOModule_MiniA_analog_zero";
            this.Text = "Analog Sensor Zero";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
