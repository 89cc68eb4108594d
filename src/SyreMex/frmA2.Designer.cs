using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Management;
using Microsoft.VisualBasic.FileIO;

namespace SyreMex
{
	public partial class frmA2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
	{
		private void InitializeComponent()
		{
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
			"1001",
			"Sensor A (raw counts)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
			"1002",
			"Sensor B (raw counts)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
			"1003",
			"Counter (state)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
			"1004-1005",
			"Counter (counts)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
			"1006",
			"Avg. Frequency (Hz x10)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
			"1007",
			"Sensor A Current (uA)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
			"1008",
			"Sensor B Current (uA)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
			"1009",
			"Sensor A Voltage (mV)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem(new string[] {
			"1010",
			"Sensor B Voltage (mV)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem(new string[] {
			"1011",
			"Counts/Minute (x10)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem(new string[] {
			"1012",
			"Inst. Frequency (Hz x10)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem(new string[] {
			"1025",
			"Sensor A (scaled)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem(new string[] {
			"1027",
			"Sensor B (scaled)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
			"1029",
			"Alarm A High",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem(new string[] {
			"1030",
			"Alarm A Low",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
			"1031",
			"Alarm B High",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem(new string[] {
			"1032",
			"Alarm B Low",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem(new string[] {
			"65523",
			"Low Battery Alarm",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem(new string[] {
			"65532",
			"Battery Voltage (mV)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem(new string[] {
			"Product",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem(new string[] {
			"Modbus ID",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem(new string[] {
			"Node Name",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem(new string[] {
			"Radio Connectivity",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem(new string[] {
			"Mainboard Version",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem25 = new System.Windows.Forms.ListViewItem(new string[] {
			"Radio Version",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem26 = new System.Windows.Forms.ListViewItem(new string[] {
			"Radio Address",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem27 = new System.Windows.Forms.ListViewItem(new string[] {
			"Corporate ID",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem28 = new System.Windows.Forms.ListViewItem(new string[] {
			"Radio Network",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem29 = new System.Windows.Forms.ListViewItem(new string[] {
			"Radio Network Group",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem30 = new System.Windows.Forms.ListViewItem(new string[] {
			"Radio Power (dBm)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem31 = new System.Windows.Forms.ListViewItem(new string[] {
			"Radio Range",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem32 = new System.Windows.Forms.ListViewItem(new string[] {
			"Checkin Interval",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem33 = new System.Windows.Forms.ListViewItem(new string[] {
			"State Change Checkin",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem34 = new System.Windows.Forms.ListViewItem(new string[] {
			"Sensor On Time (sec)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem35 = new System.Windows.Forms.ListViewItem(new string[] {
			"Scale A Type",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem36 = new System.Windows.Forms.ListViewItem(new string[] {
			"Scale A Low Value",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem37 = new System.Windows.Forms.ListViewItem(new string[] {
			"Scale A  High Value",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem38 = new System.Windows.Forms.ListViewItem(new string[] {
			"Scale B Type",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem39 = new System.Windows.Forms.ListViewItem(new string[] {
			"Scale B Low Value",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem40 = new System.Windows.Forms.ListViewItem(new string[] {
			"Scale B High Value",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem41 = new System.Windows.Forms.ListViewItem(new string[] {
			"Alarm A High",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem42 = new System.Windows.Forms.ListViewItem(new string[] {
			"Alarm A Low",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem43 = new System.Windows.Forms.ListViewItem(new string[] {
			"Alarm B High",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem44 = new System.Windows.Forms.ListViewItem(new string[] {
			"Alarm B Low",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem45 = new System.Windows.Forms.ListViewItem(new string[] {
			"1000",
			"Rectifier (Volts x10)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem46 = new System.Windows.Forms.ListViewItem(new string[] {
			"1001",
			"Shunt Voltage (mV)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem47 = new System.Windows.Forms.ListViewItem(new string[] {
			"1002",
			"Counter (state)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem48 = new System.Windows.Forms.ListViewItem(new string[] {
			"1003",
			"Avg. Frequency (Hz x10)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem49 = new System.Windows.Forms.ListViewItem(new string[] {
			"1004",
			"Counts/Minute (x10)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem50 = new System.Windows.Forms.ListViewItem(new string[] {
			"1005",
			"Inst. Frequency (Hz x10)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem51 = new System.Windows.Forms.ListViewItem(new string[] {
			"1006-1007",
			"Counter (counts)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem52 = new System.Windows.Forms.ListViewItem(new string[] {
			"1008-1009",
			"Rectifier (Volts)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem53 = new System.Windows.Forms.ListViewItem(new string[] {
			"1010-1011",
			"Shunt Voltage (mV)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem54 = new System.Windows.Forms.ListViewItem(new string[] {
			"1012-1013",
			"Rectifier Current (Amps)",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem55 = new System.Windows.Forms.ListViewItem(new string[] {
			"65523",
			"Low Battery Alarm",
			"Unknown"}, -1);
			System.Windows.Forms.ListViewItem listViewItem56 = new System.Windows.Forms.ListViewItem(new string[] {
			"65532",
			"Battery Voltage (mV)",
			"Unknown"}, -1);
			this.a2menustrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveSettingsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadSettingsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.status = new System.Windows.Forms.ToolStripTextBox();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cryptoAP = new System.Windows.Forms.ToolStripMenuItem();
			this.stateChangeLatchSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.digitalInputDebounceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.upgradeMainboardFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.upgradeRadioFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.analogSensorCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.analogSensorZeroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manualSensorPowerControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zeroCounterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openDeviceManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fenleTecWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.firmwareDownloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.a2status = new System.Windows.Forms.StatusStrip();
			this.a2statuslabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.a2settingsbox = new System.Windows.Forms.GroupBox();
			this.setcheckininterval = new System.Windows.Forms.Button();
			this.checkinbox = new System.Windows.Forms.ComboBox();
			this.lblcheckin = new System.Windows.Forms.Label();
			this.radionetworkbox = new System.Windows.Forms.ComboBox();
			this.lblradionetwork = new System.Windows.Forms.Label();
			this.setradiorange = new System.Windows.Forms.Button();
			this.radiorangebox = new System.Windows.Forms.ComboBox();
			this.setmodbusidBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.modbusidbox = new System.Windows.Forms.TextBox();
			this.lblmodbusid = new System.Windows.Forms.Label();
			this.setnodename = new System.Windows.Forms.Button();
			this.nodenamebox = new System.Windows.Forms.TextBox();
			this.lblnodename = new System.Windows.Forms.Label();
			this.alwaysonsensor = new System.Windows.Forms.CheckBox();
			this.setstatechange = new System.Windows.Forms.Button();
			this.statechangebox = new System.Windows.Forms.ComboBox();
			this.lblstatechange = new System.Windows.Forms.Label();
			this.radiogroupbox = new System.Windows.Forms.ComboBox();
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
			this.lblscalehighA = new System.Windows.Forms.Label();
			this.lblscalelowA = new System.Windows.Forms.Label();
			this.setsensorontime = new System.Windows.Forms.Button();
			this.setradio = new System.Windows.Forms.Button();
			this.scaletypeboxA = new System.Windows.Forms.ComboBox();
			this.lblscalingtypeA = new System.Windows.Forms.Label();
			this.sensoronbox = new System.Windows.Forms.TextBox();
			this.lblsensorontime = new System.Windows.Forms.Label();
			this.lblradiogroup = new System.Windows.Forms.Label();
			this.a2settingsbox_cathodic = new System.Windows.Forms.GroupBox();
			this.setcheckininterval2 = new System.Windows.Forms.Button();
			this.checkinbox2 = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.radionetworkbox2 = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.setradio2 = new System.Windows.Forms.Button();
			this.setshunt = new System.Windows.Forms.Button();
			this.shuntbox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.setradiorange2 = new System.Windows.Forms.Button();
			this.radiorangebox2 = new System.Windows.Forms.ComboBox();
			this.setmodbusid2Btn = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.modbusidbox2 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.setnodename2 = new System.Windows.Forms.Button();
			this.nodenamebox2 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.setstatechange2 = new System.Windows.Forms.Button();
			this.statechangebox2 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.radiogroupbox2 = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.reportedvaluesbox = new System.Windows.Forms.GroupBox();
			this.a2forcecheckin = new System.Windows.Forms.Button();
			this.reportlist = new System.Windows.Forms.ListView();
			this.reportaddr = new System.Windows.Forms.ColumnHeader();
			this.reportfield = new System.Windows.Forms.ColumnHeader();
			this.reportvalue = new System.Windows.Forms.ColumnHeader();
			this.a2configlist = new System.Windows.Forms.ListView();
			this.Field = new System.Windows.Forms.ColumnHeader();
			this.Value = new System.Windows.Forms.ColumnHeader();
			this.a2connect = new System.Windows.Forms.Button();
			this.a2comBox = new System.Windows.Forms.GroupBox();
			this.a2closeButton = new System.Windows.Forms.Button();
			this.a2comStatus = new System.Windows.Forms.TextBox();
			this.btnOffline = new System.Windows.Forms.Button();
			this.a2refreshButton = new System.Windows.Forms.Button();
			this.a2comList = new System.Windows.Forms.ComboBox();
			this.a2comSelect = new System.Windows.Forms.Label();
			this.a2openButton = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.updateAvailable = new System.Windows.Forms.ToolStripTextBox();
			this.bootloaderUpdateAvailable = new System.Windows.Forms.ToolStripTextBox();
			this.radioupdateAvailable = new System.Windows.Forms.ToolStripTextBox();
			this.radioWarning = new System.Windows.Forms.ToolStripTextBox();
			this.cryptoBox = new System.Windows.Forms.GroupBox();
			this.cryptoHelp = new System.Windows.Forms.Label();
			this.cryptoKey = new System.Windows.Forms.TextBox();
			this.cryptoSet = new System.Windows.Forms.Button();
			this.cryptoDesc = new System.Windows.Forms.Label();
			this.cryptoOn = new System.Windows.Forms.CheckBox();
			this.reportedvaluesbox_cathodic = new System.Windows.Forms.GroupBox();
			this.a2forcecheckin_cathodic = new System.Windows.Forms.Button();
			this.cathodicreportlist = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.gbAlarms = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.chkbxAlarmBHi = new System.Windows.Forms.CheckBox();
			this.chkbxAlarmBLo = new System.Windows.Forms.CheckBox();
			this.alarmBLoVal = new System.Windows.Forms.TextBox();
			this.alarmBHiVal = new System.Windows.Forms.TextBox();
			this.chkbxAlarmAHi = new System.Windows.Forms.CheckBox();
			this.chkbxAlarmALo = new System.Windows.Forms.CheckBox();
			this.alarmALoVal = new System.Windows.Forms.TextBox();
			this.btnSetAlarmSettings = new System.Windows.Forms.Button();
			this.alarmAHiVal = new System.Windows.Forms.TextBox();
			this.battlifebox = new System.Windows.Forms.GroupBox();
			this.tbCurrentSensor2 = new System.Windows.Forms.TextBox();
			this.lblCurrentSensor2 = new System.Windows.Forms.Label();
			this.tbCurrentSensor1 = new System.Windows.Forms.TextBox();
			this.lblCurrentSensor1 = new System.Windows.Forms.Label();
			this.lblBattLifeBox = new System.Windows.Forms.Label();
			this.a2menustrip.SuspendLayout();
			this.a2status.SuspendLayout();
			this.a2settingsbox.SuspendLayout();
			this.a2settingsbox_cathodic.SuspendLayout();
			this.reportedvaluesbox.SuspendLayout();
			this.a2comBox.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.cryptoBox.SuspendLayout();
			this.reportedvaluesbox_cathodic.SuspendLayout();
			this.gbAlarms.SuspendLayout();
			this.battlifebox.SuspendLayout();
			this.SuspendLayout();
			// 
			// a2menustrip
			// 
			this.a2menustrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.status,
            this.settingsToolStripMenuItem,
            this.updatesToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.a2menustrip.Location = new System.Drawing.Point(0, 0);
			this.a2menustrip.Name = "a2menustrip";
			this.a2menustrip.Size = new System.Drawing.Size(801, 24);
			this.a2menustrip.TabIndex = 0;
			this.a2menustrip.Text = "menuStrip1";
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
			this.cryptoAP,
			this.stateChangeLatchSettingsToolStripMenuItem,
			this.digitalInputDebounceToolStripMenuItem});
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.settingsToolStripMenuItem.Text = "Settings";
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
			// digitalInputDebounceToolStripMenuItem
			// 
			this.digitalInputDebounceToolStripMenuItem.Name = "digitalInputDebounceToolStripMenuItem";
			this.digitalInputDebounceToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
			this.digitalInputDebounceToolStripMenuItem.Text = "Digital Input Debounce";
			this.digitalInputDebounceToolStripMenuItem.Click += new System.EventHandler(this.digitalInputDebounceToolStripMenuItem_Click);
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
			this.analogSensorCalibrationToolStripMenuItem,
			this.analogSensorZeroToolStripMenuItem,
			this.manualSensorPowerControlToolStripMenuItem,
			this.debugTerminalToolStripMenuItem,
			this.zeroCounterToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// analogSensorCalibrationToolStripMenuItem
			// 
			this.analogSensorCalibrationToolStripMenuItem.Name = "analogSensorCalibrationToolStripMenuItem";
			this.analogSensorCalibrationToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.analogSensorCalibrationToolStripMenuItem.Text = "Analog Sensor Calibration";
			this.analogSensorCalibrationToolStripMenuItem.Click += new System.EventHandler(this.analogSensorCalibrationToolStripMenuItem_Click);
			// 
			// analogSensorZeroToolStripMenuItem
			// 
			this.analogSensorZeroToolStripMenuItem.Name = "analogSensorZeroToolStripMenuItem";
			this.analogSensorZeroToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.analogSensorZeroToolStripMenuItem.Text = "Analog Sensor Zero";
			this.analogSensorZeroToolStripMenuItem.Click += new System.EventHandler(this.analogSensorZeroToolStripMenuItem_Click);
			// 
			// manualSensorPowerControlToolStripMenuItem
			// 
			this.manualSensorPowerControlToolStripMenuItem.Name = "manualSensorPowerControlToolStripMenuItem";
			this.manualSensorPowerControlToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.manualSensorPowerControlToolStripMenuItem.Text = "Manual Sensor Power Control";
			this.manualSensorPowerControlToolStripMenuItem.Click += new System.EventHandler(this.manualSensorPowerControlToolStripMenuItem_Click);
			// 
			// debugTerminalToolStripMenuItem
			// 
			this.debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
			this.debugTerminalToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.debugTerminalToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
			this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
			// 
			// zeroCounterToolStripMenuItem
			// 
			this.zeroCounterToolStripMenuItem.Name = "zeroCounterToolStripMenuItem";
			this.zeroCounterToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.zeroCounterToolStripMenuItem.Text = "Zero Counter";
			this.zeroCounterToolStripMenuItem.Click += new System.EventHandler(this.zeroCounterToolStripMenuItem_Click);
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
			// a2status
			// 
			this.a2status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.a2statuslabel});
			this.a2status.Location = new System.Drawing.Point(0, 635);
			this.a2status.Name = "a2status";
			this.a2status.Size = new System.Drawing.Size(801, 22);
			this.a2status.TabIndex = 11;
			this.a2status.Text = "statusStrip1";
			// 
			// a2statuslabel
			// 
			this.a2statuslabel.Name = "a2statuslabel";
			this.a2statuslabel.Size = new System.Drawing.Size(88, 17);
			this.a2statuslabel.Text = "Not Connected";
			this.a2statuslabel.TextChanged += new System.EventHandler(this.a2statuslabel_TextChanged);
			// 
			// a2settingsbox
			// 
			this.a2settingsbox.Controls.Add(this.setcheckininterval);
			this.a2settingsbox.Controls.Add(this.checkinbox);
			this.a2settingsbox.Controls.Add(this.lblcheckin);
			this.a2settingsbox.Controls.Add(this.radionetworkbox);
			this.a2settingsbox.Controls.Add(this.lblradionetwork);
			this.a2settingsbox.Controls.Add(this.setradiorange);
			this.a2settingsbox.Controls.Add(this.radiorangebox);
			this.a2settingsbox.Controls.Add(this.setmodbusidBtn);
			this.a2settingsbox.Controls.Add(this.label1);
			this.a2settingsbox.Controls.Add(this.modbusidbox);
			this.a2settingsbox.Controls.Add(this.lblmodbusid);
			this.a2settingsbox.Controls.Add(this.setnodename);
			this.a2settingsbox.Controls.Add(this.nodenamebox);
			this.a2settingsbox.Controls.Add(this.lblnodename);
			this.a2settingsbox.Controls.Add(this.alwaysonsensor);
			this.a2settingsbox.Controls.Add(this.setstatechange);
			this.a2settingsbox.Controls.Add(this.statechangebox);
			this.a2settingsbox.Controls.Add(this.lblstatechange);
			this.a2settingsbox.Controls.Add(this.radiogroupbox);
			this.a2settingsbox.Controls.Add(this.setscalevaluesB);
			this.a2settingsbox.Controls.Add(this.scalehighboxB);
			this.a2settingsbox.Controls.Add(this.scalelowboxB);
			this.a2settingsbox.Controls.Add(this.lblscalehighB);
			this.a2settingsbox.Controls.Add(this.lblscalelowB);
			this.a2settingsbox.Controls.Add(this.scaletypeboxB);
			this.a2settingsbox.Controls.Add(this.lblscalingtypeB);
			this.a2settingsbox.Controls.Add(this.setscalevaluesA);
			this.a2settingsbox.Controls.Add(this.scalehighboxA);
			this.a2settingsbox.Controls.Add(this.scalelowboxA);
			this.a2settingsbox.Controls.Add(this.lblscalehighA);
			this.a2settingsbox.Controls.Add(this.lblscalelowA);
			this.a2settingsbox.Controls.Add(this.setsensorontime);
			this.a2settingsbox.Controls.Add(this.setradio);
			this.a2settingsbox.Controls.Add(this.scaletypeboxA);
			this.a2settingsbox.Controls.Add(this.lblscalingtypeA);
			this.a2settingsbox.Controls.Add(this.sensoronbox);
			this.a2settingsbox.Controls.Add(this.lblsensorontime);
			this.a2settingsbox.Controls.Add(this.lblradiogroup);
			this.a2settingsbox.Location = new System.Drawing.Point(258, 51);
			this.a2settingsbox.Name = "a2settingsbox";
			this.a2settingsbox.Size = new System.Drawing.Size(228, 416);
			this.a2settingsbox.TabIndex = 4;
			this.a2settingsbox.TabStop = false;
			this.a2settingsbox.Text = "Settings";
			// 
			// setcheckininterval
			// 
			this.setcheckininterval.Location = new System.Drawing.Point(180, 149);
			this.setcheckininterval.Name = "setcheckininterval";
			this.setcheckininterval.Size = new System.Drawing.Size(41, 20);
			this.setcheckininterval.TabIndex = 71;
			this.setcheckininterval.Text = "Set";
			this.setcheckininterval.UseVisualStyleBackColor = true;
			this.setcheckininterval.Click += new System.EventHandler(this.setcheckininterval_Click);
			// 
			// checkinbox
			// 
			this.checkinbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkinbox.FormattingEnabled = true;
			this.checkinbox.ItemHeight = 13;
			this.checkinbox.Items.AddRange(new object[] { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" });
			this.checkinbox.Location = new System.Drawing.Point(92, 149);
			this.checkinbox.Name = "checkinbox";
			this.checkinbox.Size = new System.Drawing.Size(82, 21);
			this.checkinbox.TabIndex = 70;
			this.checkinbox.SelectedIndexChanged += new System.EventHandler(this.checkinbox_SelectedIndexChanged);
			// 
			// lblcheckin
			// 
			this.lblcheckin.AutoSize = true;
			this.lblcheckin.Location = new System.Drawing.Point(5, 153);
			this.lblcheckin.Name = "lblcheckin";
			this.lblcheckin.Size = new System.Drawing.Size(84, 13);
			this.lblcheckin.TabIndex = 72;
			this.lblcheckin.Text = "Checkin Interval";
			// 
			// radionetworkbox
			// 
			this.radionetworkbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.radionetworkbox.FormattingEnabled = true;
			this.radionetworkbox.ItemHeight = 13;
			this.radionetworkbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
			this.radionetworkbox.Location = new System.Drawing.Point(118, 70);
			this.radionetworkbox.Name = "radionetworkbox";
			this.radionetworkbox.Size = new System.Drawing.Size(56, 21);
			this.radionetworkbox.TabIndex = 68;
			// 
			// lblradionetwork
			// 
			this.lblradionetwork.AutoSize = true;
			this.lblradionetwork.Location = new System.Drawing.Point(5, 74);
			this.lblradionetwork.Name = "lblradionetwork";
			this.lblradionetwork.Size = new System.Drawing.Size(78, 13);
			this.lblradionetwork.TabIndex = 69;
			this.lblradionetwork.Text = "Radio Network";
			// 
			// setradiorange
			// 
			this.setradiorange.Location = new System.Drawing.Point(180, 122);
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
			this.radiorangebox.Items.AddRange(new object[] { "Long Range", "Short Range" });
			this.radiorangebox.Location = new System.Drawing.Point(80, 122);
			this.radiorangebox.Name = "radiorangebox";
			this.radiorangebox.Size = new System.Drawing.Size(94, 21);
			this.radiorangebox.TabIndex = 55;
			// 
			// setmodbusidBtn
			// 
			this.setmodbusidBtn.Location = new System.Drawing.Point(180, 19);
			this.setmodbusidBtn.Name = "setmodbusidBtn";
			this.setmodbusidBtn.Size = new System.Drawing.Size(41, 20);
			this.setmodbusidBtn.TabIndex = 66;
			this.setmodbusidBtn.Text = "Set";
			this.setmodbusidBtn.UseVisualStyleBackColor = true;
			this.setmodbusidBtn.Click += new System.EventHandler(this.setmodbusid_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(5, 126);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 54;
			this.label1.Text = "Radio Range";
			// 
			// modbusidbox
			// 
			this.modbusidbox.Location = new System.Drawing.Point(118, 19);
			this.modbusidbox.Name = "modbusidbox";
			this.modbusidbox.Size = new System.Drawing.Size(56, 20);
			this.modbusidbox.TabIndex = 65;
			// 
			// lblmodbusid
			// 
			this.lblmodbusid.AutoSize = true;
			this.lblmodbusid.Location = new System.Drawing.Point(5, 23);
			this.lblmodbusid.Name = "lblmodbusid";
			this.lblmodbusid.Size = new System.Drawing.Size(59, 13);
			this.lblmodbusid.TabIndex = 67;
			this.lblmodbusid.Text = "Modbus ID";
			// 
			// setnodename
			// 
			this.setnodename.Location = new System.Drawing.Point(180, 46);
			this.setnodename.Name = "setnodename";
			this.setnodename.Size = new System.Drawing.Size(41, 20);
			this.setnodename.TabIndex = 57;
			this.setnodename.Text = "Set";
			this.setnodename.UseVisualStyleBackColor = true;
			this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
			// 
			// nodenamebox
			// 
			this.nodenamebox.Location = new System.Drawing.Point(73, 46);
			this.nodenamebox.MaxLength = 10;
			this.nodenamebox.Name = "nodenamebox";
			this.nodenamebox.Size = new System.Drawing.Size(101, 20);
			this.nodenamebox.TabIndex = 56;
			this.nodenamebox.TextChanged += new System.EventHandler(this.nodenamebox_TextChanged);
			this.nodenamebox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nodenamebox_KeyDown);
			// 
			// lblnodename
			// 
			this.lblnodename.AutoSize = true;
			this.lblnodename.Location = new System.Drawing.Point(5, 50);
			this.lblnodename.Name = "lblnodename";
			this.lblnodename.Size = new System.Drawing.Size(64, 13);
			this.lblnodename.TabIndex = 55;
			this.lblnodename.Text = "Node Name";
			// 
			// alwaysonsensor
			// 
			this.alwaysonsensor.AutoSize = true;
			this.alwaysonsensor.Location = new System.Drawing.Point(62, 200);
			this.alwaysonsensor.Name = "alwaysonsensor";
			this.alwaysonsensor.Size = new System.Drawing.Size(112, 17);
			this.alwaysonsensor.TabIndex = 54;
			this.alwaysonsensor.Text = "Sensor Always On";
			this.alwaysonsensor.UseVisualStyleBackColor = true;
			this.alwaysonsensor.CheckedChanged += new System.EventHandler(this.alwaysonsensor_CheckedChanged);
			// 
			// setstatechange
			// 
			this.setstatechange.Location = new System.Drawing.Point(180, 385);
			this.setstatechange.Name = "setstatechange";
			this.setstatechange.Size = new System.Drawing.Size(41, 20);
			this.setstatechange.TabIndex = 50;
			this.setstatechange.Text = "Set";
			this.setstatechange.UseVisualStyleBackColor = true;
			this.setstatechange.Click += new System.EventHandler(this.setstatechange_Click);
			// 
			// statechangebox
			// 
			this.statechangebox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.statechangebox.FormattingEnabled = true;
			this.statechangebox.ItemHeight = 13;
			this.statechangebox.Items.AddRange(new object[] { "Off", "On" });
			this.statechangebox.Location = new System.Drawing.Point(118, 385);
			this.statechangebox.Name = "statechangebox";
			this.statechangebox.Size = new System.Drawing.Size(56, 21);
			this.statechangebox.TabIndex = 49;
			// 
			// lblstatechange
			// 
			this.lblstatechange.AutoSize = true;
			this.lblstatechange.Location = new System.Drawing.Point(5, 388);
			this.lblstatechange.Name = "lblstatechange";
			this.lblstatechange.Size = new System.Drawing.Size(114, 13);
			this.lblstatechange.TabIndex = 51;
			this.lblstatechange.Text = "State Change Checkin";
			// 
			// radiogroupbox
			// 
			this.radiogroupbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.radiogroupbox.FormattingEnabled = true;
			this.radiogroupbox.ItemHeight = 13;
			this.radiogroupbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
			this.radiogroupbox.Location = new System.Drawing.Point(118, 96);
			this.radiogroupbox.MaxDropDownItems = 12;
			this.radiogroupbox.Name = "radiogroupbox";
			this.radiogroupbox.Size = new System.Drawing.Size(56, 21);
			this.radiogroupbox.TabIndex = 2;
			// 
			// setscalevaluesB
			// 
			this.setscalevaluesB.Location = new System.Drawing.Point(180, 334);
			this.setscalevaluesB.Name = "setscalevaluesB";
			this.setscalevaluesB.Size = new System.Drawing.Size(41, 44);
			this.setscalevaluesB.TabIndex = 13;
			this.setscalevaluesB.Text = "Set";
			this.setscalevaluesB.UseVisualStyleBackColor = true;
			this.setscalevaluesB.Click += new System.EventHandler(this.setscalevaluesB_Click);
			// 
			// scalehighboxB
			// 
			this.scalehighboxB.Location = new System.Drawing.Point(118, 359);
			this.scalehighboxB.Name = "scalehighboxB";
			this.scalehighboxB.Size = new System.Drawing.Size(56, 20);
			this.scalehighboxB.TabIndex = 12;
			// 
			// scalelowboxB
			// 
			this.scalelowboxB.Location = new System.Drawing.Point(118, 333);
			this.scalelowboxB.Name = "scalelowboxB";
			this.scalelowboxB.Size = new System.Drawing.Size(56, 20);
			this.scalelowboxB.TabIndex = 11;
			// 
			// lblscalehighB
			// 
			this.lblscalehighB.AutoSize = true;
			this.lblscalehighB.Location = new System.Drawing.Point(5, 362);
			this.lblscalehighB.Name = "lblscalehighB";
			this.lblscalehighB.Size = new System.Drawing.Size(107, 13);
			this.lblscalehighB.TabIndex = 29;
			this.lblscalehighB.Text = "Scaling B High Value";
			// 
			// lblscalelowB
			// 
			this.lblscalelowB.AutoSize = true;
			this.lblscalelowB.Location = new System.Drawing.Point(5, 338);
			this.lblscalelowB.Name = "lblscalelowB";
			this.lblscalelowB.Size = new System.Drawing.Size(105, 13);
			this.lblscalelowB.TabIndex = 28;
			this.lblscalelowB.Text = "Scaling B Low Value";
			// 
			// scaletypeboxB
			// 
			this.scaletypeboxB.FormattingEnabled = true;
			this.scaletypeboxB.Items.AddRange(new object[] { "None", "4-20mA", "1-5V" });
			this.scaletypeboxB.Location = new System.Drawing.Point(117, 306);
			this.scaletypeboxB.Name = "scaletypeboxB";
			this.scaletypeboxB.Size = new System.Drawing.Size(104, 21);
			this.scaletypeboxB.TabIndex = 10;
			this.scaletypeboxB.Text = "None";
			// 
			// lblscalingtypeB
			// 
			this.lblscalingtypeB.AutoSize = true;
			this.lblscalingtypeB.Location = new System.Drawing.Point(5, 310);
			this.lblscalingtypeB.Name = "lblscalingtypeB";
			this.lblscalingtypeB.Size = new System.Drawing.Size(71, 13);
			this.lblscalingtypeB.TabIndex = 26;
			this.lblscalingtypeB.Text = "Scale B Type";
			// 
			// setscalevaluesA
			// 
			this.setscalevaluesA.Location = new System.Drawing.Point(180, 255);
			this.setscalevaluesA.Name = "setscalevaluesA";
			this.setscalevaluesA.Size = new System.Drawing.Size(41, 44);
			this.setscalevaluesA.TabIndex = 9;
			this.setscalevaluesA.Text = "Set";
			this.setscalevaluesA.UseVisualStyleBackColor = true;
			this.setscalevaluesA.Click += new System.EventHandler(this.setscalevaluesA_Click);
			// 
			// scalehighboxA
			// 
			this.scalehighboxA.Location = new System.Drawing.Point(118, 280);
			this.scalehighboxA.Name = "scalehighboxA";
			this.scalehighboxA.Size = new System.Drawing.Size(56, 20);
			this.scalehighboxA.TabIndex = 8;
			// 
			// scalelowboxA
			// 
			this.scalelowboxA.Location = new System.Drawing.Point(118, 254);
			this.scalelowboxA.Name = "scalelowboxA";
			this.scalelowboxA.Size = new System.Drawing.Size(56, 20);
			this.scalelowboxA.TabIndex = 7;
			// 
			// lblscalehighA
			// 
			this.lblscalehighA.AutoSize = true;
			this.lblscalehighA.Location = new System.Drawing.Point(5, 283);
			this.lblscalehighA.Name = "lblscalehighA";
			this.lblscalehighA.Size = new System.Drawing.Size(107, 13);
			this.lblscalehighA.TabIndex = 22;
			this.lblscalehighA.Text = "Scaling A High Value";
			// 
			// lblscalelowA
			// 
			this.lblscalelowA.AutoSize = true;
			this.lblscalelowA.Location = new System.Drawing.Point(5, 260);
			this.lblscalelowA.Name = "lblscalelowA";
			this.lblscalelowA.Size = new System.Drawing.Size(105, 13);
			this.lblscalelowA.TabIndex = 21;
			this.lblscalelowA.Text = "Scaling A Low Value";
			// 
			// setsensorontime
			// 
			this.setsensorontime.Location = new System.Drawing.Point(180, 176);
			this.setsensorontime.Name = "setsensorontime";
			this.setsensorontime.Size = new System.Drawing.Size(41, 44);
			this.setsensorontime.TabIndex = 5;
			this.setsensorontime.Text = "Set";
			this.setsensorontime.UseVisualStyleBackColor = true;
			this.setsensorontime.Click += new System.EventHandler(this.setsensorontime_Click);
			// 
			// setradio
			// 
			this.setradio.Location = new System.Drawing.Point(180, 73);
			this.setradio.Name = "setradio";
			this.setradio.Size = new System.Drawing.Size(41, 42);
			this.setradio.TabIndex = 3;
			this.setradio.Text = "Set";
			this.setradio.UseVisualStyleBackColor = true;
			this.setradio.Click += new System.EventHandler(this.setradio_Click);
			// 
			// scaletypeboxA
			// 
			this.scaletypeboxA.FormattingEnabled = true;
			this.scaletypeboxA.Items.AddRange(new object[] { "None", "4-20mA", "1-5V" });
			this.scaletypeboxA.Location = new System.Drawing.Point(118, 227);
			this.scaletypeboxA.Name = "scaletypeboxA";
			this.scaletypeboxA.Size = new System.Drawing.Size(103, 21);
			this.scaletypeboxA.TabIndex = 6;
			this.scaletypeboxA.Text = "None";
			// 
			// lblscalingtypeA
			// 
			this.lblscalingtypeA.AutoSize = true;
			this.lblscalingtypeA.Location = new System.Drawing.Point(5, 231);
			this.lblscalingtypeA.Name = "lblscalingtypeA";
			this.lblscalingtypeA.Size = new System.Drawing.Size(71, 13);
			this.lblscalingtypeA.TabIndex = 17;
			this.lblscalingtypeA.Text = "Scale A Type";
			// 
			// sensoronbox
			// 
			this.sensoronbox.Location = new System.Drawing.Point(117, 176);
			this.sensoronbox.Name = "sensoronbox";
			this.sensoronbox.Size = new System.Drawing.Size(56, 20);
			this.sensoronbox.TabIndex = 4;
			this.sensoronbox.TextChanged += new System.EventHandler(this.sensoronbox_TextChanged);
			// 
			// lblsensorontime
			// 
			this.lblsensorontime.AutoSize = true;
			this.lblsensorontime.Location = new System.Drawing.Point(5, 180);
			this.lblsensorontime.Name = "lblsensorontime";
			this.lblsensorontime.Size = new System.Drawing.Size(109, 13);
			this.lblsensorontime.TabIndex = 15;
			this.lblsensorontime.Text = "Sensor On Time (sec)";
			// 
			// lblradiogroup
			// 
			this.lblradiogroup.AutoSize = true;
			this.lblradiogroup.Location = new System.Drawing.Point(5, 100);
			this.lblradiogroup.Name = "lblradiogroup";
			this.lblradiogroup.Size = new System.Drawing.Size(110, 13);
			this.lblradiogroup.TabIndex = 0;
			this.lblradiogroup.Text = "Radio Network Group";
			// 
			// a2settingsbox_cathodic
			// 
			this.a2settingsbox_cathodic.Controls.Add(this.setcheckininterval2);
			this.a2settingsbox_cathodic.Controls.Add(this.checkinbox2);
			this.a2settingsbox_cathodic.Controls.Add(this.label10);
			this.a2settingsbox_cathodic.Controls.Add(this.radionetworkbox2);
			this.a2settingsbox_cathodic.Controls.Add(this.label9);
			this.a2settingsbox_cathodic.Controls.Add(this.setradio2);
			this.a2settingsbox_cathodic.Controls.Add(this.setshunt);
			this.a2settingsbox_cathodic.Controls.Add(this.shuntbox);
			this.a2settingsbox_cathodic.Controls.Add(this.label6);
			this.a2settingsbox_cathodic.Controls.Add(this.setradiorange2);
			this.a2settingsbox_cathodic.Controls.Add(this.radiorangebox2);
			this.a2settingsbox_cathodic.Controls.Add(this.setmodbusid2Btn);
			this.a2settingsbox_cathodic.Controls.Add(this.label2);
			this.a2settingsbox_cathodic.Controls.Add(this.modbusidbox2);
			this.a2settingsbox_cathodic.Controls.Add(this.label3);
			this.a2settingsbox_cathodic.Controls.Add(this.setnodename2);
			this.a2settingsbox_cathodic.Controls.Add(this.nodenamebox2);
			this.a2settingsbox_cathodic.Controls.Add(this.label4);
			this.a2settingsbox_cathodic.Controls.Add(this.setstatechange2);
			this.a2settingsbox_cathodic.Controls.Add(this.statechangebox2);
			this.a2settingsbox_cathodic.Controls.Add(this.label5);
			this.a2settingsbox_cathodic.Controls.Add(this.radiogroupbox2);
			this.a2settingsbox_cathodic.Controls.Add(this.label13);
			this.a2settingsbox_cathodic.Location = new System.Drawing.Point(257, 51);
			this.a2settingsbox_cathodic.Name = "a2settingsbox_cathodic";
			this.a2settingsbox_cathodic.Size = new System.Drawing.Size(228, 194);
			this.a2settingsbox_cathodic.TabIndex = 23;
			this.a2settingsbox_cathodic.TabStop = false;
			this.a2settingsbox_cathodic.Text = "Settings";
			this.a2settingsbox_cathodic.Visible = false;
			// 
			// setcheckininterval2
			// 
			this.setcheckininterval2.Location = new System.Drawing.Point(181, 122);
			this.setcheckininterval2.Name = "setcheckininterval2";
			this.setcheckininterval2.Size = new System.Drawing.Size(41, 20);
			this.setcheckininterval2.TabIndex = 75;
			this.setcheckininterval2.Text = "Set";
			this.setcheckininterval2.UseVisualStyleBackColor = true;
			this.setcheckininterval2.Click += new System.EventHandler(this.setcheckininterval_Click);
			// 
			// checkinbox2
			// 
			this.checkinbox2.Cursor = System.Windows.Forms.Cursors.Cross;
			this.checkinbox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkinbox2.FormattingEnabled = true;
			this.checkinbox2.ItemHeight = 13;
			this.checkinbox2.Items.AddRange(new object[] { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" });
			this.checkinbox2.Location = new System.Drawing.Point(96, 123);
			this.checkinbox2.Name = "checkinbox2";
			this.checkinbox2.Size = new System.Drawing.Size(82, 21);
			this.checkinbox2.TabIndex = 74;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 126);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(84, 13);
			this.label10.TabIndex = 76;
			this.label10.Text = "Checkin Interval";
			// 
			// radionetworkbox2
			// 
			this.radionetworkbox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.radionetworkbox2.FormattingEnabled = true;
			this.radionetworkbox2.ItemHeight = 13;
			this.radionetworkbox2.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
			this.radionetworkbox2.Location = new System.Drawing.Point(122, 57);
			this.radionetworkbox2.Name = "radionetworkbox2";
			this.radionetworkbox2.Size = new System.Drawing.Size(56, 21);
			this.radionetworkbox2.TabIndex = 72;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 60);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(78, 13);
			this.label9.TabIndex = 73;
			this.label9.Text = "Radio Network";
			// 
			// setradio2
			// 
			this.setradio2.Location = new System.Drawing.Point(181, 56);
			this.setradio2.Name = "setradio2";
			this.setradio2.Size = new System.Drawing.Size(41, 42);
			this.setradio2.TabIndex = 71;
			this.setradio2.Text = "Set";
			this.setradio2.UseVisualStyleBackColor = true;
			this.setradio2.Click += new System.EventHandler(this.setradio_Click);
			// 
			// setshunt
			// 
			this.setshunt.Location = new System.Drawing.Point(181, 167);
			this.setshunt.Name = "setshunt";
			this.setshunt.Size = new System.Drawing.Size(41, 20);
			this.setshunt.TabIndex = 69;
			this.setshunt.Text = "Set";
			this.setshunt.UseVisualStyleBackColor = true;
			this.setshunt.Click += new System.EventHandler(this.setshunt_Click);
			// 
			// shuntbox
			// 
			this.shuntbox.Location = new System.Drawing.Point(122, 167);
			this.shuntbox.Name = "shuntbox";
			this.shuntbox.Size = new System.Drawing.Size(56, 20);
			this.shuntbox.TabIndex = 68;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 170);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(109, 13);
			this.label6.TabIndex = 70;
			this.label6.Text = "Shunt Resistance (Ω)";
			// 
			// setradiorange2
			// 
			this.setradiorange2.Location = new System.Drawing.Point(181, 100);
			this.setradiorange2.Name = "setradiorange2";
			this.setradiorange2.Size = new System.Drawing.Size(41, 20);
			this.setradiorange2.TabIndex = 56;
			this.setradiorange2.Text = "Set";
			this.setradiorange2.UseVisualStyleBackColor = true;
			this.setradiorange2.Click += new System.EventHandler(this.setradiorange_Click);
			// 
			// radiorangebox2
			// 
			this.radiorangebox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.radiorangebox2.FormattingEnabled = true;
			this.radiorangebox2.ItemHeight = 13;
			this.radiorangebox2.Items.AddRange(new object[] { "Long Range", "Short Range" });
			this.radiorangebox2.Location = new System.Drawing.Point(84, 101);
			this.radiorangebox2.Name = "radiorangebox2";
			this.radiorangebox2.Size = new System.Drawing.Size(94, 21);
			this.radiorangebox2.TabIndex = 55;
			// 
			// setmodbusid2Btn
			// 
			this.setmodbusid2Btn.Location = new System.Drawing.Point(181, 12);
			this.setmodbusid2Btn.Name = "setmodbusid2Btn";
			this.setmodbusid2Btn.Size = new System.Drawing.Size(41, 20);
			this.setmodbusid2Btn.TabIndex = 66;
			this.setmodbusid2Btn.Text = "Set";
			this.setmodbusid2Btn.UseVisualStyleBackColor = true;
			this.setmodbusid2Btn.Click += new System.EventHandler(this.setmodbusid_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 13);
			this.label2.TabIndex = 54;
			this.label2.Text = "Radio Range";
			// 
			// modbusidbox2
			// 
			this.modbusidbox2.Location = new System.Drawing.Point(122, 13);
			this.modbusidbox2.Name = "modbusidbox2";
			this.modbusidbox2.Size = new System.Drawing.Size(56, 20);
			this.modbusidbox2.TabIndex = 65;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 13);
			this.label3.TabIndex = 67;
			this.label3.Text = "Modbus ID";
			// 
			// setnodename2
			// 
			this.setnodename2.Location = new System.Drawing.Point(181, 34);
			this.setnodename2.Name = "setnodename2";
			this.setnodename2.Size = new System.Drawing.Size(41, 20);
			this.setnodename2.TabIndex = 57;
			this.setnodename2.Text = "Set";
			this.setnodename2.UseVisualStyleBackColor = true;
			this.setnodename2.Click += new System.EventHandler(this.setnodename_Click);
			// 
			// nodenamebox2
			// 
			this.nodenamebox2.Location = new System.Drawing.Point(77, 35);
			this.nodenamebox2.MaxLength = 10;
			this.nodenamebox2.Name = "nodenamebox2";
			this.nodenamebox2.Size = new System.Drawing.Size(101, 20);
			this.nodenamebox2.TabIndex = 56;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 38);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 13);
			this.label4.TabIndex = 55;
			this.label4.Text = "Node Name";
			// 
			// setstatechange2
			// 
			this.setstatechange2.Location = new System.Drawing.Point(181, 144);
			this.setstatechange2.Name = "setstatechange2";
			this.setstatechange2.Size = new System.Drawing.Size(41, 20);
			this.setstatechange2.TabIndex = 50;
			this.setstatechange2.Text = "Set";
			this.setstatechange2.UseVisualStyleBackColor = true;
			this.setstatechange2.Click += new System.EventHandler(this.setstatechange_Click);
			// 
			// statechangebox2
			// 
			this.statechangebox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.statechangebox2.FormattingEnabled = true;
			this.statechangebox2.ItemHeight = 13;
			this.statechangebox2.Items.AddRange(new object[] { "Off", "On" });
			this.statechangebox2.Location = new System.Drawing.Point(122, 145);
			this.statechangebox2.Name = "statechangebox2";
			this.statechangebox2.Size = new System.Drawing.Size(56, 21);
			this.statechangebox2.TabIndex = 49;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 148);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(114, 13);
			this.label5.TabIndex = 51;
			this.label5.Text = "State Change Checkin";
			// 
			// radiogroupbox2
			// 
			this.radiogroupbox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.radiogroupbox2.FormattingEnabled = true;
			this.radiogroupbox2.ItemHeight = 13;
			this.radiogroupbox2.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
			this.radiogroupbox2.Location = new System.Drawing.Point(122, 79);
			this.radiogroupbox2.MaxDropDownItems = 12;
			this.radiogroupbox2.Name = "radiogroupbox2";
			this.radiogroupbox2.Size = new System.Drawing.Size(56, 21);
			this.radiogroupbox2.TabIndex = 2;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(6, 82);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(110, 13);
			this.label13.TabIndex = 0;
			this.label13.Text = "Radio Network Group";
			// 
			// reportedvaluesbox
			// 
			this.reportedvaluesbox.Controls.Add(this.a2forcecheckin);
			this.reportedvaluesbox.Controls.Add(this.reportlist);
			this.reportedvaluesbox.Location = new System.Drawing.Point(498, 50);
			this.reportedvaluesbox.Name = "reportedvaluesbox";
			this.reportedvaluesbox.Size = new System.Drawing.Size(286, 324);
			this.reportedvaluesbox.TabIndex = 19;
			this.reportedvaluesbox.TabStop = false;
			this.reportedvaluesbox.Text = "Reported Sensor Values";
			// 
			// a2forcecheckin
			// 
			this.a2forcecheckin.Enabled = false;
			this.a2forcecheckin.Location = new System.Drawing.Point(6, 295);
			this.a2forcecheckin.Name = "a2forcecheckin";
			this.a2forcecheckin.Size = new System.Drawing.Size(274, 23);
			this.a2forcecheckin.TabIndex = 0;
			this.a2forcecheckin.Text = "Update Reported Sensor Values";
			this.a2forcecheckin.UseVisualStyleBackColor = true;
			this.a2forcecheckin.Click += new System.EventHandler(this.a2forcecheckin_Click);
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
			listViewItem19});
			this.reportlist.Location = new System.Drawing.Point(6, 19);
			this.reportlist.Name = "reportlist";
			this.reportlist.Size = new System.Drawing.Size(274, 270);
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
			// a2configlist
			// 
			this.a2configlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.Field,
			this.Value});
			this.a2configlist.GridLines = true;
			this.a2configlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.a2configlist.HideSelection = false;
			listViewItem20.Tag = "";
			listViewItem21.Tag = "";
			listViewItem24.Tag = "";
			this.a2configlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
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
			listViewItem31,
			listViewItem32,
			listViewItem33,
			listViewItem34,
			listViewItem35,
			listViewItem36,
			listViewItem37,
			listViewItem38,
			listViewItem39,
			listViewItem40,
			listViewItem41,
			listViewItem42,
			listViewItem43,
			listViewItem44});
			this.a2configlist.Location = new System.Drawing.Point(12, 183);
			this.a2configlist.Name = "a2configlist";
			this.a2configlist.Size = new System.Drawing.Size(240, 437);
			this.a2configlist.TabIndex = 18;
			this.a2configlist.TabStop = false;
			this.a2configlist.UseCompatibleStateImageBehavior = false;
			this.a2configlist.View = System.Windows.Forms.View.Details;
			// 
			// Field
			// 
			this.Field.Text = "Field";
			this.Field.Width = 118;
			// 
			// Value
			// 
			this.Value.Text = "Value";
			this.Value.Width = 100;
			// 
			// a2connect
			// 
			this.a2connect.Enabled = false;
			this.a2connect.Location = new System.Drawing.Point(12, 154);
			this.a2connect.Name = "a2connect";
			this.a2connect.Size = new System.Drawing.Size(240, 23);
			this.a2connect.TabIndex = 2;
			this.a2connect.Text = "Connect/Update";
			this.a2connect.UseVisualStyleBackColor = true;
			this.a2connect.Click += new System.EventHandler(this.a2connect_Click);
			// 
			// a2comBox
			// 
			this.a2comBox.Controls.Add(this.a2closeButton);
			this.a2comBox.Controls.Add(this.a2comStatus);
			this.a2comBox.Controls.Add(this.btnOffline);
			this.a2comBox.Controls.Add(this.a2refreshButton);
			this.a2comBox.Controls.Add(this.a2comList);
			this.a2comBox.Controls.Add(this.a2comSelect);
			this.a2comBox.Controls.Add(this.a2openButton);
			this.a2comBox.Location = new System.Drawing.Point(12, 51);
			this.a2comBox.Name = "a2comBox";
			this.a2comBox.Size = new System.Drawing.Size(240, 97);
			this.a2comBox.TabIndex = 1;
			this.a2comBox.TabStop = false;
			// 
			// a2closeButton
			// 
			this.a2closeButton.Enabled = false;
			this.a2closeButton.Location = new System.Drawing.Point(88, 66);
			this.a2closeButton.Name = "a2closeButton";
			this.a2closeButton.Size = new System.Drawing.Size(60, 23);
			this.a2closeButton.TabIndex = 6;
			this.a2closeButton.Text = "Close";
			this.a2closeButton.UseVisualStyleBackColor = true;
			this.a2closeButton.Click += new System.EventHandler(this.a2closeButton_Click);
			// 
			// a2comStatus
			// 
			this.a2comStatus.Location = new System.Drawing.Point(6, 40);
			this.a2comStatus.Name = "a2comStatus";
			this.a2comStatus.ReadOnly = true;
			this.a2comStatus.Size = new System.Drawing.Size(219, 20);
			this.a2comStatus.TabIndex = 5;
			this.a2comStatus.TabStop = false;
			this.a2comStatus.Text = "No COM Port Open";
			this.a2comStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnOffline
			// 
			this.btnOffline.Location = new System.Drawing.Point(168, 66);
			this.btnOffline.Name = "btnOffline";
			this.btnOffline.Size = new System.Drawing.Size(60, 23);
			this.btnOffline.TabIndex = 2;
			this.btnOffline.Text = "Offline";
			this.btnOffline.UseVisualStyleBackColor = true;
			this.btnOffline.Click += new System.EventHandler(this.offlineButton_Click);
			// 
			// a2refreshButton
			// 
			this.a2refreshButton.Location = new System.Drawing.Point(176, 11);
			this.a2refreshButton.Name = "a2refreshButton";
			this.a2refreshButton.Size = new System.Drawing.Size(52, 23);
			this.a2refreshButton.TabIndex = 3;
			this.a2refreshButton.TabStop = false;
			this.a2refreshButton.Text = "Refresh";
			this.a2refreshButton.UseVisualStyleBackColor = true;
			this.a2refreshButton.Click += new System.EventHandler(this.a2refreshButton_Click);
			// 
			// a2comList
			// 
			this.a2comList.FormattingEnabled = true;
			this.a2comList.Location = new System.Drawing.Point(68, 13);
			this.a2comList.Name = "a2comList";
			this.a2comList.Size = new System.Drawing.Size(92, 21);
			this.a2comList.TabIndex = 0;
			this.a2comList.TabStop = false;
			// 
			// a2comSelect
			// 
			this.a2comSelect.AutoSize = true;
			this.a2comSelect.Location = new System.Drawing.Point(6, 16);
			this.a2comSelect.Name = "a2comSelect";
			this.a2comSelect.Size = new System.Drawing.Size(56, 13);
			this.a2comSelect.TabIndex = 1;
			this.a2comSelect.Text = "COM Port:";
			// 
			// a2openButton
			// 
			this.a2openButton.Location = new System.Drawing.Point(8, 66);
			this.a2openButton.Name = "a2openButton";
			this.a2openButton.Size = new System.Drawing.Size(60, 23);
			this.a2openButton.TabIndex = 1;
			this.a2openButton.Text = "Open";
			this.a2openButton.UseVisualStyleBackColor = true;
			this.a2openButton.Click += new System.EventHandler(this.a2openButton_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.updateAvailable,
			this.bootloaderUpdateAvailable,
			this.radioupdateAvailable,
			this.radioWarning});
			this.menuStrip1.Location = new System.Drawing.Point(0, 24);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(801, 24);
			this.menuStrip1.TabIndex = 21;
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
			// bootloaderUpdateAvailable
			// 
			this.bootloaderUpdateAvailable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.bootloaderUpdateAvailable.BackColor = System.Drawing.Color.LimeGreen;
			this.bootloaderUpdateAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bootloaderUpdateAvailable.Name = "bootloaderUpdateAvailable";
			this.bootloaderUpdateAvailable.ReadOnly = true;
			this.bootloaderUpdateAvailable.Size = new System.Drawing.Size(170, 20);
			this.bootloaderUpdateAvailable.Text = "Bootloader Update Available";
			this.bootloaderUpdateAvailable.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.bootloaderUpdateAvailable.Visible = false;
			this.bootloaderUpdateAvailable.Click += new System.EventHandler(this.bootloaderUpdateAvailable_Click);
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
			this.radioWarning.Text = "Warning:Awake Radio";
			this.radioWarning.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.radioWarning.Visible = false;
			this.radioWarning.Click += new System.EventHandler(this.radioupdateAvailable_Click);
			// 
			// cryptoBox
			// 
			this.cryptoBox.Controls.Add(this.cryptoHelp);
			this.cryptoBox.Controls.Add(this.cryptoKey);
			this.cryptoBox.Controls.Add(this.cryptoSet);
			this.cryptoBox.Controls.Add(this.cryptoDesc);
			this.cryptoBox.Controls.Add(this.cryptoOn);
			this.cryptoBox.Location = new System.Drawing.Point(498, 517);
			this.cryptoBox.Name = "cryptoBox";
			this.cryptoBox.Size = new System.Drawing.Size(286, 103);
			this.cryptoBox.TabIndex = 52;
			this.cryptoBox.TabStop = false;
			this.cryptoBox.Text = "Set Corporate ID";
			// 
			// cryptoHelp
			// 
			this.cryptoHelp.AutoSize = true;
			this.cryptoHelp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cryptoHelp.Location = new System.Drawing.Point(238, 1);
			this.cryptoHelp.Name = "cryptoHelp";
			this.cryptoHelp.Size = new System.Drawing.Size(31, 15);
			this.cryptoHelp.TabIndex = 53;
			this.cryptoHelp.Text = "Help";
			this.cryptoHelp.Click += new System.EventHandler(this.cryptoHelp_Click);
			// 
			// cryptoKey
			// 
			this.cryptoKey.Location = new System.Drawing.Point(82, 59);
			this.cryptoKey.MaxLength = 16;
			this.cryptoKey.Name = "cryptoKey";
			this.cryptoKey.Size = new System.Drawing.Size(75, 20);
			this.cryptoKey.TabIndex = 51;
			this.cryptoKey.TextChanged += new System.EventHandler(this.crypto_hidePWField);
			// 
			// cryptoSet
			// 
			this.cryptoSet.Location = new System.Drawing.Point(228, 45);
			this.cryptoSet.Name = "cryptoSet";
			this.cryptoSet.Size = new System.Drawing.Size(41, 48);
			this.cryptoSet.TabIndex = 51;
			this.cryptoSet.Text = "Set";
			this.cryptoSet.UseVisualStyleBackColor = true;
			this.cryptoSet.Click += new System.EventHandler(this.cryptoSet_Click);
			// 
			// cryptoDesc
			// 
			this.cryptoDesc.AutoSize = true;
			this.cryptoDesc.Location = new System.Drawing.Point(6, 63);
			this.cryptoDesc.Name = "cryptoDesc";
			this.cryptoDesc.Size = new System.Drawing.Size(70, 13);
			this.cryptoDesc.TabIndex = 2;
			this.cryptoDesc.Text = "Corporate ID:";
			this.cryptoDesc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cryptoOn
			// 
			this.cryptoOn.AutoSize = true;
			this.cryptoOn.Location = new System.Drawing.Point(6, 28);
			this.cryptoOn.Name = "cryptoOn";
			this.cryptoOn.Size = new System.Drawing.Size(112, 17);
			this.cryptoOn.TabIndex = 0;
			this.cryptoOn.Text = "Enable Encryption";
			this.cryptoOn.UseVisualStyleBackColor = true;
			this.cryptoOn.CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
			// 
			// reportedvaluesbox_cathodic
			// 
			this.reportedvaluesbox_cathodic.Controls.Add(this.a2forcecheckin_cathodic);
			this.reportedvaluesbox_cathodic.Controls.Add(this.cathodicreportlist);
			this.reportedvaluesbox_cathodic.Location = new System.Drawing.Point(499, 51);
			this.reportedvaluesbox_cathodic.Name = "reportedvaluesbox_cathodic";
			this.reportedvaluesbox_cathodic.Size = new System.Drawing.Size(286, 358);
			this.reportedvaluesbox_cathodic.TabIndex = 22;
			this.reportedvaluesbox_cathodic.TabStop = false;
			this.reportedvaluesbox_cathodic.Text = "Reported Sensor Values";
			this.reportedvaluesbox_cathodic.Visible = false;
			// 
			// a2forcecheckin_cathodic
			// 
			this.a2forcecheckin_cathodic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.a2forcecheckin_cathodic.Enabled = false;
			this.a2forcecheckin_cathodic.Location = new System.Drawing.Point(6, 329);
			this.a2forcecheckin_cathodic.Name = "a2forcecheckin_cathodic";
			this.a2forcecheckin_cathodic.Size = new System.Drawing.Size(274, 23);
			this.a2forcecheckin_cathodic.TabIndex = 0;
			this.a2forcecheckin_cathodic.Text = "Update Reported Sensor Values";
			this.a2forcecheckin_cathodic.UseVisualStyleBackColor = true;
			this.a2forcecheckin_cathodic.Click += new System.EventHandler(this.a2forcecheckin_Click);
			// 
			// cathodicreportlist
			// 
			this.cathodicreportlist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cathodicreportlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.cathodicreportlist.GridLines = true;
			this.cathodicreportlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.cathodicreportlist.HideSelection = false;
			this.cathodicreportlist.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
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
			listViewItem56});
			this.cathodicreportlist.Location = new System.Drawing.Point(6, 19);
			this.cathodicreportlist.Name = "cathodicreportlist";
			this.cathodicreportlist.Size = new System.Drawing.Size(274, 304);
			this.cathodicreportlist.TabIndex = 0;
			this.cathodicreportlist.TabStop = false;
			this.cathodicreportlist.UseCompatibleStateImageBehavior = false;
			this.cathodicreportlist.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Address";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 130;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Value";
			this.columnHeader3.Width = 80;
			// 
			// gbAlarms
			// 
			this.gbAlarms.Controls.Add(this.label8);
			this.gbAlarms.Controls.Add(this.label7);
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
			this.gbAlarms.Location = new System.Drawing.Point(258, 473);
			this.gbAlarms.Name = "gbAlarms";
			this.gbAlarms.Size = new System.Drawing.Size(228, 147);
			this.gbAlarms.TabIndex = 57;
			this.gbAlarms.TabStop = false;
			this.gbAlarms.Text = "Alarm Thresholds";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(124, 23);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(85, 13);
			this.label8.TabIndex = 75;
			this.label8.Text = "Alarm B (Scaled)";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(5, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(85, 13);
			this.label7.TabIndex = 74;
			this.label7.Text = "Alarm A (Scaled)";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkbxAlarmBHi
			// 
			this.chkbxAlarmBHi.AutoSize = true;
			this.chkbxAlarmBHi.Location = new System.Drawing.Point(121, 48);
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
			this.chkbxAlarmBLo.Location = new System.Drawing.Point(121, 75);
			this.chkbxAlarmBLo.Name = "chkbxAlarmBLo";
			this.chkbxAlarmBLo.Size = new System.Drawing.Size(46, 17);
			this.chkbxAlarmBLo.TabIndex = 72;
			this.chkbxAlarmBLo.Text = "Low";
			this.chkbxAlarmBLo.UseVisualStyleBackColor = true;
			this.chkbxAlarmBLo.CheckedChanged += new System.EventHandler(this.chkbxAlarmBLo_CheckedChanged);
			// 
			// alarmBLoVal
			// 
			this.alarmBLoVal.Enabled = false;
			this.alarmBLoVal.Location = new System.Drawing.Point(170, 73);
			this.alarmBLoVal.Name = "alarmBLoVal";
			this.alarmBLoVal.Size = new System.Drawing.Size(52, 20);
			this.alarmBLoVal.TabIndex = 70;
			this.alarmBLoVal.Text = "Disabled";
			// 
			// alarmBHiVal
			// 
			this.alarmBHiVal.Enabled = false;
			this.alarmBHiVal.Location = new System.Drawing.Point(170, 46);
			this.alarmBHiVal.Name = "alarmBHiVal";
			this.alarmBHiVal.Size = new System.Drawing.Size(52, 20);
			this.alarmBHiVal.TabIndex = 71;
			this.alarmBHiVal.Text = "Disabled";
			// 
			// chkbxAlarmAHi
			// 
			this.chkbxAlarmAHi.AutoSize = true;
			this.chkbxAlarmAHi.Location = new System.Drawing.Point(5, 48);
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
			this.chkbxAlarmALo.Location = new System.Drawing.Point(5, 75);
			this.chkbxAlarmALo.Name = "chkbxAlarmALo";
			this.chkbxAlarmALo.Size = new System.Drawing.Size(46, 17);
			this.chkbxAlarmALo.TabIndex = 68;
			this.chkbxAlarmALo.Text = "Low";
			this.chkbxAlarmALo.UseVisualStyleBackColor = true;
			this.chkbxAlarmALo.CheckedChanged += new System.EventHandler(this.chkbxAlarmALo_CheckedChanged);
			// 
			// alarmALoVal
			// 
			this.alarmALoVal.Enabled = false;
			this.alarmALoVal.Location = new System.Drawing.Point(56, 73);
			this.alarmALoVal.Name = "alarmALoVal";
			this.alarmALoVal.Size = new System.Drawing.Size(52, 20);
			this.alarmALoVal.TabIndex = 8;
			this.alarmALoVal.Text = "Disabled";
			// 
			// btnSetAlarmSettings
			// 
			this.btnSetAlarmSettings.Location = new System.Drawing.Point(87, 107);
			this.btnSetAlarmSettings.Name = "btnSetAlarmSettings";
			this.btnSetAlarmSettings.Size = new System.Drawing.Size(64, 30);
			this.btnSetAlarmSettings.TabIndex = 10;
			this.btnSetAlarmSettings.Text = "Set";
			this.btnSetAlarmSettings.UseVisualStyleBackColor = true;
			this.btnSetAlarmSettings.Click += new System.EventHandler(this.btnSetAlarmSettings_Click);
			// 
			// alarmAHiVal
			// 
			this.alarmAHiVal.Enabled = false;
			this.alarmAHiVal.Location = new System.Drawing.Point(56, 46);
			this.alarmAHiVal.Name = "alarmAHiVal";
			this.alarmAHiVal.Size = new System.Drawing.Size(52, 20);
			this.alarmAHiVal.TabIndex = 9;
			this.alarmAHiVal.Text = "Disabled";
			// 
			// battlifebox
			// 
			this.battlifebox.Controls.Add(this.tbCurrentSensor2);
			this.battlifebox.Controls.Add(this.lblCurrentSensor2);
			this.battlifebox.Controls.Add(this.tbCurrentSensor1);
			this.battlifebox.Controls.Add(this.lblCurrentSensor1);
			this.battlifebox.Controls.Add(this.lblBattLifeBox);
			this.battlifebox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.battlifebox.Location = new System.Drawing.Point(498, 381);
			this.battlifebox.Name = "battlifebox";
			this.battlifebox.Size = new System.Drawing.Size(286, 130);
			this.battlifebox.TabIndex = 59;
			this.battlifebox.TabStop = false;
			this.battlifebox.Text = "New Battery Life Estimate";
			// 
			// tbCurrentSensor2
			// 
			this.tbCurrentSensor2.Location = new System.Drawing.Point(175, 104);
			this.tbCurrentSensor2.Name = "tbCurrentSensor2";
			this.tbCurrentSensor2.Size = new System.Drawing.Size(40, 20);
			this.tbCurrentSensor2.TabIndex = 77;
			this.tbCurrentSensor2.Text = "0.00";
			this.tbCurrentSensor2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbCurrentSensor2.TextChanged += new System.EventHandler(this.tbCurrentSensor2_TextChanged);
			// 
			// lblCurrentSensor2
			// 
			this.lblCurrentSensor2.AutoSize = true;
			this.lblCurrentSensor2.Location = new System.Drawing.Point(43, 108);
			this.lblCurrentSensor2.Name = "lblCurrentSensor2";
			this.lblCurrentSensor2.Size = new System.Drawing.Size(111, 13);
			this.lblCurrentSensor2.TabIndex = 78;
			this.lblCurrentSensor2.Text = "Sensor B Current (mA)";
			// 
			// tbCurrentSensor1
			// 
			this.tbCurrentSensor1.Location = new System.Drawing.Point(175, 79);
			this.tbCurrentSensor1.Name = "tbCurrentSensor1";
			this.tbCurrentSensor1.Size = new System.Drawing.Size(40, 20);
			this.tbCurrentSensor1.TabIndex = 75;
			this.tbCurrentSensor1.Text = "0.00";
			this.tbCurrentSensor1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbCurrentSensor1.TextChanged += new System.EventHandler(this.tbCurrentSensor1_TextChanged);
			// 
			// lblCurrentSensor1
			// 
			this.lblCurrentSensor1.AutoSize = true;
			this.lblCurrentSensor1.Location = new System.Drawing.Point(43, 82);
			this.lblCurrentSensor1.Name = "lblCurrentSensor1";
			this.lblCurrentSensor1.Size = new System.Drawing.Size(111, 13);
			this.lblCurrentSensor1.TabIndex = 76;
			this.lblCurrentSensor1.Text = "Sensor A Current (mA)";
			// 
			// lblBattLifeBox
			// 
			this.lblBattLifeBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblBattLifeBox.Location = new System.Drawing.Point(9, 25);
			this.lblBattLifeBox.Name = "lblBattLifeBox";
			this.lblBattLifeBox.Size = new System.Drawing.Size(271, 41);
			this.lblBattLifeBox.TabIndex = 55;
			this.lblBattLifeBox.Text = "Unknown";
			this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmA2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(801, 657);
			this.Controls.Add(this.battlifebox);
			this.Controls.Add(this.reportedvaluesbox);
			this.Controls.Add(this.gbAlarms);
			this.Controls.Add(this.cryptoBox);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.a2connect);
			this.Controls.Add(this.a2comBox);
			this.Controls.Add(this.a2status);
			this.Controls.Add(this.a2menustrip);
			this.Controls.Add(this.a2configlist);
			this.Controls.Add(this.a2settingsbox);
			this.Controls.Add(this.a2settingsbox_cathodic);
			this.Controls.Add(this.reportedvaluesbox_cathodic);
			this.Icon = SyreMex.Properties.Resources.WeldaZo;
			this.Name = "frmA2";
			this.Text = "A2 - Two Channel Sensor Interface";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmA2_FormClosing);
			this.Shown += new System.EventHandler(this.frmA2_Shown);
			this.a2menustrip.ResumeLayout(false);
			this.a2menustrip.PerformLayout();
			this.a2status.ResumeLayout(false);
			this.a2status.PerformLayout();
			this.a2settingsbox.ResumeLayout(false);
			this.a2settingsbox.PerformLayout();
			this.a2settingsbox_cathodic.ResumeLayout(false);
			this.a2settingsbox_cathodic.PerformLayout();
			this.reportedvaluesbox.ResumeLayout(false);
			this.a2comBox.ResumeLayout(false);
			this.a2comBox.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.cryptoBox.ResumeLayout(false);
			this.cryptoBox.PerformLayout();
			this.reportedvaluesbox_cathodic.ResumeLayout(false);
			this.gbAlarms.ResumeLayout(false);
			this.gbAlarms.PerformLayout();
			this.battlifebox.ResumeLayout(false);
			this.battlifebox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}

}
