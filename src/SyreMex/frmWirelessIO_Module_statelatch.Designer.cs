namespace SyreMex
{
    partial class frmWirelessIO_Module_statelatch
    {
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox latch1;
        private System.Windows.Forms.Label durationlabel1;
        public System.Windows.Forms.TextBox duration1;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ComboBox latch2;
        private System.Windows.Forms.Label durationlabel2;
        public System.Windows.Forms.TextBox duration2;
        private System.Windows.Forms.Button setLatch;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.latch1 = new System.Windows.Forms.ComboBox();
            this.durationlabel1 = new System.Windows.Forms.Label();
            this.duration1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.latch2 = new System.Windows.Forms.ComboBox();
            this.durationlabel2 = new System.Windows.Forms.Label();
            this.duration2 = new System.Windows.Forms.TextBox();
            this.setLatch = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Input 1 Latch:";
            //
            // latch1
            //
            this.latch1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.latch1.Items.AddRange(new object[] { "Off", "Low", "High" });
            this.latch1.Location = new System.Drawing.Point(90, 12);
            this.latch1.Name = "latch1";
            this.latch1.Size = new System.Drawing.Size(60, 21);
            //
            // durationlabel1
            //
            this.durationlabel1.AutoSize = true;
            this.durationlabel1.Location = new System.Drawing.Point(160, 15);
            this.durationlabel1.Name = "durationlabel1";
            this.durationlabel1.Text = "Duration (s):";
            //
            // duration1
            //
            this.duration1.Location = new System.Drawing.Point(235, 12);
            this.duration1.Name = "duration1";
            this.duration1.Size = new System.Drawing.Size(50, 20);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "Input 2 Latch:";
            //
            // latch2
            //
            this.latch2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.latch2.Items.AddRange(new object[] { "Off", "Low", "High" });
            this.latch2.Location = new System.Drawing.Point(90, 39);
            this.latch2.Name = "latch2";
            this.latch2.Size = new System.Drawing.Size(60, 21);
            //
            // durationlabel2
            //
            this.durationlabel2.AutoSize = true;
            this.durationlabel2.Location = new System.Drawing.Point(160, 42);
            this.durationlabel2.Name = "durationlabel2";
            this.durationlabel2.Text = "Duration (s):";
            //
            // duration2
            //
            this.duration2.Location = new System.Drawing.Point(235, 39);
            this.duration2.Name = "duration2";
            this.duration2.Size = new System.Drawing.Size(50, 20);
            //
            // setLatch
            //
            this.setLatch.Location = new System.Drawing.Point(225, 68);
            this.setLatch.Name = "setLatch";
            this.setLatch.Size = new System.Drawing.Size(60, 23);
            this.setLatch.Text = "Set";
            this.setLatch.UseVisualStyleBackColor = true;
            this.setLatch.Click += new System.EventHandler(this.setLatch_Click);
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 98);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(273, 13);
            //
            // frmWirelessIO_Module_statelatch
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 120);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.latch1);
            this.Controls.Add(this.durationlabel1);
            this.Controls.Add(this.duration1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.latch2);
            this.Controls.Add(this.durationlabel2);
            this.Controls.Add(this.duration2);
            this.Controls.Add(this.setLatch);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWirelessIO_Module_statelatch";
            this.Text = "State Change Latch Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
