namespace SyreMex {
    using System;
    using System.Windows.Forms;
    
    
    public partial class frmMultiIO_Module : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM {
        private void InitializeComponent() {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Product",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Mainboard Version",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Modbus ID",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
                        "RS485 Baud Rate",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
                        "RS485 UART Mode",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
                        "Current Firmware",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1200",
                        "DI1 Avg. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1201",
                        "DI1 Inst. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1202",
                        "DI1 Counts/Min (x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1203",
                        "DI2 Avg. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1204",
                        "DI2 Inst. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1205",
                        "DI2 Counts/Min (x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1206",
                        "DI3 Avg. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1207",
                        "DI3 Inst. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1208",
                        "DI3 Counts/Min (x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1209",
                        "DI4 Avg. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1210",
                        "DI4 Inst. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1211",
                        "DI4 Counts/Min (x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1212",
                        "DI5 Avg. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1213",
                        "DI5 Inst. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1214",
                        "DI5 Counts/Min (x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1215",
                        "DI6 Avg. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1216",
                        "DI6 Inst. Freq (Hz x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1217",
                        "DI6 Counts/Min (x10)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem25 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1118",
                        "Scaled AI1",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem26 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1120",
                        "Scaled AI2",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem27 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1122",
                        "Scaled AI3",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem28 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1124",
                        "Scaled AI4",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem29 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1126",
                        "Scaled AI5",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem30 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1128",
                        "Scaled AI6",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem31 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1130",
                        "Scaled AI7",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem32 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1132",
                        "Scaled AI8",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem33 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1134",
                        "DI1 Counter",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem34 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1136",
                        "DI2 Counter",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem35 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1138",
                        "DI3 Counter",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem36 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1140",
                        "DI4 Counter",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem37 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1142",
                        "DI5 Counter",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem38 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1144",
                        "DI6 Counter",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem39 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1146",
                        "Supply Voltage (mV)",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem40 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1100",
                        "Analog Input 1",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem41 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1101",
                        "Analog Input 2",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem42 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1102",
                        "Analog Input 3",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem43 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1103",
                        "Analog Input 4",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem44 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1104",
                        "Analog Input 5",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem45 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1105",
                        "Analog Input 6",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem46 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1106",
                        "Analog Input 7",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem47 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1107",
                        "Analog Input 8",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem48 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1108",
                        "Digital Input 1 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem49 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1109",
                        "Digital Input 2 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem50 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1110",
                        "Digital Input 3 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem51 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1111",
                        "Digital Input 4 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem52 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1112",
                        "Digital Input 5 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem53 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1113",
                        "Digital Input 6 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem54 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1114",
                        "Relay 1 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem55 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1115",
                        "Relay 2 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem56 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1116",
                        "Relay 3 State",
                        "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem57 = new System.Windows.Forms.ListViewItem(new string[] {
                        "1117",
                        "Relay 4 State",
                        "Unknown"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMultiIO_Module));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.mbmenustrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalInputDebounceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteShutdownSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroAllCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCounter1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCounter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCounter3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCounter4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCounter5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogSensorZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mbconnect = new System.Windows.Forms.Button();
            this.mbcomBox = new System.Windows.Forms.GroupBox();
            this.offlineButton = new System.Windows.Forms.Button();
            this.mbcloseButton = new System.Windows.Forms.Button();
            this.mbopenButton = new System.Windows.Forms.Button();
            this.mbcomStatus = new System.Windows.Forms.TextBox();
            this.mbrefreshButton = new System.Windows.Forms.Button();
            this.mbcomList = new System.Windows.Forms.ComboBox();
            this.mbcomSelect = new System.Windows.Forms.Label();
            this.mbstatus = new System.Windows.Forms.StatusStrip();
            this.mbstatuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.mbconfiglist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.nodeloadprogress = new System.Windows.Forms.ProgressBar();
            this.nodeloadfile = new System.Windows.Forms.TextBox();
            this.lblprogress = new System.Windows.Forms.Label();
            this.btnstartLoad = new System.Windows.Forms.Button();
            this.nodeloadstatus = new System.Windows.Forms.Label();
            this.btnopenfile = new System.Windows.Forms.Button();
            this.lblradioloadfile = new System.Windows.Forms.Label();
            this.upgradeBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.curFirmware = new System.Windows.Forms.Label();
            this.fwmultiio = new System.Windows.Forms.RadioButton();
            this.curFirmwarelabel = new System.Windows.Forms.Label();
            this.fwmodbus = new System.Windows.Forms.RadioButton();
            this.setScale = new System.Windows.Forms.Button();
            this.scaleLow7 = new System.Windows.Forms.TextBox();
            this.scaleHigh7 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.scaleLow6 = new System.Windows.Forms.TextBox();
            this.scaleHigh6 = new System.Windows.Forms.TextBox();
            this.scaleLow5 = new System.Windows.Forms.TextBox();
            this.scaleHigh5 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.scaleLow4 = new System.Windows.Forms.TextBox();
            this.scaleHigh4 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.scaleLow3 = new System.Windows.Forms.TextBox();
            this.scaleHigh3 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.scaleLow2 = new System.Windows.Forms.TextBox();
            this.scaleHigh2 = new System.Windows.Forms.TextBox();
            this.scaleLow1 = new System.Windows.Forms.TextBox();
            this.scaleHigh1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.scaleLow0 = new System.Windows.Forms.TextBox();
            this.scaleHigh0 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.settingsBox = new System.Windows.Forms.GroupBox();
            this.setmesgfailsafetimer = new System.Windows.Forms.Button();
            this.mesgfailsafetimer = new System.Windows.Forms.ComboBox();
            this.lblrelayfailsafe2 = new System.Windows.Forms.Label();
            this.setuart = new System.Windows.Forms.Button();
            this.setbaud = new System.Windows.Forms.Button();
            this.uartbox = new System.Windows.Forms.ComboBox();
            this.lblmbuart = new System.Windows.Forms.Label();
            this.lblmbbaud = new System.Windows.Forms.Label();
            this.baudbox = new System.Windows.Forms.ComboBox();
            this.setmodbusidBtn = new System.Windows.Forms.Button();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.openNodeFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.reportlist4 = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.updateButton = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.reportlist3 = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.reportlist2 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.analogbox = new System.Windows.Forms.GroupBox();
            this.scaleAdj4 = new System.Windows.Forms.TextBox();
            this.scaleAdj0 = new System.Windows.Forms.TextBox();
            this.scaleAdj7 = new System.Windows.Forms.TextBox();
            this.scaleAdj3 = new System.Windows.Forms.TextBox();
            this.scaleAdj5 = new System.Windows.Forms.TextBox();
            this.scaleAdj2 = new System.Windows.Forms.TextBox();
            this.scaleAdj1 = new System.Windows.Forms.TextBox();
            this.scaleAdj6 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnrelay4low = new System.Windows.Forms.Button();
            this.btnrelay4high = new System.Windows.Forms.Button();
            this.btnrelay3low = new System.Windows.Forms.Button();
            this.btnrelay3high = new System.Windows.Forms.Button();
            this.btnrelay2low = new System.Windows.Forms.Button();
            this.btnrelay2high = new System.Windows.Forms.Button();
            this.btnrelay1low = new System.Windows.Forms.Button();
            this.btnrelay1high = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.relayBox = new System.Windows.Forms.GroupBox();
            this.set_failsafe = new System.Windows.Forms.Button();
            this.failsafe3 = new System.Windows.Forms.CheckBox();
            this.failsafe2 = new System.Windows.Forms.CheckBox();
            this.failsafe1 = new System.Windows.Forms.CheckBox();
            this.failsafe0 = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.mbmenustrip.SuspendLayout();
            this.mbcomBox.SuspendLayout();
            this.mbstatus.SuspendLayout();
            this.upgradeBox.SuspendLayout();
            this.settingsBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.analogbox.SuspendLayout();
            this.relayBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateAvailable});
            this.menuStrip1.Location = new System.Drawing.Point(0, 24);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1049, 24);
            this.menuStrip1.TabIndex = 50;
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
            // 
            // mbmenustrip
            // 
            this.mbmenustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.status,
            this.settingsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mbmenustrip.Location = new System.Drawing.Point(0, 0);
            this.mbmenustrip.Name = "mbmenustrip";
            this.mbmenustrip.Size = new System.Drawing.Size(1049, 24);
            this.mbmenustrip.TabIndex = 49;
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
            this.saveSettingsToFileToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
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
            this.digitalInputDebounceToolStripMenuItem,
            this.remoteShutdownSettingsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // digitalInputDebounceToolStripMenuItem
            // 
            this.digitalInputDebounceToolStripMenuItem.Enabled = false;
            this.digitalInputDebounceToolStripMenuItem.Name = "digitalInputDebounceToolStripMenuItem";
            this.digitalInputDebounceToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.digitalInputDebounceToolStripMenuItem.Text = "Digital Input Debounce";
            this.digitalInputDebounceToolStripMenuItem.Click += new System.EventHandler(this.digitalInputDebounceToolStripMenuItem_Click_1);
            // 
            // remoteShutdownSettingsToolStripMenuItem
            // 
            this.remoteShutdownSettingsToolStripMenuItem.Name = "remoteShutdownSettingsToolStripMenuItem";
            this.remoteShutdownSettingsToolStripMenuItem.Size = new System.Drawing.Size(217, 22);
            this.remoteShutdownSettingsToolStripMenuItem.Text = "Remote Shutdown Settings";
            this.remoteShutdownSettingsToolStripMenuItem.Click += new System.EventHandler(this.remoteShutdownSettingsToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugTerminalToolStripMenuItem,
            this.clearCountersToolStripMenuItem,
            this.analogSensorZeroToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // debugTerminalToolStripMenuItem
            // 
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            this.debugTerminalToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.debugTerminalToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            // 
            // clearCountersToolStripMenuItem
            // 
            this.clearCountersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeroAllCountersToolStripMenuItem,
            this.clearCounter1ToolStripMenuItem,
            this.clearCounter2ToolStripMenuItem,
            this.clearCounter3ToolStripMenuItem,
            this.clearCounter4ToolStripMenuItem,
            this.clearCounter5ToolStripMenuItem,
            this.zeroCounter6ToolStripMenuItem});
            this.clearCountersToolStripMenuItem.Name = "clearCountersToolStripMenuItem";
            this.clearCountersToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.clearCountersToolStripMenuItem.Text = "Zero Counters";
            // 
            // zeroAllCountersToolStripMenuItem
            // 
            this.zeroAllCountersToolStripMenuItem.Name = "zeroAllCountersToolStripMenuItem";
            this.zeroAllCountersToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.zeroAllCountersToolStripMenuItem.Text = "Zero All Counters";
            this.zeroAllCountersToolStripMenuItem.Click += new System.EventHandler(this.clearAllCountersToolStripMenuItem_Click);
            // 
            // clearCounter1ToolStripMenuItem
            // 
            this.clearCounter1ToolStripMenuItem.Name = "clearCounter1ToolStripMenuItem";
            this.clearCounter1ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearCounter1ToolStripMenuItem.Text = "Zero Counter 1";
            this.clearCounter1ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter1ToolStripMenuItem_Click);
            // 
            // clearCounter2ToolStripMenuItem
            // 
            this.clearCounter2ToolStripMenuItem.Name = "clearCounter2ToolStripMenuItem";
            this.clearCounter2ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearCounter2ToolStripMenuItem.Text = "Zero Counter 2";
            this.clearCounter2ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter2ToolStripMenuItem_Click);
            // 
            // clearCounter3ToolStripMenuItem
            // 
            this.clearCounter3ToolStripMenuItem.Name = "clearCounter3ToolStripMenuItem";
            this.clearCounter3ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearCounter3ToolStripMenuItem.Text = "Zero Counter 3";
            this.clearCounter3ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter3ToolStripMenuItem_Click);
            // 
            // clearCounter4ToolStripMenuItem
            // 
            this.clearCounter4ToolStripMenuItem.Name = "clearCounter4ToolStripMenuItem";
            this.clearCounter4ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearCounter4ToolStripMenuItem.Text = "Zero Counter 4";
            this.clearCounter4ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter4ToolStripMenuItem_Click);
            // 
            // clearCounter5ToolStripMenuItem
            // 
            this.clearCounter5ToolStripMenuItem.Name = "clearCounter5ToolStripMenuItem";
            this.clearCounter5ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearCounter5ToolStripMenuItem.Text = "Zero Counter 5";
            this.clearCounter5ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter5ToolStripMenuItem_Click);
            // 
            // zeroCounter6ToolStripMenuItem
            // 
            this.zeroCounter6ToolStripMenuItem.Name = "zeroCounter6ToolStripMenuItem";
            this.zeroCounter6ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.zeroCounter6ToolStripMenuItem.Text = "Zero Counter 6";
            this.zeroCounter6ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter6ToolStripMenuItem_Click);
            // 
            // analogSensorZeroToolStripMenuItem
            // 
            this.analogSensorZeroToolStripMenuItem.Name = "analogSensorZeroToolStripMenuItem";
            this.analogSensorZeroToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.analogSensorZeroToolStripMenuItem.Text = "Analog Sensor Zero";
            this.analogSensorZeroToolStripMenuItem.Click += new System.EventHandler(this.analogSensorZeroToolStripMenuItem_Click);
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
            // mbconnect
            // 
            this.mbconnect.Enabled = false;
            this.mbconnect.Location = new System.Drawing.Point(12, 154);
            this.mbconnect.Name = "mbconnect";
            this.mbconnect.Size = new System.Drawing.Size(224, 23);
            this.mbconnect.TabIndex = 52;
            this.mbconnect.Text = "Connect/Update";
            this.mbconnect.UseVisualStyleBackColor = true;
            this.mbconnect.Click += new System.EventHandler(this.mbconnect_Click);
            // 
            // mbcomBox
            // 
            this.mbcomBox.Controls.Add(this.offlineButton);
            this.mbcomBox.Controls.Add(this.mbcloseButton);
            this.mbcomBox.Controls.Add(this.mbopenButton);
            this.mbcomBox.Controls.Add(this.mbcomStatus);
            this.mbcomBox.Controls.Add(this.mbrefreshButton);
            this.mbcomBox.Controls.Add(this.mbcomList);
            this.mbcomBox.Controls.Add(this.mbcomSelect);
            this.mbcomBox.Location = new System.Drawing.Point(12, 51);
            this.mbcomBox.Name = "mbcomBox";
            this.mbcomBox.Size = new System.Drawing.Size(224, 97);
            this.mbcomBox.TabIndex = 51;
            this.mbcomBox.TabStop = false;
            // 
            // offlineButton
            // 
            this.offlineButton.Location = new System.Drawing.Point(151, 66);
            this.offlineButton.Name = "offlineButton";
            this.offlineButton.Size = new System.Drawing.Size(67, 23);
            this.offlineButton.TabIndex = 8;
            this.offlineButton.Text = "Offline";
            this.offlineButton.UseVisualStyleBackColor = true;
            this.offlineButton.Click += new System.EventHandler(this.offlineButton_Click);
            // 
            // mbcloseButton
            // 
            this.mbcloseButton.Enabled = false;
            this.mbcloseButton.Location = new System.Drawing.Point(78, 66);
            this.mbcloseButton.Name = "mbcloseButton";
            this.mbcloseButton.Size = new System.Drawing.Size(67, 23);
            this.mbcloseButton.TabIndex = 7;
            this.mbcloseButton.Text = "Close";
            this.mbcloseButton.UseVisualStyleBackColor = true;
            this.mbcloseButton.Click += new System.EventHandler(this.mbcloseButton_Click);
            // 
            // mbopenButton
            // 
            this.mbopenButton.Location = new System.Drawing.Point(6, 66);
            this.mbopenButton.Name = "mbopenButton";
            this.mbopenButton.Size = new System.Drawing.Size(67, 23);
            this.mbopenButton.TabIndex = 6;
            this.mbopenButton.Text = "Open";
            this.mbopenButton.UseVisualStyleBackColor = true;
            this.mbopenButton.Click += new System.EventHandler(this.mbopenButton_Click);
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
            // mbstatus
            // 
            this.mbstatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mbstatuslabel});
            this.mbstatus.Location = new System.Drawing.Point(0, 755);
            this.mbstatus.Name = "mbstatus";
            this.mbstatus.Size = new System.Drawing.Size(1049, 22);
            this.mbstatus.TabIndex = 54;
            this.mbstatus.Text = "statusStrip1";
            // 
            // mbstatuslabel
            // 
            this.mbstatuslabel.Name = "mbstatuslabel";
            this.mbstatuslabel.Size = new System.Drawing.Size(88, 17);
            this.mbstatuslabel.Text = "Not Connected";
            this.mbstatuslabel.TextChanged += new System.EventHandler(this.mbstatuslabel_TextChanged);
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
            listViewItem2.Tag = "";
            this.mbconfiglist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6});
            this.mbconfiglist.Location = new System.Drawing.Point(12, 183);
            this.mbconfiglist.Name = "mbconfiglist";
            this.mbconfiglist.Size = new System.Drawing.Size(224, 160);
            this.mbconfiglist.TabIndex = 55;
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
            // nodeloadprogress
            // 
            this.nodeloadprogress.ForeColor = System.Drawing.Color.Navy;
            this.nodeloadprogress.Location = new System.Drawing.Point(325, 65);
            this.nodeloadprogress.Name = "nodeloadprogress";
            this.nodeloadprogress.Size = new System.Drawing.Size(576, 23);
            this.nodeloadprogress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.nodeloadprogress.TabIndex = 60;
            // 
            // nodeloadfile
            // 
            this.nodeloadfile.BackColor = System.Drawing.SystemColors.Window;
            this.nodeloadfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeloadfile.Location = new System.Drawing.Point(325, 39);
            this.nodeloadfile.Name = "nodeloadfile";
            this.nodeloadfile.ReadOnly = true;
            this.nodeloadfile.Size = new System.Drawing.Size(576, 20);
            this.nodeloadfile.TabIndex = 56;
            // 
            // lblprogress
            // 
            this.lblprogress.AutoSize = true;
            this.lblprogress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblprogress.Location = new System.Drawing.Point(322, 91);
            this.lblprogress.Name = "lblprogress";
            this.lblprogress.Size = new System.Drawing.Size(51, 13);
            this.lblprogress.TabIndex = 62;
            this.lblprogress.Text = "Progress:";
            // 
            // btnstartLoad
            // 
            this.btnstartLoad.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnstartLoad.Location = new System.Drawing.Point(209, 65);
            this.btnstartLoad.Name = "btnstartLoad";
            this.btnstartLoad.Size = new System.Drawing.Size(110, 23);
            this.btnstartLoad.TabIndex = 58;
            this.btnstartLoad.Text = "Start Upgrade";
            this.btnstartLoad.UseVisualStyleBackColor = true;
            this.btnstartLoad.Click += new System.EventHandler(this.btnstartNodeLoad_Click);
            // 
            // nodeloadstatus
            // 
            this.nodeloadstatus.AutoSize = true;
            this.nodeloadstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeloadstatus.Location = new System.Drawing.Point(379, 91);
            this.nodeloadstatus.Name = "nodeloadstatus";
            this.nodeloadstatus.Size = new System.Drawing.Size(24, 13);
            this.nodeloadstatus.TabIndex = 61;
            this.nodeloadstatus.Text = "Idle";
            // 
            // btnopenfile
            // 
            this.btnopenfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnopenfile.Location = new System.Drawing.Point(907, 38);
            this.btnopenfile.Name = "btnopenfile";
            this.btnopenfile.Size = new System.Drawing.Size(24, 20);
            this.btnopenfile.TabIndex = 57;
            this.btnopenfile.Text = "...";
            this.btnopenfile.UseVisualStyleBackColor = true;
            this.btnopenfile.Click += new System.EventHandler(this.btnopenNodefile_Click);
            // 
            // lblradioloadfile
            // 
            this.lblradioloadfile.AutoSize = true;
            this.lblradioloadfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblradioloadfile.Location = new System.Drawing.Point(206, 42);
            this.lblradioloadfile.Name = "lblradioloadfile";
            this.lblradioloadfile.Size = new System.Drawing.Size(106, 13);
            this.lblradioloadfile.TabIndex = 59;
            this.lblradioloadfile.Text = "Module Firmware File";
            // 
            // upgradeBox
            // 
            this.upgradeBox.Controls.Add(this.label1);
            this.upgradeBox.Controls.Add(this.curFirmware);
            this.upgradeBox.Controls.Add(this.fwmultiio);
            this.upgradeBox.Controls.Add(this.curFirmwarelabel);
            this.upgradeBox.Controls.Add(this.fwmodbus);
            this.upgradeBox.Controls.Add(this.nodeloadprogress);
            this.upgradeBox.Controls.Add(this.lblradioloadfile);
            this.upgradeBox.Controls.Add(this.nodeloadfile);
            this.upgradeBox.Controls.Add(this.btnopenfile);
            this.upgradeBox.Controls.Add(this.lblprogress);
            this.upgradeBox.Controls.Add(this.nodeloadstatus);
            this.upgradeBox.Controls.Add(this.btnstartLoad);
            this.upgradeBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.upgradeBox.Location = new System.Drawing.Point(12, 626);
            this.upgradeBox.Name = "upgradeBox";
            this.upgradeBox.Size = new System.Drawing.Size(937, 113);
            this.upgradeBox.TabIndex = 63;
            this.upgradeBox.TabStop = false;
            this.upgradeBox.Text = "Change / Update Module Firmware";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(206, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 95;
            this.label1.Text = "Update Firmware:";
            // 
            // curFirmware
            // 
            this.curFirmware.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.curFirmware.Location = new System.Drawing.Point(6, 51);
            this.curFirmware.Name = "curFirmware";
            this.curFirmware.Size = new System.Drawing.Size(194, 53);
            this.curFirmware.TabIndex = 94;
            this.curFirmware.Text = "Unknown";
            // 
            // fwmultiio
            // 
            this.fwmultiio.AutoSize = true;
            this.fwmultiio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fwmultiio.Location = new System.Drawing.Point(535, 17);
            this.fwmultiio.Name = "fwmultiio";
            this.fwmultiio.Size = new System.Drawing.Size(226, 17);
            this.fwmultiio.TabIndex = 64;
            this.fwmultiio.TabStop = true;
            this.fwmultiio.Text = "Multi-IO Module w/ Multi-IO Stick Firmware";
            this.fwmultiio.UseVisualStyleBackColor = true;
            this.fwmultiio.CheckedChanged += new System.EventHandler(this.fwmultiio_CheckedChanged);
            // 
            // curFirmwarelabel
            // 
            this.curFirmwarelabel.AutoSize = true;
            this.curFirmwarelabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.curFirmwarelabel.Location = new System.Drawing.Point(6, 34);
            this.curFirmwarelabel.Name = "curFirmwarelabel";
            this.curFirmwarelabel.Size = new System.Drawing.Size(161, 13);
            this.curFirmwarelabel.TabIndex = 93;
            this.curFirmwarelabel.Text = "Currently Loaded Firmware:";
            // 
            // fwmodbus
            // 
            this.fwmodbus.AutoSize = true;
            this.fwmodbus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fwmodbus.Location = new System.Drawing.Point(325, 17);
            this.fwmodbus.Name = "fwmodbus";
            this.fwmodbus.Size = new System.Drawing.Size(204, 17);
            this.fwmodbus.TabIndex = 63;
            this.fwmodbus.TabStop = true;
            this.fwmodbus.Text = "Standalone Modbus Multi-IO Firmware";
            this.fwmodbus.UseVisualStyleBackColor = true;
            this.fwmodbus.CheckedChanged += new System.EventHandler(this.fwmodbus_CheckedChanged);
            // 
            // setScale
            // 
            this.setScale.Location = new System.Drawing.Point(583, 33);
            this.setScale.Name = "setScale";
            this.setScale.Size = new System.Drawing.Size(118, 64);
            this.setScale.TabIndex = 86;
            this.setScale.Text = "Set Analog Scaling";
            this.setScale.UseVisualStyleBackColor = true;
            this.setScale.Click += new System.EventHandler(this.setScale_Click);
            // 
            // scaleLow7
            // 
            this.scaleLow7.Location = new System.Drawing.Point(522, 33);
            this.scaleLow7.Name = "scaleLow7";
            this.scaleLow7.Size = new System.Drawing.Size(55, 20);
            this.scaleLow7.TabIndex = 84;
            // 
            // scaleHigh7
            // 
            this.scaleHigh7.Location = new System.Drawing.Point(522, 55);
            this.scaleHigh7.Name = "scaleHigh7";
            this.scaleHigh7.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh7.TabIndex = 85;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(532, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 13);
            this.label14.TabIndex = 91;
            this.label14.Text = "Input 8";
            // 
            // scaleLow6
            // 
            this.scaleLow6.Location = new System.Drawing.Point(461, 33);
            this.scaleLow6.Name = "scaleLow6";
            this.scaleLow6.Size = new System.Drawing.Size(55, 20);
            this.scaleLow6.TabIndex = 81;
            // 
            // scaleHigh6
            // 
            this.scaleHigh6.Location = new System.Drawing.Point(461, 55);
            this.scaleHigh6.Name = "scaleHigh6";
            this.scaleHigh6.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh6.TabIndex = 82;
            // 
            // scaleLow5
            // 
            this.scaleLow5.Location = new System.Drawing.Point(400, 33);
            this.scaleLow5.Name = "scaleLow5";
            this.scaleLow5.Size = new System.Drawing.Size(55, 20);
            this.scaleLow5.TabIndex = 79;
            // 
            // scaleHigh5
            // 
            this.scaleHigh5.Location = new System.Drawing.Point(400, 55);
            this.scaleHigh5.Name = "scaleHigh5";
            this.scaleHigh5.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh5.TabIndex = 80;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(471, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 13);
            this.label15.TabIndex = 90;
            this.label15.Text = "Input 7";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(410, 17);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 89;
            this.label16.Text = "Input 6";
            // 
            // scaleLow4
            // 
            this.scaleLow4.Location = new System.Drawing.Point(339, 33);
            this.scaleLow4.Name = "scaleLow4";
            this.scaleLow4.Size = new System.Drawing.Size(55, 20);
            this.scaleLow4.TabIndex = 76;
            // 
            // scaleHigh4
            // 
            this.scaleHigh4.Location = new System.Drawing.Point(339, 55);
            this.scaleHigh4.Name = "scaleHigh4";
            this.scaleHigh4.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh4.TabIndex = 77;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(348, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(40, 13);
            this.label17.TabIndex = 88;
            this.label17.Text = "Input 5";
            // 
            // scaleLow3
            // 
            this.scaleLow3.Location = new System.Drawing.Point(278, 33);
            this.scaleLow3.Name = "scaleLow3";
            this.scaleLow3.Size = new System.Drawing.Size(55, 20);
            this.scaleLow3.TabIndex = 74;
            // 
            // scaleHigh3
            // 
            this.scaleHigh3.Location = new System.Drawing.Point(278, 55);
            this.scaleHigh3.Name = "scaleHigh3";
            this.scaleHigh3.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh3.TabIndex = 75;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(288, 17);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 13);
            this.label13.TabIndex = 87;
            this.label13.Text = "Input 4";
            // 
            // scaleLow2
            // 
            this.scaleLow2.Location = new System.Drawing.Point(217, 33);
            this.scaleLow2.Name = "scaleLow2";
            this.scaleLow2.Size = new System.Drawing.Size(55, 20);
            this.scaleLow2.TabIndex = 72;
            // 
            // scaleHigh2
            // 
            this.scaleHigh2.Location = new System.Drawing.Point(217, 55);
            this.scaleHigh2.Name = "scaleHigh2";
            this.scaleHigh2.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh2.TabIndex = 73;
            // 
            // scaleLow1
            // 
            this.scaleLow1.Location = new System.Drawing.Point(156, 33);
            this.scaleLow1.Name = "scaleLow1";
            this.scaleLow1.Size = new System.Drawing.Size(55, 20);
            this.scaleLow1.TabIndex = 69;
            // 
            // scaleHigh1
            // 
            this.scaleHigh1.Location = new System.Drawing.Point(156, 55);
            this.scaleHigh1.Name = "scaleHigh1";
            this.scaleHigh1.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh1.TabIndex = 70;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(227, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(40, 13);
            this.label8.TabIndex = 83;
            this.label8.Text = "Input 3";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(166, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(40, 13);
            this.label7.TabIndex = 78;
            this.label7.Text = "Input 2";
            // 
            // scaleLow0
            // 
            this.scaleLow0.Location = new System.Drawing.Point(95, 33);
            this.scaleLow0.Name = "scaleLow0";
            this.scaleLow0.Size = new System.Drawing.Size(55, 20);
            this.scaleLow0.TabIndex = 66;
            // 
            // scaleHigh0
            // 
            this.scaleHigh0.Location = new System.Drawing.Point(95, 55);
            this.scaleHigh0.Name = "scaleHigh0";
            this.scaleHigh0.Size = new System.Drawing.Size(55, 20);
            this.scaleHigh0.TabIndex = 67;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(104, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 71;
            this.label6.Text = "Input 1";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 13);
            this.label3.TabIndex = 68;
            this.label3.Text = "Scale High (units)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 13);
            this.label2.TabIndex = 65;
            this.label2.Text = "Scale Low (units)";
            // 
            // settingsBox
            // 
            this.settingsBox.Controls.Add(this.setmesgfailsafetimer);
            this.settingsBox.Controls.Add(this.mesgfailsafetimer);
            this.settingsBox.Controls.Add(this.lblrelayfailsafe2);
            this.settingsBox.Controls.Add(this.setuart);
            this.settingsBox.Controls.Add(this.setbaud);
            this.settingsBox.Controls.Add(this.uartbox);
            this.settingsBox.Controls.Add(this.lblmbuart);
            this.settingsBox.Controls.Add(this.lblmbbaud);
            this.settingsBox.Controls.Add(this.baudbox);
            this.settingsBox.Controls.Add(this.setmodbusidBtn);
            this.settingsBox.Controls.Add(this.modbusidbox);
            this.settingsBox.Controls.Add(this.lblmodbusid);
            this.settingsBox.Location = new System.Drawing.Point(12, 432);
            this.settingsBox.Name = "settingsBox";
            this.settingsBox.Size = new System.Drawing.Size(224, 188);
            this.settingsBox.TabIndex = 92;
            this.settingsBox.TabStop = false;
            this.settingsBox.Text = "Settings   (Standalone Modbus Only)";
            // 
            // setmesgfailsafetimer
            // 
            this.setmesgfailsafetimer.Location = new System.Drawing.Point(177, 102);
            this.setmesgfailsafetimer.Name = "setmesgfailsafetimer";
            this.setmesgfailsafetimer.Size = new System.Drawing.Size(41, 22);
            this.setmesgfailsafetimer.TabIndex = 63;
            this.setmesgfailsafetimer.Text = "Set";
            this.setmesgfailsafetimer.UseVisualStyleBackColor = true;
            this.setmesgfailsafetimer.Click += new System.EventHandler(this.setmesgfailsafetimer_Click);
            // 
            // mesgfailsafetimer
            // 
            this.mesgfailsafetimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mesgfailsafetimer.FormattingEnabled = true;
            this.mesgfailsafetimer.Items.AddRange(new object[] {
            "Disabled",
            "15",
            "30",
            "60",
            "90",
            "120",
            "150",
            "180",
            "240"});
            this.mesgfailsafetimer.Location = new System.Drawing.Point(68, 102);
            this.mesgfailsafetimer.MaxDropDownItems = 12;
            this.mesgfailsafetimer.Name = "mesgfailsafetimer";
            this.mesgfailsafetimer.Size = new System.Drawing.Size(107, 21);
            this.mesgfailsafetimer.TabIndex = 62;
            // 
            // lblrelayfailsafe2
            // 
            this.lblrelayfailsafe2.AutoSize = true;
            this.lblrelayfailsafe2.Location = new System.Drawing.Point(6, 86);
            this.lblrelayfailsafe2.Name = "lblrelayfailsafe2";
            this.lblrelayfailsafe2.Size = new System.Drawing.Size(173, 13);
            this.lblrelayfailsafe2.TabIndex = 64;
            this.lblrelayfailsafe2.Text = "Relay Message Failsafe Timer (min)";
            // 
            // setuart
            // 
            this.setuart.Location = new System.Drawing.Point(177, 63);
            this.setuart.Name = "setuart";
            this.setuart.Size = new System.Drawing.Size(41, 20);
            this.setuart.TabIndex = 61;
            this.setuart.Text = "Set";
            this.setuart.UseVisualStyleBackColor = true;
            this.setuart.Click += new System.EventHandler(this.setuart_Click);
            // 
            // setbaud
            // 
            this.setbaud.Location = new System.Drawing.Point(177, 41);
            this.setbaud.Name = "setbaud";
            this.setbaud.Size = new System.Drawing.Size(41, 20);
            this.setbaud.TabIndex = 60;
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
            this.uartbox.Location = new System.Drawing.Point(109, 62);
            this.uartbox.MaxDropDownItems = 12;
            this.uartbox.Name = "uartbox";
            this.uartbox.Size = new System.Drawing.Size(66, 21);
            this.uartbox.TabIndex = 57;
            // 
            // lblmbuart
            // 
            this.lblmbuart.AutoSize = true;
            this.lblmbuart.Location = new System.Drawing.Point(6, 65);
            this.lblmbuart.Name = "lblmbuart";
            this.lblmbuart.Size = new System.Drawing.Size(103, 13);
            this.lblmbuart.TabIndex = 59;
            this.lblmbuart.Text = "RS485 UART Mode";
            // 
            // lblmbbaud
            // 
            this.lblmbbaud.AutoSize = true;
            this.lblmbbaud.Location = new System.Drawing.Point(6, 43);
            this.lblmbbaud.Name = "lblmbbaud";
            this.lblmbbaud.Size = new System.Drawing.Size(94, 13);
            this.lblmbbaud.TabIndex = 58;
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
            this.baudbox.Location = new System.Drawing.Point(109, 40);
            this.baudbox.Name = "baudbox";
            this.baudbox.Size = new System.Drawing.Size(66, 21);
            this.baudbox.TabIndex = 56;
            // 
            // setmodbusidBtn
            // 
            this.setmodbusidBtn.Location = new System.Drawing.Point(177, 18);
            this.setmodbusidBtn.Name = "setmodbusidBtn";
            this.setmodbusidBtn.Size = new System.Drawing.Size(41, 20);
            this.setmodbusidBtn.TabIndex = 54;
            this.setmodbusidBtn.Text = "Set";
            this.setmodbusidBtn.UseVisualStyleBackColor = true;
            this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusidBtn_Click);
            // 
            // modbusidbox
            // 
            this.modbusidbox.Location = new System.Drawing.Point(109, 18);
            this.modbusidbox.MaxLength = 10;
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Size = new System.Drawing.Size(66, 20);
            this.modbusidbox.TabIndex = 53;
            // 
            // lblmodbusid
            // 
            this.lblmodbusid.AutoSize = true;
            this.lblmodbusid.Location = new System.Drawing.Point(6, 21);
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Size = new System.Drawing.Size(59, 13);
            this.lblmodbusid.TabIndex = 55;
            this.lblmodbusid.Text = "Modbus ID";
            // 
            // openNodeFileDialog
            // 
            this.openNodeFileDialog.ShowReadOnly = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.reportlist4);
            this.groupBox1.Controls.Add(this.updateButton);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.reportlist3);
            this.groupBox1.Controls.Add(this.reportlist2);
            this.groupBox1.Location = new System.Drawing.Point(242, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(791, 377);
            this.groupBox1.TabIndex = 93;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reported Module Values";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(544, 20);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(106, 13);
            this.label36.TabIndex = 94;
            this.label36.Text = "16-bit Data Registers";
            // 
            // reportlist4
            // 
            this.reportlist4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9});
            this.reportlist4.GridLines = true;
            this.reportlist4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.reportlist4.HideSelection = false;
            this.reportlist4.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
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
            listViewItem24});
            this.reportlist4.Location = new System.Drawing.Point(544, 36);
            this.reportlist4.Name = "reportlist4";
            this.reportlist4.Size = new System.Drawing.Size(240, 335);
            this.reportlist4.TabIndex = 93;
            this.reportlist4.TabStop = false;
            this.reportlist4.UseCompatibleStateImageBehavior = false;
            this.reportlist4.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Addr";
            this.columnHeader7.Width = 40;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Description";
            this.columnHeader8.Width = 120;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Value";
            this.columnHeader9.Width = 75;
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(274, 326);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(261, 45);
            this.updateButton.TabIndex = 92;
            this.updateButton.Text = "Update Reported Module Values";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(275, 20);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(144, 13);
            this.label25.TabIndex = 60;
            this.label25.Text = "16-bit && 32-bit Data Registers";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(106, 13);
            this.label24.TabIndex = 59;
            this.label24.Text = "16-bit Data Registers";
            // 
            // reportlist3
            // 
            this.reportlist3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.reportlist3.GridLines = true;
            this.reportlist3.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.reportlist3.HideSelection = false;
            this.reportlist3.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem25,
            listViewItem26,
            listViewItem27,
            listViewItem28,
            listViewItem29,
            listViewItem30,
            listViewItem31,
            listViewItem32,
            listViewItem33,
            listViewItem34,
            listViewItem35,
            listViewItem36,
            listViewItem37,
            listViewItem38,
            listViewItem39});
            this.reportlist3.Location = new System.Drawing.Point(275, 36);
            this.reportlist3.Name = "reportlist3";
            this.reportlist3.Size = new System.Drawing.Size(260, 284);
            this.reportlist3.TabIndex = 58;
            this.reportlist3.TabStop = false;
            this.reportlist3.UseCompatibleStateImageBehavior = false;
            this.reportlist3.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Addr";
            this.columnHeader4.Width = 40;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Description";
            this.columnHeader5.Width = 115;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Value";
            this.columnHeader6.Width = 100;
            // 
            // reportlist2
            // 
            this.reportlist2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.reportlist2.GridLines = true;
            this.reportlist2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.reportlist2.HideSelection = false;
            this.reportlist2.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem40,
            listViewItem41,
            listViewItem42,
            listViewItem43,
            listViewItem44,
            listViewItem45,
            listViewItem46,
            listViewItem47,
            listViewItem48,
            listViewItem49,
            listViewItem50,
            listViewItem51,
            listViewItem52,
            listViewItem53,
            listViewItem54,
            listViewItem55,
            listViewItem56,
            listViewItem57});
            this.reportlist2.Location = new System.Drawing.Point(6, 36);
            this.reportlist2.Name = "reportlist2";
            this.reportlist2.Size = new System.Drawing.Size(260, 335);
            this.reportlist2.TabIndex = 57;
            this.reportlist2.TabStop = false;
            this.reportlist2.UseCompatibleStateImageBehavior = false;
            this.reportlist2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Addr";
            this.columnHeader1.Width = 40;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 115;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Value";
            this.columnHeader3.Width = 100;
            // 
            // analogbox
            // 
            this.analogbox.Controls.Add(this.scaleAdj4);
            this.analogbox.Controls.Add(this.scaleAdj0);
            this.analogbox.Controls.Add(this.scaleAdj7);
            this.analogbox.Controls.Add(this.scaleAdj3);
            this.analogbox.Controls.Add(this.scaleAdj5);
            this.analogbox.Controls.Add(this.scaleAdj2);
            this.analogbox.Controls.Add(this.scaleAdj1);
            this.analogbox.Controls.Add(this.scaleAdj6);
            this.analogbox.Controls.Add(this.label4);
            this.analogbox.Controls.Add(this.label2);
            this.analogbox.Controls.Add(this.scaleHigh4);
            this.analogbox.Controls.Add(this.setScale);
            this.analogbox.Controls.Add(this.label6);
            this.analogbox.Controls.Add(this.scaleHigh0);
            this.analogbox.Controls.Add(this.scaleLow4);
            this.analogbox.Controls.Add(this.scaleLow7);
            this.analogbox.Controls.Add(this.label17);
            this.analogbox.Controls.Add(this.label3);
            this.analogbox.Controls.Add(this.scaleLow0);
            this.analogbox.Controls.Add(this.scaleHigh7);
            this.analogbox.Controls.Add(this.label16);
            this.analogbox.Controls.Add(this.scaleLow3);
            this.analogbox.Controls.Add(this.label7);
            this.analogbox.Controls.Add(this.label14);
            this.analogbox.Controls.Add(this.label15);
            this.analogbox.Controls.Add(this.scaleHigh3);
            this.analogbox.Controls.Add(this.label8);
            this.analogbox.Controls.Add(this.scaleLow6);
            this.analogbox.Controls.Add(this.scaleHigh5);
            this.analogbox.Controls.Add(this.label13);
            this.analogbox.Controls.Add(this.scaleHigh2);
            this.analogbox.Controls.Add(this.scaleHigh1);
            this.analogbox.Controls.Add(this.scaleHigh6);
            this.analogbox.Controls.Add(this.scaleLow5);
            this.analogbox.Controls.Add(this.scaleLow1);
            this.analogbox.Controls.Add(this.scaleLow2);
            this.analogbox.Location = new System.Drawing.Point(242, 432);
            this.analogbox.Name = "analogbox";
            this.analogbox.Size = new System.Drawing.Size(707, 109);
            this.analogbox.TabIndex = 94;
            this.analogbox.TabStop = false;
            this.analogbox.Text = "Analog Scaling   (Standalone Modbus Only)";
            // 
            // scaleAdj4
            // 
            this.scaleAdj4.Location = new System.Drawing.Point(339, 77);
            this.scaleAdj4.Name = "scaleAdj4";
            this.scaleAdj4.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj4.TabIndex = 97;
            // 
            // scaleAdj0
            // 
            this.scaleAdj0.Location = new System.Drawing.Point(95, 77);
            this.scaleAdj0.Name = "scaleAdj0";
            this.scaleAdj0.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj0.TabIndex = 93;
            // 
            // scaleAdj7
            // 
            this.scaleAdj7.Location = new System.Drawing.Point(522, 77);
            this.scaleAdj7.Name = "scaleAdj7";
            this.scaleAdj7.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj7.TabIndex = 100;
            // 
            // scaleAdj3
            // 
            this.scaleAdj3.Location = new System.Drawing.Point(278, 77);
            this.scaleAdj3.Name = "scaleAdj3";
            this.scaleAdj3.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj3.TabIndex = 96;
            // 
            // scaleAdj5
            // 
            this.scaleAdj5.Location = new System.Drawing.Point(400, 77);
            this.scaleAdj5.Name = "scaleAdj5";
            this.scaleAdj5.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj5.TabIndex = 98;
            // 
            // scaleAdj2
            // 
            this.scaleAdj2.Location = new System.Drawing.Point(217, 77);
            this.scaleAdj2.Name = "scaleAdj2";
            this.scaleAdj2.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj2.TabIndex = 95;
            // 
            // scaleAdj1
            // 
            this.scaleAdj1.Location = new System.Drawing.Point(156, 77);
            this.scaleAdj1.Name = "scaleAdj1";
            this.scaleAdj1.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj1.TabIndex = 94;
            // 
            // scaleAdj6
            // 
            this.scaleAdj6.Location = new System.Drawing.Point(461, 77);
            this.scaleAdj6.Name = "scaleAdj6";
            this.scaleAdj6.Size = new System.Drawing.Size(55, 20);
            this.scaleAdj6.TabIndex = 99;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 92;
            this.label4.Text = "Scale Adjust (+/-)";
            // 
            // btnrelay4low
            // 
            this.btnrelay4low.Location = new System.Drawing.Point(131, 405);
            this.btnrelay4low.Name = "btnrelay4low";
            this.btnrelay4low.Size = new System.Drawing.Size(91, 20);
            this.btnrelay4low.TabIndex = 102;
            this.btnrelay4low.Text = "DE-ENERGIZE";
            this.btnrelay4low.UseVisualStyleBackColor = true;
            this.btnrelay4low.Click += new System.EventHandler(this.btnrelay4low_Click);
            // 
            // btnrelay4high
            // 
            this.btnrelay4high.Location = new System.Drawing.Point(57, 405);
            this.btnrelay4high.Name = "btnrelay4high";
            this.btnrelay4high.Size = new System.Drawing.Size(75, 20);
            this.btnrelay4high.TabIndex = 101;
            this.btnrelay4high.Text = "ENERGIZE";
            this.btnrelay4high.UseVisualStyleBackColor = true;
            this.btnrelay4high.Click += new System.EventHandler(this.btnrelay4high_Click);
            // 
            // btnrelay3low
            // 
            this.btnrelay3low.Location = new System.Drawing.Point(131, 386);
            this.btnrelay3low.Name = "btnrelay3low";
            this.btnrelay3low.Size = new System.Drawing.Size(91, 20);
            this.btnrelay3low.TabIndex = 100;
            this.btnrelay3low.Text = "DE-ENERGIZE";
            this.btnrelay3low.UseVisualStyleBackColor = true;
            this.btnrelay3low.Click += new System.EventHandler(this.btnrelay3low_Click);
            // 
            // btnrelay3high
            // 
            this.btnrelay3high.Location = new System.Drawing.Point(57, 386);
            this.btnrelay3high.Name = "btnrelay3high";
            this.btnrelay3high.Size = new System.Drawing.Size(75, 20);
            this.btnrelay3high.TabIndex = 99;
            this.btnrelay3high.Text = "ENERGIZE";
            this.btnrelay3high.UseVisualStyleBackColor = true;
            this.btnrelay3high.Click += new System.EventHandler(this.btnrelay3high_Click);
            // 
            // btnrelay2low
            // 
            this.btnrelay2low.Location = new System.Drawing.Point(131, 367);
            this.btnrelay2low.Name = "btnrelay2low";
            this.btnrelay2low.Size = new System.Drawing.Size(91, 20);
            this.btnrelay2low.TabIndex = 98;
            this.btnrelay2low.Text = "DE-ENERGIZE";
            this.btnrelay2low.UseVisualStyleBackColor = true;
            this.btnrelay2low.Click += new System.EventHandler(this.btnrelay2low_Click);
            // 
            // btnrelay2high
            // 
            this.btnrelay2high.Location = new System.Drawing.Point(57, 367);
            this.btnrelay2high.Name = "btnrelay2high";
            this.btnrelay2high.Size = new System.Drawing.Size(75, 20);
            this.btnrelay2high.TabIndex = 97;
            this.btnrelay2high.Text = "ENERGIZE";
            this.btnrelay2high.UseVisualStyleBackColor = true;
            this.btnrelay2high.Click += new System.EventHandler(this.btnrelay2high_Click);
            // 
            // btnrelay1low
            // 
            this.btnrelay1low.Location = new System.Drawing.Point(131, 348);
            this.btnrelay1low.Name = "btnrelay1low";
            this.btnrelay1low.Size = new System.Drawing.Size(91, 20);
            this.btnrelay1low.TabIndex = 96;
            this.btnrelay1low.Text = "DE-ENERGIZE";
            this.btnrelay1low.UseVisualStyleBackColor = true;
            this.btnrelay1low.Click += new System.EventHandler(this.btnrelay1low_Click);
            // 
            // btnrelay1high
            // 
            this.btnrelay1high.Location = new System.Drawing.Point(57, 348);
            this.btnrelay1high.Name = "btnrelay1high";
            this.btnrelay1high.Size = new System.Drawing.Size(75, 20);
            this.btnrelay1high.TabIndex = 95;
            this.btnrelay1high.Text = "ENERGIZE";
            this.btnrelay1high.UseVisualStyleBackColor = true;
            this.btnrelay1high.Click += new System.EventHandler(this.btnrelay1high_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(223, 403);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(19, 13);
            this.label28.TabIndex = 106;
            this.label28.Text = "-->";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(223, 386);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(19, 13);
            this.label27.TabIndex = 105;
            this.label27.Text = "-->";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(223, 369);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(19, 13);
            this.label26.TabIndex = 104;
            this.label26.Text = "-->";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(223, 351);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(19, 13);
            this.label20.TabIndex = 103;
            this.label20.Text = "-->";
            // 
            // relayBox
            // 
            this.relayBox.Controls.Add(this.set_failsafe);
            this.relayBox.Controls.Add(this.failsafe3);
            this.relayBox.Controls.Add(this.failsafe2);
            this.relayBox.Controls.Add(this.failsafe1);
            this.relayBox.Controls.Add(this.failsafe0);
            this.relayBox.Controls.Add(this.label34);
            this.relayBox.Controls.Add(this.label33);
            this.relayBox.Controls.Add(this.label32);
            this.relayBox.Controls.Add(this.label31);
            this.relayBox.Controls.Add(this.label29);
            this.relayBox.Location = new System.Drawing.Point(242, 547);
            this.relayBox.Name = "relayBox";
            this.relayBox.Size = new System.Drawing.Size(707, 73);
            this.relayBox.TabIndex = 107;
            this.relayBox.TabStop = false;
            this.relayBox.Text = "Relay Outputs";
            // 
            // set_failsafe
            // 
            this.set_failsafe.Location = new System.Drawing.Point(583, 11);
            this.set_failsafe.Name = "set_failsafe";
            this.set_failsafe.Size = new System.Drawing.Size(118, 56);
            this.set_failsafe.TabIndex = 56;
            this.set_failsafe.Text = "Set Failsafe Options";
            this.set_failsafe.UseVisualStyleBackColor = true;
            this.set_failsafe.Click += new System.EventHandler(this.set_failsafe_Click);
            // 
            // failsafe3
            // 
            this.failsafe3.AutoSize = true;
            this.failsafe3.Location = new System.Drawing.Point(302, 30);
            this.failsafe3.Name = "failsafe3";
            this.failsafe3.Size = new System.Drawing.Size(15, 14);
            this.failsafe3.TabIndex = 21;
            this.failsafe3.UseVisualStyleBackColor = true;
            // 
            // failsafe2
            // 
            this.failsafe2.AutoSize = true;
            this.failsafe2.Location = new System.Drawing.Point(241, 30);
            this.failsafe2.Name = "failsafe2";
            this.failsafe2.Size = new System.Drawing.Size(15, 14);
            this.failsafe2.TabIndex = 20;
            this.failsafe2.UseVisualStyleBackColor = true;
            // 
            // failsafe1
            // 
            this.failsafe1.AutoSize = true;
            this.failsafe1.Location = new System.Drawing.Point(180, 30);
            this.failsafe1.Name = "failsafe1";
            this.failsafe1.Size = new System.Drawing.Size(15, 14);
            this.failsafe1.TabIndex = 19;
            this.failsafe1.UseVisualStyleBackColor = true;
            // 
            // failsafe0
            // 
            this.failsafe0.AutoSize = true;
            this.failsafe0.Location = new System.Drawing.Point(119, 30);
            this.failsafe0.Name = "failsafe0";
            this.failsafe0.Size = new System.Drawing.Size(15, 14);
            this.failsafe0.TabIndex = 18;
            this.failsafe0.UseVisualStyleBackColor = true;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(291, 11);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(43, 13);
            this.label34.TabIndex = 7;
            this.label34.Text = "Relay 4";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(230, 11);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(43, 13);
            this.label33.TabIndex = 5;
            this.label33.Text = "Relay 3";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(169, 11);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(43, 13);
            this.label32.TabIndex = 4;
            this.label32.Text = "Relay 2";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(107, 11);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(43, 13);
            this.label31.TabIndex = 3;
            this.label31.Text = "Relay 1";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(9, 30);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(79, 13);
            this.label29.TabIndex = 1;
            this.label29.Text = "Failsafe Enable";
            // 
            // frmMultiIO_Module
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1049, 777);
            this.Controls.Add(this.relayBox);
            this.Controls.Add(this.btnrelay4low);
            this.Controls.Add(this.btnrelay4high);
            this.Controls.Add(this.btnrelay3low);
            this.Controls.Add(this.btnrelay3high);
            this.Controls.Add(this.btnrelay2low);
            this.Controls.Add(this.btnrelay2high);
            this.Controls.Add(this.btnrelay1low);
            this.Controls.Add(this.btnrelay1high);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.analogbox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.settingsBox);
            this.Controls.Add(this.mbconfiglist);
            this.Controls.Add(this.mbstatus);
            this.Controls.Add(this.mbconnect);
            this.Controls.Add(this.mbcomBox);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.mbmenustrip);
            this.Controls.Add(this.upgradeBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMultiIO_Module";
            this.Text = "Multi-IO Module";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMultiIO_Module_FormClosing);
            this.Shown += new System.EventHandler(this.frmMultiIO_Module_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mbmenustrip.ResumeLayout(false);
            this.mbmenustrip.PerformLayout();
            this.mbcomBox.ResumeLayout(false);
            this.mbcomBox.PerformLayout();
            this.mbstatus.ResumeLayout(false);
            this.mbstatus.PerformLayout();
            this.upgradeBox.ResumeLayout(false);
            this.upgradeBox.PerformLayout();
            this.settingsBox.ResumeLayout(false);
            this.settingsBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.analogbox.ResumeLayout(false);
            this.analogbox.PerformLayout();
            this.relayBox.ResumeLayout(false);
            this.relayBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
