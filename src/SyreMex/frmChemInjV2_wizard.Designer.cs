using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    partial class frmChemInjV2_wizard
    {
        private Label step;
        private Button startButton;
        private Button stopButton;

        private void InitializeComponent()
        {
            this.step = new Label();
            this.startButton = new Button();
            this.stopButton = new Button();
            this.SuspendLayout();
            this.step.Name = "step";
            this.step.Text = "Fill the supply with chemical, then press Start to run the pump through the gear meter and calibrate it.";
            this.step.Location = new Point(12, 12);
            this.step.Size = new Size(336, 48);
            this.startButton.Name = "startButton";
            this.startButton.Text = "Start";
            this.startButton.Location = new Point(156, 68);
            this.startButton.Size = new Size(90, 23);
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            this.stopButton.Name = "stopButton";
            this.stopButton.Text = "Stop";
            this.stopButton.Enabled = false;
            this.stopButton.Location = new Point(258, 68);
            this.stopButton.Size = new Size(90, 23);
            this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
            this.Controls.AddRange(new Control[] { this.step, this.startButton, this.stopButton });
            this.ClientSize = new Size(360, 102);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChemInjV2_wizard";
            this.Text = "Calibration Wizard";
            this.ResumeLayout(false);
        }
    }
}
