namespace SyreMex
{
    partial class frmGW_remap
    {
        private System.Windows.Forms.DataGridView remapGrid;
        public System.Windows.Forms.Label remapGWreglabel;
        public System.Windows.Forms.CheckBox ExtModbusID;
        public System.Windows.Forms.TextBox ExtModbusIDBox;
        private System.Windows.Forms.Label lblFailMode;
        private System.Windows.Forms.ComboBox cbFailMode;
        private System.Windows.Forms.CheckBox chkUseFloats;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Label lblStatus;

        private void InitializeComponent()
        {
            this.remapGrid = new System.Windows.Forms.DataGridView();
            this.remapGWreglabel = new System.Windows.Forms.Label();
            this.ExtModbusID = new System.Windows.Forms.CheckBox();
            this.ExtModbusIDBox = new System.Windows.Forms.TextBox();
            this.lblFailMode = new System.Windows.Forms.Label();
            this.cbFailMode = new System.Windows.Forms.ComboBox();
            this.chkUseFloats = new System.Windows.Forms.CheckBox();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.remapGrid)).BeginInit();
            this.SuspendLayout();
            //
            // remapGWreglabel
            //
            this.remapGWreglabel.Location = new System.Drawing.Point(12, 12);
            this.remapGWreglabel.Name = "remapGWreglabel";
            this.remapGWreglabel.Size = new System.Drawing.Size(400, 20);
            this.remapGWreglabel.Text = "Remap Gateway Registers using Modbus ID";
            //
            // remapGrid: one row an entry
            //
            this.remapGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            foreach (string[] column in new string[][] {
                new string[] { "gwRegister", "Gateway Register" }, new string[] { "modbusId", "Modbus ID" }, new string[] { "register", "Register" } })
            {
                System.Windows.Forms.DataGridViewTextBoxColumn c = new System.Windows.Forms.DataGridViewTextBoxColumn();
                c.Name = column[0];
                c.HeaderText = column[1];
                c.Width = 120;
                this.remapGrid.Columns.Add(c);
            }
            this.remapGrid.Location = new System.Drawing.Point(12, 36);
            this.remapGrid.Name = "remapGrid";
            this.remapGrid.Size = new System.Drawing.Size(410, 260);
            //
            // ExtModbusID
            //
            this.ExtModbusID.Location = new System.Drawing.Point(12, 304);
            this.ExtModbusID.Name = "ExtModbusID";
            this.ExtModbusID.Size = new System.Drawing.Size(170, 20);
            this.ExtModbusID.Text = "Extended Modbus ID:";
            this.ExtModbusID.CheckedChanged += new System.EventHandler(this.ExtModbusID_CheckedChanged);
            //
            // ExtModbusIDBox
            //
            this.ExtModbusIDBox.Enabled = false;
            this.ExtModbusIDBox.Location = new System.Drawing.Point(190, 304);
            this.ExtModbusIDBox.Name = "ExtModbusIDBox";
            this.ExtModbusIDBox.Size = new System.Drawing.Size(80, 20);
            //
            // lblFailMode
            //
            this.lblFailMode.Location = new System.Drawing.Point(12, 334);
            this.lblFailMode.Name = "lblFailMode";
            this.lblFailMode.Size = new System.Drawing.Size(170, 20);
            this.lblFailMode.Text = "On device timeout, registers read:";
            //
            // cbFailMode
            //
            this.cbFailMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFailMode.Items.AddRange(new object[] { "Zero", "Last Value" });
            this.cbFailMode.Location = new System.Drawing.Point(190, 332);
            this.cbFailMode.Name = "cbFailMode";
            this.cbFailMode.Size = new System.Drawing.Size(120, 21);
            //
            // chkUseFloats
            //
            this.chkUseFloats.Location = new System.Drawing.Point(12, 362);
            this.chkUseFloats.Name = "chkUseFloats";
            this.chkUseFloats.Size = new System.Drawing.Size(200, 20);
            this.chkUseFloats.Text = "Remap as floats";
            //
            // btnRead
            //
            this.btnRead.Location = new System.Drawing.Point(12, 392);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(100, 25);
            this.btnRead.Text = "Read";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            //
            // btnWrite
            //
            this.btnWrite.Location = new System.Drawing.Point(120, 392);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(100, 25);
            this.btnWrite.Text = "Write";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(230, 396);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(190, 20);
            //
            // frmGW_remap
            //
            this.ClientSize = new System.Drawing.Size(434, 428);
            this.Controls.Add(this.remapGWreglabel);
            this.Controls.Add(this.remapGrid);
            this.Controls.Add(this.ExtModbusID);
            this.Controls.Add(this.ExtModbusIDBox);
            this.Controls.Add(this.lblFailMode);
            this.Controls.Add(this.cbFailMode);
            this.Controls.Add(this.chkUseFloats);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGW_remap";
            this.Text = "Modbus Register Remapping";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_remap_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.remapGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
