namespace SyreMex
{
    partial class frmGW_ota_config_floatScout_cal
    {
        private System.Windows.Forms.Label lblprodLvl;
        public System.Windows.Forms.TextBox prodLvlCutoff;
        private System.Windows.Forms.Label lblintLvl;
        public System.Windows.Forms.TextBox intLvlCutoff;
        private System.Windows.Forms.Button setCutoffs;
        private System.Windows.Forms.Label lblzeroval;
        public System.Windows.Forms.TextBox zeroval_ft;
        private System.Windows.Forms.Label lblft;
        public System.Windows.Forms.TextBox zeroval_in;
        private System.Windows.Forms.Label lblin;
        private System.Windows.Forms.Button zero;
        private System.Windows.Forms.Button readzero;
        private System.Windows.Forms.Button resetzero;
        public System.Windows.Forms.Label lbloffset;
        public System.Windows.Forms.Label lblnonzeroed;
        public System.Windows.Forms.Label calstatus;

        private void InitializeComponent()
        {
            this.lblprodLvl = new System.Windows.Forms.Label();
            this.prodLvlCutoff = new System.Windows.Forms.TextBox();
            this.lblintLvl = new System.Windows.Forms.Label();
            this.intLvlCutoff = new System.Windows.Forms.TextBox();
            this.setCutoffs = new System.Windows.Forms.Button();
            this.lblzeroval = new System.Windows.Forms.Label();
            this.zeroval_ft = new System.Windows.Forms.TextBox();
            this.lblft = new System.Windows.Forms.Label();
            this.zeroval_in = new System.Windows.Forms.TextBox();
            this.lblin = new System.Windows.Forms.Label();
            this.zero = new System.Windows.Forms.Button();
            this.readzero = new System.Windows.Forms.Button();
            this.resetzero = new System.Windows.Forms.Button();
            this.lbloffset = new System.Windows.Forms.Label();
            this.lblnonzeroed = new System.Windows.Forms.Label();
            this.calstatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblprodLvl.Location = new System.Drawing.Point(12, 16);
            this.lblprodLvl.Name = "lblprodLvl";
            this.lblprodLvl.Size = new System.Drawing.Size(150, 15);
            this.lblprodLvl.Text = "Product Level Cutoff (in)";
            this.prodLvlCutoff.Location = new System.Drawing.Point(170, 12);
            this.prodLvlCutoff.Name = "prodLvlCutoff";
            this.prodLvlCutoff.Size = new System.Drawing.Size(70, 20);
            this.lblintLvl.Location = new System.Drawing.Point(12, 42);
            this.lblintLvl.Name = "lblintLvl";
            this.lblintLvl.Size = new System.Drawing.Size(150, 15);
            this.lblintLvl.Text = "Interface Level Cutoff (in)";
            this.intLvlCutoff.Location = new System.Drawing.Point(170, 38);
            this.intLvlCutoff.Name = "intLvlCutoff";
            this.intLvlCutoff.Size = new System.Drawing.Size(70, 20);
            this.setCutoffs.Location = new System.Drawing.Point(246, 37);
            this.setCutoffs.Name = "setCutoffs";
            this.setCutoffs.Size = new System.Drawing.Size(70, 23);
            this.setCutoffs.Text = "Set";
            this.setCutoffs.Click += new System.EventHandler(this.setCutoffs_Click);
            this.lblzeroval.Location = new System.Drawing.Point(12, 76);
            this.lblzeroval.Name = "lblzeroval";
            this.lblzeroval.Size = new System.Drawing.Size(90, 15);
            this.lblzeroval.Text = "Present Level";
            this.zeroval_ft.Location = new System.Drawing.Point(105, 72);
            this.zeroval_ft.Name = "zeroval_ft";
            this.zeroval_ft.Size = new System.Drawing.Size(45, 20);
            this.lblft.Location = new System.Drawing.Point(152, 76);
            this.lblft.Name = "lblft";
            this.lblft.Size = new System.Drawing.Size(20, 15);
            this.lblft.Text = "ft";
            this.zeroval_in.Location = new System.Drawing.Point(175, 72);
            this.zeroval_in.Name = "zeroval_in";
            this.zeroval_in.Size = new System.Drawing.Size(45, 20);
            this.lblin.Location = new System.Drawing.Point(222, 76);
            this.lblin.Name = "lblin";
            this.lblin.Size = new System.Drawing.Size(20, 15);
            this.lblin.Text = "in";
            this.zero.Location = new System.Drawing.Point(12, 102);
            this.zero.Name = "zero";
            this.zero.Size = new System.Drawing.Size(70, 23);
            this.zero.Text = "Zero";
            this.zero.Click += new System.EventHandler(this.zero_Click);
            this.readzero.Location = new System.Drawing.Point(88, 102);
            this.readzero.Name = "readzero";
            this.readzero.Size = new System.Drawing.Size(70, 23);
            this.readzero.Text = "Read";
            this.readzero.Click += new System.EventHandler(this.readzero_Click);
            this.resetzero.Location = new System.Drawing.Point(164, 102);
            this.resetzero.Name = "resetzero";
            this.resetzero.Size = new System.Drawing.Size(70, 23);
            this.resetzero.Text = "Reset";
            this.resetzero.Click += new System.EventHandler(this.resetzero_Click);
            this.lbloffset.Location = new System.Drawing.Point(12, 134);
            this.lbloffset.Name = "lbloffset";
            this.lbloffset.Size = new System.Drawing.Size(304, 16);
            this.lbloffset.Text = "Level Offset:";
            this.lblnonzeroed.Location = new System.Drawing.Point(12, 156);
            this.lblnonzeroed.Name = "lblnonzeroed";
            this.lblnonzeroed.Size = new System.Drawing.Size(304, 16);
            this.lblnonzeroed.Text = "Uncalibrated Reading:";
            this.calstatus.Location = new System.Drawing.Point(12, 182);
            this.calstatus.Name = "calstatus";
            this.calstatus.Size = new System.Drawing.Size(304, 20);
            this.calstatus.Text = "";
            this.ClientSize = new System.Drawing.Size(330, 220);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblprodLvl, this.prodLvlCutoff, this.lblintLvl,
                this.intLvlCutoff, this.setCutoffs, this.lblzeroval, this.zeroval_ft, this.lblft, this.zeroval_in, this.lblin,
                this.zero, this.readzero, this.resetzero, this.lbloffset, this.lblnonzeroed, this.calstatus });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_ota_config_floatScout_cal";
            this.Text = "FloatScout Calibration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
