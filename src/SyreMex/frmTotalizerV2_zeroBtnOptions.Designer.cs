namespace SyreMex
{
    partial class frmTotalizerV2_zeroBtnOptions
    {
        public System.Windows.Forms.RadioButton rbDaily;
        private System.Windows.Forms.RadioButton rbBatch;
        public System.Windows.Forms.CheckBox cbZeroTotal;
        public System.Windows.Forms.CheckBox cbZeroBatch;
        private System.Windows.Forms.Label lblResettableMode;
        public System.Windows.Forms.ComboBox resettableMode;
        private System.Windows.Forms.Label lblResettablePeriod;
        public System.Windows.Forms.TextBox resettablePeriod;
        private System.Windows.Forms.Button setButton;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.rbDaily = new System.Windows.Forms.RadioButton();
            this.rbBatch = new System.Windows.Forms.RadioButton();
            this.cbZeroTotal = new System.Windows.Forms.CheckBox();
            this.cbZeroBatch = new System.Windows.Forms.CheckBox();
            this.lblResettableMode = new System.Windows.Forms.Label();
            this.resettableMode = new System.Windows.Forms.ComboBox();
            this.lblResettablePeriod = new System.Windows.Forms.Label();
            this.resettablePeriod = new System.Windows.Forms.TextBox();
            this.setButton = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // rbDaily
            //
            this.rbDaily.AutoSize = true;
            this.rbDaily.Checked = true;
            this.rbDaily.Location = new System.Drawing.Point(12, 12);
            this.rbDaily.Text = "Daily totals";
            this.rbDaily.Name = "rbDaily";
            //
            // rbBatch
            //
            this.rbBatch.AutoSize = true;
            this.rbBatch.Location = new System.Drawing.Point(12, 35);
            this.rbBatch.Text = "Batch mode";
            this.rbBatch.Name = "rbBatch";
            //
            // cbZeroTotal
            //
            this.cbZeroTotal.AutoSize = true;
            this.cbZeroTotal.Location = new System.Drawing.Point(12, 62);
            this.cbZeroTotal.Text = "Zero button zeroes the grand total";
            this.cbZeroTotal.Name = "cbZeroTotal";
            //
            // cbZeroBatch
            //
            this.cbZeroBatch.AutoSize = true;
            this.cbZeroBatch.Location = new System.Drawing.Point(12, 85);
            this.cbZeroBatch.Text = "Zero button zeroes the batch total";
            this.cbZeroBatch.Name = "cbZeroBatch";
            //
            // lblResettableMode
            //
            this.lblResettableMode.AutoSize = true;
            this.lblResettableMode.Location = new System.Drawing.Point(12, 115);
            this.lblResettableMode.Text = "Resettable total mode";
            this.lblResettableMode.Name = "lblResettableMode";
            //
            // resettableMode
            //
            this.resettableMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resettableMode.Location = new System.Drawing.Point(150, 112);
            this.resettableMode.Size = new System.Drawing.Size(120, 21);
            this.resettableMode.Items.AddRange(new object[] {
            "Manual",
            "Periodic"});
            this.resettableMode.Name = "resettableMode";
            //
            // lblResettablePeriod
            //
            this.lblResettablePeriod.AutoSize = true;
            this.lblResettablePeriod.Location = new System.Drawing.Point(12, 142);
            this.lblResettablePeriod.Text = "Resettable total period";
            this.lblResettablePeriod.Name = "lblResettablePeriod";
            //
            // resettablePeriod
            //
            this.resettablePeriod.Location = new System.Drawing.Point(150, 139);
            this.resettablePeriod.Size = new System.Drawing.Size(120, 20);
            this.resettablePeriod.Name = "resettablePeriod";
            //
            // setButton
            //
            this.setButton.Location = new System.Drawing.Point(12, 170);
            this.setButton.Size = new System.Drawing.Size(75, 23);
            this.setButton.Text = "Set";
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            this.setButton.Name = "setButton";
            //
            // status
            //
            this.status.AutoSize = true;
            this.status.Location = new System.Drawing.Point(95, 175);
            this.status.Name = "status";
            //
            // frmTotalizerV2_zeroBtnOptions
            //
            this.ClientSize = new System.Drawing.Size(290, 205);
            this.Text = "Zero Button Options";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.Add(this.rbDaily);
            this.Controls.Add(this.rbBatch);
            this.Controls.Add(this.cbZeroTotal);
            this.Controls.Add(this.cbZeroBatch);
            this.Controls.Add(this.lblResettableMode);
            this.Controls.Add(this.resettableMode);
            this.Controls.Add(this.lblResettablePeriod);
            this.Controls.Add(this.resettablePeriod);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.status);
            this.Name = "frmTotalizerV2_zeroBtnOptions";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
