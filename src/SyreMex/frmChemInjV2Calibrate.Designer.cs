using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    partial class frmChemInjV2Calibrate
    {
        private Label kfactorLabel;
        private TextBox KFACTOR;
        private Button setKFactor;
        private Label status;

        private void InitializeComponent()
        {
            this.kfactorLabel = new Label();
            this.KFACTOR = new TextBox();
            this.setKFactor = new Button();
            this.status = new Label();
            this.SuspendLayout();
            this.kfactorLabel.Name = "kfactorLabel";
            this.kfactorLabel.Text = "Gear Meter K Factor:";
            this.kfactorLabel.Location = new Point(12, 15);
            this.kfactorLabel.Size = new Size(120, 17);
            this.KFACTOR.Name = "KFACTOR";
            this.KFACTOR.Location = new Point(136, 12);
            this.KFACTOR.Size = new Size(80, 20);
            this.setKFactor.Name = "setKFactor";
            this.setKFactor.Text = "Set";
            this.setKFactor.Location = new Point(224, 11);
            this.setKFactor.Size = new Size(60, 23);
            this.setKFactor.Click += new System.EventHandler(this.setKFactor_Click);
            this.status.Name = "status";
            this.status.Location = new Point(12, 44);
            this.status.Size = new Size(272, 17);
            this.Controls.AddRange(new Control[] { this.kfactorLabel, this.KFACTOR, this.setKFactor, this.status });
            this.ClientSize = new Size(296, 70);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChemInjV2Calibrate";
            this.Text = "Gear Meter Calibration";
            this.Shown += new System.EventHandler(this.frmChemInjV2Calibrate_Shown);
            this.ResumeLayout(false);
        }
    }
}
