namespace SyreMex
{
    partial class frmSensorPower
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Button sensorpower;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer pollTimer;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblState = new System.Windows.Forms.Label();
            this.sensorpower = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pollTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            //
            // lblState
            //
            this.lblState.Location = new System.Drawing.Point(12, 12);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(300, 36);
            //
            // sensorpower
            //
            this.sensorpower.Location = new System.Drawing.Point(12, 56);
            this.sensorpower.Name = "sensorpower";
            this.sensorpower.Size = new System.Drawing.Size(90, 23);
            this.sensorpower.Text = "Turn ON";
            this.sensorpower.Click += new System.EventHandler(this.sensorpower_Click);
            //
            // btnClose
            //
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(237, 56);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            //
            // pollTimer
            //
            this.pollTimer.Enabled = true;
            this.pollTimer.Interval = 100;
            this.pollTimer.Tick += new System.EventHandler(this.pollTimer_Tick);
            //
            // frmSensorPower
            //
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(324, 91);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.sensorpower);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSensorPower";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manual Sensor Power Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSensorPower_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
