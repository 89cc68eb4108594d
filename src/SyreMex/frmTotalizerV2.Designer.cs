namespace SyreMex
{
    partial class frmTotalizerV2
    {
        private void InitializeComponent()
        {
            this.menustrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LCDAlwaysOnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogViaModbusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroBtnOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cryptoAP = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dailyLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroAllFlowTotalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroTodaysFlowTotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroYesterdaysFlowTotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroThisMonthFlowTotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroLastMonthsFlowTotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroResettableFlowTotalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.blUpdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.comBox = new System.Windows.Forms.GroupBox();
            this.comSelect = new System.Windows.Forms.Label();
            this.comList = new System.Windows.Forms.ComboBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.comStatus = new System.Windows.Forms.TextBox();
            this.openButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.offlineButton = new System.Windows.Forms.Button();
            this.btnConnectUpdate = new System.Windows.Forms.Button();
            this.configlist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.settingsbox = new System.Windows.Forms.GroupBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.setmodbusidBtn = new System.Windows.Forms.Button();
            this.lblnodename = new System.Windows.Forms.Label();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.setnodename = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.radionetworkbox = new System.Windows.Forms.ComboBox();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.radiogroupbox = new System.Windows.Forms.ComboBox();
            this.setradio = new System.Windows.Forms.Button();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.setcheckininterval = new System.Windows.Forms.Button();
            this.battlifebox = new System.Windows.Forms.GroupBox();
            this.lblnewbatt = new System.Windows.Forms.Label();
            this.lblbattlife = new System.Windows.Forms.Label();
            this.cryptoBox = new System.Windows.Forms.GroupBox();
            this.cryptoOn = new System.Windows.Forms.CheckBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.cryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoSet = new System.Windows.Forms.Button();
            this.clockbox = new System.Windows.Forms.GroupBox();
            this.label40 = new System.Windows.Forms.Label();
            this.clockselect = new System.Windows.Forms.DateTimePicker();
            this.readClock = new System.Windows.Forms.Button();
            this.setClock = new System.Windows.Forms.Button();
            this.syncClockwithPC = new System.Windows.Forms.Button();
            this.unitsbox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbVolumeUnits = new System.Windows.Forms.ComboBox();
            this.btnSetVolumeUnits = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbKfactorUnits = new System.Windows.Forms.ComboBox();
            this.btnSetKfactorUnits = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cbTimebaseUnits = new System.Windows.Forms.ComboBox();
            this.btnSetTimebaseUnits = new System.Windows.Forms.Button();
            this.parametersbox = new System.Windows.Forms.GroupBox();
            this.lblKfactor = new System.Windows.Forms.Label();
            this.kfactor = new System.Windows.Forms.TextBox();
            this.btnSetKfactor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.contractHour = new System.Windows.Forms.DateTimePicker();
            this.setContrHr = new System.Windows.Forms.Button();
            this.lblSetDayofMonth = new System.Windows.Forms.Label();
            this.contractDayofMonth = new System.Windows.Forms.DateTimePicker();
            this.btnSetDayofMonth = new System.Windows.Forms.Button();
            this.lblLowFlowCutoff = new System.Windows.Forms.Label();
            this.tbLowFlowCutoff = new System.Windows.Forms.TextBox();
            this.lblLowFlowCutoffUnits = new System.Windows.Forms.Label();
            this.btnSetLowFlowCutoff = new System.Windows.Forms.Button();
            this.reportedvaluesbox = new System.Windows.Forms.GroupBox();
            this.reportlist = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.forcecheckin = new System.Windows.Forms.Button();
            this.statusstrip = new System.Windows.Forms.StatusStrip();
            this.statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menustrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.comBox.SuspendLayout();
            this.settingsbox.SuspendLayout();
            this.battlifebox.SuspendLayout();
            this.cryptoBox.SuspendLayout();
            this.clockbox.SuspendLayout();
            this.unitsbox.SuspendLayout();
            this.parametersbox.SuspendLayout();
            this.reportedvaluesbox.SuspendLayout();
            this.statusstrip.SuspendLayout();
            this.SuspendLayout();
            //
            // menustrip
            //
            this.menustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.status,
            this.settingsToolStripMenuItem,
            this.updatesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menustrip.Location = new System.Drawing.Point(0, 0);
            this.menustrip.Size = new System.Drawing.Size(900, 24);
            this.menustrip.Name = "menustrip";
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSettingsToolStripMenuItem,
            this.loadSettingsFromFileToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Text = "File";
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            //
            // saveSettingsToolStripMenuItem
            //
            this.saveSettingsToolStripMenuItem.Text = "Save Settings to File";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            //
            // loadSettingsFromFileToolStripMenuItem
            //
            this.loadSettingsFromFileToolStripMenuItem.Text = "Load Settings from File";
            this.loadSettingsFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsFromFileToolStripMenuItem_Click);
            this.loadSettingsFromFileToolStripMenuItem.Name = "loadSettingsFromFileToolStripMenuItem";
            //
            // exitToolStripMenuItem
            //
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            //
            // status
            //
            this.status.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.status.AutoSize = false;
            this.status.ReadOnly = true;
            this.status.Size = new System.Drawing.Size(80, 20);
            this.status.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.status.Name = "status";
            //
            // settingsToolStripMenuItem
            //
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LCDAlwaysOnToolStripMenuItem,
            this.LogViaModbusToolStripMenuItem,
            this.zeroBtnOptionsToolStripMenuItem,
            this.displayConfigToolStripMenuItem,
            this.radioStatsToolStripMenuItem,
            this.cryptoAP});
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            //
            // LCDAlwaysOnToolStripMenuItem
            //
            this.LCDAlwaysOnToolStripMenuItem.Text = "LCD Always On";
            this.LCDAlwaysOnToolStripMenuItem.Click += new System.EventHandler(this.LCDAlwaysOnToolStripMenuItem_Click);
            this.LCDAlwaysOnToolStripMenuItem.Name = "LCDAlwaysOnToolStripMenuItem";
            //
            // LogViaModbusToolStripMenuItem
            //
            this.LogViaModbusToolStripMenuItem.Text = "Log via Modbus Registers";
            this.LogViaModbusToolStripMenuItem.Click += new System.EventHandler(this.LogViaModbusToolStripMenuItem_Click);
            this.LogViaModbusToolStripMenuItem.Name = "LogViaModbusToolStripMenuItem";
            //
            // zeroBtnOptionsToolStripMenuItem
            //
            this.zeroBtnOptionsToolStripMenuItem.Text = "Zero Button Options";
            this.zeroBtnOptionsToolStripMenuItem.Click += new System.EventHandler(this.zeroBtnOptionsToolStripMenuItem_Click);
            this.zeroBtnOptionsToolStripMenuItem.Name = "zeroBtnOptionsToolStripMenuItem";
            //
            // displayConfigToolStripMenuItem
            //
            this.displayConfigToolStripMenuItem.Text = "Display Configuration";
            this.displayConfigToolStripMenuItem.Click += new System.EventHandler(this.displayConfigToolStripMenuItem_Click);
            this.displayConfigToolStripMenuItem.Name = "displayConfigToolStripMenuItem";
            //
            // radioStatsToolStripMenuItem
            //
            this.radioStatsToolStripMenuItem.Text = "Radio Statistics";
            this.radioStatsToolStripMenuItem.Click += new System.EventHandler(this.radioStatsToolStripMenuItem_Click);
            this.radioStatsToolStripMenuItem.Name = "radioStatsToolStripMenuItem";
            //
            // cryptoAP
            //
            this.cryptoAP.CheckOnClick = true;
            this.cryptoAP.Text = "Set Encryption Key Unrecoverable";
            this.cryptoAP.Visible = false;
            this.cryptoAP.Click += new System.EventHandler(this.crypto_hidePWField);
            this.cryptoAP.Name = "cryptoAP";
            //
            // updatesToolStripMenuItem
            //
            this.updatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upgradeMainboardFirmwareToolStripMenuItem});
            this.updatesToolStripMenuItem.Text = "Updates";
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            //
            // upgradeMainboardFirmwareToolStripMenuItem
            //
            this.upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFirmwareToolStripMenuItem_Click);
            this.upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            //
            // toolsToolStripMenuItem
            //
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugTerminalToolStripMenuItem,
            this.dailyLogToolStripMenuItem,
            this.zeroAllFlowTotalsToolStripMenuItem,
            this.zeroTodaysFlowTotalToolStripMenuItem,
            this.zeroYesterdaysFlowTotalToolStripMenuItem,
            this.zeroThisMonthFlowTotalToolStripMenuItem,
            this.zeroLastMonthsFlowTotalToolStripMenuItem,
            this.zeroResettableFlowTotalToolStripMenuItem});
            this.toolsToolStripMenuItem.Text = "Tools";
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            //
            // debugTerminalToolStripMenuItem
            //
            this.debugTerminalToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control;
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            //
            // dailyLogToolStripMenuItem
            //
            this.dailyLogToolStripMenuItem.Text = "Daily Log";
            this.dailyLogToolStripMenuItem.Click += new System.EventHandler(this.dailyLogToolStripMenuItem_Click);
            this.dailyLogToolStripMenuItem.Name = "dailyLogToolStripMenuItem";
            //
            // zeroAllFlowTotalsToolStripMenuItem
            //
            this.zeroAllFlowTotalsToolStripMenuItem.Text = "Zero All Flow Totals";
            this.zeroAllFlowTotalsToolStripMenuItem.Click += new System.EventHandler(this.zeroAllFlowTotalsToolStripMenuItem_Click);
            this.zeroAllFlowTotalsToolStripMenuItem.Name = "zeroAllFlowTotalsToolStripMenuItem";
            //
            // zeroTodaysFlowTotalToolStripMenuItem
            //
            this.zeroTodaysFlowTotalToolStripMenuItem.Text = "Zero Today's Flow Total";
            this.zeroTodaysFlowTotalToolStripMenuItem.Click += new System.EventHandler(this.zeroTodaysFlowTotalToolStripMenuItem_Click);
            this.zeroTodaysFlowTotalToolStripMenuItem.Name = "zeroTodaysFlowTotalToolStripMenuItem";
            //
            // zeroYesterdaysFlowTotalToolStripMenuItem
            //
            this.zeroYesterdaysFlowTotalToolStripMenuItem.Text = "Zero Yesterday's Flow Total";
            this.zeroYesterdaysFlowTotalToolStripMenuItem.Click += new System.EventHandler(this.zeroYesterdaysFlowTotalToolStripMenuItem_Click);
            this.zeroYesterdaysFlowTotalToolStripMenuItem.Name = "zeroYesterdaysFlowTotalToolStripMenuItem";
            //
            // zeroThisMonthFlowTotalToolStripMenuItem
            //
            this.zeroThisMonthFlowTotalToolStripMenuItem.Text = "Zero This Month's Flow Total";
            this.zeroThisMonthFlowTotalToolStripMenuItem.Click += new System.EventHandler(this.zeroCurrentMonthsFlowTotalToolStripMenuItem_Click);
            this.zeroThisMonthFlowTotalToolStripMenuItem.Name = "zeroThisMonthFlowTotalToolStripMenuItem";
            //
            // zeroLastMonthsFlowTotalToolStripMenuItem
            //
            this.zeroLastMonthsFlowTotalToolStripMenuItem.Text = "Zero Last Month's Flow Total";
            this.zeroLastMonthsFlowTotalToolStripMenuItem.Click += new System.EventHandler(this.zeroLastMonthsFlowTotalToolStripMenuItem_Click);
            this.zeroLastMonthsFlowTotalToolStripMenuItem.Name = "zeroLastMonthsFlowTotalToolStripMenuItem";
            //
            // zeroResettableFlowTotalToolStripMenuItem
            //
            this.zeroResettableFlowTotalToolStripMenuItem.Text = "Zero Resettable Flow Total";
            this.zeroResettableFlowTotalToolStripMenuItem.Click += new System.EventHandler(this.zeroResettableFlowTotalToolStripMenuItem_Click);
            this.zeroResettableFlowTotalToolStripMenuItem.Name = "zeroResettableFlowTotalToolStripMenuItem";
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDeviceManagerToolStripMenuItem,
            this.fenleTecWebsiteToolStripMenuItem,
            this.toolStripSeparator1,
            this.helpToolStripMenuItem1});
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            //
            // openDeviceManagerToolStripMenuItem
            //
            this.openDeviceManagerToolStripMenuItem.Text = "Open Device Manager";
            this.openDeviceManagerToolStripMenuItem.Click += new System.EventHandler(this.openDeviceManagerToolStripMenuItem_Click);
            this.openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            //
            // fenleTecWebsiteToolStripMenuItem
            //
            this.fenleTecWebsiteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareDownloadToolStripMenuItem});
            this.fenleTecWebsiteToolStripMenuItem.Text = "FenleTec Website";
            this.fenleTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
            this.fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            //
            // firmwareDownloadToolStripMenuItem
            //
            this.firmwareDownloadToolStripMenuItem.Text = "Customer Login";
            this.firmwareDownloadToolStripMenuItem.Click += new System.EventHandler(this.firmwareDownloadToolStripMenuItem_Click);
            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            //
            // helpToolStripMenuItem1
            //
            this.helpToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control;
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateAvailable,
            this.blUpdateAvailable,
            this.radioWarning});
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Location = new System.Drawing.Point(0, 24);
            this.menuStrip1.Size = new System.Drawing.Size(900, 24);
            this.menuStrip1.Name = "menuStrip1";
            //
            // updateAvailable
            //
            this.updateAvailable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.updateAvailable.BackColor = System.Drawing.Color.LimeGreen;
            this.updateAvailable.ReadOnly = true;
            this.updateAvailable.Size = new System.Drawing.Size(160, 20);
            this.updateAvailable.Text = "Firmware Update Available";
            this.updateAvailable.Visible = false;
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            this.updateAvailable.Name = "updateAvailable";
            //
            // blUpdateAvailable
            //
            this.blUpdateAvailable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.blUpdateAvailable.BackColor = System.Drawing.Color.LimeGreen;
            this.blUpdateAvailable.ReadOnly = true;
            this.blUpdateAvailable.Size = new System.Drawing.Size(170, 20);
            this.blUpdateAvailable.Text = "Bootloader Update Available";
            this.blUpdateAvailable.Visible = false;
            this.blUpdateAvailable.Click += new System.EventHandler(this.blUpdateAvailable_Click);
            this.blUpdateAvailable.Name = "blUpdateAvailable";
            //
            // radioWarning
            //
            this.radioWarning.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.radioWarning.BackColor = System.Drawing.Color.Orange;
            this.radioWarning.ReadOnly = true;
            this.radioWarning.Size = new System.Drawing.Size(150, 20);
            this.radioWarning.Text = "Warning:Radio Not Sleeping";
            this.radioWarning.Visible = false;
            this.radioWarning.Name = "radioWarning";
            //
            // comBox
            //
            this.comBox.Controls.Add(this.comSelect);
            this.comBox.Controls.Add(this.comList);
            this.comBox.Controls.Add(this.refreshButton);
            this.comBox.Controls.Add(this.comStatus);
            this.comBox.Controls.Add(this.openButton);
            this.comBox.Controls.Add(this.closeButton);
            this.comBox.Controls.Add(this.offlineButton);
            this.comBox.Location = new System.Drawing.Point(12, 51);
            this.comBox.Size = new System.Drawing.Size(224, 97);
            this.comBox.Name = "comBox";
            //
            // comSelect
            //
            this.comSelect.AutoSize = true;
            this.comSelect.Location = new System.Drawing.Point(6, 16);
            this.comSelect.Text = "COM Port:";
            this.comSelect.Name = "comSelect";
            //
            // comList
            //
            this.comList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comList.Location = new System.Drawing.Point(68, 13);
            this.comList.Size = new System.Drawing.Size(77, 21);
            this.comList.Name = "comList";
            //
            // refreshButton
            //
            this.refreshButton.Location = new System.Drawing.Point(151, 12);
            this.refreshButton.Size = new System.Drawing.Size(67, 23);
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            this.refreshButton.Name = "refreshButton";
            //
            // comStatus
            //
            this.comStatus.Location = new System.Drawing.Point(6, 40);
            this.comStatus.ReadOnly = true;
            this.comStatus.Size = new System.Drawing.Size(212, 20);
            this.comStatus.Text = "No COM Port Open";
            this.comStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.comStatus.Name = "comStatus";
            //
            // openButton
            //
            this.openButton.Location = new System.Drawing.Point(6, 66);
            this.openButton.Size = new System.Drawing.Size(67, 23);
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            this.openButton.Name = "openButton";
            //
            // closeButton
            //
            this.closeButton.Enabled = false;
            this.closeButton.Location = new System.Drawing.Point(78, 66);
            this.closeButton.Size = new System.Drawing.Size(67, 23);
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.closeButton.Name = "closeButton";
            //
            // offlineButton
            //
            this.offlineButton.Location = new System.Drawing.Point(151, 66);
            this.offlineButton.Size = new System.Drawing.Size(67, 23);
            this.offlineButton.Text = "Offline";
            this.offlineButton.Click += new System.EventHandler(this.offlineButton_Click);
            this.offlineButton.Name = "offlineButton";
            //
            // btnConnectUpdate
            //
            this.btnConnectUpdate.Location = new System.Drawing.Point(12, 154);
            this.btnConnectUpdate.Size = new System.Drawing.Size(224, 23);
            this.btnConnectUpdate.Text = "Read Settings";
            this.btnConnectUpdate.Click += new System.EventHandler(this.btnConnectUpdate_Click);
            this.btnConnectUpdate.Name = "btnConnectUpdate";
            //
            // configlist
            //
            this.configlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Value});
            this.configlist.Location = new System.Drawing.Point(12, 183);
            this.configlist.Size = new System.Drawing.Size(224, 290);
            this.configlist.GridLines = true;
            this.configlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.configlist.View = System.Windows.Forms.View.Details;
            this.configlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {"Product", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Modbus ID", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Name", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"AP Version", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Version", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Address", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Corporate ID", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Mode", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Network", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Group", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Radio Power", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"Checkin Interval", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"LCD Always On", "Unknown"}, -1)});
            this.configlist.Name = "configlist";
            //
            // Field
            //
            this.Field.Text = "Field";
            this.Field.Name = "Field";
            //
            // Value
            //
            this.Value.Text = "Value";
            this.Value.Name = "Value";
            //
            // settingsbox
            //
            this.settingsbox.Controls.Add(this.lblmodbusid);
            this.settingsbox.Controls.Add(this.modbusidbox);
            this.settingsbox.Controls.Add(this.setmodbusidBtn);
            this.settingsbox.Controls.Add(this.lblnodename);
            this.settingsbox.Controls.Add(this.nodenamebox);
            this.settingsbox.Controls.Add(this.setnodename);
            this.settingsbox.Controls.Add(this.label25);
            this.settingsbox.Controls.Add(this.lblradionetwork);
            this.settingsbox.Controls.Add(this.radionetworkbox);
            this.settingsbox.Controls.Add(this.lblradiogroup);
            this.settingsbox.Controls.Add(this.radiogroupbox);
            this.settingsbox.Controls.Add(this.setradio);
            this.settingsbox.Controls.Add(this.lblcheckin);
            this.settingsbox.Controls.Add(this.checkinbox);
            this.settingsbox.Controls.Add(this.setcheckininterval);
            this.settingsbox.Location = new System.Drawing.Point(242, 51);
            this.settingsbox.Size = new System.Drawing.Size(300, 150);
            this.settingsbox.Text = "Settings";
            this.settingsbox.Name = "settingsbox";
            //
            // lblmodbusid
            //
            this.lblmodbusid.AutoSize = true;
            this.lblmodbusid.Location = new System.Drawing.Point(6, 22);
            this.lblmodbusid.Text = "Modbus ID";
            this.lblmodbusid.Name = "lblmodbusid";
            //
            // modbusidbox
            //
            this.modbusidbox.Location = new System.Drawing.Point(110, 19);
            this.modbusidbox.Size = new System.Drawing.Size(80, 20);
            this.modbusidbox.Name = "modbusidbox";
            //
            // setmodbusidBtn
            //
            this.setmodbusidBtn.Location = new System.Drawing.Point(196, 18);
            this.setmodbusidBtn.Size = new System.Drawing.Size(41, 22);
            this.setmodbusidBtn.Text = "Set";
            this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusidBtn_Click);
            this.setmodbusidBtn.Name = "setmodbusidBtn";
            //
            // lblnodename
            //
            this.lblnodename.AutoSize = true;
            this.lblnodename.Location = new System.Drawing.Point(6, 48);
            this.lblnodename.Text = "Name";
            this.lblnodename.Name = "lblnodename";
            //
            // nodenamebox
            //
            this.nodenamebox.Location = new System.Drawing.Point(110, 45);
            this.nodenamebox.MaxLength = 10;
            this.nodenamebox.Size = new System.Drawing.Size(80, 20);
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            this.nodenamebox.TextChanged += new System.EventHandler(this.nodenamebox_TextChanged);
            this.nodenamebox.Name = "nodenamebox";
            //
            // setnodename
            //
            this.setnodename.Location = new System.Drawing.Point(196, 44);
            this.setnodename.Size = new System.Drawing.Size(41, 22);
            this.setnodename.Text = "Set";
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            this.setnodename.Name = "setnodename";
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(240, 48);
            this.label25.Text = "max 10";
            this.label25.Name = "label25";
            //
            // lblradionetwork
            //
            this.lblradionetwork.AutoSize = true;
            this.lblradionetwork.Location = new System.Drawing.Point(6, 74);
            this.lblradionetwork.Text = "Radio Network";
            this.lblradionetwork.Name = "lblradionetwork";
            //
            // radionetworkbox
            //
            this.radionetworkbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radionetworkbox.Location = new System.Drawing.Point(110, 71);
            this.radionetworkbox.Size = new System.Drawing.Size(80, 21);
            this.radionetworkbox.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.radionetworkbox.Name = "radionetworkbox";
            //
            // lblradiogroup
            //
            this.lblradiogroup.AutoSize = true;
            this.lblradiogroup.Location = new System.Drawing.Point(6, 100);
            this.lblradiogroup.Text = "Radio Group";
            this.lblradiogroup.Name = "lblradiogroup";
            //
            // radiogroupbox
            //
            this.radiogroupbox.Location = new System.Drawing.Point(110, 97);
            this.radiogroupbox.Size = new System.Drawing.Size(80, 21);
            this.radiogroupbox.Name = "radiogroupbox";
            //
            // setradio
            //
            this.setradio.Location = new System.Drawing.Point(196, 84);
            this.setradio.Size = new System.Drawing.Size(41, 22);
            this.setradio.Text = "Set";
            this.setradio.Click += new System.EventHandler(this.setradio_Click);
            this.setradio.Name = "setradio";
            //
            // lblcheckin
            //
            this.lblcheckin.AutoSize = true;
            this.lblcheckin.Location = new System.Drawing.Point(6, 126);
            this.lblcheckin.Text = "Checkin Interval";
            this.lblcheckin.Name = "lblcheckin";
            //
            // checkinbox
            //
            this.checkinbox.Location = new System.Drawing.Point(110, 123);
            this.checkinbox.Size = new System.Drawing.Size(80, 21);
            this.checkinbox.Items.AddRange(new object[] {
            "1 minute",
            "2 minutes",
            "5 minutes",
            "10 minutes",
            "30 minutes",
            "60 minutes",
            "5 seconds",
            "15 seconds"});
            this.checkinbox.TextChanged += new System.EventHandler(this.updateBatteryLife);
            this.checkinbox.Name = "checkinbox";
            //
            // setcheckininterval
            //
            this.setcheckininterval.Location = new System.Drawing.Point(196, 122);
            this.setcheckininterval.Size = new System.Drawing.Size(41, 22);
            this.setcheckininterval.Text = "Set";
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckin_Click);
            this.setcheckininterval.Name = "setcheckininterval";
            //
            // battlifebox
            //
            this.battlifebox.Controls.Add(this.lblnewbatt);
            this.battlifebox.Controls.Add(this.lblbattlife);
            this.battlifebox.Location = new System.Drawing.Point(242, 207);
            this.battlifebox.Size = new System.Drawing.Size(300, 45);
            this.battlifebox.Text = "Battery Life";
            this.battlifebox.Name = "battlifebox";
            //
            // lblnewbatt
            //
            this.lblnewbatt.AutoSize = true;
            this.lblnewbatt.Location = new System.Drawing.Point(6, 20);
            this.lblnewbatt.Text = "Expected life of a new battery:";
            this.lblnewbatt.Name = "lblnewbatt";
            //
            // lblbattlife
            //
            this.lblbattlife.AutoSize = true;
            this.lblbattlife.Location = new System.Drawing.Point(180, 20);
            this.lblbattlife.Text = "Unknown";
            this.lblbattlife.Name = "lblbattlife";
            //
            // cryptoBox
            //
            this.cryptoBox.Controls.Add(this.cryptoOn);
            this.cryptoBox.Controls.Add(this.cryptoHelp);
            this.cryptoBox.Controls.Add(this.cryptoDesc);
            this.cryptoBox.Controls.Add(this.cryptoKey);
            this.cryptoBox.Controls.Add(this.cryptoSet);
            this.cryptoBox.Location = new System.Drawing.Point(242, 258);
            this.cryptoBox.Size = new System.Drawing.Size(300, 73);
            this.cryptoBox.Text = "Set Corporate ID";
            this.cryptoBox.Name = "cryptoBox";
            //
            // cryptoOn
            //
            this.cryptoOn.AutoSize = true;
            this.cryptoOn.Location = new System.Drawing.Point(6, 19);
            this.cryptoOn.Text = "Enable Encryption";
            this.cryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            this.cryptoOn.Name = "cryptoOn";
            //
            // cryptoHelp
            //
            this.cryptoHelp.AutoSize = true;
            this.cryptoHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cryptoHelp.Location = new System.Drawing.Point(260, 0);
            this.cryptoHelp.Text = "Help";
            this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
            this.cryptoHelp.Name = "cryptoHelp";
            //
            // cryptoDesc
            //
            this.cryptoDesc.AutoSize = true;
            this.cryptoDesc.Location = new System.Drawing.Point(6, 46);
            this.cryptoDesc.Text = "Corporate ID:";
            this.cryptoDesc.Name = "cryptoDesc";
            //
            // cryptoKey
            //
            this.cryptoKey.Location = new System.Drawing.Point(110, 43);
            this.cryptoKey.MaxLength = 16;
            this.cryptoKey.Size = new System.Drawing.Size(120, 20);
            this.cryptoKey.TextChanged += new System.EventHandler(this.crypto_hidePWField);
            this.cryptoKey.Name = "cryptoKey";
            //
            // cryptoSet
            //
            this.cryptoSet.Location = new System.Drawing.Point(236, 42);
            this.cryptoSet.Size = new System.Drawing.Size(41, 22);
            this.cryptoSet.Text = "Set";
            this.cryptoSet.Click += new System.EventHandler(this.cryptoSet_Click);
            this.cryptoSet.Name = "cryptoSet";
            //
            // clockbox
            //
            this.clockbox.Controls.Add(this.label40);
            this.clockbox.Controls.Add(this.clockselect);
            this.clockbox.Controls.Add(this.readClock);
            this.clockbox.Controls.Add(this.setClock);
            this.clockbox.Controls.Add(this.syncClockwithPC);
            this.clockbox.Location = new System.Drawing.Point(242, 337);
            this.clockbox.Size = new System.Drawing.Size(300, 75);
            this.clockbox.Text = "Clock";
            this.clockbox.Name = "clockbox";
            //
            // label40
            //
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(6, 22);
            this.label40.Text = "Time";
            this.label40.Name = "label40";
            //
            // clockselect
            //
            this.clockselect.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.clockselect.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.clockselect.Location = new System.Drawing.Point(50, 19);
            this.clockselect.Size = new System.Drawing.Size(160, 20);
            this.clockselect.Name = "clockselect";
            //
            // readClock
            //
            this.readClock.Location = new System.Drawing.Point(6, 45);
            this.readClock.Size = new System.Drawing.Size(80, 23);
            this.readClock.Text = "Read";
            this.readClock.Click += new System.EventHandler(this.readClock_Click);
            this.readClock.Name = "readClock";
            //
            // setClock
            //
            this.setClock.Location = new System.Drawing.Point(92, 45);
            this.setClock.Size = new System.Drawing.Size(80, 23);
            this.setClock.Text = "Set";
            this.setClock.Click += new System.EventHandler(this.setClock_Click);
            this.setClock.Name = "setClock";
            //
            // syncClockwithPC
            //
            this.syncClockwithPC.Location = new System.Drawing.Point(178, 45);
            this.syncClockwithPC.Size = new System.Drawing.Size(110, 23);
            this.syncClockwithPC.Text = "Sync with PC";
            this.syncClockwithPC.Click += new System.EventHandler(this.syncClockwithPC_Click);
            this.syncClockwithPC.Name = "syncClockwithPC";
            //
            // unitsbox
            //
            this.unitsbox.Controls.Add(this.label1);
            this.unitsbox.Controls.Add(this.cbVolumeUnits);
            this.unitsbox.Controls.Add(this.btnSetVolumeUnits);
            this.unitsbox.Controls.Add(this.label2);
            this.unitsbox.Controls.Add(this.cbKfactorUnits);
            this.unitsbox.Controls.Add(this.btnSetKfactorUnits);
            this.unitsbox.Controls.Add(this.label3);
            this.unitsbox.Controls.Add(this.cbTimebaseUnits);
            this.unitsbox.Controls.Add(this.btnSetTimebaseUnits);
            this.unitsbox.Location = new System.Drawing.Point(548, 51);
            this.unitsbox.Size = new System.Drawing.Size(340, 100);
            this.unitsbox.Text = "Units";
            this.unitsbox.Name = "unitsbox";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Text = "Volume Units";
            this.label1.Name = "label1";
            //
            // cbVolumeUnits
            //
            this.cbVolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVolumeUnits.Location = new System.Drawing.Point(110, 19);
            this.cbVolumeUnits.Size = new System.Drawing.Size(170, 21);
            this.cbVolumeUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic meters (m³)",
            "liters (L)",
            "cubic centimeters (cc)",
            "cubic feet (ft³)",
            "thousand cubic feet (mcf)"});
            this.cbVolumeUnits.Name = "cbVolumeUnits";
            //
            // btnSetVolumeUnits
            //
            this.btnSetVolumeUnits.Location = new System.Drawing.Point(286, 18);
            this.btnSetVolumeUnits.Size = new System.Drawing.Size(41, 22);
            this.btnSetVolumeUnits.Text = "Set";
            this.btnSetVolumeUnits.Click += new System.EventHandler(this.setVolumeUnits_Click);
            this.btnSetVolumeUnits.Name = "btnSetVolumeUnits";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Text = "K-Factor Units";
            this.label2.Name = "label2";
            //
            // cbKfactorUnits
            //
            this.cbKfactorUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKfactorUnits.Location = new System.Drawing.Point(110, 45);
            this.cbKfactorUnits.Size = new System.Drawing.Size(170, 21);
            this.cbKfactorUnits.Items.AddRange(new object[] {
            "gallons (gal)",
            "barrels (bbl)",
            "cubic meters (m³)",
            "liters (L)",
            "cubic centimeters (cc)",
            "cubic feet (ft³)",
            "thousand cubic feet (mcf)"});
            this.cbKfactorUnits.Name = "cbKfactorUnits";
            //
            // btnSetKfactorUnits
            //
            this.btnSetKfactorUnits.Location = new System.Drawing.Point(286, 44);
            this.btnSetKfactorUnits.Size = new System.Drawing.Size(41, 22);
            this.btnSetKfactorUnits.Text = "Set";
            this.btnSetKfactorUnits.Click += new System.EventHandler(this.setKfactorUnits_Click);
            this.btnSetKfactorUnits.Name = "btnSetKfactorUnits";
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 74);
            this.label3.Text = "Timebase Units";
            this.label3.Name = "label3";
            //
            // cbTimebaseUnits
            //
            this.cbTimebaseUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimebaseUnits.Location = new System.Drawing.Point(110, 71);
            this.cbTimebaseUnits.Size = new System.Drawing.Size(170, 21);
            this.cbTimebaseUnits.Items.AddRange(new object[] {
            "per second",
            "per minute",
            "per hour",
            "per day"});
            this.cbTimebaseUnits.Name = "cbTimebaseUnits";
            //
            // btnSetTimebaseUnits
            //
            this.btnSetTimebaseUnits.Location = new System.Drawing.Point(286, 70);
            this.btnSetTimebaseUnits.Size = new System.Drawing.Size(41, 22);
            this.btnSetTimebaseUnits.Text = "Set";
            this.btnSetTimebaseUnits.Click += new System.EventHandler(this.setTimebaseUnits_Click);
            this.btnSetTimebaseUnits.Name = "btnSetTimebaseUnits";
            //
            // parametersbox
            //
            this.parametersbox.Controls.Add(this.lblKfactor);
            this.parametersbox.Controls.Add(this.kfactor);
            this.parametersbox.Controls.Add(this.btnSetKfactor);
            this.parametersbox.Controls.Add(this.label4);
            this.parametersbox.Controls.Add(this.contractHour);
            this.parametersbox.Controls.Add(this.setContrHr);
            this.parametersbox.Controls.Add(this.lblSetDayofMonth);
            this.parametersbox.Controls.Add(this.contractDayofMonth);
            this.parametersbox.Controls.Add(this.btnSetDayofMonth);
            this.parametersbox.Controls.Add(this.lblLowFlowCutoff);
            this.parametersbox.Controls.Add(this.tbLowFlowCutoff);
            this.parametersbox.Controls.Add(this.lblLowFlowCutoffUnits);
            this.parametersbox.Controls.Add(this.btnSetLowFlowCutoff);
            this.parametersbox.Location = new System.Drawing.Point(548, 157);
            this.parametersbox.Size = new System.Drawing.Size(340, 125);
            this.parametersbox.Text = "Parameters";
            this.parametersbox.Name = "parametersbox";
            //
            // lblKfactor
            //
            this.lblKfactor.AutoSize = true;
            this.lblKfactor.Location = new System.Drawing.Point(6, 22);
            this.lblKfactor.Text = "K Factor";
            this.lblKfactor.Name = "lblKfactor";
            //
            // kfactor
            //
            this.kfactor.Location = new System.Drawing.Point(110, 19);
            this.kfactor.Size = new System.Drawing.Size(100, 20);
            this.kfactor.Name = "kfactor";
            //
            // btnSetKfactor
            //
            this.btnSetKfactor.Location = new System.Drawing.Point(286, 18);
            this.btnSetKfactor.Size = new System.Drawing.Size(41, 22);
            this.btnSetKfactor.Text = "Set";
            this.btnSetKfactor.Click += new System.EventHandler(this.btnSetKfactor_Click);
            this.btnSetKfactor.Name = "btnSetKfactor";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Text = "Contract Hour";
            this.label4.Name = "label4";
            //
            // contractHour
            //
            this.contractHour.CustomFormat = "HH:mm";
            this.contractHour.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.contractHour.ShowUpDown = true;
            this.contractHour.Location = new System.Drawing.Point(110, 45);
            this.contractHour.Size = new System.Drawing.Size(100, 20);
            this.contractHour.Name = "contractHour";
            //
            // setContrHr
            //
            this.setContrHr.Location = new System.Drawing.Point(286, 44);
            this.setContrHr.Size = new System.Drawing.Size(41, 22);
            this.setContrHr.Text = "Set";
            this.setContrHr.Click += new System.EventHandler(this.setContrHr_Click);
            this.setContrHr.Name = "setContrHr";
            //
            // lblSetDayofMonth
            //
            this.lblSetDayofMonth.AutoSize = true;
            this.lblSetDayofMonth.Location = new System.Drawing.Point(6, 74);
            this.lblSetDayofMonth.Text = "Contract Day of Month";
            this.lblSetDayofMonth.Name = "lblSetDayofMonth";
            //
            // contractDayofMonth
            //
            this.contractDayofMonth.CustomFormat = "dd";
            this.contractDayofMonth.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.contractDayofMonth.ShowUpDown = true;
            this.contractDayofMonth.Location = new System.Drawing.Point(140, 71);
            this.contractDayofMonth.Size = new System.Drawing.Size(70, 20);
            this.contractDayofMonth.Name = "contractDayofMonth";
            //
            // btnSetDayofMonth
            //
            this.btnSetDayofMonth.Location = new System.Drawing.Point(286, 70);
            this.btnSetDayofMonth.Size = new System.Drawing.Size(41, 22);
            this.btnSetDayofMonth.Text = "Set";
            this.btnSetDayofMonth.Click += new System.EventHandler(this.btnSetDayofMonth_Click);
            this.btnSetDayofMonth.Name = "btnSetDayofMonth";
            //
            // lblLowFlowCutoff
            //
            this.lblLowFlowCutoff.AutoSize = true;
            this.lblLowFlowCutoff.Location = new System.Drawing.Point(6, 100);
            this.lblLowFlowCutoff.Text = "Low Flow Cutoff";
            this.lblLowFlowCutoff.Name = "lblLowFlowCutoff";
            //
            // tbLowFlowCutoff
            //
            this.tbLowFlowCutoff.Location = new System.Drawing.Point(110, 97);
            this.tbLowFlowCutoff.Size = new System.Drawing.Size(60, 20);
            this.tbLowFlowCutoff.Name = "tbLowFlowCutoff";
            //
            // lblLowFlowCutoffUnits
            //
            this.lblLowFlowCutoffUnits.AutoSize = true;
            this.lblLowFlowCutoffUnits.Location = new System.Drawing.Point(172, 100);
            this.lblLowFlowCutoffUnits.Name = "lblLowFlowCutoffUnits";
            //
            // btnSetLowFlowCutoff
            //
            this.btnSetLowFlowCutoff.Location = new System.Drawing.Point(286, 96);
            this.btnSetLowFlowCutoff.Size = new System.Drawing.Size(41, 22);
            this.btnSetLowFlowCutoff.Text = "Set";
            this.btnSetLowFlowCutoff.Click += new System.EventHandler(this.btnSetLowFlowCutoff_Click);
            this.btnSetLowFlowCutoff.Name = "btnSetLowFlowCutoff";
            //
            // reportedvaluesbox
            //
            this.reportedvaluesbox.Controls.Add(this.reportlist);
            this.reportedvaluesbox.Controls.Add(this.forcecheckin);
            this.reportedvaluesbox.Location = new System.Drawing.Point(548, 288);
            this.reportedvaluesbox.Size = new System.Drawing.Size(340, 300);
            this.reportedvaluesbox.Text = "Reported Values";
            this.reportedvaluesbox.Name = "reportedvaluesbox";
            //
            // reportlist
            //
            this.reportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.reportlist.Location = new System.Drawing.Point(6, 19);
            this.reportlist.Size = new System.Drawing.Size(328, 245);
            this.reportlist.GridLines = true;
            this.reportlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.reportlist.View = System.Windows.Forms.View.Details;
            this.reportlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            new System.Windows.Forms.ListViewItem(new string[] {"1", "Volume Units", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"2", "K-Factor Units", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"3", "Timebase Units", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"4", "Volume to Date", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"5", "Yesterday / Previous Batch", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"6", "Today / Current Batch", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"7", "Average Flow", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"8", "Instant Flow", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"9", "K Factor", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"10", "Resettable Volume", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"11", "This Month", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"12", "Low Battery", "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {"13", "Battery Voltage (mV)", "Unknown"}, -1)});
            this.reportlist.Name = "reportlist";
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "#";
            this.columnHeader3.Name = "columnHeader3";
            //
            // columnHeader4
            //
            this.columnHeader4.Text = "Field";
            this.columnHeader4.Name = "columnHeader4";
            //
            // columnHeader5
            //
            this.columnHeader5.Text = "Value";
            this.columnHeader5.Name = "columnHeader5";
            //
            // forcecheckin
            //
            this.forcecheckin.Location = new System.Drawing.Point(6, 270);
            this.forcecheckin.Size = new System.Drawing.Size(328, 23);
            this.forcecheckin.Text = "Update Reported Sensor Values";
            this.forcecheckin.Click += new System.EventHandler(this.forcecheckin_Click);
            this.forcecheckin.Name = "forcecheckin";
            //
            // statusstrip
            //
            this.statusstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statuslabel});
            this.statusstrip.Location = new System.Drawing.Point(0, 598);
            this.statusstrip.Size = new System.Drawing.Size(900, 22);
            this.statusstrip.Name = "statusstrip";
            //
            // statuslabel
            //
            this.statuslabel.Text = "Not Connected";
            this.statuslabel.TextChanged += new System.EventHandler(this.statuslabel_TextChanged);
            this.statuslabel.Name = "statuslabel";
            //
            // frmTotalizerV2
            //
            this.ClientSize = new System.Drawing.Size(900, 620);
            this.MainMenuStrip = this.menustrip;
            this.Icon = global::SyreMex.Properties.Resources.WeldaZo;
            this.Text = "Flow Totalizer V2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmA2_FormClosing);
            this.Shown += new System.EventHandler(this.frmA2_Shown);
            this.Controls.Add(this.menustrip);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.comBox);
            this.Controls.Add(this.btnConnectUpdate);
            this.Controls.Add(this.configlist);
            this.Controls.Add(this.settingsbox);
            this.Controls.Add(this.battlifebox);
            this.Controls.Add(this.cryptoBox);
            this.Controls.Add(this.clockbox);
            this.Controls.Add(this.unitsbox);
            this.Controls.Add(this.parametersbox);
            this.Controls.Add(this.reportedvaluesbox);
            this.Controls.Add(this.statusstrip);
            this.Name = "frmTotalizerV2";
            this.menustrip.ResumeLayout(false);
            this.menustrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.comBox.ResumeLayout(false);
            this.comBox.PerformLayout();
            this.settingsbox.ResumeLayout(false);
            this.settingsbox.PerformLayout();
            this.battlifebox.ResumeLayout(false);
            this.battlifebox.PerformLayout();
            this.cryptoBox.ResumeLayout(false);
            this.cryptoBox.PerformLayout();
            this.clockbox.ResumeLayout(false);
            this.clockbox.PerformLayout();
            this.unitsbox.ResumeLayout(false);
            this.unitsbox.PerformLayout();
            this.parametersbox.ResumeLayout(false);
            this.parametersbox.PerformLayout();
            this.reportedvaluesbox.ResumeLayout(false);
            this.reportedvaluesbox.PerformLayout();
            this.statusstrip.ResumeLayout(false);
            this.statusstrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

