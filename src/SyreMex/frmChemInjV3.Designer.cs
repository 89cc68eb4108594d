namespace SyreMex
{
    partial class frmChemInjV3
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pressureSensorZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSpecificGravityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hourlyVolumeLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroTotalVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearInjectionErrorsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeRadioFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.prinotiaWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioupdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.bootloaderUpdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lvConfigList = new System.Windows.Forms.ListView();
            this.chConfigName = new System.Windows.Forms.ColumnHeader();
            this.chConfigValue = new System.Windows.Forms.ColumnHeader();
            this.btnRefreshInfo = new System.Windows.Forms.Button();
            this.btnApplyAllSettings = new System.Windows.Forms.Button();
            this.btnForceCheckin = new System.Windows.Forms.Button();
            this.btnOffline = new System.Windows.Forms.Button();
            this.chkTCP = new System.Windows.Forms.CheckBox();
            this.gbDeviceSettings = new System.Windows.Forms.GroupBox();
            this.lblNodeName = new System.Windows.Forms.Label();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.lblModbusId = new System.Windows.Forms.Label();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.baudbox = new System.Windows.Forms.ComboBox();
            this.lblUart = new System.Windows.Forms.Label();
            this.uartbox = new System.Windows.Forms.ComboBox();
            this.lblCheckin = new System.Windows.Forms.Label();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.gbRadioSettings = new System.Windows.Forms.GroupBox();
            this.lblRadioRange = new System.Windows.Forms.Label();
            this.radiorangebox = new System.Windows.Forms.ComboBox();
            this.lblNetwork = new System.Windows.Forms.Label();
            this.cbRadioNetwork = new System.Windows.Forms.ComboBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cbRadioGroup = new System.Windows.Forms.ComboBox();
            this.cbCryptoOn = new System.Windows.Forms.CheckBox();
            this.cbCryptoHide = new System.Windows.Forms.CheckBox();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.tbCryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.gbMode = new System.Windows.Forms.GroupBox();
            this.mode_o = new System.Windows.Forms.ComboBox();
            this.lblContractHour = new System.Windows.Forms.Label();
            this.contractHour_o = new System.Windows.Forms.DateTimePicker();
            this.gbManual = new System.Windows.Forms.GroupBox();
            this.gbTimed = new System.Windows.Forms.GroupBox();
            this.lblPOT = new System.Windows.Forms.Label();
            this.POT_o = new System.Windows.Forms.TextBox();
            this.lblPOI = new System.Windows.Forms.Label();
            this.POI_o = new System.Windows.Forms.TextBox();
            this.timedestimate = new System.Windows.Forms.Label();
            this.gbAutoTracking = new System.Windows.Forms.GroupBox();
            this.lblQPV = new System.Windows.Forms.Label();
            this.tbQtsPerUnitVolume = new System.Windows.Forms.TextBox();
            this.lblTimebase = new System.Windows.Forms.Label();
            this.timebase_o = new System.Windows.Forms.ComboBox();
            this.autotrackestimate = new System.Windows.Forms.Label();
            this.gbAutoVolume = new System.Windows.Forms.GroupBox();
            this.lblDosing = new System.Windows.Forms.Label();
            this.tbDosingAmount = new System.Windows.Forms.TextBox();
            this.gbClock = new System.Windows.Forms.GroupBox();
            this.clockselect = new System.Windows.Forms.DateTimePicker();
            this.readClock = new System.Windows.Forms.Button();
            this.setClock = new System.Windows.Forms.Button();
            this.syncClockwithPC = new System.Windows.Forms.Button();
            this.gbCalibration = new System.Windows.Forms.GroupBox();
            this.forceCal = new System.Windows.Forms.Button();
            this.stopCalibration = new System.Windows.Forms.Button();
            this.lblForceCal = new System.Windows.Forms.Label();
            this.lblLastCal = new System.Windows.Forms.Label();
            this.LASTCALTIME_o = new System.Windows.Forms.Label();
            this.lblPumpConstant = new System.Windows.Forms.Label();
            this.PUMPCONST_o = new System.Windows.Forms.Label();
            this.lblCalVoltage = new System.Windows.Forms.Label();
            this.tbCalVoltage = new System.Windows.Forms.Label();
            this.pumpCalStatus = new System.Windows.Forms.TextBox();
            this.lblPumpNotCalWarning = new System.Windows.Forms.Label();
            this.pumpStatus = new System.Windows.Forms.TextBox();
            this.btnPumpOn = new System.Windows.Forms.Button();
            this.btnPumpOff = new System.Windows.Forms.Button();
            this.valveStatus = new System.Windows.Forms.TextBox();
            this.valveOpen = new System.Windows.Forms.Button();
            this.valveClose = new System.Windows.Forms.Button();
            this.lblPumpRate = new System.Windows.Forms.Label();
            this.tbPumpRate = new System.Windows.Forms.TextBox();
            this.btnPumpRateGet = new System.Windows.Forms.Button();
            this.btnPumpRateSet = new System.Windows.Forms.Button();
            this.gbErrors = new System.Windows.Forms.GroupBox();
            this.errorBits = new System.Windows.Forms.Label();
            this.calerrorBits = new System.Windows.Forms.Label();
            this.gbReportedRegisters = new System.Windows.Forms.GroupBox();
            this.lvRegisterList = new System.Windows.Forms.ListView();
            this.chRegNum = new System.Windows.Forms.ColumnHeader();
            this.chRegName = new System.Windows.Forms.ColumnHeader();
            this.chRegValue = new System.Windows.Forms.ColumnHeader();
            this.btnUpdateRegisters = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            // modbusSettingsToolStripMenuItem
            //
            this.modbusSettingsToolStripMenuItem.Name = "modbusSettingsToolStripMenuItem";
            this.modbusSettingsToolStripMenuItem.Text = "Modbus TCP Settings...";
            this.modbusSettingsToolStripMenuItem.Click += new System.EventHandler(this.modbusSettingsToolStripMenuItem_Click);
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
            // hourlyVolumeLogToolStripMenuItem
            //
            this.hourlyVolumeLogToolStripMenuItem.Name = "hourlyVolumeLogToolStripMenuItem";
            this.hourlyVolumeLogToolStripMenuItem.Text = "Hourly Volume Log...";
            this.hourlyVolumeLogToolStripMenuItem.Click += new System.EventHandler(this.hourlyVolumeLogToolStripMenuItem_Click);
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
            // toolsToolStripMenuItem
            //
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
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
            // helpMenuToolStripMenuItem
            //
            this.helpMenuToolStripMenuItem.Name = "helpMenuToolStripMenuItem";
            this.helpMenuToolStripMenuItem.Text = "Help";
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            //
            // prinotiaWebsiteToolStripMenuItem
            //
            this.prinotiaWebsiteToolStripMenuItem.Name = "prinotiaWebsiteToolStripMenuItem";
            this.prinotiaWebsiteToolStripMenuItem.Text = "Website";
            this.prinotiaWebsiteToolStripMenuItem.Click += new System.EventHandler(this.prinotiaWebsiteToolStripMenuItem_Click);
            //
            // radioStateMenuItem
            //
            this.radioStateMenuItem.Name = "radioStateMenuItem";
            this.radioStateMenuItem.Text = "Unknown";
            //
            // radioWarning
            //
            this.radioWarning.Name = "radioWarning";
            this.radioWarning.Size = new System.Drawing.Size(150, 23);
            this.radioWarning.Visible = false;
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
            // statusStrip1
            //
            this.statusStrip1.Name = "statusStrip1";
            //
            // statuslabel
            //
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Text = "Not Connected";
            this.statuslabel.TextChanged += new System.EventHandler(this.statuslabel_TextChanged);
            //
            // lvConfigList
            //
            this.lvConfigList.Name = "lvConfigList";
            this.lvConfigList.Location = new System.Drawing.Point(8, 30);
            this.lvConfigList.Size = new System.Drawing.Size(300, 100);
            this.lvConfigList.View = System.Windows.Forms.View.Details;
            this.lvConfigList.Items.AddRange(new System.Windows.Forms.ListViewItem[] { new System.Windows.Forms.ListViewItem(new string[] { "Product", "Unknown" }), new System.Windows.Forms.ListViewItem(new string[] { "Mainboard Version", "Unknown" }), new System.Windows.Forms.ListViewItem(new string[] { "Radio Version", "Unknown" }), new System.Windows.Forms.ListViewItem(new string[] { "Radio Address", "Unknown" }) });
            //
            // chConfigName
            //
            this.chConfigName.Text = "Configuration";
            this.chConfigName.Width = 140;
            //
            // chConfigValue
            //
            this.chConfigValue.Text = "Value";
            this.chConfigValue.Width = 150;
            //
            // btnRefreshInfo
            //
            this.btnRefreshInfo.Name = "btnRefreshInfo";
            this.btnRefreshInfo.Location = new System.Drawing.Point(316, 30);
            this.btnRefreshInfo.Size = new System.Drawing.Size(120, 23);
            this.btnRefreshInfo.Text = "Refresh Info";
            this.btnRefreshInfo.Click += new System.EventHandler(this.btnRefreshInfo_Click);
            //
            // btnApplyAllSettings
            //
            this.btnApplyAllSettings.Name = "btnApplyAllSettings";
            this.btnApplyAllSettings.Location = new System.Drawing.Point(316, 58);
            this.btnApplyAllSettings.Size = new System.Drawing.Size(120, 23);
            this.btnApplyAllSettings.Text = "Apply All Settings";
            this.btnApplyAllSettings.Click += new System.EventHandler(this.btnApplyAllSettings_Click);
            //
            // btnForceCheckin
            //
            this.btnForceCheckin.Name = "btnForceCheckin";
            this.btnForceCheckin.Location = new System.Drawing.Point(316, 86);
            this.btnForceCheckin.Size = new System.Drawing.Size(120, 23);
            this.btnForceCheckin.Text = "Force Checkin";
            this.btnForceCheckin.Click += new System.EventHandler(this.btnForceCheckin_Click);
            //
            // btnOffline
            //
            this.btnOffline.Name = "btnOffline";
            this.btnOffline.Location = new System.Drawing.Point(316, 114);
            this.btnOffline.Size = new System.Drawing.Size(120, 23);
            this.btnOffline.Text = "Offline";
            this.btnOffline.Click += new System.EventHandler(this.offlineButton_Click);
            //
            // chkTCP
            //
            this.chkTCP.Name = "chkTCP";
            this.chkTCP.Location = new System.Drawing.Point(444, 30);
            this.chkTCP.Size = new System.Drawing.Size(60, 20);
            this.chkTCP.Text = "TCP";
            //
            // gbDeviceSettings
            //
            this.gbDeviceSettings.Name = "gbDeviceSettings";
            this.gbDeviceSettings.Location = new System.Drawing.Point(8, 140);
            this.gbDeviceSettings.Size = new System.Drawing.Size(300, 175);
            this.gbDeviceSettings.Text = "Device Settings";
            //
            // lblNodeName
            //
            this.lblNodeName.Name = "lblNodeName";
            this.lblNodeName.Location = new System.Drawing.Point(8, 20);
            this.lblNodeName.Size = new System.Drawing.Size(110, 20);
            this.lblNodeName.Text = "Device Name:";
            //
            // nodenamebox
            //
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Location = new System.Drawing.Point(120, 18);
            this.nodenamebox.Size = new System.Drawing.Size(170, 20);
            this.nodenamebox.TextChanged += new System.EventHandler(this.nodenamebox_TextChanged);
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            //
            // lblModbusId
            //
            this.lblModbusId.Name = "lblModbusId";
            this.lblModbusId.Location = new System.Drawing.Point(8, 45);
            this.lblModbusId.Size = new System.Drawing.Size(110, 20);
            this.lblModbusId.Text = "Modbus ID:";
            //
            // modbusidbox
            //
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Location = new System.Drawing.Point(120, 43);
            this.modbusidbox.Size = new System.Drawing.Size(170, 20);
            this.modbusidbox.TextChanged += new System.EventHandler(this.modbusidbox_TextChanged);
            //
            // lblBaud
            //
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Location = new System.Drawing.Point(8, 70);
            this.lblBaud.Size = new System.Drawing.Size(110, 20);
            this.lblBaud.Text = "RS485 Baud Rate:";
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
            // lblUart
            //
            this.lblUart.Name = "lblUart";
            this.lblUart.Location = new System.Drawing.Point(8, 95);
            this.lblUart.Size = new System.Drawing.Size(110, 20);
            this.lblUart.Text = "RS485 UART Mode:";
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
            // lblCheckin
            //
            this.lblCheckin.Name = "lblCheckin";
            this.lblCheckin.Location = new System.Drawing.Point(8, 120);
            this.lblCheckin.Size = new System.Drawing.Size(110, 20);
            this.lblCheckin.Text = "Checkin Interval:";
            //
            // checkinbox
            //
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Location = new System.Drawing.Point(120, 118);
            this.checkinbox.Size = new System.Drawing.Size(170, 21);
            this.checkinbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkinbox.Items.AddRange(new object[] { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" });
            this.checkinbox.SelectedIndexChanged += new System.EventHandler(this.checkinbox_SelectedIndexChanged);
            //
            // gbRadioSettings
            //
            this.gbRadioSettings.Name = "gbRadioSettings";
            this.gbRadioSettings.Location = new System.Drawing.Point(8, 320);
            this.gbRadioSettings.Size = new System.Drawing.Size(300, 200);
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
            // lblNetwork
            //
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Location = new System.Drawing.Point(8, 45);
            this.lblNetwork.Size = new System.Drawing.Size(110, 20);
            this.lblNetwork.Text = "Network:";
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
            // lblGroup
            //
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Location = new System.Drawing.Point(8, 70);
            this.lblGroup.Size = new System.Drawing.Size(110, 20);
            this.lblGroup.Text = "Group:";
            //
            // cbRadioGroup
            //
            this.cbRadioGroup.Name = "cbRadioGroup";
            this.cbRadioGroup.Location = new System.Drawing.Point(120, 68);
            this.cbRadioGroup.Size = new System.Drawing.Size(170, 21);
            this.cbRadioGroup.SelectedIndexChanged += new System.EventHandler(this.radiogroupbox_SelectedIndexChanged);
            //
            // cbCryptoOn
            //
            this.cbCryptoOn.Name = "cbCryptoOn";
            this.cbCryptoOn.Location = new System.Drawing.Point(8, 95);
            this.cbCryptoOn.Size = new System.Drawing.Size(110, 20);
            this.cbCryptoOn.Text = "Encryption";
            this.cbCryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            //
            // cbCryptoHide
            //
            this.cbCryptoHide.Name = "cbCryptoHide";
            this.cbCryptoHide.Location = new System.Drawing.Point(120, 95);
            this.cbCryptoHide.Size = new System.Drawing.Size(110, 20);
            this.cbCryptoHide.Text = "Hide Key";
            this.cbCryptoHide.CheckedChanged += new System.EventHandler(this.crypto_hidePWField);
            this.cbCryptoHide.Click += new System.EventHandler(this.cryptoHide_Click);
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
            this.gbMode.Location = new System.Drawing.Point(316, 140);
            this.gbMode.Size = new System.Drawing.Size(330, 380);
            this.gbMode.Text = "Mode";
            //
            // mode_o
            //
            this.mode_o.Name = "mode_o";
            this.mode_o.Location = new System.Drawing.Point(8, 18);
            this.mode_o.Size = new System.Drawing.Size(150, 21);
            this.mode_o.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode_o.Items.AddRange(new object[] { "DISABLED", "MANUAL", "TIMED", "AUTO TRACKING", "AUTO VOLUME" });
            this.mode_o.SelectedIndexChanged += new System.EventHandler(this.mode_o_SelectedIndexChanged);
            //
            // lblContractHour
            //
            this.lblContractHour.Name = "lblContractHour";
            this.lblContractHour.Location = new System.Drawing.Point(8, 45);
            this.lblContractHour.Size = new System.Drawing.Size(110, 20);
            this.lblContractHour.Text = "Contract Hour:";
            //
            // contractHour_o
            //
            this.contractHour_o.Name = "contractHour_o";
            this.contractHour_o.Location = new System.Drawing.Point(120, 43);
            this.contractHour_o.Size = new System.Drawing.Size(100, 20);
            this.contractHour_o.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.contractHour_o.CustomFormat = "HH:mm";
            this.contractHour_o.ShowUpDown = true;
            this.contractHour_o.ValueChanged += new System.EventHandler(this.contractHour_ValueChanged);
            //
            // gbManual
            //
            this.gbManual.Name = "gbManual";
            this.gbManual.Location = new System.Drawing.Point(8, 70);
            this.gbManual.Size = new System.Drawing.Size(314, 40);
            this.gbManual.Text = "Manual";
            //
            // gbTimed
            //
            this.gbTimed.Name = "gbTimed";
            this.gbTimed.Location = new System.Drawing.Point(8, 115);
            this.gbTimed.Size = new System.Drawing.Size(314, 85);
            this.gbTimed.Text = "Timed";
            //
            // lblPOT
            //
            this.lblPOT.Name = "lblPOT";
            this.lblPOT.Location = new System.Drawing.Point(8, 20);
            this.lblPOT.Size = new System.Drawing.Size(110, 20);
            this.lblPOT.Text = "On Time (s):";
            //
            // POT_o
            //
            this.POT_o.Name = "POT_o";
            this.POT_o.Location = new System.Drawing.Point(120, 18);
            this.POT_o.Size = new System.Drawing.Size(80, 20);
            this.POT_o.TextChanged += new System.EventHandler(this.POT_o_TextChanged);
            //
            // lblPOI
            //
            this.lblPOI.Name = "lblPOI";
            this.lblPOI.Location = new System.Drawing.Point(8, 45);
            this.lblPOI.Size = new System.Drawing.Size(110, 20);
            this.lblPOI.Text = "Interval (s):";
            //
            // POI_o
            //
            this.POI_o.Name = "POI_o";
            this.POI_o.Location = new System.Drawing.Point(120, 43);
            this.POI_o.Size = new System.Drawing.Size(80, 20);
            this.POI_o.TextChanged += new System.EventHandler(this.POI_o_TextChanged);
            //
            // timedestimate
            //
            this.timedestimate.Name = "timedestimate";
            this.timedestimate.Location = new System.Drawing.Point(205, 30);
            this.timedestimate.Size = new System.Drawing.Size(105, 40);
            //
            // gbAutoTracking
            //
            this.gbAutoTracking.Name = "gbAutoTracking";
            this.gbAutoTracking.Location = new System.Drawing.Point(8, 205);
            this.gbAutoTracking.Size = new System.Drawing.Size(314, 85);
            this.gbAutoTracking.Text = "Auto Tracking";
            //
            // lblQPV
            //
            this.lblQPV.Name = "lblQPV";
            this.lblQPV.Location = new System.Drawing.Point(8, 20);
            this.lblQPV.Size = new System.Drawing.Size(110, 20);
            this.lblQPV.Text = "Quarts per unit:";
            //
            // tbQtsPerUnitVolume
            //
            this.tbQtsPerUnitVolume.Name = "tbQtsPerUnitVolume";
            this.tbQtsPerUnitVolume.Location = new System.Drawing.Point(120, 18);
            this.tbQtsPerUnitVolume.Size = new System.Drawing.Size(80, 20);
            this.tbQtsPerUnitVolume.TextChanged += new System.EventHandler(this.tbQtsPerUnitVolume_TextChanged);
            //
            // lblTimebase
            //
            this.lblTimebase.Name = "lblTimebase";
            this.lblTimebase.Location = new System.Drawing.Point(8, 45);
            this.lblTimebase.Size = new System.Drawing.Size(110, 20);
            this.lblTimebase.Text = "Timebase:";
            //
            // timebase_o
            //
            this.timebase_o.Name = "timebase_o";
            this.timebase_o.Location = new System.Drawing.Point(120, 43);
            this.timebase_o.Size = new System.Drawing.Size(80, 21);
            this.timebase_o.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.timebase_o.Items.AddRange(new object[] { "Minutes", "Hours", "Days" });
            this.timebase_o.SelectedIndexChanged += new System.EventHandler(this.timebase_o_SelectedIndexChanged);
            //
            // autotrackestimate
            //
            this.autotrackestimate.Name = "autotrackestimate";
            this.autotrackestimate.Location = new System.Drawing.Point(205, 30);
            this.autotrackestimate.Size = new System.Drawing.Size(105, 40);
            //
            // gbAutoVolume
            //
            this.gbAutoVolume.Name = "gbAutoVolume";
            this.gbAutoVolume.Location = new System.Drawing.Point(8, 295);
            this.gbAutoVolume.Size = new System.Drawing.Size(314, 50);
            this.gbAutoVolume.Text = "Auto Volume";
            //
            // lblDosing
            //
            this.lblDosing.Name = "lblDosing";
            this.lblDosing.Location = new System.Drawing.Point(8, 20);
            this.lblDosing.Size = new System.Drawing.Size(110, 20);
            this.lblDosing.Text = "Dosing (qt):";
            //
            // tbDosingAmount
            //
            this.tbDosingAmount.Name = "tbDosingAmount";
            this.tbDosingAmount.Location = new System.Drawing.Point(120, 18);
            this.tbDosingAmount.Size = new System.Drawing.Size(80, 20);
            this.tbDosingAmount.TextChanged += new System.EventHandler(this.tbDosingAmount_TextChanged);
            //
            // gbClock
            //
            this.gbClock.Name = "gbClock";
            this.gbClock.Location = new System.Drawing.Point(8, 525);
            this.gbClock.Size = new System.Drawing.Size(300, 80);
            this.gbClock.Text = "Clock";
            //
            // clockselect
            //
            this.clockselect.Name = "clockselect";
            this.clockselect.Location = new System.Drawing.Point(8, 18);
            this.clockselect.Size = new System.Drawing.Size(200, 20);
            this.clockselect.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.clockselect.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.clockselect.ValueChanged += new System.EventHandler(this.clockselect_ValueChanged);
            //
            // readClock
            //
            this.readClock.Name = "readClock";
            this.readClock.Location = new System.Drawing.Point(8, 45);
            this.readClock.Size = new System.Drawing.Size(90, 23);
            this.readClock.Text = "Read";
            this.readClock.Click += new System.EventHandler(this.readClock_Click);
            //
            // setClock
            //
            this.setClock.Name = "setClock";
            this.setClock.Location = new System.Drawing.Point(102, 45);
            this.setClock.Size = new System.Drawing.Size(90, 23);
            this.setClock.Text = "Set";
            this.setClock.Click += new System.EventHandler(this.setClock_Click);
            //
            // syncClockwithPC
            //
            this.syncClockwithPC.Name = "syncClockwithPC";
            this.syncClockwithPC.Location = new System.Drawing.Point(196, 45);
            this.syncClockwithPC.Size = new System.Drawing.Size(96, 23);
            this.syncClockwithPC.Text = "Sync with PC";
            this.syncClockwithPC.Click += new System.EventHandler(this.syncClockwithPC_Click);
            //
            // gbCalibration
            //
            this.gbCalibration.Name = "gbCalibration";
            this.gbCalibration.Location = new System.Drawing.Point(652, 30);
            this.gbCalibration.Size = new System.Drawing.Size(330, 330);
            this.gbCalibration.Text = "Calibration / Pump / Valve";
            //
            // forceCal
            //
            this.forceCal.Name = "forceCal";
            this.forceCal.Location = new System.Drawing.Point(8, 18);
            this.forceCal.Size = new System.Drawing.Size(140, 23);
            this.forceCal.Text = "Force Calibration";
            this.forceCal.Click += new System.EventHandler(this.forceCal_Click);
            //
            // stopCalibration
            //
            this.stopCalibration.Name = "stopCalibration";
            this.stopCalibration.Location = new System.Drawing.Point(156, 18);
            this.stopCalibration.Size = new System.Drawing.Size(140, 23);
            this.stopCalibration.Text = "Stop Calibration";
            this.stopCalibration.Click += new System.EventHandler(this.stopCalibration_Click);
            //
            // lblForceCal
            //
            this.lblForceCal.Name = "lblForceCal";
            this.lblForceCal.Location = new System.Drawing.Point(8, 45);
            this.lblForceCal.Size = new System.Drawing.Size(310, 20);
            //
            // lblLastCal
            //
            this.lblLastCal.Name = "lblLastCal";
            this.lblLastCal.Location = new System.Drawing.Point(8, 70);
            this.lblLastCal.Size = new System.Drawing.Size(110, 20);
            this.lblLastCal.Text = "Last Calibration:";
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
            this.pumpCalStatus.Size = new System.Drawing.Size(310, 20);
            this.pumpCalStatus.ReadOnly = true;
            //
            // lblPumpNotCalWarning
            //
            this.lblPumpNotCalWarning.Name = "lblPumpNotCalWarning";
            this.lblPumpNotCalWarning.Location = new System.Drawing.Point(8, 170);
            this.lblPumpNotCalWarning.Size = new System.Drawing.Size(310, 20);
            this.lblPumpNotCalWarning.Text = "Pump not calibrated";
            this.lblPumpNotCalWarning.Visible = false;
            //
            // pumpStatus
            //
            this.pumpStatus.Name = "pumpStatus";
            this.pumpStatus.Location = new System.Drawing.Point(8, 197);
            this.pumpStatus.Size = new System.Drawing.Size(100, 20);
            this.pumpStatus.ReadOnly = true;
            //
            // btnPumpOn
            //
            this.btnPumpOn.Name = "btnPumpOn";
            this.btnPumpOn.Location = new System.Drawing.Point(112, 195);
            this.btnPumpOn.Size = new System.Drawing.Size(100, 23);
            this.btnPumpOn.Text = "Pump On";
            this.btnPumpOn.Click += new System.EventHandler(this.pumpOn_Click);
            //
            // btnPumpOff
            //
            this.btnPumpOff.Name = "btnPumpOff";
            this.btnPumpOff.Location = new System.Drawing.Point(216, 195);
            this.btnPumpOff.Size = new System.Drawing.Size(100, 23);
            this.btnPumpOff.Text = "Pump Off";
            this.btnPumpOff.Click += new System.EventHandler(this.pumpOff_Click);
            //
            // valveStatus
            //
            this.valveStatus.Name = "valveStatus";
            this.valveStatus.Location = new System.Drawing.Point(8, 227);
            this.valveStatus.Size = new System.Drawing.Size(100, 20);
            this.valveStatus.ReadOnly = true;
            //
            // valveOpen
            //
            this.valveOpen.Name = "valveOpen";
            this.valveOpen.Location = new System.Drawing.Point(112, 225);
            this.valveOpen.Size = new System.Drawing.Size(100, 23);
            this.valveOpen.Text = "Open Valve";
            this.valveOpen.Click += new System.EventHandler(this.valveOpen_Click);
            //
            // valveClose
            //
            this.valveClose.Name = "valveClose";
            this.valveClose.Location = new System.Drawing.Point(216, 225);
            this.valveClose.Size = new System.Drawing.Size(100, 23);
            this.valveClose.Text = "Close Valve";
            this.valveClose.Click += new System.EventHandler(this.valveClose_Click);
            //
            // lblPumpRate
            //
            this.lblPumpRate.Name = "lblPumpRate";
            this.lblPumpRate.Location = new System.Drawing.Point(8, 260);
            this.lblPumpRate.Size = new System.Drawing.Size(100, 20);
            this.lblPumpRate.Text = "Pump Rate:";
            //
            // tbPumpRate
            //
            this.tbPumpRate.Name = "tbPumpRate";
            this.tbPumpRate.Location = new System.Drawing.Point(112, 258);
            this.tbPumpRate.Size = new System.Drawing.Size(60, 20);
            //
            // btnPumpRateGet
            //
            this.btnPumpRateGet.Name = "btnPumpRateGet";
            this.btnPumpRateGet.Location = new System.Drawing.Point(180, 256);
            this.btnPumpRateGet.Size = new System.Drawing.Size(65, 23);
            this.btnPumpRateGet.Text = "Get";
            this.btnPumpRateGet.Click += new System.EventHandler(this.btnPumpRateGet_Click);
            //
            // btnPumpRateSet
            //
            this.btnPumpRateSet.Name = "btnPumpRateSet";
            this.btnPumpRateSet.Location = new System.Drawing.Point(250, 256);
            this.btnPumpRateSet.Size = new System.Drawing.Size(65, 23);
            this.btnPumpRateSet.Text = "Set";
            this.btnPumpRateSet.Click += new System.EventHandler(this.btnPumpRateSet_Click);
            //
            // gbErrors
            //
            this.gbErrors.Name = "gbErrors";
            this.gbErrors.Location = new System.Drawing.Point(652, 365);
            this.gbErrors.Size = new System.Drawing.Size(330, 80);
            this.gbErrors.Text = "Errors";
            //
            // errorBits
            //
            this.errorBits.Name = "errorBits";
            this.errorBits.Location = new System.Drawing.Point(8, 18);
            this.errorBits.Size = new System.Drawing.Size(314, 25);
            //
            // calerrorBits
            //
            this.calerrorBits.Name = "calerrorBits";
            this.calerrorBits.Location = new System.Drawing.Point(8, 45);
            this.calerrorBits.Size = new System.Drawing.Size(314, 25);
            //
            // gbReportedRegisters
            //
            this.gbReportedRegisters.Name = "gbReportedRegisters";
            this.gbReportedRegisters.Location = new System.Drawing.Point(988, 30);
            this.gbReportedRegisters.Size = new System.Drawing.Size(330, 575);
            this.gbReportedRegisters.Text = "Reported Registers";
            //
            // lvRegisterList
            //
            this.lvRegisterList.Name = "lvRegisterList";
            this.lvRegisterList.Location = new System.Drawing.Point(8, 18);
            this.lvRegisterList.Size = new System.Drawing.Size(314, 520);
            this.lvRegisterList.View = System.Windows.Forms.View.Details;
            this.lvRegisterList.Items.AddRange(new System.Windows.Forms.ListViewItem[] { new System.Windows.Forms.ListViewItem(new string[] { "0", "Mode", "" }), new System.Windows.Forms.ListViewItem(new string[] { "1", "On Time / Cal Time Limit", "" }), new System.Windows.Forms.ListViewItem(new string[] { "2", "Interval / Pump Rate", "" }), new System.Windows.Forms.ListViewItem(new string[] { "3", "Master Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "4", "Timebase", "" }), new System.Windows.Forms.ListViewItem(new string[] { "5", "Error Status", "" }), new System.Windows.Forms.ListViewItem(new string[] { "6", "Calc. On Time / Slope", "" }), new System.Windows.Forms.ListViewItem(new string[] { "7", "Calc. Interval / Actual Rate", "" }), new System.Windows.Forms.ListViewItem(new string[] { "8", "Internal Temp.", "" }), new System.Windows.Forms.ListViewItem(new string[] { "9", "Analog (mV)", "" }), new System.Windows.Forms.ListViewItem(new string[] { "10", "Pump Current", "" }), new System.Windows.Forms.ListViewItem(new string[] { "11", "Avg. Pump Current", "" }), new System.Windows.Forms.ListViewItem(new string[] { "12", "Pump Constant", "" }), new System.Windows.Forms.ListViewItem(new string[] { "13", "Dosing Amount", "" }), new System.Windows.Forms.ListViewItem(new string[] { "14", "Scaled", "" }), new System.Windows.Forms.ListViewItem(new string[] { "15", "Tank Level", "" }), new System.Windows.Forms.ListViewItem(new string[] { "16", "Vol. This Period", "" }), new System.Windows.Forms.ListViewItem(new string[] { "17", "Vol. Last Period", "" }), new System.Windows.Forms.ListViewItem(new string[] { "18", "Pump Daily Quarts", "" }), new System.Windows.Forms.ListViewItem(new string[] { "19", "Calc. Daily Quarts", "" }), new System.Windows.Forms.ListViewItem(new string[] { "20", "Quarts per Unit Volume", "" }), new System.Windows.Forms.ListViewItem(new string[] { "21", "High Temp. Shutoff", "" }), new System.Windows.Forms.ListViewItem(new string[] { "22", "Battery (mV)", "" }) });
            //
            // chRegNum
            //
            this.chRegNum.Text = "#";
            this.chRegNum.Width = 30;
            //
            // chRegName
            //
            this.chRegName.Text = "Register";
            this.chRegName.Width = 160;
            //
            // chRegValue
            //
            this.chRegValue.Text = "Value";
            this.chRegValue.Width = 110;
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
            this.menuStrip1.Items.Add(this.settingsToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.systemSettingsToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.modbusSettingsToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.pressureSensorZeroToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.setSpecificGravityToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.hourlyVolumeLogToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.zeroTotalVolumeToolStripMenuItem);
            this.settingsToolStripMenuItem.DropDownItems.Add(this.clearInjectionErrorsToolStripMenuItem);
            this.menuStrip1.Items.Add(this.toolsToolStripMenuItem);
            this.toolsToolStripMenuItem.DropDownItems.Add(this.upgradeMainboardFirmwareToolStripMenuItem);
            this.toolsToolStripMenuItem.DropDownItems.Add(this.upgradeRadioFirmwareToolStripMenuItem);
            this.toolsToolStripMenuItem.DropDownItems.Add(this.debugTerminalToolStripMenuItem);
            this.toolsToolStripMenuItem.DropDownItems.Add(this.openDeviceManagerToolStripMenuItem);
            this.menuStrip1.Items.Add(this.helpMenuToolStripMenuItem);
            this.helpMenuToolStripMenuItem.DropDownItems.Add(this.helpToolStripMenuItem);
            this.helpMenuToolStripMenuItem.DropDownItems.Add(this.prinotiaWebsiteToolStripMenuItem);
            this.menuStrip1.Items.Add(this.radioStateMenuItem);
            this.menuStrip1.Items.Add(this.radioWarning);
            this.menuStrip1.Items.Add(this.updateAvailable);
            this.menuStrip1.Items.Add(this.radioupdateAvailable);
            this.menuStrip1.Items.Add(this.bootloaderUpdateAvailable);
            this.Controls.Add(this.statusStrip1);
            this.statusStrip1.Items.Add(this.statuslabel);
            this.Controls.Add(this.lvConfigList);
            this.lvConfigList.Columns.Add(this.chConfigName);
            this.lvConfigList.Columns.Add(this.chConfigValue);
            this.Controls.Add(this.btnRefreshInfo);
            this.Controls.Add(this.btnApplyAllSettings);
            this.Controls.Add(this.btnForceCheckin);
            this.Controls.Add(this.btnOffline);
            this.Controls.Add(this.chkTCP);
            this.Controls.Add(this.gbDeviceSettings);
            this.gbDeviceSettings.Controls.Add(this.lblNodeName);
            this.gbDeviceSettings.Controls.Add(this.nodenamebox);
            this.gbDeviceSettings.Controls.Add(this.lblModbusId);
            this.gbDeviceSettings.Controls.Add(this.modbusidbox);
            this.gbDeviceSettings.Controls.Add(this.lblBaud);
            this.gbDeviceSettings.Controls.Add(this.baudbox);
            this.gbDeviceSettings.Controls.Add(this.lblUart);
            this.gbDeviceSettings.Controls.Add(this.uartbox);
            this.gbDeviceSettings.Controls.Add(this.lblCheckin);
            this.gbDeviceSettings.Controls.Add(this.checkinbox);
            this.Controls.Add(this.gbRadioSettings);
            this.gbRadioSettings.Controls.Add(this.lblRadioRange);
            this.gbRadioSettings.Controls.Add(this.radiorangebox);
            this.gbRadioSettings.Controls.Add(this.lblNetwork);
            this.gbRadioSettings.Controls.Add(this.cbRadioNetwork);
            this.gbRadioSettings.Controls.Add(this.lblGroup);
            this.gbRadioSettings.Controls.Add(this.cbRadioGroup);
            this.gbRadioSettings.Controls.Add(this.cbCryptoOn);
            this.gbRadioSettings.Controls.Add(this.cbCryptoHide);
            this.gbRadioSettings.Controls.Add(this.cryptoDesc);
            this.gbRadioSettings.Controls.Add(this.tbCryptoKey);
            this.gbRadioSettings.Controls.Add(this.cryptoHelp);
            this.Controls.Add(this.gbMode);
            this.gbMode.Controls.Add(this.mode_o);
            this.gbMode.Controls.Add(this.lblContractHour);
            this.gbMode.Controls.Add(this.contractHour_o);
            this.gbMode.Controls.Add(this.gbManual);
            this.gbMode.Controls.Add(this.gbTimed);
            this.gbTimed.Controls.Add(this.lblPOT);
            this.gbTimed.Controls.Add(this.POT_o);
            this.gbTimed.Controls.Add(this.lblPOI);
            this.gbTimed.Controls.Add(this.POI_o);
            this.gbTimed.Controls.Add(this.timedestimate);
            this.gbMode.Controls.Add(this.gbAutoTracking);
            this.gbAutoTracking.Controls.Add(this.lblQPV);
            this.gbAutoTracking.Controls.Add(this.tbQtsPerUnitVolume);
            this.gbAutoTracking.Controls.Add(this.lblTimebase);
            this.gbAutoTracking.Controls.Add(this.timebase_o);
            this.gbAutoTracking.Controls.Add(this.autotrackestimate);
            this.gbMode.Controls.Add(this.gbAutoVolume);
            this.gbAutoVolume.Controls.Add(this.lblDosing);
            this.gbAutoVolume.Controls.Add(this.tbDosingAmount);
            this.Controls.Add(this.gbClock);
            this.gbClock.Controls.Add(this.clockselect);
            this.gbClock.Controls.Add(this.readClock);
            this.gbClock.Controls.Add(this.setClock);
            this.gbClock.Controls.Add(this.syncClockwithPC);
            this.Controls.Add(this.gbCalibration);
            this.gbCalibration.Controls.Add(this.forceCal);
            this.gbCalibration.Controls.Add(this.stopCalibration);
            this.gbCalibration.Controls.Add(this.lblForceCal);
            this.gbCalibration.Controls.Add(this.lblLastCal);
            this.gbCalibration.Controls.Add(this.LASTCALTIME_o);
            this.gbCalibration.Controls.Add(this.lblPumpConstant);
            this.gbCalibration.Controls.Add(this.PUMPCONST_o);
            this.gbCalibration.Controls.Add(this.lblCalVoltage);
            this.gbCalibration.Controls.Add(this.tbCalVoltage);
            this.gbCalibration.Controls.Add(this.pumpCalStatus);
            this.gbCalibration.Controls.Add(this.lblPumpNotCalWarning);
            this.gbCalibration.Controls.Add(this.pumpStatus);
            this.gbCalibration.Controls.Add(this.btnPumpOn);
            this.gbCalibration.Controls.Add(this.btnPumpOff);
            this.gbCalibration.Controls.Add(this.valveStatus);
            this.gbCalibration.Controls.Add(this.valveOpen);
            this.gbCalibration.Controls.Add(this.valveClose);
            this.gbCalibration.Controls.Add(this.lblPumpRate);
            this.gbCalibration.Controls.Add(this.tbPumpRate);
            this.gbCalibration.Controls.Add(this.btnPumpRateGet);
            this.gbCalibration.Controls.Add(this.btnPumpRateSet);
            this.Controls.Add(this.gbErrors);
            this.gbErrors.Controls.Add(this.errorBits);
            this.gbErrors.Controls.Add(this.calerrorBits);
            this.Controls.Add(this.gbReportedRegisters);
            this.gbReportedRegisters.Controls.Add(this.lvRegisterList);
            this.lvRegisterList.Columns.Add(this.chRegNum);
            this.lvRegisterList.Columns.Add(this.chRegName);
            this.lvRegisterList.Columns.Add(this.chRegValue);
            this.gbReportedRegisters.Controls.Add(this.btnUpdateRegisters);
            //
            // frmChemInjV3
            //
            this.ClientSize = new System.Drawing.Size(1326, 640);
            this.Name = "frmChemInjV3";
            this.Text = "Chemical Injection Controller V3";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChemInjV2_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modbusSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pressureSensorZeroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setSpecificGravityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hourlyVolumeLogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zeroTotalVolumeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearInjectionErrorsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugTerminalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem prinotiaWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radioStateMenuItem;
        private System.Windows.Forms.ToolStripTextBox radioWarning;
        private System.Windows.Forms.ToolStripTextBox updateAvailable;
        private System.Windows.Forms.ToolStripTextBox radioupdateAvailable;
        private System.Windows.Forms.ToolStripTextBox bootloaderUpdateAvailable;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statuslabel;
        public System.Windows.Forms.ListView lvConfigList;
        private System.Windows.Forms.ColumnHeader chConfigName;
        private System.Windows.Forms.ColumnHeader chConfigValue;
        private System.Windows.Forms.Button btnRefreshInfo;
        private System.Windows.Forms.Button btnApplyAllSettings;
        private System.Windows.Forms.Button btnForceCheckin;
        private System.Windows.Forms.Button btnOffline;
        private System.Windows.Forms.CheckBox chkTCP;
        private System.Windows.Forms.GroupBox gbDeviceSettings;
        private System.Windows.Forms.Label lblNodeName;
        private System.Windows.Forms.TextBox nodenamebox;
        private System.Windows.Forms.Label lblModbusId;
        private System.Windows.Forms.TextBox modbusidbox;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox baudbox;
        private System.Windows.Forms.Label lblUart;
        private System.Windows.Forms.ComboBox uartbox;
        private System.Windows.Forms.Label lblCheckin;
        private System.Windows.Forms.ComboBox checkinbox;
        private System.Windows.Forms.GroupBox gbRadioSettings;
        private System.Windows.Forms.Label lblRadioRange;
        private System.Windows.Forms.ComboBox radiorangebox;
        private System.Windows.Forms.Label lblNetwork;
        private System.Windows.Forms.ComboBox cbRadioNetwork;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cbRadioGroup;
        private System.Windows.Forms.CheckBox cbCryptoOn;
        private System.Windows.Forms.CheckBox cbCryptoHide;
        private System.Windows.Forms.Label cryptoDesc;
        private System.Windows.Forms.TextBox tbCryptoKey;
        private System.Windows.Forms.Label cryptoHelp;
        private System.Windows.Forms.GroupBox gbMode;
        private System.Windows.Forms.ComboBox mode_o;
        private System.Windows.Forms.Label lblContractHour;
        private System.Windows.Forms.DateTimePicker contractHour_o;
        private System.Windows.Forms.GroupBox gbManual;
        private System.Windows.Forms.GroupBox gbTimed;
        private System.Windows.Forms.Label lblPOT;
        private System.Windows.Forms.TextBox POT_o;
        private System.Windows.Forms.Label lblPOI;
        private System.Windows.Forms.TextBox POI_o;
        private System.Windows.Forms.Label timedestimate;
        private System.Windows.Forms.GroupBox gbAutoTracking;
        private System.Windows.Forms.Label lblQPV;
        private System.Windows.Forms.TextBox tbQtsPerUnitVolume;
        private System.Windows.Forms.Label lblTimebase;
        private System.Windows.Forms.ComboBox timebase_o;
        private System.Windows.Forms.Label autotrackestimate;
        private System.Windows.Forms.GroupBox gbAutoVolume;
        private System.Windows.Forms.Label lblDosing;
        private System.Windows.Forms.TextBox tbDosingAmount;
        private System.Windows.Forms.GroupBox gbClock;
        private System.Windows.Forms.DateTimePicker clockselect;
        private System.Windows.Forms.Button readClock;
        private System.Windows.Forms.Button setClock;
        private System.Windows.Forms.Button syncClockwithPC;
        private System.Windows.Forms.GroupBox gbCalibration;
        private System.Windows.Forms.Button forceCal;
        private System.Windows.Forms.Button stopCalibration;
        private System.Windows.Forms.Label lblForceCal;
        private System.Windows.Forms.Label lblLastCal;
        private System.Windows.Forms.Label LASTCALTIME_o;
        private System.Windows.Forms.Label lblPumpConstant;
        private System.Windows.Forms.Label PUMPCONST_o;
        private System.Windows.Forms.Label lblCalVoltage;
        private System.Windows.Forms.Label tbCalVoltage;
        private System.Windows.Forms.TextBox pumpCalStatus;
        private System.Windows.Forms.Label lblPumpNotCalWarning;
        private System.Windows.Forms.TextBox pumpStatus;
        private System.Windows.Forms.Button btnPumpOn;
        private System.Windows.Forms.Button btnPumpOff;
        private System.Windows.Forms.TextBox valveStatus;
        private System.Windows.Forms.Button valveOpen;
        private System.Windows.Forms.Button valveClose;
        private System.Windows.Forms.Label lblPumpRate;
        private System.Windows.Forms.TextBox tbPumpRate;
        private System.Windows.Forms.Button btnPumpRateGet;
        private System.Windows.Forms.Button btnPumpRateSet;
        private System.Windows.Forms.GroupBox gbErrors;
        private System.Windows.Forms.Label errorBits;
        private System.Windows.Forms.Label calerrorBits;
        private System.Windows.Forms.GroupBox gbReportedRegisters;
        private System.Windows.Forms.ListView lvRegisterList;
        private System.Windows.Forms.ColumnHeader chRegNum;
        private System.Windows.Forms.ColumnHeader chRegName;
        private System.Windows.Forms.ColumnHeader chRegValue;
        private System.Windows.Forms.Button btnUpdateRegisters;
    }
}
