namespace SyreMex
{
    partial class frmGW_output
    {
        private System.Windows.Forms.DataGridView outputGrid;
        private System.Windows.Forms.Label lblHwType;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Label lblOverride;
        private System.Windows.Forms.NumericUpDown numOverrideOutput;
        private System.Windows.Forms.TextBox tbOverrideValue;
        private System.Windows.Forms.Button btnOverride;
        private System.Windows.Forms.Button btnRelease;
        private System.Windows.Forms.Label lblStatus;

        private void InitializeComponent()
        {
            this.outputGrid = new System.Windows.Forms.DataGridView();
            this.lblHwType = new System.Windows.Forms.Label();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.lblOverride = new System.Windows.Forms.Label();
            this.numOverrideOutput = new System.Windows.Forms.NumericUpDown();
            this.tbOverrideValue = new System.Windows.Forms.TextBox();
            this.btnOverride = new System.Windows.Forms.Button();
            this.btnRelease = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.outputGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOverrideOutput)).BeginInit();
            this.SuspendLayout();
            //
            // outputGrid: one row an output
            //
            this.outputGrid.AllowUserToAddRows = false;
            this.outputGrid.AllowUserToDeleteRows = false;
            this.outputGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            foreach (string[] column in new string[][] {
                new string[] { "output", "Output" }, new string[] { "type", "Type" }, new string[] { "modbusId", "Modbus ID" },
                new string[] { "register", "Register" }, new string[] { "low", "Low" }, new string[] { "high", "High" },
                new string[] { "fail", "Fail" } })
            {
                System.Windows.Forms.DataGridViewTextBoxColumn c = new System.Windows.Forms.DataGridViewTextBoxColumn();
                c.Name = column[0];
                c.HeaderText = column[1];
                c.Width = 75;
                this.outputGrid.Columns.Add(c);
            }
            this.outputGrid.Columns[0].ReadOnly = true;
            this.outputGrid.Columns[1].ReadOnly = true;
            this.outputGrid.Location = new System.Drawing.Point(12, 12);
            this.outputGrid.Name = "outputGrid";
            this.outputGrid.RowHeadersVisible = false;
            this.outputGrid.Size = new System.Drawing.Size(560, 330);
            //
            // lblHwType
            //
            this.lblHwType.Location = new System.Drawing.Point(12, 350);
            this.lblHwType.Name = "lblHwType";
            this.lblHwType.Size = new System.Drawing.Size(300, 20);
            //
            // lblOverride
            //
            this.lblOverride.Location = new System.Drawing.Point(12, 378);
            this.lblOverride.Name = "lblOverride";
            this.lblOverride.Size = new System.Drawing.Size(110, 20);
            this.lblOverride.Text = "Override output:";
            //
            // numOverrideOutput
            //
            this.numOverrideOutput.Location = new System.Drawing.Point(125, 376);
            this.numOverrideOutput.Maximum = new decimal(new int[] { 19, 0, 0, 0 });
            this.numOverrideOutput.Name = "numOverrideOutput";
            this.numOverrideOutput.Size = new System.Drawing.Size(50, 20);
            //
            // tbOverrideValue
            //
            this.tbOverrideValue.Location = new System.Drawing.Point(185, 376);
            this.tbOverrideValue.Name = "tbOverrideValue";
            this.tbOverrideValue.Size = new System.Drawing.Size(70, 20);
            this.tbOverrideValue.Text = "0";
            //
            // btnOverride
            //
            this.btnOverride.Location = new System.Drawing.Point(265, 374);
            this.btnOverride.Name = "btnOverride";
            this.btnOverride.Size = new System.Drawing.Size(90, 25);
            this.btnOverride.Text = "Override";
            this.btnOverride.Click += new System.EventHandler(this.btnOverride_Click);
            //
            // btnRelease
            //
            this.btnRelease.Location = new System.Drawing.Point(365, 374);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(120, 25);
            this.btnRelease.Text = "Release All";
            this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
            //
            // btnRead
            //
            this.btnRead.Location = new System.Drawing.Point(12, 408);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(100, 25);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            //
            // btnWrite
            //
            this.btnWrite.Location = new System.Drawing.Point(120, 408);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(100, 25);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(230, 412);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(340, 20);
            //
            // frmGW_output
            //
            this.ClientSize = new System.Drawing.Size(584, 444);
            this.Controls.Add(this.outputGrid);
            this.Controls.Add(this.lblHwType);
            this.Controls.Add(this.lblOverride);
            this.Controls.Add(this.numOverrideOutput);
            this.Controls.Add(this.tbOverrideValue);
            this.Controls.Add(this.btnOverride);
            this.Controls.Add(this.btnRelease);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGW_output";
            this.Text = "Analog/Relay Output Module";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_output_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.outputGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOverrideOutput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
