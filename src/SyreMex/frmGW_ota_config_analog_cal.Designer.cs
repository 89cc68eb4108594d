namespace SyreMex
{
    partial class frmGW_ota_config_analog_cal
    {
        public System.Windows.Forms.Button sensorpower;
        private System.Windows.Forms.Button calLow;
        private System.Windows.Forms.Label calLowValue;
        private System.Windows.Forms.Button calHigh;
        private System.Windows.Forms.Label calHighValue;
        private System.Windows.Forms.Label lblScaleOffset;
        private System.Windows.Forms.Label calScaleOffset;
        private System.Windows.Forms.Button calReset;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.sensorpower = new System.Windows.Forms.Button();
            this.calLow = new System.Windows.Forms.Button();
            this.calLowValue = new System.Windows.Forms.Label();
            this.calHigh = new System.Windows.Forms.Button();
            this.calHighValue = new System.Windows.Forms.Label();
            this.lblScaleOffset = new System.Windows.Forms.Label();
            this.calScaleOffset = new System.Windows.Forms.Label();
            this.calReset = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.sensorpower.Location = new System.Drawing.Point(12, 12);
            this.sensorpower.Name = "sensorpower";
            this.sensorpower.Size = new System.Drawing.Size(90, 23);
            this.sensorpower.Text = "Turn On";
            this.sensorpower.Click += new System.EventHandler(this.sensorpower_Click);
            this.calLow.Location = new System.Drawing.Point(12, 44);
            this.calLow.Name = "calLow";
            this.calLow.Size = new System.Drawing.Size(130, 23);
            this.calLow.Text = "Calibrate Low (4 mA)";
            this.calLow.Click += new System.EventHandler(this.calLow_Click);
            this.calLowValue.Location = new System.Drawing.Point(150, 48);
            this.calLowValue.Name = "calLowValue";
            this.calLowValue.Size = new System.Drawing.Size(130, 16);
            this.calLowValue.Text = "Unknown";
            this.calHigh.Location = new System.Drawing.Point(12, 74);
            this.calHigh.Name = "calHigh";
            this.calHigh.Size = new System.Drawing.Size(130, 23);
            this.calHigh.Text = "Calibrate High (20 mA)";
            this.calHigh.Click += new System.EventHandler(this.calHigh_Click);
            this.calHighValue.Location = new System.Drawing.Point(150, 78);
            this.calHighValue.Name = "calHighValue";
            this.calHighValue.Size = new System.Drawing.Size(130, 16);
            this.calHighValue.Text = "Unknown";
            this.lblScaleOffset.Location = new System.Drawing.Point(12, 108);
            this.lblScaleOffset.Name = "lblScaleOffset";
            this.lblScaleOffset.Size = new System.Drawing.Size(90, 16);
            this.lblScaleOffset.Text = "Scale / Offset";
            this.calScaleOffset.Location = new System.Drawing.Point(110, 108);
            this.calScaleOffset.Name = "calScaleOffset";
            this.calScaleOffset.Size = new System.Drawing.Size(170, 16);
            this.calScaleOffset.Text = "Unknown";
            this.calReset.Location = new System.Drawing.Point(12, 130);
            this.calReset.Name = "calReset";
            this.calReset.Size = new System.Drawing.Size(130, 23);
            this.calReset.Text = "Reset Calibration";
            this.calReset.Click += new System.EventHandler(this.calReset_Click);
            this.status.Location = new System.Drawing.Point(12, 162);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(276, 20);
            this.status.Text = "";
            this.ClientSize = new System.Drawing.Size(300, 190);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.sensorpower, this.calLow, this.calLowValue,
                this.calHigh, this.calHighValue, this.lblScaleOffset, this.calScaleOffset, this.calReset, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_ota_config_analog_cal";
            this.Text = "Analog Sensor Calibration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
