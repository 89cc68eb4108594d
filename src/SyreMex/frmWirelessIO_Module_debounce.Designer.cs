namespace SyreMex
{
    partial class frmWirelessIO_Module_debounce
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox debounce0;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox debounce1;
        private System.Windows.Forms.Button setDebounce;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.debounce0 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.debounce1 = new System.Windows.Forms.TextBox();
            this.setDebounce = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Input 1 Debounce (ms):";
            //
            // debounce0
            //
            this.debounce0.Location = new System.Drawing.Point(150, 12);
            this.debounce0.Name = "debounce0";
            this.debounce0.Size = new System.Drawing.Size(60, 20);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Input 2 Debounce (ms):";
            //
            // debounce1
            //
            this.debounce1.Location = new System.Drawing.Point(150, 38);
            this.debounce1.Name = "debounce1";
            this.debounce1.Size = new System.Drawing.Size(60, 20);
            //
            // setDebounce
            //
            this.setDebounce.Location = new System.Drawing.Point(150, 66);
            this.setDebounce.Name = "setDebounce";
            this.setDebounce.Size = new System.Drawing.Size(60, 23);
            this.setDebounce.Text = "Set";
            this.setDebounce.UseVisualStyleBackColor = true;
            this.setDebounce.Click += new System.EventHandler(this.setDebounce_Click);
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 96);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(200, 13);
            //
            // frmWirelessIO_Module_debounce
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(224, 118);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.debounce0);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.debounce1);
            this.Controls.Add(this.setDebounce);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWirelessIO_Module_debounce";
            this.Text = "Digital Input Debounce";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
