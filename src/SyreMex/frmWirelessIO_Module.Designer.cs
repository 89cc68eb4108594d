namespace SyreMex
{
    public partial class frmWirelessIO_Module
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewItem configItem1 = new System.Windows.Forms.ListViewItem(new string[] { "Product", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem2 = new System.Windows.Forms.ListViewItem(new string[] { "Modbus ID", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem3 = new System.Windows.Forms.ListViewItem(new string[] { "Node Name", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem4 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Connection", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem5 = new System.Windows.Forms.ListViewItem(new string[] { "Mainboard Version", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem6 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Version", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem7 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Address", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem8 = new System.Windows.Forms.ListViewItem(new string[] { "Corporate ID", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem9 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Mode", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem10 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Network", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem11 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Group", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem12 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Power", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem13 = new System.Windows.Forms.ListViewItem(new string[] { "Radio Range", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem14 = new System.Windows.Forms.ListViewItem(new string[] { "Checkin Interval", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem configItem15 = new System.Windows.Forms.ListViewItem(new string[] { "State Change Checkin", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item1 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI1 Current (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item2 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI2 Current (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item3 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI3 Current (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item4 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI4 Current (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item5 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI1 Voltage (mV)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item6 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI2 Voltage (mV)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item7 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI3 Voltage (mV)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item8 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI4 Voltage (mV)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item9 = new System.Windows.Forms.ListViewItem(new string[] { "", "AO1 Output (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item10 = new System.Windows.Forms.ListViewItem(new string[] { "", "AO2 Output (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item11 = new System.Windows.Forms.ListViewItem(new string[] { "", "AO3 Output (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item12 = new System.Windows.Forms.ListViewItem(new string[] { "", "AO4 Output (uA)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item13 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI1 State", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item14 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI2 State", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item15 = new System.Windows.Forms.ListViewItem(new string[] { "", "Relay 1 State", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item16 = new System.Windows.Forms.ListViewItem(new string[] { "", "Relay 2 State", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item17 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI1 Avg. Freq (Hz x10)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item18 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI1 Inst. Freq (Hz x10)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item19 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI1 Counts/Min (x10)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item20 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI2 Avg. Freq (Hz x10)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item21 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI2 Inst. Freq (Hz x10)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item22 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI2 Counts/Min (x10)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report16Item23 = new System.Windows.Forms.ListViewItem(new string[] { "", "Supply Voltage (mV)", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report32Item1 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI1 Scaled", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report32Item2 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI2 Scaled", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report32Item3 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI3 Scaled", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report32Item4 = new System.Windows.Forms.ListViewItem(new string[] { "", "AI4 Scaled", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report32Item5 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI1 Counter", "Unknown" }, -1);
            System.Windows.Forms.ListViewItem report32Item6 = new System.Windows.Forms.ListViewItem(new string[] { "", "DI2 Counter", "Unknown" }, -1);
            this.mbcomBox = new System.Windows.Forms.GroupBox();
            this.mbcomSelect = new System.Windows.Forms.Label();
            this.mbcomList = new System.Windows.Forms.ComboBox();
            this.mbrefreshButton = new System.Windows.Forms.Button();
            this.mbcomStatus = new System.Windows.Forms.TextBox();
            this.mbopenButton = new System.Windows.Forms.Button();
            this.mbcloseButton = new System.Windows.Forms.Button();
            this.offlineButton = new System.Windows.Forms.Button();
            this.mbconnect = new System.Windows.Forms.Button();
            this.mbconfiglist = new System.Windows.Forms.ListView();
            this.cryptoBox = new System.Windows.Forms.GroupBox();
            this.cryptoOn = new System.Windows.Forms.CheckBox();
            this.cryptoHelp = new System.Windows.Forms.Label();
            this.cryptoDesc = new System.Windows.Forms.Label();
            this.cryptoKey = new System.Windows.Forms.TextBox();
            this.cryptoSet = new System.Windows.Forms.Button();
            this.settingsBox = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.radiorangebox = new System.Windows.Forms.ComboBox();
            this.setradiorange = new System.Windows.Forms.Button();
            this.lblradionetwork = new System.Windows.Forms.Label();
            this.radionetworkbox = new System.Windows.Forms.ComboBox();
            this.setradionetwork = new System.Windows.Forms.Button();
            this.lblradiogroup = new System.Windows.Forms.Label();
            this.radiogroupbox = new System.Windows.Forms.ComboBox();
            this.setradiogroup = new System.Windows.Forms.Button();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.setcheckininterval = new System.Windows.Forms.Button();
            this.lblnodename = new System.Windows.Forms.Label();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.setnodename = new System.Windows.Forms.Button();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.setmodbusidBtn = new System.Windows.Forms.Button();
            this.lblstatechange = new System.Windows.Forms.Label();
            this.statechangebox = new System.Windows.Forms.ComboBox();
            this.setstatechange = new System.Windows.Forms.Button();
            this.lblrelayfailsafe = new System.Windows.Forms.Label();
            this.commfailsafetimer = new System.Windows.Forms.ComboBox();
            this.setcommfailsafetimer = new System.Windows.Forms.Button();
            this.lblrelayfailsafe2 = new System.Windows.Forms.Label();
            this.mesgfailsafetimer = new System.Windows.Forms.ComboBox();
            this.setmesgfailsafetimer = new System.Windows.Forms.Button();
            this.relayBox = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.failsafe0 = new System.Windows.Forms.CheckBox();
            this.label32 = new System.Windows.Forms.Label();
            this.failsafe1 = new System.Windows.Forms.CheckBox();
            this.set_failsafe = new System.Windows.Forms.Button();
            this.analogoutBox = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.failSel0 = new System.Windows.Forms.CheckBox();
            this.failVal0 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.failSel1 = new System.Windows.Forms.CheckBox();
            this.failVal1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.failSel2 = new System.Windows.Forms.CheckBox();
            this.failVal2 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.failSel3 = new System.Windows.Forms.CheckBox();
            this.failVal3 = new System.Windows.Forms.TextBox();
            this.set_fail_output = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.analogbox = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.scaleLow0 = new System.Windows.Forms.TextBox();
            this.scaleHigh0 = new System.Windows.Forms.TextBox();
            this.scaleAdj0 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.scaleLow1 = new System.Windows.Forms.TextBox();
            this.scaleHigh1 = new System.Windows.Forms.TextBox();
            this.scaleAdj1 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.scaleLow2 = new System.Windows.Forms.TextBox();
            this.scaleHigh2 = new System.Windows.Forms.TextBox();
            this.scaleAdj2 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.scaleLow3 = new System.Windows.Forms.TextBox();
            this.scaleHigh3 = new System.Windows.Forms.TextBox();
            this.scaleAdj3 = new System.Windows.Forms.TextBox();
            this.setScale = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.reportlist_16bit = new System.Windows.Forms.ListView();
            this.label25 = new System.Windows.Forms.Label();
            this.reportlist_32bit = new System.Windows.Forms.ListView();
            this.updateButton = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.btnrelay1high = new System.Windows.Forms.Button();
            this.btnrelay1low = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.btnrelay2high = new System.Windows.Forms.Button();
            this.btnrelay2low = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.ao0 = new System.Windows.Forms.TextBox();
            this.setao0 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.ao1 = new System.Windows.Forms.TextBox();
            this.setao1 = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.ao2 = new System.Windows.Forms.TextBox();
            this.setao2 = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.ao3 = new System.Windows.Forms.TextBox();
            this.setao3 = new System.Windows.Forms.Button();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.mbmenustrip = new System.Windows.Forms.MenuStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalInputDebounceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stateChangeLatchSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cryptoAP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroAllCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCounter1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearCounter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogSensorZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeRadioFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioupdateAvailable = new System.Windows.Forms.ToolStripTextBox();
            this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
            this.mbstatus = new System.Windows.Forms.StatusStrip();
            this.mbstatuslabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.openNodeFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.mbcomBox.SuspendLayout();
            this.cryptoBox.SuspendLayout();
            this.settingsBox.SuspendLayout();
            this.relayBox.SuspendLayout();
            this.analogoutBox.SuspendLayout();
            this.analogbox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.mbmenustrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.mbstatus.SuspendLayout();
            this.SuspendLayout();
            //
            // mbcomBox
            //
            this.mbcomBox.Controls.Add(this.mbcomSelect);
            this.mbcomBox.Controls.Add(this.mbcomList);
            this.mbcomBox.Controls.Add(this.mbrefreshButton);
            this.mbcomBox.Controls.Add(this.mbcomStatus);
            this.mbcomBox.Controls.Add(this.mbopenButton);
            this.mbcomBox.Controls.Add(this.mbcloseButton);
            this.mbcomBox.Controls.Add(this.offlineButton);
            this.mbcomBox.Location = new System.Drawing.Point(12, 51);
            this.mbcomBox.Name = "mbcomBox";
            this.mbcomBox.Size = new System.Drawing.Size(224, 97);
            this.mbcomBox.Text = "";
            //
            // mbcomSelect
            //
            this.mbcomSelect.Location = new System.Drawing.Point(6, 16);
            this.mbcomSelect.Name = "mbcomSelect";
            this.mbcomSelect.Size = new System.Drawing.Size(56, 13);
            this.mbcomSelect.Text = "COM Port:";
            this.mbcomSelect.AutoSize = true;
            //
            // mbcomList
            //
            this.mbcomList.Location = new System.Drawing.Point(68, 13);
            this.mbcomList.Name = "mbcomList";
            this.mbcomList.Size = new System.Drawing.Size(92, 21);
            //
            // mbrefreshButton
            //
            this.mbrefreshButton.Location = new System.Drawing.Point(166, 11);
            this.mbrefreshButton.Name = "mbrefreshButton";
            this.mbrefreshButton.Size = new System.Drawing.Size(52, 23);
            this.mbrefreshButton.Text = "Refresh";
            this.mbrefreshButton.UseVisualStyleBackColor = true;
            this.mbrefreshButton.Click += new System.EventHandler(this.mbrefreshButton_Click);
            //
            // mbcomStatus
            //
            this.mbcomStatus.Location = new System.Drawing.Point(6, 40);
            this.mbcomStatus.Name = "mbcomStatus";
            this.mbcomStatus.Size = new System.Drawing.Size(212, 20);
            this.mbcomStatus.Text = "No COM Port Open";
            this.mbcomStatus.ReadOnly = true;
            this.mbcomStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // mbopenButton
            //
            this.mbopenButton.Location = new System.Drawing.Point(6, 66);
            this.mbopenButton.Name = "mbopenButton";
            this.mbopenButton.Size = new System.Drawing.Size(67, 23);
            this.mbopenButton.Text = "Open";
            this.mbopenButton.UseVisualStyleBackColor = true;
            this.mbopenButton.Click += new System.EventHandler(this.mbopenButton_Click);
            //
            // mbcloseButton
            //
            this.mbcloseButton.Location = new System.Drawing.Point(78, 66);
            this.mbcloseButton.Name = "mbcloseButton";
            this.mbcloseButton.Size = new System.Drawing.Size(67, 23);
            this.mbcloseButton.Text = "Close";
            this.mbcloseButton.UseVisualStyleBackColor = true;
            this.mbcloseButton.Enabled = false;
            this.mbcloseButton.Click += new System.EventHandler(this.mbcloseButton_Click);
            //
            // offlineButton
            //
            this.offlineButton.Location = new System.Drawing.Point(151, 66);
            this.offlineButton.Name = "offlineButton";
            this.offlineButton.Size = new System.Drawing.Size(67, 23);
            this.offlineButton.Text = "Offline";
            this.offlineButton.UseVisualStyleBackColor = true;
            this.offlineButton.Click += new System.EventHandler(this.offlineButton_Click);
            //
            // mbconnect
            //
            this.mbconnect.Location = new System.Drawing.Point(12, 154);
            this.mbconnect.Name = "mbconnect";
            this.mbconnect.Size = new System.Drawing.Size(224, 23);
            this.mbconnect.Text = "Connect/Update";
            this.mbconnect.UseVisualStyleBackColor = true;
            this.mbconnect.Enabled = false;
            this.mbconnect.Click += new System.EventHandler(this.mbconnect_Click);
            //
            // mbconfiglist
            //
            this.mbconfiglist.Location = new System.Drawing.Point(12, 183);
            this.mbconfiglist.Name = "mbconfiglist";
            this.mbconfiglist.Size = new System.Drawing.Size(224, 262);
            this.mbconfiglist.GridLines = true;
            this.mbconfiglist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mbconfiglist.HideSelection = false;
            this.mbconfiglist.View = System.Windows.Forms.View.Details;
            this.mbconfiglist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.Field, this.Value });
            this.mbconfiglist.Items.AddRange(new System.Windows.Forms.ListViewItem[] { configItem1, configItem2, configItem3, configItem4, configItem5, configItem6, configItem7, configItem8, configItem9, configItem10, configItem11, configItem12, configItem13, configItem14, configItem15 });
            //
            // cryptoBox
            //
            this.cryptoBox.Controls.Add(this.cryptoOn);
            this.cryptoBox.Controls.Add(this.cryptoHelp);
            this.cryptoBox.Controls.Add(this.cryptoDesc);
            this.cryptoBox.Controls.Add(this.cryptoKey);
            this.cryptoBox.Controls.Add(this.cryptoSet);
            this.cryptoBox.Location = new System.Drawing.Point(12, 451);
            this.cryptoBox.Name = "cryptoBox";
            this.cryptoBox.Size = new System.Drawing.Size(224, 75);
            this.cryptoBox.Text = "Set Corporate ID";
            //
            // cryptoOn
            //
            this.cryptoOn.Location = new System.Drawing.Point(9, 19);
            this.cryptoOn.Name = "cryptoOn";
            this.cryptoOn.Size = new System.Drawing.Size(80, 17);
            this.cryptoOn.Text = "Encryption";
            this.cryptoOn.AutoSize = true;
            this.cryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            //
            // cryptoHelp
            //
            this.cryptoHelp.Location = new System.Drawing.Point(190, 20);
            this.cryptoHelp.Name = "cryptoHelp";
            this.cryptoHelp.Size = new System.Drawing.Size(13, 13);
            this.cryptoHelp.Text = "?";
            this.cryptoHelp.AutoSize = true;
            this.cryptoHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
            //
            // cryptoDesc
            //
            this.cryptoDesc.Location = new System.Drawing.Point(6, 47);
            this.cryptoDesc.Name = "cryptoDesc";
            this.cryptoDesc.Size = new System.Drawing.Size(70, 13);
            this.cryptoDesc.Text = "Corporate ID:";
            this.cryptoDesc.AutoSize = true;
            //
            // cryptoKey
            //
            this.cryptoKey.Location = new System.Drawing.Point(80, 44);
            this.cryptoKey.Name = "cryptoKey";
            this.cryptoKey.Size = new System.Drawing.Size(90, 20);
            this.cryptoKey.TextChanged += new System.EventHandler(this.crypto_hidePWField);
            //
            // cryptoSet
            //
            this.cryptoSet.Location = new System.Drawing.Point(174, 42);
            this.cryptoSet.Name = "cryptoSet";
            this.cryptoSet.Size = new System.Drawing.Size(44, 23);
            this.cryptoSet.Text = "Set";
            this.cryptoSet.UseVisualStyleBackColor = true;
            this.cryptoSet.Click += new System.EventHandler(this.cryptoSet_Click);
            //
            // settingsBox
            //
            this.settingsBox.Controls.Add(this.label1);
            this.settingsBox.Controls.Add(this.radiorangebox);
            this.settingsBox.Controls.Add(this.setradiorange);
            this.settingsBox.Controls.Add(this.lblradionetwork);
            this.settingsBox.Controls.Add(this.radionetworkbox);
            this.settingsBox.Controls.Add(this.setradionetwork);
            this.settingsBox.Controls.Add(this.lblradiogroup);
            this.settingsBox.Controls.Add(this.radiogroupbox);
            this.settingsBox.Controls.Add(this.setradiogroup);
            this.settingsBox.Controls.Add(this.lblcheckin);
            this.settingsBox.Controls.Add(this.checkinbox);
            this.settingsBox.Controls.Add(this.setcheckininterval);
            this.settingsBox.Controls.Add(this.lblnodename);
            this.settingsBox.Controls.Add(this.nodenamebox);
            this.settingsBox.Controls.Add(this.setnodename);
            this.settingsBox.Controls.Add(this.lblmodbusid);
            this.settingsBox.Controls.Add(this.modbusidbox);
            this.settingsBox.Controls.Add(this.setmodbusidBtn);
            this.settingsBox.Controls.Add(this.lblstatechange);
            this.settingsBox.Controls.Add(this.statechangebox);
            this.settingsBox.Controls.Add(this.setstatechange);
            this.settingsBox.Controls.Add(this.lblrelayfailsafe);
            this.settingsBox.Controls.Add(this.commfailsafetimer);
            this.settingsBox.Controls.Add(this.setcommfailsafetimer);
            this.settingsBox.Controls.Add(this.lblrelayfailsafe2);
            this.settingsBox.Controls.Add(this.mesgfailsafetimer);
            this.settingsBox.Controls.Add(this.setmesgfailsafetimer);
            this.settingsBox.Location = new System.Drawing.Point(245, 51);
            this.settingsBox.Name = "settingsBox";
            this.settingsBox.Size = new System.Drawing.Size(290, 262);
            this.settingsBox.Text = "Settings";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(140, 13);
            this.label1.Text = "Radio Range";
            this.label1.AutoSize = true;
            //
            // radiorangebox
            //
            this.radiorangebox.Location = new System.Drawing.Point(150, 20);
            this.radiorangebox.Name = "radiorangebox";
            this.radiorangebox.Size = new System.Drawing.Size(90, 21);
            this.radiorangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiorangebox.Items.AddRange(new object[] { "Long Range", "Short Range" });
            //
            // setradiorange
            //
            this.setradiorange.Location = new System.Drawing.Point(244, 19);
            this.setradiorange.Name = "setradiorange";
            this.setradiorange.Size = new System.Drawing.Size(40, 23);
            this.setradiorange.Text = "Set";
            this.setradiorange.UseVisualStyleBackColor = true;
            this.setradiorange.Click += new System.EventHandler(this.setradiorange_Click);
            //
            // lblradionetwork
            //
            this.lblradionetwork.Location = new System.Drawing.Point(6, 49);
            this.lblradionetwork.Name = "lblradionetwork";
            this.lblradionetwork.Size = new System.Drawing.Size(140, 13);
            this.lblradionetwork.Text = "Radio Network";
            this.lblradionetwork.AutoSize = true;
            //
            // radionetworkbox
            //
            this.radionetworkbox.Location = new System.Drawing.Point(150, 46);
            this.radionetworkbox.Name = "radionetworkbox";
            this.radionetworkbox.Size = new System.Drawing.Size(90, 21);
            this.radionetworkbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radionetworkbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            //
            // setradionetwork
            //
            this.setradionetwork.Location = new System.Drawing.Point(244, 45);
            this.setradionetwork.Name = "setradionetwork";
            this.setradionetwork.Size = new System.Drawing.Size(40, 23);
            this.setradionetwork.Text = "Set";
            this.setradionetwork.UseVisualStyleBackColor = true;
            this.setradionetwork.Click += new System.EventHandler(this.setradionetwork_Click);
            //
            // lblradiogroup
            //
            this.lblradiogroup.Location = new System.Drawing.Point(6, 75);
            this.lblradiogroup.Name = "lblradiogroup";
            this.lblradiogroup.Size = new System.Drawing.Size(140, 13);
            this.lblradiogroup.Text = "Radio Group";
            this.lblradiogroup.AutoSize = true;
            //
            // radiogroupbox
            //
            this.radiogroupbox.Location = new System.Drawing.Point(150, 72);
            this.radiogroupbox.Name = "radiogroupbox";
            this.radiogroupbox.Size = new System.Drawing.Size(90, 21);
            this.radiogroupbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiogroupbox.MaxDropDownItems = 12;
            this.radiogroupbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            //
            // setradiogroup
            //
            this.setradiogroup.Location = new System.Drawing.Point(244, 71);
            this.setradiogroup.Name = "setradiogroup";
            this.setradiogroup.Size = new System.Drawing.Size(40, 23);
            this.setradiogroup.Text = "Set";
            this.setradiogroup.UseVisualStyleBackColor = true;
            this.setradiogroup.Click += new System.EventHandler(this.setradiogroup_Click);
            //
            // lblcheckin
            //
            this.lblcheckin.Location = new System.Drawing.Point(6, 101);
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Size = new System.Drawing.Size(140, 13);
            this.lblcheckin.Text = "Checkin Interval";
            this.lblcheckin.AutoSize = true;
            //
            // checkinbox
            //
            this.checkinbox.Location = new System.Drawing.Point(150, 98);
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Size = new System.Drawing.Size(90, 21);
            this.checkinbox.MaxDropDownItems = 12;
            this.checkinbox.Items.AddRange(new object[] { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" });
            //
            // setcheckininterval
            //
            this.setcheckininterval.Location = new System.Drawing.Point(244, 97);
            this.setcheckininterval.Name = "setcheckininterval";
            this.setcheckininterval.Size = new System.Drawing.Size(40, 23);
            this.setcheckininterval.Text = "Set";
            this.setcheckininterval.UseVisualStyleBackColor = true;
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckininterval_Click);
            //
            // lblnodename
            //
            this.lblnodename.Location = new System.Drawing.Point(6, 127);
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Size = new System.Drawing.Size(140, 13);
            this.lblnodename.Text = "Node Name";
            this.lblnodename.AutoSize = true;
            //
            // nodenamebox
            //
            this.nodenamebox.Location = new System.Drawing.Point(150, 124);
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Size = new System.Drawing.Size(90, 21);
            this.nodenamebox.MaxLength = 10;
            //
            // setnodename
            //
            this.setnodename.Location = new System.Drawing.Point(244, 123);
            this.setnodename.Name = "setnodename";
            this.setnodename.Size = new System.Drawing.Size(40, 23);
            this.setnodename.Text = "Set";
            this.setnodename.UseVisualStyleBackColor = true;
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            //
            // lblmodbusid
            //
            this.lblmodbusid.Location = new System.Drawing.Point(6, 153);
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Size = new System.Drawing.Size(140, 13);
            this.lblmodbusid.Text = "Modbus ID";
            this.lblmodbusid.AutoSize = true;
            //
            // modbusidbox
            //
            this.modbusidbox.Location = new System.Drawing.Point(150, 150);
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Size = new System.Drawing.Size(90, 21);
            //
            // setmodbusidBtn
            //
            this.setmodbusidBtn.Location = new System.Drawing.Point(244, 149);
            this.setmodbusidBtn.Name = "setmodbusidBtn";
            this.setmodbusidBtn.Size = new System.Drawing.Size(40, 23);
            this.setmodbusidBtn.Text = "Set";
            this.setmodbusidBtn.UseVisualStyleBackColor = true;
            this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusidBtn_Click);
            //
            // lblstatechange
            //
            this.lblstatechange.Location = new System.Drawing.Point(6, 179);
            this.lblstatechange.Name = "lblstatechange";
            this.lblstatechange.Size = new System.Drawing.Size(140, 13);
            this.lblstatechange.Text = "State Change Checkin";
            this.lblstatechange.AutoSize = true;
            //
            // statechangebox
            //
            this.statechangebox.Location = new System.Drawing.Point(150, 176);
            this.statechangebox.Name = "statechangebox";
            this.statechangebox.Size = new System.Drawing.Size(90, 21);
            this.statechangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statechangebox.Items.AddRange(new object[] { "Off", "On" });
            //
            // setstatechange
            //
            this.setstatechange.Location = new System.Drawing.Point(244, 175);
            this.setstatechange.Name = "setstatechange";
            this.setstatechange.Size = new System.Drawing.Size(40, 23);
            this.setstatechange.Text = "Set";
            this.setstatechange.UseVisualStyleBackColor = true;
            this.setstatechange.Click += new System.EventHandler(this.setstatechange_Click);
            //
            // lblrelayfailsafe
            //
            this.lblrelayfailsafe.Location = new System.Drawing.Point(6, 205);
            this.lblrelayfailsafe.Name = "lblrelayfailsafe";
            this.lblrelayfailsafe.Size = new System.Drawing.Size(140, 13);
            this.lblrelayfailsafe.Text = "Comm Failsafe Timer (min)";
            this.lblrelayfailsafe.AutoSize = true;
            //
            // commfailsafetimer
            //
            this.commfailsafetimer.Location = new System.Drawing.Point(150, 202);
            this.commfailsafetimer.Name = "commfailsafetimer";
            this.commfailsafetimer.Size = new System.Drawing.Size(90, 21);
            this.commfailsafetimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.commfailsafetimer.MaxDropDownItems = 12;
            this.commfailsafetimer.Items.AddRange(new object[] { "Disabled", "15", "30", "60", "90", "120", "150", "180", "240" });
            //
            // setcommfailsafetimer
            //
            this.setcommfailsafetimer.Location = new System.Drawing.Point(244, 201);
            this.setcommfailsafetimer.Name = "setcommfailsafetimer";
            this.setcommfailsafetimer.Size = new System.Drawing.Size(40, 23);
            this.setcommfailsafetimer.Text = "Set";
            this.setcommfailsafetimer.UseVisualStyleBackColor = true;
            this.setcommfailsafetimer.Click += new System.EventHandler(this.setcommfailsafetimer_Click);
            //
            // lblrelayfailsafe2
            //
            this.lblrelayfailsafe2.Location = new System.Drawing.Point(6, 231);
            this.lblrelayfailsafe2.Name = "lblrelayfailsafe2";
            this.lblrelayfailsafe2.Size = new System.Drawing.Size(140, 13);
            this.lblrelayfailsafe2.Text = "Message Failsafe Timer (min)";
            this.lblrelayfailsafe2.AutoSize = true;
            //
            // mesgfailsafetimer
            //
            this.mesgfailsafetimer.Location = new System.Drawing.Point(150, 228);
            this.mesgfailsafetimer.Name = "mesgfailsafetimer";
            this.mesgfailsafetimer.Size = new System.Drawing.Size(90, 21);
            this.mesgfailsafetimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mesgfailsafetimer.MaxDropDownItems = 12;
            this.mesgfailsafetimer.Items.AddRange(new object[] { "Disabled", "15", "30", "60", "90", "120", "150", "180", "240" });
            //
            // setmesgfailsafetimer
            //
            this.setmesgfailsafetimer.Location = new System.Drawing.Point(244, 227);
            this.setmesgfailsafetimer.Name = "setmesgfailsafetimer";
            this.setmesgfailsafetimer.Size = new System.Drawing.Size(40, 23);
            this.setmesgfailsafetimer.Text = "Set";
            this.setmesgfailsafetimer.UseVisualStyleBackColor = true;
            this.setmesgfailsafetimer.Click += new System.EventHandler(this.setmesgfailsafetimer_Click);
            //
            // relayBox
            //
            this.relayBox.Controls.Add(this.label29);
            this.relayBox.Controls.Add(this.label31);
            this.relayBox.Controls.Add(this.failsafe0);
            this.relayBox.Controls.Add(this.label32);
            this.relayBox.Controls.Add(this.failsafe1);
            this.relayBox.Controls.Add(this.set_failsafe);
            this.relayBox.Location = new System.Drawing.Point(245, 319);
            this.relayBox.Name = "relayBox";
            this.relayBox.Size = new System.Drawing.Size(290, 75);
            this.relayBox.Text = "Relay Failsafe";
            //
            // label29
            //
            this.label29.Location = new System.Drawing.Point(6, 18);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(278, 13);
            this.label29.Text = "Relays go to their failsafe state when a timer expires:";
            //
            // label31
            //
            this.label31.Location = new System.Drawing.Point(6, 42);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(40, 13);
            this.label31.Text = "Relay 1";
            this.label31.AutoSize = true;
            //
            // failsafe0
            //
            this.failsafe0.Location = new System.Drawing.Point(50, 41);
            this.failsafe0.Name = "failsafe0";
            this.failsafe0.Size = new System.Drawing.Size(70, 17);
            this.failsafe0.Text = "Failsafe";
            this.failsafe0.AutoSize = true;
            //
            // label32
            //
            this.label32.Location = new System.Drawing.Point(126, 42);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(40, 13);
            this.label32.Text = "Relay 2";
            this.label32.AutoSize = true;
            //
            // failsafe1
            //
            this.failsafe1.Location = new System.Drawing.Point(170, 41);
            this.failsafe1.Name = "failsafe1";
            this.failsafe1.Size = new System.Drawing.Size(70, 17);
            this.failsafe1.Text = "Failsafe";
            this.failsafe1.AutoSize = true;
            //
            // set_failsafe
            //
            this.set_failsafe.Location = new System.Drawing.Point(244, 37);
            this.set_failsafe.Name = "set_failsafe";
            this.set_failsafe.Size = new System.Drawing.Size(40, 23);
            this.set_failsafe.Text = "Set";
            this.set_failsafe.UseVisualStyleBackColor = true;
            this.set_failsafe.Click += new System.EventHandler(this.set_failsafe_Click);
            //
            // analogoutBox
            //
            this.analogoutBox.Controls.Add(this.label4);
            this.analogoutBox.Controls.Add(this.label5);
            this.analogoutBox.Controls.Add(this.label9);
            this.analogoutBox.Controls.Add(this.failSel0);
            this.analogoutBox.Controls.Add(this.failVal0);
            this.analogoutBox.Controls.Add(this.label10);
            this.analogoutBox.Controls.Add(this.failSel1);
            this.analogoutBox.Controls.Add(this.failVal1);
            this.analogoutBox.Controls.Add(this.label11);
            this.analogoutBox.Controls.Add(this.failSel2);
            this.analogoutBox.Controls.Add(this.failVal2);
            this.analogoutBox.Controls.Add(this.label14);
            this.analogoutBox.Controls.Add(this.failSel3);
            this.analogoutBox.Controls.Add(this.failVal3);
            this.analogoutBox.Controls.Add(this.set_fail_output);
            this.analogoutBox.Controls.Add(this.label12);
            this.analogoutBox.Location = new System.Drawing.Point(245, 400);
            this.analogoutBox.Name = "analogoutBox";
            this.analogoutBox.Size = new System.Drawing.Size(290, 150);
            this.analogoutBox.Text = "Analog Output Fail Values";
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(60, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.Text = "Use";
            this.label4.AutoSize = true;
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(100, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 13);
            this.label5.Text = "Fail Value (uA)";
            this.label5.AutoSize = true;
            //
            // label9
            //
            this.label9.Location = new System.Drawing.Point(6, 39);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 13);
            this.label9.Text = "Output 1";
            this.label9.AutoSize = true;
            //
            // failSel0
            //
            this.failSel0.Location = new System.Drawing.Point(66, 38);
            this.failSel0.Name = "failSel0";
            this.failSel0.Size = new System.Drawing.Size(15, 14);
            this.failSel0.CheckedChanged += new System.EventHandler(this.failSel_CheckedChanged);
            //
            // failVal0
            //
            this.failVal0.Location = new System.Drawing.Point(100, 36);
            this.failVal0.Name = "failVal0";
            this.failVal0.Size = new System.Drawing.Size(80, 20);
            this.failVal0.Enabled = false;
            //
            // label10
            //
            this.label10.Location = new System.Drawing.Point(6, 63);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 13);
            this.label10.Text = "Output 2";
            this.label10.AutoSize = true;
            //
            // failSel1
            //
            this.failSel1.Location = new System.Drawing.Point(66, 62);
            this.failSel1.Name = "failSel1";
            this.failSel1.Size = new System.Drawing.Size(15, 14);
            this.failSel1.CheckedChanged += new System.EventHandler(this.failSel_CheckedChanged);
            //
            // failVal1
            //
            this.failVal1.Location = new System.Drawing.Point(100, 60);
            this.failVal1.Name = "failVal1";
            this.failVal1.Size = new System.Drawing.Size(80, 20);
            this.failVal1.Enabled = false;
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(6, 87);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(50, 13);
            this.label11.Text = "Output 3";
            this.label11.AutoSize = true;
            //
            // failSel2
            //
            this.failSel2.Location = new System.Drawing.Point(66, 86);
            this.failSel2.Name = "failSel2";
            this.failSel2.Size = new System.Drawing.Size(15, 14);
            this.failSel2.CheckedChanged += new System.EventHandler(this.failSel_CheckedChanged);
            //
            // failVal2
            //
            this.failVal2.Location = new System.Drawing.Point(100, 84);
            this.failVal2.Name = "failVal2";
            this.failVal2.Size = new System.Drawing.Size(80, 20);
            this.failVal2.Enabled = false;
            //
            // label14
            //
            this.label14.Location = new System.Drawing.Point(6, 111);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(50, 13);
            this.label14.Text = "Output 4";
            this.label14.AutoSize = true;
            //
            // failSel3
            //
            this.failSel3.Location = new System.Drawing.Point(66, 110);
            this.failSel3.Name = "failSel3";
            this.failSel3.Size = new System.Drawing.Size(15, 14);
            this.failSel3.CheckedChanged += new System.EventHandler(this.failSel_CheckedChanged);
            //
            // failVal3
            //
            this.failVal3.Location = new System.Drawing.Point(100, 108);
            this.failVal3.Name = "failVal3";
            this.failVal3.Size = new System.Drawing.Size(80, 20);
            this.failVal3.Enabled = false;
            //
            // set_fail_output
            //
            this.set_fail_output.Location = new System.Drawing.Point(190, 120);
            this.set_fail_output.Name = "set_fail_output";
            this.set_fail_output.Size = new System.Drawing.Size(94, 23);
            this.set_fail_output.Text = "Set Fail Values";
            this.set_fail_output.UseVisualStyleBackColor = true;
            this.set_fail_output.Click += new System.EventHandler(this.set_fail_output_Click);
            //
            // label12
            //
            this.label12.Location = new System.Drawing.Point(190, 38);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(94, 70);
            this.label12.Text = "Unchecked outputs keep their value on a failure";
            //
            // analogbox
            //
            this.analogbox.Controls.Add(this.label2);
            this.analogbox.Controls.Add(this.label3);
            this.analogbox.Controls.Add(this.label28);
            this.analogbox.Controls.Add(this.label6);
            this.analogbox.Controls.Add(this.scaleLow0);
            this.analogbox.Controls.Add(this.scaleHigh0);
            this.analogbox.Controls.Add(this.scaleAdj0);
            this.analogbox.Controls.Add(this.label7);
            this.analogbox.Controls.Add(this.scaleLow1);
            this.analogbox.Controls.Add(this.scaleHigh1);
            this.analogbox.Controls.Add(this.scaleAdj1);
            this.analogbox.Controls.Add(this.label8);
            this.analogbox.Controls.Add(this.scaleLow2);
            this.analogbox.Controls.Add(this.scaleHigh2);
            this.analogbox.Controls.Add(this.scaleAdj2);
            this.analogbox.Controls.Add(this.label13);
            this.analogbox.Controls.Add(this.scaleLow3);
            this.analogbox.Controls.Add(this.scaleHigh3);
            this.analogbox.Controls.Add(this.scaleAdj3);
            this.analogbox.Controls.Add(this.setScale);
            this.analogbox.Location = new System.Drawing.Point(245, 556);
            this.analogbox.Name = "analogbox";
            this.analogbox.Size = new System.Drawing.Size(290, 160);
            this.analogbox.Text = "Analog Input Scaling";
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(60, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 13);
            this.label2.Text = "Scale Low";
            this.label2.AutoSize = true;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(135, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 13);
            this.label3.Text = "Scale High";
            this.label3.AutoSize = true;
            //
            // label28
            //
            this.label28.Location = new System.Drawing.Point(210, 18);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(70, 13);
            this.label28.Text = "Adjust";
            this.label28.AutoSize = true;
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(6, 39);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.Text = "Input 1";
            this.label6.AutoSize = true;
            //
            // scaleLow0
            //
            this.scaleLow0.Location = new System.Drawing.Point(60, 36);
            this.scaleLow0.Name = "scaleLow0";
            this.scaleLow0.Size = new System.Drawing.Size(70, 20);
            //
            // scaleHigh0
            //
            this.scaleHigh0.Location = new System.Drawing.Point(135, 36);
            this.scaleHigh0.Name = "scaleHigh0";
            this.scaleHigh0.Size = new System.Drawing.Size(70, 20);
            //
            // scaleAdj0
            //
            this.scaleAdj0.Location = new System.Drawing.Point(210, 36);
            this.scaleAdj0.Name = "scaleAdj0";
            this.scaleAdj0.Size = new System.Drawing.Size(70, 20);
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(6, 63);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.Text = "Input 2";
            this.label7.AutoSize = true;
            //
            // scaleLow1
            //
            this.scaleLow1.Location = new System.Drawing.Point(60, 60);
            this.scaleLow1.Name = "scaleLow1";
            this.scaleLow1.Size = new System.Drawing.Size(70, 20);
            //
            // scaleHigh1
            //
            this.scaleHigh1.Location = new System.Drawing.Point(135, 60);
            this.scaleHigh1.Name = "scaleHigh1";
            this.scaleHigh1.Size = new System.Drawing.Size(70, 20);
            //
            // scaleAdj1
            //
            this.scaleAdj1.Location = new System.Drawing.Point(210, 60);
            this.scaleAdj1.Name = "scaleAdj1";
            this.scaleAdj1.Size = new System.Drawing.Size(70, 20);
            //
            // label8
            //
            this.label8.Location = new System.Drawing.Point(6, 87);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 13);
            this.label8.Text = "Input 3";
            this.label8.AutoSize = true;
            //
            // scaleLow2
            //
            this.scaleLow2.Location = new System.Drawing.Point(60, 84);
            this.scaleLow2.Name = "scaleLow2";
            this.scaleLow2.Size = new System.Drawing.Size(70, 20);
            //
            // scaleHigh2
            //
            this.scaleHigh2.Location = new System.Drawing.Point(135, 84);
            this.scaleHigh2.Name = "scaleHigh2";
            this.scaleHigh2.Size = new System.Drawing.Size(70, 20);
            //
            // scaleAdj2
            //
            this.scaleAdj2.Location = new System.Drawing.Point(210, 84);
            this.scaleAdj2.Name = "scaleAdj2";
            this.scaleAdj2.Size = new System.Drawing.Size(70, 20);
            //
            // label13
            //
            this.label13.Location = new System.Drawing.Point(6, 111);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 13);
            this.label13.Text = "Input 4";
            this.label13.AutoSize = true;
            //
            // scaleLow3
            //
            this.scaleLow3.Location = new System.Drawing.Point(60, 108);
            this.scaleLow3.Name = "scaleLow3";
            this.scaleLow3.Size = new System.Drawing.Size(70, 20);
            //
            // scaleHigh3
            //
            this.scaleHigh3.Location = new System.Drawing.Point(135, 108);
            this.scaleHigh3.Name = "scaleHigh3";
            this.scaleHigh3.Size = new System.Drawing.Size(70, 20);
            //
            // scaleAdj3
            //
            this.scaleAdj3.Location = new System.Drawing.Point(210, 108);
            this.scaleAdj3.Name = "scaleAdj3";
            this.scaleAdj3.Size = new System.Drawing.Size(70, 20);
            //
            // setScale
            //
            this.setScale.Location = new System.Drawing.Point(60, 132);
            this.setScale.Name = "setScale";
            this.setScale.Size = new System.Drawing.Size(220, 23);
            this.setScale.Text = "Set Analog Scaling";
            this.setScale.UseVisualStyleBackColor = true;
            this.setScale.Click += new System.EventHandler(this.setScale_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.reportlist_16bit);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.reportlist_32bit);
            this.groupBox1.Controls.Add(this.updateButton);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.btnrelay1high);
            this.groupBox1.Controls.Add(this.btnrelay1low);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.btnrelay2high);
            this.groupBox1.Controls.Add(this.btnrelay2low);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.ao0);
            this.groupBox1.Controls.Add(this.setao0);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.ao1);
            this.groupBox1.Controls.Add(this.setao1);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.ao2);
            this.groupBox1.Controls.Add(this.setao2);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.ao3);
            this.groupBox1.Controls.Add(this.setao3);
            this.groupBox1.Location = new System.Drawing.Point(545, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 665);
            this.groupBox1.Text = "Reported Module Values";
            //
            // label24
            //
            this.label24.Location = new System.Drawing.Point(6, 18);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(120, 13);
            this.label24.Text = "16-bit Data Registers";
            this.label24.AutoSize = true;
            //
            // reportlist_16bit
            //
            this.reportlist_16bit.Location = new System.Drawing.Point(6, 34);
            this.reportlist_16bit.Name = "reportlist_16bit";
            this.reportlist_16bit.Size = new System.Drawing.Size(428, 390);
            this.reportlist_16bit.GridLines = true;
            this.reportlist_16bit.HideSelection = false;
            this.reportlist_16bit.View = System.Windows.Forms.View.Details;
            this.reportlist_16bit.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.reportlist_16bit.Items.AddRange(new System.Windows.Forms.ListViewItem[] { report16Item1, report16Item2, report16Item3, report16Item4, report16Item5, report16Item6, report16Item7, report16Item8, report16Item9, report16Item10, report16Item11, report16Item12, report16Item13, report16Item14, report16Item15, report16Item16, report16Item17, report16Item18, report16Item19, report16Item20, report16Item21, report16Item22, report16Item23 });
            //
            // label25
            //
            this.label25.Location = new System.Drawing.Point(6, 430);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(160, 13);
            this.label25.Text = "32-bit Data Registers";
            this.label25.AutoSize = true;
            //
            // reportlist_32bit
            //
            this.reportlist_32bit.Location = new System.Drawing.Point(6, 446);
            this.reportlist_32bit.Name = "reportlist_32bit";
            this.reportlist_32bit.Size = new System.Drawing.Size(428, 125);
            this.reportlist_32bit.GridLines = true;
            this.reportlist_32bit.HideSelection = false;
            this.reportlist_32bit.View = System.Windows.Forms.View.Details;
            this.reportlist_32bit.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader4, this.columnHeader5, this.columnHeader6 });
            this.reportlist_32bit.Items.AddRange(new System.Windows.Forms.ListViewItem[] { report32Item1, report32Item2, report32Item3, report32Item4, report32Item5, report32Item6 });
            //
            // updateButton
            //
            this.updateButton.Location = new System.Drawing.Point(6, 577);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(428, 23);
            this.updateButton.Text = "Update Reported Module Values";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            //
            // label26
            //
            this.label26.Location = new System.Drawing.Point(6, 611);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(40, 13);
            this.label26.Text = "Relay 1";
            this.label26.AutoSize = true;
            //
            // btnrelay1high
            //
            this.btnrelay1high.Location = new System.Drawing.Point(50, 606);
            this.btnrelay1high.Name = "btnrelay1high";
            this.btnrelay1high.Size = new System.Drawing.Size(75, 23);
            this.btnrelay1high.Text = "Energize";
            this.btnrelay1high.UseVisualStyleBackColor = true;
            this.btnrelay1high.Click += new System.EventHandler(this.btnrelay1high_Click);
            //
            // btnrelay1low
            //
            this.btnrelay1low.Location = new System.Drawing.Point(129, 606);
            this.btnrelay1low.Name = "btnrelay1low";
            this.btnrelay1low.Size = new System.Drawing.Size(75, 23);
            this.btnrelay1low.Text = "De-energize";
            this.btnrelay1low.UseVisualStyleBackColor = true;
            this.btnrelay1low.Click += new System.EventHandler(this.btnrelay1low_Click);
            //
            // label20
            //
            this.label20.Location = new System.Drawing.Point(226, 611);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(40, 13);
            this.label20.Text = "Relay 2";
            this.label20.AutoSize = true;
            //
            // btnrelay2high
            //
            this.btnrelay2high.Location = new System.Drawing.Point(270, 606);
            this.btnrelay2high.Name = "btnrelay2high";
            this.btnrelay2high.Size = new System.Drawing.Size(75, 23);
            this.btnrelay2high.Text = "Energize";
            this.btnrelay2high.UseVisualStyleBackColor = true;
            this.btnrelay2high.Click += new System.EventHandler(this.btnrelay2high_Click);
            //
            // btnrelay2low
            //
            this.btnrelay2low.Location = new System.Drawing.Point(349, 606);
            this.btnrelay2low.Name = "btnrelay2low";
            this.btnrelay2low.Size = new System.Drawing.Size(75, 23);
            this.btnrelay2low.Text = "De-energize";
            this.btnrelay2low.UseVisualStyleBackColor = true;
            this.btnrelay2low.Click += new System.EventHandler(this.btnrelay2low_Click);
            //
            // label19
            //
            this.label19.Location = new System.Drawing.Point(6, 640);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(30, 13);
            this.label19.Text = "AO1";
            this.label19.AutoSize = true;
            //
            // ao0
            //
            this.ao0.Location = new System.Drawing.Point(36, 637);
            this.ao0.Name = "ao0";
            this.ao0.Size = new System.Drawing.Size(40, 20);
            //
            // setao0
            //
            this.setao0.Location = new System.Drawing.Point(78, 636);
            this.setao0.Name = "setao0";
            this.setao0.Size = new System.Drawing.Size(32, 23);
            this.setao0.Text = "Set";
            this.setao0.UseVisualStyleBackColor = true;
            this.setao0.Click += new System.EventHandler(this.setao0_Click);
            //
            // label21
            //
            this.label21.Location = new System.Drawing.Point(114, 640);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(30, 13);
            this.label21.Text = "AO2";
            this.label21.AutoSize = true;
            //
            // ao1
            //
            this.ao1.Location = new System.Drawing.Point(144, 637);
            this.ao1.Name = "ao1";
            this.ao1.Size = new System.Drawing.Size(40, 20);
            //
            // setao1
            //
            this.setao1.Location = new System.Drawing.Point(186, 636);
            this.setao1.Name = "setao1";
            this.setao1.Size = new System.Drawing.Size(32, 23);
            this.setao1.Text = "Set";
            this.setao1.UseVisualStyleBackColor = true;
            this.setao1.Click += new System.EventHandler(this.setao1_Click);
            //
            // label22
            //
            this.label22.Location = new System.Drawing.Point(222, 640);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(30, 13);
            this.label22.Text = "AO3";
            this.label22.AutoSize = true;
            //
            // ao2
            //
            this.ao2.Location = new System.Drawing.Point(252, 637);
            this.ao2.Name = "ao2";
            this.ao2.Size = new System.Drawing.Size(40, 20);
            //
            // setao2
            //
            this.setao2.Location = new System.Drawing.Point(294, 636);
            this.setao2.Name = "setao2";
            this.setao2.Size = new System.Drawing.Size(32, 23);
            this.setao2.Text = "Set";
            this.setao2.UseVisualStyleBackColor = true;
            this.setao2.Click += new System.EventHandler(this.setao2_Click);
            //
            // label23
            //
            this.label23.Location = new System.Drawing.Point(330, 640);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(30, 13);
            this.label23.Text = "AO4";
            this.label23.AutoSize = true;
            //
            // ao3
            //
            this.ao3.Location = new System.Drawing.Point(360, 637);
            this.ao3.Name = "ao3";
            this.ao3.Size = new System.Drawing.Size(40, 20);
            //
            // setao3
            //
            this.setao3.Location = new System.Drawing.Point(402, 636);
            this.setao3.Name = "setao3";
            this.setao3.Size = new System.Drawing.Size(32, 23);
            this.setao3.Text = "Set";
            this.setao3.UseVisualStyleBackColor = true;
            this.setao3.Click += new System.EventHandler(this.setao3_Click);
            //
            // Field
            //
            this.Field.Text = "Field";
            this.Field.Width = 110;
            //
            // Value
            //
            this.Value.Text = "Value";
            this.Value.Width = 110;
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Addr";
            this.columnHeader1.Width = 45;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 250;
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "Value";
            this.columnHeader3.Width = 110;
            //
            // columnHeader4
            //
            this.columnHeader4.Text = "Addr";
            this.columnHeader4.Width = 45;
            //
            // columnHeader5
            //
            this.columnHeader5.Text = "Description";
            this.columnHeader5.Width = 250;
            //
            // columnHeader6
            //
            this.columnHeader6.Text = "Value";
            this.columnHeader6.Width = 110;
            //
            // mbmenustrip
            //
            this.mbmenustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.fileToolStripMenuItem, this.status, this.settingsToolStripMenuItem, this.toolsToolStripMenuItem, this.updatesToolStripMenuItem, this.helpToolStripMenuItem });
            this.mbmenustrip.Location = new System.Drawing.Point(0, 0);
            this.mbmenustrip.Name = "mbmenustrip";
            this.mbmenustrip.Size = new System.Drawing.Size(1000, 24);
            //
            // menuStrip1
            //
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.updateAvailable, this.radioupdateAvailable, this.radioWarning });
            this.menuStrip1.Location = new System.Drawing.Point(0, 24);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            //
            // fileToolStripMenuItem
            //
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.saveSettingsToFileToolStripMenuItem, this.loadSettingsFromFileToolStripMenuItem, this.exitToolStripMenuItem });
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            //
            // saveSettingsToFileToolStripMenuItem
            //
            this.saveSettingsToFileToolStripMenuItem.Name = "saveSettingsToFileToolStripMenuItem";
            this.saveSettingsToFileToolStripMenuItem.Text = "Save Settings to File";
            this.saveSettingsToFileToolStripMenuItem.Click += new System.EventHandler(this.saveSettingsToFileToolStripMenuItem_Click);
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
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.digitalInputDebounceToolStripMenuItem, this.stateChangeLatchSettingsToolStripMenuItem, this.cryptoAP });
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings";
            //
            // digitalInputDebounceToolStripMenuItem
            //
            this.digitalInputDebounceToolStripMenuItem.Name = "digitalInputDebounceToolStripMenuItem";
            this.digitalInputDebounceToolStripMenuItem.Text = "Digital Input Debounce";
            this.digitalInputDebounceToolStripMenuItem.Click += new System.EventHandler(this.digitalInputDebounceToolStripMenuItem_Click);
            //
            // stateChangeLatchSettingsToolStripMenuItem
            //
            this.stateChangeLatchSettingsToolStripMenuItem.Name = "stateChangeLatchSettingsToolStripMenuItem";
            this.stateChangeLatchSettingsToolStripMenuItem.Text = "State Change Latch Settings";
            this.stateChangeLatchSettingsToolStripMenuItem.Click += new System.EventHandler(this.stateChangeLatchSettingsToolStripMenuItem_Click);
            //
            // cryptoAP
            //
            this.cryptoAP.Name = "cryptoAP";
            this.cryptoAP.Text = "Set Encryption Key Unrecoverable";
            this.cryptoAP.CheckOnClick = true;
            this.cryptoAP.Visible = false;
            this.cryptoAP.Click += new System.EventHandler(this.crypto_hidePWField);
            //
            // toolsToolStripMenuItem
            //
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.debugTerminalToolStripMenuItem, this.clearCountersToolStripMenuItem, this.analogSensorZeroToolStripMenuItem });
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            //
            // debugTerminalToolStripMenuItem
            //
            this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            //
            // clearCountersToolStripMenuItem
            //
            this.clearCountersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.zeroAllCountersToolStripMenuItem, this.clearCounter1ToolStripMenuItem, this.clearCounter2ToolStripMenuItem });
            this.clearCountersToolStripMenuItem.Name = "clearCountersToolStripMenuItem";
            this.clearCountersToolStripMenuItem.Text = "Zero Counters";
            //
            // zeroAllCountersToolStripMenuItem
            //
            this.zeroAllCountersToolStripMenuItem.Name = "zeroAllCountersToolStripMenuItem";
            this.zeroAllCountersToolStripMenuItem.Text = "Zero All Counters";
            this.zeroAllCountersToolStripMenuItem.Click += new System.EventHandler(this.clearAllCountersToolStripMenuItem_Click);
            //
            // clearCounter1ToolStripMenuItem
            //
            this.clearCounter1ToolStripMenuItem.Name = "clearCounter1ToolStripMenuItem";
            this.clearCounter1ToolStripMenuItem.Text = "Zero Counter 1";
            this.clearCounter1ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter1ToolStripMenuItem_Click);
            //
            // clearCounter2ToolStripMenuItem
            //
            this.clearCounter2ToolStripMenuItem.Name = "clearCounter2ToolStripMenuItem";
            this.clearCounter2ToolStripMenuItem.Text = "Zero Counter 2";
            this.clearCounter2ToolStripMenuItem.Click += new System.EventHandler(this.clearCounter2ToolStripMenuItem_Click);
            //
            // analogSensorZeroToolStripMenuItem
            //
            this.analogSensorZeroToolStripMenuItem.Name = "analogSensorZeroToolStripMenuItem";
            this.analogSensorZeroToolStripMenuItem.Text = "Analog Sensor Zero";
            this.analogSensorZeroToolStripMenuItem.Click += new System.EventHandler(this.analogSensorZeroToolStripMenuItem_Click);
            //
            // updatesToolStripMenuItem
            //
            this.updatesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.upgradeMainboardFirmwareToolStripMenuItem, this.upgradeRadioFirmwareToolStripMenuItem });
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Text = "Updates";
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
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.openDeviceManagerToolStripMenuItem, this.fenleTecWebsiteToolStripMenuItem, this.toolStripSeparator1, this.helpToolStripMenuItem1 });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            //
            // openDeviceManagerToolStripMenuItem
            //
            this.openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            this.openDeviceManagerToolStripMenuItem.Text = "Open Device Manager";
            this.openDeviceManagerToolStripMenuItem.Click += new System.EventHandler(this.openDeviceManagerToolStripMenuItem_Click);
            //
            // fenleTecWebsiteToolStripMenuItem
            //
            this.fenleTecWebsiteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.firmwareDownloadToolStripMenuItem });
            this.fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            this.fenleTecWebsiteToolStripMenuItem.Text = "FenleTec Website";
            this.fenleTecWebsiteToolStripMenuItem.Click += new System.EventHandler(this.fenleTecWebsiteToolStripMenuItem_Click);
            //
            // firmwareDownloadToolStripMenuItem
            //
            this.firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            this.firmwareDownloadToolStripMenuItem.Text = "Customer Login";
            this.firmwareDownloadToolStripMenuItem.Click += new System.EventHandler(this.firmwareDownloadToolStripMenuItem_Click);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            //
            // helpToolStripMenuItem1
            //
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            this.helpToolStripMenuItem1.Text = "Help";
            this.helpToolStripMenuItem1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            //
            // status
            //
            this.status.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.status.Name = "status";
            this.status.AutoSize = false;
            this.status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.status.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.status.ReadOnly = true;
            this.status.Size = new System.Drawing.Size(80, 20);
            this.status.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // updateAvailable
            //
            this.updateAvailable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.updateAvailable.Name = "updateAvailable";
            this.updateAvailable.Text = "Firmware Update Available";
            this.updateAvailable.BackColor = System.Drawing.Color.LimeGreen;
            this.updateAvailable.ReadOnly = true;
            this.updateAvailable.Size = new System.Drawing.Size(160, 20);
            this.updateAvailable.Visible = false;
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            //
            // radioupdateAvailable
            //
            this.radioupdateAvailable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.radioupdateAvailable.Name = "radioupdateAvailable";
            this.radioupdateAvailable.Text = "Radio Update Available";
            this.radioupdateAvailable.BackColor = System.Drawing.Color.LimeGreen;
            this.radioupdateAvailable.ReadOnly = true;
            this.radioupdateAvailable.Size = new System.Drawing.Size(140, 20);
            this.radioupdateAvailable.Visible = false;
            this.radioupdateAvailable.Click += new System.EventHandler(this.radioupdateAvailable_Click);
            //
            // radioWarning
            //
            this.radioWarning.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.radioWarning.Name = "radioWarning";
            this.radioWarning.Text = "Radio is sleeping: update the radio";
            this.radioWarning.BackColor = System.Drawing.Color.Red;
            this.radioWarning.ReadOnly = true;
            this.radioWarning.Size = new System.Drawing.Size(200, 20);
            this.radioWarning.Visible = false;
            this.radioWarning.Click += new System.EventHandler(this.radioWarning_Click);
            //
            // mbstatus
            //
            this.mbstatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mbstatuslabel });
            this.mbstatus.Location = new System.Drawing.Point(0, 722);
            this.mbstatus.Name = "mbstatus";
            this.mbstatus.Size = new System.Drawing.Size(1000, 22);
            //
            // mbstatuslabel
            //
            this.mbstatuslabel.Name = "mbstatuslabel";
            this.mbstatuslabel.Text = "Not Connected";
            this.mbstatuslabel.TextChanged += new System.EventHandler(this.mbstatuslabel_TextChanged);
            //
            // openNodeFileDialog
            //
            this.openNodeFileDialog.Filter = "Firmware Files (*.fwi)|*.fwi";
            //
            // frmWirelessIO_Module
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 744);
            this.Controls.Add(this.mbcomBox);
            this.Controls.Add(this.mbconnect);
            this.Controls.Add(this.mbconfiglist);
            this.Controls.Add(this.cryptoBox);
            this.Controls.Add(this.settingsBox);
            this.Controls.Add(this.relayBox);
            this.Controls.Add(this.analogoutBox);
            this.Controls.Add(this.analogbox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mbstatus);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.mbmenustrip);
            this.MainMenuStrip = this.mbmenustrip;
            this.Name = "frmWirelessIO_Module";
            this.Text = "Wireless I/O Module";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWirelessIO_Module_FormClosing);
            this.Shown += new System.EventHandler(this.frmWirelessIO_Module_Shown);
            this.mbcomBox.ResumeLayout(false);
            this.mbcomBox.PerformLayout();
            this.cryptoBox.ResumeLayout(false);
            this.cryptoBox.PerformLayout();
            this.settingsBox.ResumeLayout(false);
            this.settingsBox.PerformLayout();
            this.relayBox.ResumeLayout(false);
            this.relayBox.PerformLayout();
            this.analogoutBox.ResumeLayout(false);
            this.analogoutBox.PerformLayout();
            this.analogbox.ResumeLayout(false);
            this.analogbox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.mbmenustrip.ResumeLayout(false);
            this.mbmenustrip.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mbstatus.ResumeLayout(false);
            this.mbstatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
