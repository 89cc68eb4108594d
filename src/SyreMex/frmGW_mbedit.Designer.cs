namespace SyreMex
{
    partial class frmGW_mbedit
    {
        private System.Windows.Forms.Label lbladdr;
        private System.Windows.Forms.TextBox regaddr;
        private System.Windows.Forms.Label lblvalue;
        private System.Windows.Forms.TextBox regvalue;
        private System.Windows.Forms.Button readreg;
        private System.Windows.Forms.Button writereg;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lbladdr = new System.Windows.Forms.Label();
            this.regaddr = new System.Windows.Forms.TextBox();
            this.lblvalue = new System.Windows.Forms.Label();
            this.regvalue = new System.Windows.Forms.TextBox();
            this.readreg = new System.Windows.Forms.Button();
            this.writereg = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lbladdr.Location = new System.Drawing.Point(12, 16);
            this.lbladdr.Name = "lbladdr";
            this.lbladdr.Size = new System.Drawing.Size(110, 15);
            this.lbladdr.Text = "Register (0-based)";
            this.regaddr.Location = new System.Drawing.Point(125, 12);
            this.regaddr.Name = "regaddr";
            this.regaddr.Size = new System.Drawing.Size(70, 20);
            this.lblvalue.Location = new System.Drawing.Point(12, 46);
            this.lblvalue.Name = "lblvalue";
            this.lblvalue.Size = new System.Drawing.Size(110, 15);
            this.lblvalue.Text = "Value";
            this.regvalue.Location = new System.Drawing.Point(125, 42);
            this.regvalue.Name = "regvalue";
            this.regvalue.Size = new System.Drawing.Size(70, 20);
            this.readreg.Location = new System.Drawing.Point(205, 11);
            this.readreg.Name = "readreg";
            this.readreg.Size = new System.Drawing.Size(60, 23);
            this.readreg.Text = "Read";
            this.readreg.Click += new System.EventHandler(this.readreg_Click);
            this.writereg.Location = new System.Drawing.Point(205, 41);
            this.writereg.Name = "writereg";
            this.writereg.Size = new System.Drawing.Size(60, 23);
            this.writereg.Text = "Write";
            this.writereg.Click += new System.EventHandler(this.writereg_Click);
            this.status.Location = new System.Drawing.Point(12, 76);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(306, 40);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(330, 130);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lbladdr, this.regaddr, this.lblvalue, this.regvalue,
                this.readreg, this.writereg, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_mbedit";
            this.Text = "Modbus Registers";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
