namespace SyreMex
{
    partial class frmTotalizerV2_daily
    {
        public System.Windows.Forms.Label lblCurrentBatch;
        public System.Windows.Forms.Label lblPreviousBatch;
        public System.Windows.Forms.Label lblCurrentMonthFlowTotal;
        public System.Windows.Forms.Label lbPreviousMonthFlowTotal;
        public System.Windows.Forms.ListView volumeLog;
        private System.Windows.Forms.ColumnHeader dateColumn;
        private System.Windows.Forms.ColumnHeader volumeColumn;
        private System.Windows.Forms.ColumnHeader unitsColumn;
        private System.Windows.Forms.ColumnHeader kfactorColumn;

        private void InitializeComponent()
        {
            this.lblCurrentBatch = new System.Windows.Forms.Label();
            this.lblPreviousBatch = new System.Windows.Forms.Label();
            this.lblCurrentMonthFlowTotal = new System.Windows.Forms.Label();
            this.lbPreviousMonthFlowTotal = new System.Windows.Forms.Label();
            this.volumeLog = new System.Windows.Forms.ListView();
            this.dateColumn = new System.Windows.Forms.ColumnHeader();
            this.volumeColumn = new System.Windows.Forms.ColumnHeader();
            this.unitsColumn = new System.Windows.Forms.ColumnHeader();
            this.kfactorColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            //
            // lblCurrentBatch
            //
            this.lblCurrentBatch.AutoSize = true;
            this.lblCurrentBatch.Visible = false;
            this.lblCurrentBatch.Location = new System.Drawing.Point(12, 12);
            this.lblCurrentBatch.Text = "Current Batch Flow Total: Unknown";
            this.lblCurrentBatch.Name = "lblCurrentBatch";
            //
            // lblPreviousBatch
            //
            this.lblPreviousBatch.AutoSize = true;
            this.lblPreviousBatch.Visible = false;
            this.lblPreviousBatch.Location = new System.Drawing.Point(12, 32);
            this.lblPreviousBatch.Text = "Previous Batch Flow Total: Unknown";
            this.lblPreviousBatch.Name = "lblPreviousBatch";
            //
            // lblCurrentMonthFlowTotal
            //
            this.lblCurrentMonthFlowTotal.AutoSize = true;
            this.lblCurrentMonthFlowTotal.Location = new System.Drawing.Point(12, 12);
            this.lblCurrentMonthFlowTotal.Text = "Current Month Flow Total: Unknown";
            this.lblCurrentMonthFlowTotal.Name = "lblCurrentMonthFlowTotal";
            //
            // lbPreviousMonthFlowTotal
            //
            this.lbPreviousMonthFlowTotal.AutoSize = true;
            this.lbPreviousMonthFlowTotal.Location = new System.Drawing.Point(12, 32);
            this.lbPreviousMonthFlowTotal.Text = "Previous Month Flow Total: Unknown";
            this.lbPreviousMonthFlowTotal.Name = "lbPreviousMonthFlowTotal";
            //
            // volumeLog
            //
            this.volumeLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dateColumn,
            this.volumeColumn,
            this.unitsColumn,
            this.kfactorColumn});
            this.volumeLog.Location = new System.Drawing.Point(12, 56);
            this.volumeLog.Size = new System.Drawing.Size(400, 300);
            this.volumeLog.GridLines = true;
            this.volumeLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.volumeLog.View = System.Windows.Forms.View.Details;
            this.volumeLog.Name = "volumeLog";
            //
            // dateColumn
            //
            this.dateColumn.Text = "Date";
            this.dateColumn.Name = "dateColumn";
            //
            // volumeColumn
            //
            this.volumeColumn.Text = "Volume";
            this.volumeColumn.Name = "volumeColumn";
            //
            // unitsColumn
            //
            this.unitsColumn.Text = "Units";
            this.unitsColumn.Name = "unitsColumn";
            //
            // kfactorColumn
            //
            this.kfactorColumn.Text = "K Factor";
            this.kfactorColumn.Name = "kfactorColumn";
            //
            // frmTotalizerV2_daily
            //
            this.ClientSize = new System.Drawing.Size(424, 368);
            this.Text = "Daily Log";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.Add(this.lblCurrentBatch);
            this.Controls.Add(this.lblPreviousBatch);
            this.Controls.Add(this.lblCurrentMonthFlowTotal);
            this.Controls.Add(this.lbPreviousMonthFlowTotal);
            this.Controls.Add(this.volumeLog);
            this.Name = "frmTotalizerV2_daily";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
