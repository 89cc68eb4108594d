namespace SyreMex
{
    partial class frmA2_analog_cal
    {
        private System.Windows.Forms.Label channelLabel;
        private System.Windows.Forms.ComboBox channel;
        public System.Windows.Forms.Button sensorpower;
        private System.Windows.Forms.Label lowLabel;
        private System.Windows.Forms.TextBox lowvalue;
        public System.Windows.Forms.Label unitslow;
        private System.Windows.Forms.Button calLow;
        public System.Windows.Forms.Label lbluncallowval;
        private System.Windows.Forms.Label highLabel;
        private System.Windows.Forms.TextBox highvalue;
        public System.Windows.Forms.Label unitshigh;
        private System.Windows.Forms.Button calHigh;
        public System.Windows.Forms.Label lbluncalhighval;
        public System.Windows.Forms.Label lblgainfactor;
        public System.Windows.Forms.Label lbloffset;
        private System.Windows.Forms.Button calShow;
        private System.Windows.Forms.Button calReset;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.channelLabel = new System.Windows.Forms.Label();
            this.channel = new System.Windows.Forms.ComboBox();
            this.sensorpower = new System.Windows.Forms.Button();
            this.lowLabel = new System.Windows.Forms.Label();
            this.lowvalue = new System.Windows.Forms.TextBox();
            this.unitslow = new System.Windows.Forms.Label();
            this.calLow = new System.Windows.Forms.Button();
            this.lbluncallowval = new System.Windows.Forms.Label();
            this.highLabel = new System.Windows.Forms.Label();
            this.highvalue = new System.Windows.Forms.TextBox();
            this.unitshigh = new System.Windows.Forms.Label();
            this.calHigh = new System.Windows.Forms.Button();
            this.lbluncalhighval = new System.Windows.Forms.Label();
            this.lblgainfactor = new System.Windows.Forms.Label();
            this.lbloffset = new System.Windows.Forms.Label();
            this.calShow = new System.Windows.Forms.Button();
            this.calReset = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.channelLabel.Location = new System.Drawing.Point(12, 15);
            this.channelLabel.Size = new System.Drawing.Size(60, 16);
            this.channelLabel.Text = "Channel";
            this.channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.channel.Items.AddRange(new object[] { "A", "B" });
            this.channel.Location = new System.Drawing.Point(80, 12);
            this.channel.Size = new System.Drawing.Size(60, 21);
            this.sensorpower.Location = new System.Drawing.Point(160, 11);
            this.sensorpower.Size = new System.Drawing.Size(120, 23);
            this.sensorpower.Text = "Turn ON";
            this.sensorpower.Click += new System.EventHandler(this.sensorpower_Click);
            this.lowLabel.Location = new System.Drawing.Point(12, 47);
            this.lowLabel.Size = new System.Drawing.Size(60, 16);
            this.lowLabel.Text = "Low";
            this.lowvalue.Location = new System.Drawing.Point(80, 44);
            this.lowvalue.Size = new System.Drawing.Size(60, 20);
            this.unitslow.Location = new System.Drawing.Point(142, 47);
            this.unitslow.Size = new System.Drawing.Size(30, 16);
            this.unitslow.Text = "mA";
            this.calLow.Location = new System.Drawing.Point(180, 43);
            this.calLow.Size = new System.Drawing.Size(100, 23);
            this.calLow.Text = "Calibrate Low";
            this.calLow.Click += new System.EventHandler(this.calLow_Click);
            this.lbluncallowval.Location = new System.Drawing.Point(12, 70);
            this.lbluncallowval.Size = new System.Drawing.Size(268, 16);
            this.highLabel.Location = new System.Drawing.Point(12, 95);
            this.highLabel.Size = new System.Drawing.Size(60, 16);
            this.highLabel.Text = "High";
            this.highvalue.Location = new System.Drawing.Point(80, 92);
            this.highvalue.Size = new System.Drawing.Size(60, 20);
            this.unitshigh.Location = new System.Drawing.Point(142, 95);
            this.unitshigh.Size = new System.Drawing.Size(30, 16);
            this.unitshigh.Text = "mA";
            this.calHigh.Location = new System.Drawing.Point(180, 91);
            this.calHigh.Size = new System.Drawing.Size(100, 23);
            this.calHigh.Text = "Calibrate High";
            this.calHigh.Click += new System.EventHandler(this.calHigh_Click);
            this.lbluncalhighval.Location = new System.Drawing.Point(12, 118);
            this.lbluncalhighval.Size = new System.Drawing.Size(268, 16);
            this.lblgainfactor.Location = new System.Drawing.Point(12, 140);
            this.lblgainfactor.Size = new System.Drawing.Size(268, 16);
            this.lbloffset.Location = new System.Drawing.Point(12, 160);
            this.lbloffset.Size = new System.Drawing.Size(268, 16);
            this.calShow.Location = new System.Drawing.Point(12, 184);
            this.calShow.Size = new System.Drawing.Size(130, 23);
            this.calShow.Text = "Show Calibration";
            this.calShow.Click += new System.EventHandler(this.calShow_Click);
            this.calReset.Location = new System.Drawing.Point(150, 184);
            this.calReset.Size = new System.Drawing.Size(130, 23);
            this.calReset.Text = "Reset Calibration";
            this.calReset.Click += new System.EventHandler(this.calReset_Click);
            this.status.Location = new System.Drawing.Point(12, 214);
            this.status.Size = new System.Drawing.Size(268, 20);
            this.ClientSize = new System.Drawing.Size(294, 242);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.channelLabel, this.channel, this.sensorpower, this.lowLabel,
                this.lowvalue, this.unitslow, this.calLow, this.lbluncallowval, this.highLabel, this.highvalue, this.unitshigh, this.calHigh,
                this.lbluncalhighval, this.lblgainfactor, this.lbloffset, this.calShow, this.calReset, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmA2_analog_cal";
            this.Text = "Analog Sensor Calibration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
