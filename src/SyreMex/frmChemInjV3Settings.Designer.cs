namespace SyreMex
{
    partial class frmChemInjV3Settings
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.l1 = new System.Windows.Forms.Label();
            this.PRESSURE_low = new System.Windows.Forms.TextBox();
            this.PRESSURE_high = new System.Windows.Forms.TextBox();
            this.rbTempSensor = new System.Windows.Forms.RadioButton();
            this.rbTempMbRegister = new System.Windows.Forms.RadioButton();
            this.enableHighTemp = new System.Windows.Forms.CheckBox();
            this.HIGHTEMP = new System.Windows.Forms.TextBox();
            this.l2 = new System.Windows.Forms.Label();
            this.OFFS = new System.Windows.Forms.TextBox();
            this.l3 = new System.Windows.Forms.Label();
            this.MINLEVEL = new System.Windows.Forms.TextBox();
            this.l4 = new System.Windows.Forms.Label();
            this.tbSightTubeBottom = new System.Windows.Forms.TextBox();
            this.tbSightTubeTop = new System.Windows.Forms.TextBox();
            this.l5 = new System.Windows.Forms.Label();
            this.TDIAM = new System.Windows.Forms.TextBox();
            this.l6 = new System.Windows.Forms.Label();
            this.tbFlcMinChange = new System.Windows.Forms.TextBox();
            this.tbFlcInterval = new System.Windows.Forms.TextBox();
            this.l7 = new System.Windows.Forms.Label();
            this.tbMinColumnLevel = new System.Windows.Forms.TextBox();
            this.l8 = new System.Windows.Forms.Label();
            this.tbPumpConstVoltageAdjust = new System.Windows.Forms.TextBox();
            this.chkbxVariableSpeedPump = new System.Windows.Forms.CheckBox();
            this.l9 = new System.Windows.Forms.Label();
            this.tbCalTimeLimitVSP = new System.Windows.Forms.TextBox();
            this.l10 = new System.Windows.Forms.Label();
            this.tbPumpRange = new System.Windows.Forms.TextBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.SuspendLayout();
            //
            // l1
            //
            this.l1.Name = "l1";
            this.l1.Location = new System.Drawing.Point(8, 12);
            this.l1.Size = new System.Drawing.Size(170, 20);
            this.l1.Text = "Pressure range low / high:";
            //
            // PRESSURE_low
            //
            this.PRESSURE_low.Name = "PRESSURE_low";
            this.PRESSURE_low.Location = new System.Drawing.Point(180, 10);
            this.PRESSURE_low.Size = new System.Drawing.Size(70, 20);
            //
            // PRESSURE_high
            //
            this.PRESSURE_high.Name = "PRESSURE_high";
            this.PRESSURE_high.Location = new System.Drawing.Point(256, 10);
            this.PRESSURE_high.Size = new System.Drawing.Size(70, 20);
            //
            // rbTempSensor
            //
            this.rbTempSensor.Name = "rbTempSensor";
            this.rbTempSensor.Location = new System.Drawing.Point(8, 38);
            this.rbTempSensor.Size = new System.Drawing.Size(150, 20);
            this.rbTempSensor.Text = "Temperature sensor";
            //
            // rbTempMbRegister
            //
            this.rbTempMbRegister.Name = "rbTempMbRegister";
            this.rbTempMbRegister.Location = new System.Drawing.Point(180, 38);
            this.rbTempMbRegister.Size = new System.Drawing.Size(150, 20);
            this.rbTempMbRegister.Text = "Modbus register";
            //
            // enableHighTemp
            //
            this.enableHighTemp.Name = "enableHighTemp";
            this.enableHighTemp.Location = new System.Drawing.Point(8, 62);
            this.enableHighTemp.Size = new System.Drawing.Size(170, 20);
            this.enableHighTemp.Text = "High temp. shutoff:";
            //
            // HIGHTEMP
            //
            this.HIGHTEMP.Name = "HIGHTEMP";
            this.HIGHTEMP.Location = new System.Drawing.Point(180, 62);
            this.HIGHTEMP.Size = new System.Drawing.Size(70, 20);
            //
            // l2
            //
            this.l2.Name = "l2";
            this.l2.Location = new System.Drawing.Point(8, 88);
            this.l2.Size = new System.Drawing.Size(170, 20);
            this.l2.Text = "Sensor offset:";
            //
            // OFFS
            //
            this.OFFS.Name = "OFFS";
            this.OFFS.Location = new System.Drawing.Point(180, 86);
            this.OFFS.Size = new System.Drawing.Size(70, 20);
            //
            // l3
            //
            this.l3.Name = "l3";
            this.l3.Location = new System.Drawing.Point(8, 112);
            this.l3.Size = new System.Drawing.Size(170, 20);
            this.l3.Text = "Minimum fluid level:";
            //
            // MINLEVEL
            //
            this.MINLEVEL.Name = "MINLEVEL";
            this.MINLEVEL.Location = new System.Drawing.Point(180, 110);
            this.MINLEVEL.Size = new System.Drawing.Size(70, 20);
            //
            // l4
            //
            this.l4.Name = "l4";
            this.l4.Location = new System.Drawing.Point(8, 136);
            this.l4.Size = new System.Drawing.Size(170, 20);
            this.l4.Text = "Sight tube bottom / top:";
            //
            // tbSightTubeBottom
            //
            this.tbSightTubeBottom.Name = "tbSightTubeBottom";
            this.tbSightTubeBottom.Location = new System.Drawing.Point(180, 134);
            this.tbSightTubeBottom.Size = new System.Drawing.Size(70, 20);
            //
            // tbSightTubeTop
            //
            this.tbSightTubeTop.Name = "tbSightTubeTop";
            this.tbSightTubeTop.Location = new System.Drawing.Point(256, 134);
            this.tbSightTubeTop.Size = new System.Drawing.Size(70, 20);
            //
            // l5
            //
            this.l5.Name = "l5";
            this.l5.Location = new System.Drawing.Point(8, 160);
            this.l5.Size = new System.Drawing.Size(170, 20);
            this.l5.Text = "Sight tube diameter:";
            //
            // TDIAM
            //
            this.TDIAM.Name = "TDIAM";
            this.TDIAM.Location = new System.Drawing.Point(180, 158);
            this.TDIAM.Size = new System.Drawing.Size(70, 20);
            //
            // l6
            //
            this.l6.Name = "l6";
            this.l6.Location = new System.Drawing.Point(8, 184);
            this.l6.Size = new System.Drawing.Size(170, 20);
            this.l6.Text = "FLC min. change / interval:";
            //
            // tbFlcMinChange
            //
            this.tbFlcMinChange.Name = "tbFlcMinChange";
            this.tbFlcMinChange.Location = new System.Drawing.Point(180, 182);
            this.tbFlcMinChange.Size = new System.Drawing.Size(70, 20);
            //
            // tbFlcInterval
            //
            this.tbFlcInterval.Name = "tbFlcInterval";
            this.tbFlcInterval.Location = new System.Drawing.Point(256, 182);
            this.tbFlcInterval.Size = new System.Drawing.Size(70, 20);
            //
            // l7
            //
            this.l7.Name = "l7";
            this.l7.Location = new System.Drawing.Point(8, 208);
            this.l7.Size = new System.Drawing.Size(170, 20);
            this.l7.Text = "Min. column level:";
            //
            // tbMinColumnLevel
            //
            this.tbMinColumnLevel.Name = "tbMinColumnLevel";
            this.tbMinColumnLevel.Location = new System.Drawing.Point(180, 206);
            this.tbMinColumnLevel.Size = new System.Drawing.Size(70, 20);
            //
            // l8
            //
            this.l8.Name = "l8";
            this.l8.Location = new System.Drawing.Point(8, 232);
            this.l8.Size = new System.Drawing.Size(170, 20);
            this.l8.Text = "Pump voltage adjust:";
            //
            // tbPumpConstVoltageAdjust
            //
            this.tbPumpConstVoltageAdjust.Name = "tbPumpConstVoltageAdjust";
            this.tbPumpConstVoltageAdjust.Location = new System.Drawing.Point(180, 230);
            this.tbPumpConstVoltageAdjust.Size = new System.Drawing.Size(70, 20);
            //
            // chkbxVariableSpeedPump
            //
            this.chkbxVariableSpeedPump.Name = "chkbxVariableSpeedPump";
            this.chkbxVariableSpeedPump.Location = new System.Drawing.Point(8, 256);
            this.chkbxVariableSpeedPump.Size = new System.Drawing.Size(200, 20);
            this.chkbxVariableSpeedPump.Text = "Variable speed pump";
            this.chkbxVariableSpeedPump.Enabled = false;
            //
            // l9
            //
            this.l9.Name = "l9";
            this.l9.Location = new System.Drawing.Point(8, 280);
            this.l9.Size = new System.Drawing.Size(170, 20);
            this.l9.Text = "Cal. time limit (min):";
            //
            // tbCalTimeLimitVSP
            //
            this.tbCalTimeLimitVSP.Name = "tbCalTimeLimitVSP";
            this.tbCalTimeLimitVSP.Location = new System.Drawing.Point(180, 278);
            this.tbCalTimeLimitVSP.Size = new System.Drawing.Size(70, 20);
            //
            // l10
            //
            this.l10.Name = "l10";
            this.l10.Location = new System.Drawing.Point(8, 304);
            this.l10.Size = new System.Drawing.Size(170, 20);
            this.l10.Text = "Pump range (V):";
            //
            // tbPumpRange
            //
            this.tbPumpRange.Name = "tbPumpRange";
            this.tbPumpRange.Location = new System.Drawing.Point(180, 302);
            this.tbPumpRange.Size = new System.Drawing.Size(70, 20);
            //
            // applyButton
            //
            this.applyButton.Name = "applyButton";
            this.applyButton.Location = new System.Drawing.Point(180, 332);
            this.applyButton.Size = new System.Drawing.Size(100, 23);
            this.applyButton.Text = "Apply";
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            //
            // statusStrip1
            //
            this.statusStrip1.Name = "statusStrip1";
            //
            // statusLabel
            //
            this.statusLabel.Name = "statusLabel";
            this.Controls.Add(this.l1);
            this.Controls.Add(this.PRESSURE_low);
            this.Controls.Add(this.PRESSURE_high);
            this.Controls.Add(this.rbTempSensor);
            this.Controls.Add(this.rbTempMbRegister);
            this.Controls.Add(this.enableHighTemp);
            this.Controls.Add(this.HIGHTEMP);
            this.Controls.Add(this.l2);
            this.Controls.Add(this.OFFS);
            this.Controls.Add(this.l3);
            this.Controls.Add(this.MINLEVEL);
            this.Controls.Add(this.l4);
            this.Controls.Add(this.tbSightTubeBottom);
            this.Controls.Add(this.tbSightTubeTop);
            this.Controls.Add(this.l5);
            this.Controls.Add(this.TDIAM);
            this.Controls.Add(this.l6);
            this.Controls.Add(this.tbFlcMinChange);
            this.Controls.Add(this.tbFlcInterval);
            this.Controls.Add(this.l7);
            this.Controls.Add(this.tbMinColumnLevel);
            this.Controls.Add(this.l8);
            this.Controls.Add(this.tbPumpConstVoltageAdjust);
            this.Controls.Add(this.chkbxVariableSpeedPump);
            this.Controls.Add(this.l9);
            this.Controls.Add(this.tbCalTimeLimitVSP);
            this.Controls.Add(this.l10);
            this.Controls.Add(this.tbPumpRange);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.statusStrip1);
            this.statusStrip1.Items.Add(this.statusLabel);
            //
            // frmChemInjV3Settings
            //
            this.ClientSize = new System.Drawing.Size(340, 390);
            this.Name = "frmChemInjV3Settings";
            this.Text = "System Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjV3Settings_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label l1;
        public System.Windows.Forms.TextBox PRESSURE_low;
        public System.Windows.Forms.TextBox PRESSURE_high;
        public System.Windows.Forms.RadioButton rbTempSensor;
        public System.Windows.Forms.RadioButton rbTempMbRegister;
        public System.Windows.Forms.CheckBox enableHighTemp;
        public System.Windows.Forms.TextBox HIGHTEMP;
        private System.Windows.Forms.Label l2;
        public System.Windows.Forms.TextBox OFFS;
        private System.Windows.Forms.Label l3;
        public System.Windows.Forms.TextBox MINLEVEL;
        private System.Windows.Forms.Label l4;
        public System.Windows.Forms.TextBox tbSightTubeBottom;
        public System.Windows.Forms.TextBox tbSightTubeTop;
        private System.Windows.Forms.Label l5;
        public System.Windows.Forms.TextBox TDIAM;
        private System.Windows.Forms.Label l6;
        public System.Windows.Forms.TextBox tbFlcMinChange;
        public System.Windows.Forms.TextBox tbFlcInterval;
        private System.Windows.Forms.Label l7;
        public System.Windows.Forms.TextBox tbMinColumnLevel;
        private System.Windows.Forms.Label l8;
        public System.Windows.Forms.TextBox tbPumpConstVoltageAdjust;
        public System.Windows.Forms.CheckBox chkbxVariableSpeedPump;
        private System.Windows.Forms.Label l9;
        public System.Windows.Forms.TextBox tbCalTimeLimitVSP;
        private System.Windows.Forms.Label l10;
        public System.Windows.Forms.TextBox tbPumpRange;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
    }
}
