namespace SyreMex
{
    partial class frmRebootWarning
    {
        private System.Windows.Forms.Label message;
        private System.Windows.Forms.Button okButton;

        private void InitializeComponent()
        {
            this.message = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // message
            //
            this.message.Location = new System.Drawing.Point(12, 12);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(320, 70);
            //
            // okButton
            //
            this.okButton.Location = new System.Drawing.Point(257, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // frmRebootWarning
            //
            this.ClientSize = new System.Drawing.Size(344, 125);
            this.Controls.Add(this.message);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRebootWarning";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
