namespace SyreMex
{
    partial class frmGW_mbshow
    {
        public System.Windows.Forms.TextBox tbNodeType;
        private System.Windows.Forms.Label lblTbNodeType;
        public System.Windows.Forms.TextBox tbNodeName;
        private System.Windows.Forms.Label lblTbNodeName;
        public System.Windows.Forms.TextBox tbModbusid;
        private System.Windows.Forms.Label lblTbModbusid;
        public System.Windows.Forms.TextBox tbNodeAddr;
        private System.Windows.Forms.Label lblTbNodeAddr;
        public System.Windows.Forms.TextBox tbBattVolt;
        private System.Windows.Forms.Label lblTbBattVolt;
        public System.Windows.Forms.TextBox tbRSSI;
        private System.Windows.Forms.Label lblTbRSSI;
        public System.Windows.Forms.TextBox noderoute;
        private System.Windows.Forms.Label lblNoderoute;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        public System.Windows.Forms.CheckBox chkbxAutoRefresh;
        public System.Windows.Forms.GroupBox gbDigitalOutputs;
        public System.Windows.Forms.DataGridView registerTable;

        private void InitializeComponent()
        {
            this.tbNodeType = new System.Windows.Forms.TextBox();
            this.lblTbNodeType = new System.Windows.Forms.Label();
            this.tbNodeName = new System.Windows.Forms.TextBox();
            this.lblTbNodeName = new System.Windows.Forms.Label();
            this.tbModbusid = new System.Windows.Forms.TextBox();
            this.lblTbModbusid = new System.Windows.Forms.Label();
            this.tbNodeAddr = new System.Windows.Forms.TextBox();
            this.lblTbNodeAddr = new System.Windows.Forms.Label();
            this.tbBattVolt = new System.Windows.Forms.TextBox();
            this.lblTbBattVolt = new System.Windows.Forms.Label();
            this.tbRSSI = new System.Windows.Forms.TextBox();
            this.lblTbRSSI = new System.Windows.Forms.Label();
            this.noderoute = new System.Windows.Forms.TextBox();
            this.lblNoderoute = new System.Windows.Forms.Label();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkbxAutoRefresh = new System.Windows.Forms.CheckBox();
            this.gbDigitalOutputs = new System.Windows.Forms.GroupBox();
            this.registerTable = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.registerTable)).BeginInit();
            this.SuspendLayout();
            //
            // lblTbNodeType
            //
            this.lblTbNodeType.Location = new System.Drawing.Point(10, 13);
            this.lblTbNodeType.Name = "lblTbNodeType";
            this.lblTbNodeType.Size = new System.Drawing.Size(90, 20);
            this.lblTbNodeType.Text = "Device type";
            //
            // tbNodeType
            //
            this.tbNodeType.Location = new System.Drawing.Point(100, 10);
            this.tbNodeType.Name = "tbNodeType";
            this.tbNodeType.ReadOnly = true;
            this.tbNodeType.Size = new System.Drawing.Size(200, 20);
            //
            // lblTbNodeName
            //
            this.lblTbNodeName.Location = new System.Drawing.Point(10, 39);
            this.lblTbNodeName.Name = "lblTbNodeName";
            this.lblTbNodeName.Size = new System.Drawing.Size(90, 20);
            this.lblTbNodeName.Text = "Name";
            //
            // tbNodeName
            //
            this.tbNodeName.Location = new System.Drawing.Point(100, 36);
            this.tbNodeName.Name = "tbNodeName";
            this.tbNodeName.ReadOnly = true;
            this.tbNodeName.Size = new System.Drawing.Size(200, 20);
            //
            // lblTbModbusid
            //
            this.lblTbModbusid.Location = new System.Drawing.Point(10, 65);
            this.lblTbModbusid.Name = "lblTbModbusid";
            this.lblTbModbusid.Size = new System.Drawing.Size(90, 20);
            this.lblTbModbusid.Text = "Modbus ID";
            //
            // tbModbusid
            //
            this.tbModbusid.Location = new System.Drawing.Point(100, 62);
            this.tbModbusid.Name = "tbModbusid";
            this.tbModbusid.ReadOnly = true;
            this.tbModbusid.Size = new System.Drawing.Size(200, 20);
            //
            // lblTbNodeAddr
            //
            this.lblTbNodeAddr.Location = new System.Drawing.Point(10, 91);
            this.lblTbNodeAddr.Name = "lblTbNodeAddr";
            this.lblTbNodeAddr.Size = new System.Drawing.Size(90, 20);
            this.lblTbNodeAddr.Text = "Radio address";
            //
            // tbNodeAddr
            //
            this.tbNodeAddr.Location = new System.Drawing.Point(100, 88);
            this.tbNodeAddr.Name = "tbNodeAddr";
            this.tbNodeAddr.ReadOnly = true;
            this.tbNodeAddr.Size = new System.Drawing.Size(200, 20);
            //
            // lblTbBattVolt
            //
            this.lblTbBattVolt.Location = new System.Drawing.Point(10, 117);
            this.lblTbBattVolt.Name = "lblTbBattVolt";
            this.lblTbBattVolt.Size = new System.Drawing.Size(90, 20);
            this.lblTbBattVolt.Text = "Battery";
            //
            // tbBattVolt
            //
            this.tbBattVolt.Location = new System.Drawing.Point(100, 114);
            this.tbBattVolt.Name = "tbBattVolt";
            this.tbBattVolt.ReadOnly = true;
            this.tbBattVolt.Size = new System.Drawing.Size(200, 20);
            //
            // lblTbRSSI
            //
            this.lblTbRSSI.Location = new System.Drawing.Point(10, 143);
            this.lblTbRSSI.Name = "lblTbRSSI";
            this.lblTbRSSI.Size = new System.Drawing.Size(90, 20);
            this.lblTbRSSI.Text = "RSSI";
            //
            // tbRSSI
            //
            this.tbRSSI.Location = new System.Drawing.Point(100, 140);
            this.tbRSSI.Name = "tbRSSI";
            this.tbRSSI.ReadOnly = true;
            this.tbRSSI.Size = new System.Drawing.Size(200, 20);
            //
            // lblNoderoute
            //
            this.lblNoderoute.Location = new System.Drawing.Point(10, 169);
            this.lblNoderoute.Name = "lblNoderoute";
            this.lblNoderoute.Size = new System.Drawing.Size(90, 20);
            this.lblNoderoute.Text = "Route";
            //
            // noderoute
            //
            this.noderoute.Location = new System.Drawing.Point(100, 166);
            this.noderoute.Name = "noderoute";
            this.noderoute.ReadOnly = true;
            this.noderoute.Size = new System.Drawing.Size(470, 20);
            //
            // chkbxAutoRefresh
            //
            this.chkbxAutoRefresh.Location = new System.Drawing.Point(320, 10);
            this.chkbxAutoRefresh.Name = "chkbxAutoRefresh";
            this.chkbxAutoRefresh.Size = new System.Drawing.Size(250, 20);
            this.chkbxAutoRefresh.Text = "Auto refresh (every 5 seconds)";
            this.chkbxAutoRefresh.CheckedChanged += new System.EventHandler(this.chkbxAutoRefresh_CheckedChanged);
            //
            // gbDigitalOutputs
            //
            this.gbDigitalOutputs.Location = new System.Drawing.Point(320, 36);
            this.gbDigitalOutputs.Name = "gbDigitalOutputs";
            this.gbDigitalOutputs.Size = new System.Drawing.Size(250, 124);
            this.gbDigitalOutputs.Text = "Digital Outputs";
            this.gbDigitalOutputs.Visible = false;
            //
            // registerTable
            //
            this.registerTable.AllowUserToAddRows = false;
            this.registerTable.AllowUserToDeleteRows = false;
            this.registerTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.registerTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAddress,
            this.colDescription,
            this.colType,
            this.colValue});
            this.registerTable.Location = new System.Drawing.Point(10, 196);
            this.registerTable.Name = "registerTable";
            this.registerTable.ReadOnly = true;
            this.registerTable.RowHeadersVisible = false;
            this.registerTable.Size = new System.Drawing.Size(560, 300);
            //
            // colAddress
            //
            this.colAddress.DataPropertyName = "AddressValue";
            this.colAddress.HeaderText = "Address";
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            this.colAddress.Width = 70;
            //
            // colDescription
            //
            this.colDescription.DataPropertyName = "Description";
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 230;
            //
            // colType
            //
            this.colType.DataPropertyName = "Type";
            this.colType.HeaderText = "Type";
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Width = 120;
            //
            // colValue
            //
            this.colValue.DataPropertyName = "Value";
            this.colValue.HeaderText = "Value";
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.Width = 110;
            //
            // frmGW_mbshow
            //
            this.ClientSize = new System.Drawing.Size(580, 506);
            this.Controls.Add(this.lblTbNodeType);
            this.Controls.Add(this.tbNodeType);
            this.Controls.Add(this.lblTbNodeName);
            this.Controls.Add(this.tbNodeName);
            this.Controls.Add(this.lblTbModbusid);
            this.Controls.Add(this.tbModbusid);
            this.Controls.Add(this.lblTbNodeAddr);
            this.Controls.Add(this.tbNodeAddr);
            this.Controls.Add(this.lblTbBattVolt);
            this.Controls.Add(this.tbBattVolt);
            this.Controls.Add(this.lblTbRSSI);
            this.Controls.Add(this.tbRSSI);
            this.Controls.Add(this.lblNoderoute);
            this.Controls.Add(this.noderoute);
            this.Controls.Add(this.chkbxAutoRefresh);
            this.Controls.Add(this.gbDigitalOutputs);
            this.Controls.Add(this.registerTable);
            this.Name = "frmGW_mbshow";
            this.Text = "[RegisterView]";
            ((System.ComponentModel.ISupportInitialize)(this.registerTable)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
