namespace SyreMex
{
    partial class frmGW_ethernet
    {
        private System.Windows.Forms.ListBox gatewayList;
        private System.Windows.Forms.Button btnDetect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Label lblStatus;

        private void InitializeComponent()
        {
            this.gatewayList = new System.Windows.Forms.ListBox();
            this.btnDetect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // gatewayList
            //
            this.gatewayList.Location = new System.Drawing.Point(12, 12);
            this.gatewayList.Name = "gatewayList";
            this.gatewayList.Size = new System.Drawing.Size(260, 160);
            this.gatewayList.DoubleClick += new System.EventHandler(this.btnConnect_Click);
            //
            // btnDetect
            //
            this.btnDetect.Location = new System.Drawing.Point(12, 180);
            this.btnDetect.Name = "btnDetect";
            this.btnDetect.Size = new System.Drawing.Size(100, 25);
            this.btnDetect.Text = "Detect";
            this.btnDetect.Click += new System.EventHandler(this.btnDetect_Click);
            //
            // btnConnect
            //
            this.btnConnect.Location = new System.Drawing.Point(120, 180);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(100, 25);
            this.btnConnect.Text = "Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(12, 212);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(260, 20);
            //
            // frmGW_ethernet
            //
            this.ClientSize = new System.Drawing.Size(284, 240);
            this.Controls.Add(this.gatewayList);
            this.Controls.Add(this.btnDetect);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGW_ethernet";
            this.Text = "Detect Ethernet Gateways";
            this.ResumeLayout(false);
        }
    }
}
