namespace SyreMex
{
    partial class frmWIOModule_MiniA_statelatch
    {
        private System.Windows.Forms.Label lbllatch1;
        public System.Windows.Forms.ComboBox latch1;
        private System.Windows.Forms.Label lblduration1;
        public System.Windows.Forms.TextBox duration1;
        private System.Windows.Forms.Label lbllatch2;
        public System.Windows.Forms.ComboBox latch2;
        private System.Windows.Forms.Label lblduration2;
        public System.Windows.Forms.TextBox duration2;
        private System.Windows.Forms.Button setLatch;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lbllatch1 = new System.Windows.Forms.Label();
            this.latch1 = new System.Windows.Forms.ComboBox();
            this.lblduration1 = new System.Windows.Forms.Label();
            this.duration1 = new System.Windows.Forms.TextBox();
            this.lbllatch2 = new System.Windows.Forms.Label();
            this.latch2 = new System.Windows.Forms.ComboBox();
            this.lblduration2 = new System.Windows.Forms.Label();
            this.duration2 = new System.Windows.Forms.TextBox();
            this.setLatch = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lbllatch1.Location = new System.Drawing.Point(12, 16);
            this.lbllatch1.Name = "lbllatch1";
            this.lbllatch1.Size = new System.Drawing.Size(95, 15);
            this.lbllatch1.Text = "Channel 1 Latch";
            this.latch1.Location = new System.Drawing.Point(110, 12);
            this.latch1.Name = "latch1";
            this.latch1.Size = new System.Drawing.Size(70, 21);
            this.latch1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.latch1.Items.AddRange(new object[] { "Off", "Low", "High" });
            this.lblduration1.Location = new System.Drawing.Point(185, 16);
            this.lblduration1.Name = "lblduration1";
            this.lblduration1.Size = new System.Drawing.Size(10, 15);
            this.lblduration1.Text = "s";
            this.duration1.Location = new System.Drawing.Point(200, 12);
            this.duration1.Name = "duration1";
            this.duration1.Size = new System.Drawing.Size(70, 20);
            this.lbllatch2.Location = new System.Drawing.Point(12, 46);
            this.lbllatch2.Name = "lbllatch2";
            this.lbllatch2.Size = new System.Drawing.Size(95, 15);
            this.lbllatch2.Text = "Channel 2 Latch";
            this.latch2.Location = new System.Drawing.Point(110, 42);
            this.latch2.Name = "latch2";
            this.latch2.Size = new System.Drawing.Size(70, 21);
            this.latch2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.latch2.Items.AddRange(new object[] { "Off", "Low", "High" });
            this.lblduration2.Location = new System.Drawing.Point(185, 46);
            this.lblduration2.Name = "lblduration2";
            this.lblduration2.Size = new System.Drawing.Size(10, 15);
            this.lblduration2.Text = "s";
            this.duration2.Location = new System.Drawing.Point(200, 42);
            this.duration2.Name = "duration2";
            this.duration2.Size = new System.Drawing.Size(70, 20);
            this.setLatch.Location = new System.Drawing.Point(200, 72);
            this.setLatch.Name = "setLatch";
            this.setLatch.Size = new System.Drawing.Size(70, 23);
            this.setLatch.Text = "Set";
            this.setLatch.Click += new System.EventHandler(this.setLatch_Click);
            this.status.Location = new System.Drawing.Point(12, 102);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(266, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(290, 130);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbllatch1, this.latch1, this.lblduration1,
                this.duration1, this.lbllatch2, this.latch2, this.lblduration2, this.duration2, this.setLatch, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWIOModule_MiniA_statelatch";
            this.Text = "State Change Latch Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
