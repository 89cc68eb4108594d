namespace SyreMex
{
    partial class frmGW_unlock
    {
        public System.Windows.Forms.Label lblpwdeviceid;
        public System.Windows.Forms.Label lblpwunlockstatus;

        private void InitializeComponent()
        {
            this.lblpwdeviceid = new System.Windows.Forms.Label();
            this.lblpwunlockstatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblpwdeviceid
            //
            this.lblpwdeviceid.Location = new System.Drawing.Point(12, 12);
            this.lblpwdeviceid.Name = "lblpwdeviceid";
            this.lblpwdeviceid.Size = new System.Drawing.Size(260, 20);
            this.lblpwdeviceid.Text = "Gateway Device ID:";
            //
            // lblpwunlockstatus
            //
            this.lblpwunlockstatus.Location = new System.Drawing.Point(12, 40);
            this.lblpwunlockstatus.Name = "lblpwunlockstatus";
            this.lblpwunlockstatus.Size = new System.Drawing.Size(260, 20);
            this.lblpwunlockstatus.Text = "Unlock Status:";
            //
            // frmGW_unlock
            //
            this.ClientSize = new System.Drawing.Size(284, 72);
            this.Controls.Add(this.lblpwdeviceid);
            this.Controls.Add(this.lblpwunlockstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGW_unlock";
            this.Text = "NodeChecker Password";
            this.ResumeLayout(false);
        }
    }
}
