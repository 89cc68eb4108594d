namespace SyreMex
{
    partial class frmA2_statelatch
    {
        private System.Windows.Forms.CheckBox latch1;
        private System.Windows.Forms.TextBox time1;
        private System.Windows.Forms.TextBox delay1;
        private System.Windows.Forms.CheckBox latch2;
        private System.Windows.Forms.TextBox time2;
        private System.Windows.Forms.TextBox delay2;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.Label delayLabel;
        private System.Windows.Forms.Button setLatch;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.latch1 = new System.Windows.Forms.CheckBox();
            this.time1 = new System.Windows.Forms.TextBox();
            this.delay1 = new System.Windows.Forms.TextBox();
            this.latch2 = new System.Windows.Forms.CheckBox();
            this.time2 = new System.Windows.Forms.TextBox();
            this.delay2 = new System.Windows.Forms.TextBox();
            this.timeLabel = new System.Windows.Forms.Label();
            this.delayLabel = new System.Windows.Forms.Label();
            this.setLatch = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.timeLabel.Location = new System.Drawing.Point(130, 8);
            this.timeLabel.Size = new System.Drawing.Size(60, 16);
            this.timeLabel.Text = "Time (s)";
            this.delayLabel.Location = new System.Drawing.Point(200, 8);
            this.delayLabel.Size = new System.Drawing.Size(60, 16);
            this.delayLabel.Text = "Delay (s)";
            this.latch1.Location = new System.Drawing.Point(12, 28);
            this.latch1.Size = new System.Drawing.Size(110, 20);
            this.latch1.Text = "Latch Channel 1";
            this.time1.Location = new System.Drawing.Point(130, 28);
            this.time1.Size = new System.Drawing.Size(60, 20);
            this.delay1.Location = new System.Drawing.Point(200, 28);
            this.delay1.Size = new System.Drawing.Size(60, 20);
            this.latch2.Location = new System.Drawing.Point(12, 56);
            this.latch2.Size = new System.Drawing.Size(110, 20);
            this.latch2.Text = "Latch Channel 2";
            this.time2.Location = new System.Drawing.Point(130, 56);
            this.time2.Size = new System.Drawing.Size(60, 20);
            this.delay2.Location = new System.Drawing.Point(200, 56);
            this.delay2.Size = new System.Drawing.Size(60, 20);
            this.setLatch.Location = new System.Drawing.Point(12, 88);
            this.setLatch.Size = new System.Drawing.Size(248, 23);
            this.setLatch.Text = "Set State Change Latch";
            this.setLatch.Click += new System.EventHandler(this.setLatch_Click);
            this.status.Location = new System.Drawing.Point(12, 118);
            this.status.Size = new System.Drawing.Size(248, 20);
            this.ClientSize = new System.Drawing.Size(274, 146);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.timeLabel, this.delayLabel, this.latch1, this.time1, this.delay1,
                this.latch2, this.time2, this.delay2, this.setLatch, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmA2_statelatch";
            this.Text = "State Change Latch Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
