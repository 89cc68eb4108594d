namespace SyreMex
{
    partial class frmPktPerMinCalc
    {
        private System.Windows.Forms.Label lblDevices;
        private System.Windows.Forms.NumericUpDown numDevices;
        private System.Windows.Forms.Label lblCheckin;
        private System.Windows.Forms.NumericUpDown numCheckin;
        private System.Windows.Forms.Label lblResultText;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.Label lblGatewayText;
        private System.Windows.Forms.Label lblGatewayPPM;
        private System.Windows.Forms.Label lblMax;

        private void InitializeComponent()
        {
            this.lblDevices = new System.Windows.Forms.Label();
            this.numDevices = new System.Windows.Forms.NumericUpDown();
            this.lblCheckin = new System.Windows.Forms.Label();
            this.numCheckin = new System.Windows.Forms.NumericUpDown();
            this.lblResultText = new System.Windows.Forms.Label();
            this.lblResult = new System.Windows.Forms.Label();
            this.lblGatewayText = new System.Windows.Forms.Label();
            this.lblGatewayPPM = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCheckin)).BeginInit();
            this.SuspendLayout();
            //
            // lblDevices
            //
            this.lblDevices.Location = new System.Drawing.Point(12, 14);
            this.lblDevices.Name = "lblDevices";
            this.lblDevices.Size = new System.Drawing.Size(180, 20);
            this.lblDevices.Text = "Number of devices:";
            //
            // numDevices
            //
            this.numDevices.Location = new System.Drawing.Point(200, 12);
            this.numDevices.Maximum = new decimal(new int[] { 240, 0, 0, 0 });
            this.numDevices.Name = "numDevices";
            this.numDevices.Size = new System.Drawing.Size(80, 20);
            this.numDevices.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numDevices.ValueChanged += new System.EventHandler(this.calculate);
            //
            // lblCheckin
            //
            this.lblCheckin.Location = new System.Drawing.Point(12, 42);
            this.lblCheckin.Name = "lblCheckin";
            this.lblCheckin.Size = new System.Drawing.Size(180, 20);
            this.lblCheckin.Text = "Check-in interval (seconds):";
            //
            // numCheckin
            //
            this.numCheckin.Location = new System.Drawing.Point(200, 40);
            this.numCheckin.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numCheckin.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCheckin.Name = "numCheckin";
            this.numCheckin.Size = new System.Drawing.Size(80, 20);
            this.numCheckin.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.numCheckin.ValueChanged += new System.EventHandler(this.calculate);
            //
            // lblResultText
            //
            this.lblResultText.Location = new System.Drawing.Point(12, 74);
            this.lblResultText.Name = "lblResultText";
            this.lblResultText.Size = new System.Drawing.Size(180, 20);
            this.lblResultText.Text = "Packets per minute:";
            //
            // lblResult
            //
            this.lblResult.Location = new System.Drawing.Point(200, 74);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(80, 20);
            //
            // lblGatewayText
            //
            this.lblGatewayText.Location = new System.Drawing.Point(12, 100);
            this.lblGatewayText.Name = "lblGatewayText";
            this.lblGatewayText.Size = new System.Drawing.Size(180, 20);
            this.lblGatewayText.Text = "Gateway now reports:";
            //
            // lblGatewayPPM
            //
            this.lblGatewayPPM.Location = new System.Drawing.Point(200, 100);
            this.lblGatewayPPM.Name = "lblGatewayPPM";
            this.lblGatewayPPM.Size = new System.Drawing.Size(80, 20);
            //
            // lblMax
            //
            this.lblMax.Location = new System.Drawing.Point(12, 126);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(270, 20);
            this.lblMax.Text = "Recommended maximum: 60 packets per minute";
            //
            // frmPktPerMinCalc
            //
            this.ClientSize = new System.Drawing.Size(294, 156);
            this.Controls.Add(this.lblDevices);
            this.Controls.Add(this.numDevices);
            this.Controls.Add(this.lblCheckin);
            this.Controls.Add(this.numCheckin);
            this.Controls.Add(this.lblResultText);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.lblGatewayText);
            this.Controls.Add(this.lblGatewayPPM);
            this.Controls.Add(this.lblMax);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPktPerMinCalc";
            this.Text = "Packet-Per-Minute Calculator";
            ((System.ComponentModel.ISupportInitialize)(this.numDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCheckin)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
