namespace SyreMex
{
    partial class frmChemInjV3_specGrav
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.l1 = new System.Windows.Forms.Label();
            this.tbSpecGrav = new System.Windows.Forms.TextBox();
            this.btnSetSpecGrav = new System.Windows.Forms.Button();
            this.l2 = new System.Windows.Forms.Label();
            this.tbMeasDepth = new System.Windows.Forms.TextBox();
            this.btnSetMeasDepth = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // l1
            //
            this.l1.Name = "l1";
            this.l1.Location = new System.Drawing.Point(8, 12);
            this.l1.Size = new System.Drawing.Size(130, 20);
            this.l1.Text = "Specific gravity:";
            //
            // tbSpecGrav
            //
            this.tbSpecGrav.Name = "tbSpecGrav";
            this.tbSpecGrav.Location = new System.Drawing.Point(140, 10);
            this.tbSpecGrav.Size = new System.Drawing.Size(80, 20);
            //
            // btnSetSpecGrav
            //
            this.btnSetSpecGrav.Name = "btnSetSpecGrav";
            this.btnSetSpecGrav.Location = new System.Drawing.Point(226, 8);
            this.btnSetSpecGrav.Size = new System.Drawing.Size(60, 23);
            this.btnSetSpecGrav.Text = "Set";
            this.btnSetSpecGrav.Click += new System.EventHandler(this.btnSetSpecGrav_Click);
            //
            // l2
            //
            this.l2.Name = "l2";
            this.l2.Location = new System.Drawing.Point(8, 42);
            this.l2.Size = new System.Drawing.Size(130, 20);
            this.l2.Text = "Measured depth (in):";
            //
            // tbMeasDepth
            //
            this.tbMeasDepth.Name = "tbMeasDepth";
            this.tbMeasDepth.Location = new System.Drawing.Point(140, 40);
            this.tbMeasDepth.Size = new System.Drawing.Size(80, 20);
            //
            // btnSetMeasDepth
            //
            this.btnSetMeasDepth.Name = "btnSetMeasDepth";
            this.btnSetMeasDepth.Location = new System.Drawing.Point(226, 38);
            this.btnSetMeasDepth.Size = new System.Drawing.Size(60, 23);
            this.btnSetMeasDepth.Text = "Set";
            this.btnSetMeasDepth.Click += new System.EventHandler(this.btnSetMeasDepth_Click);
            //
            // lblStatus
            //
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Location = new System.Drawing.Point(8, 72);
            this.lblStatus.Size = new System.Drawing.Size(280, 20);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.tbSpecGrav);
            this.Controls.Add(this.btnSetSpecGrav);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.tbMeasDepth);
            this.Controls.Add(this.btnSetMeasDepth);
            this.Controls.Add(this.lblStatus);
            //
            // frmChemInjV3_specGrav
            //
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Name = "frmChemInjV3_specGrav";
            this.Text = "Specific Gravity";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjV3_specGrav_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label l1;
        private System.Windows.Forms.TextBox tbSpecGrav;
        private System.Windows.Forms.Button btnSetSpecGrav;
        private System.Windows.Forms.Label l2;
        private System.Windows.Forms.TextBox tbMeasDepth;
        private System.Windows.Forms.Button btnSetMeasDepth;
        private System.Windows.Forms.Label lblStatus;
    }
}
