namespace SyreMex
{
    partial class frmChemInjHydraCalibrate
    {
        private System.Windows.Forms.Label kfactorlabel;
        private System.Windows.Forms.TextBox kfactorbox;
        private System.Windows.Forms.Button setKFactor;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.kfactorlabel = new System.Windows.Forms.Label();
            this.kfactorbox = new System.Windows.Forms.TextBox();
            this.setKFactor = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // kfactorlabel
            //
            this.kfactorlabel.Location = new System.Drawing.Point(12, 15);
            this.kfactorlabel.Name = "kfactorlabel";
            this.kfactorlabel.Size = new System.Drawing.Size(140, 20);
            this.kfactorlabel.Text = "K Factor (pulses/qt):";
            //
            // kfactorbox
            //
            this.kfactorbox.Location = new System.Drawing.Point(155, 12);
            this.kfactorbox.Name = "kfactorbox";
            this.kfactorbox.Size = new System.Drawing.Size(80, 20);
            //
            // setKFactor
            //
            this.setKFactor.Location = new System.Drawing.Point(245, 10);
            this.setKFactor.Name = "setKFactor";
            this.setKFactor.Size = new System.Drawing.Size(50, 23);
            this.setKFactor.Text = "Set";
            this.setKFactor.Click += new System.EventHandler(this.setKFactor_Click);
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 45);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(283, 20);
            //
            // frmChemInjHydraCalibrate
            //
            this.ClientSize = new System.Drawing.Size(310, 75);
            this.Controls.Add(this.kfactorlabel);
            this.Controls.Add(this.kfactorbox);
            this.Controls.Add(this.setKFactor);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmChemInjHydraCalibrate";
            this.Text = "Gear Meter Calibration";
            this.Shown += new System.EventHandler(this.frmChemInjHydraCalibrate_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
