namespace SyreMex
{
    partial class frmChemInjHydraSettings
    {
        public System.Windows.Forms.CheckBox enablePressureSensor;
        public System.Windows.Forms.TextBox SCALE_low;
        public System.Windows.Forms.TextBox SCALE_high;
        public System.Windows.Forms.TextBox SG;
        public System.Windows.Forms.TextBox OFFS;
        public System.Windows.Forms.TextBox MINLEVEL;
        public System.Windows.Forms.CheckBox enableTempSensor;
        public System.Windows.Forms.CheckBox enableHighTemp;
        public System.Windows.Forms.TextBox HIGHTEMP;
        public System.Windows.Forms.TextBox KFACTOR;
        private System.Windows.Forms.Button setButton;

        private void InitializeComponent()
        {
            this.enablePressureSensor = new System.Windows.Forms.CheckBox();
            this.SCALE_low = new System.Windows.Forms.TextBox();
            this.SCALE_high = new System.Windows.Forms.TextBox();
            this.SG = new System.Windows.Forms.TextBox();
            this.OFFS = new System.Windows.Forms.TextBox();
            this.MINLEVEL = new System.Windows.Forms.TextBox();
            this.enableTempSensor = new System.Windows.Forms.CheckBox();
            this.enableHighTemp = new System.Windows.Forms.CheckBox();
            this.HIGHTEMP = new System.Windows.Forms.TextBox();
            this.KFACTOR = new System.Windows.Forms.TextBox();
            this.setButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.enablePressureSensor.Text = "Pressure sensor enabled";
            this.enablePressureSensor.Name = "enablePressureSensor";
            this.enableTempSensor.Text = "Temperature sensor enabled";
            this.enableTempSensor.Name = "enableTempSensor";
            this.enableHighTemp.Text = "High temperature shutoff enabled";
            this.enableHighTemp.Name = "enableHighTemp";
            this.setButton.Text = "Set";
            this.setButton.Name = "setButton";
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            // one row a setting: a label (or the check box) and its field
            int y = 12;
            foreach (object[] row in new object[][] {
                new object[] { this.enablePressureSensor, null },
                new object[] { "Sensor range low", this.SCALE_low },
                new object[] { "Sensor range high", this.SCALE_high },
                new object[] { "Specific gravity (0.5 - 2)", this.SG },
                new object[] { "Sensor offset (-36 - 36)", this.OFFS },
                new object[] { "Minimum tank level (inches)", this.MINLEVEL },
                new object[] { this.enableTempSensor, null },
                new object[] { this.enableHighTemp, null },
                new object[] { "High temperature shutoff (°C)", this.HIGHTEMP },
                new object[] { "Gear meter K factor", this.KFACTOR },
            })
            {
                if (row[0] is System.Windows.Forms.Control)
                {
                    System.Windows.Forms.Control box = (System.Windows.Forms.Control)row[0];
                    box.Location = new System.Drawing.Point(12, y);
                    box.Size = new System.Drawing.Size(260, 20);
                    this.Controls.Add(box);
                }
                else
                {
                    System.Windows.Forms.Control field = (System.Windows.Forms.Control)row[1];
                    this.Controls.Add(new System.Windows.Forms.Label { Text = (string)row[0], Location = new System.Drawing.Point(12, y + 3), Size = new System.Drawing.Size(170, 20) });
                    field.Location = new System.Drawing.Point(185, y);
                    field.Size = new System.Drawing.Size(90, 20);
                    this.Controls.Add(field);
                }
                y += 26;
            }
            this.setButton.Location = new System.Drawing.Point(200, y + 4);
            this.setButton.Size = new System.Drawing.Size(75, 23);
            this.Controls.Add(this.setButton);
            this.ClientSize = new System.Drawing.Size(290, y + 40);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmChemInjHydraSettings";
            this.Text = "System Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
