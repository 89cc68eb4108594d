namespace SyreMex
{
    partial class frmSentinel_analog_cal
    {
        private System.Windows.Forms.Label lblsensorpower;
        public System.Windows.Forms.Button sensorpower;
        protected System.Windows.Forms.Button calLow;
        private System.Windows.Forms.Label calLowValue;
        protected System.Windows.Forms.Button calHigh;
        private System.Windows.Forms.Label calHighValue;
        private System.Windows.Forms.Label lblscale;
        private System.Windows.Forms.Label calScaleOffset;
        private System.Windows.Forms.Button calReset;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblsensorpower = new System.Windows.Forms.Label();
            this.sensorpower = new System.Windows.Forms.Button();
            this.calLow = new System.Windows.Forms.Button();
            this.calLowValue = new System.Windows.Forms.Label();
            this.calHigh = new System.Windows.Forms.Button();
            this.calHighValue = new System.Windows.Forms.Label();
            this.lblscale = new System.Windows.Forms.Label();
            this.calScaleOffset = new System.Windows.Forms.Label();
            this.calReset = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblsensorpower
            //
            this.lblsensorpower.Location = new System.Drawing.Point(12, 16);
            this.lblsensorpower.Name = "lblsensorpower";
            this.lblsensorpower.Size = new System.Drawing.Size(110, 15);
            this.lblsensorpower.Text = "Sensor Power";
            //
            // sensorpower
            //
            this.sensorpower.Location = new System.Drawing.Point(200, 12);
            this.sensorpower.Name = "sensorpower";
            this.sensorpower.Size = new System.Drawing.Size(90, 23);
            this.sensorpower.Text = "Turn ON";
            this.sensorpower.Click += new System.EventHandler(this.sensorpower_Click);
            this.sensorpower.UseVisualStyleBackColor = true;
            //
            // calLow
            //
            this.calLow.Location = new System.Drawing.Point(12, 44);
            this.calLow.Name = "calLow";
            this.calLow.Size = new System.Drawing.Size(140, 23);
            this.calLow.Text = "Calibrate Low (4mA)";
            this.calLow.Click += new System.EventHandler(this.calLow_Click);
            this.calLow.UseVisualStyleBackColor = true;
            //
            // calLowValue
            //
            this.calLowValue.Location = new System.Drawing.Point(160, 49);
            this.calLowValue.Name = "calLowValue";
            this.calLowValue.Size = new System.Drawing.Size(130, 15);
            this.calLowValue.Text = "";
            //
            // calHigh
            //
            this.calHigh.Location = new System.Drawing.Point(12, 74);
            this.calHigh.Name = "calHigh";
            this.calHigh.Size = new System.Drawing.Size(140, 23);
            this.calHigh.Text = "Calibrate High (20mA)";
            this.calHigh.Click += new System.EventHandler(this.calHigh_Click);
            this.calHigh.UseVisualStyleBackColor = true;
            //
            // calHighValue
            //
            this.calHighValue.Location = new System.Drawing.Point(160, 79);
            this.calHighValue.Name = "calHighValue";
            this.calHighValue.Size = new System.Drawing.Size(130, 15);
            this.calHighValue.Text = "";
            //
            // lblscale
            //
            this.lblscale.Location = new System.Drawing.Point(12, 108);
            this.lblscale.Name = "lblscale";
            this.lblscale.Size = new System.Drawing.Size(90, 15);
            this.lblscale.Text = "Scale / Offset";
            //
            // calScaleOffset
            //
            this.calScaleOffset.Location = new System.Drawing.Point(110, 108);
            this.calScaleOffset.Name = "calScaleOffset";
            this.calScaleOffset.Size = new System.Drawing.Size(180, 15);
            this.calScaleOffset.Text = "";
            //
            // calReset
            //
            this.calReset.Location = new System.Drawing.Point(215, 134);
            this.calReset.Name = "calReset";
            this.calReset.Size = new System.Drawing.Size(75, 23);
            this.calReset.Text = "Reset";
            this.calReset.Click += new System.EventHandler(this.calReset_Click);
            this.calReset.UseVisualStyleBackColor = true;
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 139);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(195, 18);
            //
            // frmSentinel_analog_cal
            //
            this.ClientSize = new System.Drawing.Size(304, 169);
            this.Controls.Add(this.lblsensorpower);
            this.Controls.Add(this.sensorpower);
            this.Controls.Add(this.calLow);
            this.Controls.Add(this.calLowValue);
            this.Controls.Add(this.calHigh);
            this.Controls.Add(this.calHighValue);
            this.Controls.Add(this.lblscale);
            this.Controls.Add(this.calScaleOffset);
            this.Controls.Add(this.calReset);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSentinel_analog_cal";
            this.Text = "Analog Sensor Calibration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
