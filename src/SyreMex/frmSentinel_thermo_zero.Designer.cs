namespace SyreMex
{
    partial class frmSentinel_thermo_zero
    {
        public System.Windows.Forms.RadioButton btnF;
        private System.Windows.Forms.RadioButton btnC;
        private System.Windows.Forms.Label lblzeroval;
        public System.Windows.Forms.TextBox zeroval;
        public System.Windows.Forms.Label unitslow;
        private System.Windows.Forms.Button zero;
        private System.Windows.Forms.Button readzero;
        private System.Windows.Forms.Button resetzero;
        public System.Windows.Forms.Label lbloffset;
        public System.Windows.Forms.Label lblnonzeroed;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.btnF = new System.Windows.Forms.RadioButton();
            this.btnC = new System.Windows.Forms.RadioButton();
            this.lblzeroval = new System.Windows.Forms.Label();
            this.zeroval = new System.Windows.Forms.TextBox();
            this.unitslow = new System.Windows.Forms.Label();
            this.zero = new System.Windows.Forms.Button();
            this.readzero = new System.Windows.Forms.Button();
            this.resetzero = new System.Windows.Forms.Button();
            this.lbloffset = new System.Windows.Forms.Label();
            this.lblnonzeroed = new System.Windows.Forms.Label();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnF.Location = new System.Drawing.Point(12, 12);
            this.btnF.Name = "btnF";
            this.btnF.Size = new System.Drawing.Size(50, 20);
            this.btnF.Text = "°F";
            this.btnF.Checked = true;
            this.btnF.Click += new System.EventHandler(this.units_Click);
            this.btnC.Location = new System.Drawing.Point(70, 12);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(50, 20);
            this.btnC.Text = "°C";
            this.btnC.Click += new System.EventHandler(this.units_Click);
            this.lblzeroval.Location = new System.Drawing.Point(12, 42);
            this.lblzeroval.Name = "lblzeroval";
            this.lblzeroval.Size = new System.Drawing.Size(120, 15);
            this.lblzeroval.Text = "Present Temperature";
            this.zeroval.Location = new System.Drawing.Point(135, 38);
            this.zeroval.Name = "zeroval";
            this.zeroval.Size = new System.Drawing.Size(70, 20);
            this.unitslow.Location = new System.Drawing.Point(210, 42);
            this.unitslow.Name = "unitslow";
            this.unitslow.Size = new System.Drawing.Size(30, 15);
            this.unitslow.Text = "°F";
            this.zero.Location = new System.Drawing.Point(12, 68);
            this.zero.Name = "zero";
            this.zero.Size = new System.Drawing.Size(70, 23);
            this.zero.Text = "Zero";
            this.zero.Click += new System.EventHandler(this.zero_Click);
            this.readzero.Location = new System.Drawing.Point(88, 68);
            this.readzero.Name = "readzero";
            this.readzero.Size = new System.Drawing.Size(70, 23);
            this.readzero.Text = "Read";
            this.readzero.Click += new System.EventHandler(this.readzero_Click);
            this.resetzero.Location = new System.Drawing.Point(164, 68);
            this.resetzero.Name = "resetzero";
            this.resetzero.Size = new System.Drawing.Size(70, 23);
            this.resetzero.Text = "Reset";
            this.resetzero.Click += new System.EventHandler(this.resetzero_Click);
            this.lbloffset.Location = new System.Drawing.Point(12, 102);
            this.lbloffset.Name = "lbloffset";
            this.lbloffset.Size = new System.Drawing.Size(276, 16);
            this.lbloffset.Text = "Zero Offset:";
            this.lblnonzeroed.Location = new System.Drawing.Point(12, 124);
            this.lblnonzeroed.Name = "lblnonzeroed";
            this.lblnonzeroed.Size = new System.Drawing.Size(276, 16);
            this.lblnonzeroed.Text = "Non-Zeroed Reading:";
            this.status.Location = new System.Drawing.Point(12, 152);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(276, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(300, 190);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnF, this.btnC, this.lblzeroval, this.zeroval,
                this.unitslow, this.zero, this.readzero, this.resetzero, this.lbloffset, this.lblnonzeroed, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSentinel_thermo_zero";
            this.Text = "Thermocouple Zero";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
