namespace SyreMex
{
    partial class frmChemInjV3_modbus
    {
        private System.Windows.Forms.GroupBox gbAddresses;
        private System.Windows.Forms.Label lblIP;
        public System.Windows.Forms.TextBox tbOctet1_IP;
        public System.Windows.Forms.TextBox tbOctet2_IP;
        public System.Windows.Forms.TextBox tbOctet3_IP;
        public System.Windows.Forms.TextBox tbOctet4_IP;
        private System.Windows.Forms.Label lblGW;
        public System.Windows.Forms.TextBox tbOctet1_GW;
        public System.Windows.Forms.TextBox tbOctet2_GW;
        public System.Windows.Forms.TextBox tbOctet3_GW;
        public System.Windows.Forms.TextBox tbOctet4_GW;
        private System.Windows.Forms.Label lblNet;
        public System.Windows.Forms.TextBox tbOctet1_Net;
        public System.Windows.Forms.TextBox tbOctet2_Net;
        public System.Windows.Forms.TextBox tbOctet3_Net;
        public System.Windows.Forms.TextBox tbOctet4_Net;
        public System.Windows.Forms.CheckBox useDHCP;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label lblStatus;

        private void InitializeComponent()
        {
            this.gbAddresses = new System.Windows.Forms.GroupBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.tbOctet1_IP = new System.Windows.Forms.TextBox();
            this.tbOctet2_IP = new System.Windows.Forms.TextBox();
            this.tbOctet3_IP = new System.Windows.Forms.TextBox();
            this.tbOctet4_IP = new System.Windows.Forms.TextBox();
            this.lblGW = new System.Windows.Forms.Label();
            this.tbOctet1_GW = new System.Windows.Forms.TextBox();
            this.tbOctet2_GW = new System.Windows.Forms.TextBox();
            this.tbOctet3_GW = new System.Windows.Forms.TextBox();
            this.tbOctet4_GW = new System.Windows.Forms.TextBox();
            this.lblNet = new System.Windows.Forms.Label();
            this.tbOctet1_Net = new System.Windows.Forms.TextBox();
            this.tbOctet2_Net = new System.Windows.Forms.TextBox();
            this.tbOctet3_Net = new System.Windows.Forms.TextBox();
            this.tbOctet4_Net = new System.Windows.Forms.TextBox();
            this.useDHCP = new System.Windows.Forms.CheckBox();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.gbAddresses.SuspendLayout();
            this.SuspendLayout();
            //
            // gbAddresses
            //
            this.gbAddresses.Location = new System.Drawing.Point(12, 12);
            this.gbAddresses.Name = "gbAddresses";
            this.gbAddresses.Size = new System.Drawing.Size(286, 106);
            this.gbAddresses.Text = "Modbus TCP";
            this.lblIP.Location = new System.Drawing.Point(10, 25);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(80, 20);
            this.lblIP.Text = "IP address:";
            this.tbOctet1_IP.Location = new System.Drawing.Point(92, 22);
            this.tbOctet1_IP.Name = "tbOctet1_IP";
            this.tbOctet1_IP.Size = new System.Drawing.Size(40, 20);
            this.tbOctet2_IP.Location = new System.Drawing.Point(138, 22);
            this.tbOctet2_IP.Name = "tbOctet2_IP";
            this.tbOctet2_IP.Size = new System.Drawing.Size(40, 20);
            this.tbOctet3_IP.Location = new System.Drawing.Point(184, 22);
            this.tbOctet3_IP.Name = "tbOctet3_IP";
            this.tbOctet3_IP.Size = new System.Drawing.Size(40, 20);
            this.tbOctet4_IP.Location = new System.Drawing.Point(230, 22);
            this.tbOctet4_IP.Name = "tbOctet4_IP";
            this.tbOctet4_IP.Size = new System.Drawing.Size(40, 20);
            this.lblGW.Location = new System.Drawing.Point(10, 53);
            this.lblGW.Name = "lblGW";
            this.lblGW.Size = new System.Drawing.Size(80, 20);
            this.lblGW.Text = "Gateway:";
            this.tbOctet1_GW.Location = new System.Drawing.Point(92, 50);
            this.tbOctet1_GW.Name = "tbOctet1_GW";
            this.tbOctet1_GW.Size = new System.Drawing.Size(40, 20);
            this.tbOctet2_GW.Location = new System.Drawing.Point(138, 50);
            this.tbOctet2_GW.Name = "tbOctet2_GW";
            this.tbOctet2_GW.Size = new System.Drawing.Size(40, 20);
            this.tbOctet3_GW.Location = new System.Drawing.Point(184, 50);
            this.tbOctet3_GW.Name = "tbOctet3_GW";
            this.tbOctet3_GW.Size = new System.Drawing.Size(40, 20);
            this.tbOctet4_GW.Location = new System.Drawing.Point(230, 50);
            this.tbOctet4_GW.Name = "tbOctet4_GW";
            this.tbOctet4_GW.Size = new System.Drawing.Size(40, 20);
            this.lblNet.Location = new System.Drawing.Point(10, 81);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(80, 20);
            this.lblNet.Text = "Netmask:";
            this.tbOctet1_Net.Location = new System.Drawing.Point(92, 78);
            this.tbOctet1_Net.Name = "tbOctet1_Net";
            this.tbOctet1_Net.Size = new System.Drawing.Size(40, 20);
            this.tbOctet2_Net.Location = new System.Drawing.Point(138, 78);
            this.tbOctet2_Net.Name = "tbOctet2_Net";
            this.tbOctet2_Net.Size = new System.Drawing.Size(40, 20);
            this.tbOctet3_Net.Location = new System.Drawing.Point(184, 78);
            this.tbOctet3_Net.Name = "tbOctet3_Net";
            this.tbOctet3_Net.Size = new System.Drawing.Size(40, 20);
            this.tbOctet4_Net.Location = new System.Drawing.Point(230, 78);
            this.tbOctet4_Net.Name = "tbOctet4_Net";
            this.tbOctet4_Net.Size = new System.Drawing.Size(40, 20);
            this.gbAddresses.Controls.Add(this.lblIP);
            this.gbAddresses.Controls.Add(this.tbOctet1_IP);
            this.gbAddresses.Controls.Add(this.tbOctet2_IP);
            this.gbAddresses.Controls.Add(this.tbOctet3_IP);
            this.gbAddresses.Controls.Add(this.tbOctet4_IP);
            this.gbAddresses.Controls.Add(this.lblGW);
            this.gbAddresses.Controls.Add(this.tbOctet1_GW);
            this.gbAddresses.Controls.Add(this.tbOctet2_GW);
            this.gbAddresses.Controls.Add(this.tbOctet3_GW);
            this.gbAddresses.Controls.Add(this.tbOctet4_GW);
            this.gbAddresses.Controls.Add(this.lblNet);
            this.gbAddresses.Controls.Add(this.tbOctet1_Net);
            this.gbAddresses.Controls.Add(this.tbOctet2_Net);
            this.gbAddresses.Controls.Add(this.tbOctet3_Net);
            this.gbAddresses.Controls.Add(this.tbOctet4_Net);
            //
            // useDHCP
            //
            this.useDHCP.Location = new System.Drawing.Point(12, 126);
            this.useDHCP.Name = "useDHCP";
            this.useDHCP.Size = new System.Drawing.Size(180, 20);
            this.useDHCP.Text = "Use DHCP";
            //
            // btnApply
            //
            this.btnApply.Location = new System.Drawing.Point(223, 124);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(12, 154);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(286, 20);
            //
            // frmChemInjV3_modbus
            //
            this.ClientSize = new System.Drawing.Size(310, 182);
            this.Controls.Add(this.gbAddresses);
            this.Controls.Add(this.useDHCP);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChemInjV3_modbus";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modbus TCP Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjV3_modbus_FormClosing);
            this.gbAddresses.ResumeLayout(false);
            this.gbAddresses.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
