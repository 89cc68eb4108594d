namespace SyreMex
{
    partial class frmGW_ota_file
    {
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.ComboBox gwFirmware;
        private System.Windows.Forms.Button btnRefresh;
        public System.Windows.Forms.DataGridView firmwareNodes;
        private System.Windows.Forms.DataGridViewCheckBoxColumn select;
        private System.Windows.Forms.DataGridViewTextBoxColumn modbusid;
        private System.Windows.Forms.DataGridViewTextBoxColumn node;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodename;
        private System.Windows.Forms.DataGridViewTextBoxColumn nodeVer;
        private System.Windows.Forms.DataGridViewTextBoxColumn radioVer;
        private System.Windows.Forms.DataGridViewTextBoxColumn fwstatus;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnStatus;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnRun;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TextBox report;

        private void InitializeComponent()
        {
            this.lblFirmware = new System.Windows.Forms.Label();
            this.gwFirmware = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.firmwareNodes = new System.Windows.Forms.DataGridView();
            this.select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.modbusid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.node = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodename = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nodeVer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radioVer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fwstatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnStatus = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.report = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.firmwareNodes)).BeginInit();
            this.SuspendLayout();
            //
            // lblFirmware
            //
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(12, 15);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Text = "Node Firmware";
            //
            // gwFirmware
            //
            this.gwFirmware.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gwFirmware.Location = new System.Drawing.Point(100, 12);
            this.gwFirmware.Name = "gwFirmware";
            this.gwFirmware.Size = new System.Drawing.Size(380, 21);
            //
            // btnRefresh
            //
            this.btnRefresh.Location = new System.Drawing.Point(486, 11);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(86, 23);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            //
            // firmwareNodes: the nodes of mb info; tick the ones to update
            //
            this.select.HeaderText = "Update";
            this.select.Name = "select";
            this.select.Width = 50;
            this.modbusid.HeaderText = "Modbus ID";
            this.modbusid.Name = "modbusid";
            this.modbusid.ReadOnly = true;
            this.modbusid.Width = 60;
            this.node.HeaderText = "Node";
            this.node.Name = "node";
            this.node.ReadOnly = true;
            this.node.Width = 60;
            this.nodename.HeaderText = "Name";
            this.nodename.Name = "nodename";
            this.nodename.ReadOnly = true;
            this.nodeVer.HeaderText = "Firmware";
            this.nodeVer.Name = "nodeVer";
            this.nodeVer.ReadOnly = true;
            this.nodeVer.Width = 60;
            this.radioVer.HeaderText = "Radio";
            this.radioVer.Name = "radioVer";
            this.radioVer.ReadOnly = true;
            this.radioVer.Width = 60;
            this.fwstatus.HeaderText = "Update Status";
            this.fwstatus.Name = "fwstatus";
            this.fwstatus.ReadOnly = true;
            this.fwstatus.Width = 140;
            this.firmwareNodes.AllowUserToAddRows = false;
            this.firmwareNodes.AllowUserToDeleteRows = false;
            this.firmwareNodes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.select, this.modbusid, this.node, this.nodename, this.nodeVer, this.radioVer, this.fwstatus});
            this.firmwareNodes.Location = new System.Drawing.Point(12, 40);
            this.firmwareNodes.Name = "firmwareNodes";
            this.firmwareNodes.RowHeadersVisible = false;
            this.firmwareNodes.Size = new System.Drawing.Size(560, 180);
            //
            // the queue buttons
            //
            this.btnAdd.Location = new System.Drawing.Point(12, 226);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "Add";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnShow.Location = new System.Drawing.Point(93, 226);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.Text = "Show";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            this.btnStatus.Location = new System.Drawing.Point(174, 226);
            this.btnStatus.Name = "btnStatus";
            this.btnStatus.Size = new System.Drawing.Size(75, 23);
            this.btnStatus.Text = "Status";
            this.btnStatus.Click += new System.EventHandler(this.btnStatus_Click);
            this.btnPause.Location = new System.Drawing.Point(255, 226);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 23);
            this.btnPause.Text = "Pause";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            this.btnRun.Location = new System.Drawing.Point(336, 226);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.Text = "Run";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            this.btnSave.Location = new System.Drawing.Point(417, 226);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnReport.Location = new System.Drawing.Point(497, 226);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(75, 23);
            this.btnReport.Text = "Report";
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(12, 256);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(560, 20);
            //
            // report
            //
            this.report.Location = new System.Drawing.Point(12, 280);
            this.report.Multiline = true;
            this.report.Name = "report";
            this.report.ReadOnly = true;
            this.report.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.report.Size = new System.Drawing.Size(560, 120);
            //
            // frmGW_ota_file
            //
            this.ClientSize = new System.Drawing.Size(584, 412);
            this.Controls.Add(this.lblFirmware);
            this.Controls.Add(this.gwFirmware);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.firmwareNodes);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnStatus);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.report);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_ota_file";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Node Firmware Manager";
            ((System.ComponentModel.ISupportInitialize)(this.firmwareNodes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
