namespace SyreMex
{
    partial class frmChemInjV3_gainCalculator
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.l1 = new System.Windows.Forms.Label();
            this.tbPumpConstAtCal = new System.Windows.Forms.TextBox();
            this.l2 = new System.Windows.Forms.Label();
            this.tbPumpConstNow = new System.Windows.Forms.TextBox();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.l3 = new System.Windows.Forms.Label();
            this.tbVoltageAdjust = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // l1
            //
            this.l1.Name = "l1";
            this.l1.Location = new System.Drawing.Point(8, 12);
            this.l1.Size = new System.Drawing.Size(200, 20);
            this.l1.Text = "Pump constant at calibration:";
            //
            // tbPumpConstAtCal
            //
            this.tbPumpConstAtCal.Name = "tbPumpConstAtCal";
            this.tbPumpConstAtCal.Location = new System.Drawing.Point(210, 10);
            this.tbPumpConstAtCal.Size = new System.Drawing.Size(80, 20);
            //
            // l2
            //
            this.l2.Name = "l2";
            this.l2.Location = new System.Drawing.Point(8, 38);
            this.l2.Size = new System.Drawing.Size(200, 20);
            this.l2.Text = "Pump constant now:";
            //
            // tbPumpConstNow
            //
            this.tbPumpConstNow.Name = "tbPumpConstNow";
            this.tbPumpConstNow.Location = new System.Drawing.Point(210, 36);
            this.tbPumpConstNow.Size = new System.Drawing.Size(80, 20);
            //
            // btnCalculate
            //
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Location = new System.Drawing.Point(8, 64);
            this.btnCalculate.Size = new System.Drawing.Size(100, 23);
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            //
            // l3
            //
            this.l3.Name = "l3";
            this.l3.Location = new System.Drawing.Point(8, 96);
            this.l3.Size = new System.Drawing.Size(200, 20);
            this.l3.Text = "Voltage adjust (%):";
            //
            // tbVoltageAdjust
            //
            this.tbVoltageAdjust.Name = "tbVoltageAdjust";
            this.tbVoltageAdjust.Location = new System.Drawing.Point(210, 94);
            this.tbVoltageAdjust.Size = new System.Drawing.Size(80, 20);
            this.tbVoltageAdjust.ReadOnly = true;
            this.Controls.Add(this.l1);
            this.Controls.Add(this.tbPumpConstAtCal);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.tbPumpConstNow);
            this.Controls.Add(this.btnCalculate);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.tbVoltageAdjust);
            //
            // frmChemInjV3_gainCalculator
            //
            this.ClientSize = new System.Drawing.Size(300, 125);
            this.Name = "frmChemInjV3_gainCalculator";
            this.Text = "Voltage Adjust Calculator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjV3_gainCalculator_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label l1;
        private System.Windows.Forms.TextBox tbPumpConstAtCal;
        private System.Windows.Forms.Label l2;
        private System.Windows.Forms.TextBox tbPumpConstNow;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Label l3;
        private System.Windows.Forms.TextBox tbVoltageAdjust;
    }
}
