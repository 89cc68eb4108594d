namespace SyreMex
{
    partial class frmChemInj
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Product/Mode",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "Modbus ID",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Node Name",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "Radio Connectivity",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
            "Mainboard Version",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
            "Radio Version",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
            "Radio Address",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
            "Corporate ID",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
            "Radio Network",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
            "Radio Network Group",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
            "Radio Power (dBm)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
            "Radio Range",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
            "Checkin Interval",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            "1100",
            "Operation Mode",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "1101",
            "TIMED Pump On Time (sec)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            "1102",
            "TIMED Pump On Interval (sec)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
            "1103",
            "AUTO Production Rate (bbl/hr)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
            "1104",
            "AUTO Dosing Amount (ppm)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
            "1105",
            "AUTO Volume (qt/hr)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
            "1106",
            "Error Status Bits",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] {
            "1107",
            "AUTO Pump On Time (sec*10)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem(new string[] {
            "1108",
            "AUTO Pump On Interval (sec*10)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem(new string[] {
            "1109",
            "Hours Since Calibration",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem(new string[] {
            "1110",
            "Internal Temperature (degC)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem25 = new System.Windows.Forms.ListViewItem(new string[] {
            "1111",
            "Analog Input Voltage (mV)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem26 = new System.Windows.Forms.ListViewItem(new string[] {
            "1112-1113",
            "Depth of Fluid (inches)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem27 = new System.Windows.Forms.ListViewItem(new string[] {
            "1114-1115",
            "Analog Input Scaled (in. H2O)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem28 = new System.Windows.Forms.ListViewItem(new string[] {
            "1116-1117",
            "Vol. of Fluid in Tank (gal)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem29 = new System.Windows.Forms.ListViewItem(new string[] {
            "1118-1119",
            "Vol. Pumped this Period (qt)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem30 = new System.Windows.Forms.ListViewItem(new string[] {
            "1120-1121",
            "Vol. Pumped last Period (qt)",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem31 = new System.Windows.Forms.ListViewItem(new string[] {
            "9995",
            "Supply Voltage (mV)",
            "Unknown"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChemInj));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioupdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.mbmenustrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setControllerModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oilModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gasModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeRadioFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mbconfiglist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.mbconnect = new System.Windows.Forms.Button();
            this.mbcomBox = new System.Windows.Forms.GroupBox();
            this.offlineButton = new System.Windows.Forms.Button();
            this.mbcomStatus = new System.Windows.Forms.TextBox();
            this.mbcloseButton = new System.Windows.Forms.Button();
            this.mbrefreshButton = new System.Windows.Forms.Button();
            this.mbcomList = new System.Windows.Forms.ComboBox();
            this.mbcomSelect = new System.Windows.Forms.Label();
            this.mbopenButton = new System.Windows.Forms.Button();
            this.mbsettingsbox = new System.Windows.Forms.GroupBox();
            this.setuart = new System.Windows.Forms.Button();
            this.setbaud = new System.Windows.Forms.Button();
            this.uartbox = new System.Windows.Forms.ComboBox();
            this.lblmbuart = new System.Windows.Forms.Label();
            this.lblmbbaud = new System.Windows.Forms.Label();
            this.baudbox = new System.Windows.Forms.ComboBox();
            this.setradiorange = new System.Windows.Forms.Button();
            this.radiorangebox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.setmodbus = new System.Windows.Forms.Button();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.setnodename = new System.Windows.Forms.Button();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.lblnodename = new System.Windows.Forms.Label();
            this.radiogroupbox = new System.Windows.Forms.ComboBox();
            this.setcheckininterval = new System.Windows.Forms.Button();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.radionetworkbox = new System.Windows.Forms.ComboBox();
            this.setradionetwork = new System.Windows.Forms.Button();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.setradiogroup = new System.Windows.Forms.Button();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.syncClockwithPC = new System.Windows.Forms.Button();
            this.setClock = new System.Windows.Forms.Button();
            this.readClock = new System.Windows.Forms.Button();
            this.clockselect = new System.Windows.Forms.DateTimePicker();
            this.label40 = new System.Windows.Forms.Label();
            this.mbstatus = new System.Windows.Forms.StatusStrip();
            this.mbstatuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.reportlist = new System.Windows.Forms.ListView();
            this.reportaddr = new System.Windows.Forms.ColumnHeader();
            this.reportfield = new System.Windows.Forms.ColumnHeader();
            this.reportvalue = new System.Windows.Forms.ColumnHeader();
            this.reportedvaluesbox = new System.Windows.Forms.GroupBox();
            this.controller1 = new System.Windows.Forms.RadioButton();
            this.updateButton = new System.Windows.Forms.Button();
            this.controller0 = new System.Windows.Forms.RadioButton();
            this.cicreglabel = new System.Windows.Forms.Label();
            this.mode_o = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cicparams_o = new System.Windows.Forms.GroupBox();
            this.timedEstimate_o = new System.Windows.Forms.Label();
            this.autoEstimate_o = new System.Windows.Forms.Label();
            this.forceCal_o = new System.Windows.Forms.Button();
            this.AUTOCALINT_o = new System.Windows.Forms.TextBox();
            this.LASTCALTIME_o = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.PUMPCONST_o = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TDIAM_o = new System.Windows.Forms.ComboBox();
            this.setCal_o = new System.Windows.Forms.Button();
            this.setTimed_o = new System.Windows.Forms.Button();
            this.setAuto_o = new System.Windows.Forms.Button();
            this.setTank_o = new System.Windows.Forms.Button();
            this.CALRUNTIME_o = new System.Windows.Forms.TextBox();
            this.POI_o = new System.Windows.Forms.TextBox();
            this.POT_o = new System.Windows.Forms.TextBox();
            this.DR_o = new System.Windows.Forms.TextBox();
            this.PR_o = new System.Windows.Forms.TextBox();
            this.SCALE_high_o = new System.Windows.Forms.TextBox();
            this.OFFS_o = new System.Windows.Forms.TextBox();
            this.SG_o = new System.Windows.Forms.TextBox();
            this.SCALE_low_o = new System.Windows.Forms.TextBox();
            this.setContrHr_o = new System.Windows.Forms.Button();
            this.setMode_o = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.contractHour_o = new System.Windows.Forms.DateTimePicker();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.manualBox = new System.Windows.Forms.GroupBox();
            this.stopCalibration = new System.Windows.Forms.Button();
            this.pumpCalStatus = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.auxOff = new System.Windows.Forms.Button();
            this.auxOn = new System.Windows.Forms.Button();
            this.valveOpen = new System.Windows.Forms.Button();
            this.valveClose = new System.Windows.Forms.Button();
            this.pumpOff = new System.Windows.Forms.Button();
            this.pumpOn = new System.Windows.Forms.Button();
            this.pumpStatus = new System.Windows.Forms.TextBox();
            this.valveStatus = new System.Windows.Forms.TextBox();
            this.auxStatus = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.clockBox = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.errorlabel = new System.Windows.Forms.Label();
            this.errorBits = new System.Windows.Forms.Label();
            this.calerrorBits = new System.Windows.Forms.Label();
            this.cicparams_g = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.STAYON_g = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.PRODTHRESH_g = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.UNITS_g = new System.Windows.Forms.ComboBox();
            this.timedEstimate_g = new System.Windows.Forms.Label();
            this.forceCal_g = new System.Windows.Forms.Button();
            this.AUTOCALINT_g = new System.Windows.Forms.TextBox();
            this.LASTCALTIME_g = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.PUMPCONST_g = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.TDIAM_g = new System.Windows.Forms.ComboBox();
            this.setCal_g = new System.Windows.Forms.Button();
            this.setTimed_g = new System.Windows.Forms.Button();
            this.setAuto_g = new System.Windows.Forms.Button();
            this.setTank_g = new System.Windows.Forms.Button();
            this.CALRUNTIME_g = new System.Windows.Forms.TextBox();
            this.POI_g = new System.Windows.Forms.TextBox();
            this.POT_g = new System.Windows.Forms.TextBox();
            this.DR_g = new System.Windows.Forms.TextBox();
            this.PR_g = new System.Windows.Forms.TextBox();
            this.SCALE_high_g = new System.Windows.Forms.TextBox();
            this.OFFS_g = new System.Windows.Forms.TextBox();
            this.SG_g = new System.Windows.Forms.TextBox();
            this.SCALE_low_g = new System.Windows.Forms.TextBox();
            this.setContrHr_g = new System.Windows.Forms.Button();
            this.setMode_g = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.contractHour_g = new System.Windows.Forms.DateTimePicker();
            this.label39 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.mode_g = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.calerrorlabel = new System.Windows.Forms.Label();
            this.pumpnotcalwarning = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.mbmenustrip.SuspendLayout();
            this.mbcomBox.SuspendLayout();
            this.mbsettingsbox.SuspendLayout();
            this.mbstatus.SuspendLayout();
            this.reportedvaluesbox.SuspendLayout();
            this.cicparams_o.SuspendLayout();
            this.manualBox.SuspendLayout();
            this.clockBox.SuspendLayout();
            this.cicparams_g.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateAvailable,
            this.radioupdateAvailable,
            this.radioWarning});
            this.menuStrip1.Location = new System.Drawing.Point(0, 24);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(926, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // updateAvailable
            // 
            this.updateAvailable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.updateAvailable.BackColor = System.Drawing.Color.LimeGreen;
            this.updateAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.updateAvailable.Name = "updateAvailable";
            this.updateAvailable.ReadOnly = true;
            this.updateAvailable.Size = new System.Drawing.Size(160, 20);
            this.updateAvailable.Text = "Firmware Update Available";
            this.updateAvailable.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.updateAvailable.Visible = false;
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            // 
            // radioupdateAvailable
            // 
            this.radioupdateAvailable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.radioupdateAvailable.BackColor = System.Drawing.Color.LimeGreen;
            this.radioupdateAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioupdateAvailable.Name = "radioupdateAvailable";
            this.radioupdateAvailable.ReadOnly = true;
            this.radioupdateAvailable.Size = new System.Drawing.Size(150, 20);
            this.radioupdateAvailable.Text = "Radio Update Available";
            this.radioupdateAvailable.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.radioupdateAvailable.Visible = false;
            this.radioupdateAvailable.Click += new System.EventHandler(this.radioupdateAvailable_Click);
            // 
            // radioWarning
            // 
            this.radioWarning.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.radioWarning.BackColor = System.Drawing.Color.Orange;
            this.radioWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioWarning.Name = "radioWarning";
            this.radioWarning.ReadOnly = true;
            this.radioWarning.Size = new System.Drawing.Size(150, 20);
            this.radioWarning.Text = "Warning:Sleeping Radio";
            this.radioWarning.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.radioWarning.Visible = false;
            this.radioWarning.Click += new System.EventHandler(this.radioupdateAvailable_Click);
            // 
            // mbmenustrip
            // 
            this.mbmenustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.status,
            this.settingsToolStripMenuItem,
            this.updatesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mbmenustrip.Location = new System.Drawing.Point(0, 0);
            this.mbmenustrip.Name = "mbmenustrip";
            this.mbmenustrip.Size = new System.Drawing.Size(926, 24);
            this.mbmenustrip.TabIndex = 47;
            this.mbmenustrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSettingsToFileToolStripMenuItem,
            this.loadSettingsFromFileToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveSettingsToFileToolStripMenuItem
            // 
            this.saveSettingsToFileToolStripMenuItem.Name = "saveSettingsToFileToolStripMenuItem";
            this.saveSettingsToFileToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.saveSettingsToFileToolStripMenuItem.Text = "Save Settings to File";
            this.saveSettingsToFileToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToFileToolStripMenuItem_Click);
            // 
            // loadSettingsFromFileToolStripMenuItem
            // 
            this.loadSettingsFromFileToolStripMenuItem.Name = "loadSettingsFromFileToolStripMenuItem";
            this.loadSettingsFromFileToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.loadSettingsFromFileToolStripMenuItem.Text = "Load Settings from File";
            this.loadSettingsFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsFromFileToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // status
            // 
            this.status.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.status.AutoSize = false;
            this.status.BackColor = System.Drawing.SystemColors.Window;
            this.status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.status.Name = "status";
            this.status.ReadOnly = true;
            this.status.Size = new System.Drawing.Size(80, 20);
            this.status.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setControllerModeToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // setControllerModeToolStripMenuItem
            // 
            this.setControllerModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oilModeToolStripMenuItem,
            this.gasModeToolStripMenuItem});
            this.setControllerModeToolStripMenuItem.Name = "setControllerModeToolStripMenuItem";
            this.setControllerModeToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setControllerModeToolStripMenuItem.Text = "Set Controller Mode";
            // 
            // oilModeToolStripMenuItem
            // 
            this.oilModeToolStripMenuItem.Name = "oilModeToolStripMenuItem";
            this.oilModeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.oilModeToolStripMenuItem.Text = "Liquid Phase";
            this.oilModeToolStripMenuItem.Click += new System.EventHandler(this.oilModeToolStripMenuItem_Click);
            // 
            // gasModeToolStripMenuItem
            // 
            this.gasModeToolStripMenuItem.Name = "gasModeToolStripMenuItem";
            this.gasModeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.gasModeToolStripMenuItem.Text = "Gas Phase";
            this.gasModeToolStripMenuItem.Click += new System.EventHandler(this.gasModeToolStripMenuItem_Click);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { 
            this.upgradeMainboardFirmwareToolStripMenuItem, 
            this.upgradeRadioFirmwareToolStripMenuItem });
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.updatesToolStripMenuItem.Text = "Updates";
            // 
            // upgradeMainboardFirmwareToolStripMenuItem
            // 
            this.upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            this.upgradeMainboardFirmwareToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFirmwareToolStripMenuItem_Click);
            // 
            // upgradeRadioFirmwareToolStripMenuItem
            // 
            this.upgradeRadioFirmwareToolStripMenuItem.Name = "upgradeRadioFirmwareToolStripMenuItem";
            this.upgradeRadioFirmwareToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.upgradeRadioFirmwareToolStripMenuItem.Text = "Upgrade Radio Firmware";
            this.upgradeRadioFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeRadioFirmwareToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugTerminalToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // debugTerminalToolStripMenuItem
            // 
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            this.debugTerminalToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys) ((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.debugTerminalToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openDeviceManagerToolStripMenuItem,
            this.fenleTecWebsiteToolStripMenuItem,
            this.toolStripSeparator1,
            this.helpToolStripMenuItem1});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // openDeviceManagerToolStripMenuItem
            // 
            this.openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            this.openDeviceManagerToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.openDeviceManagerToolStripMenuItem.Text = "Open Device Manager";
            this.openDeviceManagerToolStripMenuItem.Click += new System.EventHandler(this.openDeviceManagerToolStripMenuItem_Click);
            // 
            // fenleTecWebsiteToolStripMenuItem
            // 
            this.fenleTecWebsiteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firmwareDownloadToolStripMenuItem});
            this.fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            this.fenleTecWebsiteToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.fenleTecWebsiteToolStripMenuItem.Text = "FenleTec Website";
            this.fenleTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
            // 
            // firmwareDownloadToolStripMenuItem
            // 
            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            this.firmwareDownloadToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.firmwareDownloadToolStripMenuItem.Text = "Customer Login";
            this.firmwareDownloadToolStripMenuItem.Click += new System.EventHandler(this.firmwareDownloadToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(188, 6);
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(191, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // mbconfiglist
            // 
            this.mbconfiglist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Value});
            this.mbconfiglist.GridLines = true;
            this.mbconfiglist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mbconfiglist.HideSelection = false;
            listViewItem1.Tag = "";
            listViewItem5.Tag = "";
            this.mbconfiglist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13});
            this.mbconfiglist.Location = new System.Drawing.Point(12, 183);
            this.mbconfiglist.Name = "mbconfiglist";
            this.mbconfiglist.Size = new System.Drawing.Size(224, 231);
            this.mbconfiglist.TabIndex = 51;
            this.mbconfiglist.TabStop = false;
            this.mbconfiglist.UseCompatibleStateImageBehavior = false;
            this.mbconfiglist.View = System.Windows.Forms.View.Details;
            // 
            // Field
            // 
            this.Field.Text = "Field";
            this.Field.Width = 120;
            // 
            // Value
            // 
            this.Value.Text = "Value";
            this.Value.Width = 100;
            // 
            // mbconnect
            // 
            this.mbconnect.Enabled = false;
            this.mbconnect.Location = new System.Drawing.Point(12, 154);
            this.mbconnect.Name = "mbconnect";
            this.mbconnect.Size = new System.Drawing.Size(224, 23);
            this.mbconnect.TabIndex = 0;
            this.mbconnect.Text = "Connect/Update";
            this.mbconnect.UseVisualStyleBackColor = true;
            this.mbconnect.Click += new System.EventHandler(this.mbconnect_Click);
            // 
            // mbcomBox
            // 
            this.mbcomBox.Controls.Add(this.offlineButton);
            this.mbcomBox.Controls.Add(this.mbcomStatus);
            this.mbcomBox.Controls.Add(this.mbcloseButton);
            this.mbcomBox.Controls.Add(this.mbrefreshButton);
            this.mbcomBox.Controls.Add(this.mbcomList);
            this.mbcomBox.Controls.Add(this.mbcomSelect);
            this.mbcomBox.Controls.Add(this.mbopenButton);
            this.mbcomBox.Location = new System.Drawing.Point(12, 51);
            this.mbcomBox.Name = "mbcomBox";
            this.mbcomBox.Size = new System.Drawing.Size(224, 97);
            this.mbcomBox.TabIndex = 0;
            this.mbcomBox.TabStop = false;
            // 
            // offlineButton
            // 
            this.offlineButton.Location = new System.Drawing.Point(151, 66);
            this.offlineButton.Name = "offlineButton";
            this.offlineButton.Size = new System.Drawing.Size(67, 23);
            this.offlineButton.TabIndex = 4;
            this.offlineButton.Text = "Offline";
            this.offlineButton.UseVisualStyleBackColor = true;
            this.offlineButton.Click += new System.EventHandler(this.offlineButton_Click);
            // 
            // mbcomStatus
            // 
            this.mbcomStatus.Location = new System.Drawing.Point(6, 40);
            this.mbcomStatus.Name = "mbcomStatus";
            this.mbcomStatus.ReadOnly = true;
            this.mbcomStatus.Size = new System.Drawing.Size(212, 20);
            this.mbcomStatus.TabIndex = 5;
            this.mbcomStatus.TabStop = false;
            this.mbcomStatus.Text = "No COM Port Open";
            this.mbcomStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mbcloseButton
            // 
            this.mbcloseButton.Enabled = false;
            this.mbcloseButton.Location = new System.Drawing.Point(78, 66);
            this.mbcloseButton.Name = "mbcloseButton";
            this.mbcloseButton.Size = new System.Drawing.Size(67, 23);
            this.mbcloseButton.TabIndex = 3;
            this.mbcloseButton.Text = "Close";
            this.mbcloseButton.UseVisualStyleBackColor = true;
            this.mbcloseButton.Click += new System.EventHandler(this.mbcloseButton_Click);
            // 
            // mbrefreshButton
            // 
            this.mbrefreshButton.Location = new System.Drawing.Point(166, 11);
            this.mbrefreshButton.Name = "mbrefreshButton";
            this.mbrefreshButton.Size = new System.Drawing.Size(52, 23);
            this.mbrefreshButton.TabIndex = 1;
            this.mbrefreshButton.TabStop = false;
            this.mbrefreshButton.Text = "Refresh";
            this.mbrefreshButton.UseVisualStyleBackColor = true;
            this.mbrefreshButton.Click += new System.EventHandler(this.mbrefreshButton_Click);
            // 
            // mbcomList
            // 
            this.mbcomList.FormattingEnabled = true;
            this.mbcomList.Location = new System.Drawing.Point(68, 13);
            this.mbcomList.Name = "mbcomList";
            this.mbcomList.Size = new System.Drawing.Size(92, 21);
            this.mbcomList.TabIndex = 0;
            this.mbcomList.TabStop = false;
            // 
            // mbcomSelect
            // 
            this.mbcomSelect.AutoSize = true;
            this.mbcomSelect.Location = new System.Drawing.Point(6, 16);
            this.mbcomSelect.Name = "mbcomSelect";
            this.mbcomSelect.Size = new System.Drawing.Size(56, 13);
            this.mbcomSelect.TabIndex = 1;
            this.mbcomSelect.Text = "COM Port:";
            // 
            // mbopenButton
            // 
            this.mbopenButton.Location = new System.Drawing.Point(6, 66);
            this.mbopenButton.Name = "mbopenButton";
            this.mbopenButton.Size = new System.Drawing.Size(67, 23);
            this.mbopenButton.TabIndex = 2;
            this.mbopenButton.Text = "Open";
            this.mbopenButton.UseVisualStyleBackColor = true;
            this.mbopenButton.Click += new System.EventHandler(this.mbopenButton_Click);
            // 
            // mbsettingsbox
            // 
            this.mbsettingsbox.Controls.Add(this.setuart);
            this.mbsettingsbox.Controls.Add(this.setbaud);
            this.mbsettingsbox.Controls.Add(this.uartbox);
            this.mbsettingsbox.Controls.Add(this.lblmbuart);
            this.mbsettingsbox.Controls.Add(this.lblmbbaud);
            this.mbsettingsbox.Controls.Add(this.baudbox);
            this.mbsettingsbox.Controls.Add(this.setradiorange);
            this.mbsettingsbox.Controls.Add(this.radiorangebox);
            this.mbsettingsbox.Controls.Add(this.label1);
            this.mbsettingsbox.Controls.Add(this.setmodbus);
            this.mbsettingsbox.Controls.Add(this.modbusidbox);
            this.mbsettingsbox.Controls.Add(this.lblmodbusid);
            this.mbsettingsbox.Controls.Add(this.setnodename);
            this.mbsettingsbox.Controls.Add(this.nodenamebox);
            this.mbsettingsbox.Controls.Add(this.lblnodename);
            this.mbsettingsbox.Controls.Add(this.radiogroupbox);
            this.mbsettingsbox.Controls.Add(this.setcheckininterval);
            this.mbsettingsbox.Controls.Add(this.checkinbox);
            this.mbsettingsbox.Controls.Add(this.lblcheckin);
            this.mbsettingsbox.Controls.Add(this.radionetworkbox);
            this.mbsettingsbox.Controls.Add(this.setradionetwork);
            this.mbsettingsbox.Controls.Add(this.lblradionetwork);
            this.mbsettingsbox.Controls.Add(this.setradiogroup);
            this.mbsettingsbox.Controls.Add(this.lblradiogroup);
            this.mbsettingsbox.Location = new System.Drawing.Point(12, 418);
            this.mbsettingsbox.Name = "mbsettingsbox";
            this.mbsettingsbox.Size = new System.Drawing.Size(228, 194);
            this.mbsettingsbox.TabIndex = 2;
            this.mbsettingsbox.TabStop = false;
            this.mbsettingsbox.Text = "Settings";
            // 
            // setuart
            // 
            this.setuart.Location = new System.Drawing.Point(181, 166);
            this.setuart.Name = "setuart";
            this.setuart.Size = new System.Drawing.Size(41, 20);
            this.setuart.TabIndex = 15;
            this.setuart.Text = "Set";
            this.setuart.UseVisualStyleBackColor = true;
            this.setuart.Click += new System.EventHandler(this.setuart_Click);
            // 
            // setbaud
            // 
            this.setbaud.Location = new System.Drawing.Point(181, 144);
            this.setbaud.Name = "setbaud";
            this.setbaud.Size = new System.Drawing.Size(41, 20);
            this.setbaud.TabIndex = 13;
            this.setbaud.Text = "Set";
            this.setbaud.UseVisualStyleBackColor = true;
            this.setbaud.Click += new System.EventHandler(this.setbaud_Click);
            // 
            // uartbox
            // 
            this.uartbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uartbox.FormattingEnabled = true;
            this.uartbox.ItemHeight = 13;
            this.uartbox.Items.AddRange(new object[] {
            "8N1",
            "8E1",
            "8O1",
            "8N2",
            "8E2",
            "8O2"});
            this.uartbox.Location = new System.Drawing.Point(109, 166);
            this.uartbox.MaxDropDownItems = 12;
            this.uartbox.Name = "uartbox";
            this.uartbox.Size = new System.Drawing.Size(66, 21);
            this.uartbox.TabIndex = 14;
            // 
            // lblmbuart
            // 
            this.lblmbuart.AutoSize = true;
            this.lblmbuart.Location = new System.Drawing.Point(6, 170);
            this.lblmbuart.Name = "lblmbuart";
            this.lblmbuart.Size = new System.Drawing.Size(103, 13);
            this.lblmbuart.TabIndex = 65;
            this.lblmbuart.Text = "RS485 UART Mode";
            // 
            // lblmbbaud
            // 
            this.lblmbbaud.AutoSize = true;
            this.lblmbbaud.Location = new System.Drawing.Point(6, 148);
            this.lblmbbaud.Name = "lblmbbaud";
            this.lblmbbaud.Size = new System.Drawing.Size(94, 13);
            this.lblmbbaud.TabIndex = 64;
            this.lblmbbaud.Text = "RS485 Baud Rate";
            // 
            // baudbox
            // 
            this.baudbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudbox.FormattingEnabled = true;
            this.baudbox.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600"});
            this.baudbox.Location = new System.Drawing.Point(109, 144);
            this.baudbox.Name = "baudbox";
            this.baudbox.Size = new System.Drawing.Size(66, 21);
            this.baudbox.TabIndex = 12;
            // 
            // setradiorange
            // 
            this.setradiorange.Location = new System.Drawing.Point(181, 12);
            this.setradiorange.Name = "setradiorange";
            this.setradiorange.Size = new System.Drawing.Size(41, 20);
            this.setradiorange.TabIndex = 1;
            this.setradiorange.Text = "Set";
            this.setradiorange.UseVisualStyleBackColor = true;
            this.setradiorange.Click += new System.EventHandler(this.setradiorange_Click);
            // 
            // radiorangebox
            // 
            this.radiorangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiorangebox.FormattingEnabled = true;
            this.radiorangebox.ItemHeight = 13;
            this.radiorangebox.Items.AddRange(new object[] {
            "Long Range",
            "Short Range"});
            this.radiorangebox.Location = new System.Drawing.Point(81, 13);
            this.radiorangebox.Name = "radiorangebox";
            this.radiorangebox.Size = new System.Drawing.Size(94, 21);
            this.radiorangebox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Radio Range";
            // 
            // setmodbus
            // 
            this.setmodbus.Location = new System.Drawing.Point(181, 122);
            this.setmodbus.Name = "setmodbus";
            this.setmodbus.Size = new System.Drawing.Size(41, 20);
            this.setmodbus.TabIndex = 11;
            this.setmodbus.Text = "Set";
            this.setmodbus.UseVisualStyleBackColor = true;
            this.setmodbus.Click += new System.EventHandler(this.setmodbusid_Click);
            // 
            // modbusidbox
            // 
            this.modbusidbox.Location = new System.Drawing.Point(109, 123);
            this.modbusidbox.MaxLength = 10;
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Size = new System.Drawing.Size(66, 20);
            this.modbusidbox.TabIndex = 10;
            // 
            // lblmodbusid
            // 
            this.lblmodbusid.AutoSize = true;
            this.lblmodbusid.Location = new System.Drawing.Point(6, 126);
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Size = new System.Drawing.Size(59, 13);
            this.lblmodbusid.TabIndex = 45;
            this.lblmodbusid.Text = "Modbus ID";
            // 
            // setnodename
            // 
            this.setnodename.Location = new System.Drawing.Point(181, 100);
            this.setnodename.Name = "setnodename";
            this.setnodename.Size = new System.Drawing.Size(41, 20);
            this.setnodename.TabIndex = 9;
            this.setnodename.Text = "Set";
            this.setnodename.UseVisualStyleBackColor = true;
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            // 
            // nodenamebox
            // 
            this.nodenamebox.Location = new System.Drawing.Point(68, 101);
            this.nodenamebox.MaxLength = 10;
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Size = new System.Drawing.Size(107, 20);
            this.nodenamebox.TabIndex = 8;
            this.nodenamebox.TextChanged += new System.EventHandler(this.stationid_TextChanged);
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            // 
            // lblnodename
            // 
            this.lblnodename.AutoSize = true;
            this.lblnodename.Location = new System.Drawing.Point(6, 104);
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Size = new System.Drawing.Size(64, 13);
            this.lblnodename.TabIndex = 42;
            this.lblnodename.Text = "Node Name";
            // 
            // radiogroupbox
            // 
            this.radiogroupbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiogroupbox.FormattingEnabled = true;
            this.radiogroupbox.ItemHeight = 13;
            this.radiogroupbox.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.radiogroupbox.Location = new System.Drawing.Point(119, 57);
            this.radiogroupbox.MaxDropDownItems = 12;
            this.radiogroupbox.Name = "radiogroupbox";
            this.radiogroupbox.Size = new System.Drawing.Size(56, 21);
            this.radiogroupbox.TabIndex = 4;
            // 
            // setcheckininterval
            // 
            this.setcheckininterval.Location = new System.Drawing.Point(181, 78);
            this.setcheckininterval.Name = "setcheckininterval";
            this.setcheckininterval.Size = new System.Drawing.Size(41, 20);
            this.setcheckininterval.TabIndex = 7;
            this.setcheckininterval.Text = "Set";
            this.setcheckininterval.UseVisualStyleBackColor = true;
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckin_Click);
            // 
            // checkinbox
            // 
            this.checkinbox.FormattingEnabled = true;
            this.checkinbox.ItemHeight = 13;
            this.checkinbox.Items.AddRange(new object[] {
            "1 minute",
            "2 minutes",
            "4.5 minutes",
            "10 minutes",
            "15 minutes",
            "30 minutes",
            "60 minutes",
            "5 seconds",
            "15 seconds"});
            this.checkinbox.Location = new System.Drawing.Point(96, 79);
            this.checkinbox.MaxDropDownItems = 12;
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Size = new System.Drawing.Size(79, 21);
            this.checkinbox.TabIndex = 6;
            // 
            // lblcheckin
            // 
            this.lblcheckin.AutoSize = true;
            this.lblcheckin.Location = new System.Drawing.Point(6, 82);
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Size = new System.Drawing.Size(84, 13);
            this.lblcheckin.TabIndex = 24;
            this.lblcheckin.Text = "Checkin Interval";
            // 
            // radionetworkbox
            // 
            this.radionetworkbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radionetworkbox.FormattingEnabled = true;
            this.radionetworkbox.ItemHeight = 13;
            this.radionetworkbox.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.radionetworkbox.Location = new System.Drawing.Point(119, 35);
            this.radionetworkbox.Name = "radionetworkbox";
            this.radionetworkbox.Size = new System.Drawing.Size(56, 21);
            this.radionetworkbox.TabIndex = 2;
            // 
            // setradionetwork
            // 
            this.setradionetwork.Location = new System.Drawing.Point(181, 34);
            this.setradionetwork.Name = "setradionetwork";
            this.setradionetwork.Size = new System.Drawing.Size(41, 20);
            this.setradionetwork.TabIndex = 3;
            this.setradionetwork.Text = "Set";
            this.setradionetwork.UseVisualStyleBackColor = true;
            this.setradionetwork.Click += new System.EventHandler(this.setradionetwork_Click);
            // 
            // lblradionetwork
            // 
            this.lblradionetwork.AutoSize = true;
            this.lblradionetwork.Location = new System.Drawing.Point(6, 38);
            this.lblradionetwork.Name = "lblradionetwork";
            this.lblradionetwork.Size = new System.Drawing.Size(78, 13);
            this.lblradionetwork.TabIndex = 20;
            this.lblradionetwork.Text = "Radio Network";
            // 
            // setradiogroup
            // 
            this.setradiogroup.Location = new System.Drawing.Point(181, 56);
            this.setradiogroup.Name = "setradiogroup";
            this.setradiogroup.Size = new System.Drawing.Size(41, 20);
            this.setradiogroup.TabIndex = 5;
            this.setradiogroup.Text = "Set";
            this.setradiogroup.UseVisualStyleBackColor = true;
            this.setradiogroup.Click += new System.EventHandler(this.setradiogroup_Click);
            // 
            // lblradiogroup
            // 
            this.lblradiogroup.AutoSize = true;
            this.lblradiogroup.Location = new System.Drawing.Point(6, 60);
            this.lblradiogroup.Name = "lblradiogroup";
            this.lblradiogroup.Size = new System.Drawing.Size(110, 13);
            this.lblradiogroup.TabIndex = 0;
            this.lblradiogroup.Text = "Radio Network Group";
            // 
            // syncClockwithPC
            // 
            this.syncClockwithPC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.syncClockwithPC.Location = new System.Drawing.Point(197, 42);
            this.syncClockwithPC.Name = "syncClockwithPC";
            this.syncClockwithPC.Size = new System.Drawing.Size(65, 23);
            this.syncClockwithPC.TabIndex = 2;
            this.syncClockwithPC.Text = "Set to PC";
            this.syncClockwithPC.UseVisualStyleBackColor = true;
            this.syncClockwithPC.Click += new System.EventHandler(this.syncClockwithPC_Click);
            // 
            // setClock
            // 
            this.setClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setClock.Location = new System.Drawing.Point(266, 42);
            this.setClock.Name = "setClock";
            this.setClock.Size = new System.Drawing.Size(65, 23);
            this.setClock.TabIndex = 3;
            this.setClock.Text = "Set";
            this.setClock.UseVisualStyleBackColor = true;
            this.setClock.Click += new System.EventHandler(this.setClock_Click);
            // 
            // readClock
            // 
            this.readClock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.readClock.Location = new System.Drawing.Point(128, 42);
            this.readClock.Name = "readClock";
            this.readClock.Size = new System.Drawing.Size(65, 23);
            this.readClock.TabIndex = 1;
            this.readClock.Text = "Read";
            this.readClock.UseVisualStyleBackColor = true;
            this.readClock.Click += new System.EventHandler(this.readClock_Click);
            // 
            // clockselect
            // 
            this.clockselect.CustomFormat = "ddd, d  MMM  yyyy   HH:mm:ss";
            this.clockselect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clockselect.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.clockselect.Location = new System.Drawing.Point(128, 19);
            this.clockselect.Name = "clockselect";
            this.clockselect.ShowUpDown = true;
            this.clockselect.Size = new System.Drawing.Size(203, 20);
            this.clockselect.TabIndex = 0;
            this.clockselect.Value = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(8, 22);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(114, 13);
            this.label40.TabIndex = 52;
            this.label40.Text = "Current Date and Time";
            // 
            // mbstatus
            // 
            this.mbstatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbstatuslabel});
            this.mbstatus.Location = new System.Drawing.Point(0, 658);
            this.mbstatus.Name = "mbstatus";
            this.mbstatus.Size = new System.Drawing.Size(926, 22);
            this.mbstatus.TabIndex = 53;
            this.mbstatus.Text = "statusStrip1";
            // 
            // mbstatuslabel
            // 
            this.mbstatuslabel.Name = "mbstatuslabel";
            this.mbstatuslabel.Size = new System.Drawing.Size(88, 17);
            this.mbstatuslabel.Text = "Not Connected";
            this.mbstatuslabel.TextChanged += new System.EventHandler(this.mbstatuslabel_TextChanged);
            // 
            // reportlist
            // 
            this.reportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.reportaddr,
            this.reportfield,
            this.reportvalue});
            this.reportlist.GridLines = true;
            this.reportlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.reportlist.HideSelection = false;
            this.reportlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem14,
            listViewItem15,
            listViewItem16,
            listViewItem17,
            listViewItem18,
            listViewItem19,
            listViewItem20,
            listViewItem21,
            listViewItem22,
            listViewItem23,
            listViewItem24,
            listViewItem25,
            listViewItem26,
            listViewItem27,
            listViewItem28,
            listViewItem29,
            listViewItem30,
            listViewItem31});
            this.reportlist.Location = new System.Drawing.Point(6, 37);
            this.reportlist.Name = "reportlist";
            this.reportlist.Size = new System.Drawing.Size(325, 337);
            this.reportlist.TabIndex = 18;
            this.reportlist.TabStop = false;
            this.reportlist.UseCompatibleStateImageBehavior = false;
            this.reportlist.View = System.Windows.Forms.View.Details;
            // 
            // reportaddr
            // 
            this.reportaddr.Text = "Address";
            this.reportaddr.Width = 65;
            // 
            // reportfield
            // 
            this.reportfield.Text = "Description";
            this.reportfield.Width = 160;
            // 
            // reportvalue
            // 
            this.reportvalue.Text = "Value";
            this.reportvalue.Width = 96;
            // 
            // reportedvaluesbox
            // 
            this.reportedvaluesbox.Controls.Add(this.controller1);
            this.reportedvaluesbox.Controls.Add(this.updateButton);
            this.reportedvaluesbox.Controls.Add(this.controller0);
            this.reportedvaluesbox.Controls.Add(this.cicreglabel);
            this.reportedvaluesbox.Controls.Add(this.reportlist);
            this.reportedvaluesbox.Location = new System.Drawing.Point(242, 51);
            this.reportedvaluesbox.Name = "reportedvaluesbox";
            this.reportedvaluesbox.Size = new System.Drawing.Size(337, 405);
            this.reportedvaluesbox.TabIndex = 3;
            this.reportedvaluesbox.TabStop = false;
            this.reportedvaluesbox.Text = "Reported Controller Registers";
            // 
            // controller1
            // 
            this.controller1.AutoSize = true;
            this.controller1.Location = new System.Drawing.Point(253, 19);
            this.controller1.Name = "controller1";
            this.controller1.Size = new System.Drawing.Size(78, 17);
            this.controller1.TabIndex = 1;
            this.controller1.Text = "Controller 2";
            this.controller1.UseVisualStyleBackColor = true;
            this.controller1.CheckedChanged += new System.EventHandler(this.controller_CheckedChanged);
            // 
            // updateButton
            // 
            this.updateButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.updateButton.Location = new System.Drawing.Point(6, 378);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(325, 23);
            this.updateButton.TabIndex = 2;
            this.updateButton.Text = "Update Reported Controller Values";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // controller0
            // 
            this.controller0.AutoSize = true;
            this.controller0.Checked = true;
            this.controller0.Location = new System.Drawing.Point(169, 19);
            this.controller0.Name = "controller0";
            this.controller0.Size = new System.Drawing.Size(78, 17);
            this.controller0.TabIndex = 0;
            this.controller0.TabStop = true;
            this.controller0.Text = "Controller 1";
            this.controller0.UseVisualStyleBackColor = true;
            this.controller0.CheckedChanged += new System.EventHandler(this.controller_CheckedChanged);
            // 
            // cicreglabel
            // 
            this.cicreglabel.AutoSize = true;
            this.cicreglabel.Location = new System.Drawing.Point(7, 21);
            this.cicreglabel.Name = "cicreglabel";
            this.cicreglabel.Size = new System.Drawing.Size(149, 13);
            this.cicreglabel.TabIndex = 21;
            this.cicreglabel.Text = "Chemical Injection Controller 1";
            // 
            // mode_o
            // 
            this.mode_o.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode_o.FormattingEnabled = true;
            this.mode_o.ItemHeight = 13;
            this.mode_o.Items.AddRange(new object[] {
            "DISABLED",
            "MANUAL",
            "TIMED",
            "AUTO"});
            this.mode_o.Location = new System.Drawing.Point(140, 15);
            this.mode_o.Name = "mode_o";
            this.mode_o.Size = new System.Drawing.Size(100, 21);
            this.mode_o.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 57;
            this.label5.Text = "Operation Mode";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 220);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(103, 13);
            this.label7.TabIndex = 59;
            this.label7.Text = "Pump On Time (sec)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 242);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(115, 13);
            this.label8.TabIndex = 60;
            this.label8.Text = "Pump On Interval (sec)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 160);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(121, 13);
            this.label9.TabIndex = 61;
            this.label9.Text = "Production Rate (bbl/hr)";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 182);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(108, 13);
            this.label10.TabIndex = 62;
            this.label10.Text = "Dosing Amount (ppm)";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 280);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(113, 13);
            this.label12.TabIndex = 64;
            this.label12.Text = "Calibration Run Cycles";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 324);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(124, 13);
            this.label13.TabIndex = 65;
            this.label13.Text = "Sight Glass/Tube ID (in.)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 100);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(81, 13);
            this.label14.TabIndex = 66;
            this.label14.Text = "Specific Gravity";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 122);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(133, 13);
            this.label15.TabIndex = 67;
            this.label15.Text = "Sensor Physical Offset (in.)";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 40);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(113, 13);
            this.label16.TabIndex = 68;
            this.label16.Text = "Contract Hour (hh:mm)";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 78);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(128, 13);
            this.label17.TabIndex = 59;
            this.label17.Text = "Pressure Range (in. H2O)";
            // 
            // cicparams_o
            // 
            this.cicparams_o.Controls.Add(this.timedEstimate_o);
            this.cicparams_o.Controls.Add(this.autoEstimate_o);
            this.cicparams_o.Controls.Add(this.forceCal_o);
            this.cicparams_o.Controls.Add(this.AUTOCALINT_o);
            this.cicparams_o.Controls.Add(this.LASTCALTIME_o);
            this.cicparams_o.Controls.Add(this.label11);
            this.cicparams_o.Controls.Add(this.PUMPCONST_o);
            this.cicparams_o.Controls.Add(this.label6);
            this.cicparams_o.Controls.Add(this.label3);
            this.cicparams_o.Controls.Add(this.TDIAM_o);
            this.cicparams_o.Controls.Add(this.setCal_o);
            this.cicparams_o.Controls.Add(this.setTimed_o);
            this.cicparams_o.Controls.Add(this.setAuto_o);
            this.cicparams_o.Controls.Add(this.setTank_o);
            this.cicparams_o.Controls.Add(this.CALRUNTIME_o);
            this.cicparams_o.Controls.Add(this.POI_o);
            this.cicparams_o.Controls.Add(this.POT_o);
            this.cicparams_o.Controls.Add(this.DR_o);
            this.cicparams_o.Controls.Add(this.PR_o);
            this.cicparams_o.Controls.Add(this.SCALE_high_o);
            this.cicparams_o.Controls.Add(this.OFFS_o);
            this.cicparams_o.Controls.Add(this.SG_o);
            this.cicparams_o.Controls.Add(this.SCALE_low_o);
            this.cicparams_o.Controls.Add(this.setContrHr_o);
            this.cicparams_o.Controls.Add(this.setMode_o);
            this.cicparams_o.Controls.Add(this.label4);
            this.cicparams_o.Controls.Add(this.label13);
            this.cicparams_o.Controls.Add(this.label20);
            this.cicparams_o.Controls.Add(this.label12);
            this.cicparams_o.Controls.Add(this.label19);
            this.cicparams_o.Controls.Add(this.label18);
            this.cicparams_o.Controls.Add(this.contractHour_o);
            this.cicparams_o.Controls.Add(this.label7);
            this.cicparams_o.Controls.Add(this.label17);
            this.cicparams_o.Controls.Add(this.label8);
            this.cicparams_o.Controls.Add(this.label5);
            this.cicparams_o.Controls.Add(this.mode_o);
            this.cicparams_o.Controls.Add(this.label15);
            this.cicparams_o.Controls.Add(this.label16);
            this.cicparams_o.Controls.Add(this.label10);
            this.cicparams_o.Controls.Add(this.label14);
            this.cicparams_o.Controls.Add(this.label9);
            this.cicparams_o.Controls.Add(this.label36);
            this.cicparams_o.Controls.Add(this.label37);
            this.cicparams_o.Location = new System.Drawing.Point(585, 51);
            this.cicparams_o.Name = "cicparams_o";
            this.cicparams_o.Size = new System.Drawing.Size(325, 433);
            this.cicparams_o.TabIndex = 1;
            this.cicparams_o.TabStop = false;
            this.cicparams_o.Text = "Controller 1 Parameters";
            // 
            // timedEstimate_o
            // 
            this.timedEstimate_o.AutoSize = true;
            this.timedEstimate_o.Location = new System.Drawing.Point(93, 204);
            this.timedEstimate_o.Name = "timedEstimate_o";
            this.timedEstimate_o.Size = new System.Drawing.Size(0, 13);
            this.timedEstimate_o.TabIndex = 100;
            // 
            // autoEstimate_o
            // 
            this.autoEstimate_o.AutoSize = true;
            this.autoEstimate_o.Location = new System.Drawing.Point(93, 144);
            this.autoEstimate_o.Name = "autoEstimate_o";
            this.autoEstimate_o.Size = new System.Drawing.Size(0, 13);
            this.autoEstimate_o.TabIndex = 99;
            // 
            // forceCal_o
            // 
            this.forceCal_o.Location = new System.Drawing.Point(246, 321);
            this.forceCal_o.Name = "forceCal_o";
            this.forceCal_o.Size = new System.Drawing.Size(73, 43);
            this.forceCal_o.TabIndex = 19;
            this.forceCal_o.Text = "Calibrate Now";
            this.forceCal_o.UseVisualStyleBackColor = true;
            this.forceCal_o.Click += new System.EventHandler(this.forceCal_Click);
            // 
            // AUTOCALINT_o
            // 
            this.AUTOCALINT_o.Location = new System.Drawing.Point(156, 299);
            this.AUTOCALINT_o.MaxLength = 10;
            this.AUTOCALINT_o.Name = "AUTOCALINT_o";
            this.AUTOCALINT_o.Size = new System.Drawing.Size(84, 20);
            this.AUTOCALINT_o.TabIndex = 16;
            // 
            // LASTCALTIME_o
            // 
            this.LASTCALTIME_o.AutoSize = true;
            this.LASTCALTIME_o.Location = new System.Drawing.Point(137, 368);
            this.LASTCALTIME_o.Name = "LASTCALTIME_o";
            this.LASTCALTIME_o.Size = new System.Drawing.Size(53, 13);
            this.LASTCALTIME_o.TabIndex = 97;
            this.LASTCALTIME_o.Text = "Unknown";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 302);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(142, 13);
            this.label11.TabIndex = 83;
            this.label11.Text = "Auto Calibration Interval (hrs)";
            // 
            // PUMPCONST_o
            // 
            this.PUMPCONST_o.AutoSize = true;
            this.PUMPCONST_o.Location = new System.Drawing.Point(137, 346);
            this.PUMPCONST_o.Name = "PUMPCONST_o";
            this.PUMPCONST_o.Size = new System.Drawing.Size(53, 13);
            this.PUMPCONST_o.TabIndex = 96;
            this.PUMPCONST_o.Text = "Unknown";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 368);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 13);
            this.label6.TabIndex = 95;
            this.label6.Text = "Last Calibration Time";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 346);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(111, 13);
            this.label3.TabIndex = 94;
            this.label3.Text = "Pump Constant (qt/hr)";
            // 
            // TDIAM_o
            // 
            this.TDIAM_o.FormattingEnabled = true;
            this.TDIAM_o.ItemHeight = 13;
            this.TDIAM_o.Items.AddRange(new object[] {
            "3/8\" 0.305",
            "1/2\" 0.430"});
            this.TDIAM_o.Location = new System.Drawing.Point(140, 321);
            this.TDIAM_o.MaxDropDownItems = 12;
            this.TDIAM_o.Name = "TDIAM_o";
            this.TDIAM_o.Size = new System.Drawing.Size(100, 21);
            this.TDIAM_o.TabIndex = 17;
            // 
            // setCal_o
            // 
            this.setCal_o.Location = new System.Drawing.Point(246, 277);
            this.setCal_o.Name = "setCal_o";
            this.setCal_o.Size = new System.Drawing.Size(73, 42);
            this.setCal_o.TabIndex = 18;
            this.setCal_o.Text = "Set Calibration";
            this.setCal_o.UseVisualStyleBackColor = true;
            this.setCal_o.Click += new System.EventHandler(this.setCal_Click);
            // 
            // setTimed_o
            // 
            this.setTimed_o.Location = new System.Drawing.Point(246, 217);
            this.setTimed_o.Name = "setTimed_o";
            this.setTimed_o.Size = new System.Drawing.Size(73, 42);
            this.setTimed_o.TabIndex = 14;
            this.setTimed_o.Text = "Set TIMED Mode";
            this.setTimed_o.UseVisualStyleBackColor = true;
            this.setTimed_o.Click += new System.EventHandler(this.setTimed_Click);
            // 
            // setAuto_o
            // 
            this.setAuto_o.Location = new System.Drawing.Point(246, 157);
            this.setAuto_o.Name = "setAuto_o";
            this.setAuto_o.Size = new System.Drawing.Size(73, 43);
            this.setAuto_o.TabIndex = 11;
            this.setAuto_o.Text = "Set AUTO Mode";
            this.setAuto_o.UseVisualStyleBackColor = true;
            this.setAuto_o.Click += new System.EventHandler(this.setAuto_Click);
            // 
            // setTank_o
            // 
            this.setTank_o.Location = new System.Drawing.Point(246, 75);
            this.setTank_o.Name = "setTank_o";
            this.setTank_o.Size = new System.Drawing.Size(73, 64);
            this.setTank_o.TabIndex = 8;
            this.setTank_o.Text = "Set Tank Level Parameters";
            this.setTank_o.UseVisualStyleBackColor = true;
            this.setTank_o.Click += new System.EventHandler(this.setTank_Click);
            // 
            // CALRUNTIME_o
            // 
            this.CALRUNTIME_o.Location = new System.Drawing.Point(140, 277);
            this.CALRUNTIME_o.MaxLength = 10;
            this.CALRUNTIME_o.Name = "CALRUNTIME_o";
            this.CALRUNTIME_o.Size = new System.Drawing.Size(100, 20);
            this.CALRUNTIME_o.TabIndex = 15;
            // 
            // POI_o
            // 
            this.POI_o.Location = new System.Drawing.Point(140, 239);
            this.POI_o.MaxLength = 10;
            this.POI_o.Name = "POI_o";
            this.POI_o.Size = new System.Drawing.Size(100, 20);
            this.POI_o.TabIndex = 13;
            // 
            // POT_o
            // 
            this.POT_o.Location = new System.Drawing.Point(140, 217);
            this.POT_o.MaxLength = 10;
            this.POT_o.Name = "POT_o";
            this.POT_o.Size = new System.Drawing.Size(100, 20);
            this.POT_o.TabIndex = 12;
            // 
            // DR_o
            // 
            this.DR_o.Location = new System.Drawing.Point(140, 179);
            this.DR_o.MaxLength = 10;
            this.DR_o.Name = "DR_o";
            this.DR_o.Size = new System.Drawing.Size(100, 20);
            this.DR_o.TabIndex = 10;
            // 
            // PR_o
            // 
            this.PR_o.Location = new System.Drawing.Point(140, 157);
            this.PR_o.MaxLength = 10;
            this.PR_o.Name = "PR_o";
            this.PR_o.Size = new System.Drawing.Size(100, 20);
            this.PR_o.TabIndex = 9;
            // 
            // SCALE_high_o
            // 
            this.SCALE_high_o.Location = new System.Drawing.Point(190, 75);
            this.SCALE_high_o.MaxLength = 10;
            this.SCALE_high_o.Name = "SCALE_high_o";
            this.SCALE_high_o.Size = new System.Drawing.Size(50, 20);
            this.SCALE_high_o.TabIndex = 5;
            // 
            // OFFS_o
            // 
            this.OFFS_o.Location = new System.Drawing.Point(140, 119);
            this.OFFS_o.MaxLength = 10;
            this.OFFS_o.Name = "OFFS_o";
            this.OFFS_o.Size = new System.Drawing.Size(100, 20);
            this.OFFS_o.TabIndex = 7;
            // 
            // SG_o
            // 
            this.SG_o.Location = new System.Drawing.Point(140, 97);
            this.SG_o.MaxLength = 10;
            this.SG_o.Name = "SG_o";
            this.SG_o.Size = new System.Drawing.Size(100, 20);
            this.SG_o.TabIndex = 6;
            // 
            // SCALE_low_o
            // 
            this.SCALE_low_o.Location = new System.Drawing.Point(140, 75);
            this.SCALE_low_o.MaxLength = 10;
            this.SCALE_low_o.Name = "SCALE_low_o";
            this.SCALE_low_o.Size = new System.Drawing.Size(50, 20);
            this.SCALE_low_o.TabIndex = 4;
            // 
            // setContrHr_o
            // 
            this.setContrHr_o.Location = new System.Drawing.Point(246, 36);
            this.setContrHr_o.Name = "setContrHr_o";
            this.setContrHr_o.Size = new System.Drawing.Size(73, 22);
            this.setContrHr_o.TabIndex = 3;
            this.setContrHr_o.Text = "Set";
            this.setContrHr_o.UseVisualStyleBackColor = true;
            this.setContrHr_o.Click += new System.EventHandler(this.setContrHr_Click);
            // 
            // setMode_o
            // 
            this.setMode_o.Location = new System.Drawing.Point(246, 13);
            this.setMode_o.Name = "setMode_o";
            this.setMode_o.Size = new System.Drawing.Size(73, 22);
            this.setMode_o.TabIndex = 1;
            this.setMode_o.Text = "Set Mode";
            this.setMode_o.UseVisualStyleBackColor = true;
            this.setMode_o.Click += new System.EventHandler(this.setMode_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(6, 264);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 73;
            this.label4.Text = "Calibration";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(6, 204);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(81, 13);
            this.label20.TabIndex = 72;
            this.label20.Text = "TIMED Mode";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(6, 144);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(76, 13);
            this.label19.TabIndex = 71;
            this.label19.Text = "AUTO Mode";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(6, 62);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(71, 13);
            this.label18.TabIndex = 70;
            this.label18.Text = "Tank Level";
            // 
            // contractHour_o
            // 
            this.contractHour_o.CustomFormat = "HH:mm";
            this.contractHour_o.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.contractHour_o.Location = new System.Drawing.Point(140, 38);
            this.contractHour_o.Name = "contractHour_o";
            this.contractHour_o.ShowUpDown = true;
            this.contractHour_o.Size = new System.Drawing.Size(100, 20);
            this.contractHour_o.TabIndex = 2;
            this.contractHour_o.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label36.Location = new System.Drawing.Point(153, 63);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(26, 13);
            this.label36.TabIndex = 92;
            this.label36.Text = "Low";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.Location = new System.Drawing.Point(200, 63);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(28, 13);
            this.label37.TabIndex = 93;
            this.label37.Text = "High";
            // 
            // manualBox
            // 
            this.manualBox.Controls.Add(this.stopCalibration);
            this.manualBox.Controls.Add(this.pumpCalStatus);
            this.manualBox.Controls.Add(this.label26);
            this.manualBox.Controls.Add(this.auxOff);
            this.manualBox.Controls.Add(this.auxOn);
            this.manualBox.Controls.Add(this.valveOpen);
            this.manualBox.Controls.Add(this.valveClose);
            this.manualBox.Controls.Add(this.pumpOff);
            this.manualBox.Controls.Add(this.pumpOn);
            this.manualBox.Controls.Add(this.pumpStatus);
            this.manualBox.Controls.Add(this.valveStatus);
            this.manualBox.Controls.Add(this.auxStatus);
            this.manualBox.Controls.Add(this.label23);
            this.manualBox.Controls.Add(this.label22);
            this.manualBox.Controls.Add(this.label21);
            this.manualBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.manualBox.Location = new System.Drawing.Point(585, 489);
            this.manualBox.Name = "manualBox";
            this.manualBox.Size = new System.Drawing.Size(325, 112);
            this.manualBox.TabIndex = 4;
            this.manualBox.TabStop = false;
            this.manualBox.Text = "MANUAL Control && Status";
            // 
            // stopCalibration
            // 
            this.stopCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stopCalibration.Location = new System.Drawing.Point(193, 83);
            this.stopCalibration.Name = "stopCalibration";
            this.stopCalibration.Size = new System.Drawing.Size(126, 22);
            this.stopCalibration.TabIndex = 103;
            this.stopCalibration.Text = "STOP CALIBRATION";
            this.stopCalibration.UseVisualStyleBackColor = true;
            this.stopCalibration.Click += new System.EventHandler(this.stopCalibration_Click);
            // 
            // pumpCalStatus
            // 
            this.pumpCalStatus.BackColor = System.Drawing.SystemColors.Window;
            this.pumpCalStatus.Location = new System.Drawing.Point(95, 85);
            this.pumpCalStatus.MaxLength = 10;
            this.pumpCalStatus.Name = "pumpCalStatus";
            this.pumpCalStatus.ReadOnly = true;
            this.pumpCalStatus.Size = new System.Drawing.Size(92, 20);
            this.pumpCalStatus.TabIndex = 102;
            this.pumpCalStatus.TabStop = false;
            this.pumpCalStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.Location = new System.Drawing.Point(8, 88);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(86, 13);
            this.label26.TabIndex = 101;
            this.label26.Text = "Pump Calibration";
            // 
            // auxOff
            // 
            this.auxOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.auxOff.Location = new System.Drawing.Point(193, 61);
            this.auxOff.Name = "auxOff";
            this.auxOff.Size = new System.Drawing.Size(60, 22);
            this.auxOff.TabIndex = 4;
            this.auxOff.Text = "OFF";
            this.auxOff.UseVisualStyleBackColor = true;
            this.auxOff.Click += new System.EventHandler(this.auxOff_Click);
            // 
            // auxOn
            // 
            this.auxOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.auxOn.Location = new System.Drawing.Point(259, 61);
            this.auxOn.Name = "auxOn";
            this.auxOn.Size = new System.Drawing.Size(60, 22);
            this.auxOn.TabIndex = 5;
            this.auxOn.Text = "ON";
            this.auxOn.UseVisualStyleBackColor = true;
            this.auxOn.Click += new System.EventHandler(this.auxOn_Click);
            // 
            // valveOpen
            // 
            this.valveOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valveOpen.Location = new System.Drawing.Point(193, 39);
            this.valveOpen.Name = "valveOpen";
            this.valveOpen.Size = new System.Drawing.Size(60, 22);
            this.valveOpen.TabIndex = 2;
            this.valveOpen.Text = "OPEN";
            this.valveOpen.UseVisualStyleBackColor = true;
            this.valveOpen.Click += new System.EventHandler(this.valveOpen_Click);
            // 
            // valveClose
            // 
            this.valveClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valveClose.Location = new System.Drawing.Point(259, 39);
            this.valveClose.Name = "valveClose";
            this.valveClose.Size = new System.Drawing.Size(60, 22);
            this.valveClose.TabIndex = 3;
            this.valveClose.Text = "CLOSE";
            this.valveClose.UseVisualStyleBackColor = true;
            this.valveClose.Click += new System.EventHandler(this.valveClose_Click);
            // 
            // pumpOff
            // 
            this.pumpOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pumpOff.Location = new System.Drawing.Point(193, 17);
            this.pumpOff.Name = "pumpOff";
            this.pumpOff.Size = new System.Drawing.Size(60, 22);
            this.pumpOff.TabIndex = 0;
            this.pumpOff.Text = "OFF";
            this.pumpOff.UseVisualStyleBackColor = true;
            this.pumpOff.Click += new System.EventHandler(this.pumpOff_Click);
            // 
            // pumpOn
            // 
            this.pumpOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pumpOn.Location = new System.Drawing.Point(259, 17);
            this.pumpOn.Name = "pumpOn";
            this.pumpOn.Size = new System.Drawing.Size(60, 22);
            this.pumpOn.TabIndex = 1;
            this.pumpOn.Text = "ON";
            this.pumpOn.UseVisualStyleBackColor = true;
            this.pumpOn.Click += new System.EventHandler(this.pumpOn_Click);
            // 
            // pumpStatus
            // 
            this.pumpStatus.BackColor = System.Drawing.SystemColors.Window;
            this.pumpStatus.Location = new System.Drawing.Point(95, 19);
            this.pumpStatus.MaxLength = 10;
            this.pumpStatus.Name = "pumpStatus";
            this.pumpStatus.ReadOnly = true;
            this.pumpStatus.Size = new System.Drawing.Size(92, 20);
            this.pumpStatus.TabIndex = 100;
            this.pumpStatus.TabStop = false;
            this.pumpStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // valveStatus
            // 
            this.valveStatus.BackColor = System.Drawing.SystemColors.Window;
            this.valveStatus.Location = new System.Drawing.Point(95, 41);
            this.valveStatus.MaxLength = 10;
            this.valveStatus.Name = "valveStatus";
            this.valveStatus.ReadOnly = true;
            this.valveStatus.Size = new System.Drawing.Size(92, 20);
            this.valveStatus.TabIndex = 99;
            this.valveStatus.TabStop = false;
            this.valveStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // auxStatus
            // 
            this.auxStatus.BackColor = System.Drawing.SystemColors.Window;
            this.auxStatus.Location = new System.Drawing.Point(95, 63);
            this.auxStatus.MaxLength = 10;
            this.auxStatus.Name = "auxStatus";
            this.auxStatus.ReadOnly = true;
            this.auxStatus.Size = new System.Drawing.Size(92, 20);
            this.auxStatus.TabIndex = 98;
            this.auxStatus.TabStop = false;
            this.auxStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(8, 66);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(81, 13);
            this.label23.TabIndex = 97;
            this.label23.Text = "Auxillary Control";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(8, 44);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(70, 13);
            this.label22.TabIndex = 96;
            this.label22.Text = "Valve Control";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(8, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(70, 13);
            this.label21.TabIndex = 95;
            this.label21.Text = "Pump Control";
            // 
            // clockBox
            // 
            this.clockBox.Controls.Add(this.label25);
            this.clockBox.Controls.Add(this.syncClockwithPC);
            this.clockBox.Controls.Add(this.clockselect);
            this.clockBox.Controls.Add(this.setClock);
            this.clockBox.Controls.Add(this.label40);
            this.clockBox.Controls.Add(this.readClock);
            this.clockBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clockBox.Location = new System.Drawing.Point(242, 462);
            this.clockBox.Name = "clockBox";
            this.clockBox.Size = new System.Drawing.Size(337, 74);
            this.clockBox.TabIndex = 2;
            this.clockBox.TabStop = false;
            this.clockBox.Text = "Clock Setting";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label25.Location = new System.Drawing.Point(22, 38);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(81, 13);
            this.label25.TabIndex = 75;
            this.label25.Text = "(24-hour format)";
            // 
            // errorlabel
            // 
            this.errorlabel.AutoSize = true;
            this.errorlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorlabel.Location = new System.Drawing.Point(249, 544);
            this.errorlabel.Name = "errorlabel";
            this.errorlabel.Size = new System.Drawing.Size(98, 13);
            this.errorlabel.TabIndex = 96;
            this.errorlabel.Text = "Run-time Errors:";
            // 
            // errorBits
            // 
            this.errorBits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorBits.Location = new System.Drawing.Point(263, 562);
            this.errorBits.Name = "errorBits";
            this.errorBits.Size = new System.Drawing.Size(316, 13);
            this.errorBits.TabIndex = 97;
            this.errorBits.Text = "No Errors";
            // 
            // calerrorBits
            // 
            this.calerrorBits.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calerrorBits.Location = new System.Drawing.Point(263, 606);
            this.calerrorBits.Name = "calerrorBits";
            this.calerrorBits.Size = new System.Drawing.Size(316, 13);
            this.calerrorBits.TabIndex = 98;
            this.calerrorBits.Text = "No Errors";
            // 
            // cicparams_g
            // 
            this.cicparams_g.Controls.Add(this.label28);
            this.cicparams_g.Controls.Add(this.STAYON_g);
            this.cicparams_g.Controls.Add(this.label24);
            this.cicparams_g.Controls.Add(this.PRODTHRESH_g);
            this.cicparams_g.Controls.Add(this.label2);
            this.cicparams_g.Controls.Add(this.UNITS_g);
            this.cicparams_g.Controls.Add(this.timedEstimate_g);
            this.cicparams_g.Controls.Add(this.forceCal_g);
            this.cicparams_g.Controls.Add(this.AUTOCALINT_g);
            this.cicparams_g.Controls.Add(this.LASTCALTIME_g);
            this.cicparams_g.Controls.Add(this.label27);
            this.cicparams_g.Controls.Add(this.PUMPCONST_g);
            this.cicparams_g.Controls.Add(this.label29);
            this.cicparams_g.Controls.Add(this.label30);
            this.cicparams_g.Controls.Add(this.TDIAM_g);
            this.cicparams_g.Controls.Add(this.setCal_g);
            this.cicparams_g.Controls.Add(this.setTimed_g);
            this.cicparams_g.Controls.Add(this.setAuto_g);
            this.cicparams_g.Controls.Add(this.setTank_g);
            this.cicparams_g.Controls.Add(this.CALRUNTIME_g);
            this.cicparams_g.Controls.Add(this.POI_g);
            this.cicparams_g.Controls.Add(this.POT_g);
            this.cicparams_g.Controls.Add(this.DR_g);
            this.cicparams_g.Controls.Add(this.PR_g);
            this.cicparams_g.Controls.Add(this.SCALE_high_g);
            this.cicparams_g.Controls.Add(this.OFFS_g);
            this.cicparams_g.Controls.Add(this.SG_g);
            this.cicparams_g.Controls.Add(this.SCALE_low_g);
            this.cicparams_g.Controls.Add(this.setContrHr_g);
            this.cicparams_g.Controls.Add(this.setMode_g);
            this.cicparams_g.Controls.Add(this.label31);
            this.cicparams_g.Controls.Add(this.label32);
            this.cicparams_g.Controls.Add(this.label33);
            this.cicparams_g.Controls.Add(this.label34);
            this.cicparams_g.Controls.Add(this.label35);
            this.cicparams_g.Controls.Add(this.label38);
            this.cicparams_g.Controls.Add(this.contractHour_g);
            this.cicparams_g.Controls.Add(this.label39);
            this.cicparams_g.Controls.Add(this.label41);
            this.cicparams_g.Controls.Add(this.label42);
            this.cicparams_g.Controls.Add(this.label43);
            this.cicparams_g.Controls.Add(this.mode_g);
            this.cicparams_g.Controls.Add(this.label44);
            this.cicparams_g.Controls.Add(this.label45);
            this.cicparams_g.Controls.Add(this.label46);
            this.cicparams_g.Controls.Add(this.label47);
            this.cicparams_g.Controls.Add(this.label48);
            this.cicparams_g.Controls.Add(this.label49);
            this.cicparams_g.Controls.Add(this.label50);
            this.cicparams_g.Location = new System.Drawing.Point(585, 51);
            this.cicparams_g.Name = "cicparams_g";
            this.cicparams_g.Size = new System.Drawing.Size(325, 433);
            this.cicparams_g.TabIndex = 4;
            this.cicparams_g.TabStop = false;
            this.cicparams_g.Text = "Controller 1 Parameters";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(137, 144);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(166, 13);
            this.label28.TabIndex = 106;
            this.label28.Text = "NOTE: 1 MCF = 1000 cu. ft.";
            // 
            // STAYON_g
            // 
            this.STAYON_g.Location = new System.Drawing.Point(140, 223);
            this.STAYON_g.MaxLength = 10;
            this.STAYON_g.Name = "STAYON_g";
            this.STAYON_g.Size = new System.Drawing.Size(100, 20);
            this.STAYON_g.TabIndex = 12;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 226);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(101, 13);
            this.label24.TabIndex = 104;
            this.label24.Text = "Stay-on Period (min)";
            // 
            // PRODTHRESH_g
            // 
            this.PRODTHRESH_g.Location = new System.Drawing.Point(164, 201);
            this.PRODTHRESH_g.MaxLength = 10;
            this.PRODTHRESH_g.Name = "PRODTHRESH_g";
            this.PRODTHRESH_g.Size = new System.Drawing.Size(76, 20);
            this.PRODTHRESH_g.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 204);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(158, 13);
            this.label2.TabIndex = 102;
            this.label2.Text = "Production Threshold(MCF/day)";
            // 
            // UNITS_g
            // 
            this.UNITS_g.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.UNITS_g.FormattingEnabled = true;
            this.UNITS_g.ItemHeight = 13;
            this.UNITS_g.Items.AddRange(new object[] {
            "qt/MCF",
            "gal/MCF",
            "pt/MCF",
            "oz/MCF"});
            this.UNITS_g.Location = new System.Drawing.Point(89, 179);
            this.UNITS_g.Name = "UNITS_g";
            this.UNITS_g.Size = new System.Drawing.Size(73, 21);
            this.UNITS_g.TabIndex = 101;
            // 
            // timedEstimate_g
            // 
            this.timedEstimate_g.AutoSize = true;
            this.timedEstimate_g.Location = new System.Drawing.Point(93, 248);
            this.timedEstimate_g.Name = "timedEstimate_g";
            this.timedEstimate_g.Size = new System.Drawing.Size(0, 13);
            this.timedEstimate_g.TabIndex = 100;
            // 
            // forceCal_g
            // 
            this.forceCal_g.Location = new System.Drawing.Point(246, 365);
            this.forceCal_g.Name = "forceCal_g";
            this.forceCal_g.Size = new System.Drawing.Size(73, 43);
            this.forceCal_g.TabIndex = 21;
            this.forceCal_g.Text = "Calibrate Now";
            this.forceCal_g.UseVisualStyleBackColor = true;
            this.forceCal_g.Click += new System.EventHandler(this.forceCal_Click);
            // 
            // AUTOCALINT_g
            // 
            this.AUTOCALINT_g.Location = new System.Drawing.Point(156, 343);
            this.AUTOCALINT_g.MaxLength = 10;
            this.AUTOCALINT_g.Name = "AUTOCALINT_g";
            this.AUTOCALINT_g.Size = new System.Drawing.Size(84, 20);
            this.AUTOCALINT_g.TabIndex = 18;
            // 
            // LASTCALTIME_g
            // 
            this.LASTCALTIME_g.AutoSize = true;
            this.LASTCALTIME_g.Location = new System.Drawing.Point(137, 412);
            this.LASTCALTIME_g.Name = "LASTCALTIME_g";
            this.LASTCALTIME_g.Size = new System.Drawing.Size(53, 13);
            this.LASTCALTIME_g.TabIndex = 97;
            this.LASTCALTIME_g.Text = "Unknown";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(8, 346);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(142, 13);
            this.label27.TabIndex = 83;
            this.label27.Text = "Auto Calibration Interval (hrs)";
            // 
            // PUMPCONST_g
            // 
            this.PUMPCONST_g.AutoSize = true;
            this.PUMPCONST_g.Location = new System.Drawing.Point(137, 390);
            this.PUMPCONST_g.Name = "PUMPCONST_g";
            this.PUMPCONST_g.Size = new System.Drawing.Size(53, 13);
            this.PUMPCONST_g.TabIndex = 96;
            this.PUMPCONST_g.Text = "Unknown";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(8, 412);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(105, 13);
            this.label29.TabIndex = 95;
            this.label29.Text = "Last Calibration Time";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(8, 390);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(111, 13);
            this.label30.TabIndex = 94;
            this.label30.Text = "Pump Constant (qt/hr)";
            // 
            // TDIAM_g
            // 
            this.TDIAM_g.FormattingEnabled = true;
            this.TDIAM_g.ItemHeight = 13;
            this.TDIAM_g.Items.AddRange(new object[] {
            "3/8\" 0.305",
            "1/2\" 0.430"});
            this.TDIAM_g.Location = new System.Drawing.Point(140, 365);
            this.TDIAM_g.MaxDropDownItems = 12;
            this.TDIAM_g.Name = "TDIAM_g";
            this.TDIAM_g.Size = new System.Drawing.Size(100, 21);
            this.TDIAM_g.TabIndex = 19;
            // 
            // setCal_g
            // 
            this.setCal_g.Location = new System.Drawing.Point(246, 321);
            this.setCal_g.Name = "setCal_g";
            this.setCal_g.Size = new System.Drawing.Size(73, 42);
            this.setCal_g.TabIndex = 20;
            this.setCal_g.Text = "Set Calibration";
            this.setCal_g.UseVisualStyleBackColor = true;
            this.setCal_g.Click += new System.EventHandler(this.setCal_Click);
            // 
            // setTimed_g
            // 
            this.setTimed_g.Location = new System.Drawing.Point(246, 261);
            this.setTimed_g.Name = "setTimed_g";
            this.setTimed_g.Size = new System.Drawing.Size(73, 42);
            this.setTimed_g.TabIndex = 16;
            this.setTimed_g.Text = "Set TIMED Mode";
            this.setTimed_g.UseVisualStyleBackColor = true;
            this.setTimed_g.Click += new System.EventHandler(this.setTimed_Click);
            // 
            // setAuto_g
            // 
            this.setAuto_g.Location = new System.Drawing.Point(246, 157);
            this.setAuto_g.Name = "setAuto_g";
            this.setAuto_g.Size = new System.Drawing.Size(73, 86);
            this.setAuto_g.TabIndex = 13;
            this.setAuto_g.Text = "Set AUTO Mode";
            this.setAuto_g.UseVisualStyleBackColor = true;
            this.setAuto_g.Click += new System.EventHandler(this.setAuto_Click);
            // 
            // setTank_g
            // 
            this.setTank_g.Location = new System.Drawing.Point(246, 75);
            this.setTank_g.Name = "setTank_g";
            this.setTank_g.Size = new System.Drawing.Size(73, 64);
            this.setTank_g.TabIndex = 8;
            this.setTank_g.Text = "Set Tank Level Parameters";
            this.setTank_g.UseVisualStyleBackColor = true;
            this.setTank_g.Click += new System.EventHandler(this.setTank_Click);
            // 
            // CALRUNTIME_g
            // 
            this.CALRUNTIME_g.Location = new System.Drawing.Point(140, 321);
            this.CALRUNTIME_g.MaxLength = 10;
            this.CALRUNTIME_g.Name = "CALRUNTIME_g";
            this.CALRUNTIME_g.Size = new System.Drawing.Size(100, 20);
            this.CALRUNTIME_g.TabIndex = 17;
            // 
            // POI_g
            // 
            this.POI_g.Location = new System.Drawing.Point(140, 283);
            this.POI_g.MaxLength = 10;
            this.POI_g.Name = "POI_g";
            this.POI_g.Size = new System.Drawing.Size(100, 20);
            this.POI_g.TabIndex = 15;
            // 
            // POT_g
            // 
            this.POT_g.Location = new System.Drawing.Point(140, 261);
            this.POT_g.MaxLength = 10;
            this.POT_g.Name = "POT_g";
            this.POT_g.Size = new System.Drawing.Size(100, 20);
            this.POT_g.TabIndex = 14;
            // 
            // DR_g
            // 
            this.DR_g.Location = new System.Drawing.Point(164, 179);
            this.DR_g.MaxLength = 10;
            this.DR_g.Name = "DR_g";
            this.DR_g.Size = new System.Drawing.Size(76, 20);
            this.DR_g.TabIndex = 10;
            // 
            // PR_g
            // 
            this.PR_g.Location = new System.Drawing.Point(140, 157);
            this.PR_g.MaxLength = 10;
            this.PR_g.Name = "PR_g";
            this.PR_g.Size = new System.Drawing.Size(100, 20);
            this.PR_g.TabIndex = 9;
            // 
            // SCALE_high_g
            // 
            this.SCALE_high_g.Location = new System.Drawing.Point(190, 75);
            this.SCALE_high_g.MaxLength = 10;
            this.SCALE_high_g.Name = "SCALE_high_g";
            this.SCALE_high_g.Size = new System.Drawing.Size(50, 20);
            this.SCALE_high_g.TabIndex = 5;
            // 
            // OFFS_g
            // 
            this.OFFS_g.Location = new System.Drawing.Point(140, 119);
            this.OFFS_g.MaxLength = 10;
            this.OFFS_g.Name = "OFFS_g";
            this.OFFS_g.Size = new System.Drawing.Size(100, 20);
            this.OFFS_g.TabIndex = 7;
            // 
            // SG_g
            // 
            this.SG_g.Location = new System.Drawing.Point(140, 97);
            this.SG_g.MaxLength = 10;
            this.SG_g.Name = "SG_g";
            this.SG_g.Size = new System.Drawing.Size(100, 20);
            this.SG_g.TabIndex = 6;
            // 
            // SCALE_low_g
            // 
            this.SCALE_low_g.Location = new System.Drawing.Point(140, 75);
            this.SCALE_low_g.MaxLength = 10;
            this.SCALE_low_g.Name = "SCALE_low_g";
            this.SCALE_low_g.Size = new System.Drawing.Size(50, 20);
            this.SCALE_low_g.TabIndex = 4;
            // 
            // setContrHr_g
            // 
            this.setContrHr_g.Location = new System.Drawing.Point(246, 36);
            this.setContrHr_g.Name = "setContrHr_g";
            this.setContrHr_g.Size = new System.Drawing.Size(73, 22);
            this.setContrHr_g.TabIndex = 3;
            this.setContrHr_g.Text = "Set";
            this.setContrHr_g.UseVisualStyleBackColor = true;
            this.setContrHr_g.Click += new System.EventHandler(this.setContrHr_Click);
            // 
            // setMode_g
            // 
            this.setMode_g.Location = new System.Drawing.Point(246, 13);
            this.setMode_g.Name = "setMode_g";
            this.setMode_g.Size = new System.Drawing.Size(73, 22);
            this.setMode_g.TabIndex = 1;
            this.setMode_g.Text = "Set Mode";
            this.setMode_g.UseVisualStyleBackColor = true;
            this.setMode_g.Click += new System.EventHandler(this.setMode_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(6, 308);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(67, 13);
            this.label31.TabIndex = 73;
            this.label31.Text = "Calibration";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 368);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(124, 13);
            this.label32.TabIndex = 65;
            this.label32.Text = "Sight Glass/Tube ID (in.)";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(6, 248);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(81, 13);
            this.label33.TabIndex = 72;
            this.label33.Text = "TIMED Mode";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(8, 324);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(131, 13);
            this.label34.TabIndex = 64;
            this.label34.Text = "Calibration Run Time (sec)";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label35.Location = new System.Drawing.Point(6, 144);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(76, 13);
            this.label35.TabIndex = 71;
            this.label35.Text = "AUTO Mode";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label38.Location = new System.Drawing.Point(6, 62);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(71, 13);
            this.label38.TabIndex = 70;
            this.label38.Text = "Tank Level";
            // 
            // contractHour_g
            // 
            this.contractHour_g.CustomFormat = "HH:mm";
            this.contractHour_g.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.contractHour_g.Location = new System.Drawing.Point(140, 38);
            this.contractHour_g.Name = "contractHour_g";
            this.contractHour_g.ShowUpDown = true;
            this.contractHour_g.Size = new System.Drawing.Size(100, 20);
            this.contractHour_g.TabIndex = 2;
            this.contractHour_g.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(8, 264);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(103, 13);
            this.label39.TabIndex = 59;
            this.label39.Text = "Pump On Time (sec)";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 78);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(128, 13);
            this.label41.TabIndex = 59;
            this.label41.Text = "Pressure Range (in. H2O)";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(8, 286);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(115, 13);
            this.label42.TabIndex = 60;
            this.label42.Text = "Pump On Interval (sec)";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(6, 18);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(83, 13);
            this.label43.TabIndex = 57;
            this.label43.Text = "Operation Mode";
            // 
            // mode_g
            // 
            this.mode_g.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mode_g.FormattingEnabled = true;
            this.mode_g.ItemHeight = 13;
            this.mode_g.Items.AddRange(new object[] {
            "DISABLED",
            "MANUAL",
            "TIMED",
            "AUTO"});
            this.mode_g.Location = new System.Drawing.Point(140, 15);
            this.mode_g.Name = "mode_g";
            this.mode_g.Size = new System.Drawing.Size(100, 21);
            this.mode_g.TabIndex = 0;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(8, 122);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(133, 13);
            this.label44.TabIndex = 67;
            this.label44.Text = "Sensor Physical Offset (in.)";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(6, 40);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(113, 13);
            this.label45.TabIndex = 68;
            this.label45.Text = "Contract Hour (hh:mm)";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(8, 182);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(79, 13);
            this.label46.TabIndex = 62;
            this.label46.Text = "Dosing Amount";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(8, 100);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(81, 13);
            this.label47.TabIndex = 66;
            this.label47.Text = "Specific Gravity";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(8, 160);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(134, 13);
            this.label48.TabIndex = 61;
            this.label48.Text = "Production Rate(MCF/day)";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label49.Location = new System.Drawing.Point(153, 63);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(26, 13);
            this.label49.TabIndex = 92;
            this.label49.Text = "Low";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label50.Location = new System.Drawing.Point(200, 63);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(28, 13);
            this.label50.TabIndex = 93;
            this.label50.Text = "High";
            // 
            // calerrorlabel
            // 
            this.calerrorlabel.AutoSize = true;
            this.calerrorlabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calerrorlabel.Location = new System.Drawing.Point(250, 588);
            this.calerrorlabel.Name = "calerrorlabel";
            this.calerrorlabel.Size = new System.Drawing.Size(108, 13);
            this.calerrorlabel.TabIndex = 100;
            this.calerrorlabel.Text = "Calibration Errors:";
            // 
            // pumpnotcalwarning
            // 
            this.pumpnotcalwarning.AutoSize = true;
            this.pumpnotcalwarning.BackColor = System.Drawing.Color.Yellow;
            this.pumpnotcalwarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pumpnotcalwarning.Location = new System.Drawing.Point(591, 606);
            this.pumpnotcalwarning.Name = "pumpnotcalwarning";
            this.pumpnotcalwarning.Size = new System.Drawing.Size(296, 13);
            this.pumpnotcalwarning.TabIndex = 101;
            this.pumpnotcalwarning.Text = "WARNING: Pump is not calibrated. Run Calibration";
            this.pumpnotcalwarning.Visible = false;
            // 
            // frmChemInj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(926, 680);
            this.Controls.Add(this.pumpnotcalwarning);
            this.Controls.Add(this.calerrorlabel);
            this.Controls.Add(this.calerrorBits);
            this.Controls.Add(this.errorBits);
            this.Controls.Add(this.errorlabel);
            this.Controls.Add(this.clockBox);
            this.Controls.Add(this.manualBox);
            this.Controls.Add(this.reportedvaluesbox);
            this.Controls.Add(this.mbstatus);
            this.Controls.Add(this.mbsettingsbox);
            this.Controls.Add(this.mbconfiglist);
            this.Controls.Add(this.mbconnect);
            this.Controls.Add(this.mbcomBox);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.mbmenustrip);
            this.Controls.Add(this.cicparams_o);
            this.Controls.Add(this.cicparams_g);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChemInj";
            this.Text = "Chemical Injection Controller";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMultiIO_FormClosing);
            this.Shown += new System.EventHandler(this.frmChemInj_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mbmenustrip.ResumeLayout(false);
            this.mbmenustrip.PerformLayout();
            this.mbcomBox.ResumeLayout(false);
            this.mbcomBox.PerformLayout();
            this.mbsettingsbox.ResumeLayout(false);
            this.mbsettingsbox.PerformLayout();
            this.mbstatus.ResumeLayout(false);
            this.mbstatus.PerformLayout();
            this.reportedvaluesbox.ResumeLayout(false);
            this.reportedvaluesbox.PerformLayout();
            this.cicparams_o.ResumeLayout(false);
            this.cicparams_o.PerformLayout();
            this.manualBox.ResumeLayout(false);
            this.manualBox.PerformLayout();
            this.clockBox.ResumeLayout(false);
            this.clockBox.PerformLayout();
            this.cicparams_g.ResumeLayout(false);
            this.cicparams_g.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
