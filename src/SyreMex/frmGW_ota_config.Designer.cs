using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;


namespace SyreMex
{
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
    {

        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Mainboard Version"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Radio Version"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Radio Address"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Radio Network"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Radio Network Group"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Checkin Interval"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Modbus ID"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[]
            {
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Node Name"),
                new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "Unknown")}, -1);

            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGW_ota_config));
            this.generalbox = new System.Windows.Forms.GroupBox();
            this.checkinbox = new System.Windows.Forms.ComboBox();
            this.setradiomode = new System.Windows.Forms.Button();
            this.radiomodebox = new System.Windows.Forms.ComboBox();
            this.lblradiomode = new System.Windows.Forms.Label();
            this.setnodename = new System.Windows.Forms.Button();
            this.setcheckininterval = new System.Windows.Forms.Button();
            this.nodenamebox = new System.Windows.Forms.TextBox();
            this.lblnodename = new System.Windows.Forms.Label();
            this.setmodbusidBtn = new System.Windows.Forms.Button();
            this.modbusidbox = new System.Windows.Forms.TextBox();
            this.lblmodbusid = new System.Windows.Forms.Label();
            this.lblcheckin = new System.Windows.Forms.Label();
            this.ncconfiglist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.lblnodetype = new System.Windows.Forms.Label();
            this.analogbox = new System.Windows.Forms.GroupBox();
            this.setscalevaluesB = new System.Windows.Forms.Button();
            this.scalehighboxB = new System.Windows.Forms.TextBox();
            this.scalelowboxB = new System.Windows.Forms.TextBox();
            this.lblscalehighB = new System.Windows.Forms.Label();
            this.lblscalelowB = new System.Windows.Forms.Label();
            this.scaletypeboxB = new System.Windows.Forms.ComboBox();
            this.lblscalingtypeB = new System.Windows.Forms.Label();
            this.setscalevaluesA = new System.Windows.Forms.Button();
            this.scalehighboxA = new System.Windows.Forms.TextBox();
            this.scalelowboxA = new System.Windows.Forms.TextBox();
            this.lblscalelowA = new System.Windows.Forms.Label();
            this.scaletypeboxA = new System.Windows.Forms.ComboBox();
            this.lblscalingtypeA = new System.Windows.Forms.Label();
            this.lblscalehighA = new System.Windows.Forms.Label();
            this.analogzerobox = new System.Windows.Forms.GroupBox();
            this.analogzeropanel = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.chBzero = new System.Windows.Forms.RadioButton();
            this.chAzero = new System.Windows.Forms.RadioButton();
            this.gbZeroDeadband = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbZeroDeadband = new System.Windows.Forms.TextBox();
            this.btnZeroDeadbandGet = new System.Windows.Forms.Button();
            this.btnZeroDeadbandSet = new System.Windows.Forms.Button();
            this.btnScaledzero = new System.Windows.Forms.RadioButton();
            this.btn15zero = new System.Windows.Forms.RadioButton();
            this.btn420zero = new System.Windows.Forms.RadioButton();
            this.resetzero = new System.Windows.Forms.Button();
            this.readzero = new System.Windows.Forms.Button();
            this.zerolabel = new System.Windows.Forms.Label();
            this.setzero = new System.Windows.Forms.Button();
            this.units = new System.Windows.Forms.Label();
            this.zeroval = new System.Windows.Forms.TextBox();
            this.lblzerovalue = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbDigital = new System.Windows.Forms.GroupBox();
            this.relay2setmode = new System.Windows.Forms.Button();
            this.relay1setmode = new System.Windows.Forms.Button();
            this.relay2mode = new System.Windows.Forms.ComboBox();
            this.relay1mode = new System.Windows.Forms.ComboBox();
            this.lblchan2 = new System.Windows.Forms.Label();
            this.lblchan1 = new System.Windows.Forms.Label();
            this.setstatechange = new System.Windows.Forms.Button();
            this.statechangebox = new System.Windows.Forms.ComboBox();
            this.lblstatechange = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ncconfiglabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.nodetype = new System.Windows.Forms.Label();
            this.btnForceCheckin = new System.Windows.Forms.Button();
            this.openConfigDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveConfigDialog = new System.Windows.Forms.SaveFileDialog();
            this.lblconfiguration = new System.Windows.Forms.Label();
            this.refreshbtn = new System.Windows.Forms.Button();
            this.relaybox = new System.Windows.Forms.GroupBox();
            this.setfailsafetimer2 = new System.Windows.Forms.Button();
            this.failsafetimer2 = new System.Windows.Forms.ComboBox();
            this.lblrelayfailsafe2 = new System.Windows.Forms.Label();
            this.setfailsafetimer = new System.Windows.Forms.Button();
            this.failsafetimer = new System.Windows.Forms.ComboBox();
            this.lblrelayfailsafe = new System.Windows.Forms.Label();
            this.btnrelay2low = new System.Windows.Forms.Button();
            this.btnrelay2high = new System.Windows.Forms.Button();
            this.btnrelay1low = new System.Windows.Forms.Button();
            this.btnrelay1high = new System.Windows.Forms.Button();
            this.lblrelay2 = new System.Windows.Forms.Label();
            this.lblrelay1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.status = new System.Windows.Forms.ToolStripTextBox();
            this.additionalSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkProvisioningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editAdaptiveReportingSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stateChangeLatchSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalInputDebounceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.specificGravityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureForNAMURToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setSensorPowerModeHIGHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureForElectrolabDLS2100ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioStatsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroBothCountersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroCounter2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroTotalVolumeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.floatScoutCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogSensorCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.thermoCoupleZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.electrolabDLS2100ConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modbusRegistersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbTurbine = new System.Windows.Forms.GroupBox();
            this.setkfactor = new System.Windows.Forms.Button();
            this.kfactor = new System.Windows.Forms.TextBox();
            this.lblkfactor = new System.Windows.Forms.Label();
            this.gbAlarms = new System.Windows.Forms.GroupBox();
            this.lblalarmB = new System.Windows.Forms.Label();
            this.lblalarmA = new System.Windows.Forms.Label();
            this.chkbxAlarmBHi = new System.Windows.Forms.CheckBox();
            this.chkbxAlarmBLo = new System.Windows.Forms.CheckBox();
            this.alarmBLoVal = new System.Windows.Forms.TextBox();
            this.alarmBHiVal = new System.Windows.Forms.TextBox();
            this.chkbxAlarmAHi = new System.Windows.Forms.CheckBox();
            this.chkbxAlarmALo = new System.Windows.Forms.CheckBox();
            this.alarmALoVal = new System.Windows.Forms.TextBox();
            this.btnSetAlarmSettings = new System.Windows.Forms.Button();
            this.alarmAHiVal = new System.Windows.Forms.TextBox();
            this.lblsolarwarning = new System.Windows.Forms.Label();
            this.battlifeboxA2 = new System.Windows.Forms.GroupBox();
            this.lblCurrentSensor2 = new System.Windows.Forms.Label();
            this.tbCurrentSensor2 = new System.Windows.Forms.TextBox();
            this.tbCurrentSensor1 = new System.Windows.Forms.TextBox();
            this.lblCurrentSensor1 = new System.Windows.Forms.Label();
            this.lblBattLifeBox = new System.Windows.Forms.Label();
            this.lblsensorontime = new System.Windows.Forms.Label();
            this.sensorpower = new System.Windows.Forms.Button();
            this.sensoronbox = new System.Windows.Forms.TextBox();
            this.setsensorontime = new System.Windows.Forms.Button();
            this.alwaysonsensor = new System.Windows.Forms.CheckBox();
            this.sensormodebox = new System.Windows.Forms.ComboBox();
            this.setsensormode = new System.Windows.Forms.Button();
            this.lblpowermode = new System.Windows.Forms.Label();
            this.lblsensorpower = new System.Windows.Forms.Label();
            this.lblsensorontimeB = new System.Windows.Forms.Label();
            this.sensoronboxB = new System.Windows.Forms.TextBox();
            this.setsensorontimeB = new System.Windows.Forms.Button();
            this.sensorpowerpanel = new System.Windows.Forms.Panel();
            this.chBpower = new System.Windows.Forms.RadioButton();
            this.chApower = new System.Windows.Forms.RadioButton();
            this.sensorpowerbox = new System.Windows.Forms.GroupBox();
            this.baudbox = new System.Windows.Forms.ComboBox();
            this.lblmbbaud = new System.Windows.Forms.Label();
            this.lblmbuart = new System.Windows.Forms.Label();
            this.uartbox = new System.Windows.Forms.ComboBox();
            this.lblcmdpause = new System.Windows.Forms.Label();
            this.lblcmdtimeout = new System.Windows.Forms.Label();
            this.lblchangedevice = new System.Windows.Forms.Label();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.cmdtimeout = new System.Windows.Forms.ComboBox();
            this.cmdpause = new System.Windows.Forms.ComboBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnLoadSteps = new System.Windows.Forms.Button();
            this.btnSaveSteps = new System.Windows.Forms.Button();
            this.gbRegisterAddressingMode = new System.Windows.Forms.GroupBox();
            this.rbOneBased = new System.Windows.Forms.RadioButton();
            this.rbZeroBased = new System.Windows.Forms.RadioButton();
            this.dgvProgramSteps = new System.Windows.Forms.DataGridView();
            this.ModbusID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.funcCodeComboBox = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.RegisterAdddrwess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.regSizeComboBox = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.modbusstepsbox = new System.Windows.Forms.GroupBox();
            this.lblCountLimit = new System.Windows.Forms.Label();
            this.generalbox.SuspendLayout();
            this.analogbox.SuspendLayout();
            this.analogzerobox.SuspendLayout();
            this.analogzeropanel.SuspendLayout();
            this.gbZeroDeadband.SuspendLayout();
            this.gbDigital.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.relaybox.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.gbTurbine.SuspendLayout();
            this.gbAlarms.SuspendLayout();
            this.battlifeboxA2.SuspendLayout();
            this.sensorpowerpanel.SuspendLayout();
            this.sensorpowerbox.SuspendLayout();
            this.gbRegisterAddressingMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgramSteps)).BeginInit();
            this.modbusstepsbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // generalbox
            // 
            this.generalbox.Controls.Add(this.checkinbox);
            this.generalbox.Controls.Add(this.setradiomode);
            this.generalbox.Controls.Add(this.radiomodebox);
            this.generalbox.Controls.Add(this.lblradiomode);
            this.generalbox.Controls.Add(this.setnodename);
            this.generalbox.Controls.Add(this.setcheckininterval);
            this.generalbox.Controls.Add(this.nodenamebox);
            this.generalbox.Controls.Add(this.lblnodename);
            this.generalbox.Controls.Add(this.setmodbusidBtn);
            this.generalbox.Controls.Add(this.modbusidbox);
            this.generalbox.Controls.Add(this.lblmodbusid);
            this.generalbox.Controls.Add(this.lblcheckin);
            this.generalbox.Enabled = false;
            this.generalbox.Location = new System.Drawing.Point(242, 46);
            this.generalbox.Name = "generalbox";
            this.generalbox.Size = new System.Drawing.Size(231, 111);
            this.generalbox.TabIndex = 2;
            this.generalbox.TabStop = false;
            this.generalbox.Text = "General";
            // 
            // checkinbox
            // 
            this.checkinbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkinbox.FormattingEnabled = true;
            this.checkinbox.ItemHeight = 13;
            this.checkinbox.Items.AddRange(new object[] {
            "1 minute",
            "2 minutes",
            "4.5 minutes",
            "10 minutes",
            "30 minutes",
            "60 minutes",
            "5 seconds",
            "15 seconds"});
            this.checkinbox.Location = new System.Drawing.Point(96, 13);
            this.checkinbox.MaxDropDownItems = 12;
            this.checkinbox.Name = "checkinbox";
            this.checkinbox.Size = new System.Drawing.Size(79, 21);
            this.checkinbox.TabIndex = 0;
            this.checkinbox.SelectedIndexChanged += new System.EventHandler(this.checkinbox_SelectedIndexChanged);
            this.checkinbox.TextChanged += new System.EventHandler(this.checkinbox_TextChanged);
            // 
            // setradiomode
            // 
            this.setradiomode.Location = new System.Drawing.Point(181, 77);
            this.setradiomode.Name = "setradiomode";
            this.setradiomode.Size = new System.Drawing.Size(41, 23);
            this.setradiomode.TabIndex = 7;
            this.setradiomode.Text = "Set";
            this.setradiomode.UseVisualStyleBackColor = true;
            this.setradiomode.Click += new System.EventHandler(this.setradiomode_Click);
            // 
            // radiomodebox
            // 
            this.radiomodebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radiomodebox.FormattingEnabled = true;
            this.radiomodebox.ItemHeight = 13;
            this.radiomodebox.Location = new System.Drawing.Point(74, 79);
            this.radiomodebox.Name = "radiomodebox";
            this.radiomodebox.Size = new System.Drawing.Size(102, 21);
            this.radiomodebox.TabIndex = 6;
            this.radiomodebox.SelectedIndexChanged += new System.EventHandler(this.radiomodebox_SelectedIndexChanged);
            // 
            // lblradiomode
            // 
            this.lblradiomode.AutoSize = true;
            this.lblradiomode.Location = new System.Drawing.Point(6, 82);
            this.lblradiomode.Name = "lblradiomode";
            this.lblradiomode.Size = new System.Drawing.Size(65, 13);
            this.lblradiomode.TabIndex = 58;
            this.lblradiomode.Text = "Radio Mode";
            // 
            // setnodename
            // 
            this.setnodename.Location = new System.Drawing.Point(181, 55);
            this.setnodename.Name = "setnodename";
            this.setnodename.Size = new System.Drawing.Size(41, 23);
            this.setnodename.TabIndex = 5;
            this.setnodename.Text = "Set";
            this.setnodename.UseVisualStyleBackColor = true;
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            // 
            // setcheckininterval
            // 
            this.setcheckininterval.Location = new System.Drawing.Point(181, 11);
            this.setcheckininterval.Name = "setcheckininterval";
            this.setcheckininterval.Size = new System.Drawing.Size(41, 23);
            this.setcheckininterval.TabIndex = 1;
            this.setcheckininterval.Text = "Set";
            this.setcheckininterval.UseVisualStyleBackColor = true;
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckininterval_Click);
            // 
            // nodenamebox
            // 
            this.nodenamebox.Location = new System.Drawing.Point(74, 57);
            this.nodenamebox.MaxLength = 10;
            this.nodenamebox.Name = "nodenamebox";
            this.nodenamebox.Size = new System.Drawing.Size(101, 20);
            this.nodenamebox.TabIndex = 4;
            this.nodenamebox.TextChanged += new System.EventHandler(this.nodenamebox_TextChanged);
            this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
            // 
            // lblnodename
            // 
            this.lblnodename.AutoSize = true;
            this.lblnodename.Location = new System.Drawing.Point(6, 60);
            this.lblnodename.Name = "lblnodename";
            this.lblnodename.Size = new System.Drawing.Size(64, 13);
            this.lblnodename.TabIndex = 53;
            this.lblnodename.Text = "Node Name";
            // 
            // setmodbusidBtn
            // 
            this.setmodbusidBtn.Location = new System.Drawing.Point(181, 33);
            this.setmodbusidBtn.Name = "setmodbusidBtn";
            this.setmodbusidBtn.Size = new System.Drawing.Size(41, 23);
            this.setmodbusidBtn.TabIndex = 3;
            this.setmodbusidBtn.Text = "Set";
            this.setmodbusidBtn.UseVisualStyleBackColor = true;
            this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusidBtn_Click);
            // 
            // modbusidbox
            // 
            this.modbusidbox.Location = new System.Drawing.Point(96, 35);
            this.modbusidbox.Name = "modbusidbox";
            this.modbusidbox.Size = new System.Drawing.Size(79, 20);
            this.modbusidbox.TabIndex = 2;
            this.modbusidbox.TextChanged += new System.EventHandler(this.modbusidbox_TextChanged);
            // 
            // lblmodbusid
            // 
            this.lblmodbusid.AutoSize = true;
            this.lblmodbusid.Location = new System.Drawing.Point(6, 38);
            this.lblmodbusid.Name = "lblmodbusid";
            this.lblmodbusid.Size = new System.Drawing.Size(59, 13);
            this.lblmodbusid.TabIndex = 48;
            this.lblmodbusid.Text = "Modbus ID";
            // 
            // lblcheckin
            // 
            this.lblcheckin.AutoSize = true;
            this.lblcheckin.Location = new System.Drawing.Point(6, 16);
            this.lblcheckin.Name = "lblcheckin";
            this.lblcheckin.Size = new System.Drawing.Size(84, 13);
            this.lblcheckin.TabIndex = 39;
            this.lblcheckin.Text = "Checkin Interval";
            // 
            // ncconfiglist
            // 
            this.ncconfiglist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Value});
            this.ncconfiglist.GridLines = true;
            this.ncconfiglist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ncconfiglist.HideSelection = false;
            listViewItem1.Tag = "";
            listViewItem7.Tag = "";
            this.ncconfiglist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8});
            this.ncconfiglist.Location = new System.Drawing.Point(12, 156);
            this.ncconfiglist.Name = "ncconfiglist";
            this.ncconfiglist.Size = new System.Drawing.Size(224, 363);
            this.ncconfiglist.TabIndex = 1;
            this.ncconfiglist.TabStop = false;
            this.ncconfiglist.UseCompatibleStateImageBehavior = false;
            this.ncconfiglist.View = System.Windows.Forms.View.Details;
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
            // lblnodetype
            // 
            this.lblnodetype.AutoSize = true;
            this.lblnodetype.Location = new System.Drawing.Point(12, 33);
            this.lblnodetype.Name = "lblnodetype";
            this.lblnodetype.Size = new System.Drawing.Size(63, 13);
            this.lblnodetype.TabIndex = 2;
            this.lblnodetype.Text = "Node Type:";
            // 
            // analogbox
            // 
            this.analogbox.Controls.Add(this.setscalevaluesB);
            this.analogbox.Controls.Add(this.scalehighboxB);
            this.analogbox.Controls.Add(this.scalelowboxB);
            this.analogbox.Controls.Add(this.lblscalehighB);
            this.analogbox.Controls.Add(this.lblscalelowB);
            this.analogbox.Controls.Add(this.scaletypeboxB);
            this.analogbox.Controls.Add(this.lblscalingtypeB);
            this.analogbox.Controls.Add(this.setscalevaluesA);
            this.analogbox.Controls.Add(this.scalehighboxA);
            this.analogbox.Controls.Add(this.scalelowboxA);
            this.analogbox.Controls.Add(this.lblscalelowA);
            this.analogbox.Controls.Add(this.scaletypeboxA);
            this.analogbox.Controls.Add(this.lblscalingtypeA);
            this.analogbox.Controls.Add(this.lblscalehighA);
            this.analogbox.Enabled = false;
            this.analogbox.Location = new System.Drawing.Point(242, 330);
            this.analogbox.Name = "analogbox";
            this.analogbox.Size = new System.Drawing.Size(231, 154);
            this.analogbox.TabIndex = 4;
            this.analogbox.TabStop = false;
            this.analogbox.Text = "Analog 4-20mA/1-5V Scaling";
            // 
            // setscalevaluesB
            // 
            this.setscalevaluesB.Location = new System.Drawing.Point(182, 101);
            this.setscalevaluesB.Name = "setscalevaluesB";
            this.setscalevaluesB.Size = new System.Drawing.Size(41, 42);
            this.setscalevaluesB.TabIndex = 33;
            this.setscalevaluesB.Text = "Set";
            this.setscalevaluesB.UseVisualStyleBackColor = true;
            this.setscalevaluesB.Click += new System.EventHandler(this.setscalevaluesB_Click);
            // 
            // scalehighboxB
            // 
            this.scalehighboxB.Location = new System.Drawing.Point(123, 123);
            this.scalehighboxB.Name = "scalehighboxB";
            this.scalehighboxB.Size = new System.Drawing.Size(56, 20);
            this.scalehighboxB.TabIndex = 32;
            // 
            // scalelowboxB
            // 
            this.scalelowboxB.Location = new System.Drawing.Point(123, 101);
            this.scalelowboxB.Name = "scalelowboxB";
            this.scalelowboxB.Size = new System.Drawing.Size(56, 20);
            this.scalelowboxB.TabIndex = 31;
            // 
            // lblscalehighB
            // 
            this.lblscalehighB.AutoSize = true;
            this.lblscalehighB.Location = new System.Drawing.Point(6, 126);
            this.lblscalehighB.Name = "lblscalehighB";
            this.lblscalehighB.Size = new System.Drawing.Size(107, 13);
            this.lblscalehighB.TabIndex = 36;
            this.lblscalehighB.Text = "Scaling B High Value";
            // 
            // lblscalelowB
            // 
            this.lblscalelowB.AutoSize = true;
            this.lblscalelowB.Location = new System.Drawing.Point(6, 104);
            this.lblscalelowB.Name = "lblscalelowB";
            this.lblscalelowB.Size = new System.Drawing.Size(105, 13);
            this.lblscalelowB.TabIndex = 35;
            this.lblscalelowB.Text = "Scaling B Low Value";
            // 
            // scaletypeboxB
            // 
            this.scaletypeboxB.FormattingEnabled = true;
            this.scaletypeboxB.Items.AddRange(new object[] {
            "None",
            "4-20mA",
            "1-5V"});
            this.scaletypeboxB.Location = new System.Drawing.Point(123, 79);
            this.scaletypeboxB.Name = "scaletypeboxB";
            this.scaletypeboxB.Size = new System.Drawing.Size(100, 21);
            this.scaletypeboxB.TabIndex = 30;
            this.scaletypeboxB.Text = "None";
            // 
            // lblscalingtypeB
            // 
            this.lblscalingtypeB.AutoSize = true;
            this.lblscalingtypeB.Location = new System.Drawing.Point(6, 82);
            this.lblscalingtypeB.Name = "lblscalingtypeB";
            this.lblscalingtypeB.Size = new System.Drawing.Size(71, 13);
            this.lblscalingtypeB.TabIndex = 34;
            this.lblscalingtypeB.Text = "Scale B Type";
            // 
            // setscalevaluesA
            // 
            this.setscalevaluesA.Location = new System.Drawing.Point(182, 35);
            this.setscalevaluesA.Name = "setscalevaluesA";
            this.setscalevaluesA.Size = new System.Drawing.Size(41, 42);
            this.setscalevaluesA.TabIndex = 3;
            this.setscalevaluesA.Text = "Set";
            this.setscalevaluesA.UseVisualStyleBackColor = true;
            this.setscalevaluesA.Click += new System.EventHandler(this.setscalevaluesA_Click);
            // 
            // scalehighboxA
            // 
            this.scalehighboxA.Location = new System.Drawing.Point(123, 57);
            this.scalehighboxA.Name = "scalehighboxA";
            this.scalehighboxA.Size = new System.Drawing.Size(56, 20);
            this.scalehighboxA.TabIndex = 1;
            // 
            // scalelowboxA
            // 
            this.scalelowboxA.Location = new System.Drawing.Point(123, 35);
            this.scalelowboxA.Name = "scalelowboxA";
            this.scalelowboxA.Size = new System.Drawing.Size(56, 20);
            this.scalelowboxA.TabIndex = 2;
            // 
            // lblscalelowA
            // 
            this.lblscalelowA.AutoSize = true;
            this.lblscalelowA.Location = new System.Drawing.Point(6, 38);
            this.lblscalelowA.Name = "lblscalelowA";
            this.lblscalelowA.Size = new System.Drawing.Size(105, 13);
            this.lblscalelowA.TabIndex = 28;
            this.lblscalelowA.Text = "Scaling A Low Value";
            // 
            // scaletypeboxA
            // 
            this.scaletypeboxA.FormattingEnabled = true;
            this.scaletypeboxA.Items.AddRange(new object[] {
            "None",
            "4-20mA",
            "1-5V"});
            this.scaletypeboxA.Location = new System.Drawing.Point(123, 13);
            this.scaletypeboxA.Name = "scaletypeboxA";
            this.scaletypeboxA.Size = new System.Drawing.Size(100, 21);
            this.scaletypeboxA.TabIndex = 0;
            this.scaletypeboxA.Text = "None";
            // 
            // lblscalingtypeA
            // 
            this.lblscalingtypeA.AutoSize = true;
            this.lblscalingtypeA.Location = new System.Drawing.Point(6, 16);
            this.lblscalingtypeA.Name = "lblscalingtypeA";
            this.lblscalingtypeA.Size = new System.Drawing.Size(71, 13);
            this.lblscalingtypeA.TabIndex = 27;
            this.lblscalingtypeA.Text = "Scale A Type";
            // 
            // lblscalehighA
            // 
            this.lblscalehighA.AutoSize = true;
            this.lblscalehighA.Location = new System.Drawing.Point(6, 60);
            this.lblscalehighA.Name = "lblscalehighA";
            this.lblscalehighA.Size = new System.Drawing.Size(107, 13);
            this.lblscalehighA.TabIndex = 29;
            this.lblscalehighA.Text = "Scaling A High Value";
            // 
            // analogzerobox
            // 
            this.analogzerobox.Controls.Add(this.analogzeropanel);
            this.analogzerobox.Controls.Add(this.gbZeroDeadband);
            this.analogzerobox.Controls.Add(this.btnScaledzero);
            this.analogzerobox.Controls.Add(this.btn15zero);
            this.analogzerobox.Controls.Add(this.btn420zero);
            this.analogzerobox.Controls.Add(this.resetzero);
            this.analogzerobox.Controls.Add(this.readzero);
            this.analogzerobox.Controls.Add(this.zerolabel);
            this.analogzerobox.Controls.Add(this.setzero);
            this.analogzerobox.Controls.Add(this.units);
            this.analogzerobox.Controls.Add(this.zeroval);
            this.analogzerobox.Controls.Add(this.lblzerovalue);
            this.analogzerobox.Controls.Add(this.label6);
            this.analogzerobox.Enabled = false;
            this.analogzerobox.Location = new System.Drawing.Point(12, 522);
            this.analogzerobox.Name = "analogzerobox";
            this.analogzerobox.Size = new System.Drawing.Size(226, 236);
            this.analogzerobox.TabIndex = 6;
            this.analogzerobox.TabStop = false;
            this.analogzerobox.Text = "Analog Sensor Zero";
            // 
            // analogzeropanel
            // 
            this.analogzeropanel.Controls.Add(this.label11);
            this.analogzeropanel.Controls.Add(this.chBzero);
            this.analogzeropanel.Controls.Add(this.chAzero);
            this.analogzeropanel.Location = new System.Drawing.Point(114, 17);
            this.analogzeropanel.Name = "analogzeropanel";
            this.analogzeropanel.Size = new System.Drawing.Size(102, 38);
            this.analogzeropanel.TabIndex = 65;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(3, 2);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 19);
            this.label11.TabIndex = 70;
            this.label11.Text = "Channel:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chBzero
            // 
            this.chBzero.AutoSize = true;
            this.chBzero.Location = new System.Drawing.Point(64, 20);
            this.chBzero.Name = "chBzero";
            this.chBzero.Size = new System.Drawing.Size(32, 17);
            this.chBzero.TabIndex = 69;
            this.chBzero.Text = "B";
            this.chBzero.UseVisualStyleBackColor = true;
            // 
            // chAzero
            // 
            this.chAzero.AutoSize = true;
            this.chAzero.Checked = true;
            this.chAzero.Location = new System.Drawing.Point(64, 3);
            this.chAzero.Name = "chAzero";
            this.chAzero.Size = new System.Drawing.Size(32, 17);
            this.chAzero.TabIndex = 68;
            this.chAzero.TabStop = true;
            this.chAzero.Text = "A";
            this.chAzero.UseVisualStyleBackColor = true;
            // 
            // gbZeroDeadband
            // 
            this.gbZeroDeadband.Controls.Add(this.label13);
            this.gbZeroDeadband.Controls.Add(this.tbZeroDeadband);
            this.gbZeroDeadband.Controls.Add(this.btnZeroDeadbandGet);
            this.gbZeroDeadband.Controls.Add(this.btnZeroDeadbandSet);
            this.gbZeroDeadband.Enabled = false;
            this.gbZeroDeadband.Location = new System.Drawing.Point(11, 157);
            this.gbZeroDeadband.Name = "gbZeroDeadband";
            this.gbZeroDeadband.Size = new System.Drawing.Size(208, 73);
            this.gbZeroDeadband.TabIndex = 65;
            this.gbZeroDeadband.TabStop = false;
            this.gbZeroDeadband.Text = "Negative Deadband";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 49);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(202, 13);
            this.label13.TabIndex = 67;
            this.label13.Text = "Enter a whole value between 0 and 255.";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbZeroDeadband
            // 
            this.tbZeroDeadband.Location = new System.Drawing.Point(6, 22);
            this.tbZeroDeadband.Name = "tbZeroDeadband";
            this.tbZeroDeadband.Size = new System.Drawing.Size(76, 20);
            this.tbZeroDeadband.TabIndex = 66;
            // 
            // btnZeroDeadbandGet
            // 
            this.btnZeroDeadbandGet.Location = new System.Drawing.Point(88, 22);
            this.btnZeroDeadbandGet.Name = "btnZeroDeadbandGet";
            this.btnZeroDeadbandGet.Size = new System.Drawing.Size(50, 20);
            this.btnZeroDeadbandGet.TabIndex = 64;
            this.btnZeroDeadbandGet.Text = "Get";
            this.btnZeroDeadbandGet.UseVisualStyleBackColor = true;
            this.btnZeroDeadbandGet.Click += new System.EventHandler(this.btnZeroDeadbandGet_Click);
            // 
            // btnZeroDeadbandSet
            // 
            this.btnZeroDeadbandSet.Location = new System.Drawing.Point(148, 22);
            this.btnZeroDeadbandSet.Name = "btnZeroDeadbandSet";
            this.btnZeroDeadbandSet.Size = new System.Drawing.Size(50, 20);
            this.btnZeroDeadbandSet.TabIndex = 63;
            this.btnZeroDeadbandSet.Text = "Set";
            this.btnZeroDeadbandSet.UseVisualStyleBackColor = true;
            this.btnZeroDeadbandSet.Click += new System.EventHandler(this.btnZeroDeadbandSet_Click);
            // 
            // btnScaledzero
            // 
            this.btnScaledzero.AutoSize = true;
            this.btnScaledzero.Location = new System.Drawing.Point(46, 55);
            this.btnScaledzero.Name = "btnScaledzero";
            this.btnScaledzero.Size = new System.Drawing.Size(85, 17);
            this.btnScaledzero.TabIndex = 62;
            this.btnScaledzero.Text = "Scaled Units";
            this.btnScaledzero.UseVisualStyleBackColor = true;
            this.btnScaledzero.CheckedChanged += new System.EventHandler(this.type_Checked);
            // 
            // btn15zero
            // 
            this.btn15zero.AutoSize = true;
            this.btn15zero.Location = new System.Drawing.Point(46, 37);
            this.btn15zero.Name = "btn15zero";
            this.btn15zero.Size = new System.Drawing.Size(53, 17);
            this.btn15zero.TabIndex = 1;
            this.btn15zero.Text = "1 - 5V";
            this.btn15zero.UseVisualStyleBackColor = true;
            this.btn15zero.CheckedChanged += new System.EventHandler(this.type_Checked);
            // 
            // btn420zero
            // 
            this.btn420zero.AutoSize = true;
            this.btn420zero.Checked = true;
            this.btn420zero.Location = new System.Drawing.Point(46, 20);
            this.btn420zero.Name = "btn420zero";
            this.btn420zero.Size = new System.Drawing.Size(67, 17);
            this.btn420zero.TabIndex = 0;
            this.btn420zero.TabStop = true;
            this.btn420zero.Text = "4 - 20mA";
            this.btn420zero.UseVisualStyleBackColor = true;
            this.btn420zero.CheckedChanged += new System.EventHandler(this.type_Checked);
            // 
            // resetzero
            // 
            this.resetzero.Location = new System.Drawing.Point(115, 108);
            this.resetzero.Name = "resetzero";
            this.resetzero.Size = new System.Drawing.Size(101, 23);
            this.resetzero.TabIndex = 5;
            this.resetzero.Text = "Erase Zero Offset";
            this.resetzero.UseVisualStyleBackColor = true;
            this.resetzero.Click += new System.EventHandler(this.resetzero_Click);
            // 
            // readzero
            // 
            this.readzero.Location = new System.Drawing.Point(6, 108);
            this.readzero.Name = "readzero";
            this.readzero.Size = new System.Drawing.Size(107, 23);
            this.readzero.TabIndex = 4;
            this.readzero.Text = "Read Zero Offset";
            this.readzero.UseVisualStyleBackColor = true;
            this.readzero.Click += new System.EventHandler(this.readzero_Click);
            // 
            // zerolabel
            // 
            this.zerolabel.Location = new System.Drawing.Point(6, 136);
            this.zerolabel.Name = "zerolabel";
            this.zerolabel.Size = new System.Drawing.Size(218, 13);
            this.zerolabel.TabIndex = 10;
            this.zerolabel.Text = "Zero Offset: Unknown";
            this.zerolabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // setzero
            // 
            this.setzero.Location = new System.Drawing.Point(175, 63);
            this.setzero.Name = "setzero";
            this.setzero.Size = new System.Drawing.Size(41, 37);
            this.setzero.TabIndex = 3;
            this.setzero.Text = "Set";
            this.setzero.UseVisualStyleBackColor = true;
            this.setzero.Click += new System.EventHandler(this.setzero_Click);
            // 
            // units
            // 
            this.units.AutoSize = true;
            this.units.Location = new System.Drawing.Point(146, 84);
            this.units.Name = "units";
            this.units.Size = new System.Drawing.Size(22, 13);
            this.units.TabIndex = 8;
            this.units.Text = "mA";
            // 
            // zeroval
            // 
            this.zeroval.Location = new System.Drawing.Point(74, 79);
            this.zeroval.Name = "zeroval";
            this.zeroval.Size = new System.Drawing.Size(71, 20);
            this.zeroval.TabIndex = 2;
            // 
            // lblzerovalue
            // 
            this.lblzerovalue.AutoSize = true;
            this.lblzerovalue.Location = new System.Drawing.Point(6, 83);
            this.lblzerovalue.Name = "lblzerovalue";
            this.lblzerovalue.Size = new System.Drawing.Size(62, 13);
            this.lblzerovalue.TabIndex = 5;
            this.lblzerovalue.Text = "Zero Value:";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(2, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 19);
            this.label6.TabIndex = 66;
            this.label6.Text = "Type:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbDigital
            // 
            this.gbDigital.Controls.Add(this.relay2setmode);
            this.gbDigital.Controls.Add(this.relay1setmode);
            this.gbDigital.Controls.Add(this.relay2mode);
            this.gbDigital.Controls.Add(this.relay1mode);
            this.gbDigital.Controls.Add(this.lblchan2);
            this.gbDigital.Controls.Add(this.lblchan1);
            this.gbDigital.Controls.Add(this.setstatechange);
            this.gbDigital.Controls.Add(this.statechangebox);
            this.gbDigital.Controls.Add(this.lblstatechange);
            this.gbDigital.Cursor = System.Windows.Forms.Cursors.Default;
            this.gbDigital.Enabled = false;
            this.gbDigital.Location = new System.Drawing.Point(242, 620);
            this.gbDigital.Name = "gbDigital";
            this.gbDigital.Size = new System.Drawing.Size(231, 87);
            this.gbDigital.TabIndex = 5;
            this.gbDigital.TabStop = false;
            this.gbDigital.Text = "Digital I/O";
            // 
            // relay2setmode
            // 
            this.relay2setmode.Location = new System.Drawing.Point(182, 56);
            this.relay2setmode.Name = "relay2setmode";
            this.relay2setmode.Size = new System.Drawing.Size(41, 23);
            this.relay2setmode.TabIndex = 59;
            this.relay2setmode.Text = "Set";
            this.relay2setmode.UseVisualStyleBackColor = true;
            this.relay2setmode.Click += new System.EventHandler(this.relay2setmode_Click);
            // 
            // relay1setmode
            // 
            this.relay1setmode.Location = new System.Drawing.Point(182, 33);
            this.relay1setmode.Name = "relay1setmode";
            this.relay1setmode.Size = new System.Drawing.Size(41, 23);
            this.relay1setmode.TabIndex = 57;
            this.relay1setmode.Text = "Set";
            this.relay1setmode.UseVisualStyleBackColor = true;
            this.relay1setmode.Click += new System.EventHandler(this.relay1setmode_Click);
            // 
            // relay2mode
            // 
            this.relay2mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.relay2mode.FormattingEnabled = true;
            this.relay2mode.Items.AddRange(new object[] {
            "Output",
            "Input"});
            this.relay2mode.Location = new System.Drawing.Point(94, 57);
            this.relay2mode.Name = "relay2mode";
            this.relay2mode.Size = new System.Drawing.Size(86, 21);
            this.relay2mode.TabIndex = 58;
            // 
            // relay1mode
            // 
            this.relay1mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.relay1mode.FormattingEnabled = true;
            this.relay1mode.Items.AddRange(new object[] {
            "Output",
            "Input"});
            this.relay1mode.Location = new System.Drawing.Point(94, 34);
            this.relay1mode.Name = "relay1mode";
            this.relay1mode.Size = new System.Drawing.Size(86, 21);
            this.relay1mode.TabIndex = 56;
            // 
            // lblchan2
            // 
            this.lblchan2.AutoSize = true;
            this.lblchan2.Location = new System.Drawing.Point(7, 61);
            this.lblchan2.Name = "lblchan2";
            this.lblchan2.Size = new System.Drawing.Size(85, 13);
            this.lblchan2.TabIndex = 61;
            this.lblchan2.Text = "Channel 2 Mode";
            // 
            // lblchan1
            // 
            this.lblchan1.AutoSize = true;
            this.lblchan1.Location = new System.Drawing.Point(7, 38);
            this.lblchan1.Name = "lblchan1";
            this.lblchan1.Size = new System.Drawing.Size(85, 13);
            this.lblchan1.TabIndex = 60;
            this.lblchan1.Text = "Channel 1 Mode";
            // 
            // setstatechange
            // 
            this.setstatechange.Location = new System.Drawing.Point(182, 10);
            this.setstatechange.Name = "setstatechange";
            this.setstatechange.Size = new System.Drawing.Size(41, 23);
            this.setstatechange.TabIndex = 1;
            this.setstatechange.Text = "Set";
            this.setstatechange.UseVisualStyleBackColor = true;
            this.setstatechange.Click += new System.EventHandler(this.setstatechange_Click);
            // 
            // statechangebox
            // 
            this.statechangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statechangebox.FormattingEnabled = true;
            this.statechangebox.ItemHeight = 13;
            this.statechangebox.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.statechangebox.Location = new System.Drawing.Point(124, 11);
            this.statechangebox.Name = "statechangebox";
            this.statechangebox.Size = new System.Drawing.Size(56, 21);
            this.statechangebox.TabIndex = 0;
            // 
            // lblstatechange
            // 
            this.lblstatechange.AutoSize = true;
            this.lblstatechange.Location = new System.Drawing.Point(7, 14);
            this.lblstatechange.Name = "lblstatechange";
            this.lblstatechange.Size = new System.Drawing.Size(114, 13);
            this.lblstatechange.TabIndex = 55;
            this.lblstatechange.Text = "State Change Checkin";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ncconfiglabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 868);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1059, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ncconfiglabel
            // 
            this.ncconfiglabel.Name = "ncconfiglabel";
            this.ncconfiglabel.Size = new System.Drawing.Size(0, 17);
            this.ncconfiglabel.TextChanged += new System.EventHandler(this.ncconfiglabel_TextChanged);
            // 
            // nodetype
            // 
            this.nodetype.Location = new System.Drawing.Point(9, 51);
            this.nodetype.Name = "nodetype";
            this.nodetype.Size = new System.Drawing.Size(224, 54);
            this.nodetype.TabIndex = 9;
            // 
            // btnForceCheckin
            // 
            this.btnForceCheckin.Location = new System.Drawing.Point(12, 106);
            this.btnForceCheckin.Name = "btnForceCheckin";
            this.btnForceCheckin.Size = new System.Drawing.Size(224, 23);
            this.btnForceCheckin.TabIndex = 0;
            this.btnForceCheckin.Text = "Force Device to Checkin to Gateway";
            this.btnForceCheckin.UseVisualStyleBackColor = true;
            this.btnForceCheckin.Click += new System.EventHandler(this.forceCheckin_Click);
            // 
            // lblconfiguration
            // 
            this.lblconfiguration.AutoSize = true;
            this.lblconfiguration.Location = new System.Drawing.Point(12, 140);
            this.lblconfiguration.Name = "lblconfiguration";
            this.lblconfiguration.Size = new System.Drawing.Size(109, 13);
            this.lblconfiguration.TabIndex = 47;
            this.lblconfiguration.Text = "Current Configuration:";
            // 
            // refreshbtn
            // 
            this.refreshbtn.Location = new System.Drawing.Point(135, 135);
            this.refreshbtn.Name = "refreshbtn";
            this.refreshbtn.Size = new System.Drawing.Size(101, 20);
            this.refreshbtn.TabIndex = 1;
            this.refreshbtn.Text = "Refresh";
            this.refreshbtn.UseVisualStyleBackColor = true;
            this.refreshbtn.Click += new System.EventHandler(this.refreshbtn_Click);
            // 
            // relaybox
            // 
            this.relaybox.Controls.Add(this.setfailsafetimer2);
            this.relaybox.Controls.Add(this.failsafetimer2);
            this.relaybox.Controls.Add(this.lblrelayfailsafe2);
            this.relaybox.Controls.Add(this.setfailsafetimer);
            this.relaybox.Controls.Add(this.failsafetimer);
            this.relaybox.Controls.Add(this.lblrelayfailsafe);
            this.relaybox.Controls.Add(this.btnrelay2low);
            this.relaybox.Controls.Add(this.btnrelay2high);
            this.relaybox.Controls.Add(this.btnrelay1low);
            this.relaybox.Controls.Add(this.btnrelay1high);
            this.relaybox.Controls.Add(this.lblrelay2);
            this.relaybox.Controls.Add(this.lblrelay1);
            this.relaybox.Enabled = false;
            this.relaybox.Location = new System.Drawing.Point(242, 490);
            this.relaybox.Name = "relaybox";
            this.relaybox.Size = new System.Drawing.Size(231, 125);
            this.relaybox.TabIndex = 60;
            this.relaybox.TabStop = false;
            this.relaybox.Text = "Relay Settings";
            this.relaybox.Visible = false;
            // 
            // setfailsafetimer2
            // 
            this.setfailsafetimer2.Location = new System.Drawing.Point(193, 37);
            this.setfailsafetimer2.Name = "setfailsafetimer2";
            this.setfailsafetimer2.Size = new System.Drawing.Size(32, 23);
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
            this.failsafetimer2.Location = new System.Drawing.Point(119, 38);
            this.failsafetimer2.MaxDropDownItems = 12;
            this.failsafetimer2.Name = "failsafetimer2";
            this.failsafetimer2.Size = new System.Drawing.Size(68, 21);
            this.failsafetimer2.TabIndex = 41;
            // 
            // lblrelayfailsafe2
            // 
            this.lblrelayfailsafe2.AutoSize = true;
            this.lblrelayfailsafe2.Location = new System.Drawing.Point(6, 42);
            this.lblrelayfailsafe2.Name = "lblrelayfailsafe2";
            this.lblrelayfailsafe2.Size = new System.Drawing.Size(114, 13);
            this.lblrelayfailsafe2.TabIndex = 43;
            this.lblrelayfailsafe2.Text = "Message Failsafe (min)";
            // 
            // setfailsafetimer
            // 
            this.setfailsafetimer.Location = new System.Drawing.Point(193, 10);
            this.setfailsafetimer.Name = "setfailsafetimer";
            this.setfailsafetimer.Size = new System.Drawing.Size(32, 23);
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
            this.failsafetimer.Location = new System.Drawing.Point(119, 11);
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
            this.lblrelayfailsafe.Size = new System.Drawing.Size(100, 13);
            this.lblrelayfailsafe.TabIndex = 40;
            this.lblrelayfailsafe.Text = "Comm Failsafe (min)";
            // 
            // btnrelay2low
            // 
            this.btnrelay2low.Location = new System.Drawing.Point(151, 92);
            this.btnrelay2low.Name = "btnrelay2low";
            this.btnrelay2low.Size = new System.Drawing.Size(74, 26);
            this.btnrelay2low.TabIndex = 9;
            this.btnrelay2low.Text = "De-Energize";
            this.btnrelay2low.UseVisualStyleBackColor = true;
            this.btnrelay2low.Click += new System.EventHandler(this.btnrelay2low_Click);
            // 
            // btnrelay2high
            // 
            this.btnrelay2high.Location = new System.Drawing.Point(87, 92);
            this.btnrelay2high.Name = "btnrelay2high";
            this.btnrelay2high.Size = new System.Drawing.Size(58, 26);
            this.btnrelay2high.TabIndex = 8;
            this.btnrelay2high.Text = "Energize";
            this.btnrelay2high.UseVisualStyleBackColor = true;
            this.btnrelay2high.Click += new System.EventHandler(this.btnrelay2high_Click);
            // 
            // btnrelay1low
            // 
            this.btnrelay1low.Location = new System.Drawing.Point(151, 63);
            this.btnrelay1low.Name = "btnrelay1low";
            this.btnrelay1low.Size = new System.Drawing.Size(74, 26);
            this.btnrelay1low.TabIndex = 5;
            this.btnrelay1low.Text = "De-Energize";
            this.btnrelay1low.UseVisualStyleBackColor = true;
            this.btnrelay1low.Click += new System.EventHandler(this.btnrelay1low_Click);
            // 
            // btnrelay1high
            // 
            this.btnrelay1high.Location = new System.Drawing.Point(87, 63);
            this.btnrelay1high.Name = "btnrelay1high";
            this.btnrelay1high.Size = new System.Drawing.Size(58, 26);
            this.btnrelay1high.TabIndex = 4;
            this.btnrelay1high.Text = "Energize";
            this.btnrelay1high.UseVisualStyleBackColor = true;
            this.btnrelay1high.Click += new System.EventHandler(this.btnrelay1high_Click);
            // 
            // lblrelay2
            // 
            this.lblrelay2.AutoSize = true;
            this.lblrelay2.Location = new System.Drawing.Point(6, 99);
            this.lblrelay2.Name = "lblrelay2";
            this.lblrelay2.Size = new System.Drawing.Size(79, 13);
            this.lblrelay2.TabIndex = 36;
            this.lblrelay2.Text = "Relay 2 Control";
            // 
            // lblrelay1
            // 
            this.lblrelay1.AutoSize = true;
            this.lblrelay1.Location = new System.Drawing.Point(6, 70);
            this.lblrelay1.Name = "lblrelay1";
            this.lblrelay1.Size = new System.Drawing.Size(79, 13);
            this.lblrelay1.TabIndex = 35;
            this.lblrelay1.Text = "Relay 1 Control";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status,
            this.additionalSettingsToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1059, 24);
            this.menuStrip1.TabIndex = 61;
            this.menuStrip1.Text = "menuStrip1";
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
            // additionalSettingsToolStripMenuItem
            // 
            this.additionalSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkProvisioningToolStripMenuItem,
            this.editAdaptiveReportingSettingsToolStripMenuItem,
            this.stateChangeLatchSettingsToolStripMenuItem,
            this.digitalInputDebounceToolStripMenuItem,
            this.specificGravityToolStripMenuItem,
            this.configureForNAMURToolStripMenuItem,
            this.setSensorPowerModeHIGHToolStripMenuItem,
            this.configureForElectrolabDLS2100ToolStripMenuItem,
            this.radioStatsToolStripMenuItem});
            this.additionalSettingsToolStripMenuItem.Name = "additionalSettingsToolStripMenuItem";
            this.additionalSettingsToolStripMenuItem.Size = new System.Drawing.Size(119, 20);
            this.additionalSettingsToolStripMenuItem.Text = "Additional Settings";
            this.additionalSettingsToolStripMenuItem.Visible = false;
            // 
            // networkProvisioningToolStripMenuItem
            // 
            this.networkProvisioningToolStripMenuItem.Name = "networkProvisioningToolStripMenuItem";
            this.networkProvisioningToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.networkProvisioningToolStripMenuItem.Text = "Network Provisioning";
            this.networkProvisioningToolStripMenuItem.Visible = false;
            this.networkProvisioningToolStripMenuItem.Click += new System.EventHandler(this.networkProvisioningToolStripMenuItem_Click);
            // 
            // editAdaptiveReportingSettingsToolStripMenuItem
            // 
            this.editAdaptiveReportingSettingsToolStripMenuItem.Name = "editAdaptiveReportingSettingsToolStripMenuItem";
            this.editAdaptiveReportingSettingsToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.editAdaptiveReportingSettingsToolStripMenuItem.Text = "Edit Adaptive Reporting Settings";
            this.editAdaptiveReportingSettingsToolStripMenuItem.Visible = false;
            this.editAdaptiveReportingSettingsToolStripMenuItem.Click += new System.EventHandler(this.editAdaptiveReportingSettingsToolStripMenuItem_Click);
            // 
            // stateChangeLatchSettingsToolStripMenuItem
            // 
            this.stateChangeLatchSettingsToolStripMenuItem.Name = "stateChangeLatchSettingsToolStripMenuItem";
            this.stateChangeLatchSettingsToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.stateChangeLatchSettingsToolStripMenuItem.Text = "State Change Latch Settings";
            this.stateChangeLatchSettingsToolStripMenuItem.Visible = false;
            this.stateChangeLatchSettingsToolStripMenuItem.Click += new System.EventHandler(this.stateChangeLatchSettingsToolStripMenuItem_Click);
            // 
            // digitalInputDebounceToolStripMenuItem
            // 
            this.digitalInputDebounceToolStripMenuItem.Name = "digitalInputDebounceToolStripMenuItem";
            this.digitalInputDebounceToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.digitalInputDebounceToolStripMenuItem.Text = "Digital Input Debounce";
            this.digitalInputDebounceToolStripMenuItem.Visible = false;
            this.digitalInputDebounceToolStripMenuItem.Click += new System.EventHandler(this.digitalInputDebounceToolStripMenuItem_Click);
            // 
            // specificGravityToolStripMenuItem
            // 
            this.specificGravityToolStripMenuItem.Name = "specificGravityToolStripMenuItem";
            this.specificGravityToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.specificGravityToolStripMenuItem.Text = "Specific Gravity";
            this.specificGravityToolStripMenuItem.Visible = false;
            this.specificGravityToolStripMenuItem.Click += new System.EventHandler(this.specificGravityToolStripMenuItem_Click);
            // 
            // configureForNAMURToolStripMenuItem
            // 
            this.configureForNAMURToolStripMenuItem.Name = "configureForNAMURToolStripMenuItem";
            this.configureForNAMURToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.configureForNAMURToolStripMenuItem.Text = "Configure for NAMUR";
            this.configureForNAMURToolStripMenuItem.Visible = false;
            this.configureForNAMURToolStripMenuItem.Click += new System.EventHandler(this.configureForNAMURToolStripMenuItem_Click);
            // 
            // setSensorPowerModeHIGHToolStripMenuItem
            // 
            this.setSensorPowerModeHIGHToolStripMenuItem.Name = "setSensorPowerModeHIGHToolStripMenuItem";
            this.setSensorPowerModeHIGHToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.setSensorPowerModeHIGHToolStripMenuItem.Text = "Set Sensor Power Mode HIGH";
            this.setSensorPowerModeHIGHToolStripMenuItem.Visible = false;
            this.setSensorPowerModeHIGHToolStripMenuItem.Click += new System.EventHandler(this.configureFor420MAToolStripMenuItem_Click);
            // 
            // configureForElectrolabDLS2100ToolStripMenuItem
            // 
            this.configureForElectrolabDLS2100ToolStripMenuItem.Name = "configureForElectrolabDLS2100ToolStripMenuItem";
            this.configureForElectrolabDLS2100ToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.configureForElectrolabDLS2100ToolStripMenuItem.Text = "Configure Sentinel for Electrolab DLS2100";
            this.configureForElectrolabDLS2100ToolStripMenuItem.Visible = false;
            this.configureForElectrolabDLS2100ToolStripMenuItem.Click += new System.EventHandler(this.ConfigureForElectrolabDLS2100ToolStripMenuItem_Click);
            // 
            // radioStatsToolStripMenuItem
            // 
            this.radioStatsToolStripMenuItem.Name = "radioStatsToolStripMenuItem";
            this.radioStatsToolStripMenuItem.Size = new System.Drawing.Size(292, 22);
            this.radioStatsToolStripMenuItem.Text = "Configure Radio Stats";
            this.radioStatsToolStripMenuItem.Visible = false;
            this.radioStatsToolStripMenuItem.Click += new System.EventHandler(this.radioStatsToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeroCountersToolStripMenuItem,
            this.zeroTotalVolumeToolStripMenuItem,
            this.floatScoutCalibrationToolStripMenuItem,
            this.analogSensorCalibrationToolStripMenuItem,
            this.thermoCoupleZeroToolStripMenuItem,
            this.electrolabDLS2100ConfigurationToolStripMenuItem,
            this.modbusRegistersToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            this.toolsToolStripMenuItem.Visible = false;
            // 
            // zeroCountersToolStripMenuItem
            // 
            this.zeroCountersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeroBothCountersToolStripMenuItem,
            this.zeroCounter1ToolStripMenuItem,
            this.zeroCounter2ToolStripMenuItem});
            this.zeroCountersToolStripMenuItem.Name = "zeroCountersToolStripMenuItem";
            this.zeroCountersToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.zeroCountersToolStripMenuItem.Text = "Zero Counters";
            this.zeroCountersToolStripMenuItem.Visible = false;
            // 
            // zeroBothCountersToolStripMenuItem
            // 
            this.zeroBothCountersToolStripMenuItem.Name = "zeroBothCountersToolStripMenuItem";
            this.zeroBothCountersToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.zeroBothCountersToolStripMenuItem.Text = "Zero Both Counters";
            this.zeroBothCountersToolStripMenuItem.Visible = false;
            this.zeroBothCountersToolStripMenuItem.Click += new System.EventHandler(this.zeroBothCountersToolStripMenuItem_Click);
            // 
            // zeroCounter1ToolStripMenuItem
            // 
            this.zeroCounter1ToolStripMenuItem.Name = "zeroCounter1ToolStripMenuItem";
            this.zeroCounter1ToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.zeroCounter1ToolStripMenuItem.Text = "Zero Counter 1";
            this.zeroCounter1ToolStripMenuItem.Visible = false;
            this.zeroCounter1ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter1ToolStripMenuItem_Click);
            // 
            // zeroCounter2ToolStripMenuItem
            // 
            this.zeroCounter2ToolStripMenuItem.Name = "zeroCounter2ToolStripMenuItem";
            this.zeroCounter2ToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.zeroCounter2ToolStripMenuItem.Text = "Zero Counter 2";
            this.zeroCounter2ToolStripMenuItem.Visible = false;
            this.zeroCounter2ToolStripMenuItem.Click += new System.EventHandler(this.zeroCounter2ToolStripMenuItem_Click);
            // 
            // zeroTotalVolumeToolStripMenuItem
            // 
            this.zeroTotalVolumeToolStripMenuItem.Name = "zeroTotalVolumeToolStripMenuItem";
            this.zeroTotalVolumeToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.zeroTotalVolumeToolStripMenuItem.Text = "Zero Total Volume";
            this.zeroTotalVolumeToolStripMenuItem.Visible = false;
            this.zeroTotalVolumeToolStripMenuItem.Click += new System.EventHandler(this.zeroTotalVolumeToolStripMenuItem_Click);
            // 
            // floatScoutCalibrationToolStripMenuItem
            // 
            this.floatScoutCalibrationToolStripMenuItem.Name = "floatScoutCalibrationToolStripMenuItem";
            this.floatScoutCalibrationToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.floatScoutCalibrationToolStripMenuItem.Text = "Float Scout Calibration";
            this.floatScoutCalibrationToolStripMenuItem.Visible = false;
            this.floatScoutCalibrationToolStripMenuItem.Click += new System.EventHandler(this.floatScoutCalibrationToolStripMenuItem_Click);
            // 
            // analogSensorCalibrationToolStripMenuItem
            // 
            this.analogSensorCalibrationToolStripMenuItem.Name = "analogSensorCalibrationToolStripMenuItem";
            this.analogSensorCalibrationToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.analogSensorCalibrationToolStripMenuItem.Text = "Analog Sensor Calibration";
            this.analogSensorCalibrationToolStripMenuItem.Visible = false;
            this.analogSensorCalibrationToolStripMenuItem.Click += new System.EventHandler(this.analogSensorCalibrationToolStripMenuItem_Click);
            // 
            // thermoCoupleZeroToolStripMenuItem
            // 
            this.thermoCoupleZeroToolStripMenuItem.Name = "thermoCoupleZeroToolStripMenuItem";
            this.thermoCoupleZeroToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.thermoCoupleZeroToolStripMenuItem.Text = "Thermocouple Zero";
            this.thermoCoupleZeroToolStripMenuItem.Visible = false;
            this.thermoCoupleZeroToolStripMenuItem.Click += new System.EventHandler(this.thermoCoupleZeroToolStripMenuItem_Click);
            // 
            // electrolabDLS2100ConfigurationToolStripMenuItem
            // 
            this.electrolabDLS2100ConfigurationToolStripMenuItem.Name = "electrolabDLS2100ConfigurationToolStripMenuItem";
            this.electrolabDLS2100ConfigurationToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.electrolabDLS2100ConfigurationToolStripMenuItem.Text = "Configure Electrolab DLS2100";
            this.electrolabDLS2100ConfigurationToolStripMenuItem.Visible = false;
            this.electrolabDLS2100ConfigurationToolStripMenuItem.Click += new System.EventHandler(this.ElectrolabDLS2100ConfigurationToolStripMenuItem_Click);
            // 
            // modbusRegistersToolStripMenuItem
            // 
            this.modbusRegistersToolStripMenuItem.Name = "modbusRegistersToolStripMenuItem";
            this.modbusRegistersToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.modbusRegistersToolStripMenuItem.Text = "Read/Write Modbus Registers";
            this.modbusRegistersToolStripMenuItem.Visible = false;
            this.modbusRegistersToolStripMenuItem.Click += new System.EventHandler(this.modbusRegistersToolStripMenuItem_Click);
            // 
            // gbTurbine
            // 
            this.gbTurbine.Controls.Add(this.setkfactor);
            this.gbTurbine.Controls.Add(this.kfactor);
            this.gbTurbine.Controls.Add(this.lblkfactor);
            this.gbTurbine.Enabled = false;
            this.gbTurbine.Location = new System.Drawing.Point(243, 713);
            this.gbTurbine.Name = "gbTurbine";
            this.gbTurbine.Size = new System.Drawing.Size(224, 45);
            this.gbTurbine.TabIndex = 62;
            this.gbTurbine.TabStop = false;
            this.gbTurbine.Text = "Turbine Meter";
            // 
            // setkfactor
            // 
            this.setkfactor.Location = new System.Drawing.Point(179, 11);
            this.setkfactor.Name = "setkfactor";
            this.setkfactor.Size = new System.Drawing.Size(41, 23);
            this.setkfactor.TabIndex = 50;
            this.setkfactor.Text = "Set";
            this.setkfactor.UseVisualStyleBackColor = true;
            this.setkfactor.Click += new System.EventHandler(this.setkfactor_Click);
            // 
            // kfactor
            // 
            this.kfactor.Location = new System.Drawing.Point(59, 13);
            this.kfactor.MaxLength = 10;
            this.kfactor.Name = "kfactor";
            this.kfactor.Size = new System.Drawing.Size(112, 20);
            this.kfactor.TabIndex = 49;
            this.kfactor.Text = "Unknown";
            // 
            // lblkfactor
            // 
            this.lblkfactor.AutoSize = true;
            this.lblkfactor.Location = new System.Drawing.Point(6, 18);
            this.lblkfactor.Name = "lblkfactor";
            this.lblkfactor.Size = new System.Drawing.Size(47, 13);
            this.lblkfactor.TabIndex = 48;
            this.lblkfactor.Text = "K Factor";
            // 
            // gbAlarms
            // 
            this.gbAlarms.Controls.Add(this.lblalarmB);
            this.gbAlarms.Controls.Add(this.lblalarmA);
            this.gbAlarms.Controls.Add(this.chkbxAlarmBHi);
            this.gbAlarms.Controls.Add(this.chkbxAlarmBLo);
            this.gbAlarms.Controls.Add(this.alarmBLoVal);
            this.gbAlarms.Controls.Add(this.alarmBHiVal);
            this.gbAlarms.Controls.Add(this.chkbxAlarmAHi);
            this.gbAlarms.Controls.Add(this.chkbxAlarmALo);
            this.gbAlarms.Controls.Add(this.alarmALoVal);
            this.gbAlarms.Controls.Add(this.btnSetAlarmSettings);
            this.gbAlarms.Controls.Add(this.alarmAHiVal);
            this.gbAlarms.Enabled = false;
            this.gbAlarms.Location = new System.Drawing.Point(242, 489);
            this.gbAlarms.Name = "gbAlarms";
            this.gbAlarms.Size = new System.Drawing.Size(231, 125);
            this.gbAlarms.TabIndex = 64;
            this.gbAlarms.TabStop = false;
            this.gbAlarms.Text = "Alarm Threshold Settings";
            // 
            // lblalarmB
            // 
            this.lblalarmB.AutoSize = true;
            this.lblalarmB.Location = new System.Drawing.Point(127, 20);
            this.lblalarmB.Name = "lblalarmB";
            this.lblalarmB.Size = new System.Drawing.Size(85, 13);
            this.lblalarmB.TabIndex = 75;
            this.lblalarmB.Text = "Alarm B (Scaled)";
            this.lblalarmB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblalarmA
            // 
            this.lblalarmA.AutoSize = true;
            this.lblalarmA.Location = new System.Drawing.Point(17, 20);
            this.lblalarmA.Name = "lblalarmA";
            this.lblalarmA.Size = new System.Drawing.Size(85, 13);
            this.lblalarmA.TabIndex = 74;
            this.lblalarmA.Text = "Alarm A (Scaled)";
            this.lblalarmA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkbxAlarmBHi
            // 
            this.chkbxAlarmBHi.AutoSize = true;
            this.chkbxAlarmBHi.Location = new System.Drawing.Point(122, 41);
            this.chkbxAlarmBHi.Name = "chkbxAlarmBHi";
            this.chkbxAlarmBHi.Size = new System.Drawing.Size(48, 17);
            this.chkbxAlarmBHi.TabIndex = 73;
            this.chkbxAlarmBHi.Text = "High";
            this.chkbxAlarmBHi.UseVisualStyleBackColor = true;
            this.chkbxAlarmBHi.CheckedChanged += new System.EventHandler(this.chkbxAlarmBHi_CheckedChanged);
            // 
            // chkbxAlarmBLo
            // 
            this.chkbxAlarmBLo.AutoSize = true;
            this.chkbxAlarmBLo.Location = new System.Drawing.Point(122, 68);
            this.chkbxAlarmBLo.Name = "chkbxAlarmBLo";
            this.chkbxAlarmBLo.Size = new System.Drawing.Size(46, 17);
            this.chkbxAlarmBLo.TabIndex = 72;
            this.chkbxAlarmBLo.Text = "Low";
            this.chkbxAlarmBLo.UseVisualStyleBackColor = true;
            this.chkbxAlarmBLo.CheckedChanged += new System.EventHandler(this.chkbxAlarmBLo_CheckedChanged);
            // 
            // alarmBLoVal
            // 
            this.alarmBLoVal.Location = new System.Drawing.Point(173, 68);
            this.alarmBLoVal.Name = "alarmBLoVal";
            this.alarmBLoVal.Size = new System.Drawing.Size(52, 20);
            this.alarmBLoVal.TabIndex = 70;
            this.alarmBLoVal.Text = "Disabled";
            // 
            // alarmBHiVal
            // 
            this.alarmBHiVal.Location = new System.Drawing.Point(173, 41);
            this.alarmBHiVal.Name = "alarmBHiVal";
            this.alarmBHiVal.Size = new System.Drawing.Size(52, 20);
            this.alarmBHiVal.TabIndex = 71;
            this.alarmBHiVal.Text = "Disabled";
            // 
            // chkbxAlarmAHi
            // 
            this.chkbxAlarmAHi.AutoSize = true;
            this.chkbxAlarmAHi.Location = new System.Drawing.Point(5, 41);
            this.chkbxAlarmAHi.Name = "chkbxAlarmAHi";
            this.chkbxAlarmAHi.Size = new System.Drawing.Size(48, 17);
            this.chkbxAlarmAHi.TabIndex = 69;
            this.chkbxAlarmAHi.Text = "High";
            this.chkbxAlarmAHi.UseVisualStyleBackColor = true;
            this.chkbxAlarmAHi.CheckedChanged += new System.EventHandler(this.chkbxAlarmAHi_CheckedChanged);
            // 
            // chkbxAlarmALo
            // 
            this.chkbxAlarmALo.AutoSize = true;
            this.chkbxAlarmALo.Location = new System.Drawing.Point(5, 68);
            this.chkbxAlarmALo.Name = "chkbxAlarmALo";
            this.chkbxAlarmALo.Size = new System.Drawing.Size(46, 17);
            this.chkbxAlarmALo.TabIndex = 68;
            this.chkbxAlarmALo.Text = "Low";
            this.chkbxAlarmALo.UseVisualStyleBackColor = true;
            this.chkbxAlarmALo.CheckedChanged += new System.EventHandler(this.chkbxAlarmALo_CheckedChanged);
            // 
            // alarmALoVal
            // 
            this.alarmALoVal.Location = new System.Drawing.Point(56, 68);
            this.alarmALoVal.Name = "alarmALoVal";
            this.alarmALoVal.Size = new System.Drawing.Size(52, 20);
            this.alarmALoVal.TabIndex = 8;
            this.alarmALoVal.Text = "Disabled";
            // 
            // btnSetAlarmSettings
            // 
            this.btnSetAlarmSettings.Location = new System.Drawing.Point(75, 94);
            this.btnSetAlarmSettings.Name = "btnSetAlarmSettings";
            this.btnSetAlarmSettings.Size = new System.Drawing.Size(93, 22);
            this.btnSetAlarmSettings.TabIndex = 10;
            this.btnSetAlarmSettings.Text = "Set";
            this.btnSetAlarmSettings.UseVisualStyleBackColor = true;
            this.btnSetAlarmSettings.Click += new System.EventHandler(this.btnSetAlarmSettings_Click);
            // 
            // alarmAHiVal
            // 
            this.alarmAHiVal.Location = new System.Drawing.Point(56, 41);
            this.alarmAHiVal.Name = "alarmAHiVal";
            this.alarmAHiVal.Size = new System.Drawing.Size(52, 20);
            this.alarmAHiVal.TabIndex = 9;
            this.alarmAHiVal.Text = "Disabled";
            // 
            // lblsolarwarning
            // 
            this.lblsolarwarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblsolarwarning.Location = new System.Drawing.Point(256, 57);
            this.lblsolarwarning.Name = "lblsolarwarning";
            this.lblsolarwarning.Size = new System.Drawing.Size(194, 31);
            this.lblsolarwarning.TabIndex = 33;
            this.lblsolarwarning.Text = "Warning: 4-20mA Mode cannot be powered by the Sentinel-Solar system.";
            this.lblsolarwarning.Visible = false;
            // 
            // battlifeboxA2
            // 
            this.battlifeboxA2.Controls.Add(this.lblCurrentSensor2);
            this.battlifeboxA2.Controls.Add(this.tbCurrentSensor2);
            this.battlifeboxA2.Controls.Add(this.tbCurrentSensor1);
            this.battlifeboxA2.Controls.Add(this.lblCurrentSensor1);
            this.battlifeboxA2.Controls.Add(this.lblBattLifeBox);
            this.battlifeboxA2.Controls.Add(this.lblsolarwarning);
            this.battlifeboxA2.Enabled = false;
            this.battlifeboxA2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.battlifeboxA2.Location = new System.Drawing.Point(12, 764);
            this.battlifeboxA2.Name = "battlifeboxA2";
            this.battlifeboxA2.Size = new System.Drawing.Size(461, 98);
            this.battlifeboxA2.TabIndex = 68;
            this.battlifeboxA2.TabStop = false;
            this.battlifeboxA2.Text = "New Battery Life Estimate";
            // 
            // lblCurrentSensor2
            // 
            this.lblCurrentSensor2.AutoSize = true;
            this.lblCurrentSensor2.Enabled = false;
            this.lblCurrentSensor2.Location = new System.Drawing.Point(260, 61);
            this.lblCurrentSensor2.Name = "lblCurrentSensor2";
            this.lblCurrentSensor2.Size = new System.Drawing.Size(111, 13);
            this.lblCurrentSensor2.TabIndex = 78;
            this.lblCurrentSensor2.Text = "Sensor B Current (mA)";
            // 
            // tbCurrentSensor2
            // 
            this.tbCurrentSensor2.Enabled = false;
            this.tbCurrentSensor2.Location = new System.Drawing.Point(392, 57);
            this.tbCurrentSensor2.Name = "tbCurrentSensor2";
            this.tbCurrentSensor2.Size = new System.Drawing.Size(40, 20);
            this.tbCurrentSensor2.TabIndex = 77;
            this.tbCurrentSensor2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCurrentSensor2.TextChanged += new System.EventHandler(this.tbCurrentSensor2_TextChanged);
            // 
            // tbCurrentSensor1
            // 
            this.tbCurrentSensor1.Enabled = false;
            this.tbCurrentSensor1.Location = new System.Drawing.Point(392, 32);
            this.tbCurrentSensor1.Name = "tbCurrentSensor1";
            this.tbCurrentSensor1.Size = new System.Drawing.Size(40, 20);
            this.tbCurrentSensor1.TabIndex = 75;
            this.tbCurrentSensor1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbCurrentSensor1.TextChanged += new System.EventHandler(this.tbCurrentSensor1_TextChanged);
            // 
            // lblCurrentSensor1
            // 
            this.lblCurrentSensor1.AutoSize = true;
            this.lblCurrentSensor1.Enabled = false;
            this.lblCurrentSensor1.Location = new System.Drawing.Point(260, 35);
            this.lblCurrentSensor1.Name = "lblCurrentSensor1";
            this.lblCurrentSensor1.Size = new System.Drawing.Size(111, 13);
            this.lblCurrentSensor1.TabIndex = 76;
            this.lblCurrentSensor1.Text = "Sensor A Current (mA)";
            // 
            // lblBattLifeBox
            // 
            this.lblBattLifeBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBattLifeBox.Location = new System.Drawing.Point(8, 19);
            this.lblBattLifeBox.Name = "lblBattLifeBox";
            this.lblBattLifeBox.Size = new System.Drawing.Size(212, 76);
            this.lblBattLifeBox.TabIndex = 55;
            this.lblBattLifeBox.Text = "Unknown";
            this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblsensorontime
            // 
            this.lblsensorontime.AutoSize = true;
            this.lblsensorontime.Location = new System.Drawing.Point(6, 16);
            this.lblsensorontime.Name = "lblsensorontime";
            this.lblsensorontime.Size = new System.Drawing.Size(119, 13);
            this.lblsensorontime.TabIndex = 56;
            this.lblsensorontime.Text = "Sensor A On Time (sec)";
            // 
            // sensorpower
            // 
            this.sensorpower.BackColor = System.Drawing.SystemColors.Control;
            this.sensorpower.Location = new System.Drawing.Point(159, 100);
            this.sensorpower.Name = "sensorpower";
            this.sensorpower.Size = new System.Drawing.Size(63, 24);
            this.sensorpower.TabIndex = 2;
            this.sensorpower.Text = "Turn On";
            this.sensorpower.UseVisualStyleBackColor = true;
            this.sensorpower.Click += new System.EventHandler(this.sensorpower_Click);
            // 
            // sensoronbox
            // 
            this.sensoronbox.Location = new System.Drawing.Point(123, 13);
            this.sensoronbox.Name = "sensoronbox";
            this.sensoronbox.Size = new System.Drawing.Size(56, 20);
            this.sensoronbox.TabIndex = 0;
            this.sensoronbox.TextChanged += new System.EventHandler(this.sensoronbox_TextChanged);
            // 
            // setsensorontime
            // 
            this.setsensorontime.Location = new System.Drawing.Point(181, 11);
            this.setsensorontime.Name = "setsensorontime";
            this.setsensorontime.Size = new System.Drawing.Size(41, 46);
            this.setsensorontime.TabIndex = 2;
            this.setsensorontime.Text = "Set";
            this.setsensorontime.UseVisualStyleBackColor = true;
            this.setsensorontime.Click += new System.EventHandler(this.setsensorontime_Click);
            // 
            // alwaysonsensor
            // 
            this.alwaysonsensor.AutoSize = true;
            this.alwaysonsensor.Location = new System.Drawing.Point(67, 35);
            this.alwaysonsensor.Name = "alwaysonsensor";
            this.alwaysonsensor.Size = new System.Drawing.Size(112, 17);
            this.alwaysonsensor.TabIndex = 1;
            this.alwaysonsensor.Text = "Sensor Always On";
            this.alwaysonsensor.UseVisualStyleBackColor = true;
            this.alwaysonsensor.CheckedChanged += new System.EventHandler(this.alwaysonsensor_CheckedChanged);
            // 
            // sensormodebox
            // 
            this.sensormodebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sensormodebox.FormattingEnabled = true;
            this.sensormodebox.ItemHeight = 13;
            this.sensormodebox.Items.AddRange(new object[] {
            "HIGH",
            "LOW"});
            this.sensormodebox.Location = new System.Drawing.Point(122, 79);
            this.sensormodebox.MaxDropDownItems = 12;
            this.sensormodebox.Name = "sensormodebox";
            this.sensormodebox.Size = new System.Drawing.Size(56, 21);
            this.sensormodebox.TabIndex = 3;
            this.sensormodebox.SelectedIndexChanged += new System.EventHandler(this.sensormodebox_SelectedIndexChanged);
            // 
            // setsensormode
            // 
            this.setsensormode.Location = new System.Drawing.Point(181, 78);
            this.setsensormode.Name = "setsensormode";
            this.setsensormode.Size = new System.Drawing.Size(41, 23);
            this.setsensormode.TabIndex = 4;
            this.setsensormode.Text = "Set";
            this.setsensormode.UseVisualStyleBackColor = true;
            this.setsensormode.Click += new System.EventHandler(this.setsensormode_Click);
            // 
            // lblpowermode
            // 
            this.lblpowermode.AutoSize = true;
            this.lblpowermode.Location = new System.Drawing.Point(6, 82);
            this.lblpowermode.Name = "lblpowermode";
            this.lblpowermode.Size = new System.Drawing.Size(103, 13);
            this.lblpowermode.TabIndex = 60;
            this.lblpowermode.Text = "Sensor Power Mode";
            // 
            // lblsensorpower
            // 
            this.lblsensorpower.AutoSize = true;
            this.lblsensorpower.Location = new System.Drawing.Point(6, 106);
            this.lblsensorpower.Name = "lblsensorpower";
            this.lblsensorpower.Size = new System.Drawing.Size(147, 13);
            this.lblsensorpower.TabIndex = 59;
            this.lblsensorpower.Text = "Manual Sensor Power Control";
            // 
            // lblsensorontimeB
            // 
            this.lblsensorontimeB.AutoSize = true;
            this.lblsensorontimeB.Location = new System.Drawing.Point(6, 60);
            this.lblsensorontimeB.Name = "lblsensorontimeB";
            this.lblsensorontimeB.Size = new System.Drawing.Size(119, 13);
            this.lblsensorontimeB.TabIndex = 62;
            this.lblsensorontimeB.Text = "Sensor B On Time (sec)";
            // 
            // sensoronboxB
            // 
            this.sensoronboxB.Location = new System.Drawing.Point(123, 57);
            this.sensoronboxB.Name = "sensoronboxB";
            this.sensoronboxB.Size = new System.Drawing.Size(56, 20);
            this.sensoronboxB.TabIndex = 61;
            // 
            // setsensorontimeB
            // 
            this.setsensorontimeB.Location = new System.Drawing.Point(181, 56);
            this.setsensorontimeB.Name = "setsensorontimeB";
            this.setsensorontimeB.Size = new System.Drawing.Size(41, 23);
            this.setsensorontimeB.TabIndex = 63;
            this.setsensorontimeB.Text = "Set";
            this.setsensorontimeB.UseVisualStyleBackColor = true;
            this.setsensorontimeB.Click += new System.EventHandler(this.setsensorontimeB_Click);
            // 
            // sensorpowerpanel
            // 
            this.sensorpowerpanel.Controls.Add(this.chBpower);
            this.sensorpowerpanel.Controls.Add(this.chApower);
            this.sensorpowerpanel.Location = new System.Drawing.Point(7, 125);
            this.sensorpowerpanel.Name = "sensorpowerpanel";
            this.sensorpowerpanel.Size = new System.Drawing.Size(216, 26);
            this.sensorpowerpanel.TabIndex = 64;
            // 
            // chBpower
            // 
            this.chBpower.AutoSize = true;
            this.chBpower.Location = new System.Drawing.Point(139, 3);
            this.chBpower.Name = "chBpower";
            this.chBpower.Size = new System.Drawing.Size(74, 17);
            this.chBpower.TabIndex = 14;
            this.chBpower.Text = "Channel B";
            this.chBpower.UseVisualStyleBackColor = true;
            // 
            // chApower
            // 
            this.chApower.AutoSize = true;
            this.chApower.Checked = true;
            this.chApower.Location = new System.Drawing.Point(60, 3);
            this.chApower.Name = "chApower";
            this.chApower.Size = new System.Drawing.Size(74, 17);
            this.chApower.TabIndex = 13;
            this.chApower.TabStop = true;
            this.chApower.Text = "Channel A";
            this.chApower.UseVisualStyleBackColor = true;
            // 
            // sensorpowerbox
            // 
            this.sensorpowerbox.Controls.Add(this.sensorpowerpanel);
            this.sensorpowerbox.Controls.Add(this.setsensorontimeB);
            this.sensorpowerbox.Controls.Add(this.sensoronboxB);
            this.sensorpowerbox.Controls.Add(this.lblsensorontimeB);
            this.sensorpowerbox.Controls.Add(this.lblsensorpower);
            this.sensorpowerbox.Controls.Add(this.lblpowermode);
            this.sensorpowerbox.Controls.Add(this.setsensormode);
            this.sensorpowerbox.Controls.Add(this.sensormodebox);
            this.sensorpowerbox.Controls.Add(this.alwaysonsensor);
            this.sensorpowerbox.Controls.Add(this.setsensorontime);
            this.sensorpowerbox.Controls.Add(this.sensoronbox);
            this.sensorpowerbox.Controls.Add(this.sensorpower);
            this.sensorpowerbox.Controls.Add(this.lblsensorontime);
            this.sensorpowerbox.Enabled = false;
            this.sensorpowerbox.Location = new System.Drawing.Point(242, 162);
            this.sensorpowerbox.Name = "sensorpowerbox";
            this.sensorpowerbox.Size = new System.Drawing.Size(231, 163);
            this.sensorpowerbox.TabIndex = 3;
            this.sensorpowerbox.TabStop = false;
            this.sensorpowerbox.Text = "Sensor Power";
            // 
            // baudbox
            // 
            this.baudbox.FormattingEnabled = true;
            this.baudbox.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.baudbox.Location = new System.Drawing.Point(84, 19);
            this.baudbox.Name = "baudbox";
            this.baudbox.Size = new System.Drawing.Size(74, 21);
            this.baudbox.TabIndex = 0;
            this.baudbox.Text = "Unknown";
            // 
            // lblmbbaud
            // 
            this.lblmbbaud.AutoSize = true;
            this.lblmbbaud.Location = new System.Drawing.Point(6, 23);
            this.lblmbbaud.Name = "lblmbbaud";
            this.lblmbbaud.Size = new System.Drawing.Size(58, 13);
            this.lblmbbaud.TabIndex = 2;
            this.lblmbbaud.Text = "Baud Rate";
            // 
            // lblmbuart
            // 
            this.lblmbuart.AutoSize = true;
            this.lblmbuart.Location = new System.Drawing.Point(6, 50);
            this.lblmbuart.Name = "lblmbuart";
            this.lblmbuart.Size = new System.Drawing.Size(67, 13);
            this.lblmbuart.TabIndex = 3;
            this.lblmbuart.Text = "UART Mode";
            // 
            // uartbox
            // 
            this.uartbox.FormattingEnabled = true;
            this.uartbox.ItemHeight = 13;
            this.uartbox.Items.AddRange(new object[] {
            "8N1",
            "8E1",
            "8O1",
            "7N1",
            "7E1",
            "7O1",
            "8N2",
            "8E2",
            "8O2",
            "7N2",
            "7E2",
            "7O2"});
            this.uartbox.Location = new System.Drawing.Point(84, 46);
            this.uartbox.MaxDropDownItems = 12;
            this.uartbox.Name = "uartbox";
            this.uartbox.Size = new System.Drawing.Size(74, 21);
            this.uartbox.TabIndex = 2;
            this.uartbox.Text = "Unknown";
            // 
            // lblcmdpause
            // 
            this.lblcmdpause.AutoSize = true;
            this.lblcmdpause.Location = new System.Drawing.Point(164, 50);
            this.lblcmdpause.Name = "lblcmdpause";
            this.lblcmdpause.Size = new System.Drawing.Size(109, 13);
            this.lblcmdpause.TabIndex = 7;
            this.lblcmdpause.Text = "Command Pause (ms)";
            // 
            // lblcmdtimeout
            // 
            this.lblcmdtimeout.AutoSize = true;
            this.lblcmdtimeout.Location = new System.Drawing.Point(164, 23);
            this.lblcmdtimeout.Name = "lblcmdtimeout";
            this.lblcmdtimeout.Size = new System.Drawing.Size(117, 13);
            this.lblcmdtimeout.TabIndex = 6;
            this.lblcmdtimeout.Text = "Command Timeout (ms)";
            // 
            // lblchangedevice
            // 
            this.lblchangedevice.AutoSize = true;
            this.lblchangedevice.Location = new System.Drawing.Point(371, 123);
            this.lblchangedevice.Name = "lblchangedevice";
            this.lblchangedevice.Size = new System.Drawing.Size(0, 13);
            this.lblchangedevice.TabIndex = 41;
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(6, 618);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(88, 41);
            this.btnRead.TabIndex = 14;
            this.btnRead.Text = "Read Steps from Sentinel";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(100, 618);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(88, 41);
            this.btnWrite.TabIndex = 13;
            this.btnWrite.Text = "Write Steps to Sentinel";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // cmdtimeout
            // 
            this.cmdtimeout.FormattingEnabled = true;
            this.cmdtimeout.Items.AddRange(new object[] {
            "500",
            "1000",
            "1500",
            "2000",
            "2500",
            "3000"});
            this.cmdtimeout.Location = new System.Drawing.Point(288, 19);
            this.cmdtimeout.Name = "cmdtimeout";
            this.cmdtimeout.Size = new System.Drawing.Size(74, 21);
            this.cmdtimeout.TabIndex = 1;
            this.cmdtimeout.Text = "Unknown";
            // 
            // cmdpause
            // 
            this.cmdpause.FormattingEnabled = true;
            this.cmdpause.Items.AddRange(new object[] {
            "50",
            "100",
            "150",
            "200",
            "250",
            "500",
            "1000",
            "1500",
            "2000"});
            this.cmdpause.Location = new System.Drawing.Point(288, 46);
            this.cmdpause.MaxDropDownItems = 9;
            this.cmdpause.Name = "cmdpause";
            this.cmdpause.Size = new System.Drawing.Size(74, 21);
            this.cmdpause.TabIndex = 3;
            this.cmdpause.Text = "Unknown";
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(483, 56);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(73, 20);
            this.btnClear.TabIndex = 58;
            this.btnClear.Text = "Clear Table";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnLoadSteps
            // 
            this.btnLoadSteps.Location = new System.Drawing.Point(6, 665);
            this.btnLoadSteps.Name = "btnLoadSteps";
            this.btnLoadSteps.Size = new System.Drawing.Size(88, 41);
            this.btnLoadSteps.TabIndex = 59;
            this.btnLoadSteps.Text = "Load Steps from File";
            this.btnLoadSteps.UseVisualStyleBackColor = true;
            this.btnLoadSteps.Click += new System.EventHandler(this.btnLoadSteps_Click);
            // 
            // btnSaveSteps
            // 
            this.btnSaveSteps.Location = new System.Drawing.Point(100, 665);
            this.btnSaveSteps.Name = "btnSaveSteps";
            this.btnSaveSteps.Size = new System.Drawing.Size(88, 41);
            this.btnSaveSteps.TabIndex = 60;
            this.btnSaveSteps.Text = "Save Steps to File";
            this.btnSaveSteps.UseVisualStyleBackColor = true;
            this.btnSaveSteps.Click += new System.EventHandler(this.btnSaveSteps_Click);
            // 
            // gbRegisterAddressingMode
            // 
            this.gbRegisterAddressingMode.Controls.Add(this.rbOneBased);
            this.gbRegisterAddressingMode.Controls.Add(this.rbZeroBased);
            this.gbRegisterAddressingMode.Location = new System.Drawing.Point(298, 618);
            this.gbRegisterAddressingMode.Name = "gbRegisterAddressingMode";
            this.gbRegisterAddressingMode.Size = new System.Drawing.Size(258, 66);
            this.gbRegisterAddressingMode.TabIndex = 61;
            this.gbRegisterAddressingMode.TabStop = false;
            this.gbRegisterAddressingMode.Text = "Register Addressing Mode";
            // 
            // rbOneBased
            // 
            this.rbOneBased.AutoSize = true;
            this.rbOneBased.Location = new System.Drawing.Point(5, 42);
            this.rbOneBased.Name = "rbOneBased";
            this.rbOneBased.Size = new System.Drawing.Size(244, 17);
            this.rbOneBased.TabIndex = 1;
            this.rbOneBased.Text = "One Based Addressing: 40001 is  entered as 1";
            this.rbOneBased.UseVisualStyleBackColor = true;
            this.rbOneBased.CheckedChanged += new System.EventHandler(this.rbOneBased_CheckedChanged);
            // 
            // rbZeroBased
            // 
            this.rbZeroBased.AutoSize = true;
            this.rbZeroBased.Checked = true;
            this.rbZeroBased.Location = new System.Drawing.Point(6, 19);
            this.rbZeroBased.Name = "rbZeroBased";
            this.rbZeroBased.Size = new System.Drawing.Size(243, 17);
            this.rbZeroBased.TabIndex = 0;
            this.rbZeroBased.TabStop = true;
            this.rbZeroBased.Text = "Zero Based Addressing: 40001 is entered as 0";
            this.rbZeroBased.UseVisualStyleBackColor = true;
            // 
            // dgvProgramSteps
            // 
            this.dgvProgramSteps.AllowUserToAddRows = false;
            this.dgvProgramSteps.AllowUserToDeleteRows = false;
            this.dgvProgramSteps.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvProgramSteps.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvProgramSteps.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.dgvProgramSteps.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProgramSteps.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvProgramSteps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProgramSteps.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ModbusID,
            this.funcCodeComboBox,
            this.RegisterAdddrwess,
            this.Column5,
            this.regSizeComboBox,
            this.Column6});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvProgramSteps.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvProgramSteps.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgvProgramSteps.EnableHeadersVisualStyles = false;
            this.dgvProgramSteps.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dgvProgramSteps.Location = new System.Drawing.Point(6, 82);
            this.dgvProgramSteps.Name = "dgvProgramSteps";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvProgramSteps.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvProgramSteps.RowHeadersWidth = 45;
            this.dgvProgramSteps.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvProgramSteps.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvProgramSteps.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvProgramSteps.Size = new System.Drawing.Size(550, 507);
            this.dgvProgramSteps.TabIndex = 63;
            this.dgvProgramSteps.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvProgramSteps_CellFormatting);
            this.dgvProgramSteps.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvProgramSteps_CellMouseClick);
            this.dgvProgramSteps.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProgramSteps_CellValueChanged);
            this.dgvProgramSteps.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvProgramSteps_CurrentCellDirtyStateChanged);
            this.dgvProgramSteps.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProgramSteps_DataError);
            this.dgvProgramSteps.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvProgramSteps_KeyDown);
            // 
            // ModbusID
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.ModbusID.DefaultCellStyle = dataGridViewCellStyle4;
            this.ModbusID.FillWeight = 60.62889F;
            this.ModbusID.HeaderText = "Modbus ID";
            this.ModbusID.MinimumWidth = 2;
            this.ModbusID.Name = "ModbusID";
            this.ModbusID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // funcCodeComboBox
            // 
            this.funcCodeComboBox.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.funcCodeComboBox.DefaultCellStyle = dataGridViewCellStyle5;
            this.funcCodeComboBox.FillWeight = 234.8265F;
            this.funcCodeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.funcCodeComboBox.HeaderText = "Function Code";
            this.funcCodeComboBox.Items.AddRange(new object[] {
            "0x01 - Read Coil",
            "0x02 - Read Discrete Input",
            "0x03 - Read Holding Register",
            "0x04 - Read Input Register",
            "0x05 - Write Coil"});
            this.funcCodeComboBox.Name = "funcCodeComboBox";
            this.funcCodeComboBox.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.funcCodeComboBox.Width = 74;
            // 
            // RegisterAdddrwess
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.RegisterAdddrwess.DefaultCellStyle = dataGridViewCellStyle6;
            this.RegisterAdddrwess.FillWeight = 91.05303F;
            this.RegisterAdddrwess.HeaderText = "Register Address";
            this.RegisterAdddrwess.Name = "RegisterAdddrwess";
            this.RegisterAdddrwess.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column5.FillWeight = 60.62889F;
            this.Column5.HeaderText = "Count";
            this.Column5.MinimumWidth = 2;
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // regSizeComboBox
            // 
            this.regSizeComboBox.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.regSizeComboBox.DefaultCellStyle = dataGridViewCellStyle8;
            this.regSizeComboBox.FillWeight = 91.05303F;
            this.regSizeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.regSizeComboBox.HeaderText = "Register Size";
            this.regSizeComboBox.Items.AddRange(new object[] {
            "16-bit",
            "32-bit (Enron)",
            ""});
            this.regSizeComboBox.Name = "regSizeComboBox";
            this.regSizeComboBox.Width = 68;
            // 
            // Column6
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column6.FillWeight = 91.05303F;
            this.Column6.HeaderText = "Status";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // modbusstepsbox
            // 
            this.modbusstepsbox.Controls.Add(this.lblCountLimit);
            this.modbusstepsbox.Controls.Add(this.dgvProgramSteps);
            this.modbusstepsbox.Controls.Add(this.gbRegisterAddressingMode);
            this.modbusstepsbox.Controls.Add(this.btnSaveSteps);
            this.modbusstepsbox.Controls.Add(this.btnLoadSteps);
            this.modbusstepsbox.Controls.Add(this.btnClear);
            this.modbusstepsbox.Controls.Add(this.cmdpause);
            this.modbusstepsbox.Controls.Add(this.cmdtimeout);
            this.modbusstepsbox.Controls.Add(this.btnWrite);
            this.modbusstepsbox.Controls.Add(this.btnRead);
            this.modbusstepsbox.Controls.Add(this.lblchangedevice);
            this.modbusstepsbox.Controls.Add(this.lblcmdtimeout);
            this.modbusstepsbox.Controls.Add(this.lblcmdpause);
            this.modbusstepsbox.Controls.Add(this.uartbox);
            this.modbusstepsbox.Controls.Add(this.lblmbuart);
            this.modbusstepsbox.Controls.Add(this.lblmbbaud);
            this.modbusstepsbox.Controls.Add(this.baudbox);
            this.modbusstepsbox.Location = new System.Drawing.Point(483, 46);
            this.modbusstepsbox.Name = "modbusstepsbox";
            this.modbusstepsbox.Size = new System.Drawing.Size(564, 712);
            this.modbusstepsbox.TabIndex = 70;
            this.modbusstepsbox.TabStop = false;
            this.modbusstepsbox.Text = "Modbus Program Steps";
            this.modbusstepsbox.Visible = false;
            // 
            // lblCountLimit
            // 
            this.lblCountLimit.AutoSize = true;
            this.lblCountLimit.Location = new System.Drawing.Point(6, 592);
            this.lblCountLimit.Name = "lblCountLimit";
            this.lblCountLimit.Size = new System.Drawing.Size(396, 13);
            this.lblCountLimit.TabIndex = 65;
            this.lblCountLimit.Text = "*NOTE: Count is limited to 25 registers per step. (If using Enron Modbus, limit i" +
                "s 14.)";
            this.lblCountLimit.Visible = false;

            // 
            // frmGW_ota_config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1059, 890);
            this.Controls.Add(this.modbusstepsbox);
            this.Controls.Add(this.gbTurbine);
            this.Controls.Add(this.analogzerobox);
            this.Controls.Add(this.gbAlarms);
            this.Controls.Add(this.battlifeboxA2);
            this.Controls.Add(this.refreshbtn);
            this.Controls.Add(this.lblconfiguration);
            this.Controls.Add(this.btnForceCheckin);
            this.Controls.Add(this.nodetype);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.sensorpowerbox);
            this.Controls.Add(this.analogbox);
            this.Controls.Add(this.lblnodetype);
            this.Controls.Add(this.ncconfiglist);
            this.Controls.Add(this.generalbox);
            this.Controls.Add(this.gbDigital);
            this.Controls.Add(this.relaybox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmGW_ota_config";
            this.Text = "Edit Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_ota_config_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmGW_ota_config_KeyDown);
            this.generalbox.ResumeLayout(false);
            this.generalbox.PerformLayout();
            this.analogbox.ResumeLayout(false);
            this.analogbox.PerformLayout();
            this.analogzerobox.ResumeLayout(false);
            this.analogzerobox.PerformLayout();
            this.analogzeropanel.ResumeLayout(false);
            this.analogzeropanel.PerformLayout();
            this.gbZeroDeadband.ResumeLayout(false);
            this.gbZeroDeadband.PerformLayout();
            this.gbDigital.ResumeLayout(false);
            this.gbDigital.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.relaybox.ResumeLayout(false);
            this.relaybox.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbTurbine.ResumeLayout(false);
            this.gbTurbine.PerformLayout();
            this.gbAlarms.ResumeLayout(false);
            this.gbAlarms.PerformLayout();
            this.battlifeboxA2.ResumeLayout(false);
            this.battlifeboxA2.PerformLayout();
            this.sensorpowerpanel.ResumeLayout(false);
            this.sensorpowerpanel.PerformLayout();
            this.sensorpowerbox.ResumeLayout(false);
            this.sensorpowerbox.PerformLayout();
            this.gbRegisterAddressingMode.ResumeLayout(false);
            this.gbRegisterAddressingMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProgramSteps)).EndInit();
            this.modbusstepsbox.ResumeLayout(false);
            this.modbusstepsbox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
