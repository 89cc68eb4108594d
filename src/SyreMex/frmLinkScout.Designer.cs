namespace SyreMex
{
    partial class frmLinkScout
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
            this.menustrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cryptoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hARTSensorDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hARTSensorConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hARTSensorAdvancedConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.status = new System.Windows.Forms.StatusStrip();
            this.statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.comBox = new System.Windows.Forms.GroupBox();
            this.comSelect = new System.Windows.Forms.Label();
            this.comList = new System.Windows.Forms.ComboBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnOffline = new System.Windows.Forms.Button();
            this.comStatus = new System.Windows.Forms.TextBox();
            this.configlist = new System.Windows.Forms.ListView();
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
            this.gbSettingsHART = new System.Windows.Forms.GroupBox();
            this.hart0 = new System.Windows.Forms.CheckBox();
            this.hart1 = new System.Windows.Forms.CheckBox();
            this.hart2 = new System.Windows.Forms.CheckBox();
            this.hart3 = new System.Windows.Forms.CheckBox();
            this.hart4 = new System.Windows.Forms.CheckBox();
            this.hart5 = new System.Windows.Forms.CheckBox();
            this.hart6 = new System.Windows.Forms.CheckBox();
            this.hart7 = new System.Windows.Forms.CheckBox();
            this.hart8 = new System.Windows.Forms.CheckBox();
            this.hart9 = new System.Windows.Forms.CheckBox();
            this.hart10 = new System.Windows.Forms.CheckBox();
            this.hart11 = new System.Windows.Forms.CheckBox();
            this.hart12 = new System.Windows.Forms.CheckBox();
            this.hart13 = new System.Windows.Forms.CheckBox();
            this.hart14 = new System.Windows.Forms.CheckBox();
            this.hart15 = new System.Windows.Forms.CheckBox();
            this.pactwarebox = new System.Windows.Forms.GroupBox();
            this.createVirtualCOMPort = new System.Windows.Forms.Button();
            this.vsportstatus = new System.Windows.Forms.Label();
            this.launchPACTware = new System.Windows.Forms.Button();
            this.launchRadarMaster = new System.Windows.Forms.Button();
            this.txlabel = new System.Windows.Forms.Label();
            this.txlight = new System.Windows.Forms.PictureBox();
            this.rxlabel = new System.Windows.Forms.Label();
            this.rxlight = new System.Windows.Forms.PictureBox();
            this.btnRefreshInfo = new System.Windows.Forms.Button();
            this.btnApplyAllSettings = new System.Windows.Forms.Button();
            this.btnForceCheckin = new System.Windows.Forms.Button();
            this.gbRegisterValues = new System.Windows.Forms.GroupBox();
            this.registerlist = new System.Windows.Forms.ListView();
            this.reportaddr = new System.Windows.Forms.ColumnHeader();
            this.reportfield = new System.Windows.Forms.ColumnHeader();
            this.reportvalue = new System.Windows.Forms.ColumnHeader();
            this.btnUpdateRegisters = new System.Windows.Forms.Button();
            this.battlifebox = new System.Windows.Forms.GroupBox();
            this.lblBattLifeBox = new System.Windows.Forms.Label();
            this.menustrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.status.SuspendLayout();
            this.comBox.SuspendLayout();
            this.gbSettingsRadio.SuspendLayout();
            this.gbSettingsDevice.SuspendLayout();
            this.gbSettingsHART.SuspendLayout();
            this.pactwarebox.SuspendLayout();
            this.gbRegisterValues.SuspendLayout();
            this.battlifebox.SuspendLayout();
            this.SuspendLayout();
            // 
            // menustrip
            // 
            this.menustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.settingsToolStripMenuItem, this.toolsToolStripMenuItem, this.updatesToolStripMenuItem, this.helpToolStripMenuItem, this.radioStateToolStripMenuItem, this.radioStateMenuItem });
            this.menustrip.Name = "menustrip";
            this.menustrip.Dock = System.Windows.Forms.DockStyle.Top;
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
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.saveSettingsToolStripMenuItem, this.loadSettingsFromFileToolStripMenuItem, this.cryptoHide });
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
            // cryptoHide
            // 
            this.cryptoHide.Name = "cryptoHide";
            this.cryptoHide.Size = new System.Drawing.Size(220, 22);
            this.cryptoHide.Text = "Hide Encryption Key";
            this.cryptoHide.CheckOnClick = true;
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.debugTerminalToolStripMenuItem, this.hARTSensorDetailsToolStripMenuItem, this.hARTSensorConfigurationToolStripMenuItem, this.hARTSensorAdvancedConfigurationToolStripMenuItem, this.radioStatsToolStripMenuItem, this.openDeviceManagerToolStripMenuItem });
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // debugTerminalToolStripMenuItem
            // 
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            this.debugTerminalToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            // 
            // hARTSensorDetailsToolStripMenuItem
            // 
            this.hARTSensorDetailsToolStripMenuItem.Name = "hARTSensorDetailsToolStripMenuItem";
            this.hARTSensorDetailsToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.hARTSensorDetailsToolStripMenuItem.Text = "HART Sensor Details";
            this.hARTSensorDetailsToolStripMenuItem.Click += new System.EventHandler(this.hARTSensorDetailsToolStripMenuItem_Click);
            // 
            // hARTSensorConfigurationToolStripMenuItem
            // 
            this.hARTSensorConfigurationToolStripMenuItem.Name = "hARTSensorConfigurationToolStripMenuItem";
            this.hARTSensorConfigurationToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.hARTSensorConfigurationToolStripMenuItem.Text = "HART Sensor Configuration";
            this.hARTSensorConfigurationToolStripMenuItem.Visible = false;
            // 
            // hARTSensorAdvancedConfigurationToolStripMenuItem
            // 
            this.hARTSensorAdvancedConfigurationToolStripMenuItem.Name = "hARTSensorAdvancedConfigurationToolStripMenuItem";
            this.hARTSensorAdvancedConfigurationToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.hARTSensorAdvancedConfigurationToolStripMenuItem.Text = "HART Sensor Advanced Configuration";
            // 
            // radioStatsToolStripMenuItem
            // 
            this.radioStatsToolStripMenuItem.Name = "radioStatsToolStripMenuItem";
            this.radioStatsToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
            this.radioStatsToolStripMenuItem.Text = "Radio Statistics";
            this.radioStatsToolStripMenuItem.Click += new System.EventHandler(this.radioStatsToolStripMenuItem_Click);
            // 
            // openDeviceManagerToolStripMenuItem
            // 
            this.openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            this.openDeviceManagerToolStripMenuItem.Size = new System.Drawing.Size(260, 22);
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
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFimrwareToolStripMenuItem_Click);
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
            // status
            // 
            this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.statuslabel });
            this.status.Name = "status";
            this.status.Location = new System.Drawing.Point(0, 638);
            this.status.Size = new System.Drawing.Size(875, 22);
            // 
            // statuslabel
            // 
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Size = new System.Drawing.Size(0, 17);
            this.statuslabel.Text = "";
            this.statuslabel.TextChanged += new System.EventHandler(this.statuslabel_TextChanged);
            // 
            // comBox
            // 
            this.comBox.Controls.Add(this.comSelect);
            this.comBox.Controls.Add(this.comList);
            this.comBox.Controls.Add(this.btnOpen);
            this.comBox.Controls.Add(this.btnClose);
            this.comBox.Controls.Add(this.btnRefresh);
            this.comBox.Controls.Add(this.btnOffline);
            this.comBox.Controls.Add(this.comStatus);
            this.comBox.Name = "comBox";
            this.comBox.Location = new System.Drawing.Point(12, 58);
            this.comBox.Size = new System.Drawing.Size(488, 76);
            this.comBox.Text = "Serial Port";
            // 
            // comSelect
            // 
            this.comSelect.Name = "comSelect";
            this.comSelect.Location = new System.Drawing.Point(8, 22);
            this.comSelect.Size = new System.Drawing.Size(60, 15);
            this.comSelect.Text = "COM Port:";
            // 
            // comList
            // 
            this.comList.Name = "comList";
            this.comList.Location = new System.Drawing.Point(70, 19);
            this.comList.Size = new System.Drawing.Size(90, 21);
            this.comList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            // comStatus
            // 
            this.comStatus.Name = "comStatus";
            this.comStatus.Location = new System.Drawing.Point(8, 48);
            this.comStatus.Size = new System.Drawing.Size(457, 20);
            this.comStatus.Text = "No COM Port Open";
            this.comStatus.ReadOnly = true;
            // 
            // configlist
            // 
            this.configlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.Field, this.Value });
            this.configlist.Name = "configlist";
            this.configlist.Location = new System.Drawing.Point(12, 140);
            this.configlist.Size = new System.Drawing.Size(488, 96);
            this.configlist.View = System.Windows.Forms.View.Details;
            this.configlist.FullRowSelect = true;
            this.configlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Product", "Unknown" }));
            this.configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Mainboard Firmware", "Unknown" }));
            this.configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Firmware", "Unknown" }));
            this.configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Node Address", "Unknown" }));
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
            this.cbRadioGroup.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" });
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
            this.checkinbox.Items.AddRange(new object[] { "1 minute", "2 minutes", "5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds", "30 seconds" });
            // 
            // gbSettingsHART
            // 
            this.gbSettingsHART.Controls.Add(this.hart0);
            this.gbSettingsHART.Controls.Add(this.hart1);
            this.gbSettingsHART.Controls.Add(this.hart2);
            this.gbSettingsHART.Controls.Add(this.hart3);
            this.gbSettingsHART.Controls.Add(this.hart4);
            this.gbSettingsHART.Controls.Add(this.hart5);
            this.gbSettingsHART.Controls.Add(this.hart6);
            this.gbSettingsHART.Controls.Add(this.hart7);
            this.gbSettingsHART.Controls.Add(this.hart8);
            this.gbSettingsHART.Controls.Add(this.hart9);
            this.gbSettingsHART.Controls.Add(this.hart10);
            this.gbSettingsHART.Controls.Add(this.hart11);
            this.gbSettingsHART.Controls.Add(this.hart12);
            this.gbSettingsHART.Controls.Add(this.hart13);
            this.gbSettingsHART.Controls.Add(this.hart14);
            this.gbSettingsHART.Controls.Add(this.hart15);
            this.gbSettingsHART.Name = "gbSettingsHART";
            this.gbSettingsHART.Location = new System.Drawing.Point(12, 400);
            this.gbSettingsHART.Size = new System.Drawing.Size(488, 76);
            this.gbSettingsHART.Text = "HART Devices Polled";
            // 
            // hart0
            // 
            this.hart0.Name = "hart0";
            this.hart0.Location = new System.Drawing.Point(8, 20);
            this.hart0.Size = new System.Drawing.Size(50, 19);
            this.hart0.Text = "0";
            // 
            // hart1
            // 
            this.hart1.Name = "hart1";
            this.hart1.Location = new System.Drawing.Point(66, 20);
            this.hart1.Size = new System.Drawing.Size(50, 19);
            this.hart1.Text = "1";
            // 
            // hart2
            // 
            this.hart2.Name = "hart2";
            this.hart2.Location = new System.Drawing.Point(124, 20);
            this.hart2.Size = new System.Drawing.Size(50, 19);
            this.hart2.Text = "2";
            // 
            // hart3
            // 
            this.hart3.Name = "hart3";
            this.hart3.Location = new System.Drawing.Point(182, 20);
            this.hart3.Size = new System.Drawing.Size(50, 19);
            this.hart3.Text = "3";
            // 
            // hart4
            // 
            this.hart4.Name = "hart4";
            this.hart4.Location = new System.Drawing.Point(240, 20);
            this.hart4.Size = new System.Drawing.Size(50, 19);
            this.hart4.Text = "4";
            // 
            // hart5
            // 
            this.hart5.Name = "hart5";
            this.hart5.Location = new System.Drawing.Point(298, 20);
            this.hart5.Size = new System.Drawing.Size(50, 19);
            this.hart5.Text = "5";
            // 
            // hart6
            // 
            this.hart6.Name = "hart6";
            this.hart6.Location = new System.Drawing.Point(356, 20);
            this.hart6.Size = new System.Drawing.Size(50, 19);
            this.hart6.Text = "6";
            // 
            // hart7
            // 
            this.hart7.Name = "hart7";
            this.hart7.Location = new System.Drawing.Point(414, 20);
            this.hart7.Size = new System.Drawing.Size(50, 19);
            this.hart7.Text = "7";
            // 
            // hart8
            // 
            this.hart8.Name = "hart8";
            this.hart8.Location = new System.Drawing.Point(8, 44);
            this.hart8.Size = new System.Drawing.Size(50, 19);
            this.hart8.Text = "8";
            // 
            // hart9
            // 
            this.hart9.Name = "hart9";
            this.hart9.Location = new System.Drawing.Point(66, 44);
            this.hart9.Size = new System.Drawing.Size(50, 19);
            this.hart9.Text = "9";
            // 
            // hart10
            // 
            this.hart10.Name = "hart10";
            this.hart10.Location = new System.Drawing.Point(124, 44);
            this.hart10.Size = new System.Drawing.Size(50, 19);
            this.hart10.Text = "10";
            // 
            // hart11
            // 
            this.hart11.Name = "hart11";
            this.hart11.Location = new System.Drawing.Point(182, 44);
            this.hart11.Size = new System.Drawing.Size(50, 19);
            this.hart11.Text = "11";
            // 
            // hart12
            // 
            this.hart12.Name = "hart12";
            this.hart12.Location = new System.Drawing.Point(240, 44);
            this.hart12.Size = new System.Drawing.Size(50, 19);
            this.hart12.Text = "12";
            // 
            // hart13
            // 
            this.hart13.Name = "hart13";
            this.hart13.Location = new System.Drawing.Point(298, 44);
            this.hart13.Size = new System.Drawing.Size(50, 19);
            this.hart13.Text = "13";
            // 
            // hart14
            // 
            this.hart14.Name = "hart14";
            this.hart14.Location = new System.Drawing.Point(356, 44);
            this.hart14.Size = new System.Drawing.Size(50, 19);
            this.hart14.Text = "14";
            // 
            // hart15
            // 
            this.hart15.Name = "hart15";
            this.hart15.Location = new System.Drawing.Point(414, 44);
            this.hart15.Size = new System.Drawing.Size(50, 19);
            this.hart15.Text = "15";
            // 
            // pactwarebox
            // 
            this.pactwarebox.Controls.Add(this.createVirtualCOMPort);
            this.pactwarebox.Controls.Add(this.vsportstatus);
            this.pactwarebox.Controls.Add(this.launchPACTware);
            this.pactwarebox.Controls.Add(this.launchRadarMaster);
            this.pactwarebox.Controls.Add(this.txlabel);
            this.pactwarebox.Controls.Add(this.txlight);
            this.pactwarebox.Controls.Add(this.rxlabel);
            this.pactwarebox.Controls.Add(this.rxlight);
            this.pactwarebox.Name = "pactwarebox";
            this.pactwarebox.Location = new System.Drawing.Point(12, 480);
            this.pactwarebox.Size = new System.Drawing.Size(488, 76);
            this.pactwarebox.Text = "PACTware";
            this.pactwarebox.Visible = false;
            // 
            // createVirtualCOMPort
            // 
            this.createVirtualCOMPort.Name = "createVirtualCOMPort";
            this.createVirtualCOMPort.Location = new System.Drawing.Point(8, 18);
            this.createVirtualCOMPort.Size = new System.Drawing.Size(140, 23);
            this.createVirtualCOMPort.Text = "Create Virtual COM Port";
            // 
            // vsportstatus
            // 
            this.vsportstatus.Name = "vsportstatus";
            this.vsportstatus.Location = new System.Drawing.Point(155, 23);
            this.vsportstatus.Size = new System.Drawing.Size(150, 15);
            this.vsportstatus.Text = "No virtual COM port";
            // 
            // launchPACTware
            // 
            this.launchPACTware.Name = "launchPACTware";
            this.launchPACTware.Location = new System.Drawing.Point(8, 46);
            this.launchPACTware.Size = new System.Drawing.Size(140, 23);
            this.launchPACTware.Text = "Launch PACTware";
            // 
            // launchRadarMaster
            // 
            this.launchRadarMaster.Name = "launchRadarMaster";
            this.launchRadarMaster.Location = new System.Drawing.Point(155, 46);
            this.launchRadarMaster.Size = new System.Drawing.Size(140, 23);
            this.launchRadarMaster.Text = "Launch RadarMaster";
            // 
            // txlabel
            // 
            this.txlabel.Name = "txlabel";
            this.txlabel.Location = new System.Drawing.Point(320, 23);
            this.txlabel.Size = new System.Drawing.Size(20, 15);
            this.txlabel.Text = "TX";
            // 
            // txlight
            // 
            this.txlight.Name = "txlight";
            this.txlight.Location = new System.Drawing.Point(345, 23);
            this.txlight.Size = new System.Drawing.Size(14, 14);
            this.txlight.BackColor = System.Drawing.Color.DarkGreen;
            // 
            // rxlabel
            // 
            this.rxlabel.Name = "rxlabel";
            this.rxlabel.Location = new System.Drawing.Point(370, 23);
            this.rxlabel.Size = new System.Drawing.Size(20, 15);
            this.rxlabel.Text = "RX";
            // 
            // rxlight
            // 
            this.rxlight.Name = "rxlight";
            this.rxlight.Location = new System.Drawing.Point(395, 23);
            this.rxlight.Size = new System.Drawing.Size(14, 14);
            this.rxlight.BackColor = System.Drawing.Color.DarkGreen;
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
            this.btnForceCheckin.Text = "HART Checkin";
            this.btnForceCheckin.Visible = false;
            this.btnForceCheckin.Click += new System.EventHandler(this.btnForceCheckin_Click);
            // 
            // gbRegisterValues
            // 
            this.gbRegisterValues.Controls.Add(this.registerlist);
            this.gbRegisterValues.Controls.Add(this.btnUpdateRegisters);
            this.gbRegisterValues.Name = "gbRegisterValues";
            this.gbRegisterValues.Location = new System.Drawing.Point(510, 58);
            this.gbRegisterValues.Size = new System.Drawing.Size(355, 470);
            this.gbRegisterValues.Text = "Reported HART Values";
            // 
            // registerlist
            // 
            this.registerlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.reportaddr, this.reportfield, this.reportvalue });
            this.registerlist.Name = "registerlist";
            this.registerlist.Location = new System.Drawing.Point(8, 20);
            this.registerlist.Size = new System.Drawing.Size(339, 410);
            this.registerlist.View = System.Windows.Forms.View.Details;
            this.registerlist.FullRowSelect = true;
            this.registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "3002", "Low Battery", "Unknown" }));
            this.registerlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "3003", "Battery (mV)", "Unknown" }));
            // 
            // reportaddr
            // 
            this.reportaddr.Text = "Register";
            this.reportaddr.Width = 80;
            // 
            // reportfield
            // 
            this.reportfield.Text = "Field";
            this.reportfield.Width = 160;
            // 
            // reportvalue
            // 
            this.reportvalue.Text = "Value";
            this.reportvalue.Width = 90;
            // 
            // btnUpdateRegisters
            // 
            this.btnUpdateRegisters.Name = "btnUpdateRegisters";
            this.btnUpdateRegisters.Location = new System.Drawing.Point(8, 436);
            this.btnUpdateRegisters.Size = new System.Drawing.Size(200, 25);
            this.btnUpdateRegisters.Text = "Update Reported HART Values";
            this.btnUpdateRegisters.Click += new System.EventHandler(this.btnForceCheckin_Click);
            // 
            // battlifebox
            // 
            this.battlifebox.Controls.Add(this.lblBattLifeBox);
            this.battlifebox.Name = "battlifebox";
            this.battlifebox.Location = new System.Drawing.Point(510, 532);
            this.battlifebox.Size = new System.Drawing.Size(355, 58);
            this.battlifebox.Text = "Battery";
            // 
            // lblBattLifeBox
            // 
            this.lblBattLifeBox.Name = "lblBattLifeBox";
            this.lblBattLifeBox.Location = new System.Drawing.Point(135, 24);
            this.lblBattLifeBox.Size = new System.Drawing.Size(80, 15);
            this.lblBattLifeBox.Text = "Unknown";
            // 
            // frmLinkScout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(875, 660);
            this.MainMenuStrip = this.menustrip;
            this.Name = "frmLinkScout";
            this.Text = "Link Scout";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLinkScout_FormClosing);
            this.Shown += new System.EventHandler(this.frmLinkScout_Shown);
            this.Controls.Add(this.menustrip);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.status);
            this.Controls.Add(this.comBox);
            this.Controls.Add(this.configlist);
            this.Controls.Add(this.gbSettingsRadio);
            this.Controls.Add(this.gbSettingsDevice);
            this.Controls.Add(this.gbSettingsHART);
            this.Controls.Add(this.pactwarebox);
            this.Controls.Add(this.btnRefreshInfo);
            this.Controls.Add(this.btnApplyAllSettings);
            this.Controls.Add(this.btnForceCheckin);
            this.Controls.Add(this.gbRegisterValues);
            this.Controls.Add(this.battlifebox);
            this.menustrip.ResumeLayout(false);
            this.menustrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.status.ResumeLayout(false);
            this.status.PerformLayout();
            this.comBox.ResumeLayout(false);
            this.comBox.PerformLayout();
            this.gbSettingsRadio.ResumeLayout(false);
            this.gbSettingsRadio.PerformLayout();
            this.gbSettingsDevice.ResumeLayout(false);
            this.gbSettingsDevice.PerformLayout();
            this.gbSettingsHART.ResumeLayout(false);
            this.gbSettingsHART.PerformLayout();
            this.pactwarebox.ResumeLayout(false);
            this.pactwarebox.PerformLayout();
            this.gbRegisterValues.ResumeLayout(false);
            this.gbRegisterValues.PerformLayout();
            this.battlifebox.ResumeLayout(false);
            this.battlifebox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
