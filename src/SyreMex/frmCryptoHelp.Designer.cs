namespace SyreMex
{
    partial class frmCryptoHelp
    {
        private System.Windows.Forms.Label helptext;
        private System.Windows.Forms.Button okButton;

        private void InitializeComponent()
        {
            this.helptext = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // helptext
            //
            this.helptext.Location = new System.Drawing.Point(12, 12);
            this.helptext.Name = "helptext";
            this.helptext.Size = new System.Drawing.Size(400, 180);
            this.helptext.Text = "Devices only talk to each other when they share a corporate ID, or an encryption key.\n\n"
                + "Corporate ID: a number from 0 to 4095. Uncheck Encryption to set it; setting it erases the encryption key.\n\n"
                + "Encryption key: 6 to 16 characters, no spaces or angle brackets. Check Encryption to set it. "
                + "A key set unrecoverable (write-only) can never be read back from the device: keep a copy.\n\n"
                + "Encryption needs mainboard firmware 0.72 and radio firmware 2.50 or later.";
            //
            // okButton
            //
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(337, 200);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            //
            // frmCryptoHelp
            //
            this.AcceptButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(424, 235);
            this.Controls.Add(this.helptext);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCryptoHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Encryption and Corporate ID";
            this.ResumeLayout(false);
        }
    }
}
