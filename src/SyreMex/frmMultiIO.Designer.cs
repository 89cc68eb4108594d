namespace SyreMex
{
    public partial class frmMultiIO
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mbmenustrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalInputDebounceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroAllCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlatchRelaysToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relay1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relay2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relay3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relay4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cryptoAP = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeRadioFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.changeToModbusStickFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioupdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mbcomBox = new System.Windows.Forms.GroupBox();
            this.mbcomSelect = new System.Windows.Forms.Label();
            this.mbcomList = new System.Windows.Forms.ComboBox();
            this.mbrefreshButton = new System.Windows.Forms.Button();
            this.mbopenButton = new System.Windows.Forms.Button();
            this.mbcloseButton = new System.Windows.Forms.Button();
            this.offlineButton = new System.Windows.Forms.Button();
            this.mbcomStatus = new System.Windows.Forms.TextBox();
            this.mbconnect = new System.Windows.Forms.Button();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.mbconfiglist = new System.Windows.Forms.ListView();
            this.cryptoBox = new System.Windows.Forms.GroupBox();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.cryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoOn = new System.Windows.Forms.CheckBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.cryptoSet = new System.Windows.Forms.Button();
            this.mbsettingsbox = new System.Windows.Forms.GroupBox();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.radionetworkbox = new System.Windows.Forms.ComboBox();
            this.setradionetwork = new System.Windows.Forms.Button();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.radiogroupbox = new System.Windows.Forms.ComboBox();
            this.setradiogroup = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.radiorangebox = new System.Windows.Forms.ComboBox();
            this.setradiorange = new System.Windows.Forms.Button();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.setcheckininterval = new System.Windows.Forms.Button();
            this.lblnodename = new System.Windows.Forms.Label();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.setnodename = new System.Windows.Forms.Button();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.setmodbusidBtn = new System.Windows.Forms.Button();
            this.lblrelayfailsafe = new System.Windows.Forms.Label();
            this.commfailsafetimer = new System.Windows.Forms.ComboBox();
            this.setcommfailsafetimer = new System.Windows.Forms.Button();
            this.lblrelayfailsafe2 = new System.Windows.Forms.Label();
            this.mesgfailsafetimer = new System.Windows.Forms.ComboBox();
            this.setmesgfailsafetimer = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.modfailsafetimer = new System.Windows.Forms.ComboBox();
            this.setmodfailsafetimer = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.module0 = new System.Windows.Forms.RadioButton();
            this.module1 = new System.Windows.Forms.RadioButton();
            this.module2 = new System.Windows.Forms.RadioButton();
            this.module3 = new System.Windows.Forms.RadioButton();
            this.module4 = new System.Windows.Forms.RadioButton();
            this.module5 = new System.Windows.Forms.RadioButton();
            this.module6 = new System.Windows.Forms.RadioButton();
            this.module7 = new System.Windows.Forms.RadioButton();
            this.refresh = new System.Windows.Forms.Button();
            this.analogBox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.ai_alarm0 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh0 = new System.Windows.Forms.TextBox();
            this.scaleLow0 = new System.Windows.Forms.TextBox();
            this.scaleHigh0 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.ai_alarm1 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh1 = new System.Windows.Forms.TextBox();
            this.scaleLow1 = new System.Windows.Forms.TextBox();
            this.scaleHigh1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ai_alarm2 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh2 = new System.Windows.Forms.TextBox();
            this.scaleLow2 = new System.Windows.Forms.TextBox();
            this.scaleHigh2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.ai_alarm3 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh3 = new System.Windows.Forms.TextBox();
            this.scaleLow3 = new System.Windows.Forms.TextBox();
            this.scaleHigh3 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.ai_alarm4 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh4 = new System.Windows.Forms.TextBox();
            this.scaleLow4 = new System.Windows.Forms.TextBox();
            this.scaleHigh4 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.ai_alarm5 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh5 = new System.Windows.Forms.TextBox();
            this.scaleLow5 = new System.Windows.Forms.TextBox();
            this.scaleHigh5 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.ai_alarm6 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh6 = new System.Windows.Forms.TextBox();
            this.scaleLow6 = new System.Windows.Forms.TextBox();
            this.scaleHigh6 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ai_alarm7 = new System.Windows.Forms.CheckBox();
            this.ai_alarm_thresh7 = new System.Windows.Forms.TextBox();
            this.scaleLow7 = new System.Windows.Forms.TextBox();
            this.scaleHigh7 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.setScale = new System.Windows.Forms.Button();
            this.set_ai_alarms = new System.Windows.Forms.Button();
            this.digitalBox = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.di_alarm0 = new System.Windows.Forms.RadioButton();
            this.di_alarm1 = new System.Windows.Forms.RadioButton();
            this.di_alarm2 = new System.Windows.Forms.RadioButton();
            this.di_alarm3 = new System.Windows.Forms.RadioButton();
            this.di_alarm4 = new System.Windows.Forms.RadioButton();
            this.di_alarm5 = new System.Windows.Forms.RadioButton();
            this.di_alarmNone = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.set_di_alarms = new System.Windows.Forms.Button();
            this.relayBox = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.failsafe0 = new System.Windows.Forms.CheckBox();
            this.latch0 = new System.Windows.Forms.CheckBox();
            this.relayAlarm1 = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.failsafe1 = new System.Windows.Forms.CheckBox();
            this.latch1 = new System.Windows.Forms.CheckBox();
            this.relayAlarm2 = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.failsafe2 = new System.Windows.Forms.CheckBox();
            this.latch2 = new System.Windows.Forms.CheckBox();
            this.relayAlarm3 = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.failsafe3 = new System.Windows.Forms.CheckBox();
            this.latch3 = new System.Windows.Forms.CheckBox();
            this.relayAlarm4 = new System.Windows.Forms.ComboBox();
            this.set_failsafe = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.reportedvaluesbox = new System.Windows.Forms.GroupBox();
            this.forceCheckin = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.btnrelay1high = new System.Windows.Forms.Button();
            this.btnrelay1low = new System.Windows.Forms.Button();
            this.btnrelay2high = new System.Windows.Forms.Button();
            this.btnrelay2low = new System.Windows.Forms.Button();
            this.btnrelay3high = new System.Windows.Forms.Button();
            this.btnrelay3low = new System.Windows.Forms.Button();
            this.btnrelay4high = new System.Windows.Forms.Button();
            this.btnrelay4low = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.reportaddr = new System.Windows.Forms.ColumnHeader();
            this.reportfield = new System.Windows.Forms.ColumnHeader();
            this.reportvalue = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.reportlist = new System.Windows.Forms.ListView();
            this.reportlist2 = new System.Windows.Forms.ListView();
            this.reportlist3 = new System.Windows.Forms.ListView();
            this.mbstatus = new System.Windows.Forms.StatusStrip();
            this.mbstatuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mbmenustrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.mbcomBox.SuspendLayout();
            this.cryptoBox.SuspendLayout();
            this.mbsettingsbox.SuspendLayout();
            this.analogBox.SuspendLayout();
            this.digitalBox.SuspendLayout();
            this.relayBox.SuspendLayout();
            this.reportedvaluesbox.SuspendLayout();
            this.mbstatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // mbmenustrip
            // 
            this.mbmenustrip.Location = new System.Drawing.Point(0, 0);
            this.mbmenustrip.Name = "mbmenustrip";
            this.mbmenustrip.Size = new System.Drawing.Size(1196, 27);
            this.mbmenustrip.Text = "mbmenustrip";
            this.mbmenustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.status,
            this.settingsToolStripMenuItem,
            this.updatesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.updateAvailable,
            this.radioupdateAvailable,
            this.radioWarning});
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSettingsToolStripMenuItem,
            this.loadSettingsFromFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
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
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.digitalInputDebounceToolStripMenuItem,
            this.zeroCountersToolStripMenuItem,
            this.unlatchRelaysToolStripMenuItem,
            this.cryptoAP});
            // 
            // digitalInputDebounceToolStripMenuItem
            // 
            this.digitalInputDebounceToolStripMenuItem.Name = "digitalInputDebounceToolStripMenuItem";
            this.digitalInputDebounceToolStripMenuItem.Text = "Digital Input Debounce";
            this.digitalInputDebounceToolStripMenuItem.Click += new System.EventHandler(this.digitalInputDebounceToolStripMenuItem_Click);
            // 
            // zeroCountersToolStripMenuItem
            // 
            this.zeroCountersToolStripMenuItem.Name = "zeroCountersToolStripMenuItem";
            this.zeroCountersToolStripMenuItem.Text = "Zero Counters";
            this.zeroCountersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeroAllCountersToolStripMenuItem,
            this.zeroCounter1ToolStripMenuItem,
            this.zeroCounter2ToolStripMenuItem,
            this.zeroCounter3ToolStripMenuItem,
            this.zeroCounter4ToolStripMenuItem,
            this.zeroCounter5ToolStripMenuItem,
            this.zeroCounter6ToolStripMenuItem});
            // 
            // zeroAllCountersToolStripMenuItem
            // 
            this.zeroAllCountersToolStripMenuItem.Name = "zeroAllCountersToolStripMenuItem";
            this.zeroAllCountersToolStripMenuItem.Text = "Zero All Counters";
            this.zeroAllCountersToolStripMenuItem.Click += new System.EventHandler(this.zeroAllCountersToolStripMenuItem_Click);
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
            // zeroCounter3ToolStripMenuItem
            // 
            this.zeroCounter3ToolStripMenuItem.Name = "zeroCounter3ToolStripMenuItem";
            this.zeroCounter3ToolStripMenuItem.Text = "Zero Counter 3";
            this.zeroCounter3ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter3ToolStripMenuItem_Click);
            // 
            // zeroCounter4ToolStripMenuItem
            // 
            this.zeroCounter4ToolStripMenuItem.Name = "zeroCounter4ToolStripMenuItem";
            this.zeroCounter4ToolStripMenuItem.Text = "Zero Counter 4";
            this.zeroCounter4ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter4ToolStripMenuItem_Click);
            // 
            // zeroCounter5ToolStripMenuItem
            // 
            this.zeroCounter5ToolStripMenuItem.Name = "zeroCounter5ToolStripMenuItem";
            this.zeroCounter5ToolStripMenuItem.Text = "Zero Counter 5";
            this.zeroCounter5ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter5ToolStripMenuItem_Click);
            // 
            // zeroCounter6ToolStripMenuItem
            // 
            this.zeroCounter6ToolStripMenuItem.Name = "zeroCounter6ToolStripMenuItem";
            this.zeroCounter6ToolStripMenuItem.Text = "Zero Counter 6";
            this.zeroCounter6ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter6ToolStripMenuItem_Click);
            // 
            // unlatchRelaysToolStripMenuItem
            // 
            this.unlatchRelaysToolStripMenuItem.Name = "unlatchRelaysToolStripMenuItem";
            this.unlatchRelaysToolStripMenuItem.Text = "Unlatch Relays";
            this.unlatchRelaysToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relay1ToolStripMenuItem,
            this.relay2ToolStripMenuItem,
            this.relay3ToolStripMenuItem,
            this.relay4ToolStripMenuItem});
            // 
            // relay1ToolStripMenuItem
            // 
            this.relay1ToolStripMenuItem.Name = "relay1ToolStripMenuItem";
            this.relay1ToolStripMenuItem.Text = "Relay 1";
            this.relay1ToolStripMenuItem.Click += new System.EventHandler(this.relay1ToolStripMenuItem_Click);
            // 
            // relay2ToolStripMenuItem
            // 
            this.relay2ToolStripMenuItem.Name = "relay2ToolStripMenuItem";
            this.relay2ToolStripMenuItem.Text = "Relay 2";
            this.relay2ToolStripMenuItem.Click += new System.EventHandler(this.relay2ToolStripMenuItem_Click);
            // 
            // relay3ToolStripMenuItem
            // 
            this.relay3ToolStripMenuItem.Name = "relay3ToolStripMenuItem";
            this.relay3ToolStripMenuItem.Text = "Relay 3";
            this.relay3ToolStripMenuItem.Click += new System.EventHandler(this.relay3ToolStripMenuItem_Click);
            // 
            // relay4ToolStripMenuItem
            // 
            this.relay4ToolStripMenuItem.Name = "relay4ToolStripMenuItem";
            this.relay4ToolStripMenuItem.Text = "Relay 4";
            this.relay4ToolStripMenuItem.Click += new System.EventHandler(this.relay4ToolStripMenuItem_Click);
            // 
            // cryptoAP
            // 
            this.cryptoAP.Name = "cryptoAP";
            this.cryptoAP.Text = "Set Encryption Key Unrecoverable";
            this.cryptoAP.CheckOnClick = true;
            this.cryptoAP.Visible = false;
            this.cryptoAP.Click += new System.EventHandler(this.crypto_hidePWField);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Text = "Updates";
            this.updatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upgradeMainboardFirmwareToolStripMenuItem,
            this.upgradeRadioFirmwareToolStripMenuItem,
            this.changeToModbusStickFirmwareToolStripMenuItem});
            // 
            // upgradeMainboardFirmwareToolStripMenuItem
            // 
            this.upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            this.upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFirmwareToolStripMenuItem_Click);
            // 
            // upgradeRadioFirmwareToolStripMenuItem
            // 
            this.upgradeRadioFirmwareToolStripMenuItem.Name = "upgradeRadioFirmwareToolStripMenuItem";
            this.upgradeRadioFirmwareToolStripMenuItem.Text = "Upgrade Radio Firmware";
            this.upgradeRadioFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeRadioFirmwareToolStripMenuItem_Click);
            // 
            // changeToModbusStickFirmwareToolStripMenuItem
            // 
            this.changeToModbusStickFirmwareToolStripMenuItem.Name = "changeToModbusStickFirmwareToolStripMenuItem";
            this.changeToModbusStickFirmwareToolStripMenuItem.Text = "Change to Modbus Stick Firmware";
            this.changeToModbusStickFirmwareToolStripMenuItem.Click += new System.EventHandler(this.changeToModbusStickFirmwareToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugTerminalToolStripMenuItem,
            this.openDeviceManagerToolStripMenuItem});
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
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem1,
            this.fenleTecWebsiteToolStripMenuItem,
            this.firmwareDownloadToolStripMenuItem});
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // fenleTecWebsiteToolStripMenuItem
            // 
            this.fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            this.fenleTecWebsiteToolStripMenuItem.Text = "Fenletec Website";
            this.fenleTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
            // 
            // firmwareDownloadToolStripMenuItem
            // 
            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            this.firmwareDownloadToolStripMenuItem.Text = "Firmware Download";
            this.firmwareDownloadToolStripMenuItem.Click += new System.EventHandler(this.firmwareDownloadToolStripMenuItem_Click);
            // 
            // status
            // 
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(60, 23);
            this.status.ReadOnly = true;
            this.status.BorderStyle = System.Windows.Forms.BorderStyle.None;
            // 
            // updateAvailable
            // 
            this.updateAvailable.Name = "updateAvailable";
            this.updateAvailable.Size = new System.Drawing.Size(150, 23);
            this.updateAvailable.Text = "Mainboard Update Available";
            this.updateAvailable.ReadOnly = true;
            this.updateAvailable.ForeColor = System.Drawing.Color.Blue;
            this.updateAvailable.Visible = false;
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            // 
            // radioupdateAvailable
            // 
            this.radioupdateAvailable.Name = "radioupdateAvailable";
            this.radioupdateAvailable.Size = new System.Drawing.Size(130, 23);
            this.radioupdateAvailable.Text = "Radio Update Available";
            this.radioupdateAvailable.ReadOnly = true;
            this.radioupdateAvailable.ForeColor = System.Drawing.Color.Blue;
            this.radioupdateAvailable.Visible = false;
            this.radioupdateAvailable.Click += new System.EventHandler(this.radioupdateAvailable_Click);
            // 
            // radioWarning
            // 
            this.radioWarning.Name = "radioWarning";
            this.radioWarning.Size = new System.Drawing.Size(140, 23);
            this.radioWarning.Text = "Radio is set to sleep";
            this.radioWarning.ReadOnly = true;
            this.radioWarning.ForeColor = System.Drawing.Color.Red;
            this.radioWarning.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 27);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1196, 24);
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mbcomBox
            // 
            this.mbcomBox.Controls.Add(this.mbcomSelect);
            this.mbcomBox.Controls.Add(this.mbcomList);
            this.mbcomBox.Controls.Add(this.mbrefreshButton);
            this.mbcomBox.Controls.Add(this.mbopenButton);
            this.mbcomBox.Controls.Add(this.mbcloseButton);
            this.mbcomBox.Controls.Add(this.offlineButton);
            this.mbcomBox.Controls.Add(this.mbcomStatus);
            this.mbcomBox.Location = new System.Drawing.Point(12, 30);
            this.mbcomBox.Name = "mbcomBox";
            this.mbcomBox.Size = new System.Drawing.Size(250, 110);
            this.mbcomBox.Text = "COM Port";
            // 
            // mbcomSelect
            // 
            this.mbcomSelect.Location = new System.Drawing.Point(8, 21);
            this.mbcomSelect.Name = "mbcomSelect";
            this.mbcomSelect.Text = "Port:";
            this.mbcomSelect.AutoSize = true;
            // 
            // mbcomList
            // 
            this.mbcomList.Location = new System.Drawing.Point(50, 17);
            this.mbcomList.Name = "mbcomList";
            this.mbcomList.Size = new System.Drawing.Size(110, 21);
            this.mbcomList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // mbrefreshButton
            // 
            this.mbrefreshButton.Location = new System.Drawing.Point(168, 16);
            this.mbrefreshButton.Name = "mbrefreshButton";
            this.mbrefreshButton.Size = new System.Drawing.Size(72, 23);
            this.mbrefreshButton.Text = "Refresh";
            this.mbrefreshButton.Click += new System.EventHandler(this.mbrefreshButton_Click);
            // 
            // mbopenButton
            // 
            this.mbopenButton.Location = new System.Drawing.Point(8, 46);
            this.mbopenButton.Name = "mbopenButton";
            this.mbopenButton.Size = new System.Drawing.Size(72, 23);
            this.mbopenButton.Text = "Open";
            this.mbopenButton.Click += new System.EventHandler(this.mbopenButton_Click);
            // 
            // mbcloseButton
            // 
            this.mbcloseButton.Location = new System.Drawing.Point(88, 46);
            this.mbcloseButton.Name = "mbcloseButton";
            this.mbcloseButton.Size = new System.Drawing.Size(72, 23);
            this.mbcloseButton.Text = "Close";
            this.mbcloseButton.Enabled = false;
            this.mbcloseButton.Click += new System.EventHandler(this.mbcloseButton_Click);
            // 
            // offlineButton
            // 
            this.offlineButton.Location = new System.Drawing.Point(168, 46);
            this.offlineButton.Name = "offlineButton";
            this.offlineButton.Size = new System.Drawing.Size(72, 23);
            this.offlineButton.Text = "Offline";
            this.offlineButton.Click += new System.EventHandler(this.offlineButton_Click);
            // 
            // mbcomStatus
            // 
            this.mbcomStatus.Location = new System.Drawing.Point(8, 78);
            this.mbcomStatus.Name = "mbcomStatus";
            this.mbcomStatus.Size = new System.Drawing.Size(232, 20);
            this.mbcomStatus.Text = "No COM Port Open";
            this.mbcomStatus.ReadOnly = true;
            // 
            // mbconnect
            // 
            this.mbconnect.Location = new System.Drawing.Point(12, 146);
            this.mbconnect.Name = "mbconnect";
            this.mbconnect.Size = new System.Drawing.Size(250, 26);
            this.mbconnect.Text = "Read Settings";
            this.mbconnect.Click += new System.EventHandler(this.mbconnect_Click);
            // 
            // Field
            // 
            this.Field.Name = "Field";
            this.Field.Text = "Field";
            this.Field.Width = 130;
            // 
            // Value
            // 
            this.Value.Name = "Value";
            this.Value.Text = "Value";
            this.Value.Width = 110;
            // 
            // mbconfiglist
            // 
            this.mbconfiglist.Location = new System.Drawing.Point(12, 178);
            this.mbconfiglist.Name = "mbconfiglist";
            this.mbconfiglist.Size = new System.Drawing.Size(250, 250);
            this.mbconfiglist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Value});
            this.mbconfiglist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {"Product", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Modbus ID", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Node Name", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Connectivity", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Mainboard Version", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Version", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Address", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Corporate ID", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Network", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Network Group", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Power (dBm)", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Range", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Checkin Interval", "Unknown"}, -1)});
            this.mbconfiglist.FullRowSelect = true;
            this.mbconfiglist.GridLines = true;
            this.mbconfiglist.HideSelection = false;
            this.mbconfiglist.UseCompatibleStateImageBehavior = false;
            this.mbconfiglist.View = System.Windows.Forms.View.Details;
            // 
            // cryptoBox
            // 
            this.cryptoBox.Controls.Add(this.cryptoDesc);
            this.cryptoBox.Controls.Add(this.cryptoKey);
            this.cryptoBox.Controls.Add(this.cryptoOn);
            this.cryptoBox.Controls.Add(this.cryptoHelp);
            this.cryptoBox.Controls.Add(this.cryptoSet);
            this.cryptoBox.Location = new System.Drawing.Point(12, 434);
            this.cryptoBox.Name = "cryptoBox";
            this.cryptoBox.Size = new System.Drawing.Size(250, 80);
            this.cryptoBox.Text = "Set Corporate ID";
            // 
            // cryptoDesc
            // 
            this.cryptoDesc.Location = new System.Drawing.Point(6, 22);
            this.cryptoDesc.Name = "cryptoDesc";
            this.cryptoDesc.Text = "Corporate ID:";
            this.cryptoDesc.AutoSize = true;
            // 
            // cryptoKey
            // 
            this.cryptoKey.Location = new System.Drawing.Point(90, 19);
            this.cryptoKey.Name = "cryptoKey";
            this.cryptoKey.Size = new System.Drawing.Size(150, 20);
            this.cryptoKey.TextChanged += new System.EventHandler(this.crypto_hidePWField);
            // 
            // cryptoOn
            // 
            this.cryptoOn.Location = new System.Drawing.Point(8, 48);
            this.cryptoOn.Name = "cryptoOn";
            this.cryptoOn.Text = "Encryption";
            this.cryptoOn.AutoSize = true;
            this.cryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            // 
            // cryptoHelp
            // 
            this.cryptoHelp.Location = new System.Drawing.Point(100, 50);
            this.cryptoHelp.Name = "cryptoHelp";
            this.cryptoHelp.Text = "?";
            this.cryptoHelp.AutoSize = true;
            this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
            // 
            // cryptoSet
            // 
            this.cryptoSet.Location = new System.Drawing.Point(165, 45);
            this.cryptoSet.Name = "cryptoSet";
            this.cryptoSet.Size = new System.Drawing.Size(75, 23);
            this.cryptoSet.Text = "Set";
            this.cryptoSet.Click += new System.EventHandler(this.cryptoSet_Click);
            // 
            // mbsettingsbox
            // 
            this.mbsettingsbox.Controls.Add(this.lblradionetwork);
            this.mbsettingsbox.Controls.Add(this.radionetworkbox);
            this.mbsettingsbox.Controls.Add(this.setradionetwork);
            this.mbsettingsbox.Controls.Add(this.lblradiogroup);
            this.mbsettingsbox.Controls.Add(this.radiogroupbox);
            this.mbsettingsbox.Controls.Add(this.setradiogroup);
            this.mbsettingsbox.Controls.Add(this.label1);
            this.mbsettingsbox.Controls.Add(this.radiorangebox);
            this.mbsettingsbox.Controls.Add(this.setradiorange);
            this.mbsettingsbox.Controls.Add(this.lblcheckin);
            this.mbsettingsbox.Controls.Add(this.checkinbox);
            this.mbsettingsbox.Controls.Add(this.setcheckininterval);
            this.mbsettingsbox.Controls.Add(this.lblnodename);
            this.mbsettingsbox.Controls.Add(this.nodenamebox);
            this.mbsettingsbox.Controls.Add(this.setnodename);
            this.mbsettingsbox.Controls.Add(this.lblmodbusid);
            this.mbsettingsbox.Controls.Add(this.modbusidbox);
            this.mbsettingsbox.Controls.Add(this.setmodbusidBtn);
            this.mbsettingsbox.Controls.Add(this.lblrelayfailsafe);
            this.mbsettingsbox.Controls.Add(this.commfailsafetimer);
            this.mbsettingsbox.Controls.Add(this.setcommfailsafetimer);
            this.mbsettingsbox.Controls.Add(this.lblrelayfailsafe2);
            this.mbsettingsbox.Controls.Add(this.mesgfailsafetimer);
            this.mbsettingsbox.Controls.Add(this.setmesgfailsafetimer);
            this.mbsettingsbox.Controls.Add(this.label35);
            this.mbsettingsbox.Controls.Add(this.modfailsafetimer);
            this.mbsettingsbox.Controls.Add(this.setmodfailsafetimer);
            this.mbsettingsbox.Controls.Add(this.label23);
            this.mbsettingsbox.Location = new System.Drawing.Point(270, 30);
            this.mbsettingsbox.Name = "mbsettingsbox";
            this.mbsettingsbox.Size = new System.Drawing.Size(300, 300);
            this.mbsettingsbox.Text = "Settings";
            // 
            // lblradionetwork
            // 
            this.lblradionetwork.Location = new System.Drawing.Point(6, 25);
            this.lblradionetwork.Name = "lblradionetwork";
            this.lblradionetwork.Text = "Radio Network:";
            this.lblradionetwork.AutoSize = true;
            // 
            // radionetworkbox
            // 
            this.radionetworkbox.Location = new System.Drawing.Point(125, 22);
            this.radionetworkbox.Name = "radionetworkbox";
            this.radionetworkbox.Size = new System.Drawing.Size(95, 21);
            this.radionetworkbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radionetworkbox.Items.AddRange(new object[] {"0", "1", "2", "3", "4", "5", "6", "7"});
            // 
            // setradionetwork
            // 
            this.setradionetwork.Location = new System.Drawing.Point(226, 21);
            this.setradionetwork.Name = "setradionetwork";
            this.setradionetwork.Size = new System.Drawing.Size(65, 23);
            this.setradionetwork.Text = "Set";
            this.setradionetwork.Click += new System.EventHandler(this.setradionetwork_Click);
            // 
            // lblradiogroup
            // 
            this.lblradiogroup.Location = new System.Drawing.Point(6, 54);
            this.lblradiogroup.Name = "lblradiogroup";
            this.lblradiogroup.Text = "Radio Network Group:";
            this.lblradiogroup.AutoSize = true;
            // 
            // radiogroupbox
            // 
            this.radiogroupbox.Location = new System.Drawing.Point(125, 51);
            this.radiogroupbox.Name = "radiogroupbox";
            this.radiogroupbox.Size = new System.Drawing.Size(95, 21);
            this.radiogroupbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiogroupbox.Items.AddRange(new object[] {"0", "1", "2", "3", "4", "5", "6", "7"});
            // 
            // setradiogroup
            // 
            this.setradiogroup.Location = new System.Drawing.Point(226, 50);
            this.setradiogroup.Name = "setradiogroup";
            this.setradiogroup.Size = new System.Drawing.Size(65, 23);
            this.setradiogroup.Text = "Set";
            this.setradiogroup.Click += new System.EventHandler(this.setradiogroup_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 83);
            this.label1.Name = "label1";
            this.label1.Text = "Radio Range:";
            this.label1.AutoSize = true;
            // 
            // radiorangebox
            // 
            this.radiorangebox.Location = new System.Drawing.Point(125, 80);
            this.radiorangebox.Name = "radiorangebox";
            this.radiorangebox.Size = new System.Drawing.Size(95, 21);
            this.radiorangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiorangebox.Items.AddRange(new object[] {"Long Range", "Short Range"});
            // 
            // setradiorange
            // 
            this.setradiorange.Location = new System.Drawing.Point(226, 79);
            this.setradiorange.Name = "setradiorange";
            this.setradiorange.Size = new System.Drawing.Size(65, 23);
            this.setradiorange.Text = "Set";
            this.setradiorange.Click += new System.EventHandler(this.setradiorange_Click);
            // 
            // lblcheckin
            // 
            this.lblcheckin.Location = new System.Drawing.Point(6, 112);
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Text = "Checkin Interval:";
            this.lblcheckin.AutoSize = true;
            // 
            // checkinbox
            // 
            this.checkinbox.Location = new System.Drawing.Point(125, 109);
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Size = new System.Drawing.Size(95, 21);
            this.checkinbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkinbox.Items.AddRange(new object[] {"1 minute", "2 minutes", "4.5 minutes", "10 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds"});
            // 
            // setcheckininterval
            // 
            this.setcheckininterval.Location = new System.Drawing.Point(226, 108);
            this.setcheckininterval.Name = "setcheckininterval";
            this.setcheckininterval.Size = new System.Drawing.Size(65, 23);
            this.setcheckininterval.Text = "Set";
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckin_Click);
            // 
            // lblnodename
            // 
            this.lblnodename.Location = new System.Drawing.Point(6, 141);
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Text = "Node Name:";
            this.lblnodename.AutoSize = true;
            // 
            // nodenamebox
            // 
            this.nodenamebox.Location = new System.Drawing.Point(125, 138);
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Size = new System.Drawing.Size(95, 21);
            this.nodenamebox.MaxLength = 10;
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            this.nodenamebox.TextChanged += new System.EventHandler(this.stationid_TextChanged);
            // 
            // setnodename
            // 
            this.setnodename.Location = new System.Drawing.Point(226, 137);
            this.setnodename.Name = "setnodename";
            this.setnodename.Size = new System.Drawing.Size(65, 23);
            this.setnodename.Text = "Set";
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            // 
            // lblmodbusid
            // 
            this.lblmodbusid.Location = new System.Drawing.Point(6, 170);
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Text = "Modbus ID:";
            this.lblmodbusid.AutoSize = true;
            // 
            // modbusidbox
            // 
            this.modbusidbox.Location = new System.Drawing.Point(125, 167);
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Size = new System.Drawing.Size(95, 21);
            // 
            // setmodbusidBtn
            // 
            this.setmodbusidBtn.Location = new System.Drawing.Point(226, 166);
            this.setmodbusidBtn.Name = "setmodbusidBtn";
            this.setmodbusidBtn.Size = new System.Drawing.Size(65, 23);
            this.setmodbusidBtn.Text = "Set";
            this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusidBtn_Click);
            // 
            // lblrelayfailsafe
            // 
            this.lblrelayfailsafe.Location = new System.Drawing.Point(6, 199);
            this.lblrelayfailsafe.Name = "lblrelayfailsafe";
            this.lblrelayfailsafe.Text = "Comm Failsafe:";
            this.lblrelayfailsafe.AutoSize = true;
            // 
            // commfailsafetimer
            // 
            this.commfailsafetimer.Location = new System.Drawing.Point(125, 196);
            this.commfailsafetimer.Name = "commfailsafetimer";
            this.commfailsafetimer.Size = new System.Drawing.Size(95, 21);
            this.commfailsafetimer.Items.AddRange(new object[] {"Disabled", "15", "30", "60", "90", "120", "150", "180", "240"});
            // 
            // setcommfailsafetimer
            // 
            this.setcommfailsafetimer.Location = new System.Drawing.Point(226, 195);
            this.setcommfailsafetimer.Name = "setcommfailsafetimer";
            this.setcommfailsafetimer.Size = new System.Drawing.Size(65, 23);
            this.setcommfailsafetimer.Text = "Set";
            this.setcommfailsafetimer.Click += new System.EventHandler(this.setcommfailsafetimer_Click);
            // 
            // lblrelayfailsafe2
            // 
            this.lblrelayfailsafe2.Location = new System.Drawing.Point(6, 228);
            this.lblrelayfailsafe2.Name = "lblrelayfailsafe2";
            this.lblrelayfailsafe2.Text = "Mesg Failsafe:";
            this.lblrelayfailsafe2.AutoSize = true;
            // 
            // mesgfailsafetimer
            // 
            this.mesgfailsafetimer.Location = new System.Drawing.Point(125, 225);
            this.mesgfailsafetimer.Name = "mesgfailsafetimer";
            this.mesgfailsafetimer.Size = new System.Drawing.Size(95, 21);
            this.mesgfailsafetimer.Items.AddRange(new object[] {"Disabled", "15", "30", "60", "90", "120", "150", "180", "240"});
            // 
            // setmesgfailsafetimer
            // 
            this.setmesgfailsafetimer.Location = new System.Drawing.Point(226, 224);
            this.setmesgfailsafetimer.Name = "setmesgfailsafetimer";
            this.setmesgfailsafetimer.Size = new System.Drawing.Size(65, 23);
            this.setmesgfailsafetimer.Text = "Set";
            this.setmesgfailsafetimer.Click += new System.EventHandler(this.setmesgfailsafetimer_Click);
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(6, 257);
            this.label35.Name = "label35";
            this.label35.Text = "Module Failsafe:";
            this.label35.AutoSize = true;
            // 
            // modfailsafetimer
            // 
            this.modfailsafetimer.Location = new System.Drawing.Point(125, 254);
            this.modfailsafetimer.Name = "modfailsafetimer";
            this.modfailsafetimer.Size = new System.Drawing.Size(95, 21);
            this.modfailsafetimer.Items.AddRange(new object[] {"Disabled", "15", "30", "60", "90", "120", "150", "180", "240"});
            // 
            // setmodfailsafetimer
            // 
            this.setmodfailsafetimer.Location = new System.Drawing.Point(226, 253);
            this.setmodfailsafetimer.Name = "setmodfailsafetimer";
            this.setmodfailsafetimer.Size = new System.Drawing.Size(65, 23);
            this.setmodfailsafetimer.Text = "Set";
            this.setmodfailsafetimer.Click += new System.EventHandler(this.setmodfailsafetimer_Click);
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(6, 286);
            this.label23.Name = "label23";
            this.label23.Text = "Failsafe timers in minutes";
            this.label23.AutoSize = true;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(580, 35);
            this.label36.Name = "label36";
            this.label36.Text = "Module:";
            this.label36.AutoSize = true;
            // 
            // module0
            // 
            this.module0.Location = new System.Drawing.Point(630, 33);
            this.module0.Name = "module0";
            this.module0.Text = "Module 1";
            this.module0.AutoSize = true;
            this.module0.Checked = true;
            this.module0.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // module1
            // 
            this.module1.Location = new System.Drawing.Point(700, 33);
            this.module1.Name = "module1";
            this.module1.Text = "Module 2";
            this.module1.AutoSize = true;
            this.module1.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // module2
            // 
            this.module2.Location = new System.Drawing.Point(770, 33);
            this.module2.Name = "module2";
            this.module2.Text = "Module 3";
            this.module2.AutoSize = true;
            this.module2.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // module3
            // 
            this.module3.Location = new System.Drawing.Point(840, 33);
            this.module3.Name = "module3";
            this.module3.Text = "Module 4";
            this.module3.AutoSize = true;
            this.module3.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // module4
            // 
            this.module4.Location = new System.Drawing.Point(910, 33);
            this.module4.Name = "module4";
            this.module4.Text = "Module 5";
            this.module4.AutoSize = true;
            this.module4.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // module5
            // 
            this.module5.Location = new System.Drawing.Point(980, 33);
            this.module5.Name = "module5";
            this.module5.Text = "Module 6";
            this.module5.AutoSize = true;
            this.module5.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // module6
            // 
            this.module6.Location = new System.Drawing.Point(1050, 33);
            this.module6.Name = "module6";
            this.module6.Text = "Module 7";
            this.module6.AutoSize = true;
            this.module6.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // module7
            // 
            this.module7.Location = new System.Drawing.Point(1120, 33);
            this.module7.Name = "module7";
            this.module7.Text = "Module 8";
            this.module7.AutoSize = true;
            this.module7.CheckedChanged += new System.EventHandler(this.module_CheckedChanged);
            // 
            // refresh
            // 
            this.refresh.Location = new System.Drawing.Point(580, 56);
            this.refresh.Name = "refresh";
            this.refresh.Size = new System.Drawing.Size(150, 24);
            this.refresh.Text = "Read Module Settings";
            this.refresh.Click += new System.EventHandler(this.refresh_Click);
            // 
            // analogBox
            // 
            this.analogBox.Controls.Add(this.label2);
            this.analogBox.Controls.Add(this.label3);
            this.analogBox.Controls.Add(this.label4);
            this.analogBox.Controls.Add(this.label5);
            this.analogBox.Controls.Add(this.label18);
            this.analogBox.Controls.Add(this.label6);
            this.analogBox.Controls.Add(this.ai_alarm0);
            this.analogBox.Controls.Add(this.ai_alarm_thresh0);
            this.analogBox.Controls.Add(this.scaleLow0);
            this.analogBox.Controls.Add(this.scaleHigh0);
            this.analogBox.Controls.Add(this.label7);
            this.analogBox.Controls.Add(this.ai_alarm1);
            this.analogBox.Controls.Add(this.ai_alarm_thresh1);
            this.analogBox.Controls.Add(this.scaleLow1);
            this.analogBox.Controls.Add(this.scaleHigh1);
            this.analogBox.Controls.Add(this.label8);
            this.analogBox.Controls.Add(this.ai_alarm2);
            this.analogBox.Controls.Add(this.ai_alarm_thresh2);
            this.analogBox.Controls.Add(this.scaleLow2);
            this.analogBox.Controls.Add(this.scaleHigh2);
            this.analogBox.Controls.Add(this.label13);
            this.analogBox.Controls.Add(this.ai_alarm3);
            this.analogBox.Controls.Add(this.ai_alarm_thresh3);
            this.analogBox.Controls.Add(this.scaleLow3);
            this.analogBox.Controls.Add(this.scaleHigh3);
            this.analogBox.Controls.Add(this.label14);
            this.analogBox.Controls.Add(this.ai_alarm4);
            this.analogBox.Controls.Add(this.ai_alarm_thresh4);
            this.analogBox.Controls.Add(this.scaleLow4);
            this.analogBox.Controls.Add(this.scaleHigh4);
            this.analogBox.Controls.Add(this.label15);
            this.analogBox.Controls.Add(this.ai_alarm5);
            this.analogBox.Controls.Add(this.ai_alarm_thresh5);
            this.analogBox.Controls.Add(this.scaleLow5);
            this.analogBox.Controls.Add(this.scaleHigh5);
            this.analogBox.Controls.Add(this.label16);
            this.analogBox.Controls.Add(this.ai_alarm6);
            this.analogBox.Controls.Add(this.ai_alarm_thresh6);
            this.analogBox.Controls.Add(this.scaleLow6);
            this.analogBox.Controls.Add(this.scaleHigh6);
            this.analogBox.Controls.Add(this.label17);
            this.analogBox.Controls.Add(this.ai_alarm7);
            this.analogBox.Controls.Add(this.ai_alarm_thresh7);
            this.analogBox.Controls.Add(this.scaleLow7);
            this.analogBox.Controls.Add(this.scaleHigh7);
            this.analogBox.Controls.Add(this.label19);
            this.analogBox.Controls.Add(this.label20);
            this.analogBox.Controls.Add(this.setScale);
            this.analogBox.Controls.Add(this.set_ai_alarms);
            this.analogBox.Location = new System.Drawing.Point(580, 84);
            this.analogBox.Name = "analogBox";
            this.analogBox.Size = new System.Drawing.Size(300, 310);
            this.analogBox.Text = "Analog Inputs";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 18);
            this.label2.Name = "label2";
            this.label2.Text = "Input";
            this.label2.AutoSize = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(55, 18);
            this.label3.Name = "label3";
            this.label3.Text = "Alarm";
            this.label3.AutoSize = true;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(100, 18);
            this.label4.Name = "label4";
            this.label4.Text = "Threshold";
            this.label4.AutoSize = true;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(170, 18);
            this.label5.Name = "label5";
            this.label5.Text = "Scale Low";
            this.label5.AutoSize = true;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(235, 18);
            this.label18.Name = "label18";
            this.label18.Text = "Scale High";
            this.label18.AutoSize = true;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 41);
            this.label6.Name = "label6";
            this.label6.Text = "AI1";
            this.label6.AutoSize = true;
            // 
            // ai_alarm0
            // 
            this.ai_alarm0.Location = new System.Drawing.Point(62, 41);
            this.ai_alarm0.Name = "ai_alarm0";
            this.ai_alarm0.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm0.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh0
            // 
            this.ai_alarm_thresh0.Location = new System.Drawing.Point(100, 38);
            this.ai_alarm_thresh0.Name = "ai_alarm_thresh0";
            this.ai_alarm_thresh0.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh0.Enabled = false;
            // 
            // scaleLow0
            // 
            this.scaleLow0.Location = new System.Drawing.Point(170, 38);
            this.scaleLow0.Name = "scaleLow0";
            this.scaleLow0.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh0
            // 
            this.scaleHigh0.Location = new System.Drawing.Point(235, 38);
            this.scaleHigh0.Name = "scaleHigh0";
            this.scaleHigh0.Size = new System.Drawing.Size(60, 20);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 66);
            this.label7.Name = "label7";
            this.label7.Text = "AI2";
            this.label7.AutoSize = true;
            // 
            // ai_alarm1
            // 
            this.ai_alarm1.Location = new System.Drawing.Point(62, 66);
            this.ai_alarm1.Name = "ai_alarm1";
            this.ai_alarm1.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm1.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh1
            // 
            this.ai_alarm_thresh1.Location = new System.Drawing.Point(100, 63);
            this.ai_alarm_thresh1.Name = "ai_alarm_thresh1";
            this.ai_alarm_thresh1.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh1.Enabled = false;
            // 
            // scaleLow1
            // 
            this.scaleLow1.Location = new System.Drawing.Point(170, 63);
            this.scaleLow1.Name = "scaleLow1";
            this.scaleLow1.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh1
            // 
            this.scaleHigh1.Location = new System.Drawing.Point(235, 63);
            this.scaleHigh1.Name = "scaleHigh1";
            this.scaleHigh1.Size = new System.Drawing.Size(60, 20);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 91);
            this.label8.Name = "label8";
            this.label8.Text = "AI3";
            this.label8.AutoSize = true;
            // 
            // ai_alarm2
            // 
            this.ai_alarm2.Location = new System.Drawing.Point(62, 91);
            this.ai_alarm2.Name = "ai_alarm2";
            this.ai_alarm2.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm2.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh2
            // 
            this.ai_alarm_thresh2.Location = new System.Drawing.Point(100, 88);
            this.ai_alarm_thresh2.Name = "ai_alarm_thresh2";
            this.ai_alarm_thresh2.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh2.Enabled = false;
            // 
            // scaleLow2
            // 
            this.scaleLow2.Location = new System.Drawing.Point(170, 88);
            this.scaleLow2.Name = "scaleLow2";
            this.scaleLow2.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh2
            // 
            this.scaleHigh2.Location = new System.Drawing.Point(235, 88);
            this.scaleHigh2.Name = "scaleHigh2";
            this.scaleHigh2.Size = new System.Drawing.Size(60, 20);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 116);
            this.label13.Name = "label13";
            this.label13.Text = "AI4";
            this.label13.AutoSize = true;
            // 
            // ai_alarm3
            // 
            this.ai_alarm3.Location = new System.Drawing.Point(62, 116);
            this.ai_alarm3.Name = "ai_alarm3";
            this.ai_alarm3.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm3.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh3
            // 
            this.ai_alarm_thresh3.Location = new System.Drawing.Point(100, 113);
            this.ai_alarm_thresh3.Name = "ai_alarm_thresh3";
            this.ai_alarm_thresh3.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh3.Enabled = false;
            // 
            // scaleLow3
            // 
            this.scaleLow3.Location = new System.Drawing.Point(170, 113);
            this.scaleLow3.Name = "scaleLow3";
            this.scaleLow3.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh3
            // 
            this.scaleHigh3.Location = new System.Drawing.Point(235, 113);
            this.scaleHigh3.Name = "scaleHigh3";
            this.scaleHigh3.Size = new System.Drawing.Size(60, 20);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(8, 141);
            this.label14.Name = "label14";
            this.label14.Text = "AI5";
            this.label14.AutoSize = true;
            // 
            // ai_alarm4
            // 
            this.ai_alarm4.Location = new System.Drawing.Point(62, 141);
            this.ai_alarm4.Name = "ai_alarm4";
            this.ai_alarm4.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm4.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh4
            // 
            this.ai_alarm_thresh4.Location = new System.Drawing.Point(100, 138);
            this.ai_alarm_thresh4.Name = "ai_alarm_thresh4";
            this.ai_alarm_thresh4.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh4.Enabled = false;
            // 
            // scaleLow4
            // 
            this.scaleLow4.Location = new System.Drawing.Point(170, 138);
            this.scaleLow4.Name = "scaleLow4";
            this.scaleLow4.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh4
            // 
            this.scaleHigh4.Location = new System.Drawing.Point(235, 138);
            this.scaleHigh4.Name = "scaleHigh4";
            this.scaleHigh4.Size = new System.Drawing.Size(60, 20);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(8, 166);
            this.label15.Name = "label15";
            this.label15.Text = "AI6";
            this.label15.AutoSize = true;
            // 
            // ai_alarm5
            // 
            this.ai_alarm5.Location = new System.Drawing.Point(62, 166);
            this.ai_alarm5.Name = "ai_alarm5";
            this.ai_alarm5.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm5.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh5
            // 
            this.ai_alarm_thresh5.Location = new System.Drawing.Point(100, 163);
            this.ai_alarm_thresh5.Name = "ai_alarm_thresh5";
            this.ai_alarm_thresh5.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh5.Enabled = false;
            // 
            // scaleLow5
            // 
            this.scaleLow5.Location = new System.Drawing.Point(170, 163);
            this.scaleLow5.Name = "scaleLow5";
            this.scaleLow5.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh5
            // 
            this.scaleHigh5.Location = new System.Drawing.Point(235, 163);
            this.scaleHigh5.Name = "scaleHigh5";
            this.scaleHigh5.Size = new System.Drawing.Size(60, 20);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(8, 191);
            this.label16.Name = "label16";
            this.label16.Text = "AI7";
            this.label16.AutoSize = true;
            // 
            // ai_alarm6
            // 
            this.ai_alarm6.Location = new System.Drawing.Point(62, 191);
            this.ai_alarm6.Name = "ai_alarm6";
            this.ai_alarm6.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm6.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh6
            // 
            this.ai_alarm_thresh6.Location = new System.Drawing.Point(100, 188);
            this.ai_alarm_thresh6.Name = "ai_alarm_thresh6";
            this.ai_alarm_thresh6.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh6.Enabled = false;
            // 
            // scaleLow6
            // 
            this.scaleLow6.Location = new System.Drawing.Point(170, 188);
            this.scaleLow6.Name = "scaleLow6";
            this.scaleLow6.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh6
            // 
            this.scaleHigh6.Location = new System.Drawing.Point(235, 188);
            this.scaleHigh6.Name = "scaleHigh6";
            this.scaleHigh6.Size = new System.Drawing.Size(60, 20);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(8, 216);
            this.label17.Name = "label17";
            this.label17.Text = "AI8";
            this.label17.AutoSize = true;
            // 
            // ai_alarm7
            // 
            this.ai_alarm7.Location = new System.Drawing.Point(62, 216);
            this.ai_alarm7.Name = "ai_alarm7";
            this.ai_alarm7.Size = new System.Drawing.Size(15, 14);
            this.ai_alarm7.CheckedChanged += new System.EventHandler(this.ai_alarm_CheckedChanged);
            // 
            // ai_alarm_thresh7
            // 
            this.ai_alarm_thresh7.Location = new System.Drawing.Point(100, 213);
            this.ai_alarm_thresh7.Name = "ai_alarm_thresh7";
            this.ai_alarm_thresh7.Size = new System.Drawing.Size(60, 20);
            this.ai_alarm_thresh7.Enabled = false;
            // 
            // scaleLow7
            // 
            this.scaleLow7.Location = new System.Drawing.Point(170, 213);
            this.scaleLow7.Name = "scaleLow7";
            this.scaleLow7.Size = new System.Drawing.Size(60, 20);
            // 
            // scaleHigh7
            // 
            this.scaleHigh7.Location = new System.Drawing.Point(235, 213);
            this.scaleHigh7.Name = "scaleHigh7";
            this.scaleHigh7.Size = new System.Drawing.Size(60, 20);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(8, 242);
            this.label19.Name = "label19";
            this.label19.Text = "Alarm thresholds in mV or uA (at most 4 alarms)";
            this.label19.AutoSize = true;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(8, 260);
            this.label20.Name = "label20";
            this.label20.Text = "Scale Low and High both 0: no scaling";
            this.label20.AutoSize = true;
            // 
            // setScale
            // 
            this.setScale.Location = new System.Drawing.Point(8, 280);
            this.setScale.Name = "setScale";
            this.setScale.Size = new System.Drawing.Size(135, 23);
            this.setScale.Text = "Set Scaling";
            this.setScale.Click += new System.EventHandler(this.setScale_Click);
            // 
            // set_ai_alarms
            // 
            this.set_ai_alarms.Location = new System.Drawing.Point(155, 280);
            this.set_ai_alarms.Name = "set_ai_alarms";
            this.set_ai_alarms.Size = new System.Drawing.Size(135, 23);
            this.set_ai_alarms.Text = "Set Analog Alarms";
            this.set_ai_alarms.Click += new System.EventHandler(this.set_ai_alarms_Click);
            // 
            // digitalBox
            // 
            this.digitalBox.Controls.Add(this.label9);
            this.digitalBox.Controls.Add(this.di_alarm0);
            this.digitalBox.Controls.Add(this.di_alarm1);
            this.digitalBox.Controls.Add(this.di_alarm2);
            this.digitalBox.Controls.Add(this.di_alarm3);
            this.digitalBox.Controls.Add(this.di_alarm4);
            this.digitalBox.Controls.Add(this.di_alarm5);
            this.digitalBox.Controls.Add(this.di_alarmNone);
            this.digitalBox.Controls.Add(this.label10);
            this.digitalBox.Controls.Add(this.label11);
            this.digitalBox.Controls.Add(this.set_di_alarms);
            this.digitalBox.Location = new System.Drawing.Point(890, 84);
            this.digitalBox.Name = "digitalBox";
            this.digitalBox.Size = new System.Drawing.Size(295, 150);
            this.digitalBox.Text = "Digital Alarm";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 20);
            this.label9.Name = "label9";
            this.label9.Text = "Alarm input:";
            this.label9.AutoSize = true;
            // 
            // di_alarm0
            // 
            this.di_alarm0.Location = new System.Drawing.Point(8, 40);
            this.di_alarm0.Name = "di_alarm0";
            this.di_alarm0.Size = new System.Drawing.Size(60, 20);
            this.di_alarm0.Text = "DI1";
            // 
            // di_alarm1
            // 
            this.di_alarm1.Location = new System.Drawing.Point(78, 40);
            this.di_alarm1.Name = "di_alarm1";
            this.di_alarm1.Size = new System.Drawing.Size(60, 20);
            this.di_alarm1.Text = "DI2";
            // 
            // di_alarm2
            // 
            this.di_alarm2.Location = new System.Drawing.Point(148, 40);
            this.di_alarm2.Name = "di_alarm2";
            this.di_alarm2.Size = new System.Drawing.Size(60, 20);
            this.di_alarm2.Text = "DI3";
            // 
            // di_alarm3
            // 
            this.di_alarm3.Location = new System.Drawing.Point(8, 64);
            this.di_alarm3.Name = "di_alarm3";
            this.di_alarm3.Size = new System.Drawing.Size(60, 20);
            this.di_alarm3.Text = "DI4";
            // 
            // di_alarm4
            // 
            this.di_alarm4.Location = new System.Drawing.Point(78, 64);
            this.di_alarm4.Name = "di_alarm4";
            this.di_alarm4.Size = new System.Drawing.Size(60, 20);
            this.di_alarm4.Text = "DI5";
            // 
            // di_alarm5
            // 
            this.di_alarm5.Location = new System.Drawing.Point(148, 64);
            this.di_alarm5.Name = "di_alarm5";
            this.di_alarm5.Size = new System.Drawing.Size(60, 20);
            this.di_alarm5.Text = "DI6";
            // 
            // di_alarmNone
            // 
            this.di_alarmNone.Location = new System.Drawing.Point(218, 40);
            this.di_alarmNone.Name = "di_alarmNone";
            this.di_alarmNone.Size = new System.Drawing.Size(60, 20);
            this.di_alarmNone.Text = "None";
            this.di_alarmNone.Checked = true;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(8, 92);
            this.label10.Name = "label10";
            this.label10.Text = "One digital input per module";
            this.label10.AutoSize = true;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(8, 108);
            this.label11.Name = "label11";
            this.label11.Text = "can raise the alarm";
            this.label11.AutoSize = true;
            // 
            // set_di_alarms
            // 
            this.set_di_alarms.Location = new System.Drawing.Point(150, 118);
            this.set_di_alarms.Name = "set_di_alarms";
            this.set_di_alarms.Size = new System.Drawing.Size(135, 23);
            this.set_di_alarms.Text = "Set Digital Alarm";
            this.set_di_alarms.Click += new System.EventHandler(this.set_di_alarms_Click);
            // 
            // relayBox
            // 
            this.relayBox.Controls.Add(this.label29);
            this.relayBox.Controls.Add(this.label30);
            this.relayBox.Controls.Add(this.label31);
            this.relayBox.Controls.Add(this.label24);
            this.relayBox.Controls.Add(this.failsafe0);
            this.relayBox.Controls.Add(this.latch0);
            this.relayBox.Controls.Add(this.relayAlarm1);
            this.relayBox.Controls.Add(this.label25);
            this.relayBox.Controls.Add(this.failsafe1);
            this.relayBox.Controls.Add(this.latch1);
            this.relayBox.Controls.Add(this.relayAlarm2);
            this.relayBox.Controls.Add(this.label26);
            this.relayBox.Controls.Add(this.failsafe2);
            this.relayBox.Controls.Add(this.latch2);
            this.relayBox.Controls.Add(this.relayAlarm3);
            this.relayBox.Controls.Add(this.label27);
            this.relayBox.Controls.Add(this.failsafe3);
            this.relayBox.Controls.Add(this.latch3);
            this.relayBox.Controls.Add(this.relayAlarm4);
            this.relayBox.Controls.Add(this.set_failsafe);
            this.relayBox.Controls.Add(this.label28);
            this.relayBox.Location = new System.Drawing.Point(890, 240);
            this.relayBox.Name = "relayBox";
            this.relayBox.Size = new System.Drawing.Size(295, 158);
            this.relayBox.Text = "Relay Failsafe";
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(65, 18);
            this.label29.Name = "label29";
            this.label29.Text = "Failsafe";
            this.label29.AutoSize = true;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(125, 18);
            this.label30.Name = "label30";
            this.label30.Text = "Latch";
            this.label30.AutoSize = true;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(170, 18);
            this.label31.Name = "label31";
            this.label31.Text = "Alarm Override";
            this.label31.AutoSize = true;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 39);
            this.label24.Name = "label24";
            this.label24.Text = "Relay 1";
            this.label24.AutoSize = true;
            // 
            // failsafe0
            // 
            this.failsafe0.Location = new System.Drawing.Point(75, 39);
            this.failsafe0.Name = "failsafe0";
            this.failsafe0.Size = new System.Drawing.Size(15, 14);
            this.failsafe0.CheckedChanged += new System.EventHandler(this.failsafe_CheckedChanged);
            // 
            // latch0
            // 
            this.latch0.Location = new System.Drawing.Point(130, 39);
            this.latch0.Name = "latch0";
            this.latch0.Size = new System.Drawing.Size(15, 14);
            this.latch0.Enabled = false;
            // 
            // relayAlarm1
            // 
            this.relayAlarm1.Location = new System.Drawing.Point(170, 36);
            this.relayAlarm1.Name = "relayAlarm1";
            this.relayAlarm1.Size = new System.Drawing.Size(115, 21);
            this.relayAlarm1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(8, 62);
            this.label25.Name = "label25";
            this.label25.Text = "Relay 2";
            this.label25.AutoSize = true;
            // 
            // failsafe1
            // 
            this.failsafe1.Location = new System.Drawing.Point(75, 62);
            this.failsafe1.Name = "failsafe1";
            this.failsafe1.Size = new System.Drawing.Size(15, 14);
            this.failsafe1.CheckedChanged += new System.EventHandler(this.failsafe_CheckedChanged);
            // 
            // latch1
            // 
            this.latch1.Location = new System.Drawing.Point(130, 62);
            this.latch1.Name = "latch1";
            this.latch1.Size = new System.Drawing.Size(15, 14);
            this.latch1.Enabled = false;
            // 
            // relayAlarm2
            // 
            this.relayAlarm2.Location = new System.Drawing.Point(170, 59);
            this.relayAlarm2.Name = "relayAlarm2";
            this.relayAlarm2.Size = new System.Drawing.Size(115, 21);
            this.relayAlarm2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 85);
            this.label26.Name = "label26";
            this.label26.Text = "Relay 3";
            this.label26.AutoSize = true;
            // 
            // failsafe2
            // 
            this.failsafe2.Location = new System.Drawing.Point(75, 85);
            this.failsafe2.Name = "failsafe2";
            this.failsafe2.Size = new System.Drawing.Size(15, 14);
            this.failsafe2.CheckedChanged += new System.EventHandler(this.failsafe_CheckedChanged);
            // 
            // latch2
            // 
            this.latch2.Location = new System.Drawing.Point(130, 85);
            this.latch2.Name = "latch2";
            this.latch2.Size = new System.Drawing.Size(15, 14);
            this.latch2.Enabled = false;
            // 
            // relayAlarm3
            // 
            this.relayAlarm3.Location = new System.Drawing.Point(170, 82);
            this.relayAlarm3.Name = "relayAlarm3";
            this.relayAlarm3.Size = new System.Drawing.Size(115, 21);
            this.relayAlarm3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 108);
            this.label27.Name = "label27";
            this.label27.Text = "Relay 4";
            this.label27.AutoSize = true;
            // 
            // failsafe3
            // 
            this.failsafe3.Location = new System.Drawing.Point(75, 108);
            this.failsafe3.Name = "failsafe3";
            this.failsafe3.Size = new System.Drawing.Size(15, 14);
            this.failsafe3.CheckedChanged += new System.EventHandler(this.failsafe_CheckedChanged);
            // 
            // latch3
            // 
            this.latch3.Location = new System.Drawing.Point(130, 108);
            this.latch3.Name = "latch3";
            this.latch3.Size = new System.Drawing.Size(15, 14);
            this.latch3.Enabled = false;
            // 
            // relayAlarm4
            // 
            this.relayAlarm4.Location = new System.Drawing.Point(170, 105);
            this.relayAlarm4.Name = "relayAlarm4";
            this.relayAlarm4.Size = new System.Drawing.Size(115, 21);
            this.relayAlarm4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // set_failsafe
            // 
            this.set_failsafe.Location = new System.Drawing.Point(8, 130);
            this.set_failsafe.Name = "set_failsafe";
            this.set_failsafe.Size = new System.Drawing.Size(135, 23);
            this.set_failsafe.Text = "Set Failsafe Options";
            this.set_failsafe.Click += new System.EventHandler(this.set_failsafe_Click);
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(150, 135);
            this.label28.Name = "label28";
            this.label28.Text = "Unlatch: Settings menu";
            this.label28.AutoSize = true;
            // 
            // reportedvaluesbox
            // 
            this.reportedvaluesbox.Controls.Add(this.forceCheckin);
            this.reportedvaluesbox.Controls.Add(this.label32);
            this.reportedvaluesbox.Controls.Add(this.btnrelay1high);
            this.reportedvaluesbox.Controls.Add(this.btnrelay1low);
            this.reportedvaluesbox.Controls.Add(this.btnrelay2high);
            this.reportedvaluesbox.Controls.Add(this.btnrelay2low);
            this.reportedvaluesbox.Controls.Add(this.btnrelay3high);
            this.reportedvaluesbox.Controls.Add(this.btnrelay3low);
            this.reportedvaluesbox.Controls.Add(this.btnrelay4high);
            this.reportedvaluesbox.Controls.Add(this.btnrelay4low);
            this.reportedvaluesbox.Controls.Add(this.label33);
            this.reportedvaluesbox.Controls.Add(this.label34);
            this.reportedvaluesbox.Controls.Add(this.label12);
            this.reportedvaluesbox.Controls.Add(this.label21);
            this.reportedvaluesbox.Controls.Add(this.label22);
            this.reportedvaluesbox.Controls.Add(this.reportlist);
            this.reportedvaluesbox.Controls.Add(this.reportlist2);
            this.reportedvaluesbox.Controls.Add(this.reportlist3);
            this.reportedvaluesbox.Location = new System.Drawing.Point(270, 400);
            this.reportedvaluesbox.Name = "reportedvaluesbox";
            this.reportedvaluesbox.Size = new System.Drawing.Size(915, 300);
            this.reportedvaluesbox.Text = "Reported Values";
            // 
            // forceCheckin
            // 
            this.forceCheckin.Location = new System.Drawing.Point(8, 18);
            this.forceCheckin.Name = "forceCheckin";
            this.forceCheckin.Size = new System.Drawing.Size(120, 24);
            this.forceCheckin.Text = "Force Checkin";
            this.forceCheckin.Click += new System.EventHandler(this.forceCheckin_Click);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(140, 23);
            this.label32.Name = "label32";
            this.label32.Text = "Relays:";
            this.label32.AutoSize = true;
            // 
            // btnrelay1high
            // 
            this.btnrelay1high.Location = new System.Drawing.Point(190, 18);
            this.btnrelay1high.Name = "btnrelay1high";
            this.btnrelay1high.Size = new System.Drawing.Size(58, 24);
            this.btnrelay1high.Text = "R1 High";
            this.btnrelay1high.Click += new System.EventHandler(this.btnrelay1high_Click);
            // 
            // btnrelay1low
            // 
            this.btnrelay1low.Location = new System.Drawing.Point(250, 18);
            this.btnrelay1low.Name = "btnrelay1low";
            this.btnrelay1low.Size = new System.Drawing.Size(58, 24);
            this.btnrelay1low.Text = "R1 Low";
            this.btnrelay1low.Click += new System.EventHandler(this.btnrelay1low_Click);
            // 
            // btnrelay2high
            // 
            this.btnrelay2high.Location = new System.Drawing.Point(312, 18);
            this.btnrelay2high.Name = "btnrelay2high";
            this.btnrelay2high.Size = new System.Drawing.Size(58, 24);
            this.btnrelay2high.Text = "R2 High";
            this.btnrelay2high.Click += new System.EventHandler(this.btnrelay2high_Click);
            // 
            // btnrelay2low
            // 
            this.btnrelay2low.Location = new System.Drawing.Point(372, 18);
            this.btnrelay2low.Name = "btnrelay2low";
            this.btnrelay2low.Size = new System.Drawing.Size(58, 24);
            this.btnrelay2low.Text = "R2 Low";
            this.btnrelay2low.Click += new System.EventHandler(this.btnrelay2low_Click);
            // 
            // btnrelay3high
            // 
            this.btnrelay3high.Location = new System.Drawing.Point(434, 18);
            this.btnrelay3high.Name = "btnrelay3high";
            this.btnrelay3high.Size = new System.Drawing.Size(58, 24);
            this.btnrelay3high.Text = "R3 High";
            this.btnrelay3high.Click += new System.EventHandler(this.btnrelay3high_Click);
            // 
            // btnrelay3low
            // 
            this.btnrelay3low.Location = new System.Drawing.Point(494, 18);
            this.btnrelay3low.Name = "btnrelay3low";
            this.btnrelay3low.Size = new System.Drawing.Size(58, 24);
            this.btnrelay3low.Text = "R3 Low";
            this.btnrelay3low.Click += new System.EventHandler(this.btnrelay3low_Click);
            // 
            // btnrelay4high
            // 
            this.btnrelay4high.Location = new System.Drawing.Point(556, 18);
            this.btnrelay4high.Name = "btnrelay4high";
            this.btnrelay4high.Size = new System.Drawing.Size(58, 24);
            this.btnrelay4high.Text = "R4 High";
            this.btnrelay4high.Click += new System.EventHandler(this.btnrelay4high_Click);
            // 
            // btnrelay4low
            // 
            this.btnrelay4low.Location = new System.Drawing.Point(616, 18);
            this.btnrelay4low.Name = "btnrelay4low";
            this.btnrelay4low.Size = new System.Drawing.Size(58, 24);
            this.btnrelay4low.Text = "R4 Low";
            this.btnrelay4low.Click += new System.EventHandler(this.btnrelay4low_Click);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(690, 23);
            this.label33.Name = "label33";
            this.label33.Text = "High = energized,";
            this.label33.AutoSize = true;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(790, 23);
            this.label34.Name = "label34";
            this.label34.Text = "Low = de-energized";
            this.label34.AutoSize = true;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(8, 50);
            this.label12.Name = "label12";
            this.label12.Text = "Stick";
            this.label12.AutoSize = true;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(310, 50);
            this.label21.Name = "label21";
            this.label21.Text = "Selected Module: Inputs and Relays";
            this.label21.AutoSize = true;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(615, 50);
            this.label22.Name = "label22";
            this.label22.Text = "Selected Module: Scaled Inputs and Counters";
            this.label22.AutoSize = true;
            // 
            // reportaddr
            // 
            this.reportaddr.Name = "reportaddr";
            this.reportaddr.Text = "Address";
            this.reportaddr.Width = 55;
            // 
            // reportfield
            // 
            this.reportfield.Name = "reportfield";
            this.reportfield.Text = "Field";
            this.reportfield.Width = 110;
            // 
            // reportvalue
            // 
            this.reportvalue.Name = "reportvalue";
            this.reportvalue.Text = "Value";
            this.reportvalue.Width = 120;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Name = "columnHeader1";
            this.columnHeader1.Text = "Address";
            this.columnHeader1.Width = 55;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "Field";
            this.columnHeader2.Width = 110;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.Text = "Value";
            this.columnHeader3.Width = 120;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = "columnHeader4";
            this.columnHeader4.Text = "Address";
            this.columnHeader4.Width = 55;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Name = "columnHeader5";
            this.columnHeader5.Text = "Field";
            this.columnHeader5.Width = 110;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Name = "columnHeader6";
            this.columnHeader6.Text = "Value";
            this.columnHeader6.Width = 110;
            // 
            // reportlist
            // 
            this.reportlist.Location = new System.Drawing.Point(8, 68);
            this.reportlist.Name = "reportlist";
            this.reportlist.Size = new System.Drawing.Size(295, 225);
            this.reportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.reportaddr,
            this.reportfield,
            this.reportvalue});
            this.reportlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {"", "Type", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "Modules", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "Module Mask", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI0", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI1", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI2", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI3", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI4", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI5", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI6", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "DDI7", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "Latched", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"", "Battery (mV)", "Unknown"}, -1)});
            this.reportlist.FullRowSelect = true;
            this.reportlist.GridLines = true;
            this.reportlist.HideSelection = false;
            this.reportlist.UseCompatibleStateImageBehavior = false;
            this.reportlist.View = System.Windows.Forms.View.Details;
            // 
            // reportlist2
            // 
            this.reportlist2.Location = new System.Drawing.Point(310, 68);
            this.reportlist2.Name = "reportlist2";
            this.reportlist2.Size = new System.Drawing.Size(298, 225);
            this.reportlist2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.reportlist2.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {"1100", "AI1", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1101", "AI2", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1102", "AI3", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1103", "AI4", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1104", "AI5", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1105", "AI6", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1106", "AI7", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1107", "AI8", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1108", "DI1", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1109", "DI2", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1110", "DI3", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1111", "DI4", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1112", "DI5", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1113", "DI6", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1114", "Relay 1", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1115", "Relay 2", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1116", "Relay 3", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1117", "Relay 4", "Unknown"}, -1)});
            this.reportlist2.FullRowSelect = true;
            this.reportlist2.GridLines = true;
            this.reportlist2.HideSelection = false;
            this.reportlist2.UseCompatibleStateImageBehavior = false;
            this.reportlist2.View = System.Windows.Forms.View.Details;
            // 
            // reportlist3
            // 
            this.reportlist3.Location = new System.Drawing.Point(615, 68);
            this.reportlist3.Name = "reportlist3";
            this.reportlist3.Size = new System.Drawing.Size(290, 225);
            this.reportlist3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.reportlist3.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {"1118", "AI1 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1120", "AI2 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1122", "AI3 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1124", "AI4 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1126", "AI5 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1128", "AI6 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1130", "AI7 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1132", "AI8 Scaled", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1134", "Counter 1", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1136", "Counter 2", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1138", "Counter 3", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1140", "Counter 4", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1142", "Counter 5", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"1144", "Counter 6", "Unknown"}, -1)});
            this.reportlist3.FullRowSelect = true;
            this.reportlist3.GridLines = true;
            this.reportlist3.HideSelection = false;
            this.reportlist3.UseCompatibleStateImageBehavior = false;
            this.reportlist3.View = System.Windows.Forms.View.Details;
            // 
            // mbstatus
            // 
            this.mbstatus.Location = new System.Drawing.Point(0, 706);
            this.mbstatus.Name = "mbstatus";
            this.mbstatus.Size = new System.Drawing.Size(1196, 22);
            this.mbstatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbstatuslabel});
            // 
            // mbstatuslabel
            // 
            this.mbstatuslabel.Name = "mbstatuslabel";
            this.mbstatuslabel.Text = "Not Connected";
            this.mbstatuslabel.TextChanged += new System.EventHandler(this.mbstatuslabel_TextChanged);
            // 
            // frmMultiIO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1196, 728);
            this.Controls.Add(this.mbstatus);
            this.Controls.Add(this.reportedvaluesbox);
            this.Controls.Add(this.relayBox);
            this.Controls.Add(this.digitalBox);
            this.Controls.Add(this.analogBox);
            this.Controls.Add(this.refresh);
            this.Controls.Add(this.module7);
            this.Controls.Add(this.module6);
            this.Controls.Add(this.module5);
            this.Controls.Add(this.module4);
            this.Controls.Add(this.module3);
            this.Controls.Add(this.module2);
            this.Controls.Add(this.module1);
            this.Controls.Add(this.module0);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.mbsettingsbox);
            this.Controls.Add(this.cryptoBox);
            this.Controls.Add(this.mbconfiglist);
            this.Controls.Add(this.mbconnect);
            this.Controls.Add(this.mbcomBox);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.mbmenustrip);
            this.MainMenuStrip = this.mbmenustrip;
            this.Name = "frmMultiIO";
            this.Text = "Multi I/O Stick";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMultiIO_FormClosing);
            this.Shown += new System.EventHandler(this.frmMultiIO_Shown);
            this.mbmenustrip.ResumeLayout(false);
            this.mbmenustrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mbcomBox.ResumeLayout(false);
            this.mbcomBox.PerformLayout();
            this.cryptoBox.ResumeLayout(false);
            this.cryptoBox.PerformLayout();
            this.mbsettingsbox.ResumeLayout(false);
            this.mbsettingsbox.PerformLayout();
            this.analogBox.ResumeLayout(false);
            this.analogBox.PerformLayout();
            this.digitalBox.ResumeLayout(false);
            this.digitalBox.PerformLayout();
            this.relayBox.ResumeLayout(false);
            this.relayBox.PerformLayout();
            this.reportedvaluesbox.ResumeLayout(false);
            this.reportedvaluesbox.PerformLayout();
            this.mbstatus.ResumeLayout(false);
            this.mbstatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
