namespace SyreMex
{
    partial class frmPressureScout_specGravity
    {
        private System.Windows.Forms.Label lblspecGrav;
        public System.Windows.Forms.TextBox specGravbox;
        private System.Windows.Forms.Button setSpecGrav;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblspecGrav = new System.Windows.Forms.Label();
            this.specGravbox = new System.Windows.Forms.TextBox();
            this.setSpecGrav = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblspecGrav
            //
            this.lblspecGrav.Location = new System.Drawing.Point(12, 16);
            this.lblspecGrav.Name = "lblspecGrav";
            this.lblspecGrav.Size = new System.Drawing.Size(170, 15);
            this.lblspecGrav.Text = "Specific Gravity (0.100 - 2.000)";
            //
            // specGravbox
            //
            this.specGravbox.Location = new System.Drawing.Point(190, 12);
            this.specGravbox.Name = "specGravbox";
            this.specGravbox.Size = new System.Drawing.Size(80, 20);
            //
            // setSpecGrav
            //
            this.setSpecGrav.Location = new System.Drawing.Point(195, 44);
            this.setSpecGrav.Name = "setSpecGrav";
            this.setSpecGrav.Size = new System.Drawing.Size(75, 23);
            this.setSpecGrav.Text = "Set";
            this.setSpecGrav.Click += new System.EventHandler(this.setSpecGrav_Click);
            this.setSpecGrav.UseVisualStyleBackColor = true;
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 49);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(177, 18);
            //
            // frmPressureScout_specGravity
            //
            this.ClientSize = new System.Drawing.Size(284, 79);
            this.Controls.Add(this.lblspecGrav);
            this.Controls.Add(this.specGravbox);
            this.Controls.Add(this.setSpecGrav);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmPressureScout_specGravity";
            this.Text = "Specific Gravity";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
