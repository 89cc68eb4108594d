namespace SyreMex
{
    partial class frmPressureScout_zero
    {
        private System.Windows.Forms.Label lblzero;
        private System.Windows.Forms.Label zeroValue;
        private System.Windows.Forms.Button zeroSensor;
        private System.Windows.Forms.Button zeroReset;
        private System.Windows.Forms.Label lbldeadband;
        private System.Windows.Forms.TextBox deadband;
        private System.Windows.Forms.Button setDeadband;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblzero = new System.Windows.Forms.Label();
            this.zeroValue = new System.Windows.Forms.Label();
            this.zeroSensor = new System.Windows.Forms.Button();
            this.zeroReset = new System.Windows.Forms.Button();
            this.lbldeadband = new System.Windows.Forms.Label();
            this.deadband = new System.Windows.Forms.TextBox();
            this.setDeadband = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblzero
            //
            this.lblzero.Location = new System.Drawing.Point(12, 16);
            this.lblzero.Name = "lblzero";
            this.lblzero.Size = new System.Drawing.Size(90, 15);
            this.lblzero.Text = "Zero Offset";
            //
            // zeroValue
            //
            this.zeroValue.Location = new System.Drawing.Point(110, 16);
            this.zeroValue.Name = "zeroValue";
            this.zeroValue.Size = new System.Drawing.Size(80, 15);
            this.zeroValue.Text = "";
            //
            // zeroSensor
            //
            this.zeroSensor.Location = new System.Drawing.Point(195, 12);
            this.zeroSensor.Name = "zeroSensor";
            this.zeroSensor.Size = new System.Drawing.Size(75, 23);
            this.zeroSensor.Text = "Zero";
            this.zeroSensor.Click += new System.EventHandler(this.zeroSensor_Click);
            this.zeroSensor.UseVisualStyleBackColor = true;
            //
            // zeroReset
            //
            this.zeroReset.Location = new System.Drawing.Point(195, 42);
            this.zeroReset.Name = "zeroReset";
            this.zeroReset.Size = new System.Drawing.Size(75, 23);
            this.zeroReset.Text = "Reset";
            this.zeroReset.Click += new System.EventHandler(this.zeroReset_Click);
            this.zeroReset.UseVisualStyleBackColor = true;
            //
            // lbldeadband
            //
            this.lbldeadband.Location = new System.Drawing.Point(12, 76);
            this.lbldeadband.Name = "lbldeadband";
            this.lbldeadband.Size = new System.Drawing.Size(90, 15);
            this.lbldeadband.Text = "Deadband";
            //
            // deadband
            //
            this.deadband.Location = new System.Drawing.Point(110, 72);
            this.deadband.Name = "deadband";
            this.deadband.Size = new System.Drawing.Size(80, 20);
            //
            // setDeadband
            //
            this.setDeadband.Location = new System.Drawing.Point(195, 71);
            this.setDeadband.Name = "setDeadband";
            this.setDeadband.Size = new System.Drawing.Size(75, 23);
            this.setDeadband.Text = "Set";
            this.setDeadband.Click += new System.EventHandler(this.setDeadband_Click);
            this.setDeadband.UseVisualStyleBackColor = true;
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 109);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(260, 18);
            //
            // frmPressureScout_zero
            //
            this.ClientSize = new System.Drawing.Size(284, 139);
            this.Controls.Add(this.lblzero);
            this.Controls.Add(this.zeroValue);
            this.Controls.Add(this.zeroSensor);
            this.Controls.Add(this.zeroReset);
            this.Controls.Add(this.lbldeadband);
            this.Controls.Add(this.deadband);
            this.Controls.Add(this.setDeadband);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmPressureScout_zero";
            this.Text = "Analog Sensor Zero";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
