using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    partial class frmChemInjV2Settings
    {
        public ComboBox typeSelect;
        public CheckBox enablePressureSensor;
        public TextBox SCALE_low;
        public TextBox SCALE_high;
        public TextBox SG;
        public TextBox OFFS;
        public TextBox MINLEVEL;
        public CheckBox enableTempSensor;
        public CheckBox enableHighTemp;
        public TextBox HIGHTEMP;
        public TextBox KFACTOR;
        public TextBox CALRUNCYCLES;
        public TextBox AUTOCALINT;
        public ComboBox TDIAM;
        private Button applyButton;
        private Label status;

        private void InitializeComponent()
        {
            this.typeSelect = new ComboBox();
            this.enablePressureSensor = new CheckBox();
            this.SCALE_low = new TextBox();
            this.SCALE_high = new TextBox();
            this.SG = new TextBox();
            this.OFFS = new TextBox();
            this.MINLEVEL = new TextBox();
            this.enableTempSensor = new CheckBox();
            this.enableHighTemp = new CheckBox();
            this.HIGHTEMP = new TextBox();
            this.KFACTOR = new TextBox();
            this.CALRUNCYCLES = new TextBox();
            this.AUTOCALINT = new TextBox();
            this.TDIAM = new ComboBox();
            this.applyButton = new Button();
            this.status = new Label();
            this.SuspendLayout();
            string[] labels = { "Controller Type:", "", "Sensor Range Low:", "Sensor Range High:", "Specific Gravity:", "Sensor Offset:", "Min. Tank Level:",
                "", "", "High Temp. Shutoff:", "Gear Meter K Factor:", "Calibration Run Cycles:", "Auto Cal. Interval (hr):", "Sight Tube Diameter (in):" };
            Control[] boxes = { this.typeSelect, this.enablePressureSensor, this.SCALE_low, this.SCALE_high, this.SG, this.OFFS, this.MINLEVEL,
                this.enableTempSensor, this.enableHighTemp, this.HIGHTEMP, this.KFACTOR, this.CALRUNCYCLES, this.AUTOCALINT, this.TDIAM };
            string[] names = { "typeSelect", "enablePressureSensor", "SCALE_low", "SCALE_high", "SG", "OFFS", "MINLEVEL",
                "enableTempSensor", "enableHighTemp", "HIGHTEMP", "KFACTOR", "CALRUNCYCLES", "AUTOCALINT", "TDIAM" };
            for (int i = 0; i < boxes.Length; i++)
            {
                if (labels[i] != "")
                {
                    this.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 26), Size = new Size(140, 17) });
                }
                boxes[i].Name = names[i];
                boxes[i].Location = new Point(boxes[i] is CheckBox ? 12 : 156, 12 + i * 26);
                boxes[i].Size = new Size(boxes[i] is CheckBox ? 240 : 100, 21);
                this.Controls.Add(boxes[i]);
            }
            this.typeSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            this.typeSelect.Items.AddRange(new object[] { "Stand Pipe", "Gear Meter" });
            this.typeSelect.SelectionChangeCommitted += new System.EventHandler(this.typeSelect_SelectionChangeCommitted);
            this.enablePressureSensor.Text = "Enable Pressure Sensor";
            this.enableTempSensor.Text = "Enable Temperature Sensor";
            this.enableTempSensor.CheckedChanged += new System.EventHandler(this.enableTempSensor_CheckedChanged);
            this.enableHighTemp.Text = "Enable High Temperature Shutoff";
            this.TDIAM.Items.AddRange(new object[] { "0.305", "0.43" });
            this.applyButton.Name = "applyButton";
            this.applyButton.Text = "Apply";
            this.applyButton.Location = new Point(156, 382);
            this.applyButton.Size = new Size(100, 23);
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            this.Controls.Add(this.applyButton);
            this.status.Name = "status";
            this.status.Location = new Point(12, 386);
            this.status.Size = new Size(140, 17);
            this.Controls.Add(this.status);
            this.ClientSize = new Size(270, 418);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmChemInjV2Settings";
            this.Text = "System Settings";
            this.FormClosing += new FormClosingEventHandler(this.frmChemInjV2Settings_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
