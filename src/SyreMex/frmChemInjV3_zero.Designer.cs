namespace SyreMex
{
    partial class frmChemInjV3_zero
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.l1 = new System.Windows.Forms.Label();
            this.tbZeroOffset = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnZero = new System.Windows.Forms.Button();
            this.btnErase = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // l1
            //
            this.l1.Name = "l1";
            this.l1.Location = new System.Drawing.Point(8, 12);
            this.l1.Size = new System.Drawing.Size(110, 20);
            this.l1.Text = "Zero offset:";
            //
            // tbZeroOffset
            //
            this.tbZeroOffset.Name = "tbZeroOffset";
            this.tbZeroOffset.Location = new System.Drawing.Point(120, 10);
            this.tbZeroOffset.Size = new System.Drawing.Size(100, 20);
            this.tbZeroOffset.ReadOnly = true;
            //
            // btnRead
            //
            this.btnRead.Name = "btnRead";
            this.btnRead.Location = new System.Drawing.Point(8, 40);
            this.btnRead.Size = new System.Drawing.Size(90, 23);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            //
            // btnZero
            //
            this.btnZero.Name = "btnZero";
            this.btnZero.Location = new System.Drawing.Point(102, 40);
            this.btnZero.Size = new System.Drawing.Size(90, 23);
            this.btnZero.Text = "Zero Now";
            this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
            //
            // btnErase
            //
            this.btnErase.Name = "btnErase";
            this.btnErase.Location = new System.Drawing.Point(196, 40);
            this.btnErase.Size = new System.Drawing.Size(90, 23);
            this.btnErase.Text = "Erase Zero";
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            //
            // lblStatus
            //
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Location = new System.Drawing.Point(8, 72);
            this.lblStatus.Size = new System.Drawing.Size(280, 20);
            this.Controls.Add(this.l1);
            this.Controls.Add(this.tbZeroOffset);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnZero);
            this.Controls.Add(this.btnErase);
            this.Controls.Add(this.lblStatus);
            //
            // frmChemInjV3_zero
            //
            this.ClientSize = new System.Drawing.Size(300, 100);
            this.Name = "frmChemInjV3_zero";
            this.Text = "Pressure Sensor Zero";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjV3_zero_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label l1;
        private System.Windows.Forms.TextBox tbZeroOffset;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnZero;
        private System.Windows.Forms.Button btnErase;
        private System.Windows.Forms.Label lblStatus;
    }
}
