namespace SyreMex
{
    partial class frmGW_log
    {
        public System.Windows.Forms.TabControl logTabControl;
        private System.Windows.Forms.TabPage logPage;
        public System.Windows.Forms.TabPage nodeStatsPage;
        private System.Windows.Forms.TabPage statusPage;
        public System.Windows.Forms.Label lastpowerup;
        public System.Windows.Forms.Label gwpoweredon;
        public System.Windows.Forms.Label lastreboot;
        public System.Windows.Forms.Label gwuptime;
        public System.Windows.Forms.DataGridView logGridView;
        public System.Windows.Forms.DataGridView dgvNodeStatsDetail;
        public System.Windows.Forms.Label gw_uptime_statusTab;
        private System.Windows.Forms.ListView nodeList;
        private System.Windows.Forms.Button btnRefresh;

        private System.Windows.Forms.DataGridView newGrid(string name, string[][] columns)
        {
            System.Windows.Forms.DataGridView grid = new System.Windows.Forms.DataGridView();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.RowHeadersVisible = false;
            grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            foreach (string[] column in columns)
            {
                System.Windows.Forms.DataGridViewTextBoxColumn c = new System.Windows.Forms.DataGridViewTextBoxColumn();
                c.Name = column[0];
                c.HeaderText = column[1];
                c.Width = int.Parse(column[2]);
                grid.Columns.Add(c);
            }
            grid.Name = name;
            return grid;
        }

        private System.Windows.Forms.Label newLabel(string name, int x, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(x, y);
            label.Name = name;
            label.Size = new System.Drawing.Size(360, 18);
            return label;
        }

        private void InitializeComponent()
        {
            this.logTabControl = new System.Windows.Forms.TabControl();
            this.logPage = new System.Windows.Forms.TabPage();
            this.nodeStatsPage = new System.Windows.Forms.TabPage();
            this.statusPage = new System.Windows.Forms.TabPage();
            this.lastpowerup = newLabel("lastpowerup", 6, 6);
            this.gwpoweredon = newLabel("gwpoweredon", 370, 6);
            this.lastreboot = newLabel("lastreboot", 6, 26);
            this.gwuptime = newLabel("gwuptime", 370, 26);
            this.gw_uptime_statusTab = newLabel("gw_uptime_statusTab", 6, 6);
            this.logGridView = newGrid("logGridView", new string[][] {
                new string[] { "timestamp", "Time", "150" }, new string[] { "msec", "ms", "45" },
                new string[] { "eventType", "Event", "110" }, new string[] { "description", "Description", "420" } });
            this.dgvNodeStatsDetail = newGrid("dgvNodeStatsDetail", new string[][] {
                new string[] { "timestamp", "Time", "130" }, new string[] { "radioAddress", "Radio Address", "70" },
                new string[] { "deviceType", "Type", "70" }, new string[] { "msec", "ms", "40" },
                new string[] { "attemptSec", "Attempt (s)", "55" }, new string[] { "modbusId", "Modbus ID", "50" },
                new string[] { "rssi", "RSSI", "45" }, new string[] { "snr", "SNR", "45" }, new string[] { "alpha", "Alpha", "45" },
                new string[] { "noiseFloor", "Noise Floor", "50" }, new string[] { "attemptMs", "Attempt (ms)", "55" },
                new string[] { "battery", "Battery (mV)", "55" }, new string[] { "bitErrors", "Bit Errors (%)", "55" } });
            this.nodeList = new System.Windows.Forms.ListView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.logTabControl.SuspendLayout();
            this.SuspendLayout();
            //
            // logPage: uptimes and the event log
            //
            this.logGridView.Location = new System.Drawing.Point(6, 50);
            this.logGridView.Size = new System.Drawing.Size(750, 370);
            this.logPage.Controls.Add(this.lastpowerup);
            this.logPage.Controls.Add(this.gwpoweredon);
            this.logPage.Controls.Add(this.lastreboot);
            this.logPage.Controls.Add(this.gwuptime);
            this.logPage.Controls.Add(this.logGridView);
            this.logPage.Name = "logPage";
            this.logPage.Text = "Event Log";
            //
            // nodeStatsPage
            //
            this.dgvNodeStatsDetail.Location = new System.Drawing.Point(6, 6);
            this.dgvNodeStatsDetail.Size = new System.Drawing.Size(750, 414);
            this.nodeStatsPage.Controls.Add(this.dgvNodeStatsDetail);
            this.nodeStatsPage.Name = "nodeStatsPage";
            this.nodeStatsPage.Text = "Node Statistics";
            //
            // statusPage: uptime and the devices of the device list
            //
            this.nodeList.Columns.Add("Modbus ID", 80);
            this.nodeList.Columns.Add("Type", 120);
            this.nodeList.Columns.Add("RSSI", 60);
            this.nodeList.Columns.Add("Supply (V)", 80);
            this.nodeList.Location = new System.Drawing.Point(6, 30);
            this.nodeList.Name = "nodeList";
            this.nodeList.Size = new System.Drawing.Size(750, 390);
            this.nodeList.View = System.Windows.Forms.View.Details;
            this.statusPage.Controls.Add(this.gw_uptime_statusTab);
            this.statusPage.Controls.Add(this.nodeList);
            this.statusPage.Name = "statusPage";
            this.statusPage.Text = "Status";
            //
            // logTabControl
            //
            this.logTabControl.Controls.Add(this.logPage);
            this.logTabControl.Controls.Add(this.nodeStatsPage);
            this.logTabControl.Controls.Add(this.statusPage);
            this.logTabControl.Location = new System.Drawing.Point(12, 12);
            this.logTabControl.Name = "logTabControl";
            this.logTabControl.SelectedIndex = 0;
            this.logTabControl.Size = new System.Drawing.Size(770, 452);
            //
            // btnRefresh
            //
            this.btnRefresh.Location = new System.Drawing.Point(12, 472);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 25);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            //
            // frmGW_log
            //
            this.ClientSize = new System.Drawing.Size(794, 506);
            this.Controls.Add(this.logTabControl);
            this.Controls.Add(this.btnRefresh);
            this.Name = "frmGW_log";
            this.Text = "Gateway Log";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_log_FormClosing);
            this.logTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
