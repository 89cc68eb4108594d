namespace SyreMex
{
    partial class frmMultiIO_Module_debounce
    {
        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.TextBox debounce0;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox debounce1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox debounce2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox debounce3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox debounce4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox debounce5;
        private System.Windows.Forms.Button setDebounce;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.label0 = new System.Windows.Forms.Label();
            this.debounce0 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.debounce1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.debounce2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.debounce3 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.debounce4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.debounce5 = new System.Windows.Forms.TextBox();
            this.setDebounce = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // label0
            //
            this.label0.AutoSize = true;
            this.label0.Location = new System.Drawing.Point(12, 15);
            this.label0.Name = "label0";
            this.label0.Text = "DI1 debounce (ms)";
            //
            // debounce0
            //
            this.debounce0.Location = new System.Drawing.Point(130, 12);
            this.debounce0.Name = "debounce0";
            this.debounce0.Size = new System.Drawing.Size(60, 20);
            this.debounce0.Text = "0";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Text = "DI2 debounce (ms)";
            //
            // debounce1
            //
            this.debounce1.Location = new System.Drawing.Point(130, 38);
            this.debounce1.Name = "debounce1";
            this.debounce1.Size = new System.Drawing.Size(60, 20);
            this.debounce1.Text = "0";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 67);
            this.label2.Name = "label2";
            this.label2.Text = "DI3 debounce (ms)";
            //
            // debounce2
            //
            this.debounce2.Location = new System.Drawing.Point(130, 64);
            this.debounce2.Name = "debounce2";
            this.debounce2.Size = new System.Drawing.Size(60, 20);
            this.debounce2.Text = "0";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 93);
            this.label3.Name = "label3";
            this.label3.Text = "DI4 debounce (ms)";
            //
            // debounce3
            //
            this.debounce3.Location = new System.Drawing.Point(130, 90);
            this.debounce3.Name = "debounce3";
            this.debounce3.Size = new System.Drawing.Size(60, 20);
            this.debounce3.Text = "0";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 119);
            this.label4.Name = "label4";
            this.label4.Text = "DI5 debounce (ms)";
            //
            // debounce4
            //
            this.debounce4.Location = new System.Drawing.Point(130, 116);
            this.debounce4.Name = "debounce4";
            this.debounce4.Size = new System.Drawing.Size(60, 20);
            this.debounce4.Text = "0";
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 145);
            this.label5.Name = "label5";
            this.label5.Text = "DI6 debounce (ms)";
            //
            // debounce5
            //
            this.debounce5.Location = new System.Drawing.Point(130, 142);
            this.debounce5.Name = "debounce5";
            this.debounce5.Size = new System.Drawing.Size(60, 20);
            this.debounce5.Text = "0";
            //
            // setDebounce
            //
            this.setDebounce.Location = new System.Drawing.Point(200, 166);
            this.setDebounce.Name = "setDebounce";
            this.setDebounce.Size = new System.Drawing.Size(75, 23);
            this.setDebounce.Text = "Set";
            this.setDebounce.Click += new System.EventHandler(this.setDebounce_Click);
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 170);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(180, 18);
            //
            // frmMultiIO_Module_debounce
            //
            this.ClientSize = new System.Drawing.Size(287, 198);
            this.Controls.Add(this.label0);
            this.Controls.Add(this.debounce0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.debounce1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.debounce2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.debounce3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.debounce4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.debounce5);
            this.Controls.Add(this.setDebounce);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmMultiIO_Module_debounce";
            this.Text = "Digital Input Debounce";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
