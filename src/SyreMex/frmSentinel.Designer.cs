namespace SyreMex
{
    partial class frmSentinel
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.a2menustrip = new System.Windows.Forms.MenuStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAdaptiveReportingSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stateChangeLatchSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalInputDebounceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specificGravityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureForNAMURToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSensorPowerModeHighToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cryptoAP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualSensorPowerControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogSensorCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogSensorZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroBothCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.blUpdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.a2status = new System.Windows.Forms.StatusStrip();
            this.a2statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.a2comBox = new System.Windows.Forms.GroupBox();
            this.a2comSelect = new System.Windows.Forms.Label();
            this.a2comList = new System.Windows.Forms.ComboBox();
            this.a2refreshButton = new System.Windows.Forms.Button();
            this.a2openButton = new System.Windows.Forms.Button();
            this.a2closeButton = new System.Windows.Forms.Button();
            this.offlineButton = new System.Windows.Forms.Button();
            this.a2comStatus = new System.Windows.Forms.TextBox();
            this.a2settingsbox = new System.Windows.Forms.GroupBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.setmodbusidBtn = new System.Windows.Forms.Button();
            this.lblnodename = new System.Windows.Forms.Label();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.setnodename = new System.Windows.Forms.Button();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.radionetworkbox = new System.Windows.Forms.ComboBox();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.radiogroupbox = new System.Windows.Forms.ComboBox();
            this.setradio = new System.Windows.Forms.Button();
            this.lblradiomode = new System.Windows.Forms.Label();
            this.radiomodebox = new System.Windows.Forms.ComboBox();
            this.setradiomode = new System.Windows.Forms.Button();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.setcheckininterval = new System.Windows.Forms.Button();
            this.lblsensorontime = new System.Windows.Forms.Label();
            this.sensoronbox = new System.Windows.Forms.TextBox();
            this.alwaysonsensor = new System.Windows.Forms.CheckBox();
            this.setsensorontime = new System.Windows.Forms.Button();
            this.lblpowermode = new System.Windows.Forms.Label();
            this.sensormodebox = new System.Windows.Forms.ComboBox();
            this.setsensormode = new System.Windows.Forms.Button();
            this.lblstatechange = new System.Windows.Forms.Label();
            this.statechangebox = new System.Windows.Forms.ComboBox();
            this.setstatechange = new System.Windows.Forms.Button();
            this.lblscalingtypeA = new System.Windows.Forms.Label();
            this.scaletypeboxA = new System.Windows.Forms.ComboBox();
            this.setscalevaluesA = new System.Windows.Forms.Button();
            this.lblscalelowA = new System.Windows.Forms.Label();
            this.scalelowboxA = new System.Windows.Forms.TextBox();
            this.lblscalehighA = new System.Windows.Forms.Label();
            this.scalehighboxA = new System.Windows.Forms.TextBox();
            this.gbAlarmThresholds = new System.Windows.Forms.GroupBox();
            this.chkbxAlarmHi = new System.Windows.Forms.CheckBox();
            this.alarmHiVal = new System.Windows.Forms.TextBox();
            this.chkbxAlarmLo = new System.Windows.Forms.CheckBox();
            this.alarmLoVal = new System.Windows.Forms.TextBox();
            this.btnSetAlarmThresholds = new System.Windows.Forms.Button();
            this.gbHartAlarmSettings = new System.Windows.Forms.GroupBox();
            this.chkbxAlarmHi2 = new System.Windows.Forms.CheckBox();
            this.alarmHiVal2 = new System.Windows.Forms.TextBox();
            this.chkbxAlarmLo2 = new System.Windows.Forms.CheckBox();
            this.alarmLoVal2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHartSource = new System.Windows.Forms.Label();
            this.cbHartSource = new System.Windows.Forms.ComboBox();
            this.lblAlarmInterval = new System.Windows.Forms.Label();
            this.cbAlarmInterval = new System.Windows.Forms.ComboBox();
            this.btnSetHartAlarmSettings = new System.Windows.Forms.Button();
            this.kfactorbox = new System.Windows.Forms.GroupBox();
            this.lblkfactor = new System.Windows.Forms.Label();
            this.kfactor = new System.Windows.Forms.TextBox();
            this.setkfactor = new System.Windows.Forms.Button();
            this.cryptoBox = new System.Windows.Forms.GroupBox();
            this.cryptoOn = new System.Windows.Forms.CheckBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.cryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoSet = new System.Windows.Forms.Button();
            this.battlifebox = new System.Windows.Forms.GroupBox();
            this.lblbattlife = new System.Windows.Forms.Label();
            this.lblsensorcurrent = new System.Windows.Forms.Label();
            this.sensorcurrent = new System.Windows.Forms.TextBox();
            this.lblSolarWarning = new System.Windows.Forms.Label();
            this.a2configlist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.a2connect = new System.Windows.Forms.Button();
            this.reportedvaluesbox = new System.Windows.Forms.GroupBox();
            this.a2reportlist = new System.Windows.Forms.ListView();
            this.a2forcecheckin = new System.Windows.Forms.Button();
            this.reportaddr = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.reporteddigitalbox = new System.Windows.Forms.GroupBox();
            this.d2reportlist = new System.Windows.Forms.ListView();
            this.d2forcecheckin = new System.Windows.Forms.Button();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.reportedturbinebox = new System.Windows.Forms.GroupBox();
            this.turbinereportlist = new System.Windows.Forms.ListView();
            this.turbineforcecheckin = new System.Windows.Forms.Button();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.reportedhartbox = new System.Windows.Forms.GroupBox();
            this.hartreportlist = new System.Windows.Forms.ListView();
            this.hartforcecheckin = new System.Windows.Forms.Button();
            this.reportaddress = new System.Windows.Forms.ColumnHeader();
            this.reportfield = new System.Windows.Forms.ColumnHeader();
            this.reportvalue = new System.Windows.Forms.ColumnHeader();
            this.reportedhart2box = new System.Windows.Forms.GroupBox();
            this.hart2reportlist = new System.Windows.Forms.ListView();
            this.hart2forcecheckin = new System.Windows.Forms.Button();
            this.report2address = new System.Windows.Forms.ColumnHeader();
            this.report2field = new System.Windows.Forms.ColumnHeader();
            this.report2value = new System.Windows.Forms.ColumnHeader();
            this.a2menustrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.a2status.SuspendLayout();
            this.a2comBox.SuspendLayout();
            this.a2settingsbox.SuspendLayout();
            this.gbAlarmThresholds.SuspendLayout();
            this.gbHartAlarmSettings.SuspendLayout();
            this.kfactorbox.SuspendLayout();
            this.cryptoBox.SuspendLayout();
            this.battlifebox.SuspendLayout();
            this.reportedvaluesbox.SuspendLayout();
            this.reporteddigitalbox.SuspendLayout();
            this.reportedturbinebox.SuspendLayout();
            this.reportedhartbox.SuspendLayout();
            this.reportedhart2box.SuspendLayout();
            this.SuspendLayout();
            //
            // a2menustrip
            //
            this.a2menustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.settingsToolStripMenuItem, this.toolsToolStripMenuItem, this.updatesToolStripMenuItem, this.helpToolStripMenuItem });
            this.a2menustrip.Name = "a2menustrip";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.saveSettingsToolStripMenuItem, this.loadSettingsFromFileToolStripMenuItem, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Text = "&File";
            //
            // saveSettingsToolStripMenuItem
            //
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            this.saveSettingsToolStripMenuItem.Text = "Save Settings to File";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            //
            // loadSettingsFromFileToolStripMenuItem
            //
            this.loadSettingsFromFileToolStripMenuItem.Name = "loadSettingsFromFileToolStripMenuItem";
            this.loadSettingsFromFileToolStripMenuItem.Text = "Load Settings from File";
            this.loadSettingsFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsFromFileToolStripMenuItem_Click);
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            //
            // settingsToolStripMenuItem
            //
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.editAdaptiveReportingSettingsToolStripMenuItem, this.stateChangeLatchSettingsToolStripMenuItem, this.digitalInputDebounceToolStripMenuItem, this.specificGravityToolStripMenuItem, this.configureForNAMURToolStripMenuItem, this.setSensorPowerModeHighToolStripMenuItem, this.radioStatsToolStripMenuItem, this.cryptoAP });
            this.settingsToolStripMenuItem.Text = "&Settings";
            //
            // editAdaptiveReportingSettingsToolStripMenuItem
            //
            this.editAdaptiveReportingSettingsToolStripMenuItem.Name = "editAdaptiveReportingSettingsToolStripMenuItem";
            this.editAdaptiveReportingSettingsToolStripMenuItem.Text = "Adaptive Reporting Settings";
            this.editAdaptiveReportingSettingsToolStripMenuItem.Click += new System.EventHandler(this.editAdaptiveReportingSettingsToolStripMenuItem_Click);
            //
            // stateChangeLatchSettingsToolStripMenuItem
            //
            this.stateChangeLatchSettingsToolStripMenuItem.Name = "stateChangeLatchSettingsToolStripMenuItem";
            this.stateChangeLatchSettingsToolStripMenuItem.Text = "State Change Latch Settings";
            this.stateChangeLatchSettingsToolStripMenuItem.Click += new System.EventHandler(this.stateChangeLatchSettingsToolStripMenuItem_Click);
            //
            // digitalInputDebounceToolStripMenuItem
            //
            this.digitalInputDebounceToolStripMenuItem.Name = "digitalInputDebounceToolStripMenuItem";
            this.digitalInputDebounceToolStripMenuItem.Text = "Digital Input Debounce";
            this.digitalInputDebounceToolStripMenuItem.Click += new System.EventHandler(this.digitalInputDebounceToolStripMenuItem_Click);
            //
            // specificGravityToolStripMenuItem
            //
            this.specificGravityToolStripMenuItem.Name = "specificGravityToolStripMenuItem";
            this.specificGravityToolStripMenuItem.Text = "Specific Gravity";
            this.specificGravityToolStripMenuItem.Click += new System.EventHandler(this.specificGravityToolStripMenuItem_Click);
            //
            // configureForNAMURToolStripMenuItem
            //
            this.configureForNAMURToolStripMenuItem.Name = "configureForNAMURToolStripMenuItem";
            this.configureForNAMURToolStripMenuItem.Text = "Configure for NAMUR";
            this.configureForNAMURToolStripMenuItem.Click += new System.EventHandler(this.configureForNAMURToolStripMenuItem_Click);
            //
            // setSensorPowerModeHighToolStripMenuItem
            //
            this.setSensorPowerModeHighToolStripMenuItem.Name = "setSensorPowerModeHighToolStripMenuItem";
            this.setSensorPowerModeHighToolStripMenuItem.Text = "Configure for 4-20mA (Sensor Power Mode HIGH)";
            this.setSensorPowerModeHighToolStripMenuItem.Click += new System.EventHandler(this.configureFor420MAToolStripMenuItem_Click);
            //
            // radioStatsToolStripMenuItem
            //
            this.radioStatsToolStripMenuItem.Name = "radioStatsToolStripMenuItem";
            this.radioStatsToolStripMenuItem.Text = "Radio Statistics";
            this.radioStatsToolStripMenuItem.Click += new System.EventHandler(this.radioStatsToolStripMenuItem_Click);
            //
            // cryptoAP
            //
            this.cryptoAP.Name = "cryptoAP";
            this.cryptoAP.Text = "Write-only Encryption Key";
            this.cryptoAP.CheckOnClick = true;
            this.cryptoAP.Visible = false;
            this.cryptoAP.CheckedChanged += new System.EventHandler(this.crypto_hidePWField);
            //
            // toolsToolStripMenuItem
            //
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.debugTerminalToolStripMenuItem, this.openDeviceManagerToolStripMenuItem, this.manualSensorPowerControlToolStripMenuItem, this.analogSensorCalibrationToolStripMenuItem, this.analogSensorZeroToolStripMenuItem, this.zeroCountersToolStripMenuItem, this.zeroVolumeToolStripMenuItem });
            this.toolsToolStripMenuItem.Text = "&Tools";
            //
            // debugTerminalToolStripMenuItem
            //
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            //
            // openDeviceManagerToolStripMenuItem
            //
            this.openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            this.openDeviceManagerToolStripMenuItem.Text = "Open Device Manager";
            this.openDeviceManagerToolStripMenuItem.Click += new System.EventHandler(this.openDeviceManagerToolStripMenuItem_Click);
            //
            // manualSensorPowerControlToolStripMenuItem
            //
            this.manualSensorPowerControlToolStripMenuItem.Name = "manualSensorPowerControlToolStripMenuItem";
            this.manualSensorPowerControlToolStripMenuItem.Text = "Manual Sensor Power Control";
            this.manualSensorPowerControlToolStripMenuItem.Click += new System.EventHandler(this.manualSensorPowerControlToolStripMenuItem_Click);
            //
            // analogSensorCalibrationToolStripMenuItem
            //
            this.analogSensorCalibrationToolStripMenuItem.Name = "analogSensorCalibrationToolStripMenuItem";
            this.analogSensorCalibrationToolStripMenuItem.Text = "Analog Sensor Calibration";
            this.analogSensorCalibrationToolStripMenuItem.Click += new System.EventHandler(this.analogSensorCalibrationToolStripMenuItem_Click);
            //
            // analogSensorZeroToolStripMenuItem
            //
            this.analogSensorZeroToolStripMenuItem.Name = "analogSensorZeroToolStripMenuItem";
            this.analogSensorZeroToolStripMenuItem.Text = "Analog Sensor Zero";
            this.analogSensorZeroToolStripMenuItem.Click += new System.EventHandler(this.analogSensorZeroToolStripMenuItem_Click);
            //
            // zeroCountersToolStripMenuItem
            //
            this.zeroCountersToolStripMenuItem.Name = "zeroCountersToolStripMenuItem";
            this.zeroCountersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.zeroBothCountersToolStripMenuItem, this.zeroCounter1ToolStripMenuItem, this.zeroCounter2ToolStripMenuItem });
            this.zeroCountersToolStripMenuItem.Text = "Zero Counters";
            //
            // zeroBothCountersToolStripMenuItem
            //
            this.zeroBothCountersToolStripMenuItem.Name = "zeroBothCountersToolStripMenuItem";
            this.zeroBothCountersToolStripMenuItem.Text = "Zero Both Counters";
            this.zeroBothCountersToolStripMenuItem.Click += new System.EventHandler(this.zeroBothCountersToolStripMenuItem_Click);
            //
            // zeroCounter1ToolStripMenuItem
            //
            this.zeroCounter1ToolStripMenuItem.Name = "zeroCounter1ToolStripMenuItem";
            this.zeroCounter1ToolStripMenuItem.Text = "Zero Counter 1";
            this.zeroCounter1ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter1ToolStripMenuItem_Click);
            //
            // zeroCounter2ToolStripMenuItem
            //
            this.zeroCounter2ToolStripMenuItem.Name = "zeroCounter2ToolStripMenuItem";
            this.zeroCounter2ToolStripMenuItem.Text = "Zero Counter 2";
            this.zeroCounter2ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter2ToolStripMenuItem_Click);
            //
            // zeroVolumeToolStripMenuItem
            //
            this.zeroVolumeToolStripMenuItem.Name = "zeroVolumeToolStripMenuItem";
            this.zeroVolumeToolStripMenuItem.Text = "Zero Total Volume";
            this.zeroVolumeToolStripMenuItem.Click += new System.EventHandler(this.zeroVolumeToolStripMenuItem_Click);
            //
            // updatesToolStripMenuItem
            //
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.upgradeMainboardFirmwareToolStripMenuItem, this.firmwareDownloadToolStripMenuItem });
            this.updatesToolStripMenuItem.Text = "&Updates";
            //
            // upgradeMainboardFirmwareToolStripMenuItem
            //
            this.upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            this.upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFirmwareToolStripMenuItem_Click);
            //
            // firmwareDownloadToolStripMenuItem
            //
            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            this.firmwareDownloadToolStripMenuItem.Text = "Firmware Download";
            this.firmwareDownloadToolStripMenuItem.Click += new System.EventHandler(this.firmwareDownloadToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.helpToolStripMenuItem1, this.toolStripSeparator1, this.fenleTecWebsiteToolStripMenuItem });
            this.helpToolStripMenuItem.Text = "&Help";
            //
            // helpToolStripMenuItem1
            //
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            //
            // fenleTecWebsiteToolStripMenuItem
            //
            this.fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            this.fenleTecWebsiteToolStripMenuItem.Text = "Website";
            this.fenleTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.status, this.updateAvailable, this.blUpdateAvailable, this.radioWarning });
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            //
            // status
            //
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.status.Size = new System.Drawing.Size(60, 23);
            //
            // updateAvailable
            //
            this.updateAvailable.Name = "updateAvailable";
            this.updateAvailable.ReadOnly = true;
            this.updateAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.updateAvailable.Size = new System.Drawing.Size(200, 23);
            this.updateAvailable.Visible = false;
            this.updateAvailable.ForeColor = System.Drawing.Color.Red;
            this.updateAvailable.Text = "Mainboard firmware update available";
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            //
            // blUpdateAvailable
            //
            this.blUpdateAvailable.Name = "blUpdateAvailable";
            this.blUpdateAvailable.ReadOnly = true;
            this.blUpdateAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.blUpdateAvailable.Size = new System.Drawing.Size(200, 23);
            this.blUpdateAvailable.Visible = false;
            this.blUpdateAvailable.ForeColor = System.Drawing.Color.Red;
            this.blUpdateAvailable.Text = "Bootloader update available";
            this.blUpdateAvailable.Click += new System.EventHandler(this.blUpdateAvailable_Click);
            //
            // radioWarning
            //
            this.radioWarning.Name = "radioWarning";
            this.radioWarning.ReadOnly = true;
            this.radioWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.radioWarning.Size = new System.Drawing.Size(200, 23);
            this.radioWarning.Visible = false;
            this.radioWarning.ForeColor = System.Drawing.Color.Red;
            this.radioWarning.Text = "Radio is in Repeater mode";
            this.radioWarning.Click += new System.EventHandler(this.radioWarning_Click);
            //
            // a2status
            //
            this.a2status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.a2statuslabel });
            this.a2status.Name = "a2status";
            //
            // a2statuslabel
            //
            this.a2statuslabel.Name = "a2statuslabel";
            this.a2statuslabel.Text = "Not Connected";
            this.a2statuslabel.TextChanged += new System.EventHandler(this.a2statuslabel_TextChanged);
            //
            // a2comBox
            //
            this.a2comBox.Location = new System.Drawing.Point(12, 56);
            this.a2comBox.Name = "a2comBox";
            this.a2comBox.Size = new System.Drawing.Size(300, 108);
            this.a2comBox.Text = "Serial Port";
            this.a2comBox.Controls.Add(this.a2comSelect);
            this.a2comBox.Controls.Add(this.a2comList);
            this.a2comBox.Controls.Add(this.a2refreshButton);
            this.a2comBox.Controls.Add(this.a2openButton);
            this.a2comBox.Controls.Add(this.a2closeButton);
            this.a2comBox.Controls.Add(this.offlineButton);
            this.a2comBox.Controls.Add(this.a2comStatus);
            //
            // a2comSelect
            //
            this.a2comSelect.Location = new System.Drawing.Point(10, 24);
            this.a2comSelect.Name = "a2comSelect";
            this.a2comSelect.Size = new System.Drawing.Size(60, 15);
            this.a2comSelect.Text = "COM Port";
            //
            // a2comList
            //
            this.a2comList.Location = new System.Drawing.Point(75, 20);
            this.a2comList.Name = "a2comList";
            this.a2comList.Size = new System.Drawing.Size(110, 21);
            this.a2comList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            //
            // a2refreshButton
            //
            this.a2refreshButton.Location = new System.Drawing.Point(195, 19);
            this.a2refreshButton.Name = "a2refreshButton";
            this.a2refreshButton.Size = new System.Drawing.Size(95, 23);
            this.a2refreshButton.Text = "Refresh";
            this.a2refreshButton.Click += new System.EventHandler(this.a2refreshButton_Click);
            this.a2refreshButton.UseVisualStyleBackColor = true;
            //
            // a2openButton
            //
            this.a2openButton.Location = new System.Drawing.Point(10, 48);
            this.a2openButton.Name = "a2openButton";
            this.a2openButton.Size = new System.Drawing.Size(85, 23);
            this.a2openButton.Text = "Open";
            this.a2openButton.Click += new System.EventHandler(this.a2openButton_Click);
            this.a2openButton.UseVisualStyleBackColor = true;
            //
            // a2closeButton
            //
            this.a2closeButton.Location = new System.Drawing.Point(105, 48);
            this.a2closeButton.Name = "a2closeButton";
            this.a2closeButton.Size = new System.Drawing.Size(85, 23);
            this.a2closeButton.Text = "Close";
            this.a2closeButton.Click += new System.EventHandler(this.a2closeButton_Click);
            this.a2closeButton.UseVisualStyleBackColor = true;
            //
            // offlineButton
            //
            this.offlineButton.Location = new System.Drawing.Point(200, 48);
            this.offlineButton.Name = "offlineButton";
            this.offlineButton.Size = new System.Drawing.Size(90, 23);
            this.offlineButton.Text = "Offline";
            this.offlineButton.Click += new System.EventHandler(this.offlineButton_Click);
            this.offlineButton.UseVisualStyleBackColor = true;
            //
            // a2comStatus
            //
            this.a2comStatus.Location = new System.Drawing.Point(10, 78);
            this.a2comStatus.Name = "a2comStatus";
            this.a2comStatus.Size = new System.Drawing.Size(280, 20);
            this.a2comStatus.ReadOnly = true;
            this.a2comStatus.Text = "No COM Port Open";
            //
            // a2settingsbox
            //
            this.a2settingsbox.Location = new System.Drawing.Point(320, 56);
            this.a2settingsbox.Name = "a2settingsbox";
            this.a2settingsbox.Size = new System.Drawing.Size(370, 310);
            this.a2settingsbox.Text = "Settings";
            this.a2settingsbox.Controls.Add(this.lblmodbusid);
            this.a2settingsbox.Controls.Add(this.modbusidbox);
            this.a2settingsbox.Controls.Add(this.setmodbusidBtn);
            this.a2settingsbox.Controls.Add(this.lblnodename);
            this.a2settingsbox.Controls.Add(this.nodenamebox);
            this.a2settingsbox.Controls.Add(this.setnodename);
            this.a2settingsbox.Controls.Add(this.lblradionetwork);
            this.a2settingsbox.Controls.Add(this.radionetworkbox);
            this.a2settingsbox.Controls.Add(this.lblradiogroup);
            this.a2settingsbox.Controls.Add(this.radiogroupbox);
            this.a2settingsbox.Controls.Add(this.setradio);
            this.a2settingsbox.Controls.Add(this.lblradiomode);
            this.a2settingsbox.Controls.Add(this.radiomodebox);
            this.a2settingsbox.Controls.Add(this.setradiomode);
            this.a2settingsbox.Controls.Add(this.lblcheckin);
            this.a2settingsbox.Controls.Add(this.checkinbox);
            this.a2settingsbox.Controls.Add(this.setcheckininterval);
            this.a2settingsbox.Controls.Add(this.lblsensorontime);
            this.a2settingsbox.Controls.Add(this.sensoronbox);
            this.a2settingsbox.Controls.Add(this.alwaysonsensor);
            this.a2settingsbox.Controls.Add(this.setsensorontime);
            this.a2settingsbox.Controls.Add(this.lblpowermode);
            this.a2settingsbox.Controls.Add(this.sensormodebox);
            this.a2settingsbox.Controls.Add(this.setsensormode);
            this.a2settingsbox.Controls.Add(this.lblstatechange);
            this.a2settingsbox.Controls.Add(this.statechangebox);
            this.a2settingsbox.Controls.Add(this.setstatechange);
            this.a2settingsbox.Controls.Add(this.lblscalingtypeA);
            this.a2settingsbox.Controls.Add(this.scaletypeboxA);
            this.a2settingsbox.Controls.Add(this.setscalevaluesA);
            this.a2settingsbox.Controls.Add(this.lblscalelowA);
            this.a2settingsbox.Controls.Add(this.scalelowboxA);
            this.a2settingsbox.Controls.Add(this.lblscalehighA);
            this.a2settingsbox.Controls.Add(this.scalehighboxA);
            //
            // lblmodbusid
            //
            this.lblmodbusid.Location = new System.Drawing.Point(10, 23);
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Size = new System.Drawing.Size(115, 15);
            this.lblmodbusid.Text = "Modbus ID";
            //
            // modbusidbox
            //
            this.modbusidbox.Location = new System.Drawing.Point(130, 20);
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Size = new System.Drawing.Size(120, 20);
            //
            // setmodbusidBtn
            //
            this.setmodbusidBtn.Location = new System.Drawing.Point(260, 19);
            this.setmodbusidBtn.Name = "setmodbusidBtn";
            this.setmodbusidBtn.Size = new System.Drawing.Size(100, 23);
            this.setmodbusidBtn.Text = "Set";
            this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusidBtn_Click);
            this.setmodbusidBtn.UseVisualStyleBackColor = true;
            //
            // lblnodename
            //
            this.lblnodename.Location = new System.Drawing.Point(10, 49);
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Size = new System.Drawing.Size(115, 15);
            this.lblnodename.Text = "Node Name";
            //
            // nodenamebox
            //
            this.nodenamebox.Location = new System.Drawing.Point(130, 46);
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Size = new System.Drawing.Size(120, 20);
            this.nodenamebox.MaxLength = 10;
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            this.nodenamebox.TextChanged += new System.EventHandler(this.nodenamebox_TextChanged);
            //
            // setnodename
            //
            this.setnodename.Location = new System.Drawing.Point(260, 45);
            this.setnodename.Name = "setnodename";
            this.setnodename.Size = new System.Drawing.Size(100, 23);
            this.setnodename.Text = "Set";
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            this.setnodename.UseVisualStyleBackColor = true;
            //
            // lblradionetwork
            //
            this.lblradionetwork.Location = new System.Drawing.Point(10, 75);
            this.lblradionetwork.Name = "lblradionetwork";
            this.lblradionetwork.Size = new System.Drawing.Size(115, 15);
            this.lblradionetwork.Text = "Radio Network";
            //
            // radionetworkbox
            //
            this.radionetworkbox.Location = new System.Drawing.Point(130, 72);
            this.radionetworkbox.Name = "radionetworkbox";
            this.radionetworkbox.Size = new System.Drawing.Size(120, 21);
            this.radionetworkbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radionetworkbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            //
            // lblradiogroup
            //
            this.lblradiogroup.Location = new System.Drawing.Point(10, 101);
            this.lblradiogroup.Name = "lblradiogroup";
            this.lblradiogroup.Size = new System.Drawing.Size(115, 15);
            this.lblradiogroup.Text = "Radio Group";
            //
            // radiogroupbox
            //
            this.radiogroupbox.Location = new System.Drawing.Point(130, 98);
            this.radiogroupbox.Name = "radiogroupbox";
            this.radiogroupbox.Size = new System.Drawing.Size(120, 21);
            this.radiogroupbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            //
            // setradio
            //
            this.setradio.Location = new System.Drawing.Point(260, 97);
            this.setradio.Name = "setradio";
            this.setradio.Size = new System.Drawing.Size(100, 23);
            this.setradio.Text = "Set";
            this.setradio.Click += new System.EventHandler(this.setradio_Click);
            this.setradio.UseVisualStyleBackColor = true;
            //
            // lblradiomode
            //
            this.lblradiomode.Location = new System.Drawing.Point(10, 127);
            this.lblradiomode.Name = "lblradiomode";
            this.lblradiomode.Size = new System.Drawing.Size(115, 15);
            this.lblradiomode.Text = "Radio Mode";
            //
            // radiomodebox
            //
            this.radiomodebox.Location = new System.Drawing.Point(130, 124);
            this.radiomodebox.Name = "radiomodebox";
            this.radiomodebox.Size = new System.Drawing.Size(120, 21);
            this.radiomodebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiomodebox.TextChanged += new System.EventHandler(this.updateBatteryLife);
            //
            // setradiomode
            //
            this.setradiomode.Location = new System.Drawing.Point(260, 123);
            this.setradiomode.Name = "setradiomode";
            this.setradiomode.Size = new System.Drawing.Size(100, 23);
            this.setradiomode.Text = "Set";
            this.setradiomode.Click += new System.EventHandler(this.setradiomode_Click);
            this.setradiomode.UseVisualStyleBackColor = true;
            //
            // lblcheckin
            //
            this.lblcheckin.Location = new System.Drawing.Point(10, 153);
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Size = new System.Drawing.Size(115, 15);
            this.lblcheckin.Text = "Checkin Interval";
            //
            // checkinbox
            //
            this.checkinbox.Location = new System.Drawing.Point(130, 150);
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Size = new System.Drawing.Size(120, 21);
            this.checkinbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.checkinbox.Items.AddRange(new object[] { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" });
            this.checkinbox.TextChanged += new System.EventHandler(this.updateBatteryLife);
            //
            // setcheckininterval
            //
            this.setcheckininterval.Location = new System.Drawing.Point(260, 149);
            this.setcheckininterval.Name = "setcheckininterval";
            this.setcheckininterval.Size = new System.Drawing.Size(100, 23);
            this.setcheckininterval.Text = "Set";
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckin_Click);
            this.setcheckininterval.UseVisualStyleBackColor = true;
            //
            // lblsensorontime
            //
            this.lblsensorontime.Location = new System.Drawing.Point(10, 179);
            this.lblsensorontime.Name = "lblsensorontime";
            this.lblsensorontime.Size = new System.Drawing.Size(115, 15);
            this.lblsensorontime.Text = "Sensor On Time (s)";
            //
            // sensoronbox
            //
            this.sensoronbox.Location = new System.Drawing.Point(130, 176);
            this.sensoronbox.Name = "sensoronbox";
            this.sensoronbox.Size = new System.Drawing.Size(50, 20);
            this.sensoronbox.TextChanged += new System.EventHandler(this.updateBatteryLife);
            //
            // alwaysonsensor
            //
            this.alwaysonsensor.Location = new System.Drawing.Point(185, 177);
            this.alwaysonsensor.Name = "alwaysonsensor";
            this.alwaysonsensor.Size = new System.Drawing.Size(75, 17);
            this.alwaysonsensor.Text = "Always On";
            this.alwaysonsensor.AutoSize = true;
            this.alwaysonsensor.UseVisualStyleBackColor = true;
            this.alwaysonsensor.CheckedChanged += new System.EventHandler(this.alwaysonsensor_CheckedChanged);
            this.alwaysonsensor.CheckedChanged += new System.EventHandler(this.updateBatteryLife);
            //
            // setsensorontime
            //
            this.setsensorontime.Location = new System.Drawing.Point(260, 175);
            this.setsensorontime.Name = "setsensorontime";
            this.setsensorontime.Size = new System.Drawing.Size(100, 23);
            this.setsensorontime.Text = "Set";
            this.setsensorontime.Click += new System.EventHandler(this.setsensorontime_Click);
            this.setsensorontime.UseVisualStyleBackColor = true;
            //
            // lblpowermode
            //
            this.lblpowermode.Location = new System.Drawing.Point(10, 205);
            this.lblpowermode.Name = "lblpowermode";
            this.lblpowermode.Size = new System.Drawing.Size(115, 15);
            this.lblpowermode.Text = "Sensor Power Mode";
            //
            // sensormodebox
            //
            this.sensormodebox.Location = new System.Drawing.Point(130, 202);
            this.sensormodebox.Name = "sensormodebox";
            this.sensormodebox.Size = new System.Drawing.Size(120, 21);
            this.sensormodebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sensormodebox.Items.AddRange(new object[] { "HIGH", "LOW" });
            this.sensormodebox.TextChanged += new System.EventHandler(this.updateBatteryLife);
            //
            // setsensormode
            //
            this.setsensormode.Location = new System.Drawing.Point(260, 201);
            this.setsensormode.Name = "setsensormode";
            this.setsensormode.Size = new System.Drawing.Size(100, 23);
            this.setsensormode.Text = "Set";
            this.setsensormode.Click += new System.EventHandler(this.setsensormode_Click);
            this.setsensormode.UseVisualStyleBackColor = true;
            //
            // lblstatechange
            //
            this.lblstatechange.Location = new System.Drawing.Point(10, 231);
            this.lblstatechange.Name = "lblstatechange";
            this.lblstatechange.Size = new System.Drawing.Size(115, 15);
            this.lblstatechange.Text = "State Change Checkin";
            //
            // statechangebox
            //
            this.statechangebox.Location = new System.Drawing.Point(130, 228);
            this.statechangebox.Name = "statechangebox";
            this.statechangebox.Size = new System.Drawing.Size(120, 21);
            this.statechangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statechangebox.Items.AddRange(new object[] { "On", "Off" });
            //
            // setstatechange
            //
            this.setstatechange.Location = new System.Drawing.Point(260, 227);
            this.setstatechange.Name = "setstatechange";
            this.setstatechange.Size = new System.Drawing.Size(100, 23);
            this.setstatechange.Text = "Set";
            this.setstatechange.Click += new System.EventHandler(this.setstatechange_Click);
            this.setstatechange.UseVisualStyleBackColor = true;
            //
            // lblscalingtypeA
            //
            this.lblscalingtypeA.Location = new System.Drawing.Point(10, 257);
            this.lblscalingtypeA.Name = "lblscalingtypeA";
            this.lblscalingtypeA.Size = new System.Drawing.Size(115, 15);
            this.lblscalingtypeA.Text = "Scaling Type";
            //
            // scaletypeboxA
            //
            this.scaletypeboxA.Location = new System.Drawing.Point(130, 254);
            this.scaletypeboxA.Name = "scaletypeboxA";
            this.scaletypeboxA.Size = new System.Drawing.Size(120, 21);
            this.scaletypeboxA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            //
            // setscalevaluesA
            //
            this.setscalevaluesA.Location = new System.Drawing.Point(260, 253);
            this.setscalevaluesA.Name = "setscalevaluesA";
            this.setscalevaluesA.Size = new System.Drawing.Size(100, 23);
            this.setscalevaluesA.Text = "Set";
            this.setscalevaluesA.Click += new System.EventHandler(this.setscalevaluesA_Click);
            this.setscalevaluesA.UseVisualStyleBackColor = true;
            //
            // lblscalelowA
            //
            this.lblscalelowA.Location = new System.Drawing.Point(10, 283);
            this.lblscalelowA.Name = "lblscalelowA";
            this.lblscalelowA.Size = new System.Drawing.Size(115, 15);
            this.lblscalelowA.Text = "Scale Low";
            //
            // scalelowboxA
            //
            this.scalelowboxA.Location = new System.Drawing.Point(130, 280);
            this.scalelowboxA.Name = "scalelowboxA";
            this.scalelowboxA.Size = new System.Drawing.Size(50, 20);
            //
            // lblscalehighA
            //
            this.lblscalehighA.Location = new System.Drawing.Point(185, 283);
            this.lblscalehighA.Name = "lblscalehighA";
            this.lblscalehighA.Size = new System.Drawing.Size(30, 15);
            this.lblscalehighA.Text = "High";
            //
            // scalehighboxA
            //
            this.scalehighboxA.Location = new System.Drawing.Point(215, 280);
            this.scalehighboxA.Name = "scalehighboxA";
            this.scalehighboxA.Size = new System.Drawing.Size(45, 20);
            //
            // gbAlarmThresholds
            //
            this.gbAlarmThresholds.Location = new System.Drawing.Point(320, 370);
            this.gbAlarmThresholds.Name = "gbAlarmThresholds";
            this.gbAlarmThresholds.Size = new System.Drawing.Size(370, 78);
            this.gbAlarmThresholds.Text = "Alarm Thresholds";
            this.gbAlarmThresholds.Controls.Add(this.chkbxAlarmHi);
            this.gbAlarmThresholds.Controls.Add(this.alarmHiVal);
            this.gbAlarmThresholds.Controls.Add(this.chkbxAlarmLo);
            this.gbAlarmThresholds.Controls.Add(this.alarmLoVal);
            this.gbAlarmThresholds.Controls.Add(this.btnSetAlarmThresholds);
            //
            // chkbxAlarmHi
            //
            this.chkbxAlarmHi.Location = new System.Drawing.Point(10, 22);
            this.chkbxAlarmHi.Name = "chkbxAlarmHi";
            this.chkbxAlarmHi.Size = new System.Drawing.Size(110, 17);
            this.chkbxAlarmHi.Text = "High Alarm";
            this.chkbxAlarmHi.AutoSize = true;
            this.chkbxAlarmHi.UseVisualStyleBackColor = true;
            this.chkbxAlarmHi.CheckedChanged += new System.EventHandler(this.alarmHi_CheckedChanged);
            //
            // alarmHiVal
            //
            this.alarmHiVal.Location = new System.Drawing.Point(130, 20);
            this.alarmHiVal.Name = "alarmHiVal";
            this.alarmHiVal.Size = new System.Drawing.Size(120, 20);
            this.alarmHiVal.Enabled = false;
            this.alarmHiVal.Text = "Disabled";
            //
            // chkbxAlarmLo
            //
            this.chkbxAlarmLo.Location = new System.Drawing.Point(10, 50);
            this.chkbxAlarmLo.Name = "chkbxAlarmLo";
            this.chkbxAlarmLo.Size = new System.Drawing.Size(110, 17);
            this.chkbxAlarmLo.Text = "Low Alarm";
            this.chkbxAlarmLo.AutoSize = true;
            this.chkbxAlarmLo.UseVisualStyleBackColor = true;
            this.chkbxAlarmLo.CheckedChanged += new System.EventHandler(this.alarmLo_CheckedChanged);
            //
            // alarmLoVal
            //
            this.alarmLoVal.Location = new System.Drawing.Point(130, 48);
            this.alarmLoVal.Name = "alarmLoVal";
            this.alarmLoVal.Size = new System.Drawing.Size(120, 20);
            this.alarmLoVal.Enabled = false;
            this.alarmLoVal.Text = "Disabled";
            //
            // btnSetAlarmThresholds
            //
            this.btnSetAlarmThresholds.Location = new System.Drawing.Point(260, 47);
            this.btnSetAlarmThresholds.Name = "btnSetAlarmThresholds";
            this.btnSetAlarmThresholds.Size = new System.Drawing.Size(100, 23);
            this.btnSetAlarmThresholds.Text = "Set";
            this.btnSetAlarmThresholds.Click += new System.EventHandler(this.btnSetAlarmThresholds_Click);
            this.btnSetAlarmThresholds.UseVisualStyleBackColor = true;
            //
            // gbHartAlarmSettings
            //
            this.gbHartAlarmSettings.Location = new System.Drawing.Point(320, 370);
            this.gbHartAlarmSettings.Name = "gbHartAlarmSettings";
            this.gbHartAlarmSettings.Size = new System.Drawing.Size(370, 130);
            this.gbHartAlarmSettings.Text = "HART Alarm Settings";
            this.gbHartAlarmSettings.Controls.Add(this.chkbxAlarmHi2);
            this.gbHartAlarmSettings.Controls.Add(this.alarmHiVal2);
            this.gbHartAlarmSettings.Controls.Add(this.chkbxAlarmLo2);
            this.gbHartAlarmSettings.Controls.Add(this.alarmLoVal2);
            this.gbHartAlarmSettings.Controls.Add(this.label1);
            this.gbHartAlarmSettings.Controls.Add(this.lblHartSource);
            this.gbHartAlarmSettings.Controls.Add(this.cbHartSource);
            this.gbHartAlarmSettings.Controls.Add(this.lblAlarmInterval);
            this.gbHartAlarmSettings.Controls.Add(this.cbAlarmInterval);
            this.gbHartAlarmSettings.Controls.Add(this.btnSetHartAlarmSettings);
            //
            // chkbxAlarmHi2
            //
            this.chkbxAlarmHi2.Location = new System.Drawing.Point(10, 22);
            this.chkbxAlarmHi2.Name = "chkbxAlarmHi2";
            this.chkbxAlarmHi2.Size = new System.Drawing.Size(110, 17);
            this.chkbxAlarmHi2.Text = "High Alarm";
            this.chkbxAlarmHi2.AutoSize = true;
            this.chkbxAlarmHi2.UseVisualStyleBackColor = true;
            this.chkbxAlarmHi2.CheckedChanged += new System.EventHandler(this.chkbxAlarmHi2_CheckedChanged);
            //
            // alarmHiVal2
            //
            this.alarmHiVal2.Location = new System.Drawing.Point(130, 20);
            this.alarmHiVal2.Name = "alarmHiVal2";
            this.alarmHiVal2.Size = new System.Drawing.Size(120, 20);
            this.alarmHiVal2.Enabled = false;
            this.alarmHiVal2.Text = "Disabled";
            //
            // chkbxAlarmLo2
            //
            this.chkbxAlarmLo2.Location = new System.Drawing.Point(10, 50);
            this.chkbxAlarmLo2.Name = "chkbxAlarmLo2";
            this.chkbxAlarmLo2.Size = new System.Drawing.Size(110, 17);
            this.chkbxAlarmLo2.Text = "Low Alarm";
            this.chkbxAlarmLo2.AutoSize = true;
            this.chkbxAlarmLo2.UseVisualStyleBackColor = true;
            this.chkbxAlarmLo2.CheckedChanged += new System.EventHandler(this.chkbxAlarmLo2_CheckedChanged);
            //
            // alarmLoVal2
            //
            this.alarmLoVal2.Location = new System.Drawing.Point(130, 48);
            this.alarmLoVal2.Name = "alarmLoVal2";
            this.alarmLoVal2.Size = new System.Drawing.Size(120, 20);
            this.alarmLoVal2.Enabled = false;
            this.alarmLoVal2.Text = "Disabled";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(255, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 15);
            this.label1.Text = "(source units)";
            //
            // lblHartSource
            //
            this.lblHartSource.Location = new System.Drawing.Point(10, 77);
            this.lblHartSource.Name = "lblHartSource";
            this.lblHartSource.Size = new System.Drawing.Size(115, 15);
            this.lblHartSource.Text = "Alarm Source";
            //
            // cbHartSource
            //
            this.cbHartSource.Location = new System.Drawing.Point(130, 74);
            this.cbHartSource.Name = "cbHartSource";
            this.cbHartSource.Size = new System.Drawing.Size(120, 21);
            this.cbHartSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHartSource.Items.AddRange(new object[] { "PV", "SV", "TV", "QV" });
            //
            // lblAlarmInterval
            //
            this.lblAlarmInterval.Location = new System.Drawing.Point(10, 103);
            this.lblAlarmInterval.Name = "lblAlarmInterval";
            this.lblAlarmInterval.Size = new System.Drawing.Size(115, 15);
            this.lblAlarmInterval.Text = "Alarm Interval";
            //
            // cbAlarmInterval
            //
            this.cbAlarmInterval.Location = new System.Drawing.Point(130, 100);
            this.cbAlarmInterval.Name = "cbAlarmInterval";
            this.cbAlarmInterval.Size = new System.Drawing.Size(120, 21);
            this.cbAlarmInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlarmInterval.Items.AddRange(new object[] { "Checkin Interval", "5 seconds", "15 seconds" });
            //
            // btnSetHartAlarmSettings
            //
            this.btnSetHartAlarmSettings.Location = new System.Drawing.Point(260, 99);
            this.btnSetHartAlarmSettings.Name = "btnSetHartAlarmSettings";
            this.btnSetHartAlarmSettings.Size = new System.Drawing.Size(100, 23);
            this.btnSetHartAlarmSettings.Text = "Set";
            this.btnSetHartAlarmSettings.Click += new System.EventHandler(this.btnSetHartAlarmSettings_Click);
            this.btnSetHartAlarmSettings.UseVisualStyleBackColor = true;
            //
            // kfactorbox
            //
            this.kfactorbox.Location = new System.Drawing.Point(320, 370);
            this.kfactorbox.Name = "kfactorbox";
            this.kfactorbox.Size = new System.Drawing.Size(370, 52);
            this.kfactorbox.Text = "Turbine Meter";
            this.kfactorbox.Controls.Add(this.lblkfactor);
            this.kfactorbox.Controls.Add(this.kfactor);
            this.kfactorbox.Controls.Add(this.setkfactor);
            //
            // lblkfactor
            //
            this.lblkfactor.Location = new System.Drawing.Point(10, 23);
            this.lblkfactor.Name = "lblkfactor";
            this.lblkfactor.Size = new System.Drawing.Size(115, 15);
            this.lblkfactor.Text = "K Factor";
            //
            // kfactor
            //
            this.kfactor.Location = new System.Drawing.Point(130, 20);
            this.kfactor.Name = "kfactor";
            this.kfactor.Size = new System.Drawing.Size(120, 20);
            //
            // setkfactor
            //
            this.setkfactor.Location = new System.Drawing.Point(260, 19);
            this.setkfactor.Name = "setkfactor";
            this.setkfactor.Size = new System.Drawing.Size(100, 23);
            this.setkfactor.Text = "Set";
            this.setkfactor.Click += new System.EventHandler(this.setkfactor_Click);
            this.setkfactor.UseVisualStyleBackColor = true;
            //
            // cryptoBox
            //
            this.cryptoBox.Location = new System.Drawing.Point(320, 504);
            this.cryptoBox.Name = "cryptoBox";
            this.cryptoBox.Size = new System.Drawing.Size(370, 72);
            this.cryptoBox.Text = "Set Corporate ID";
            this.cryptoBox.Controls.Add(this.cryptoOn);
            this.cryptoBox.Controls.Add(this.cryptoHelp);
            this.cryptoBox.Controls.Add(this.cryptoDesc);
            this.cryptoBox.Controls.Add(this.cryptoKey);
            this.cryptoBox.Controls.Add(this.cryptoSet);
            //
            // cryptoOn
            //
            this.cryptoOn.Location = new System.Drawing.Point(10, 20);
            this.cryptoOn.Name = "cryptoOn";
            this.cryptoOn.Size = new System.Drawing.Size(90, 17);
            this.cryptoOn.Text = "Encryption";
            this.cryptoOn.AutoSize = true;
            this.cryptoOn.UseVisualStyleBackColor = true;
            this.cryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            //
            // cryptoHelp
            //
            this.cryptoHelp.Location = new System.Drawing.Point(110, 21);
            this.cryptoHelp.Name = "cryptoHelp";
            this.cryptoHelp.Size = new System.Drawing.Size(20, 15);
            this.cryptoHelp.Text = "?";
            this.cryptoHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cryptoHelp.ForeColor = System.Drawing.Color.Blue;
            this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
            //
            // cryptoDesc
            //
            this.cryptoDesc.Location = new System.Drawing.Point(10, 46);
            this.cryptoDesc.Name = "cryptoDesc";
            this.cryptoDesc.Size = new System.Drawing.Size(115, 15);
            this.cryptoDesc.Text = "Corporate ID:";
            //
            // cryptoKey
            //
            this.cryptoKey.Location = new System.Drawing.Point(130, 43);
            this.cryptoKey.Name = "cryptoKey";
            this.cryptoKey.Size = new System.Drawing.Size(120, 20);
            this.cryptoKey.TextChanged += new System.EventHandler(this.crypto_hidePWField);
            //
            // cryptoSet
            //
            this.cryptoSet.Location = new System.Drawing.Point(260, 42);
            this.cryptoSet.Name = "cryptoSet";
            this.cryptoSet.Size = new System.Drawing.Size(100, 23);
            this.cryptoSet.Text = "Set";
            this.cryptoSet.Click += new System.EventHandler(this.cryptoSet_Click);
            this.cryptoSet.UseVisualStyleBackColor = true;
            //
            // battlifebox
            //
            this.battlifebox.Location = new System.Drawing.Point(700, 56);
            this.battlifebox.Name = "battlifebox";
            this.battlifebox.Size = new System.Drawing.Size(290, 120);
            this.battlifebox.Text = "Estimated Battery Life";
            this.battlifebox.Controls.Add(this.lblbattlife);
            this.battlifebox.Controls.Add(this.lblsensorcurrent);
            this.battlifebox.Controls.Add(this.sensorcurrent);
            this.battlifebox.Controls.Add(this.lblSolarWarning);
            //
            // lblbattlife
            //
            this.lblbattlife.Location = new System.Drawing.Point(10, 18);
            this.lblbattlife.Name = "lblbattlife";
            this.lblbattlife.Size = new System.Drawing.Size(270, 38);
            this.lblbattlife.Text = "Unknown";
            this.lblbattlife.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblsensorcurrent
            //
            this.lblsensorcurrent.Location = new System.Drawing.Point(10, 63);
            this.lblsensorcurrent.Name = "lblsensorcurrent";
            this.lblsensorcurrent.Size = new System.Drawing.Size(120, 15);
            this.lblsensorcurrent.Text = "Sensor Current (mA)";
            //
            // sensorcurrent
            //
            this.sensorcurrent.Location = new System.Drawing.Point(135, 59);
            this.sensorcurrent.Name = "sensorcurrent";
            this.sensorcurrent.Size = new System.Drawing.Size(60, 20);
            this.sensorcurrent.TextChanged += new System.EventHandler(this.updateBatteryLife);
            //
            // lblSolarWarning
            //
            this.lblSolarWarning.Location = new System.Drawing.Point(10, 88);
            this.lblSolarWarning.Name = "lblSolarWarning";
            this.lblSolarWarning.Size = new System.Drawing.Size(270, 28);
            this.lblSolarWarning.Text = "4-20mA sensors draw loop power: use Solar or DC power.";
            this.lblSolarWarning.ForeColor = System.Drawing.Color.Red;
            //
            // a2configlist
            //
            this.a2configlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.Field, this.Value });
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Product", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Modbus ID", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Node Name", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Connectivity", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Mainboard Version", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Version", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Address", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Corporate ID", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Mode", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Network", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Group", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Power", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Checkin Interval", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "State Change Checkin", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Sensor On Time (s)", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Sensor Power Mode", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Scale A Type", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Scale A Low", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Scale A High", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Alarm High TH", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Alarm Low TH", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Adaptive Reporting", "Unknown" }));
            this.a2configlist.FullRowSelect = true;
            this.a2configlist.GridLines = true;
            this.a2configlist.Location = new System.Drawing.Point(12, 170);
            this.a2configlist.Name = "a2configlist";
            this.a2configlist.Size = new System.Drawing.Size(300, 376);
            this.a2configlist.View = System.Windows.Forms.View.Details;
            this.Field.Text = "Field";
            this.Value.Text = "Value";
            //
            // a2connect
            //
            this.a2connect.Location = new System.Drawing.Point(12, 550);
            this.a2connect.Name = "a2connect";
            this.a2connect.Size = new System.Drawing.Size(300, 26);
            this.a2connect.Text = "Read Settings from Device";
            this.a2connect.Click += new System.EventHandler(this.a2connect_Click);
            this.a2connect.UseVisualStyleBackColor = true;
            //
            // reportedvaluesbox
            //
            this.reportedvaluesbox.Location = new System.Drawing.Point(700, 182);
            this.reportedvaluesbox.Name = "reportedvaluesbox";
            this.reportedvaluesbox.Size = new System.Drawing.Size(290, 394);
            this.reportedvaluesbox.Text = "Reported Values";
            this.reportedvaluesbox.Controls.Add(this.a2reportlist);
            this.reportedvaluesbox.Controls.Add(this.a2forcecheckin);
            //
            // a2reportlist
            //
            this.a2reportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.reportaddr, this.columnHeader1, this.columnHeader2 });
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30001", "Sensor Counts", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30002", "Sensor Current (uA)", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30003", "Sensor Voltage (mV)", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30004", "Sensor Scaled", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30005", "Alarm High Alert", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30006", "Alarm Low Alert", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30007", "Alarm High TH", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30008", "Alarm Low TH", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30009", "Low Battery", "" }));
            this.a2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30010", "Battery (mV)", "" }));
            this.a2reportlist.FullRowSelect = true;
            this.a2reportlist.GridLines = true;
            this.a2reportlist.Location = new System.Drawing.Point(8, 18);
            this.a2reportlist.Name = "a2reportlist";
            this.a2reportlist.Size = new System.Drawing.Size(274, 340);
            this.a2reportlist.View = System.Windows.Forms.View.Details;
            this.reportaddr.Text = "Address";
            this.columnHeader1.Text = "Field";
            this.columnHeader2.Text = "Value";
            //
            // a2forcecheckin
            //
            this.a2forcecheckin.Location = new System.Drawing.Point(8, 362);
            this.a2forcecheckin.Name = "a2forcecheckin";
            this.a2forcecheckin.Size = new System.Drawing.Size(274, 26);
            this.a2forcecheckin.Text = "Update Reported Sensor Values";
            this.a2forcecheckin.Click += new System.EventHandler(this.a2forcecheckin_Click);
            this.a2forcecheckin.UseVisualStyleBackColor = true;
            //
            // reporteddigitalbox
            //
            this.reporteddigitalbox.Location = new System.Drawing.Point(700, 182);
            this.reporteddigitalbox.Name = "reporteddigitalbox";
            this.reporteddigitalbox.Size = new System.Drawing.Size(290, 394);
            this.reporteddigitalbox.Text = "Reported Values";
            this.reporteddigitalbox.Controls.Add(this.d2reportlist);
            this.reporteddigitalbox.Controls.Add(this.d2forcecheckin);
            //
            // d2reportlist
            //
            this.d2reportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader3, this.columnHeader4, this.columnHeader5 });
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30001", "Counter 1 Counts", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30002", "Counter 1 State", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30003", "Counter 1 Avg Freq", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30004", "Counter 1 Inst Freq", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30005", "Counter 1 Counts/Min", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30006", "Counter 2 Counts", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30007", "Counter 2 State", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30008", "Counter 2 Avg Freq", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30009", "Counter 2 Inst Freq", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30010", "Counter 2 Counts/Min", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30011", "Low Battery", "" }));
            this.d2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30012", "Battery (mV)", "" }));
            this.d2reportlist.FullRowSelect = true;
            this.d2reportlist.GridLines = true;
            this.d2reportlist.Location = new System.Drawing.Point(8, 18);
            this.d2reportlist.Name = "d2reportlist";
            this.d2reportlist.Size = new System.Drawing.Size(274, 340);
            this.d2reportlist.View = System.Windows.Forms.View.Details;
            this.columnHeader3.Text = "Address";
            this.columnHeader4.Text = "Field";
            this.columnHeader5.Text = "Value";
            //
            // d2forcecheckin
            //
            this.d2forcecheckin.Location = new System.Drawing.Point(8, 362);
            this.d2forcecheckin.Name = "d2forcecheckin";
            this.d2forcecheckin.Size = new System.Drawing.Size(274, 26);
            this.d2forcecheckin.Text = "Update Reported Sensor Values";
            this.d2forcecheckin.Click += new System.EventHandler(this.a2forcecheckin_Click);
            this.d2forcecheckin.UseVisualStyleBackColor = true;
            //
            // reportedturbinebox
            //
            this.reportedturbinebox.Location = new System.Drawing.Point(700, 182);
            this.reportedturbinebox.Name = "reportedturbinebox";
            this.reportedturbinebox.Size = new System.Drawing.Size(290, 394);
            this.reportedturbinebox.Text = "Reported Values";
            this.reportedturbinebox.Controls.Add(this.turbinereportlist);
            this.reportedturbinebox.Controls.Add(this.turbineforcecheckin);
            //
            // turbinereportlist
            //
            this.turbinereportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader6, this.columnHeader7, this.columnHeader8 });
            this.turbinereportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30001", "Total Volume (integer)", "" }));
            this.turbinereportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30002", "Total Volume (fraction)", "" }));
            this.turbinereportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30003", "Flow per Hour", "" }));
            this.turbinereportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30004", "K Factor", "" }));
            this.turbinereportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30005", "Low Battery", "" }));
            this.turbinereportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30006", "Battery (mV)", "" }));
            this.turbinereportlist.FullRowSelect = true;
            this.turbinereportlist.GridLines = true;
            this.turbinereportlist.Location = new System.Drawing.Point(8, 18);
            this.turbinereportlist.Name = "turbinereportlist";
            this.turbinereportlist.Size = new System.Drawing.Size(274, 340);
            this.turbinereportlist.View = System.Windows.Forms.View.Details;
            this.columnHeader6.Text = "Address";
            this.columnHeader7.Text = "Field";
            this.columnHeader8.Text = "Value";
            //
            // turbineforcecheckin
            //
            this.turbineforcecheckin.Location = new System.Drawing.Point(8, 362);
            this.turbineforcecheckin.Name = "turbineforcecheckin";
            this.turbineforcecheckin.Size = new System.Drawing.Size(274, 26);
            this.turbineforcecheckin.Text = "Update Reported Sensor Values";
            this.turbineforcecheckin.Click += new System.EventHandler(this.a2forcecheckin_Click);
            this.turbineforcecheckin.UseVisualStyleBackColor = true;
            //
            // reportedhartbox
            //
            this.reportedhartbox.Location = new System.Drawing.Point(700, 182);
            this.reportedhartbox.Name = "reportedhartbox";
            this.reportedhartbox.Size = new System.Drawing.Size(290, 394);
            this.reportedhartbox.Text = "Reported Values";
            this.reportedhartbox.Controls.Add(this.hartreportlist);
            this.reportedhartbox.Controls.Add(this.hartforcecheckin);
            //
            // hartreportlist
            //
            this.hartreportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.reportaddress, this.reportfield, this.reportvalue });
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30001", "HART Mfg ID", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30002", "HART Device Type", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30003", "HART Device ID", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30004", "PV Units", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30005", "SV Units", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30006", "TV Units", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30007", "QV Units", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30008", "PV", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30009", "SV", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30010", "TV", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30011", "QV", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30012", "HART Devices", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30013", "Alarm High Alert", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30014", "Alarm Low Alert", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30015", "Low Battery", "" }));
            this.hartreportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30016", "Battery (mV)", "" }));
            this.hartreportlist.FullRowSelect = true;
            this.hartreportlist.GridLines = true;
            this.hartreportlist.Location = new System.Drawing.Point(8, 18);
            this.hartreportlist.Name = "hartreportlist";
            this.hartreportlist.Size = new System.Drawing.Size(274, 340);
            this.hartreportlist.View = System.Windows.Forms.View.Details;
            this.reportaddress.Text = "Address";
            this.reportfield.Text = "Field";
            this.reportvalue.Text = "Value";
            //
            // hartforcecheckin
            //
            this.hartforcecheckin.Location = new System.Drawing.Point(8, 362);
            this.hartforcecheckin.Name = "hartforcecheckin";
            this.hartforcecheckin.Size = new System.Drawing.Size(274, 26);
            this.hartforcecheckin.Text = "Update Reported Sensor and HART Values";
            this.hartforcecheckin.Click += new System.EventHandler(this.a2forcecheckin_Click);
            this.hartforcecheckin.UseVisualStyleBackColor = true;
            //
            // reportedhart2box
            //
            this.reportedhart2box.Location = new System.Drawing.Point(700, 182);
            this.reportedhart2box.Name = "reportedhart2box";
            this.reportedhart2box.Size = new System.Drawing.Size(290, 394);
            this.reportedhart2box.Text = "Reported Values";
            this.reportedhart2box.Controls.Add(this.hart2reportlist);
            this.reportedhart2box.Controls.Add(this.hart2forcecheckin);
            //
            // hart2reportlist
            //
            this.hart2reportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.report2address, this.report2field, this.report2value });
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30001", "HART Mfg ID", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30002", "HART Device Type", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30003", "HART Device ID", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30004", "PV Units", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30005", "SV Units", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30006", "TV Units", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30007", "QV Units", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30008", "PV", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30009", "SV", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30010", "TV", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30011", "QV", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30012", "HART Devices", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30013", "Alarm High Alert", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30014", "Alarm Low Alert", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30015", "Thermopoint Error", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30016", "Thermopoint Status", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30017", "Number of Sensors", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30018", "Sensor Units", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30019", "Sensor 1", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30020", "Sensor 2", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30021", "Sensor 3", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30022", "Sensor 4", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30023", "Sensor 5", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30024", "Sensor 6", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30025", "Sensor 7", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30026", "Sensor 8", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30027", "Sensor 9", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30028", "Sensor 10", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30029", "Sensor 11", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30030", "Sensor 12", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30031", "Sensor 13", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30032", "Sensor 14", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30033", "Sensor 15", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30034", "Low Battery", "" }));
            this.hart2reportlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30035", "Battery (mV)", "" }));
            this.hart2reportlist.FullRowSelect = true;
            this.hart2reportlist.GridLines = true;
            this.hart2reportlist.Location = new System.Drawing.Point(8, 18);
            this.hart2reportlist.Name = "hart2reportlist";
            this.hart2reportlist.Size = new System.Drawing.Size(274, 340);
            this.hart2reportlist.View = System.Windows.Forms.View.Details;
            this.report2address.Text = "Address";
            this.report2field.Text = "Field";
            this.report2value.Text = "Value";
            //
            // hart2forcecheckin
            //
            this.hart2forcecheckin.Location = new System.Drawing.Point(8, 362);
            this.hart2forcecheckin.Name = "hart2forcecheckin";
            this.hart2forcecheckin.Size = new System.Drawing.Size(274, 26);
            this.hart2forcecheckin.Text = "Update Reported Sensor and HART Values";
            this.hart2forcecheckin.Click += new System.EventHandler(this.a2forcecheckin_Click);
            this.hart2forcecheckin.UseVisualStyleBackColor = true;
            //
            // frmSentinel
            //
            this.ClientSize = new System.Drawing.Size(1002, 646);
            this.Controls.Add(this.reportedhart2box);
            this.Controls.Add(this.reportedhartbox);
            this.Controls.Add(this.reportedturbinebox);
            this.Controls.Add(this.reporteddigitalbox);
            this.Controls.Add(this.reportedvaluesbox);
            this.Controls.Add(this.a2connect);
            this.Controls.Add(this.a2configlist);
            this.Controls.Add(this.battlifebox);
            this.Controls.Add(this.cryptoBox);
            this.Controls.Add(this.kfactorbox);
            this.Controls.Add(this.gbHartAlarmSettings);
            this.Controls.Add(this.gbAlarmThresholds);
            this.Controls.Add(this.a2settingsbox);
            this.Controls.Add(this.a2comBox);
            this.Controls.Add(this.a2status);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.a2menustrip);
            this.MainMenuStrip = this.a2menustrip;
            this.Name = "frmSentinel";
            this.Text = "Sentinel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSentinel_FormClosing);
            this.Shown += new System.EventHandler(this.frmSentinel_Shown);
            this.a2menustrip.ResumeLayout(false);
            this.a2menustrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.a2status.ResumeLayout(false);
            this.a2status.PerformLayout();
            this.a2comBox.ResumeLayout(false);
            this.a2comBox.PerformLayout();
            this.a2settingsbox.ResumeLayout(false);
            this.a2settingsbox.PerformLayout();
            this.gbAlarmThresholds.ResumeLayout(false);
            this.gbAlarmThresholds.PerformLayout();
            this.gbHartAlarmSettings.ResumeLayout(false);
            this.gbHartAlarmSettings.PerformLayout();
            this.kfactorbox.ResumeLayout(false);
            this.kfactorbox.PerformLayout();
            this.cryptoBox.ResumeLayout(false);
            this.cryptoBox.PerformLayout();
            this.battlifebox.ResumeLayout(false);
            this.battlifebox.PerformLayout();
            this.reportedvaluesbox.ResumeLayout(false);
            this.reportedvaluesbox.PerformLayout();
            this.reporteddigitalbox.ResumeLayout(false);
            this.reporteddigitalbox.PerformLayout();
            this.reportedturbinebox.ResumeLayout(false);
            this.reportedturbinebox.PerformLayout();
            this.reportedhartbox.ResumeLayout(false);
            this.reportedhartbox.PerformLayout();
            this.reportedhart2box.ResumeLayout(false);
            this.reportedhart2box.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
