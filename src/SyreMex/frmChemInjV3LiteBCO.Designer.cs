namespace SyreMex
{
    partial class frmChemInjV3LiteBCO
    {

        private void InitializeComponent()
        {
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pressureSensorZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSpecificGravityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbCryptoHide = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroTotalVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearInjectionErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourlyVolumeLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeRadioFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.PrinoTiaWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mbmenustrip = new System.Windows.Forms.MenuStrip();
            this.radioStateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioupdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.bootloaderUpdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.TemporaryHoldWarning = new System.Windows.Forms.ToolStripTextBox();
            this.mbstatus = new System.Windows.Forms.StatusStrip();
            this.statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mbcomBox = new System.Windows.Forms.GroupBox();
            this.mbcomSelect = new System.Windows.Forms.Label();
            this.cbComList = new System.Windows.Forms.ComboBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOffline = new System.Windows.Forms.Button();
            this.tbComStatus = new System.Windows.Forms.TextBox();
            this.lvConfigList = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.btnRefreshInfo = new System.Windows.Forms.Button();
            this.btnApplyAllSettings = new System.Windows.Forms.Button();
            this.gbDeviceSettings = new System.Windows.Forms.GroupBox();
            this.lblnodename = new System.Windows.Forms.Label();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.lblmbbaud = new System.Windows.Forms.Label();
            this.baudbox = new System.Windows.Forms.ComboBox();
            this.lblmbuart = new System.Windows.Forms.Label();
            this.uartbox = new System.Windows.Forms.ComboBox();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.gbRadioSettings = new System.Windows.Forms.GroupBox();
            this.lblRadioRange = new System.Windows.Forms.Label();
            this.radiorangebox = new System.Windows.Forms.ComboBox();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.cbRadioNetwork = new System.Windows.Forms.ComboBox();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.cbRadioGroup = new System.Windows.Forms.ComboBox();
            this.cbCryptoOn = new System.Windows.Forms.CheckBox();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.tbCryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dtpContractHour = new System.Windows.Forms.DateTimePicker();
            this.gbBAV = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbBavBct = new System.Windows.Forms.TextBox();
            this.cbBavBctUnits = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbBavVolume = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.gbBATT = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbBattBct = new System.Windows.Forms.TextBox();
            this.cbBattBctUnits = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbBattRatio = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbBATV = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbBatvMasterVolume = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbBatvVolume = new System.Windows.Forms.TextBox();
            this.gbBOD = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbBodVolume = new System.Windows.Forms.TextBox();
            this.btnTriggerBOD = new System.Windows.Forms.Button();
            this.btnCancelBatch = new System.Windows.Forms.Button();
            this.btnResetBatch = new System.Windows.Forms.Button();
            this.btnManualBatch = new System.Windows.Forms.Button();
            this.gbClock = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.clockselect = new System.Windows.Forms.DateTimePicker();
            this.readClock = new System.Windows.Forms.Button();
            this.setClock = new System.Windows.Forms.Button();
            this.syncClockwithPC = new System.Windows.Forms.Button();
            this.gbCalibration = new System.Windows.Forms.GroupBox();
            this.lblCalibration = new System.Windows.Forms.Label();
            this.forceCal = new System.Windows.Forms.Button();
            this.stopCalibration = new System.Windows.Forms.Button();
            this.lblForceCal = new System.Windows.Forms.Label();
            this.lblLastCalTime = new System.Windows.Forms.Label();
            this.LASTCALTIME_o = new System.Windows.Forms.Label();
            this.lblPumpConstant = new System.Windows.Forms.Label();
            this.PUMPCONST_o = new System.Windows.Forms.Label();
            this.lblCalVoltage = new System.Windows.Forms.Label();
            this.tbCalVoltage = new System.Windows.Forms.Label();
            this.pumpCalStatus = new System.Windows.Forms.TextBox();
            this.lblPumpNotCalWarning = new System.Windows.Forms.Label();
            this.gbManual = new System.Windows.Forms.GroupBox();
            this.lblpumpcontrol = new System.Windows.Forms.Label();
            this.pumpStatus = new System.Windows.Forms.TextBox();
            this.btnPumpOn = new System.Windows.Forms.Button();
            this.btnPumpOff = new System.Windows.Forms.Button();
            this.lblvalvecontrol = new System.Windows.Forms.Label();
            this.valveStatus = new System.Windows.Forms.TextBox();
            this.btnValveEnergize = new System.Windows.Forms.Button();
            this.btnValveDeenergize = new System.Windows.Forms.Button();
            this.gbErrors = new System.Windows.Forms.GroupBox();
            this.errorlabel = new System.Windows.Forms.Label();
            this.errorBits = new System.Windows.Forms.Label();
            this.calerrorlabel = new System.Windows.Forms.Label();
            this.calerrorBits = new System.Windows.Forms.Label();
            this.btnForceCheckin = new System.Windows.Forms.Button();
            this.gbReportedRegisters = new System.Windows.Forms.GroupBox();
            this.lvRegisterList = new System.Windows.Forms.ListView();
            this.reportaddr = new System.Windows.Forms.ColumnHeader();
            this.reportfield = new System.Windows.Forms.ColumnHeader();
            this.reportvalue = new System.Windows.Forms.ColumnHeader();
            this.btnUpdateRegisters = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // errorProvider1
            //
            //
            // menuStrip1
            //
            this.menuStrip1.Name = "menuStrip1";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            //
            // saveSettingsToFileToolStripMenuItem
            //
            this.saveSettingsToFileToolStripMenuItem.Name = "saveSettingsToFileToolStripMenuItem";
            this.saveSettingsToFileToolStripMenuItem.Text = "Save Settings to File...";
            this.saveSettingsToFileToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToFileToolStripMenuItem_Click);
            //
            // loadSettingsFromFileToolStripMenuItem
            //
            this.loadSettingsFromFileToolStripMenuItem.Name = "loadSettingsFromFileToolStripMenuItem";
            this.loadSettingsFromFileToolStripMenuItem.Text = "Load Settings from File...";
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
            this.settingsToolStripMenuItem.Text = "Settings";
            //
            // systemSettingsToolStripMenuItem
            //
            this.systemSettingsToolStripMenuItem.Name = "systemSettingsToolStripMenuItem";
            this.systemSettingsToolStripMenuItem.Text = "System Settings...";
            this.systemSettingsToolStripMenuItem.Click += new System.EventHandler(this.systemSettingsToolStripMenuItem_Click);
            //
            // pressureSensorZeroToolStripMenuItem
            //
            this.pressureSensorZeroToolStripMenuItem.Name = "pressureSensorZeroToolStripMenuItem";
            this.pressureSensorZeroToolStripMenuItem.Text = "Pressure Sensor Zero...";
            this.pressureSensorZeroToolStripMenuItem.Click += new System.EventHandler(this.pressureSensorZeroToolStripMenuItem_Click);
            //
            // setSpecificGravityToolStripMenuItem
            //
            this.setSpecificGravityToolStripMenuItem.Name = "setSpecificGravityToolStripMenuItem";
            this.setSpecificGravityToolStripMenuItem.Text = "Specific Gravity...";
            this.setSpecificGravityToolStripMenuItem.Click += new System.EventHandler(this.setSpecificGravityToolStripMenuItem_Click);
            //
            // modbusSettingsToolStripMenuItem
            //
            this.modbusSettingsToolStripMenuItem.Name = "modbusSettingsToolStripMenuItem";
            this.modbusSettingsToolStripMenuItem.Text = "Modbus TCP Settings...";
            this.modbusSettingsToolStripMenuItem.Click += new System.EventHandler(this.modbusSettingsToolStripMenuItem_Click);
            //
            // cbCryptoHide
            //
            this.cbCryptoHide.Name = "cbCryptoHide";
            this.cbCryptoHide.Text = "Hide Encryption Key";
            this.cbCryptoHide.CheckOnClick = true;
            this.cbCryptoHide.Click += new System.EventHandler(this.cryptoHide_Click);
            this.cbCryptoHide.CheckedChanged += new System.EventHandler(this.crypto_hidePWField);
            //
            // zeroTotalVolumeToolStripMenuItem
            //
            this.zeroTotalVolumeToolStripMenuItem.Name = "zeroTotalVolumeToolStripMenuItem";
            this.zeroTotalVolumeToolStripMenuItem.Text = "Zero Total Volume";
            this.zeroTotalVolumeToolStripMenuItem.Click += new System.EventHandler(this.zeroTotalVolumeToolStripMenuItem_Click);
            //
            // clearInjectionErrorsToolStripMenuItem
            //
            this.clearInjectionErrorsToolStripMenuItem.Name = "clearInjectionErrorsToolStripMenuItem";
            this.clearInjectionErrorsToolStripMenuItem.Text = "Clear Injection Errors";
            this.clearInjectionErrorsToolStripMenuItem.Click += new System.EventHandler(this.clearInjectionErrorsToolStripMenuItem_Click);
            //
            // hourlyVolumeLogToolStripMenuItem
            //
            this.hourlyVolumeLogToolStripMenuItem.Name = "hourlyVolumeLogToolStripMenuItem";
            this.hourlyVolumeLogToolStripMenuItem.Text = "Batch History Log...";
            this.hourlyVolumeLogToolStripMenuItem.Click += new System.EventHandler(this.batchHistoryLogToolStripMenuItem_Click);
            //
            // updatesToolStripMenuItem
            //
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Text = "Updates";
            //
            // upgradeMainboardFirmwareToolStripMenuItem
            //
            this.upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            this.upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware...";
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFirmwareToolStripMenuItem_Click);
            //
            // upgradeRadioFirmwareToolStripMenuItem
            //
            this.upgradeRadioFirmwareToolStripMenuItem.Name = "upgradeRadioFirmwareToolStripMenuItem";
            this.upgradeRadioFirmwareToolStripMenuItem.Text = "Upgrade Radio Firmware...";
            this.upgradeRadioFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeRadioFirmwareToolStripMenuItem_Click);
            //
            // toolsToolStripMenuItem
            //
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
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
            // radioStateToolStripMenuItem
            //
            this.radioStateToolStripMenuItem.Name = "radioStateToolStripMenuItem";
            this.radioStateToolStripMenuItem.Text = "Radio State";
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            //
            // helpToolStripMenuItem1
            //
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            //
            // PrinoTiaWebsiteToolStripMenuItem
            //
            this.PrinoTiaWebsiteToolStripMenuItem.Name = "PrinoTiaWebsiteToolStripMenuItem";
            this.PrinoTiaWebsiteToolStripMenuItem.Text = "Website";
            this.PrinoTiaWebsiteToolStripMenuItem.Click += new System.EventHandler(this.prinotiaWebsiteToolStripMenuItem_Click);
            //
            // mbmenustrip
            //
            this.mbmenustrip.Name = "mbmenustrip";
            //
            // radioStateMenuItem
            //
            this.radioStateMenuItem.Name = "radioStateMenuItem";
            this.radioStateMenuItem.Text = "Unknown";
            //
            // updateAvailable
            //
            this.updateAvailable.Name = "updateAvailable";
            this.updateAvailable.Size = new System.Drawing.Size(150, 23);
            this.updateAvailable.Text = "Mainboard update available";
            this.updateAvailable.Visible = false;
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            //
            // radioupdateAvailable
            //
            this.radioupdateAvailable.Name = "radioupdateAvailable";
            this.radioupdateAvailable.Size = new System.Drawing.Size(150, 23);
            this.radioupdateAvailable.Text = "Radio update available";
            this.radioupdateAvailable.Visible = false;
            this.radioupdateAvailable.Click += new System.EventHandler(this.radioupdateAvailable_Click);
            //
            // bootloaderUpdateAvailable
            //
            this.bootloaderUpdateAvailable.Name = "bootloaderUpdateAvailable";
            this.bootloaderUpdateAvailable.Size = new System.Drawing.Size(150, 23);
            this.bootloaderUpdateAvailable.Text = "Bootloader update available";
            this.bootloaderUpdateAvailable.Visible = false;
            this.bootloaderUpdateAvailable.Click += new System.EventHandler(this.bootloaderUpdateAvailable_Click);
            //
            // radioWarning
            //
            this.radioWarning.Name = "radioWarning";
            this.radioWarning.Size = new System.Drawing.Size(150, 23);
            this.radioWarning.Visible = false;
            //
            // TemporaryHoldWarning
            //
            this.TemporaryHoldWarning.Name = "TemporaryHoldWarning";
            this.TemporaryHoldWarning.Size = new System.Drawing.Size(150, 23);
            this.TemporaryHoldWarning.Text = "Temporary Hold";
            this.TemporaryHoldWarning.Visible = false;
            //
            // mbstatus
            //
            this.mbstatus.Name = "mbstatus";
            //
            // statuslabel
            //
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Text = "Not Connected";
            this.statuslabel.TextChanged += new System.EventHandler(this.statuslabel_TextChanged);
            //
            // mbcomBox
            //
            this.mbcomBox.Name = "mbcomBox";
            this.mbcomBox.Location = new System.Drawing.Point(8, 56);
            this.mbcomBox.Size = new System.Drawing.Size(300, 105);
            this.mbcomBox.Text = "COM Port";
            //
            // mbcomSelect
            //
            this.mbcomSelect.Name = "mbcomSelect";
            this.mbcomSelect.Location = new System.Drawing.Point(8, 20);
            this.mbcomSelect.Size = new System.Drawing.Size(60, 20);
            this.mbcomSelect.Text = "Port:";
            //
            // cbComList
            //
            this.cbComList.Name = "cbComList";
            this.cbComList.Location = new System.Drawing.Point(70, 18);
            this.cbComList.Size = new System.Drawing.Size(120, 21);
            //
            // btnRefresh
            //
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Location = new System.Drawing.Point(196, 16);
            this.btnRefresh.Size = new System.Drawing.Size(96, 23);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.mbrefreshButton_Click);
            //
            // btnOpen
            //
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Location = new System.Drawing.Point(8, 45);
            this.btnOpen.Size = new System.Drawing.Size(90, 23);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.mbopenButton_Click);
            //
            // btnClose
            //
            this.btnClose.Name = "btnClose";
            this.btnClose.Location = new System.Drawing.Point(102, 45);
            this.btnClose.Size = new System.Drawing.Size(90, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Enabled = false;
            this.btnClose.Click += new System.EventHandler(this.mbcloseButton_Click);
            //
            // btnOffline
            //
            this.btnOffline.Name = "btnOffline";
            this.btnOffline.Location = new System.Drawing.Point(196, 45);
            this.btnOffline.Size = new System.Drawing.Size(96, 23);
            this.btnOffline.Text = "Offline";
            this.btnOffline.Click += new System.EventHandler(this.offlineButton_Click);
            //
            // tbComStatus
            //
            this.tbComStatus.Name = "tbComStatus";
            this.tbComStatus.Location = new System.Drawing.Point(8, 75);
            this.tbComStatus.Size = new System.Drawing.Size(284, 20);
            this.tbComStatus.Text = "No COM Port Open";
            this.tbComStatus.ReadOnly = true;
            //
            // lvConfigList
            //
            this.lvConfigList.Name = "lvConfigList";
            this.lvConfigList.Location = new System.Drawing.Point(8, 166);
            this.lvConfigList.Size = new System.Drawing.Size(300, 100);
            this.lvConfigList.View = System.Windows.Forms.View.Details;
            this.lvConfigList.Items.AddRange(new System.Windows.Forms.ListViewItem[] { new System.Windows.Forms.ListViewItem(new string[] { "Product", "Unknown" }), new System.Windows.Forms.ListViewItem(new string[] { "Mainboard Version", "Unknown" }), new System.Windows.Forms.ListViewItem(new string[] { "Radio Version", "Unknown" }), new System.Windows.Forms.ListViewItem(new string[] { "Radio Address", "Unknown" }) });
            //
            // Field
            //
            this.Field.Text = "Field";
            this.Field.Width = 140;
            //
            // Value
            //
            this.Value.Text = "Value";
            this.Value.Width = 150;
            //
            // btnRefreshInfo
            //
            this.btnRefreshInfo.Name = "btnRefreshInfo";
            this.btnRefreshInfo.Location = new System.Drawing.Point(8, 272);
            this.btnRefreshInfo.Size = new System.Drawing.Size(145, 23);
            this.btnRefreshInfo.Text = "Refresh Info";
            this.btnRefreshInfo.Click += new System.EventHandler(this.btnRefreshInfo_Click);
            //
            // btnApplyAllSettings
            //
            this.btnApplyAllSettings.Name = "btnApplyAllSettings";
            this.btnApplyAllSettings.Location = new System.Drawing.Point(160, 272);
            this.btnApplyAllSettings.Size = new System.Drawing.Size(148, 23);
            this.btnApplyAllSettings.Text = "Apply All Settings";
            this.btnApplyAllSettings.Click += new System.EventHandler(this.btnApplyAllSettings_Click);
            //
            // gbDeviceSettings
            //
            this.gbDeviceSettings.Name = "gbDeviceSettings";
            this.gbDeviceSettings.Location = new System.Drawing.Point(8, 300);
            this.gbDeviceSettings.Size = new System.Drawing.Size(300, 150);
            this.gbDeviceSettings.Text = "Device Settings";
            //
            // lblnodename
            //
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Location = new System.Drawing.Point(8, 20);
            this.lblnodename.Size = new System.Drawing.Size(110, 20);
            this.lblnodename.Text = "Device Name:";
            //
            // nodenamebox
            //
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Location = new System.Drawing.Point(120, 18);
            this.nodenamebox.Size = new System.Drawing.Size(170, 20);
            this.nodenamebox.TextChanged += new System.EventHandler(this.nodenamebox_TextChanged);
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            //
            // lblmodbusid
            //
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Location = new System.Drawing.Point(8, 45);
            this.lblmodbusid.Size = new System.Drawing.Size(110, 20);
            this.lblmodbusid.Text = "Modbus ID:";
            //
            // modbusidbox
            //
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Location = new System.Drawing.Point(120, 43);
            this.modbusidbox.Size = new System.Drawing.Size(170, 20);
            this.modbusidbox.TextChanged += new System.EventHandler(this.modbusidbox_TextChanged);
            //
            // lblmbbaud
            //
            this.lblmbbaud.Name = "lblmbbaud";
            this.lblmbbaud.Location = new System.Drawing.Point(8, 70);
            this.lblmbbaud.Size = new System.Drawing.Size(110, 20);
            this.lblmbbaud.Text = "RS485 Baud Rate:";
            //
            // baudbox
            //
            this.baudbox.Name = "baudbox";
            this.baudbox.Location = new System.Drawing.Point(120, 68);
            this.baudbox.Size = new System.Drawing.Size(170, 21);
            this.baudbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudbox.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600" });
            this.baudbox.SelectedIndexChanged += new System.EventHandler(this.baudbox_SelectedIndexChanged);
            //
            // lblmbuart
            //
            this.lblmbuart.Name = "lblmbuart";
            this.lblmbuart.Location = new System.Drawing.Point(8, 95);
            this.lblmbuart.Size = new System.Drawing.Size(110, 20);
            this.lblmbuart.Text = "RS485 UART Mode:";
            //
            // uartbox
            //
            this.uartbox.Name = "uartbox";
            this.uartbox.Location = new System.Drawing.Point(120, 93);
            this.uartbox.Size = new System.Drawing.Size(170, 21);
            this.uartbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uartbox.Items.AddRange(new object[] { "8N1", "8E1", "8O1", "8N2", "8E2", "8O2" });
            this.uartbox.SelectedIndexChanged += new System.EventHandler(this.uartbox_SelectedIndexChanged);
            //
            // lblcheckin
            //
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Location = new System.Drawing.Point(8, 120);
            this.lblcheckin.Size = new System.Drawing.Size(110, 20);
            this.lblcheckin.Text = "Checkin Interval:";
            //
            // checkinbox
            //
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Location = new System.Drawing.Point(120, 118);
            this.checkinbox.Size = new System.Drawing.Size(170, 21);
            this.checkinbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkinbox.SelectedIndexChanged += new System.EventHandler(this.checkinbox_SelectedIndexChanged);
            //
            // gbRadioSettings
            //
            this.gbRadioSettings.Name = "gbRadioSettings";
            this.gbRadioSettings.Location = new System.Drawing.Point(8, 455);
            this.gbRadioSettings.Size = new System.Drawing.Size(300, 175);
            this.gbRadioSettings.Text = "Radio Settings";
            //
            // lblRadioRange
            //
            this.lblRadioRange.Name = "lblRadioRange";
            this.lblRadioRange.Location = new System.Drawing.Point(8, 20);
            this.lblRadioRange.Size = new System.Drawing.Size(110, 20);
            this.lblRadioRange.Text = "Radio Range:";
            //
            // radiorangebox
            //
            this.radiorangebox.Name = "radiorangebox";
            this.radiorangebox.Location = new System.Drawing.Point(120, 18);
            this.radiorangebox.Size = new System.Drawing.Size(170, 21);
            this.radiorangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiorangebox.Items.AddRange(new object[] { "Standard (5 dBm)", "Extended (-20 dBm)" });
            this.radiorangebox.SelectedIndexChanged += new System.EventHandler(this.radiorangebox_SelectedIndexChanged);
            //
            // lblradionetwork
            //
            this.lblradionetwork.Name = "lblradionetwork";
            this.lblradionetwork.Location = new System.Drawing.Point(8, 45);
            this.lblradionetwork.Size = new System.Drawing.Size(110, 20);
            this.lblradionetwork.Text = "Network:";
            //
            // cbRadioNetwork
            //
            this.cbRadioNetwork.Name = "cbRadioNetwork";
            this.cbRadioNetwork.Location = new System.Drawing.Point(120, 43);
            this.cbRadioNetwork.Size = new System.Drawing.Size(170, 21);
            this.cbRadioNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRadioNetwork.Items.AddRange(new object[] { "1", "2", "3", "4", "5", "6", "7", "8" });
            this.cbRadioNetwork.SelectedIndexChanged += new System.EventHandler(this.radionetworkbox_SelectedIndexChanged);
            //
            // lblradiogroup
            //
            this.lblradiogroup.Name = "lblradiogroup";
            this.lblradiogroup.Location = new System.Drawing.Point(8, 70);
            this.lblradiogroup.Size = new System.Drawing.Size(110, 20);
            this.lblradiogroup.Text = "Group:";
            //
            // cbRadioGroup
            //
            this.cbRadioGroup.Name = "cbRadioGroup";
            this.cbRadioGroup.Location = new System.Drawing.Point(120, 68);
            this.cbRadioGroup.Size = new System.Drawing.Size(170, 21);
            this.cbRadioGroup.SelectedIndexChanged += new System.EventHandler(this.radiogroupbox_SelectedIndexChanged);
            this.cbRadioGroup.TextChanged += new System.EventHandler(this.radiogroupbox_SelectedIndexChanged);
            //
            // cbCryptoOn
            //
            this.cbCryptoOn.Name = "cbCryptoOn";
            this.cbCryptoOn.Location = new System.Drawing.Point(8, 95);
            this.cbCryptoOn.Size = new System.Drawing.Size(110, 20);
            this.cbCryptoOn.Text = "Encryption";
            this.cbCryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            //
            // cryptoDesc
            //
            this.cryptoDesc.Name = "cryptoDesc";
            this.cryptoDesc.Location = new System.Drawing.Point(8, 120);
            this.cryptoDesc.Size = new System.Drawing.Size(110, 20);
            this.cryptoDesc.Text = "Corporate ID:";
            //
            // tbCryptoKey
            //
            this.tbCryptoKey.Name = "tbCryptoKey";
            this.tbCryptoKey.Location = new System.Drawing.Point(120, 118);
            this.tbCryptoKey.Size = new System.Drawing.Size(170, 20);
            this.tbCryptoKey.TextChanged += new System.EventHandler(this.cryptoKey_TextChanged);
            //
            // cryptoHelp
            //
            this.cryptoHelp.Name = "cryptoHelp";
            this.cryptoHelp.Location = new System.Drawing.Point(120, 145);
            this.cryptoHelp.Size = new System.Drawing.Size(100, 20);
            this.cryptoHelp.Text = "What is this?";
            this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
            //
            // gbMode
            //
            this.gbMode.Name = "gbMode";
            this.gbMode.Location = new System.Drawing.Point(316, 56);
            this.gbMode.Size = new System.Drawing.Size(330, 400);
            this.gbMode.Text = "Mode";
            //
            // label18
            //
            this.label18.Name = "label18";
            this.label18.Location = new System.Drawing.Point(8, 20);
            this.label18.Size = new System.Drawing.Size(110, 20);
            this.label18.Text = "Mode:";
            //
            // cbMode
            //
            this.cbMode.Name = "cbMode";
            this.cbMode.Location = new System.Drawing.Point(120, 18);
            this.cbMode.Size = new System.Drawing.Size(150, 21);
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.Items.AddRange(new object[] { "DISABLED", "MANUAL", "BAV", "BAT-T", "BAT-V", "BOD" });
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            //
            // label12
            //
            this.label12.Name = "label12";
            this.label12.Location = new System.Drawing.Point(8, 45);
            this.label12.Size = new System.Drawing.Size(110, 20);
            this.label12.Text = "Contract Hour:";
            //
            // dtpContractHour
            //
            this.dtpContractHour.Name = "dtpContractHour";
            this.dtpContractHour.Location = new System.Drawing.Point(120, 43);
            this.dtpContractHour.Size = new System.Drawing.Size(100, 20);
            this.dtpContractHour.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpContractHour.CustomFormat = "HH:mm";
            this.dtpContractHour.ShowUpDown = true;
            this.dtpContractHour.ValueChanged += new System.EventHandler(this.contractHour_ValueChanged);
            //
            // gbBAV
            //
            this.gbBAV.Name = "gbBAV";
            this.gbBAV.Location = new System.Drawing.Point(8, 70);
            this.gbBAV.Size = new System.Drawing.Size(314, 75);
            this.gbBAV.Text = "Batch Auto Volume";
            //
            // label1
            //
            this.label1.Name = "label1";
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "Cycle time:";
            //
            // tbBavBct
            //
            this.tbBavBct.Name = "tbBavBct";
            this.tbBavBct.Location = new System.Drawing.Point(120, 18);
            this.tbBavBct.Size = new System.Drawing.Size(80, 20);
            this.tbBavBct.TextChanged += new System.EventHandler(this.tbBavBct_TextChanged);
            //
            // cbBavBctUnits
            //
            this.cbBavBctUnits.Name = "cbBavBctUnits";
            this.cbBavBctUnits.Location = new System.Drawing.Point(206, 18);
            this.cbBavBctUnits.Size = new System.Drawing.Size(100, 21);
            this.cbBavBctUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBavBctUnits.Items.AddRange(new object[] { "Hours", "Days" });
            this.cbBavBctUnits.SelectedIndexChanged += new System.EventHandler(this.cbBavBctUnits_SelectedIndexChanged);
            //
            // label9
            //
            this.label9.Name = "label9";
            this.label9.Location = new System.Drawing.Point(8, 45);
            this.label9.Size = new System.Drawing.Size(110, 20);
            this.label9.Text = "Volume (qt):";
            //
            // tbBavVolume
            //
            this.tbBavVolume.Name = "tbBavVolume";
            this.tbBavVolume.Location = new System.Drawing.Point(120, 43);
            this.tbBavVolume.Size = new System.Drawing.Size(80, 20);
            this.tbBavVolume.TextChanged += new System.EventHandler(this.tbBavVolume_TextChanged);
            //
            // label11
            //
            this.label11.Name = "label11";
            this.label11.Location = new System.Drawing.Point(206, 45);
            this.label11.Size = new System.Drawing.Size(100, 20);
            //
            // gbBATT
            //
            this.gbBATT.Name = "gbBATT";
            this.gbBATT.Location = new System.Drawing.Point(8, 150);
            this.gbBATT.Size = new System.Drawing.Size(314, 75);
            this.gbBATT.Text = "Batch Auto Track Timed";
            //
            // label6
            //
            this.label6.Name = "label6";
            this.label6.Location = new System.Drawing.Point(8, 20);
            this.label6.Size = new System.Drawing.Size(110, 20);
            this.label6.Text = "Cycle time:";
            //
            // tbBattBct
            //
            this.tbBattBct.Name = "tbBattBct";
            this.tbBattBct.Location = new System.Drawing.Point(120, 18);
            this.tbBattBct.Size = new System.Drawing.Size(80, 20);
            this.tbBattBct.TextChanged += new System.EventHandler(this.tbBattBct_TextChanged);
            //
            // cbBattBctUnits
            //
            this.cbBattBctUnits.Name = "cbBattBctUnits";
            this.cbBattBctUnits.Location = new System.Drawing.Point(206, 18);
            this.cbBattBctUnits.Size = new System.Drawing.Size(100, 21);
            this.cbBattBctUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBattBctUnits.Items.AddRange(new object[] { "Hours", "Days" });
            this.cbBattBctUnits.SelectedIndexChanged += new System.EventHandler(this.cbBattBctUnits_SelectedIndexChanged);
            //
            // label4
            //
            this.label4.Name = "label4";
            this.label4.Location = new System.Drawing.Point(8, 45);
            this.label4.Size = new System.Drawing.Size(110, 20);
            this.label4.Text = "Ratio:";
            //
            // tbBattRatio
            //
            this.tbBattRatio.Name = "tbBattRatio";
            this.tbBattRatio.Location = new System.Drawing.Point(120, 43);
            this.tbBattRatio.Size = new System.Drawing.Size(80, 20);
            this.tbBattRatio.TextChanged += new System.EventHandler(this.tbBattRatio_TextChanged);
            //
            // label3
            //
            this.label3.Name = "label3";
            this.label3.Location = new System.Drawing.Point(206, 45);
            this.label3.Size = new System.Drawing.Size(100, 20);
            //
            // gbBATV
            //
            this.gbBATV.Name = "gbBATV";
            this.gbBATV.Location = new System.Drawing.Point(8, 230);
            this.gbBATV.Size = new System.Drawing.Size(314, 75);
            this.gbBATV.Text = "Batch Auto Track Volume";
            //
            // label15
            //
            this.label15.Name = "label15";
            this.label15.Location = new System.Drawing.Point(8, 20);
            this.label15.Size = new System.Drawing.Size(110, 20);
            this.label15.Text = "Master volume:";
            //
            // tbBatvMasterVolume
            //
            this.tbBatvMasterVolume.Name = "tbBatvMasterVolume";
            this.tbBatvMasterVolume.Location = new System.Drawing.Point(120, 18);
            this.tbBatvMasterVolume.Size = new System.Drawing.Size(80, 20);
            this.tbBatvMasterVolume.TextChanged += new System.EventHandler(this.tbBatvMasterVolume_TextChanged);
            //
            // label14
            //
            this.label14.Name = "label14";
            this.label14.Location = new System.Drawing.Point(8, 45);
            this.label14.Size = new System.Drawing.Size(110, 20);
            this.label14.Text = "Volume (qt):";
            //
            // tbBatvVolume
            //
            this.tbBatvVolume.Name = "tbBatvVolume";
            this.tbBatvVolume.Location = new System.Drawing.Point(120, 43);
            this.tbBatvVolume.Size = new System.Drawing.Size(80, 20);
            this.tbBatvVolume.TextChanged += new System.EventHandler(this.tbBatvVolume_TextChanged);
            //
            // gbBOD
            //
            this.gbBOD.Name = "gbBOD";
            this.gbBOD.Location = new System.Drawing.Point(8, 310);
            this.gbBOD.Size = new System.Drawing.Size(314, 50);
            this.gbBOD.Text = "Batch On Demand";
            //
            // label17
            //
            this.label17.Name = "label17";
            this.label17.Location = new System.Drawing.Point(8, 20);
            this.label17.Size = new System.Drawing.Size(110, 20);
            this.label17.Text = "Volume (qt):";
            //
            // tbBodVolume
            //
            this.tbBodVolume.Name = "tbBodVolume";
            this.tbBodVolume.Location = new System.Drawing.Point(120, 18);
            this.tbBodVolume.Size = new System.Drawing.Size(80, 20);
            this.tbBodVolume.TextChanged += new System.EventHandler(this.tbBodVolume_TextChanged);
            //
            // btnTriggerBOD
            //
            this.btnTriggerBOD.Name = "btnTriggerBOD";
            this.btnTriggerBOD.Location = new System.Drawing.Point(8, 366);
            this.btnTriggerBOD.Size = new System.Drawing.Size(75, 23);
            this.btnTriggerBOD.Text = "Trigger";
            this.btnTriggerBOD.Click += new System.EventHandler(this.btnTriggerBOD_Click);
            //
            // btnCancelBatch
            //
            this.btnCancelBatch.Name = "btnCancelBatch";
            this.btnCancelBatch.Location = new System.Drawing.Point(87, 366);
            this.btnCancelBatch.Size = new System.Drawing.Size(75, 23);
            this.btnCancelBatch.Text = "Cancel";
            this.btnCancelBatch.Click += new System.EventHandler(this.btnCancelBatch_Click);
            //
            // btnResetBatch
            //
            this.btnResetBatch.Name = "btnResetBatch";
            this.btnResetBatch.Location = new System.Drawing.Point(166, 366);
            this.btnResetBatch.Size = new System.Drawing.Size(75, 23);
            this.btnResetBatch.Text = "Reset";
            this.btnResetBatch.Click += new System.EventHandler(this.btnResetBatch_Click);
            //
            // btnManualBatch
            //
            this.btnManualBatch.Name = "btnManualBatch";
            this.btnManualBatch.Location = new System.Drawing.Point(245, 366);
            this.btnManualBatch.Size = new System.Drawing.Size(77, 23);
            this.btnManualBatch.Text = "Manual";
            this.btnManualBatch.Click += new System.EventHandler(this.btnManualBatch_Click);
            //
            // gbClock
            //
            this.gbClock.Name = "gbClock";
            this.gbClock.Location = new System.Drawing.Point(316, 460);
            this.gbClock.Size = new System.Drawing.Size(330, 80);
            this.gbClock.Text = "Clock";
            //
            // label40
            //
            this.label40.Name = "label40";
            this.label40.Location = new System.Drawing.Point(8, 20);
            this.label40.Size = new System.Drawing.Size(60, 20);
            this.label40.Text = "Time:";
            //
            // clockselect
            //
            this.clockselect.Name = "clockselect";
            this.clockselect.Location = new System.Drawing.Point(70, 18);
            this.clockselect.Size = new System.Drawing.Size(200, 20);
            this.clockselect.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.clockselect.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.clockselect.ValueChanged += new System.EventHandler(this.clockselect_ValueChanged);
            //
            // readClock
            //
            this.readClock.Name = "readClock";
            this.readClock.Location = new System.Drawing.Point(8, 45);
            this.readClock.Size = new System.Drawing.Size(100, 23);
            this.readClock.Text = "Read";
            this.readClock.Click += new System.EventHandler(this.readClock_Click);
            //
            // setClock
            //
            this.setClock.Name = "setClock";
            this.setClock.Location = new System.Drawing.Point(112, 45);
            this.setClock.Size = new System.Drawing.Size(100, 23);
            this.setClock.Text = "Set";
            this.setClock.Click += new System.EventHandler(this.setClock_Click);
            //
            // syncClockwithPC
            //
            this.syncClockwithPC.Name = "syncClockwithPC";
            this.syncClockwithPC.Location = new System.Drawing.Point(216, 45);
            this.syncClockwithPC.Size = new System.Drawing.Size(106, 23);
            this.syncClockwithPC.Text = "Sync with PC";
            this.syncClockwithPC.Click += new System.EventHandler(this.syncClockwithPC_Click);
            //
            // gbCalibration
            //
            this.gbCalibration.Name = "gbCalibration";
            this.gbCalibration.Location = new System.Drawing.Point(652, 56);
            this.gbCalibration.Size = new System.Drawing.Size(330, 175);
            this.gbCalibration.Text = "Calibration";
            //
            // lblCalibration
            //
            this.lblCalibration.Name = "lblCalibration";
            this.lblCalibration.Location = new System.Drawing.Point(8, 20);
            this.lblCalibration.Size = new System.Drawing.Size(100, 20);
            this.lblCalibration.Text = "Calibration:";
            //
            // forceCal
            //
            this.forceCal.Name = "forceCal";
            this.forceCal.Location = new System.Drawing.Point(110, 16);
            this.forceCal.Size = new System.Drawing.Size(100, 23);
            this.forceCal.Text = "Force Cal";
            this.forceCal.Click += new System.EventHandler(this.forceCal_Click);
            //
            // stopCalibration (on the form over the Calibration group, which a calibration run locks)
            //
            this.stopCalibration.Name = "stopCalibration";
            this.stopCalibration.Location = new System.Drawing.Point(866, 72);
            this.stopCalibration.Enabled = false;
            this.stopCalibration.Size = new System.Drawing.Size(100, 23);
            this.stopCalibration.Text = "Stop Cal";
            this.stopCalibration.Click += new System.EventHandler(this.stopCalibration_Click);
            //
            // lblForceCal
            //
            this.lblForceCal.Name = "lblForceCal";
            this.lblForceCal.Location = new System.Drawing.Point(8, 45);
            this.lblForceCal.Size = new System.Drawing.Size(310, 20);
            //
            // lblLastCalTime
            //
            this.lblLastCalTime.Name = "lblLastCalTime";
            this.lblLastCalTime.Location = new System.Drawing.Point(8, 70);
            this.lblLastCalTime.Size = new System.Drawing.Size(110, 20);
            this.lblLastCalTime.Text = "Last Calibration:";
            //
            // LASTCALTIME_o
            //
            this.LASTCALTIME_o.Name = "LASTCALTIME_o";
            this.LASTCALTIME_o.Location = new System.Drawing.Point(120, 70);
            this.LASTCALTIME_o.Size = new System.Drawing.Size(200, 20);
            //
            // lblPumpConstant
            //
            this.lblPumpConstant.Name = "lblPumpConstant";
            this.lblPumpConstant.Location = new System.Drawing.Point(8, 95);
            this.lblPumpConstant.Size = new System.Drawing.Size(110, 20);
            this.lblPumpConstant.Text = "Pump Constant:";
            //
            // PUMPCONST_o
            //
            this.PUMPCONST_o.Name = "PUMPCONST_o";
            this.PUMPCONST_o.Location = new System.Drawing.Point(120, 95);
            this.PUMPCONST_o.Size = new System.Drawing.Size(200, 20);
            //
            // lblCalVoltage
            //
            this.lblCalVoltage.Name = "lblCalVoltage";
            this.lblCalVoltage.Location = new System.Drawing.Point(8, 120);
            this.lblCalVoltage.Size = new System.Drawing.Size(110, 20);
            this.lblCalVoltage.Text = "Cal. Voltage:";
            //
            // tbCalVoltage
            //
            this.tbCalVoltage.Name = "tbCalVoltage";
            this.tbCalVoltage.Location = new System.Drawing.Point(120, 120);
            this.tbCalVoltage.Size = new System.Drawing.Size(200, 20);
            //
            // pumpCalStatus
            //
            this.pumpCalStatus.Name = "pumpCalStatus";
            this.pumpCalStatus.Location = new System.Drawing.Point(8, 145);
            this.pumpCalStatus.Size = new System.Drawing.Size(150, 20);
            this.pumpCalStatus.ReadOnly = true;
            //
            // lblPumpNotCalWarning
            //
            this.lblPumpNotCalWarning.Name = "lblPumpNotCalWarning";
            this.lblPumpNotCalWarning.Location = new System.Drawing.Point(162, 147);
            this.lblPumpNotCalWarning.Size = new System.Drawing.Size(160, 20);
            this.lblPumpNotCalWarning.Text = "Pump not calibrated";
            this.lblPumpNotCalWarning.Visible = false;
            //
            // gbManual
            //
            this.gbManual.Name = "gbManual";
            this.gbManual.Location = new System.Drawing.Point(652, 236);
            this.gbManual.Size = new System.Drawing.Size(330, 85);
            this.gbManual.Text = "Manual Control";
            //
            // lblpumpcontrol
            //
            this.lblpumpcontrol.Name = "lblpumpcontrol";
            this.lblpumpcontrol.Location = new System.Drawing.Point(8, 20);
            this.lblpumpcontrol.Size = new System.Drawing.Size(60, 20);
            this.lblpumpcontrol.Text = "Pump:";
            //
            // pumpStatus
            //
            this.pumpStatus.Name = "pumpStatus";
            this.pumpStatus.Location = new System.Drawing.Point(70, 18);
            this.pumpStatus.Size = new System.Drawing.Size(70, 20);
            this.pumpStatus.ReadOnly = true;
            //
            // btnPumpOn
            //
            this.btnPumpOn.Name = "btnPumpOn";
            this.btnPumpOn.Location = new System.Drawing.Point(146, 16);
            this.btnPumpOn.Size = new System.Drawing.Size(85, 23);
            this.btnPumpOn.Text = "On";
            this.btnPumpOn.Click += new System.EventHandler(this.pumpOn_Click);
            //
            // btnPumpOff
            //
            this.btnPumpOff.Name = "btnPumpOff";
            this.btnPumpOff.Location = new System.Drawing.Point(235, 16);
            this.btnPumpOff.Size = new System.Drawing.Size(85, 23);
            this.btnPumpOff.Text = "Off";
            this.btnPumpOff.Click += new System.EventHandler(this.pumpOff_Click);
            //
            // lblvalvecontrol
            //
            this.lblvalvecontrol.Name = "lblvalvecontrol";
            this.lblvalvecontrol.Location = new System.Drawing.Point(8, 50);
            this.lblvalvecontrol.Size = new System.Drawing.Size(60, 20);
            this.lblvalvecontrol.Text = "Valve:";
            //
            // valveStatus
            //
            this.valveStatus.Name = "valveStatus";
            this.valveStatus.Location = new System.Drawing.Point(70, 48);
            this.valveStatus.Size = new System.Drawing.Size(70, 20);
            this.valveStatus.ReadOnly = true;
            //
            // btnValveEnergize
            //
            this.btnValveEnergize.Name = "btnValveEnergize";
            this.btnValveEnergize.Location = new System.Drawing.Point(146, 46);
            this.btnValveEnergize.Size = new System.Drawing.Size(85, 23);
            this.btnValveEnergize.Text = "Energize";
            this.btnValveEnergize.Click += new System.EventHandler(this.btnValveEnergize_Click);
            //
            // btnValveDeenergize
            //
            this.btnValveDeenergize.Name = "btnValveDeenergize";
            this.btnValveDeenergize.Location = new System.Drawing.Point(235, 46);
            this.btnValveDeenergize.Size = new System.Drawing.Size(85, 23);
            this.btnValveDeenergize.Text = "De-energize";
            this.btnValveDeenergize.Click += new System.EventHandler(this.btnValveDeenergize_Click);
            //
            // gbErrors
            //
            this.gbErrors.Name = "gbErrors";
            this.gbErrors.Location = new System.Drawing.Point(652, 326);
            this.gbErrors.Size = new System.Drawing.Size(330, 80);
            this.gbErrors.Text = "Errors";
            //
            // errorlabel
            //
            this.errorlabel.Name = "errorlabel";
            this.errorlabel.Location = new System.Drawing.Point(8, 18);
            this.errorlabel.Size = new System.Drawing.Size(60, 20);
            this.errorlabel.Text = "Errors:";
            //
            // errorBits
            //
            this.errorBits.Name = "errorBits";
            this.errorBits.Location = new System.Drawing.Point(70, 18);
            this.errorBits.Size = new System.Drawing.Size(250, 25);
            //
            // calerrorlabel
            //
            this.calerrorlabel.Name = "calerrorlabel";
            this.calerrorlabel.Location = new System.Drawing.Point(8, 45);
            this.calerrorlabel.Size = new System.Drawing.Size(60, 20);
            this.calerrorlabel.Text = "Cal:";
            //
            // calerrorBits
            //
            this.calerrorBits.Name = "calerrorBits";
            this.calerrorBits.Location = new System.Drawing.Point(70, 45);
            this.calerrorBits.Size = new System.Drawing.Size(250, 25);
            //
            // btnForceCheckin
            //
            this.btnForceCheckin.Name = "btnForceCheckin";
            this.btnForceCheckin.Location = new System.Drawing.Point(652, 412);
            this.btnForceCheckin.Size = new System.Drawing.Size(160, 23);
            this.btnForceCheckin.Text = "Force Checkin";
            this.btnForceCheckin.Click += new System.EventHandler(this.btnForceCheckin_Click);
            //
            // gbReportedRegisters
            //
            this.gbReportedRegisters.Name = "gbReportedRegisters";
            this.gbReportedRegisters.Location = new System.Drawing.Point(988, 56);
            this.gbReportedRegisters.Size = new System.Drawing.Size(330, 575);
            this.gbReportedRegisters.Text = "Reported Registers";
            //
            // lvRegisterList
            //
            this.lvRegisterList.Name = "lvRegisterList";
            this.lvRegisterList.Location = new System.Drawing.Point(8, 18);
            this.lvRegisterList.Size = new System.Drawing.Size(314, 520);
            this.lvRegisterList.View = System.Windows.Forms.View.Details;
            this.lvRegisterList.Items.AddRange(new System.Windows.Forms.ListViewItem[] { new System.Windows.Forms.ListViewItem(new string[] { "0", "Mode", "" }), new System.Windows.Forms.ListViewItem(new string[] { "1", "BAV Cycle Time Units", "" }), new System.Windows.Forms.ListViewItem(new string[] { "2", "BATT Cycle Time Units", "" }), new System.Windows.Forms.ListViewItem(new string[] { "3", "Master Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "4", "Timebase", "" }), new System.Windows.Forms.ListViewItem(new string[] { "5", "Error Status", "" }), new System.Windows.Forms.ListViewItem(new string[] { "6", "Pre-flush Units", "" }), new System.Windows.Forms.ListViewItem(new string[] { "7", "Over-flush Units", "" }), new System.Windows.Forms.ListViewItem(new string[] { "8", "Internal Temp.", "" }), new System.Windows.Forms.ListViewItem(new string[] { "9", "Analog (mV)", "" }), new System.Windows.Forms.ListViewItem(new string[] { "10", "Pump Current", "" }), new System.Windows.Forms.ListViewItem(new string[] { "11", "Avg. Pump Current", "" }), new System.Windows.Forms.ListViewItem(new string[] { "12", "Pump Constant", "" }), new System.Windows.Forms.ListViewItem(new string[] { "13", "BAV Cycle Time", "" }), new System.Windows.Forms.ListViewItem(new string[] { "14", "Scaled", "" }), new System.Windows.Forms.ListViewItem(new string[] { "15", "Tank Level", "" }), new System.Windows.Forms.ListViewItem(new string[] { "16", "Vol. This Period", "" }), new System.Windows.Forms.ListViewItem(new string[] { "17", "Vol. Last Period", "" }), new System.Windows.Forms.ListViewItem(new string[] { "18", "Pump Daily Quarts", "" }), new System.Windows.Forms.ListViewItem(new string[] { "19", "Calc. Daily Quarts", "" }), new System.Windows.Forms.ListViewItem(new string[] { "20", "BAV Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "21", "High Temp. Shutoff", "" }), new System.Windows.Forms.ListViewItem(new string[] { "22", "BATT Cycle Time", "" }), new System.Windows.Forms.ListViewItem(new string[] { "23", "BATT Ratio", "" }), new System.Windows.Forms.ListViewItem(new string[] { "24", "BATV Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "25", "BOD Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "26", "Pre-flush Time", "" }), new System.Windows.Forms.ListViewItem(new string[] { "27", "Over-flush Time", "" }), new System.Windows.Forms.ListViewItem(new string[] { "28", "Accum. Master Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "29", "BATV Master Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "30", "Sync-flush", "" }), new System.Windows.Forms.ListViewItem(new string[] { "31", "Batch Active", "" }), new System.Windows.Forms.ListViewItem(new string[] { "32", "Battery (mV)", "" }) });
            //
            // reportaddr
            //
            this.reportaddr.Text = "#";
            this.reportaddr.Width = 30;
            //
            // reportfield
            //
            this.reportfield.Text = "Register";
            this.reportfield.Width = 160;
            //
            // reportvalue
            //
            this.reportvalue.Text = "Value";
            this.reportvalue.Width = 110;
            //
            // btnUpdateRegisters
            //
            this.btnUpdateRegisters.Name = "btnUpdateRegisters";
            this.btnUpdateRegisters.Location = new System.Drawing.Point(8, 543);
            this.btnUpdateRegisters.Size = new System.Drawing.Size(150, 23);
            this.btnUpdateRegisters.Text = "Update Registers";
            this.btnUpdateRegisters.Click += new System.EventHandler(this.btnUpdateRegisters_Click);
            this.Controls.Add(this.menuStrip1);
            this.menuStrip1.Items.Add(this.fileToolStripMenuItem);
            this.fileToolStripMenuItem.DropDownItems.Add(this.saveSettingsToFileToolStripMenuItem);
            this.fileToolStripMenuItem.DropDownItems.Add(this.loadSettingsFromFileToolStripMenuItem);
            this.fileToolStripMenuItem.DropDownItems.Add(this.exitToolStripMenuItem);
            this.menuStrip1.Items.Add(this.settingsToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.systemSettingsToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.pressureSensorZeroToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.setSpecificGravityToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.modbusSettingsToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.cbCryptoHide);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.zeroTotalVolumeToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.clearInjectionErrorsToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.hourlyVolumeLogToolStripMenuItem);
            this.menuStrip1.Items.Add(this.updatesToolStripMenuItem);
            this.updatesToolStripMenuItem.DropDownItems.Add(this.upgradeMainboardFirmwareToolStripMenuItem);
            this.updatesToolStripMenuItem.DropDownItems.Add(this.upgradeRadioFirmwareToolStripMenuItem);
            this.menuStrip1.Items.Add(this.toolsToolStripMenuItem);
            this.toolsToolStripMenuItem.DropDownItems.Add(this.debugTerminalToolStripMenuItem);
            this.toolsToolStripMenuItem.DropDownItems.Add(this.openDeviceManagerToolStripMenuItem);
            this.toolsToolStripMenuItem.DropDownItems.Add(this.radioStateToolStripMenuItem);
            this.menuStrip1.Items.Add(this.helpToolStripMenuItem);
            this.helpToolStripMenuItem.DropDownItems.Add(this.helpToolStripMenuItem1);
            this.helpToolStripMenuItem.DropDownItems.Add(this.toolStripSeparator1);
            this.helpToolStripMenuItem.DropDownItems.Add(this.PrinoTiaWebsiteToolStripMenuItem);
            this.Controls.Add(this.mbmenustrip);
            this.mbmenustrip.Items.Add(this.radioStateMenuItem);
            this.mbmenustrip.Items.Add(this.updateAvailable);
            this.mbmenustrip.Items.Add(this.radioupdateAvailable);
            this.mbmenustrip.Items.Add(this.bootloaderUpdateAvailable);
            this.mbmenustrip.Items.Add(this.radioWarning);
            this.mbmenustrip.Items.Add(this.TemporaryHoldWarning);
            this.Controls.Add(this.mbstatus);
            this.mbstatus.Items.Add(this.statuslabel);
            this.Controls.Add(this.mbcomBox);
            this.mbcomBox.Controls.Add(this.mbcomSelect);
            this.mbcomBox.Controls.Add(this.cbComList);
            this.mbcomBox.Controls.Add(this.btnRefresh);
            this.mbcomBox.Controls.Add(this.btnOpen);
            this.mbcomBox.Controls.Add(this.btnClose);
            this.mbcomBox.Controls.Add(this.btnOffline);
            this.mbcomBox.Controls.Add(this.tbComStatus);
            this.Controls.Add(this.lvConfigList);
            this.lvConfigList.Columns.Add(this.Field);
            this.lvConfigList.Columns.Add(this.Value);
            this.Controls.Add(this.btnRefreshInfo);
            this.Controls.Add(this.btnApplyAllSettings);
            this.Controls.Add(this.gbDeviceSettings);
            this.gbDeviceSettings.Controls.Add(this.lblnodename);
            this.gbDeviceSettings.Controls.Add(this.nodenamebox);
            this.gbDeviceSettings.Controls.Add(this.lblmodbusid);
            this.gbDeviceSettings.Controls.Add(this.modbusidbox);
            this.gbDeviceSettings.Controls.Add(this.lblmbbaud);
            this.gbDeviceSettings.Controls.Add(this.baudbox);
            this.gbDeviceSettings.Controls.Add(this.lblmbuart);
            this.gbDeviceSettings.Controls.Add(this.uartbox);
            this.gbDeviceSettings.Controls.Add(this.lblcheckin);
            this.gbDeviceSettings.Controls.Add(this.checkinbox);
            this.Controls.Add(this.gbRadioSettings);
            this.gbRadioSettings.Controls.Add(this.lblRadioRange);
            this.gbRadioSettings.Controls.Add(this.radiorangebox);
            this.gbRadioSettings.Controls.Add(this.lblradionetwork);
            this.gbRadioSettings.Controls.Add(this.cbRadioNetwork);
            this.gbRadioSettings.Controls.Add(this.lblradiogroup);
            this.gbRadioSettings.Controls.Add(this.cbRadioGroup);
            this.gbRadioSettings.Controls.Add(this.cbCryptoOn);
            this.gbRadioSettings.Controls.Add(this.cryptoDesc);
            this.gbRadioSettings.Controls.Add(this.tbCryptoKey);
            this.gbRadioSettings.Controls.Add(this.cryptoHelp);
            this.Controls.Add(this.gbMode);
            this.gbMode.Controls.Add(this.label18);
            this.gbMode.Controls.Add(this.cbMode);
            this.gbMode.Controls.Add(this.label12);
            this.gbMode.Controls.Add(this.dtpContractHour);
            this.gbMode.Controls.Add(this.gbBAV);
            this.gbBAV.Controls.Add(this.label1);
            this.gbBAV.Controls.Add(this.tbBavBct);
            this.gbBAV.Controls.Add(this.cbBavBctUnits);
            this.gbBAV.Controls.Add(this.label9);
            this.gbBAV.Controls.Add(this.tbBavVolume);
            this.gbBAV.Controls.Add(this.label11);
            this.gbMode.Controls.Add(this.gbBATT);
            this.gbBATT.Controls.Add(this.label6);
            this.gbBATT.Controls.Add(this.tbBattBct);
            this.gbBATT.Controls.Add(this.cbBattBctUnits);
            this.gbBATT.Controls.Add(this.label4);
            this.gbBATT.Controls.Add(this.tbBattRatio);
            this.gbBATT.Controls.Add(this.label3);
            this.gbMode.Controls.Add(this.gbBATV);
            this.gbBATV.Controls.Add(this.label15);
            this.gbBATV.Controls.Add(this.tbBatvMasterVolume);
            this.gbBATV.Controls.Add(this.label14);
            this.gbBATV.Controls.Add(this.tbBatvVolume);
            this.gbMode.Controls.Add(this.gbBOD);
            this.gbBOD.Controls.Add(this.label17);
            this.gbBOD.Controls.Add(this.tbBodVolume);
            this.gbMode.Controls.Add(this.btnTriggerBOD);
            this.gbMode.Controls.Add(this.btnCancelBatch);
            this.gbMode.Controls.Add(this.btnResetBatch);
            this.gbMode.Controls.Add(this.btnManualBatch);
            this.Controls.Add(this.gbClock);
            this.gbClock.Controls.Add(this.label40);
            this.gbClock.Controls.Add(this.clockselect);
            this.gbClock.Controls.Add(this.readClock);
            this.gbClock.Controls.Add(this.setClock);
            this.gbClock.Controls.Add(this.syncClockwithPC);
            this.Controls.Add(this.stopCalibration);
            this.Controls.Add(this.gbCalibration);
            this.gbCalibration.Controls.Add(this.lblCalibration);
            this.gbCalibration.Controls.Add(this.forceCal);
            this.gbCalibration.Controls.Add(this.lblForceCal);
            this.gbCalibration.Controls.Add(this.lblLastCalTime);
            this.gbCalibration.Controls.Add(this.LASTCALTIME_o);
            this.gbCalibration.Controls.Add(this.lblPumpConstant);
            this.gbCalibration.Controls.Add(this.PUMPCONST_o);
            this.gbCalibration.Controls.Add(this.lblCalVoltage);
            this.gbCalibration.Controls.Add(this.tbCalVoltage);
            this.gbCalibration.Controls.Add(this.pumpCalStatus);
            this.gbCalibration.Controls.Add(this.lblPumpNotCalWarning);
            this.Controls.Add(this.gbManual);
            this.gbManual.Controls.Add(this.lblpumpcontrol);
            this.gbManual.Controls.Add(this.pumpStatus);
            this.gbManual.Controls.Add(this.btnPumpOn);
            this.gbManual.Controls.Add(this.btnPumpOff);
            this.gbManual.Controls.Add(this.lblvalvecontrol);
            this.gbManual.Controls.Add(this.valveStatus);
            this.gbManual.Controls.Add(this.btnValveEnergize);
            this.gbManual.Controls.Add(this.btnValveDeenergize);
            this.Controls.Add(this.gbErrors);
            this.gbErrors.Controls.Add(this.errorlabel);
            this.gbErrors.Controls.Add(this.errorBits);
            this.gbErrors.Controls.Add(this.calerrorlabel);
            this.gbErrors.Controls.Add(this.calerrorBits);
            this.Controls.Add(this.btnForceCheckin);
            this.Controls.Add(this.gbReportedRegisters);
            this.gbReportedRegisters.Controls.Add(this.lvRegisterList);
            this.lvRegisterList.Columns.Add(this.reportaddr);
            this.lvRegisterList.Columns.Add(this.reportfield);
            this.lvRegisterList.Columns.Add(this.reportvalue);
            this.gbReportedRegisters.Controls.Add(this.btnUpdateRegisters);
            //
            // frmChemInjV3LiteBCO
            //
            this.ClientSize = new System.Drawing.Size(1326, 660);
            this.Name = "frmChemInjV3LiteBCO";
            this.Text = "Chemical Injection Controller V3 Lite BCO";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjV2_FormClosing);
            this.Shown += new System.EventHandler(this.frmChemInjV3_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
