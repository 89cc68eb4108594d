namespace SyreMex
{
    partial class frmCounter_statelatch
    {
        private System.Windows.Forms.CheckBox latch1;
        private System.Windows.Forms.Label xlabel1;
        private System.Windows.Forms.TextBox x1;
        private System.Windows.Forms.Label ylabel1;
        private System.Windows.Forms.TextBox y1;
        private System.Windows.Forms.CheckBox latch2;
        private System.Windows.Forms.Label xlabel2;
        private System.Windows.Forms.TextBox x2;
        private System.Windows.Forms.Label ylabel2;
        private System.Windows.Forms.TextBox y2;
        private System.Windows.Forms.Button setLatch;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.latch1 = new System.Windows.Forms.CheckBox();
            this.xlabel1 = new System.Windows.Forms.Label();
            this.x1 = new System.Windows.Forms.TextBox();
            this.ylabel1 = new System.Windows.Forms.Label();
            this.y1 = new System.Windows.Forms.TextBox();
            this.latch2 = new System.Windows.Forms.CheckBox();
            this.xlabel2 = new System.Windows.Forms.Label();
            this.x2 = new System.Windows.Forms.TextBox();
            this.ylabel2 = new System.Windows.Forms.Label();
            this.y2 = new System.Windows.Forms.TextBox();
            this.setLatch = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // latch1
            //
            this.latch1.AutoSize = true;
            this.latch1.Location = new System.Drawing.Point(12, 14);
            this.latch1.Name = "latch1";
            this.latch1.Text = "Latch Channel 1";
            //
            // xlabel1
            //
            this.xlabel1.AutoSize = true;
            this.xlabel1.Location = new System.Drawing.Point(130, 16);
            this.xlabel1.Name = "xlabel1";
            this.xlabel1.Text = "x";
            //
            // x1
            //
            this.x1.Location = new System.Drawing.Point(145, 12);
            this.x1.Name = "x1";
            this.x1.Size = new System.Drawing.Size(50, 20);
            //
            // ylabel1
            //
            this.ylabel1.AutoSize = true;
            this.ylabel1.Location = new System.Drawing.Point(205, 16);
            this.ylabel1.Name = "ylabel1";
            this.ylabel1.Text = "y";
            //
            // y1
            //
            this.y1.Location = new System.Drawing.Point(220, 12);
            this.y1.Name = "y1";
            this.y1.Size = new System.Drawing.Size(50, 20);
            //
            // latch2
            //
            this.latch2.AutoSize = true;
            this.latch2.Location = new System.Drawing.Point(12, 44);
            this.latch2.Name = "latch2";
            this.latch2.Text = "Latch Channel 2";
            //
            // xlabel2
            //
            this.xlabel2.AutoSize = true;
            this.xlabel2.Location = new System.Drawing.Point(130, 46);
            this.xlabel2.Name = "xlabel2";
            this.xlabel2.Text = "x";
            //
            // x2
            //
            this.x2.Location = new System.Drawing.Point(145, 42);
            this.x2.Name = "x2";
            this.x2.Size = new System.Drawing.Size(50, 20);
            //
            // ylabel2
            //
            this.ylabel2.AutoSize = true;
            this.ylabel2.Location = new System.Drawing.Point(205, 46);
            this.ylabel2.Name = "ylabel2";
            this.ylabel2.Text = "y";
            //
            // y2
            //
            this.y2.Location = new System.Drawing.Point(220, 42);
            this.y2.Name = "y2";
            this.y2.Size = new System.Drawing.Size(50, 20);
            //
            // setLatch
            //
            this.setLatch.Location = new System.Drawing.Point(195, 74);
            this.setLatch.Name = "setLatch";
            this.setLatch.Size = new System.Drawing.Size(75, 23);
            this.setLatch.Text = "Set";
            this.setLatch.Click += new System.EventHandler(this.setLatch_Click);
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 79);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(177, 18);
            //
            // frmCounter_statelatch
            //
            this.ClientSize = new System.Drawing.Size(284, 109);
            this.Controls.Add(this.latch1);
            this.Controls.Add(this.xlabel1);
            this.Controls.Add(this.x1);
            this.Controls.Add(this.ylabel1);
            this.Controls.Add(this.y1);
            this.Controls.Add(this.latch2);
            this.Controls.Add(this.xlabel2);
            this.Controls.Add(this.x2);
            this.Controls.Add(this.ylabel2);
            this.Controls.Add(this.y2);
            this.Controls.Add(this.setLatch);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCounter_statelatch";
            this.Text = "State Change Latch Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
