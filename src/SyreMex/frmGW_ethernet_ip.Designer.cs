namespace SyreMex
{
    partial class frmGW_ethernet_ip
    {
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox tbIPAddress;
        private System.Windows.Forms.Label lblDefaultGateway;
        private System.Windows.Forms.TextBox tbDefaultGateway;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Label lblError;

        private void InitializeComponent()
        {
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.tbIPAddress = new System.Windows.Forms.TextBox();
            this.lblDefaultGateway = new System.Windows.Forms.Label();
            this.tbDefaultGateway = new System.Windows.Forms.TextBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.lblError = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblIPAddress
            //
            this.lblIPAddress.Location = new System.Drawing.Point(12, 14);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(110, 20);
            this.lblIPAddress.Text = "IP Address:";
            //
            // tbIPAddress
            //
            this.tbIPAddress.Location = new System.Drawing.Point(130, 12);
            this.tbIPAddress.Name = "tbIPAddress";
            this.tbIPAddress.Size = new System.Drawing.Size(140, 20);
            //
            // lblDefaultGateway
            //
            this.lblDefaultGateway.Location = new System.Drawing.Point(12, 42);
            this.lblDefaultGateway.Name = "lblDefaultGateway";
            this.lblDefaultGateway.Size = new System.Drawing.Size(110, 20);
            this.lblDefaultGateway.Text = "Default Gateway:";
            //
            // tbDefaultGateway
            //
            this.tbDefaultGateway.Location = new System.Drawing.Point(130, 40);
            this.tbDefaultGateway.Name = "tbDefaultGateway";
            this.tbDefaultGateway.Size = new System.Drawing.Size(140, 20);
            //
            // btnRead
            //
            this.btnRead.Location = new System.Drawing.Point(12, 72);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(100, 25);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            //
            // btnWrite
            //
            this.btnWrite.Location = new System.Drawing.Point(120, 72);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(100, 25);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            //
            // lblError
            //
            this.lblError.Location = new System.Drawing.Point(12, 104);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(260, 34);
            //
            // frmGW_ethernet_ip
            //
            this.ClientSize = new System.Drawing.Size(284, 146);
            this.Controls.Add(this.lblIPAddress);
            this.Controls.Add(this.tbIPAddress);
            this.Controls.Add(this.lblDefaultGateway);
            this.Controls.Add(this.tbDefaultGateway);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.lblError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGW_ethernet_ip";
            this.Text = "Ethernet Gateway IP Address";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
