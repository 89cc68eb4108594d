namespace SyreMex
{
    public partial class frmCounter : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_RemoteSwitch
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Product",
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
            "State Change Checkin",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
            "Channel 1 Mode",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
            "Channel 1 Output State",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
            "Channel 2 Mode",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
            "Channel 2 Output State",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
            "Relay Comm Failsafe",
            "Unknown"}, -1);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
            "Relay Mesg Failsafe",
            "Unknown"}, -1);
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            this.d2configlist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.reportlist = new System.Windows.Forms.ListView();
            this.reportaddr = new System.Windows.Forms.ColumnHeader();
            this.reportfield = new System.Windows.Forms.ColumnHeader();
            this.reportvalue = new System.Windows.Forms.ColumnHeader();
            this.d2connect = new System.Windows.Forms.Button();
            this.d2comSelect = new System.Windows.Forms.Label();
            this.radiogroupbox = new System.Windows.Forms.ComboBox();
            this.d2menustrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relayToggleTimeSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standaloneRemoteSwitchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enabledToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cryptoAP = new System.Windows.Forms.ToolStripMenuItem();
            this.stateChangeLatchSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeRadioFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroBothCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.d2openButton = new System.Windows.Forms.Button();
            this.d2forcecheckin = new System.Windows.Forms.Button();
            this.d2comBox = new System.Windows.Forms.GroupBox();
            this.offlineButton = new System.Windows.Forms.Button();
            this.d2comStatus = new System.Windows.Forms.TextBox();
            this.d2closeButton = new System.Windows.Forms.Button();
            this.d2refreshButton = new System.Windows.Forms.Button();
            this.d2comList = new System.Windows.Forms.ComboBox();
            this.reportedvaluesbox = new System.Windows.Forms.GroupBox();
            this.d2status = new System.Windows.Forms.StatusStrip();
            this.d2statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.setradiogroup = new System.Windows.Forms.Button();
            this.d2settingsbox = new System.Windows.Forms.GroupBox();
            this.setradiorange = new System.Windows.Forms.Button();
            this.radiorangebox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.setnodename = new System.Windows.Forms.Button();
            this.setstatechange = new System.Windows.Forms.Button();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.statechangebox = new System.Windows.Forms.ComboBox();
            this.lblnodename = new System.Windows.Forms.Label();
            this.lblstatechange = new System.Windows.Forms.Label();
            this.setmodbusidBtn = new System.Windows.Forms.Button();
            this.setcheckininterval = new System.Windows.Forms.Button();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.setradionetwork = new System.Windows.Forms.Button();
            this.radionetworkbox = new System.Windows.Forms.ComboBox();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.d2relaybox = new System.Windows.Forms.GroupBox();
            this.setfailsafetimer2 = new System.Windows.Forms.Button();
            this.failsafetimer2 = new System.Windows.Forms.ComboBox();
            this.lblrelayfailsafe2 = new System.Windows.Forms.Label();
            this.relay2setmode = new System.Windows.Forms.Button();
            this.relay1setmode = new System.Windows.Forms.Button();
            this.setfailsafetimer = new System.Windows.Forms.Button();
            this.failsafetimer = new System.Windows.Forms.ComboBox();
            this.lblrelayfailsafe = new System.Windows.Forms.Label();
            this.relay2mode = new System.Windows.Forms.ComboBox();
            this.relay1mode = new System.Windows.Forms.ComboBox();
            this.btnrelay2low = new System.Windows.Forms.Button();
            this.btnrelay2high = new System.Windows.Forms.Button();
            this.btnrelay1low = new System.Windows.Forms.Button();
            this.btnrelay1high = new System.Windows.Forms.Button();
            this.lblrelay2 = new System.Windows.Forms.Label();
            this.lblrelay1 = new System.Windows.Forms.Label();
            this.remoteSwitchConfig = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.clearRSDtables = new System.Windows.Forms.Button();
            this.loadRSD = new System.Windows.Forms.Button();
            this.saveRSD = new System.Windows.Forms.Button();
            this.updateChan2 = new System.Windows.Forms.Button();
            this.updateChan1 = new System.Windows.Forms.Button();
            this.btnWriteRemoteSwitch = new System.Windows.Forms.Button();
            this.btnReadRemoteSwitch = new System.Windows.Forms.Button();
            this.chan2rules = new SyreMex.DataGridViewEx();
            this.lblChan2 = new System.Windows.Forms.Label();
            this.lblChan1 = new System.Windows.Forms.Label();
            this.chan1rules = new SyreMex.DataGridViewEx();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openRSDFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveRSDFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioupdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.cryptoBox = new System.Windows.Forms.GroupBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.cryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoSet = new System.Windows.Forms.Button();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.cryptoOn = new System.Windows.Forms.CheckBox();
            this.d2menustrip.SuspendLayout();
            this.d2comBox.SuspendLayout();
            this.reportedvaluesbox.SuspendLayout();
            this.d2status.SuspendLayout();
            this.d2settingsbox.SuspendLayout();
            this.d2relaybox.SuspendLayout();
            this.remoteSwitchConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan2rules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan1rules)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.cryptoBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // d2configlist
            // 
            this.d2configlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Value});
            this.d2configlist.GridLines = true;
            this.d2configlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.d2configlist.HideSelection = false;
            listViewItem1.Tag = "";
            listViewItem2.Tag = "";
            listViewItem5.Tag = "";
            this.d2configlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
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
            listViewItem13,
            listViewItem14,
            listViewItem15,
            listViewItem16,
            listViewItem17,
            listViewItem18,
            listViewItem19,
            listViewItem20});
            this.d2configlist.Location = new System.Drawing.Point(12, 183);
            this.d2configlist.Name = "d2configlist";
            this.d2configlist.Size = new System.Drawing.Size(224, 348);
            this.d2configlist.TabIndex = 0;
            this.d2configlist.TabStop = false;
            this.d2configlist.UseCompatibleStateImageBehavior = false;
            this.d2configlist.View = System.Windows.Forms.View.Details;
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
            new System.Windows.Forms.ListViewItem(new string[] {
            "1001",
            "Channel 1 State",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1002-1003",
            "Counter1 (counts)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1004",
            "Avg. Freq1 (Hz x10)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1005",
            "Inst. Freq1 (Hz x10)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1006",
            "Channel 2 State",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1007-1008",
            "Counter2 (counts)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1009",
            "Avg. Freq2 (Hz x10)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1010",
            "Inst. Freq2 (Hz x10)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1011",
            "Counts/Minute1 (x10)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1012",
            "Counts/Minute2 (x10)",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "1013",
            "Last Shutdown Reason",
            "Unknown"}, -1),
            new System.Windows.Forms.ListViewItem(new string[] {
            "65532",
            "Battery Voltage (mV)",
            "Unknown"}, -1)});
            this.reportlist.Location = new System.Drawing.Point(6, 19);
            this.reportlist.Name = "reportlist";
            this.reportlist.Size = new System.Drawing.Size(274, 237);
            this.reportlist.TabIndex = 0;
            this.reportlist.TabStop = false;
            this.reportlist.UseCompatibleStateImageBehavior = false;
            this.reportlist.View = System.Windows.Forms.View.Details;
            // 
            // reportaddr
            // 
            this.reportaddr.Text = "Address";
            // 
            // reportfield
            // 
            this.reportfield.Text = "Description";
            this.reportfield.Width = 130;
            // 
            // reportvalue
            // 
            this.reportvalue.Text = "Value";
            this.reportvalue.Width = 80;
            // 
            // d2connect
            // 
            this.d2connect.Enabled = false;
            this.d2connect.Location = new System.Drawing.Point(12, 154);
            this.d2connect.Name = "d2connect";
            this.d2connect.Size = new System.Drawing.Size(224, 23);
            this.d2connect.TabIndex = 2;
            this.d2connect.Text = "Connect/Update";
            this.d2connect.UseVisualStyleBackColor = true;
            this.d2connect.Click += new System.EventHandler(this.d2connect_Click);
            // 
            // d2comSelect
            // 
            this.d2comSelect.AutoSize = true;
            this.d2comSelect.Location = new System.Drawing.Point(6, 16);
            this.d2comSelect.Name = "d2comSelect";
            this.d2comSelect.Size = new System.Drawing.Size(56, 13);
            this.d2comSelect.TabIndex = 1;
            this.d2comSelect.Text = "COM Port:";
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
            this.radiogroupbox.Location = new System.Drawing.Point(122, 79);
            this.radiogroupbox.MaxDropDownItems = 12;
            this.radiogroupbox.Name = "radiogroupbox";
            this.radiogroupbox.Size = new System.Drawing.Size(56, 21);
            this.radiogroupbox.TabIndex = 4;
            // 
            // d2menustrip
            // 
            this.d2menustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.status,
            this.settingsToolStripMenuItem,
            this.updatesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.d2menustrip.Location = new System.Drawing.Point(0, 0);
            this.d2menustrip.Name = "d2menustrip";
            this.d2menustrip.Size = new System.Drawing.Size(1070, 24);
            this.d2menustrip.TabIndex = 0;
            this.d2menustrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveSettingsToolStripMenuItem,
            this.loadSettingsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // saveSettingsToolStripMenuItem
            // 
            this.saveSettingsToolStripMenuItem.Name = "saveSettingsToolStripMenuItem";
            this.saveSettingsToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.saveSettingsToolStripMenuItem.Text = "Save Settings to File";
            this.saveSettingsToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToolStripMenuItem_Click);
            // 
            // loadSettingsToolStripMenuItem
            // 
            this.loadSettingsToolStripMenuItem.Name = "loadSettingsToolStripMenuItem";
            this.loadSettingsToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
            this.loadSettingsToolStripMenuItem.Text = "Load Settings from File";
            this.loadSettingsToolStripMenuItem.Click += new System.EventHandler(this.loadSettingsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Control;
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
            this.relayToggleTimeSettingToolStripMenuItem,
            this.standaloneRemoteSwitchToolStripMenuItem,
            this.cryptoAP,
            this.stateChangeLatchSettingsToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // relayToggleTimeSettingToolStripMenuItem
            // 
            this.relayToggleTimeSettingToolStripMenuItem.Name = "relayToggleTimeSettingToolStripMenuItem";
            this.relayToggleTimeSettingToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.relayToggleTimeSettingToolStripMenuItem.Text = "Relay Toggle Time Setting";
            this.relayToggleTimeSettingToolStripMenuItem.Visible = false;
            this.relayToggleTimeSettingToolStripMenuItem.Click += new System.EventHandler(this.relayToggleTimeSettingToolStripMenuItem_Click);
            // 
            // standaloneRemoteSwitchToolStripMenuItem
            // 
            this.standaloneRemoteSwitchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enabledToolStripMenuItem});
            this.standaloneRemoteSwitchToolStripMenuItem.Name = "standaloneRemoteSwitchToolStripMenuItem";
            this.standaloneRemoteSwitchToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.standaloneRemoteSwitchToolStripMenuItem.Text = "Standalone Remote Switch";
            // 
            // enabledToolStripMenuItem
            // 
            this.enabledToolStripMenuItem.Name = "enabledToolStripMenuItem";
            this.enabledToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.enabledToolStripMenuItem.Text = "Enabled";
            this.enabledToolStripMenuItem.Click += new System.EventHandler(this.enabledToolStripMenuItem_Click);
            // 
            // cryptoAP
            // 
            this.cryptoAP.CheckOnClick = true;
            this.cryptoAP.Name = "cryptoAP";
            this.cryptoAP.Size = new System.Drawing.Size(251, 22);
            this.cryptoAP.Text = "Set Encryption Key Unrecoverable";
            this.cryptoAP.Visible = false;
            this.cryptoAP.Click += new System.EventHandler(this.crypto_hidePWField);
            // 
            // stateChangeLatchSettingsToolStripMenuItem
            // 
            this.stateChangeLatchSettingsToolStripMenuItem.Name = "stateChangeLatchSettingsToolStripMenuItem";
            this.stateChangeLatchSettingsToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.stateChangeLatchSettingsToolStripMenuItem.Text = "State Change Latch Settings";
            this.stateChangeLatchSettingsToolStripMenuItem.Click += new System.EventHandler(this.stateChangeLatchSettingsToolStripMenuItem_Click);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upgradeMainboardFirmwareToolStripMenuItem,
            this.upgradeRadioFirmwareToolStripMenuItem});
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.updatesToolStripMenuItem.Text = "Updates";
            // 
            // upgradeMainboardFirmwareToolStripMenuItem
            // 
            this.upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            this.upgradeMainboardFirmwareToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            this.upgradeMainboardFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeMainboardFimrwareToolStripMenuItem_Click);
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
            this.debugTerminalToolStripMenuItem,
            this.zeroCountersToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // debugTerminalToolStripMenuItem
            // 
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            this.debugTerminalToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control;
            this.debugTerminalToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            // 
            // zeroCountersToolStripMenuItem
            // 
            this.zeroCountersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeroBothCountersToolStripMenuItem,
            this.zeroCounter1ToolStripMenuItem,
            this.zeroCounter2ToolStripMenuItem});
            this.zeroCountersToolStripMenuItem.Name = "zeroCountersToolStripMenuItem";
            this.zeroCountersToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.zeroCountersToolStripMenuItem.Text = "Zero Counters";
            // 
            // zeroBothCountersToolStripMenuItem
            // 
            this.zeroBothCountersToolStripMenuItem.Name = "zeroBothCountersToolStripMenuItem";
            this.zeroBothCountersToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.zeroBothCountersToolStripMenuItem.Text = "Zero Both Counters";
            this.zeroBothCountersToolStripMenuItem.Click += new System.EventHandler(this.zeroBothCountersToolStripMenuItem_Click);
            // 
            // zeroCounter1ToolStripMenuItem
            // 
            this.zeroCounter1ToolStripMenuItem.Name = "zeroCounter1ToolStripMenuItem";
            this.zeroCounter1ToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.zeroCounter1ToolStripMenuItem.Text = "Zero Counter 1";
            this.zeroCounter1ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter1ToolStripMenuItem_Click);
            // 
            // zeroCounter2ToolStripMenuItem
            // 
            this.zeroCounter2ToolStripMenuItem.Name = "zeroCounter2ToolStripMenuItem";
            this.zeroCounter2ToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.zeroCounter2ToolStripMenuItem.Text = "Zero Counter 2";
            this.zeroCounter2ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter2ToolStripMenuItem_Click);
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
            this.helpToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control;
            this.helpToolStripMenuItem1.Size = new System.Drawing.Size(191, 22);
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // d2openButton
            // 
            this.d2openButton.Location = new System.Drawing.Point(6, 66);
            this.d2openButton.Name = "d2openButton";
            this.d2openButton.Size = new System.Drawing.Size(67, 23);
            this.d2openButton.TabIndex = 1;
            this.d2openButton.Text = "Open";
            this.d2openButton.UseVisualStyleBackColor = true;
            this.d2openButton.Click += new System.EventHandler(this.d2openButton_Click);
            // 
            // d2forcecheckin
            // 
            this.d2forcecheckin.Enabled = false;
            this.d2forcecheckin.Location = new System.Drawing.Point(6, 261);
            this.d2forcecheckin.Name = "d2forcecheckin";
            this.d2forcecheckin.Size = new System.Drawing.Size(274, 23);
            this.d2forcecheckin.TabIndex = 0;
            this.d2forcecheckin.Text = "Update Reported Counter Values";
            this.d2forcecheckin.UseVisualStyleBackColor = true;
            this.d2forcecheckin.Click += new System.EventHandler(this.d2forcecheckin_Click);
            // 
            // d2comBox
            // 
            this.d2comBox.Controls.Add(this.offlineButton);
            this.d2comBox.Controls.Add(this.d2comStatus);
            this.d2comBox.Controls.Add(this.d2closeButton);
            this.d2comBox.Controls.Add(this.d2refreshButton);
            this.d2comBox.Controls.Add(this.d2comList);
            this.d2comBox.Controls.Add(this.d2comSelect);
            this.d2comBox.Controls.Add(this.d2openButton);
            this.d2comBox.Location = new System.Drawing.Point(12, 51);
            this.d2comBox.Name = "d2comBox";
            this.d2comBox.Size = new System.Drawing.Size(224, 97);
            this.d2comBox.TabIndex = 1;
            this.d2comBox.TabStop = false;
            // 
            // offlineButton
            // 
            this.offlineButton.Location = new System.Drawing.Point(151, 66);
            this.offlineButton.Name = "offlineButton";
            this.offlineButton.Size = new System.Drawing.Size(67, 23);
            this.offlineButton.TabIndex = 6;
            this.offlineButton.Text = "Offline";
            this.offlineButton.UseVisualStyleBackColor = true;
            this.offlineButton.Click += new System.EventHandler(this.offlineButton_Click);
            // 
            // d2comStatus
            // 
            this.d2comStatus.Location = new System.Drawing.Point(6, 40);
            this.d2comStatus.Name = "d2comStatus";
            this.d2comStatus.ReadOnly = true;
            this.d2comStatus.Size = new System.Drawing.Size(212, 20);
            this.d2comStatus.TabIndex = 5;
            this.d2comStatus.TabStop = false;
            this.d2comStatus.Text = "No COM Port Open";
            this.d2comStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // d2closeButton
            // 
            this.d2closeButton.Enabled = false;
            this.d2closeButton.Location = new System.Drawing.Point(78, 66);
            this.d2closeButton.Name = "d2closeButton";
            this.d2closeButton.Size = new System.Drawing.Size(67, 23);
            this.d2closeButton.TabIndex = 2;
            this.d2closeButton.Text = "Close";
            this.d2closeButton.UseVisualStyleBackColor = true;
            this.d2closeButton.Click += new System.EventHandler(this.d2closeButton_Click);
            // 
            // d2refreshButton
            // 
            this.d2refreshButton.Location = new System.Drawing.Point(166, 11);
            this.d2refreshButton.Name = "d2refreshButton";
            this.d2refreshButton.Size = new System.Drawing.Size(52, 23);
            this.d2refreshButton.TabIndex = 3;
            this.d2refreshButton.Text = "Refresh";
            this.d2refreshButton.UseVisualStyleBackColor = true;
            this.d2refreshButton.Click += new System.EventHandler(this.d2refreshButton_Click);
            // 
            // d2comList
            // 
            this.d2comList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.d2comList.FormattingEnabled = true;
            this.d2comList.Location = new System.Drawing.Point(68, 13);
            this.d2comList.Name = "d2comList";
            this.d2comList.Size = new System.Drawing.Size(92, 21);
            this.d2comList.TabIndex = 0;
            // 
            // reportedvaluesbox
            // 
            this.reportedvaluesbox.Controls.Add(this.d2forcecheckin);
            this.reportedvaluesbox.Controls.Add(this.reportlist);
            this.reportedvaluesbox.Location = new System.Drawing.Point(245, 51);
            this.reportedvaluesbox.Name = "reportedvaluesbox";
            this.reportedvaluesbox.Size = new System.Drawing.Size(286, 293);
            this.reportedvaluesbox.TabIndex = 4;
            this.reportedvaluesbox.TabStop = false;
            this.reportedvaluesbox.Text = "Reported Counter Values";
            // 
            // d2status
            // 
            this.d2status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.d2statuslabel});
            this.d2status.Location = new System.Drawing.Point(0, 791);
            this.d2status.Name = "d2status";
            this.d2status.Size = new System.Drawing.Size(1070, 22);
            this.d2status.TabIndex = 22;
            this.d2status.Text = "statusStrip1";
            // 
            // d2statuslabel
            // 
            this.d2statuslabel.Name = "d2statuslabel";
            this.d2statuslabel.Size = new System.Drawing.Size(88, 17);
            this.d2statuslabel.Text = "Not Connected";
            this.d2statuslabel.TextChanged += new System.EventHandler(this.d2statuslabel_TextChanged);
            // 
            // setradiogroup
            // 
            this.setradiogroup.Location = new System.Drawing.Point(181, 78);
            this.setradiogroup.Name = "setradiogroup";
            this.setradiogroup.Size = new System.Drawing.Size(41, 20);
            this.setradiogroup.TabIndex = 5;
            this.setradiogroup.Text = "Set";
            this.setradiogroup.UseVisualStyleBackColor = true;
            this.setradiogroup.Click += new System.EventHandler(this.setradiogroup_Click);
            // 
            // d2settingsbox
            // 
            this.d2settingsbox.Controls.Add(this.setradiorange);
            this.d2settingsbox.Controls.Add(this.radiorangebox);
            this.d2settingsbox.Controls.Add(this.label1);
            this.d2settingsbox.Controls.Add(this.setnodename);
            this.d2settingsbox.Controls.Add(this.setstatechange);
            this.d2settingsbox.Controls.Add(this.nodenamebox);
            this.d2settingsbox.Controls.Add(this.statechangebox);
            this.d2settingsbox.Controls.Add(this.lblnodename);
            this.d2settingsbox.Controls.Add(this.lblstatechange);
            this.d2settingsbox.Controls.Add(this.setmodbusidBtn);
            this.d2settingsbox.Controls.Add(this.setcheckininterval);
            this.d2settingsbox.Controls.Add(this.modbusidbox);
            this.d2settingsbox.Controls.Add(this.checkinbox);
            this.d2settingsbox.Controls.Add(this.lblmodbusid);
            this.d2settingsbox.Controls.Add(this.lblcheckin);
            this.d2settingsbox.Controls.Add(this.setradionetwork);
            this.d2settingsbox.Controls.Add(this.radionetworkbox);
            this.d2settingsbox.Controls.Add(this.lblradionetwork);
            this.d2settingsbox.Controls.Add(this.radiogroupbox);
            this.d2settingsbox.Controls.Add(this.setradiogroup);
            this.d2settingsbox.Controls.Add(this.lblradiogroup);
            this.d2settingsbox.Location = new System.Drawing.Point(12, 537);
            this.d2settingsbox.Name = "d2settingsbox";
            this.d2settingsbox.Size = new System.Drawing.Size(228, 170);
            this.d2settingsbox.TabIndex = 3;
            this.d2settingsbox.TabStop = false;
            this.d2settingsbox.Text = "Settings";
            // 
            // setradiorange
            // 
            this.setradiorange.Location = new System.Drawing.Point(181, 12);
            this.setradiorange.Name = "setradiorange";
            this.setradiorange.Size = new System.Drawing.Size(41, 20);
            this.setradiorange.TabIndex = 56;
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
            this.radiorangebox.Location = new System.Drawing.Point(77, 13);
            this.radiorangebox.Name = "radiorangebox";
            this.radiorangebox.Size = new System.Drawing.Size(101, 21);
            this.radiorangebox.TabIndex = 55;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 54;
            this.label1.Text = "Radio Range";
            // 
            // setnodename
            // 
            this.setnodename.Location = new System.Drawing.Point(181, 34);
            this.setnodename.Name = "setnodename";
            this.setnodename.Size = new System.Drawing.Size(41, 20);
            this.setnodename.TabIndex = 52;
            this.setnodename.Text = "Set";
            this.setnodename.UseVisualStyleBackColor = true;
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            // 
            // setstatechange
            // 
            this.setstatechange.Location = new System.Drawing.Point(181, 144);
            this.setstatechange.Name = "setstatechange";
            this.setstatechange.Size = new System.Drawing.Size(41, 20);
            this.setstatechange.TabIndex = 47;
            this.setstatechange.Text = "Set";
            this.setstatechange.UseVisualStyleBackColor = true;
            this.setstatechange.Click += new System.EventHandler(this.setstatechange_Click);
            // 
            // nodenamebox
            // 
            this.nodenamebox.Location = new System.Drawing.Point(77, 35);
            this.nodenamebox.MaxLength = 10;
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Size = new System.Drawing.Size(101, 20);
            this.nodenamebox.TabIndex = 51;
            this.nodenamebox.TextChanged += new System.EventHandler(this.nodenamebox_TextChanged);
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            // 
            // statechangebox
            // 
            this.statechangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statechangebox.FormattingEnabled = true;
            this.statechangebox.ItemHeight = 13;
            this.statechangebox.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.statechangebox.Location = new System.Drawing.Point(122, 143);
            this.statechangebox.Name = "statechangebox";
            this.statechangebox.Size = new System.Drawing.Size(56, 21);
            this.statechangebox.TabIndex = 46;
            // 
            // lblnodename
            // 
            this.lblnodename.AutoSize = true;
            this.lblnodename.Location = new System.Drawing.Point(6, 38);
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Size = new System.Drawing.Size(64, 13);
            this.lblnodename.TabIndex = 50;
            this.lblnodename.Text = "Node Name";
            // 
            // lblstatechange
            // 
            this.lblstatechange.AutoSize = true;
            this.lblstatechange.Location = new System.Drawing.Point(6, 148);
            this.lblstatechange.Name = "lblstatechange";
            this.lblstatechange.Size = new System.Drawing.Size(114, 13);
            this.lblstatechange.TabIndex = 48;
            this.lblstatechange.Text = "State Change Checkin";
            // 
            // setmodbusidBtn
            // 
            this.setmodbusidBtn.Location = new System.Drawing.Point(181, 100);
            this.setmodbusidBtn.Name = "setmodbusidBtn";
            this.setmodbusidBtn.Size = new System.Drawing.Size(41, 20);
            this.setmodbusidBtn.TabIndex = 7;
            this.setmodbusidBtn.Text = "Set";
            this.setmodbusidBtn.UseVisualStyleBackColor = true;
            this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusidBtn_Click);
            // 
            // setcheckininterval
            // 
            this.setcheckininterval.Location = new System.Drawing.Point(181, 122);
            this.setcheckininterval.Name = "setcheckininterval";
            this.setcheckininterval.Size = new System.Drawing.Size(41, 20);
            this.setcheckininterval.TabIndex = 9;
            this.setcheckininterval.Text = "Set";
            this.setcheckininterval.UseVisualStyleBackColor = true;
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckin_Click);
            // 
            // modbusidbox
            // 
            this.modbusidbox.Location = new System.Drawing.Point(122, 101);
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Size = new System.Drawing.Size(56, 20);
            this.modbusidbox.TabIndex = 6;
            // 
            // checkinbox
            // 
            this.checkinbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkinbox.FormattingEnabled = true;
            this.checkinbox.ItemHeight = 13;
            this.checkinbox.Items.AddRange(new object[] {
            "1 minute",
            "5 seconds",
            "15 seconds"});
            this.checkinbox.Location = new System.Drawing.Point(99, 121);
            this.checkinbox.MaxDropDownItems = 12;
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Size = new System.Drawing.Size(79, 21);
            this.checkinbox.TabIndex = 8;
            // 
            // lblmodbusid
            // 
            this.lblmodbusid.AutoSize = true;
            this.lblmodbusid.Location = new System.Drawing.Point(6, 104);
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Size = new System.Drawing.Size(59, 13);
            this.lblmodbusid.TabIndex = 45;
            this.lblmodbusid.Text = "Modbus ID";
            // 
            // lblcheckin
            // 
            this.lblcheckin.AutoSize = true;
            this.lblcheckin.Location = new System.Drawing.Point(6, 126);
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Size = new System.Drawing.Size(84, 13);
            this.lblcheckin.TabIndex = 36;
            this.lblcheckin.Text = "Checkin Interval";
            // 
            // setradionetwork
            // 
            this.setradionetwork.Location = new System.Drawing.Point(181, 56);
            this.setradionetwork.Name = "setradionetwork";
            this.setradionetwork.Size = new System.Drawing.Size(41, 20);
            this.setradionetwork.TabIndex = 3;
            this.setradionetwork.Text = "Set";
            this.setradionetwork.UseVisualStyleBackColor = true;
            this.setradionetwork.Click += new System.EventHandler(this.setradionetwork_Click);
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
            this.radionetworkbox.Location = new System.Drawing.Point(122, 57);
            this.radionetworkbox.Name = "radionetworkbox";
            this.radionetworkbox.Size = new System.Drawing.Size(56, 21);
            this.radionetworkbox.TabIndex = 2;
            // 
            // lblradionetwork
            // 
            this.lblradionetwork.AutoSize = true;
            this.lblradionetwork.Location = new System.Drawing.Point(6, 60);
            this.lblradionetwork.Name = "lblradionetwork";
            this.lblradionetwork.Size = new System.Drawing.Size(78, 13);
            this.lblradionetwork.TabIndex = 29;
            this.lblradionetwork.Text = "Radio Network";
            // 
            // lblradiogroup
            // 
            this.lblradiogroup.AutoSize = true;
            this.lblradiogroup.Location = new System.Drawing.Point(6, 82);
            this.lblradiogroup.Name = "lblradiogroup";
            this.lblradiogroup.Size = new System.Drawing.Size(110, 13);
            this.lblradiogroup.TabIndex = 0;
            this.lblradiogroup.Text = "Radio Network Group";
            // 
            // d2relaybox
            // 
            this.d2relaybox.Controls.Add(this.setfailsafetimer2);
            this.d2relaybox.Controls.Add(this.failsafetimer2);
            this.d2relaybox.Controls.Add(this.lblrelayfailsafe2);
            this.d2relaybox.Controls.Add(this.relay2setmode);
            this.d2relaybox.Controls.Add(this.relay1setmode);
            this.d2relaybox.Controls.Add(this.setfailsafetimer);
            this.d2relaybox.Controls.Add(this.failsafetimer);
            this.d2relaybox.Controls.Add(this.lblrelayfailsafe);
            this.d2relaybox.Controls.Add(this.relay2mode);
            this.d2relaybox.Controls.Add(this.relay1mode);
            this.d2relaybox.Controls.Add(this.btnrelay2low);
            this.d2relaybox.Controls.Add(this.btnrelay2high);
            this.d2relaybox.Controls.Add(this.btnrelay1low);
            this.d2relaybox.Controls.Add(this.btnrelay1high);
            this.d2relaybox.Controls.Add(this.lblrelay2);
            this.d2relaybox.Controls.Add(this.lblrelay1);
            this.d2relaybox.Location = new System.Drawing.Point(245, 341);
            this.d2relaybox.Name = "d2relaybox";
            this.d2relaybox.Size = new System.Drawing.Size(286, 161);
            this.d2relaybox.TabIndex = 5;
            this.d2relaybox.TabStop = false;
            this.d2relaybox.Text = "Relay Settings";
            // 
            // setfailsafetimer2
            // 
            this.setfailsafetimer2.Location = new System.Drawing.Point(234, 34);
            this.setfailsafetimer2.Name = "setfailsafetimer2";
            this.setfailsafetimer2.Size = new System.Drawing.Size(46, 20);
            this.setfailsafetimer2.TabIndex = 42;
            this.setfailsafetimer2.Text = "Set";
            this.setfailsafetimer2.UseVisualStyleBackColor = true;
            this.setfailsafetimer2.Click += new System.EventHandler(this.setfailsafetimer2_Click);
            // 
            // failsafetimer2
            // 
            this.failsafetimer2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.failsafetimer2.FormattingEnabled = true;
            this.failsafetimer2.Items.AddRange(new object[] {
            "Disabled",
            "15",
            "30",
            "60",
            "90",
            "120",
            "150",
            "180",
            "240"});
            this.failsafetimer2.Location = new System.Drawing.Point(165, 35);
            this.failsafetimer2.MaxDropDownItems = 12;
            this.failsafetimer2.Name = "failsafetimer2";
            this.failsafetimer2.Size = new System.Drawing.Size(68, 21);
            this.failsafetimer2.TabIndex = 41;
            // 
            // lblrelayfailsafe2
            // 
            this.lblrelayfailsafe2.AutoSize = true;
            this.lblrelayfailsafe2.Location = new System.Drawing.Point(6, 38);
            this.lblrelayfailsafe2.Name = "lblrelayfailsafe2";
            this.lblrelayfailsafe2.Size = new System.Drawing.Size(150, 13);
            this.lblrelayfailsafe2.TabIndex = 43;
            this.lblrelayfailsafe2.Text = "Relay Msg Failsafe Timer (min)";
            // 
            // relay2setmode
            // 
            this.relay2setmode.Location = new System.Drawing.Point(90, 133);
            this.relay2setmode.Name = "relay2setmode";
            this.relay2setmode.Size = new System.Drawing.Size(86, 20);
            this.relay2setmode.TabIndex = 7;
            this.relay2setmode.Text = "Set Mode";
            this.relay2setmode.UseVisualStyleBackColor = true;
            this.relay2setmode.Click += new System.EventHandler(this.relay2setmode_Click);
            // 
            // relay1setmode
            // 
            this.relay1setmode.Location = new System.Drawing.Point(90, 84);
            this.relay1setmode.Name = "relay1setmode";
            this.relay1setmode.Size = new System.Drawing.Size(86, 20);
            this.relay1setmode.TabIndex = 3;
            this.relay1setmode.Text = "Set Mode";
            this.relay1setmode.UseVisualStyleBackColor = true;
            this.relay1setmode.Click += new System.EventHandler(this.relay1setmode_Click);
            // 
            // setfailsafetimer
            // 
            this.setfailsafetimer.Location = new System.Drawing.Point(234, 12);
            this.setfailsafetimer.Name = "setfailsafetimer";
            this.setfailsafetimer.Size = new System.Drawing.Size(46, 20);
            this.setfailsafetimer.TabIndex = 1;
            this.setfailsafetimer.Text = "Set";
            this.setfailsafetimer.UseVisualStyleBackColor = true;
            this.setfailsafetimer.Click += new System.EventHandler(this.setfailsafetimer_Click);
            // 
            // failsafetimer
            // 
            this.failsafetimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.failsafetimer.FormattingEnabled = true;
            this.failsafetimer.Items.AddRange(new object[] {
            "Disabled",
            "15",
            "30",
            "60",
            "90",
            "120",
            "150",
            "180",
            "240"});
            this.failsafetimer.Location = new System.Drawing.Point(165, 13);
            this.failsafetimer.MaxDropDownItems = 12;
            this.failsafetimer.Name = "failsafetimer";
            this.failsafetimer.Size = new System.Drawing.Size(68, 21);
            this.failsafetimer.TabIndex = 0;
            // 
            // lblrelayfailsafe
            // 
            this.lblrelayfailsafe.AutoSize = true;
            this.lblrelayfailsafe.Location = new System.Drawing.Point(6, 16);
            this.lblrelayfailsafe.Name = "lblrelayfailsafe";
            this.lblrelayfailsafe.Size = new System.Drawing.Size(159, 13);
            this.lblrelayfailsafe.TabIndex = 40;
            this.lblrelayfailsafe.Text = "Relay Comm Failsafe Timer (min)";
            // 
            // relay2mode
            // 
            this.relay2mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.relay2mode.FormattingEnabled = true;
            this.relay2mode.Items.AddRange(new object[] {
            "Output",
            "Input"});
            this.relay2mode.Location = new System.Drawing.Point(90, 112);
            this.relay2mode.Name = "relay2mode";
            this.relay2mode.Size = new System.Drawing.Size(86, 21);
            this.relay2mode.TabIndex = 6;
            // 
            // relay1mode
            // 
            this.relay1mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.relay1mode.FormattingEnabled = true;
            this.relay1mode.Items.AddRange(new object[] {
            "Output",
            "Input"});
            this.relay1mode.Location = new System.Drawing.Point(90, 63);
            this.relay1mode.Name = "relay1mode";
            this.relay1mode.Size = new System.Drawing.Size(86, 21);
            this.relay1mode.TabIndex = 2;
            // 
            // btnrelay2low
            // 
            this.btnrelay2low.Location = new System.Drawing.Point(182, 132);
            this.btnrelay2low.Name = "btnrelay2low";
            this.btnrelay2low.Size = new System.Drawing.Size(91, 23);
            this.btnrelay2low.TabIndex = 9;
            this.btnrelay2low.Text = "DE-ENERGIZED";
            this.btnrelay2low.UseVisualStyleBackColor = true;
            this.btnrelay2low.Click += new System.EventHandler(this.btnrelay2low_Click);
            // 
            // btnrelay2high
            // 
            this.btnrelay2high.Location = new System.Drawing.Point(182, 110);
            this.btnrelay2high.Name = "btnrelay2high";
            this.btnrelay2high.Size = new System.Drawing.Size(91, 23);
            this.btnrelay2high.TabIndex = 8;
            this.btnrelay2high.Text = "ENERGIZE";
            this.btnrelay2high.UseVisualStyleBackColor = true;
            this.btnrelay2high.Click += new System.EventHandler(this.btnrelay2high_Click);
            // 
            // btnrelay1low
            // 
            this.btnrelay1low.Location = new System.Drawing.Point(182, 84);
            this.btnrelay1low.Name = "btnrelay1low";
            this.btnrelay1low.Size = new System.Drawing.Size(91, 23);
            this.btnrelay1low.TabIndex = 5;
            this.btnrelay1low.Text = "DE-ENERGIZE";
            this.btnrelay1low.UseVisualStyleBackColor = true;
            this.btnrelay1low.Click += new System.EventHandler(this.btnrelay1low_Click);
            // 
            // btnrelay1high
            // 
            this.btnrelay1high.Location = new System.Drawing.Point(182, 62);
            this.btnrelay1high.Name = "btnrelay1high";
            this.btnrelay1high.Size = new System.Drawing.Size(91, 23);
            this.btnrelay1high.TabIndex = 4;
            this.btnrelay1high.Text = "ENERGIZE";
            this.btnrelay1high.UseVisualStyleBackColor = true;
            this.btnrelay1high.Click += new System.EventHandler(this.btnrelay1high_Click);
            // 
            // lblrelay2
            // 
            this.lblrelay2.AutoSize = true;
            this.lblrelay2.Location = new System.Drawing.Point(6, 115);
            this.lblrelay2.Name = "lblrelay2";
            this.lblrelay2.Size = new System.Drawing.Size(85, 13);
            this.lblrelay2.TabIndex = 36;
            this.lblrelay2.Text = "Channel 2 Mode";
            // 
            // lblrelay1
            // 
            this.lblrelay1.AutoSize = true;
            this.lblrelay1.Location = new System.Drawing.Point(6, 67);
            this.lblrelay1.Name = "lblrelay1";
            this.lblrelay1.Size = new System.Drawing.Size(85, 13);
            this.lblrelay1.TabIndex = 35;
            this.lblrelay1.Text = "Channel 1 Mode";
            // 
            // remoteSwitchConfig
            // 
            this.remoteSwitchConfig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.remoteSwitchConfig.Controls.Add(this.label3);
            this.remoteSwitchConfig.Controls.Add(this.groupBox1);
            this.remoteSwitchConfig.Controls.Add(this.label2);
            this.remoteSwitchConfig.Controls.Add(this.clearRSDtables);
            this.remoteSwitchConfig.Controls.Add(this.loadRSD);
            this.remoteSwitchConfig.Controls.Add(this.saveRSD);
            this.remoteSwitchConfig.Controls.Add(this.updateChan2);
            this.remoteSwitchConfig.Controls.Add(this.updateChan1);
            this.remoteSwitchConfig.Controls.Add(this.btnWriteRemoteSwitch);
            this.remoteSwitchConfig.Controls.Add(this.btnReadRemoteSwitch);
            this.remoteSwitchConfig.Controls.Add(this.chan2rules);
            this.remoteSwitchConfig.Controls.Add(this.lblChan2);
            this.remoteSwitchConfig.Controls.Add(this.lblChan1);
            this.remoteSwitchConfig.Controls.Add(this.chan1rules);
            this.remoteSwitchConfig.Location = new System.Drawing.Point(245, 51);
            this.remoteSwitchConfig.Name = "remoteSwitchConfig";
            this.remoteSwitchConfig.Size = new System.Drawing.Size(809, 600);
            this.remoteSwitchConfig.TabIndex = 23;
            this.remoteSwitchConfig.TabStop = false;
            this.remoteSwitchConfig.Text = "Relay Channel Control";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 549);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(353, 13);
            this.label3.TabIndex = 17;
            this.label3.Text = "Relay will de-energize when one or more of the conditions above are true.";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Location = new System.Drawing.Point(2, 282);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(805, 10);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 266);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(353, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Relay will de-energize when one or more of the conditions above are true.";
            // 
            // clearRSDtables
            // 
            this.clearRSDtables.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearRSDtables.Location = new System.Drawing.Point(717, 569);
            this.clearRSDtables.Name = "clearRSDtables";
            this.clearRSDtables.Size = new System.Drawing.Size(86, 23);
            this.clearRSDtables.TabIndex = 12;
            this.clearRSDtables.Text = "Clear Tables";
            this.clearRSDtables.UseVisualStyleBackColor = true;
            this.clearRSDtables.Click += new System.EventHandler(this.clearRSDtables_Click);
            // 
            // loadRSD
            // 
            this.loadRSD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.loadRSD.Location = new System.Drawing.Point(625, 569);
            this.loadRSD.Name = "loadRSD";
            this.loadRSD.Size = new System.Drawing.Size(86, 23);
            this.loadRSD.TabIndex = 11;
            this.loadRSD.Text = "Load from File";
            this.loadRSD.UseVisualStyleBackColor = true;
            this.loadRSD.Click += new System.EventHandler(this.loadRSD_Click);
            // 
            // saveRSD
            // 
            this.saveRSD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveRSD.Location = new System.Drawing.Point(533, 569);
            this.saveRSD.Name = "saveRSD";
            this.saveRSD.Size = new System.Drawing.Size(86, 23);
            this.saveRSD.TabIndex = 10;
            this.saveRSD.Text = "Save to File";
            this.saveRSD.UseVisualStyleBackColor = true;
            this.saveRSD.Click += new System.EventHandler(this.saveRSD_Click);
            // 
            // updateChan2
            // 
            this.updateChan2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.updateChan2.Location = new System.Drawing.Point(603, 296);
            this.updateChan2.Name = "updateChan2";
            this.updateChan2.Size = new System.Drawing.Size(201, 23);
            this.updateChan2.TabIndex = 7;
            this.updateChan2.Text = "Refresh";
            this.updateChan2.UseVisualStyleBackColor = true;
            this.updateChan2.Click += new System.EventHandler(this.btnReadRemoteSwitch_Click);
            // 
            // updateChan1
            // 
            this.updateChan1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.updateChan1.Location = new System.Drawing.Point(603, 13);
            this.updateChan1.Name = "updateChan1";
            this.updateChan1.Size = new System.Drawing.Size(201, 23);
            this.updateChan1.TabIndex = 6;
            this.updateChan1.Text = "Refresh";
            this.updateChan1.UseVisualStyleBackColor = true;
            this.updateChan1.Click += new System.EventHandler(this.btnReadRemoteSwitch_Click);
            // 
            // btnWriteRemoteSwitch
            // 
            this.btnWriteRemoteSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnWriteRemoteSwitch.Location = new System.Drawing.Point(187, 569);
            this.btnWriteRemoteSwitch.Name = "btnWriteRemoteSwitch";
            this.btnWriteRemoteSwitch.Size = new System.Drawing.Size(175, 23);
            this.btnWriteRemoteSwitch.TabIndex = 5;
            this.btnWriteRemoteSwitch.Text = "Write Remote Switch Settings";
            this.btnWriteRemoteSwitch.UseVisualStyleBackColor = true;
            this.btnWriteRemoteSwitch.Click += new System.EventHandler(this.btnWriteRemoteSwitch_Click);
            // 
            // btnReadRemoteSwitch
            // 
            this.btnReadRemoteSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReadRemoteSwitch.Location = new System.Drawing.Point(6, 569);
            this.btnReadRemoteSwitch.Name = "btnReadRemoteSwitch";
            this.btnReadRemoteSwitch.Size = new System.Drawing.Size(175, 23);
            this.btnReadRemoteSwitch.TabIndex = 4;
            this.btnReadRemoteSwitch.Text = "Read Remote Switch Settings";
            this.btnReadRemoteSwitch.UseVisualStyleBackColor = true;
            this.btnReadRemoteSwitch.Click += new System.EventHandler(this.btnReadRemoteSwitch_Click);
            // 
            // chan2rules
            // 
            this.chan2rules.AllowUserToAddRows = false;
            this.chan2rules.AllowUserToDeleteRows = false;
            this.chan2rules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chan2rules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.chan2rules.BackgroundColor = System.Drawing.SystemColors.Control;
            this.chan2rules.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.chan2rules.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.chan2rules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.chan2rules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewComboBoxColumn1,
            this.dataGridViewComboBoxColumn2,
            this.dataGridViewComboBoxColumn3,
            this.Column14,
            this.Column15,
            this.dataGridViewComboBoxColumn4,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.Column10,
            this.Column11});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.chan2rules.DefaultCellStyle = dataGridViewCellStyle2;
            this.chan2rules.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.chan2rules.Location = new System.Drawing.Point(6, 320);
            this.chan2rules.Name = "chan2rules";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.chan2rules.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.chan2rules.RowHeadersWidth = 46;
            this.chan2rules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.chan2rules.Size = new System.Drawing.Size(798, 225);
            this.chan2rules.TabIndex = 3;
            this.chan2rules.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagrid_CellValueChanged);
            this.chan2rules.CurrentCellDirtyStateChanged += new System.EventHandler(this.datagrid_CurrentCellDirtyStateChanged);
            this.chan2rules.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.datagrid_DataError);
            this.chan2rules.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datagrid_EditingControlShowing);
            this.chan2rules.Resize += new System.EventHandler(this.chan2rules_Resize);
            // 
            // lblChan2
            // 
            this.lblChan2.AutoSize = true;
            this.lblChan2.Location = new System.Drawing.Point(6, 304);
            this.lblChan2.Name = "lblChan2";
            this.lblChan2.Size = new System.Drawing.Size(85, 13);
            this.lblChan2.TabIndex = 2;
            this.lblChan2.Text = "Relay Channel 2";
            // 
            // lblChan1
            // 
            this.lblChan1.AutoSize = true;
            this.lblChan1.Location = new System.Drawing.Point(3, 21);
            this.lblChan1.Name = "lblChan1";
            this.lblChan1.Size = new System.Drawing.Size(85, 13);
            this.lblChan1.TabIndex = 1;
            this.lblChan1.Text = "Relay Channel 1";
            // 
            // chan1rules
            // 
            this.chan1rules.AllowUserToAddRows = false;
            this.chan1rules.AllowUserToDeleteRows = false;
            this.chan1rules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chan1rules.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.chan1rules.BackgroundColor = System.Drawing.SystemColors.Control;
            this.chan1rules.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.chan1rules.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.chan1rules.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.chan1rules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column12,
            this.Column13,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.chan1rules.DefaultCellStyle = dataGridViewCellStyle5;
            this.chan1rules.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.chan1rules.Location = new System.Drawing.Point(6, 37);
            this.chan1rules.Name = "chan1rules";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.chan1rules.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.chan1rules.RowHeadersWidth = 46;
            this.chan1rules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.chan1rules.Size = new System.Drawing.Size(798, 225);
            this.chan1rules.TabIndex = 0;
            this.chan1rules.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.datagrid_CellValueChanged);
            this.chan1rules.CurrentCellDirtyStateChanged += new System.EventHandler(this.datagrid_CurrentCellDirtyStateChanged);
            this.chan1rules.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.datagrid_DataError);
            this.chan1rules.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.datagrid_EditingControlShowing);
            this.chan1rules.Resize += new System.EventHandler(this.chan1rules_Resize);
            // 
            // Column1
            // 
            this.Column1.FillWeight = 75F;
            this.Column1.HeaderText = "Modbus ID";
            this.Column1.Name = "Column1";
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Node Type";
            this.Column2.Items.AddRange(new object[] {
            "None",
            "Sentinel Digital",
            "Sentinel Analog",
            "Sentinel HART",
            "A2 Analog",
            "A2 HART",
            "Counter Stick",
            "RSD Stick",
            "Custom"});
            this.Column2.Name = "Column2";
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Register Address";
            this.Column3.Items.AddRange(new object[] {
            "0"});
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Register Type";
            this.Column4.Items.AddRange(new object[] {
            "BOOLEAN",
            "16bit UINT",
            "16bit INT",
            "32bit UINT",
            "32bit INT",
            "32bit FLOAT"});
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column12
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Column12.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column12.HeaderText = "Energize Relay when...";
            this.Column12.Items.AddRange(new object[] {
            "Less than",
            "Greater than"});
            this.Column12.Name = "Column12";
            // 
            // Column13
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Column13.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column13.HeaderText = "Value";
            this.Column13.Name = "Column13";
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.Column5.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column5.HeaderText = "De-energize Relay when...";
            this.Column5.Items.AddRange(new object[] {
            "Less than",
            "Greater than"});
            this.Column5.Name = "Column5";
            this.Column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column6
            // 
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.Column6.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column6.HeaderText = "Value";
            this.Column6.Name = "Column6";
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column7.HeaderText = "Register Value";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column8.FillWeight = 80F;
            this.Column8.HeaderText = "Battery (mV)";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column9
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle13;
            this.Column9.FillWeight = 80F;
            this.Column9.HeaderText = "RSSI (dBm)";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 75F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Modbus ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Node Type";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "None",
            "Sentinel Digital",
            "Sentinel Analog",
            "Sentinel HART",
            "A2 Analog",
            "A2 HART",
            "Counter Stick",
            "RSD Stick",
            "Custom"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.HeaderText = "Register Address";
            this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "0"});
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.HeaderText = "Register Type";
            this.dataGridViewComboBoxColumn3.Items.AddRange(new object[] {
            "BOOLEAN",
            "16bit UINT",
            "16bit INT",
            "32bit UINT",
            "32bit INT",
            "32bit FLOAT"});
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Column14
            // 
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Column14.DefaultCellStyle = dataGridViewCellStyle14;
            this.Column14.HeaderText = "Energize Relay when...";
            this.Column14.Items.AddRange(new object[] {
            "Less than",
            "Greater than"});
            this.Column14.Name = "Column14";
            // 
            // Column15
            // 
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Column15.DefaultCellStyle = dataGridViewCellStyle15;
            this.Column15.HeaderText = "Value";
            this.Column15.Name = "Column15";
            this.Column15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewComboBoxColumn4
            // 
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGridViewComboBoxColumn4.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewComboBoxColumn4.HeaderText = "De-energize Relay when...";
            this.dataGridViewComboBoxColumn4.Items.AddRange(new object[] {
            "Less than",
            "Greater than"});
            this.dataGridViewComboBoxColumn4.Name = "dataGridViewComboBoxColumn4";
            this.dataGridViewComboBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn3.HeaderText = "Register Value";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column10
            // 
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column10.DefaultCellStyle = dataGridViewCellStyle19;
            this.Column10.FillWeight = 80F;
            this.Column10.HeaderText = "Battery (mV)";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column11
            // 
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column11.DefaultCellStyle = dataGridViewCellStyle20;
            this.Column11.FillWeight = 80F;
            this.Column11.HeaderText = "RSSI (dBm)";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateAvailable,
            this.radioupdateAvailable,
            this.radioWarning});
            this.menuStrip1.Location = new System.Drawing.Point(0, 24);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1070, 24);
            this.menuStrip1.TabIndex = 25;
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
            // cryptoBox
            // 
            this.cryptoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cryptoBox.Controls.Add(this.cryptoHelp);
            this.cryptoBox.Controls.Add(this.cryptoKey);
            this.cryptoBox.Controls.Add(this.cryptoSet);
            this.cryptoBox.Controls.Add(this.cryptoDesc);
            this.cryptoBox.Controls.Add(this.cryptoOn);
            this.cryptoBox.Location = new System.Drawing.Point(12, 713);
            this.cryptoBox.Name = "cryptoBox";
            this.cryptoBox.Size = new System.Drawing.Size(228, 73);
            this.cryptoBox.TabIndex = 56;
            this.cryptoBox.TabStop = false;
            this.cryptoBox.Text = "Set Corporate ID";
            // 
            // cryptoHelp
            // 
            this.cryptoHelp.AutoSize = true;
            this.cryptoHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cryptoHelp.Location = new System.Drawing.Point(193, 0);
            this.cryptoHelp.Name = "cryptoHelp";
            this.cryptoHelp.Size = new System.Drawing.Size(31, 15);
            this.cryptoHelp.TabIndex = 57;
            this.cryptoHelp.Text = "Help";
            this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
            // 
            // cryptoKey
            // 
            this.cryptoKey.Location = new System.Drawing.Point(82, 43);
            this.cryptoKey.MaxLength = 16;
            this.cryptoKey.Name = "cryptoKey";
            this.cryptoKey.Size = new System.Drawing.Size(96, 20);
            this.cryptoKey.TabIndex = 51;
            this.cryptoKey.TextChanged += new System.EventHandler(this.crypto_hidePWField);
            // 
            // cryptoSet
            // 
            this.cryptoSet.Location = new System.Drawing.Point(181, 43);
            this.cryptoSet.Name = "cryptoSet";
            this.cryptoSet.Size = new System.Drawing.Size(41, 20);
            this.cryptoSet.TabIndex = 51;
            this.cryptoSet.Text = "Set";
            this.cryptoSet.UseVisualStyleBackColor = true;
            this.cryptoSet.Click += new System.EventHandler(this.cryptoSet_Click);
            // 
            // cryptoDesc
            // 
            this.cryptoDesc.AutoSize = true;
            this.cryptoDesc.Location = new System.Drawing.Point(6, 46);
            this.cryptoDesc.Name = "cryptoDesc";
            this.cryptoDesc.Size = new System.Drawing.Size(70, 13);
            this.cryptoDesc.TabIndex = 2;
            this.cryptoDesc.Text = "Corporate ID:";
            this.cryptoDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cryptoOn
            // 
            this.cryptoOn.AutoSize = true;
            this.cryptoOn.Location = new System.Drawing.Point(6, 19);
            this.cryptoOn.Name = "cryptoOn";
            this.cryptoOn.Size = new System.Drawing.Size(112, 17);
            this.cryptoOn.TabIndex = 0;
            this.cryptoOn.Text = "Enable Encryption";
            this.cryptoOn.UseVisualStyleBackColor = true;
            this.cryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            // 
            // frmCounter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1070, 813);
            this.Controls.Add(this.cryptoBox);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.d2settingsbox);
            this.Controls.Add(this.d2configlist);
            this.Controls.Add(this.d2connect);
            this.Controls.Add(this.d2menustrip);
            this.Controls.Add(this.d2comBox);
            this.Controls.Add(this.d2status);
            this.Controls.Add(this.reportedvaluesbox);
            this.Controls.Add(this.d2relaybox);
            this.Controls.Add(this.remoteSwitchConfig);
            this.Icon = global::SyreMex.Properties.Resources.WeldaZo;
            this.Name = "frmCounter";
            this.Text = "Two Channel Counter Stick";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmD2_FormClosing);
            this.Shown += new System.EventHandler(this.frmCounter_Shown);
            this.d2menustrip.ResumeLayout(false);
            this.d2menustrip.PerformLayout();
            this.d2comBox.ResumeLayout(false);
            this.d2comBox.PerformLayout();
            this.reportedvaluesbox.ResumeLayout(false);
            this.d2status.ResumeLayout(false);
            this.d2status.PerformLayout();
            this.d2settingsbox.ResumeLayout(false);
            this.d2settingsbox.PerformLayout();
            this.d2relaybox.ResumeLayout(false);
            this.d2relaybox.PerformLayout();
            this.remoteSwitchConfig.ResumeLayout(false);
            this.remoteSwitchConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chan2rules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chan1rules)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.cryptoBox.ResumeLayout(false);
            this.cryptoBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
