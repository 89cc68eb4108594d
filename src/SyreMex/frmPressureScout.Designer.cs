namespace SyreMex
{
    partial class frmPressureScout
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
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specificGravityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cryptoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogSensorZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sensorCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.blUpdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.a2status = new System.Windows.Forms.StatusStrip();
            this.statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.a2comBox = new System.Windows.Forms.GroupBox();
            this.a2comSelect = new System.Windows.Forms.Label();
            this.a2comList = new System.Windows.Forms.ComboBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnOffline = new System.Windows.Forms.Button();
            this.a2comStatus = new System.Windows.Forms.TextBox();
            this.a2configlist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.gbSettingsRadio = new System.Windows.Forms.GroupBox();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.cbRadioNetwork = new System.Windows.Forms.ComboBox();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.cbRadioGroup = new System.Windows.Forms.ComboBox();
            this.cryptoOn = new System.Windows.Forms.CheckBox();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.cryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.gbSettingsDevice = new System.Windows.Forms.GroupBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.lblnodename = new System.Windows.Forms.Label();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.gbSettingsScale = new System.Windows.Forms.GroupBox();
            this.scalingTypeText = new System.Windows.Forms.Label();
            this.scalingType = new System.Windows.Forms.ComboBox();
            this.lblScaleLow = new System.Windows.Forms.Label();
            this.txtScaleLow = new System.Windows.Forms.TextBox();
            this.lblScaleHigh = new System.Windows.Forms.Label();
            this.txtScaleHigh = new System.Windows.Forms.TextBox();
            this.lblScaleOffset = new System.Windows.Forms.Label();
            this.txtScaleOffset = new System.Windows.Forms.TextBox();
            this.gbSettingsAlarms = new System.Windows.Forms.GroupBox();
            this.chkbxAlarmHi = new System.Windows.Forms.CheckBox();
            this.alarmHiVal = new System.Windows.Forms.TextBox();
            this.chkbxAlarmLo = new System.Windows.Forms.CheckBox();
            this.alarmLoVal = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.samplebox = new System.Windows.Forms.ComboBox();
            this.btnRefreshInfo = new System.Windows.Forms.Button();
            this.btnApplyAllSettings = new System.Windows.Forms.Button();
            this.btnForceCheckin = new System.Windows.Forms.Button();
            this.gbRegisterValues = new System.Windows.Forms.GroupBox();
            this.a2registerlist = new System.Windows.Forms.ListView();
            this.reportaddr = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnUpdateRegisters = new System.Windows.Forms.Button();
            this.battlifebox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBattLifeBox = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.a2menustrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.a2status.SuspendLayout();
            this.a2comBox.SuspendLayout();
            this.gbSettingsRadio.SuspendLayout();
            this.gbSettingsDevice.SuspendLayout();
            this.gbSettingsScale.SuspendLayout();
            this.gbSettingsAlarms.SuspendLayout();
            this.gbRegisterValues.SuspendLayout();
            this.battlifebox.SuspendLayout();
            this.SuspendLayout();
            // 
            // a2menustrip
            // 
            this.a2menustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.settingsToolStripMenuItem, this.toolsToolStripMenuItem, this.updatesToolStripMenuItem, this.helpToolStripMenuItem, this.radioStateToolStripMenuItem, this.radioStateMenuItem });
            this.a2menustrip.Name = "a2menustrip";
            this.a2menustrip.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.saveSettingsToolStripMenuItem, this.loadSettingsFromFileToolStripMenuItem, this.specificGravityToolStripMenuItem, this.radioStatsToolStripMenuItem, this.cryptoHide });
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // saveSettingsToolStripMenuItem
            // 
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            this.saveSettingsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.saveSettingsToolStripMenuItem.Text = "Save Settings to File";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // loadSettingsFromFileToolStripMenuItem
            // 
            this.loadSettingsFromFileToolStripMenuItem.Name = "loadSettingsFromFileToolStripMenuItem";
            this.loadSettingsFromFileToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.loadSettingsFromFileToolStripMenuItem.Text = "Load Settings from File";
            this.loadSettingsFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsFromFileToolStripMenuItem_Click);
            // 
            // specificGravityToolStripMenuItem
            // 
            this.specificGravityToolStripMenuItem.Name = "specificGravityToolStripMenuItem";
            this.specificGravityToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.specificGravityToolStripMenuItem.Text = "Specific Gravity";
            this.specificGravityToolStripMenuItem.Click += new System.EventHandler(this.specificGravityToolStripMenuItem_Click);
            // 
            // radioStatsToolStripMenuItem
            // 
            this.radioStatsToolStripMenuItem.Name = "radioStatsToolStripMenuItem";
            this.radioStatsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.radioStatsToolStripMenuItem.Text = "Radio Statistics";
            this.radioStatsToolStripMenuItem.Click += new System.EventHandler(this.radioStatsToolStripMenuItem_Click);
            // 
            // cryptoHide
            // 
            this.cryptoHide.Name = "cryptoHide";
            this.cryptoHide.Size = new System.Drawing.Size(220, 22);
            this.cryptoHide.Text = "Hide Encryption Key";
            this.cryptoHide.CheckOnClick = true;
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.debugTerminalToolStripMenuItem, this.analogSensorZeroToolStripMenuItem, this.sensorCalibrationToolStripMenuItem, this.openDeviceManagerToolStripMenuItem });
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // debugTerminalToolStripMenuItem
            // 
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            this.debugTerminalToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            // 
            // analogSensorZeroToolStripMenuItem
            // 
            this.analogSensorZeroToolStripMenuItem.Name = "analogSensorZeroToolStripMenuItem";
            this.analogSensorZeroToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.analogSensorZeroToolStripMenuItem.Text = "Sensor Zero";
            this.analogSensorZeroToolStripMenuItem.Click += new System.EventHandler(this.analogSensorZeroToolStripMenuItem_Click);
            // 
            // sensorCalibrationToolStripMenuItem
            // 
            this.sensorCalibrationToolStripMenuItem.Name = "sensorCalibrationToolStripMenuItem";
            this.sensorCalibrationToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.sensorCalibrationToolStripMenuItem.Text = "Sensor Calibration";
            this.sensorCalibrationToolStripMenuItem.Click += new System.EventHandler(this.sensorCalibrationToolStripMenuItem_Click);
            // 
            // openDeviceManagerToolStripMenuItem
            // 
            this.openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            this.openDeviceManagerToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.openDeviceManagerToolStripMenuItem.Text = "Open Device Manager";
            this.openDeviceManagerToolStripMenuItem.Click += new System.EventHandler(this.openDeviceManagerToolStripMenuItem_Click);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.upgradeMainboardFirmwareToolStripMenuItem, this.firmwareDownloadToolStripMenuItem });
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.updatesToolStripMenuItem.Text = "Updates";
            // 
            // upgradeMainboardFirmwareToolStripMenuItem
            // 
            this.upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            this.upgradeMainboardFirmwareToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFirmwareToolStripMenuItem_Click);
            // 
            // firmwareDownloadToolStripMenuItem
            // 
            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            this.firmwareDownloadToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.firmwareDownloadToolStripMenuItem.Text = "Firmware Download";
            this.firmwareDownloadToolStripMenuItem.Click += new System.EventHandler(this.firmwareDownloadToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.helpToolStripMenuItem1, this.toolStripSeparator1, this.fenleTecWebsiteToolStripMenuItem });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Size = new System.Drawing.Size(177, 6);
            // 
            // fenleTecWebsiteToolStripMenuItem
            // 
            this.fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            this.fenleTecWebsiteToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.fenleTecWebsiteToolStripMenuItem.Text = "Fenletec Website";
            this.fenleTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
            // 
            // radioStateToolStripMenuItem
            // 
            this.radioStateToolStripMenuItem.Name = "radioStateToolStripMenuItem";
            this.radioStateToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.radioStateToolStripMenuItem.Text = "Radio:";
            this.radioStateToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.radioStateToolStripMenuItem.Enabled = false;
            // 
            // radioStateMenuItem
            // 
            this.radioStateMenuItem.Name = "radioStateMenuItem";
            this.radioStateMenuItem.Size = new System.Drawing.Size(70, 20);
            this.radioStateMenuItem.Text = "Unknown";
            this.radioStateMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.updateAvailable, this.blUpdateAvailable });
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // updateAvailable
            // 
            this.updateAvailable.Name = "updateAvailable";
            this.updateAvailable.Size = new System.Drawing.Size(230, 23);
            this.updateAvailable.Text = "Mainboard firmware update available";
            this.updateAvailable.ReadOnly = true;
            this.updateAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.updateAvailable.ForeColor = System.Drawing.Color.Red;
            this.updateAvailable.Visible = false;
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            // 
            // blUpdateAvailable
            // 
            this.blUpdateAvailable.Name = "blUpdateAvailable";
            this.blUpdateAvailable.Size = new System.Drawing.Size(200, 23);
            this.blUpdateAvailable.Text = "Bootloader update available";
            this.blUpdateAvailable.ReadOnly = true;
            this.blUpdateAvailable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.blUpdateAvailable.ForeColor = System.Drawing.Color.Red;
            this.blUpdateAvailable.Visible = false;
            this.blUpdateAvailable.Click += new System.EventHandler(this.blUpdateAvailable_Click);
            // 
            // a2status
            // 
            this.a2status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.statuslabel });
            this.a2status.Name = "a2status";
            this.a2status.Location = new System.Drawing.Point(0, 638);
            this.a2status.Size = new System.Drawing.Size(880, 22);
            // 
            // statuslabel
            // 
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Size = new System.Drawing.Size(0, 17);
            this.statuslabel.Text = "";
            this.statuslabel.TextChanged += new System.EventHandler(this.statuslabel_TextChanged);
            // 
            // a2comBox
            // 
            this.a2comBox.Controls.Add(this.a2comSelect);
            this.a2comBox.Controls.Add(this.a2comList);
            this.a2comBox.Controls.Add(this.btnOpen);
            this.a2comBox.Controls.Add(this.btnClose);
            this.a2comBox.Controls.Add(this.btnRefresh);
            this.a2comBox.Controls.Add(this.btnOffline);
            this.a2comBox.Controls.Add(this.a2comStatus);
            this.a2comBox.Name = "a2comBox";
            this.a2comBox.Location = new System.Drawing.Point(12, 58);
            this.a2comBox.Size = new System.Drawing.Size(488, 76);
            this.a2comBox.Text = "Serial Port";
            // 
            // a2comSelect
            // 
            this.a2comSelect.Name = "a2comSelect";
            this.a2comSelect.Location = new System.Drawing.Point(8, 22);
            this.a2comSelect.Size = new System.Drawing.Size(60, 15);
            this.a2comSelect.Text = "COM Port:";
            // 
            // a2comList
            // 
            this.a2comList.Name = "a2comList";
            this.a2comList.Location = new System.Drawing.Point(70, 19);
            this.a2comList.Size = new System.Drawing.Size(90, 21);
            this.a2comList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // btnOpen
            // 
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Location = new System.Drawing.Point(170, 18);
            this.btnOpen.Size = new System.Drawing.Size(70, 23);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.a2openButton_Click);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Location = new System.Drawing.Point(245, 18);
            this.btnClose.Size = new System.Drawing.Size(70, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Enabled = false;
            this.btnClose.Click += new System.EventHandler(this.a2closeButton_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Location = new System.Drawing.Point(320, 18);
            this.btnRefresh.Size = new System.Drawing.Size(70, 23);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.a2refreshButton_Click);
            // 
            // btnOffline
            // 
            this.btnOffline.Name = "btnOffline";
            this.btnOffline.Location = new System.Drawing.Point(395, 18);
            this.btnOffline.Size = new System.Drawing.Size(70, 23);
            this.btnOffline.Text = "Offline";
            this.btnOffline.Click += new System.EventHandler(this.offlineButton_Click);
            // 
            // a2comStatus
            // 
            this.a2comStatus.Name = "a2comStatus";
            this.a2comStatus.Location = new System.Drawing.Point(8, 48);
            this.a2comStatus.Size = new System.Drawing.Size(457, 20);
            this.a2comStatus.Text = "No COM Port Open";
            this.a2comStatus.ReadOnly = true;
            // 
            // a2configlist
            // 
            this.a2configlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.Field, this.Value });
            this.a2configlist.Name = "a2configlist";
            this.a2configlist.Location = new System.Drawing.Point(12, 140);
            this.a2configlist.Size = new System.Drawing.Size(488, 96);
            this.a2configlist.View = System.Windows.Forms.View.Details;
            this.a2configlist.FullRowSelect = true;
            this.a2configlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Product", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Mainboard Firmware", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Firmware", "Unknown" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Node Address", "Unknown" }));
            // 
            // Field
            // 
            this.Field.Text = "Field";
            this.Field.Width = 180;
            // 
            // Value
            // 
            this.Value.Text = "Value";
            this.Value.Width = 280;
            // 
            // gbSettingsRadio
            // 
            this.gbSettingsRadio.Controls.Add(this.lblradionetwork);
            this.gbSettingsRadio.Controls.Add(this.cbRadioNetwork);
            this.gbSettingsRadio.Controls.Add(this.lblradiogroup);
            this.gbSettingsRadio.Controls.Add(this.cbRadioGroup);
            this.gbSettingsRadio.Controls.Add(this.cryptoOn);
            this.gbSettingsRadio.Controls.Add(this.cryptoDesc);
            this.gbSettingsRadio.Controls.Add(this.cryptoKey);
            this.gbSettingsRadio.Controls.Add(this.cryptoHelp);
            this.gbSettingsRadio.Name = "gbSettingsRadio";
            this.gbSettingsRadio.Location = new System.Drawing.Point(12, 240);
            this.gbSettingsRadio.Size = new System.Drawing.Size(488, 76);
            this.gbSettingsRadio.Text = "Radio Settings";
            // 
            // lblradionetwork
            // 
            this.lblradionetwork.Name = "lblradionetwork";
            this.lblradionetwork.Location = new System.Drawing.Point(8, 22);
            this.lblradionetwork.Size = new System.Drawing.Size(55, 15);
            this.lblradionetwork.Text = "Network:";
            // 
            // cbRadioNetwork
            // 
            this.cbRadioNetwork.Name = "cbRadioNetwork";
            this.cbRadioNetwork.Location = new System.Drawing.Point(65, 19);
            this.cbRadioNetwork.Size = new System.Drawing.Size(60, 21);
            this.cbRadioNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRadioNetwork.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            // 
            // lblradiogroup
            // 
            this.lblradiogroup.Name = "lblradiogroup";
            this.lblradiogroup.Location = new System.Drawing.Point(140, 22);
            this.lblradiogroup.Size = new System.Drawing.Size(45, 15);
            this.lblradiogroup.Text = "Group:";
            // 
            // cbRadioGroup
            // 
            this.cbRadioGroup.Name = "cbRadioGroup";
            this.cbRadioGroup.Location = new System.Drawing.Point(190, 19);
            this.cbRadioGroup.Size = new System.Drawing.Size(80, 21);
            // 
            // cryptoOn
            // 
            this.cryptoOn.Name = "cryptoOn";
            this.cryptoOn.Location = new System.Drawing.Point(290, 20);
            this.cryptoOn.Size = new System.Drawing.Size(90, 19);
            this.cryptoOn.Text = "Encryption";
            this.cryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            // 
            // cryptoDesc
            // 
            this.cryptoDesc.Name = "cryptoDesc";
            this.cryptoDesc.Location = new System.Drawing.Point(8, 50);
            this.cryptoDesc.Size = new System.Drawing.Size(90, 15);
            this.cryptoDesc.Text = "Corporate ID:";
            // 
            // cryptoKey
            // 
            this.cryptoKey.Name = "cryptoKey";
            this.cryptoKey.Location = new System.Drawing.Point(100, 47);
            this.cryptoKey.Size = new System.Drawing.Size(170, 20);
            // 
            // cryptoHelp
            // 
            this.cryptoHelp.Name = "cryptoHelp";
            this.cryptoHelp.Location = new System.Drawing.Point(280, 50);
            this.cryptoHelp.Size = new System.Drawing.Size(20, 15);
            this.cryptoHelp.Text = "?";
            this.cryptoHelp.ForeColor = System.Drawing.Color.Blue;
            this.cryptoHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
            // 
            // gbSettingsDevice
            // 
            this.gbSettingsDevice.Controls.Add(this.lblmodbusid);
            this.gbSettingsDevice.Controls.Add(this.modbusidbox);
            this.gbSettingsDevice.Controls.Add(this.lblnodename);
            this.gbSettingsDevice.Controls.Add(this.nodenamebox);
            this.gbSettingsDevice.Controls.Add(this.lblcheckin);
            this.gbSettingsDevice.Controls.Add(this.checkinbox);
            this.gbSettingsDevice.Name = "gbSettingsDevice";
            this.gbSettingsDevice.Location = new System.Drawing.Point(12, 320);
            this.gbSettingsDevice.Size = new System.Drawing.Size(488, 76);
            this.gbSettingsDevice.Text = "Device Settings";
            // 
            // lblmodbusid
            // 
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Location = new System.Drawing.Point(8, 22);
            this.lblmodbusid.Size = new System.Drawing.Size(70, 15);
            this.lblmodbusid.Text = "Modbus ID:";
            // 
            // modbusidbox
            // 
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Location = new System.Drawing.Point(85, 19);
            this.modbusidbox.Size = new System.Drawing.Size(50, 20);
            // 
            // lblnodename
            // 
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Location = new System.Drawing.Point(150, 22);
            this.lblnodename.Size = new System.Drawing.Size(75, 15);
            this.lblnodename.Text = "Node Name:";
            // 
            // nodenamebox
            // 
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Location = new System.Drawing.Point(230, 19);
            this.nodenamebox.Size = new System.Drawing.Size(120, 20);
            this.nodenamebox.MaxLength = 10;
            // 
            // lblcheckin
            // 
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Location = new System.Drawing.Point(8, 50);
            this.lblcheckin.Size = new System.Drawing.Size(75, 15);
            this.lblcheckin.Text = "Checkin:";
            // 
            // checkinbox
            // 
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Location = new System.Drawing.Point(85, 47);
            this.checkinbox.Size = new System.Drawing.Size(120, 21);
            this.checkinbox.Items.AddRange(new object[] { "5 seconds", "15 seconds", "30 seconds", "1 minute", "2 minutes", "5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes" });
            // 
            // gbSettingsScale
            // 
            this.gbSettingsScale.Controls.Add(this.scalingTypeText);
            this.gbSettingsScale.Controls.Add(this.scalingType);
            this.gbSettingsScale.Controls.Add(this.lblScaleLow);
            this.gbSettingsScale.Controls.Add(this.txtScaleLow);
            this.gbSettingsScale.Controls.Add(this.lblScaleHigh);
            this.gbSettingsScale.Controls.Add(this.txtScaleHigh);
            this.gbSettingsScale.Controls.Add(this.lblScaleOffset);
            this.gbSettingsScale.Controls.Add(this.txtScaleOffset);
            this.gbSettingsScale.Name = "gbSettingsScale";
            this.gbSettingsScale.Location = new System.Drawing.Point(12, 400);
            this.gbSettingsScale.Size = new System.Drawing.Size(488, 76);
            this.gbSettingsScale.Text = "Scaling";
            // 
            // scalingTypeText
            // 
            this.scalingTypeText.Name = "scalingTypeText";
            this.scalingTypeText.Location = new System.Drawing.Point(8, 22);
            this.scalingTypeText.Size = new System.Drawing.Size(60, 15);
            this.scalingTypeText.Text = "Units:";
            // 
            // scalingType
            // 
            this.scalingType.Name = "scalingType";
            this.scalingType.Location = new System.Drawing.Point(70, 19);
            this.scalingType.Size = new System.Drawing.Size(120, 21);
            this.scalingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scalingType.Items.AddRange(new object[] { "PSI", "Custom" });
            // 
            // lblScaleLow
            // 
            this.lblScaleLow.Name = "lblScaleLow";
            this.lblScaleLow.Location = new System.Drawing.Point(8, 50);
            this.lblScaleLow.Size = new System.Drawing.Size(35, 15);
            this.lblScaleLow.Text = "Low:";
            // 
            // txtScaleLow
            // 
            this.txtScaleLow.Name = "txtScaleLow";
            this.txtScaleLow.Location = new System.Drawing.Point(45, 47);
            this.txtScaleLow.Size = new System.Drawing.Size(70, 20);
            // 
            // lblScaleHigh
            // 
            this.lblScaleHigh.Name = "lblScaleHigh";
            this.lblScaleHigh.Location = new System.Drawing.Point(125, 50);
            this.lblScaleHigh.Size = new System.Drawing.Size(35, 15);
            this.lblScaleHigh.Text = "High:";
            // 
            // txtScaleHigh
            // 
            this.txtScaleHigh.Name = "txtScaleHigh";
            this.txtScaleHigh.Location = new System.Drawing.Point(162, 47);
            this.txtScaleHigh.Size = new System.Drawing.Size(70, 20);
            // 
            // lblScaleOffset
            // 
            this.lblScaleOffset.Name = "lblScaleOffset";
            this.lblScaleOffset.Location = new System.Drawing.Point(245, 50);
            this.lblScaleOffset.Size = new System.Drawing.Size(45, 15);
            this.lblScaleOffset.Text = "Offset:";
            // 
            // txtScaleOffset
            // 
            this.txtScaleOffset.Name = "txtScaleOffset";
            this.txtScaleOffset.Location = new System.Drawing.Point(292, 47);
            this.txtScaleOffset.Size = new System.Drawing.Size(70, 20);
            // 
            // gbSettingsAlarms
            // 
            this.gbSettingsAlarms.Controls.Add(this.chkbxAlarmHi);
            this.gbSettingsAlarms.Controls.Add(this.alarmHiVal);
            this.gbSettingsAlarms.Controls.Add(this.chkbxAlarmLo);
            this.gbSettingsAlarms.Controls.Add(this.alarmLoVal);
            this.gbSettingsAlarms.Controls.Add(this.label4);
            this.gbSettingsAlarms.Controls.Add(this.label8);
            this.gbSettingsAlarms.Controls.Add(this.samplebox);
            this.gbSettingsAlarms.Name = "gbSettingsAlarms";
            this.gbSettingsAlarms.Location = new System.Drawing.Point(12, 480);
            this.gbSettingsAlarms.Size = new System.Drawing.Size(488, 76);
            this.gbSettingsAlarms.Text = "Alarms";
            // 
            // chkbxAlarmHi
            // 
            this.chkbxAlarmHi.Name = "chkbxAlarmHi";
            this.chkbxAlarmHi.Location = new System.Drawing.Point(8, 20);
            this.chkbxAlarmHi.Size = new System.Drawing.Size(95, 19);
            this.chkbxAlarmHi.Text = "High Alarm:";
            this.chkbxAlarmHi.CheckedChanged += new System.EventHandler(this.chkbxAlarm_CheckedChanged);
            // 
            // alarmHiVal
            // 
            this.alarmHiVal.Name = "alarmHiVal";
            this.alarmHiVal.Location = new System.Drawing.Point(105, 19);
            this.alarmHiVal.Size = new System.Drawing.Size(70, 20);
            // 
            // chkbxAlarmLo
            // 
            this.chkbxAlarmLo.Name = "chkbxAlarmLo";
            this.chkbxAlarmLo.Location = new System.Drawing.Point(190, 20);
            this.chkbxAlarmLo.Size = new System.Drawing.Size(90, 19);
            this.chkbxAlarmLo.Text = "Low Alarm:";
            this.chkbxAlarmLo.CheckedChanged += new System.EventHandler(this.chkbxAlarm_CheckedChanged);
            // 
            // alarmLoVal
            // 
            this.alarmLoVal.Name = "alarmLoVal";
            this.alarmLoVal.Location = new System.Drawing.Point(282, 19);
            this.alarmLoVal.Size = new System.Drawing.Size(70, 20);
            // 
            // label4
            // 
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(360, 22);
            this.label4.Size = new System.Drawing.Size(40, 15);
            this.label4.Text = "PSI";
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Location = new System.Drawing.Point(8, 50);
            this.label8.Size = new System.Drawing.Size(95, 15);
            this.label8.Text = "Alarm Sampling:";
            // 
            // samplebox
            // 
            this.samplebox.Name = "samplebox";
            this.samplebox.Location = new System.Drawing.Point(105, 47);
            this.samplebox.Size = new System.Drawing.Size(100, 21);
            this.samplebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.samplebox.Items.AddRange(new object[] { "5 seconds", "15 seconds" });
            // 
            // btnRefreshInfo
            // 
            this.btnRefreshInfo.Name = "btnRefreshInfo";
            this.btnRefreshInfo.Location = new System.Drawing.Point(12, 565);
            this.btnRefreshInfo.Size = new System.Drawing.Size(110, 25);
            this.btnRefreshInfo.Text = "Refresh Info";
            this.btnRefreshInfo.Click += new System.EventHandler(this.btnRefreshInfo_Click);
            // 
            // btnApplyAllSettings
            // 
            this.btnApplyAllSettings.Name = "btnApplyAllSettings";
            this.btnApplyAllSettings.Location = new System.Drawing.Point(130, 565);
            this.btnApplyAllSettings.Size = new System.Drawing.Size(120, 25);
            this.btnApplyAllSettings.Text = "Apply All Settings";
            this.btnApplyAllSettings.Click += new System.EventHandler(this.btnApplyAllSettings_Click);
            // 
            // btnForceCheckin
            // 
            this.btnForceCheckin.Name = "btnForceCheckin";
            this.btnForceCheckin.Location = new System.Drawing.Point(258, 565);
            this.btnForceCheckin.Size = new System.Drawing.Size(110, 25);
            this.btnForceCheckin.Text = "Force Checkin";
            this.btnForceCheckin.Visible = false;
            this.btnForceCheckin.Click += new System.EventHandler(this.btnForceCheckin_Click);
            // 
            // gbRegisterValues
            // 
            this.gbRegisterValues.Controls.Add(this.a2registerlist);
            this.gbRegisterValues.Controls.Add(this.btnUpdateRegisters);
            this.gbRegisterValues.Name = "gbRegisterValues";
            this.gbRegisterValues.Location = new System.Drawing.Point(510, 58);
            this.gbRegisterValues.Size = new System.Drawing.Size(360, 470);
            this.gbRegisterValues.Text = "Reported Sensor Values";
            // 
            // a2registerlist
            // 
            this.a2registerlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.reportaddr, this.columnHeader1, this.columnHeader2 });
            this.a2registerlist.Name = "a2registerlist";
            this.a2registerlist.Location = new System.Drawing.Point(8, 20);
            this.a2registerlist.Size = new System.Drawing.Size(344, 410);
            this.a2registerlist.View = System.Windows.Forms.View.Details;
            this.a2registerlist.FullRowSelect = true;
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30001", "Sensor (mV)", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30002", "Pressure PSI (integer)", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30003", "Pressure PSI x100 (integer)", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30004", "Alarm 1", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30005", "Alarm 2", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30006", "Low Battery", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30007", "Sensor Span", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30008", "Error Status", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30009-30010", "Pressure PSI (float)", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30011-30012", "Scaled Value", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30013-30014", "Alarm Threshold High", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30015-30016", "Alarm Threshold Low", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30017", "Low Battery", "Unknown" }));
            this.a2registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "30018", "Battery (mV)", "Unknown" }));
            // 
            // reportaddr
            // 
            this.reportaddr.Text = "Register";
            this.reportaddr.Width = 80;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Field";
            this.columnHeader1.Width = 160;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Value";
            this.columnHeader2.Width = 90;
            // 
            // btnUpdateRegisters
            // 
            this.btnUpdateRegisters.Name = "btnUpdateRegisters";
            this.btnUpdateRegisters.Location = new System.Drawing.Point(8, 436);
            this.btnUpdateRegisters.Size = new System.Drawing.Size(200, 25);
            this.btnUpdateRegisters.Text = "Update Reported Sensor Values";
            this.btnUpdateRegisters.Click += new System.EventHandler(this.btnUpdateRegisters_Click);
            // 
            // battlifebox
            // 
            this.battlifebox.Controls.Add(this.label2);
            this.battlifebox.Controls.Add(this.lblBattLifeBox);
            this.battlifebox.Controls.Add(this.label3);
            this.battlifebox.Name = "battlifebox";
            this.battlifebox.Location = new System.Drawing.Point(510, 532);
            this.battlifebox.Size = new System.Drawing.Size(360, 58);
            this.battlifebox.Text = "Battery";
            // 
            // label2
            // 
            this.label2.Name = "label2";
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Size = new System.Drawing.Size(120, 15);
            this.label2.Text = "Estimated Battery Life:";
            // 
            // lblBattLifeBox
            // 
            this.lblBattLifeBox.Name = "lblBattLifeBox";
            this.lblBattLifeBox.Location = new System.Drawing.Point(135, 24);
            this.lblBattLifeBox.Size = new System.Drawing.Size(80, 15);
            this.lblBattLifeBox.Text = "Unknown";
            // 
            // label3
            // 
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(220, 24);
            this.label3.Size = new System.Drawing.Size(130, 15);
            this.label3.Text = "(at room temperature)";
            // 
            // frmPressureScout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 660);
            this.MainMenuStrip = this.a2menustrip;
            this.Name = "frmPressureScout";
            this.Text = "Pressure Scout";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPressureScout_FormClosing);
            this.Shown += new System.EventHandler(this.frmPressureScout_Shown);
            this.Controls.Add(this.a2menustrip);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.a2status);
            this.Controls.Add(this.a2comBox);
            this.Controls.Add(this.a2configlist);
            this.Controls.Add(this.gbSettingsRadio);
            this.Controls.Add(this.gbSettingsDevice);
            this.Controls.Add(this.gbSettingsScale);
            this.Controls.Add(this.gbSettingsAlarms);
            this.Controls.Add(this.btnRefreshInfo);
            this.Controls.Add(this.btnApplyAllSettings);
            this.Controls.Add(this.btnForceCheckin);
            this.Controls.Add(this.gbRegisterValues);
            this.Controls.Add(this.battlifebox);
            this.a2menustrip.ResumeLayout(false);
            this.a2menustrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.a2status.ResumeLayout(false);
            this.a2status.PerformLayout();
            this.a2comBox.ResumeLayout(false);
            this.a2comBox.PerformLayout();
            this.gbSettingsRadio.ResumeLayout(false);
            this.gbSettingsRadio.PerformLayout();
            this.gbSettingsDevice.ResumeLayout(false);
            this.gbSettingsDevice.PerformLayout();
            this.gbSettingsScale.ResumeLayout(false);
            this.gbSettingsScale.PerformLayout();
            this.gbSettingsAlarms.ResumeLayout(false);
            this.gbSettingsAlarms.PerformLayout();
            this.gbRegisterValues.ResumeLayout(false);
            this.gbRegisterValues.PerformLayout();
            this.battlifebox.ResumeLayout(false);
            this.battlifebox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
