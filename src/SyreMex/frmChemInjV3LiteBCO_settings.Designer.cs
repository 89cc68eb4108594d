namespace SyreMex
{
    partial class frmChemInjV3LiteBCO_settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChemInjV3LiteBCO_settings));
            this.tbSightTubeTop = new System.Windows.Forms.TextBox();
            this.calintlabel = new System.Windows.Forms.Label();
            this.TDIAM = new System.Windows.Forms.ComboBox();
            this.tbSightTubeBottom = new System.Windows.Forms.TextBox();
            this.calsightubelabel = new System.Windows.Forms.Label();
            this.calcyclabel = new System.Windows.Forms.Label();
            this.PRESSURE_high = new System.Windows.Forms.TextBox();
            this.OFFS = new System.Windows.Forms.TextBox();
            this.PRESSURE_low = new System.Windows.Forms.TextBox();
            this.sensoroffsetlabel = new System.Windows.Forms.Label();
            this.lowlabel = new System.Windows.Forms.Label();
            this.highlabel = new System.Windows.Forms.Label();
            this.HIGHTEMP = new System.Windows.Forms.TextBox();
            this.enableHighTemp = new System.Windows.Forms.CheckBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.mintanklevellabel = new System.Windows.Forms.Label();
            this.MINLEVEL = new System.Windows.Forms.TextBox();
            this.tbFlcMinChange = new System.Windows.Forms.TextBox();
            this.flcMinChangeLabel = new System.Windows.Forms.Label();
            this.tbFlcInterval = new System.Windows.Forms.TextBox();
            this.flcIntervalLabel = new System.Windows.Forms.Label();
            this.gbTemperature = new System.Windows.Forms.GroupBox();
            this.rbTempMbRegister = new System.Windows.Forms.RadioButton();
            this.rbTempSensor = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.gbSightTube = new System.Windows.Forms.GroupBox();
            this.gbFluidLevelChange = new System.Windows.Forms.GroupBox();
            this.gbManualCalDevice = new System.Windows.Forms.GroupBox();
            this.btnCalculator = new System.Windows.Forms.Button();
            this.tbPumpConstVoltageAdjust = new System.Windows.Forms.TextBox();
            this.lblPumpConstVoltageAdjust = new System.Windows.Forms.Label();
            this.tbMinColumnLevel = new System.Windows.Forms.TextBox();
            this.lblMinColumnLevel = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbOverFlushTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbOverFlushUnits = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbSyncFlush = new System.Windows.Forms.TextBox();
            this.tbPreFlushTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPreFlushUnits = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTimebase = new System.Windows.Forms.Label();
            this.cbTimebase = new System.Windows.Forms.ComboBox();
            this.gbTemperature.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gbSightTube.SuspendLayout();
            this.gbFluidLevelChange.SuspendLayout();
            this.gbManualCalDevice.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbSightTubeTop
            // 
            this.tbSightTubeTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSightTubeTop.Location = new System.Drawing.Point(164, 46);
            this.tbSightTubeTop.MaxLength = 10;
            this.tbSightTubeTop.Name = "tbSightTubeTop";
            this.tbSightTubeTop.Size = new System.Drawing.Size(60, 20);
            this.tbSightTubeTop.TabIndex = 1;
            this.tbSightTubeTop.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbSightTubeTop.TextChanged += new System.EventHandler(this.tbSightTubeTop_TextChanged);
            // 
            // calintlabel
            // 
            this.calintlabel.AutoSize = true;
            this.calintlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calintlabel.Location = new System.Drawing.Point(6, 50);
            this.calintlabel.Name = "calintlabel";
            this.calintlabel.Size = new System.Drawing.Size(127, 13);
            this.calintlabel.TabIndex = 106;
            this.calintlabel.Text = "To Top of Sight Glass (in)";
            // 
            // TDIAM
            // 
            this.TDIAM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TDIAM.FormattingEnabled = true;
            this.TDIAM.ItemHeight = 13;
            this.TDIAM.Items.AddRange(new object[] {
            "K929 .453",
            "D3/4\" .804"});
            this.TDIAM.Location = new System.Drawing.Point(148, 72);
            this.TDIAM.MaxDropDownItems = 12;
            this.TDIAM.Name = "TDIAM";
            this.TDIAM.Size = new System.Drawing.Size(76, 21);
            this.TDIAM.TabIndex = 2;
            this.TDIAM.TextChanged += new System.EventHandler(this.TDIAM_TextChanged);
            // 
            // tbSightTubeBottom
            // 
            this.tbSightTubeBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSightTubeBottom.Location = new System.Drawing.Point(164, 20);
            this.tbSightTubeBottom.MaxLength = 10;
            this.tbSightTubeBottom.Name = "tbSightTubeBottom";
            this.tbSightTubeBottom.Size = new System.Drawing.Size(60, 20);
            this.tbSightTubeBottom.TabIndex = 0;
            this.tbSightTubeBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbSightTubeBottom.TextChanged += new System.EventHandler(this.tbSightTubeBottom_TextChanged);
            // 
            // calsightubelabel
            // 
            this.calsightubelabel.AutoSize = true;
            this.calsightubelabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calsightubelabel.Location = new System.Drawing.Point(6, 76);
            this.calsightubelabel.Name = "calsightubelabel";
            this.calsightubelabel.Size = new System.Drawing.Size(121, 13);
            this.calsightubelabel.TabIndex = 104;
            this.calsightubelabel.Text = "Sight Glass/Tube ID (in)";
            // 
            // calcyclabel
            // 
            this.calcyclabel.AutoSize = true;
            this.calcyclabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calcyclabel.Location = new System.Drawing.Point(6, 24);
            this.calcyclabel.Name = "calcyclabel";
            this.calcyclabel.Size = new System.Drawing.Size(141, 13);
            this.calcyclabel.TabIndex = 103;
            this.calcyclabel.Text = "To Bottom of Sight Glass (in)";
            // 
            // PRESSURE_high
            // 
            this.PRESSURE_high.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PRESSURE_high.Location = new System.Drawing.Point(40, 19);
            this.PRESSURE_high.MaxLength = 10;
            this.PRESSURE_high.Name = "PRESSURE_high";
            this.PRESSURE_high.Size = new System.Drawing.Size(76, 20);
            this.PRESSURE_high.TabIndex = 0;
            this.PRESSURE_high.TextChanged += new System.EventHandler(this.PRESSURE_high_TextChanged);
            // 
            // OFFS
            // 
            this.OFFS.Location = new System.Drawing.Point(176, 146);
            this.OFFS.MaxLength = 10;
            this.OFFS.Name = "OFFS";
            this.OFFS.Size = new System.Drawing.Size(60, 20);
            this.OFFS.TabIndex = 4;
            this.OFFS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.OFFS.TextChanged += new System.EventHandler(this.OFFS_TextChanged);
            // 
            // PRESSURE_low
            // 
            this.PRESSURE_low.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PRESSURE_low.Location = new System.Drawing.Point(150, 22);
            this.PRESSURE_low.MaxLength = 10;
            this.PRESSURE_low.Name = "PRESSURE_low";
            this.PRESSURE_low.Size = new System.Drawing.Size(76, 20);
            this.PRESSURE_low.TabIndex = 1;
            this.PRESSURE_low.TextChanged += new System.EventHandler(this.PRESSURE_low_TextChanged);
            // 
            // sensoroffsetlabel
            // 
            this.sensoroffsetlabel.AutoSize = true;
            this.sensoroffsetlabel.Location = new System.Drawing.Point(13, 150);
            this.sensoroffsetlabel.Name = "sensoroffsetlabel";
            this.sensoroffsetlabel.Size = new System.Drawing.Size(130, 13);
            this.sensoroffsetlabel.TabIndex = 118;
            this.sensoroffsetlabel.Text = "Sensor Physical Offset (in)";
            // 
            // lowlabel
            // 
            this.lowlabel.AutoSize = true;
            this.lowlabel.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lowlabel.Location = new System.Drawing.Point(122, 26);
            this.lowlabel.Name = "lowlabel";
            this.lowlabel.Size = new System.Drawing.Size(26, 13);
            this.lowlabel.TabIndex = 120;
            this.lowlabel.Text = "Low";
            // 
            // highlabel
            // 
            this.highlabel.AutoSize = true;
            this.highlabel.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.highlabel.Location = new System.Drawing.Point(6, 23);
            this.highlabel.Name = "highlabel";
            this.highlabel.Size = new System.Drawing.Size(28, 13);
            this.highlabel.TabIndex = 121;
            this.highlabel.Text = "High";
            // 
            // HIGHTEMP
            // 
            this.HIGHTEMP.Enabled = false;
            this.HIGHTEMP.Location = new System.Drawing.Point(176, 120);
            this.HIGHTEMP.MaxLength = 10;
            this.HIGHTEMP.Name = "HIGHTEMP";
            this.HIGHTEMP.Size = new System.Drawing.Size(60, 20);
            this.HIGHTEMP.TabIndex = 3;
            this.HIGHTEMP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.HIGHTEMP.TextChanged += new System.EventHandler(this.HIGHTEMP_TextChanged);
            // 
            // enableHighTemp
            // 
            this.enableHighTemp.AutoSize = true;
            this.enableHighTemp.Location = new System.Drawing.Point(13, 122);
            this.enableHighTemp.Name = "enableHighTemp";
            this.enableHighTemp.Size = new System.Drawing.Size(137, 17);
            this.enableHighTemp.TabIndex = 2;
            this.enableHighTemp.Text = "High Temp. Shutoff (°F)";
            this.enableHighTemp.UseVisualStyleBackColor = true;
            this.enableHighTemp.CheckedChanged += new System.EventHandler(this.enableHighTemp_CheckedChanged);
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.applyButton.Enabled = false;
            this.applyButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.applyButton.Location = new System.Drawing.Point(132, 710);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(112, 23);
            this.applyButton.TabIndex = 11;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(12, 710);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(112, 23);
            this.btnRefresh.TabIndex = 10;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // mintanklevellabel
            // 
            this.mintanklevellabel.AutoSize = true;
            this.mintanklevellabel.Location = new System.Drawing.Point(13, 176);
            this.mintanklevellabel.Name = "mintanklevellabel";
            this.mintanklevellabel.Size = new System.Drawing.Size(119, 13);
            this.mintanklevellabel.TabIndex = 132;
            this.mintanklevellabel.Text = "Minimum Fluid Level (in)";
            // 
            // MINLEVEL
            // 
            this.MINLEVEL.Location = new System.Drawing.Point(176, 172);
            this.MINLEVEL.MaxLength = 10;
            this.MINLEVEL.Name = "MINLEVEL";
            this.MINLEVEL.Size = new System.Drawing.Size(60, 20);
            this.MINLEVEL.TabIndex = 5;
            this.MINLEVEL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MINLEVEL.TextChanged += new System.EventHandler(this.MINLEVEL_TextChanged);
            // 
            // tbFlcMinChange
            // 
            this.tbFlcMinChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFlcMinChange.Location = new System.Drawing.Point(164, 20);
            this.tbFlcMinChange.MaxLength = 10;
            this.tbFlcMinChange.Name = "tbFlcMinChange";
            this.tbFlcMinChange.Size = new System.Drawing.Size(60, 20);
            this.tbFlcMinChange.TabIndex = 0;
            this.tbFlcMinChange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbFlcMinChange.TextChanged += new System.EventHandler(this.tbFlcMinChange_TextChanged);
            // 
            // flcMinChangeLabel
            // 
            this.flcMinChangeLabel.AutoSize = true;
            this.flcMinChangeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flcMinChangeLabel.Location = new System.Drawing.Point(6, 24);
            this.flcMinChangeLabel.Name = "flcMinChangeLabel";
            this.flcMinChangeLabel.Size = new System.Drawing.Size(110, 13);
            this.flcMinChangeLabel.TabIndex = 135;
            this.flcMinChangeLabel.Text = "Min Level Change (in)";
            // 
            // tbFlcInterval
            // 
            this.tbFlcInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFlcInterval.Location = new System.Drawing.Point(164, 46);
            this.tbFlcInterval.MaxLength = 10;
            this.tbFlcInterval.Name = "tbFlcInterval";
            this.tbFlcInterval.Size = new System.Drawing.Size(60, 20);
            this.tbFlcInterval.TabIndex = 1;
            this.tbFlcInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbFlcInterval.TextChanged += new System.EventHandler(this.tbFlcInterval_TextChanged);
            // 
            // flcIntervalLabel
            // 
            this.flcIntervalLabel.AutoSize = true;
            this.flcIntervalLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flcIntervalLabel.Location = new System.Drawing.Point(6, 50);
            this.flcIntervalLabel.Name = "flcIntervalLabel";
            this.flcIntervalLabel.Size = new System.Drawing.Size(126, 13);
            this.flcIntervalLabel.TabIndex = 137;
            this.flcIntervalLabel.Text = "Pumping Time Interval (s)";
            // 
            // gbTemperature
            // 
            this.gbTemperature.Controls.Add(this.rbTempMbRegister);
            this.gbTemperature.Controls.Add(this.rbTempSensor);
            this.gbTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbTemperature.Location = new System.Drawing.Point(12, 68);
            this.gbTemperature.Name = "gbTemperature";
            this.gbTemperature.Size = new System.Drawing.Size(230, 46);
            this.gbTemperature.TabIndex = 1;
            this.gbTemperature.TabStop = false;
            this.gbTemperature.Text = "Temperature Source";
            // 
            // rbTempMbRegister
            // 
            this.rbTempMbRegister.AutoSize = true;
            this.rbTempMbRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTempMbRegister.Location = new System.Drawing.Point(106, 19);
            this.rbTempMbRegister.Name = "rbTempMbRegister";
            this.rbTempMbRegister.Size = new System.Drawing.Size(105, 17);
            this.rbTempMbRegister.TabIndex = 1;
            this.rbTempMbRegister.TabStop = true;
            this.rbTempMbRegister.Text = "Modbus Register";
            this.rbTempMbRegister.UseVisualStyleBackColor = true;
            // 
            // rbTempSensor
            // 
            this.rbTempSensor.AutoSize = true;
            this.rbTempSensor.Checked = true;
            this.rbTempSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbTempSensor.Location = new System.Drawing.Point(23, 19);
            this.rbTempSensor.Name = "rbTempSensor";
            this.rbTempSensor.Size = new System.Drawing.Size(58, 17);
            this.rbTempSensor.TabIndex = 0;
            this.rbTempSensor.TabStop = true;
            this.rbTempSensor.Text = "Sensor";
            this.rbTempSensor.UseVisualStyleBackColor = true;
            this.rbTempSensor.CheckedChanged += new System.EventHandler(this.rbTempSensor_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.highlabel);
            this.groupBox1.Controls.Add(this.PRESSURE_low);
            this.groupBox1.Controls.Add(this.lowlabel);
            this.groupBox1.Controls.Add(this.PRESSURE_high);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Pressure Range (inches H2O)";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status,
            this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 743);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(255, 22);
            this.statusStrip1.TabIndex = 143;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // status
            // 
            this.status.ActiveLinkColor = System.Drawing.Color.Red;
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(0, 17);
            // 
            // statusLabel
            // 
            this.statusLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // gbSightTube
            // 
            this.gbSightTube.Controls.Add(this.tbSightTubeBottom);
            this.gbSightTube.Controls.Add(this.calcyclabel);
            this.gbSightTube.Controls.Add(this.calsightubelabel);
            this.gbSightTube.Controls.Add(this.TDIAM);
            this.gbSightTube.Controls.Add(this.calintlabel);
            this.gbSightTube.Controls.Add(this.tbSightTubeTop);
            this.gbSightTube.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSightTube.Location = new System.Drawing.Point(12, 198);
            this.gbSightTube.Name = "gbSightTube";
            this.gbSightTube.Size = new System.Drawing.Size(230, 105);
            this.gbSightTube.TabIndex = 6;
            this.gbSightTube.TabStop = false;
            this.gbSightTube.Text = "Sight Tube";
            // 
            // gbFluidLevelChange
            // 
            this.gbFluidLevelChange.Controls.Add(this.tbFlcMinChange);
            this.gbFluidLevelChange.Controls.Add(this.flcMinChangeLabel);
            this.gbFluidLevelChange.Controls.Add(this.flcIntervalLabel);
            this.gbFluidLevelChange.Controls.Add(this.tbFlcInterval);
            this.gbFluidLevelChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFluidLevelChange.Location = new System.Drawing.Point(12, 309);
            this.gbFluidLevelChange.Name = "gbFluidLevelChange";
            this.gbFluidLevelChange.Size = new System.Drawing.Size(230, 78);
            this.gbFluidLevelChange.TabIndex = 7;
            this.gbFluidLevelChange.TabStop = false;
            this.gbFluidLevelChange.Text = "Fluid Level Change (FLC)";
            // 
            // gbManualCalDevice
            // 
            this.gbManualCalDevice.Controls.Add(this.btnCalculator);
            this.gbManualCalDevice.Controls.Add(this.tbPumpConstVoltageAdjust);
            this.gbManualCalDevice.Controls.Add(this.lblPumpConstVoltageAdjust);
            this.gbManualCalDevice.Controls.Add(this.tbMinColumnLevel);
            this.gbManualCalDevice.Controls.Add(this.lblMinColumnLevel);
            this.gbManualCalDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbManualCalDevice.Location = new System.Drawing.Point(13, 393);
            this.gbManualCalDevice.Name = "gbManualCalDevice";
            this.gbManualCalDevice.Size = new System.Drawing.Size(230, 115);
            this.gbManualCalDevice.TabIndex = 9;
            this.gbManualCalDevice.TabStop = false;
            this.gbManualCalDevice.Text = "Manual Calibration Device";
            // 
            // btnCalculator
            // 
            this.btnCalculator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalculator.Location = new System.Drawing.Point(40, 73);
            this.btnCalculator.Name = "btnCalculator";
            this.btnCalculator.Size = new System.Drawing.Size(149, 33);
            this.btnCalculator.TabIndex = 2;
            this.btnCalculator.Text = "Voltage Adjust Calculator";
            this.btnCalculator.UseVisualStyleBackColor = true;
            this.btnCalculator.Click += new System.EventHandler(this.btnCalculator_Click);
            // 
            // tbPumpConstVoltageAdjust
            // 
            this.tbPumpConstVoltageAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPumpConstVoltageAdjust.Location = new System.Drawing.Point(187, 46);
            this.tbPumpConstVoltageAdjust.MaxLength = 10;
            this.tbPumpConstVoltageAdjust.Name = "tbPumpConstVoltageAdjust";
            this.tbPumpConstVoltageAdjust.Size = new System.Drawing.Size(37, 20);
            this.tbPumpConstVoltageAdjust.TabIndex = 1;
            this.tbPumpConstVoltageAdjust.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbPumpConstVoltageAdjust.TextChanged += new System.EventHandler(this.VOLTAGEADJUST_TextChanged);
            // 
            // lblPumpConstVoltageAdjust
            // 
            this.lblPumpConstVoltageAdjust.AutoSize = true;
            this.lblPumpConstVoltageAdjust.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPumpConstVoltageAdjust.Location = new System.Drawing.Point(5, 48);
            this.lblPumpConstVoltageAdjust.Name = "lblPumpConstVoltageAdjust";
            this.lblPumpConstVoltageAdjust.Size = new System.Drawing.Size(167, 13);
            this.lblPumpConstVoltageAdjust.TabIndex = 136;
            this.lblPumpConstVoltageAdjust.Text = "Pump Constant Voltage Adjust (%)";
            // 
            // tbMinColumnLevel
            // 
            this.tbMinColumnLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbMinColumnLevel.Location = new System.Drawing.Point(187, 20);
            this.tbMinColumnLevel.MaxLength = 10;
            this.tbMinColumnLevel.Name = "tbMinColumnLevel";
            this.tbMinColumnLevel.Size = new System.Drawing.Size(37, 20);
            this.tbMinColumnLevel.TabIndex = 0;
            this.tbMinColumnLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbMinColumnLevel.TextChanged += new System.EventHandler(this.MINCOLUMNLEVEL_TextChanged);
            // 
            // lblMinColumnLevel
            // 
            this.lblMinColumnLevel.AutoSize = true;
            this.lblMinColumnLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMinColumnLevel.Location = new System.Drawing.Point(6, 24);
            this.lblMinColumnLevel.Name = "lblMinColumnLevel";
            this.lblMinColumnLevel.Size = new System.Drawing.Size(132, 13);
            this.lblMinColumnLevel.TabIndex = 135;
            this.lblMinColumnLevel.Text = "Minimum Column Level (in)";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbOverFlushTime);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.cbOverFlushUnits);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbSyncFlush);
            this.groupBox2.Controls.Add(this.tbPreFlushTime);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cbPreFlushUnits);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 514);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(230, 155);
            this.groupBox2.TabIndex = 157;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Flush Valve Settings";
            this.groupBox2.TextChanged += new System.EventHandler(this.cbPreFlushUnits_SelectedIndexChanged);
            // 
            // tbOverFlushTime
            // 
            this.tbOverFlushTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbOverFlushTime.Location = new System.Drawing.Point(150, 125);
            this.tbOverFlushTime.MaxLength = 7;
            this.tbOverFlushTime.Name = "tbOverFlushTime";
            this.tbOverFlushTime.Size = new System.Drawing.Size(74, 20);
            this.tbOverFlushTime.TabIndex = 141;
            this.tbOverFlushTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbOverFlushTime.TextChanged += new System.EventHandler(this.tbOverFlushTime_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 140;
            this.label4.Text = "Over-Flush Time";
            // 
            // cbOverFlushUnits
            // 
            this.cbOverFlushUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOverFlushUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOverFlushUnits.FormattingEnabled = true;
            this.cbOverFlushUnits.ItemHeight = 13;
            this.cbOverFlushUnits.Items.AddRange(new object[] {
            "Minutes",
            "Hours"});
            this.cbOverFlushUnits.Location = new System.Drawing.Point(148, 98);
            this.cbOverFlushUnits.MaxDropDownItems = 12;
            this.cbOverFlushUnits.Name = "cbOverFlushUnits";
            this.cbOverFlushUnits.Size = new System.Drawing.Size(76, 21);
            this.cbOverFlushUnits.TabIndex = 143;
            this.cbOverFlushUnits.SelectedIndexChanged += new System.EventHandler(this.cbOverFlushUnits_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(6, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(111, 13);
            this.label5.TabIndex = 142;
            this.label5.Text = "Over-Flush Time Units";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 135;
            this.label1.Text = "Sync-Flush (%)";
            // 
            // tbSyncFlush
            // 
            this.tbSyncFlush.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSyncFlush.Location = new System.Drawing.Point(150, 72);
            this.tbSyncFlush.MaxLength = 7;
            this.tbSyncFlush.Name = "tbSyncFlush";
            this.tbSyncFlush.Size = new System.Drawing.Size(74, 20);
            this.tbSyncFlush.TabIndex = 134;
            this.tbSyncFlush.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbSyncFlush.TextChanged += new System.EventHandler(this.tbSyncFlush_TextChanged);
            // 
            // tbPreFlushTime
            // 
            this.tbPreFlushTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbPreFlushTime.Location = new System.Drawing.Point(150, 46);
            this.tbPreFlushTime.MaxLength = 4;
            this.tbPreFlushTime.Name = "tbPreFlushTime";
            this.tbPreFlushTime.Size = new System.Drawing.Size(74, 20);
            this.tbPreFlushTime.TabIndex = 137;
            this.tbPreFlushTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbPreFlushTime.TextChanged += new System.EventHandler(this.tbPreFlushTime_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 136;
            this.label2.Text = "Pre-Flush Time";
            // 
            // cbPreFlushUnits
            // 
            this.cbPreFlushUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPreFlushUnits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPreFlushUnits.FormattingEnabled = true;
            this.cbPreFlushUnits.ItemHeight = 13;
            this.cbPreFlushUnits.Items.AddRange(new object[] {
            "Minutes",
            "Hours"});
            this.cbPreFlushUnits.Location = new System.Drawing.Point(148, 19);
            this.cbPreFlushUnits.MaxDropDownItems = 12;
            this.cbPreFlushUnits.Name = "cbPreFlushUnits";
            this.cbPreFlushUnits.Size = new System.Drawing.Size(76, 21);
            this.cbPreFlushUnits.TabIndex = 139;
            this.cbPreFlushUnits.SelectedIndexChanged += new System.EventHandler(this.cbPreFlushUnits_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 13);
            this.label3.TabIndex = 138;
            this.label3.Text = "Pre-Flush Time Units";
            // 
            // lblTimebase
            // 
            this.lblTimebase.AutoSize = true;
            this.lblTimebase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTimebase.Location = new System.Drawing.Point(18, 679);
            this.lblTimebase.Name = "lblTimebase";
            this.lblTimebase.Size = new System.Drawing.Size(126, 13);
            this.lblTimebase.TabIndex = 158;
            this.lblTimebase.Text = "Master Volume Timebase";
            // 
            // cbTimebase
            // 
            this.cbTimebase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimebase.FormattingEnabled = true;
            this.cbTimebase.Items.AddRange(new object[] {
            "Minutes",
            "Hours",
            "Days"});
            this.cbTimebase.Location = new System.Drawing.Point(153, 675);
            this.cbTimebase.Name = "cbTimebase";
            this.cbTimebase.Size = new System.Drawing.Size(90, 21);
            this.cbTimebase.TabIndex = 159;
            this.cbTimebase.SelectedIndexChanged += new System.EventHandler(this.cbTimebase_SelectedIndexChanged);
            // 
            // frmChemInjV3LiteBCO_settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(255, 765);
            this.Controls.Add(this.cbTimebase);
            this.Controls.Add(this.lblTimebase);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbManualCalDevice);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.gbFluidLevelChange);
            this.Controls.Add(this.gbSightTube);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbTemperature);
            this.Controls.Add(this.MINLEVEL);
            this.Controls.Add(this.mintanklevellabel);
            this.Controls.Add(this.enableHighTemp);
            this.Controls.Add(this.HIGHTEMP);
            this.Controls.Add(this.OFFS);
            this.Controls.Add(this.sensoroffsetlabel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChemInjV3LiteBCO_settings";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "System Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjSettings_FormClosing);
            this.gbTemperature.ResumeLayout(false);
            this.gbTemperature.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbSightTube.ResumeLayout(false);
            this.gbSightTube.PerformLayout();
            this.gbFluidLevelChange.ResumeLayout(false);
            this.gbFluidLevelChange.PerformLayout();
            this.gbManualCalDevice.ResumeLayout(false);
            this.gbManualCalDevice.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label calintlabel;
        private System.Windows.Forms.Label calsightubelabel;
        private System.Windows.Forms.Label calcyclabel;
        private System.Windows.Forms.Label sensoroffsetlabel;
        private System.Windows.Forms.Label lowlabel;
        private System.Windows.Forms.Label highlabel;
        protected internal System.Windows.Forms.TextBox tbSightTubeTop;
        protected internal System.Windows.Forms.ComboBox TDIAM;
        protected internal System.Windows.Forms.TextBox tbSightTubeBottom;
        protected internal System.Windows.Forms.TextBox OFFS;
        protected internal System.Windows.Forms.TextBox HIGHTEMP;
        protected internal System.Windows.Forms.CheckBox enableHighTemp;
        private System.Windows.Forms.Label mintanklevellabel;
        protected internal System.Windows.Forms.TextBox MINLEVEL;
        protected internal System.Windows.Forms.TextBox tbFlcMinChange;
        private System.Windows.Forms.Label flcMinChangeLabel;
        protected internal System.Windows.Forms.TextBox tbFlcInterval;
        private System.Windows.Forms.Label flcIntervalLabel;
        private System.Windows.Forms.GroupBox gbTemperature;
        public System.Windows.Forms.RadioButton rbTempMbRegister;
        public System.Windows.Forms.RadioButton rbTempSensor;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status;
        protected internal System.Windows.Forms.ToolStripStatusLabel statusLabel;
        public System.Windows.Forms.TextBox PRESSURE_high;
        public System.Windows.Forms.TextBox PRESSURE_low;
        private System.Windows.Forms.GroupBox gbSightTube;
        private System.Windows.Forms.GroupBox gbFluidLevelChange;
        public System.Windows.Forms.Button applyButton;
        public System.Windows.Forms.Button btnRefresh;
        protected internal System.Windows.Forms.TextBox tbMinColumnLevel;
        private System.Windows.Forms.Label lblMinColumnLevel;
        public System.Windows.Forms.GroupBox gbManualCalDevice;
        protected internal System.Windows.Forms.TextBox tbPumpConstVoltageAdjust;
        private System.Windows.Forms.Label lblPumpConstVoltageAdjust;
        public System.Windows.Forms.Button btnCalculator;
        public System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        protected internal System.Windows.Forms.TextBox tbSyncFlush;
        protected internal System.Windows.Forms.TextBox tbPreFlushTime;
        private System.Windows.Forms.Label label2;
        protected internal System.Windows.Forms.ComboBox cbPreFlushUnits;
        private System.Windows.Forms.Label label3;
        protected internal System.Windows.Forms.TextBox tbOverFlushTime;
        private System.Windows.Forms.Label label4;
        protected internal System.Windows.Forms.ComboBox cbOverFlushUnits;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblTimebase;
        protected internal System.Windows.Forms.ComboBox cbTimebase;
    }
}
