namespace SyreMex
{
    partial class frmHARTDetails
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView hartGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.hartGrid = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.hartGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // hartGrid
            // 
            this.hartGrid.AllowUserToAddRows = false;
            this.hartGrid.AllowUserToDeleteRows = false;
            this.hartGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hartGrid.Name = "hartGrid";
            this.hartGrid.ReadOnly = true;
            this.hartGrid.RowHeadersVisible = false;
            // 
            // frmHARTDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 200);
            this.Controls.Add(this.hartGrid);
            this.Name = "frmHARTDetails";
            this.Text = "HART Sensor Details";
            ((System.ComponentModel.ISupportInitialize)(this.hartGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
