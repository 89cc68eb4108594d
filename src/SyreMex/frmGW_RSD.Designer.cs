namespace SyreMex
{
    partial class frmGW_RSD
    {
        private System.Windows.Forms.DataGridView rsdGrid;
        private System.Windows.Forms.CheckBox chkLatch;
        private System.Windows.Forms.CheckBox chkFailsafe;
        public System.Windows.Forms.TextBox tbDisabledMsg;
        private System.Windows.Forms.Label lblHwType;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Label lblStatus;

        private void InitializeComponent()
        {
            this.rsdGrid = new System.Windows.Forms.DataGridView();
            this.chkLatch = new System.Windows.Forms.CheckBox();
            this.chkFailsafe = new System.Windows.Forms.CheckBox();
            this.tbDisabledMsg = new System.Windows.Forms.TextBox();
            this.lblHwType = new System.Windows.Forms.Label();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rsdGrid)).BeginInit();
            this.SuspendLayout();
            //
            // rsdGrid: one row a rule
            //
            this.rsdGrid.AllowUserToAddRows = false;
            this.rsdGrid.AllowUserToDeleteRows = false;
            this.rsdGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            foreach (string[] column in new string[][] {
                new string[] { "line", "Rule" }, new string[] { "sourceId", "Modbus ID" }, new string[] { "register", "Register" },
                new string[] { "condition", "GT/LT" }, new string[] { "value", "Value" }, new string[] { "relayId", "Relay Modbus ID" },
                new string[] { "relay", "Relay" } })
            {
                System.Windows.Forms.DataGridViewTextBoxColumn c = new System.Windows.Forms.DataGridViewTextBoxColumn();
                c.Name = column[0];
                c.HeaderText = column[1];
                c.Width = 80;
                this.rsdGrid.Columns.Add(c);
            }
            this.rsdGrid.Columns[0].ReadOnly = true;
            this.rsdGrid.Columns[0].Width = 45;
            this.rsdGrid.Location = new System.Drawing.Point(12, 12);
            this.rsdGrid.Name = "rsdGrid";
            this.rsdGrid.RowHeadersVisible = false;
            this.rsdGrid.Size = new System.Drawing.Size(560, 330);
            //
            // chkLatch
            //
            this.chkLatch.Location = new System.Drawing.Point(12, 350);
            this.chkLatch.Name = "chkLatch";
            this.chkLatch.Size = new System.Drawing.Size(160, 20);
            this.chkLatch.Text = "Latch de-energized relays";
            //
            // chkFailsafe
            //
            this.chkFailsafe.Location = new System.Drawing.Point(190, 350);
            this.chkFailsafe.Name = "chkFailsafe";
            this.chkFailsafe.Size = new System.Drawing.Size(200, 20);
            this.chkFailsafe.Text = "Failsafe (de-energize on timeout)";
            //
            // lblHwType
            //
            this.lblHwType.Location = new System.Drawing.Point(400, 352);
            this.lblHwType.Name = "lblHwType";
            this.lblHwType.Size = new System.Drawing.Size(172, 20);
            //
            // tbDisabledMsg
            //
            this.tbDisabledMsg.Location = new System.Drawing.Point(12, 376);
            this.tbDisabledMsg.Name = "tbDisabledMsg";
            this.tbDisabledMsg.ReadOnly = true;
            this.tbDisabledMsg.Size = new System.Drawing.Size(560, 20);
            this.tbDisabledMsg.Text = "Remote shutdown is disabled on this gateway (ESD Shutdown ON).";
            this.tbDisabledMsg.Visible = false;
            //
            // btnRead
            //
            this.btnRead.Location = new System.Drawing.Point(12, 404);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(100, 25);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            //
            // btnWrite
            //
            this.btnWrite.Location = new System.Drawing.Point(120, 404);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(100, 25);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(230, 408);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(340, 20);
            //
            // frmGW_RSD
            //
            this.ClientSize = new System.Drawing.Size(584, 440);
            this.Controls.Add(this.rsdGrid);
            this.Controls.Add(this.chkLatch);
            this.Controls.Add(this.chkFailsafe);
            this.Controls.Add(this.lblHwType);
            this.Controls.Add(this.tbDisabledMsg);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGW_RSD";
            this.Text = "Remote Shutdown (Digital Link) Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_RSD_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.rsdGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
