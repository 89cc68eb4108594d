namespace SyreMex
{
    partial class frmNodeChecker_config_statelatch
    {
        private System.Windows.Forms.Label lbllatchtime1;
        private System.Windows.Forms.TextBox latchtime1;
        private System.Windows.Forms.Label lbllatchtime2;
        private System.Windows.Forms.TextBox latchtime2;
        private System.Windows.Forms.CheckBox latch1;
        private System.Windows.Forms.CheckBox latch2;
        private System.Windows.Forms.Button setLatch;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lbllatchtime1 = new System.Windows.Forms.Label();
            this.latchtime1 = new System.Windows.Forms.TextBox();
            this.lbllatchtime2 = new System.Windows.Forms.Label();
            this.latchtime2 = new System.Windows.Forms.TextBox();
            this.latch1 = new System.Windows.Forms.CheckBox();
            this.latch2 = new System.Windows.Forms.CheckBox();
            this.setLatch = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lbllatchtime1.Location = new System.Drawing.Point(12, 15);
            this.lbllatchtime1.Size = new System.Drawing.Size(150, 16);
            this.lbllatchtime1.Text = "Channel 1 latch time (s)";
            this.latchtime1.Location = new System.Drawing.Point(170, 12);
            this.latchtime1.Size = new System.Drawing.Size(80, 20);
            this.lbllatchtime2.Location = new System.Drawing.Point(12, 41);
            this.lbllatchtime2.Size = new System.Drawing.Size(150, 16);
            this.lbllatchtime2.Text = "Channel 2 latch time (s)";
            this.latchtime2.Location = new System.Drawing.Point(170, 38);
            this.latchtime2.Size = new System.Drawing.Size(80, 20);
            this.latch1.Location = new System.Drawing.Point(12, 64);
            this.latch1.Size = new System.Drawing.Size(238, 20);
            this.latch1.Text = "Latch channel 1";
            this.latch2.Location = new System.Drawing.Point(12, 90);
            this.latch2.Size = new System.Drawing.Size(238, 20);
            this.latch2.Text = "Latch channel 2";
            this.setLatch.Location = new System.Drawing.Point(12, 116);
            this.setLatch.Size = new System.Drawing.Size(238, 23);
            this.setLatch.Text = "Set State Change Latch";
            this.setLatch.Click += new System.EventHandler(this.setLatch_Click);
            this.status.Location = new System.Drawing.Point(12, 146);
            this.status.Size = new System.Drawing.Size(238, 20);
            this.ClientSize = new System.Drawing.Size(264, 174);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbllatchtime1, this.latchtime1, this.lbllatchtime2, this.latchtime2, this.latch1, this.latch2, this.setLatch, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmNodeChecker_config_statelatch";
            this.Text = "State Change Latch Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
