using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    partial class frmChemInjV2
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // places a control in its parent
        private static T place<T>(T c, Control parent, string name, string text, int x, int y, int w, int h) where T : Control
        {
            c.Name = name;
            c.Text = text;
            c.Location = new Point(x, y);
            c.Size = new Size(w, h);
            parent.Controls.Add(c);
            return c;
        }

        private static ToolStripMenuItem menu(ToolStripMenuItem item, string name, string text, System.EventHandler click)
        {
            item.Name = name;
            item.Text = text;
            if (click != null)
            {
                item.Click += click;
            }
            return item;
        }

        private static ToolStripTextBox notice(ToolStripTextBox box, string name, string text, Color back, int width)
        {
            box.Name = name;
            box.Text = text;
            box.Alignment = ToolStripItemAlignment.Right;
            box.BackColor = back;
            box.ReadOnly = true;
            box.AutoSize = false;
            box.Size = new Size(width, 20);
            box.TextBoxTextAlign = HorizontalAlignment.Center;
            box.Visible = false;
            return box;
        }

        private static void rows(ListView list, int columns, string[] names)
        {
            foreach (string name in names)
            {
                ListViewItem item = columns == 2 ? new ListViewItem(name) : new ListViewItem(new string[] { (list.Items.Count + 1).ToString(), name });
                item.SubItems.Add("Unknown");
                list.Items.Add(item);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.updateAvailable = new ToolStripTextBox();
            this.radioupdateAvailable = new ToolStripTextBox();
            this.radioWarning = new ToolStripTextBox();
            this.bootloaderUpdateAvailable = new ToolStripTextBox();
            this.status = new ToolStripTextBox();
            this.mbmenustrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.saveSettingsToFileToolStripMenuItem = new ToolStripMenuItem();
            this.loadSettingsFromFileToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.systemSettingsToolStripMenuItem = new ToolStripMenuItem();
            this.calibrationWizardToolStripMenuItem = new ToolStripMenuItem();
            this.hourlyVolumeLogToolStripMenuItem = new ToolStripMenuItem();
            this.zeroTotalVolumeToolStripMenuItem = new ToolStripMenuItem();
            this.zeroDigitalInputCountsToolStripMenuItem = new ToolStripMenuItem();
            this.clearInjectionErrorsToolStripMenuItem = new ToolStripMenuItem();
            this.cryptoAP = new ToolStripMenuItem();
            this.updatesToolStripMenuItem = new ToolStripMenuItem();
            this.upgradeMainboardFirmwareToolStripMenuItem = new ToolStripMenuItem();
            this.upgradeRadioFirmwareToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.debugTerminalToolStripMenuItem = new ToolStripMenuItem();
            this.openDeviceManagerToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.fenleTecWebsiteToolStripMenuItem = new ToolStripMenuItem();
            this.firmwareDownloadToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.helpToolStripMenuItem1 = new ToolStripMenuItem();
            this.mbcomBox = new GroupBox();
            this.mbcomSelect = new Label();
            this.mbcomList = new ComboBox();
            this.mbrefreshButton = new Button();
            this.cleariplist = new Button();
            this.TCPbox = new CheckBox();
            this.mbopenButton = new Button();
            this.mbcloseButton = new Button();
            this.offlineButton = new Button();
            this.mbcomStatus = new TextBox();
            this.mbconfiglist = new ListView();
            this.Field = new ColumnHeader();
            this.Value = new ColumnHeader();
            this.mbconnect = new Button();
            this.mbsettingsbox = new GroupBox();
            this.lblnodename = new Label();
            this.nodenamebox = new TextBox();
            this.setnodename = new Button();
            this.lblmodbusid = new Label();
            this.modbusidbox = new TextBox();
            this.setmodbus = new Button();
            this.lblradionetwork = new Label();
            this.radionetworkbox = new ComboBox();
            this.setradionetwork = new Button();
            this.lblradiogroup = new Label();
            this.radiogroupbox = new ComboBox();
            this.setradiogroup = new Button();
            this.label1 = new Label();
            this.radiorangebox = new ComboBox();
            this.setradiorange = new Button();
            this.lblcheckin = new Label();
            this.checkinbox = new ComboBox();
            this.setcheckininterval = new Button();
            this.lblmbbaud = new Label();
            this.baudbox = new ComboBox();
            this.setbaud = new Button();
            this.lblmbuart = new Label();
            this.uartbox = new ComboBox();
            this.setuart = new Button();
            this.cryptoBox = new GroupBox();
            this.cryptoOn = new CheckBox();
            this.cryptoHelp = new Label();
            this.cryptoDesc = new Label();
            this.cryptoKey = new TextBox();
            this.cryptoSet = new Button();
            this.cicreglabel = new Label();
            this.cicparams_o = new GroupBox();
            this.label5 = new Label();
            this.mode_o = new ComboBox();
            this.setMode = new Button();
            this.label16 = new Label();
            this.contractHour_o = new DateTimePicker();
            this.setContrHr = new Button();
            this.timedbox = new GroupBox();
            this.label7 = new Label();
            this.POT_o = new TextBox();
            this.label8 = new Label();
            this.POI_o = new TextBox();
            this.label13 = new Label();
            this.timedestimate = new Label();
            this.setTimed = new Button();
            this.autotrackingbox = new GroupBox();
            this.lblPR = new Label();
            this.PR_o = new TextBox();
            this.lblDA = new Label();
            this.DR_o = new TextBox();
            this.cbUseMmcf = new CheckBox();
            this.label12 = new Label();
            this.autotrackestimate = new Label();
            this.setAuto = new Button();
            this.autovolumebox = new GroupBox();
            this.label2 = new Label();
            this.AUTOVOL = new TextBox();
            this.label4 = new Label();
            this.autovolestimate = new Label();
            this.setAutoVol = new Button();
            this.calibrationbox = new GroupBox();
            this.label6 = new Label();
            this.LASTCALTIME_o = new Label();
            this.label3 = new Label();
            this.PUMPCONST_o = new Label();
            this.label26 = new Label();
            this.pumpCalStatus = new TextBox();
            this.forceCal = new Button();
            this.stopCalibration = new Button();
            this.pumpnotcalwarning = new Label();
            this.reportedvaluesbox = new GroupBox();
            this.reportlist = new ListView();
            this.reportaddr = new ColumnHeader();
            this.reportfield = new ColumnHeader();
            this.reportvalue = new ColumnHeader();
            this.updateButton = new Button();
            this.label25 = new Label();
            this.errorlabel = new Label();
            this.errorBits = new Label();
            this.calerrorlabel = new Label();
            this.calerrorBits = new Label();
            this.manualBox = new GroupBox();
            this.lblpumpcontrol = new Label();
            this.pumpStatus = new TextBox();
            this.pumpOn = new Button();
            this.pumpOff = new Button();
            this.lblvalvecontrol = new Label();
            this.valveStatus = new TextBox();
            this.valveOpen = new Button();
            this.valveClose = new Button();
            this.clockBox = new GroupBox();
            this.label40 = new Label();
            this.clockselect = new DateTimePicker();
            this.readClock = new Button();
            this.setClock = new Button();
            this.syncClockwithPC = new Button();
            this.mbstatus = new StatusStrip();
            this.mbstatuslabel = new ToolStripStatusLabel();
            this.SuspendLayout();
            //
            // menus
            //
            this.mbmenustrip.Name = "mbmenustrip";
            this.mbmenustrip.Items.AddRange(new ToolStripItem[] { this.fileToolStripMenuItem, this.settingsToolStripMenuItem, this.updatesToolStripMenuItem, this.toolsToolStripMenuItem, this.helpToolStripMenuItem });
            menu(this.fileToolStripMenuItem, "fileToolStripMenuItem", "File", null).DropDownItems.AddRange(new ToolStripItem[] {
                menu(this.saveSettingsToFileToolStripMenuItem, "saveSettingsToFileToolStripMenuItem", "Save Settings to File", this.saveSettingsToFileToolStripMenuItem_Click),
                menu(this.loadSettingsFromFileToolStripMenuItem, "loadSettingsFromFileToolStripMenuItem", "Load Settings from File", this.loadSettingsFromFileToolStripMenuItem_Click),
                menu(this.exitToolStripMenuItem, "exitToolStripMenuItem", "Exit", this.exitToolStripMenuItem_Click) });
            menu(this.settingsToolStripMenuItem, "settingsToolStripMenuItem", "Settings", null).DropDownItems.AddRange(new ToolStripItem[] {
                menu(this.systemSettingsToolStripMenuItem, "systemSettingsToolStripMenuItem", "System Settings", this.systemSettingsToolStripMenuItem_Click),
                menu(this.calibrationWizardToolStripMenuItem, "calibrationWizardToolStripMenuItem", "Calibration Wizard", this.calibrationWizardToolStripMenuItem_Click),
                menu(this.hourlyVolumeLogToolStripMenuItem, "hourlyVolumeLogToolStripMenuItem", "Hourly Volume Log", this.hourlyVolumeLogToolStripMenuItem_Click),
                menu(this.zeroTotalVolumeToolStripMenuItem, "zeroTotalVolumeToolStripMenuItem", "Zero Total Volume", this.zeroTotalVolumeToolStripMenuItem_Click),
                menu(this.zeroDigitalInputCountsToolStripMenuItem, "zeroDigitalInputCountsToolStripMenuItem", "Zero Digital Input Counts", this.zeroDigitalInputCountsToolStripMenuItem_Click),
                menu(this.clearInjectionErrorsToolStripMenuItem, "clearInjectionErrorsToolStripMenuItem", "Clear Injection Errors", this.clearInjectionErrorsToolStripMenuItem_Click),
                menu(this.cryptoAP, "cryptoAP", "Set Encryption Key Unrecoverable", null) });
            this.cryptoAP.CheckOnClick = true;
            this.cryptoAP.Visible = false;
            menu(this.updatesToolStripMenuItem, "updatesToolStripMenuItem", "Updates", null).DropDownItems.AddRange(new ToolStripItem[] {
                menu(this.upgradeMainboardFirmwareToolStripMenuItem, "upgradeMainboardFirmwareToolStripMenuItem", "Upgrade Mainboard Firmware", this.upgradeMainboardFirmwareToolStripMenuItem_Click),
                menu(this.upgradeRadioFirmwareToolStripMenuItem, "upgradeRadioFirmwareToolStripMenuItem", "Upgrade Radio Firmware", this.upgradeRadioFirmwareToolStripMenuItem_Click) });
            menu(this.toolsToolStripMenuItem, "toolsToolStripMenuItem", "Tools", null).DropDownItems.AddRange(new ToolStripItem[] {
                menu(this.debugTerminalToolStripMenuItem, "debugTerminalToolStripMenuItem", "Debug Terminal", this.debugTerminalToolStripMenuItem_Click),
                menu(this.openDeviceManagerToolStripMenuItem, "openDeviceManagerToolStripMenuItem", "Open Device Manager", this.openDeviceManagerToolStripMenuItem_Click) });
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            menu(this.helpToolStripMenuItem, "helpToolStripMenuItem", "Help", null).DropDownItems.AddRange(new ToolStripItem[] {
                menu(this.fenleTecWebsiteToolStripMenuItem, "fenleTecWebsiteToolStripMenuItem", "Fenletec Website", this.fenleTecWebsiteToolStripMenuItem_Click),
                menu(this.firmwareDownloadToolStripMenuItem, "firmwareDownloadToolStripMenuItem", "Firmware Download", this.firmwareDownloadToolStripMenuItem_Click),
                this.toolStripSeparator1,
                menu(this.helpToolStripMenuItem1, "helpToolStripMenuItem1", "Help", null) });
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                notice(this.status, "status", "", SystemColors.Window, 80),
                notice(this.updateAvailable, "updateAvailable", "Firmware Update Available", Color.LimeGreen, 160),
                notice(this.bootloaderUpdateAvailable, "bootloaderUpdateAvailable", "Bootloader Update Available", Color.LimeGreen, 170),
                notice(this.radioupdateAvailable, "radioupdateAvailable", "Radio Update Available", Color.LimeGreen, 150),
                notice(this.radioWarning, "radioWarning", "Warning:Awake Radio", Color.Orange, 150) });
            this.status.Visible = true;
            this.status.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.updateAvailable.Click += new System.EventHandler(this.updateAvailable_Click);
            this.radioupdateAvailable.Click += new System.EventHandler(this.radioupdateAvailable_Click);
            this.radioWarning.Click += new System.EventHandler(this.radioupdateAvailable_Click);
            //
            // connection
            //
            place(this.mbcomBox, this, "mbcomBox", "Connection", 12, 56, 330, 106);
            place(this.mbcomSelect, this.mbcomBox, "mbcomSelect", "COM Port:", 6, 22, 75, 17);
            place(this.mbcomList, this.mbcomBox, "mbcomList", "", 84, 19, 100, 21);
            place(this.mbrefreshButton, this.mbcomBox, "mbrefreshButton", "Refresh", 190, 18, 65, 23).Click += new System.EventHandler(this.mbrefreshButton_Click);
            place(this.cleariplist, this.mbcomBox, "cleariplist", "Clear", 190, 18, 65, 23).Visible = false;
            place(this.TCPbox, this.mbcomBox, "TCPbox", "TCP", 265, 20, 55, 20).CheckStateChanged += new System.EventHandler(this.TCPbox_CheckStateChanged);
            place(this.mbopenButton, this.mbcomBox, "mbopenButton", "Open", 6, 47, 100, 23).Click += new System.EventHandler(this.mbopenButton_Click);
            place(this.mbcloseButton, this.mbcomBox, "mbcloseButton", "Close", 114, 47, 100, 23).Click += new System.EventHandler(this.mbcloseButton_Click);
            place(this.offlineButton, this.mbcomBox, "offlineButton", "Offline", 222, 47, 100, 23).Click += new System.EventHandler(this.offlineButton_Click);
            place(this.mbcomStatus, this.mbcomBox, "mbcomStatus", "No COM Port Open", 6, 76, 316, 20).ReadOnly = true;
            //
            // device settings
            //
            place(this.mbconfiglist, this, "mbconfiglist", "", 12, 168, 330, 230);
            this.mbconfiglist.Columns.AddRange(new ColumnHeader[] { this.Field, this.Value });
            this.Field.Text = "Field";
            this.Field.Width = 130;
            this.Value.Text = "Value";
            this.Value.Width = 180;
            this.mbconfiglist.View = View.Details;
            this.mbconfiglist.GridLines = true;
            this.mbconfiglist.FullRowSelect = true;
            rows(this.mbconfiglist, 2, new string[] { "Product", "Modbus ID", "Node Name", "Radio Link", "AP Firmware", "Radio Firmware", "Node Address",
                "Corporate ID", "Radio Network", "Radio Group", "Radio Power", "Radio Range", "Checkin Interval" });
            place(this.mbconnect, this, "mbconnect", "Read Device Settings", 12, 402, 330, 23).Click += new System.EventHandler(this.mbconnect_Click);
            place(this.mbsettingsbox, this, "mbsettingsbox", "Device Settings", 12, 430, 330, 240);
            string[] labels = { "Node Name:", "Modbus ID:", "Radio Network:", "Radio Group:", "Radio Range:", "Checkin Interval:", "RS485 Baud Rate:", "RS485 UART Mode:" };
            Label[] settingLabels = { this.lblnodename, this.lblmodbusid, this.lblradionetwork, this.lblradiogroup, this.label1, this.lblcheckin, this.lblmbbaud, this.lblmbuart };
            Control[] boxes = { this.nodenamebox, this.modbusidbox, this.radionetworkbox, this.radiogroupbox, this.radiorangebox, this.checkinbox, this.baudbox, this.uartbox };
            Button[] setters = { this.setnodename, this.setmodbus, this.setradionetwork, this.setradiogroup, this.setradiorange, this.setcheckininterval, this.setbaud, this.setuart };
            string[] names = { "nodename", "modbusid", "radionetwork", "radiogroup", "radiorange", "checkin", "mbbaud", "mbuart" };
            for (int i = 0; i < labels.Length; i++)
            {
                place(settingLabels[i], this.mbsettingsbox, settingLabels[i] == this.label1 ? "label1" : "lbl" + names[i], labels[i], 6, 23 + i * 26, 112, 17);
                place(boxes[i], this.mbsettingsbox, names[i] + "box", "", 120, 20 + i * 26, 124, 21);
                place(setters[i], this.mbsettingsbox, "set" + names[i], "Set", 252, 19 + i * 26, 70, 23);
            }
            this.modbusidbox.Name = "modbusidbox";
            this.setmodbus.Name = "setmodbus";
            this.setcheckininterval.Name = "setcheckininterval";
            this.baudbox.Name = "baudbox";
            this.setbaud.Name = "setbaud";
            this.uartbox.Name = "uartbox";
            this.setuart.Name = "setuart";
            this.nodenamebox.MaxLength = 10;
            this.nodenamebox.KeyDown += new KeyEventHandler(this.nodenamebox_KeyDown);
            this.radionetworkbox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.radionetworkbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            this.radiogroupbox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.radiogroupbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            this.radiorangebox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.radiorangebox.Items.AddRange(new object[] { "Long Range", "Short Range" });
            this.checkinbox.Items.AddRange(new object[] { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" });
            this.baudbox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.baudbox.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600" });
            this.uartbox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.uartbox.Items.AddRange(new object[] { "00", "C0", "80", "08", "C8", "88" });
            this.setnodename.Click += new System.EventHandler(this.setnodename_Click);
            this.setmodbus.Click += new System.EventHandler(this.setmodbusid_Click);
            this.setradionetwork.Click += new System.EventHandler(this.setradionetwork_Click);
            this.setradiogroup.Click += new System.EventHandler(this.setradiogroup_Click);
            this.setradiorange.Click += new System.EventHandler(this.setradiorange_Click);
            this.setcheckininterval.Click += new System.EventHandler(this.setcheckin_Click);
            this.setbaud.Click += new System.EventHandler(this.setbaud_Click);
            this.setuart.Click += new System.EventHandler(this.setuart_Click);
            place(this.cryptoBox, this, "cryptoBox", "Set Corporate ID", 350, 580, 320, 90);
            place(this.cryptoOn, this.cryptoBox, "cryptoOn", "Enable Encryption", 6, 20, 130, 20).CheckedChanged += new System.EventHandler(this.cryptoOn_CheckedChanged);
            place(this.cryptoHelp, this.cryptoBox, "cryptoHelp", "Help", 268, 0, 40, 17).BorderStyle = BorderStyle.FixedSingle;
            place(this.cryptoDesc, this.cryptoBox, "cryptoDesc", "Corporate ID:", 6, 56, 80, 17);
            place(this.cryptoKey, this.cryptoBox, "cryptoKey", "", 90, 53, 140, 20).MaxLength = 16;
            place(this.cryptoSet, this.cryptoBox, "cryptoSet", "Set", 240, 40, 70, 40).Click += new System.EventHandler(this.cryptoSet_Click);
            //
            // controller settings
            //
            place(this.cicreglabel, this, "cicreglabel", "Chemical Injection Controller", 350, 58, 320, 17).Font = new Font(this.Font, FontStyle.Bold);
            place(this.cicparams_o, this, "cicparams_o", "Controller", 350, 78, 320, 80);
            place(this.label5, this.cicparams_o, "label5", "Mode:", 6, 23, 100, 17);
            place(this.mode_o, this.cicparams_o, "mode_o", "", 110, 20, 120, 21);
            this.mode_o.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mode_o.Items.AddRange(new object[] { "Disabled", "Manual", "Timed", "Auto Tracking", "Auto Volume" });
            this.mode_o.SelectedIndexChanged += new System.EventHandler(this.mode_o_SelectedIndexChanged);
            place(this.setMode, this.cicparams_o, "setMode", "Set", 240, 19, 70, 23).Click += new System.EventHandler(this.setMode_Click);
            place(this.label16, this.cicparams_o, "label16", "Contract Hour:", 6, 51, 100, 17);
            place(this.contractHour_o, this.cicparams_o, "contractHour_o", "", 110, 48, 120, 20);
            this.contractHour_o.Format = DateTimePickerFormat.Custom;
            this.contractHour_o.CustomFormat = "HH:mm";
            this.contractHour_o.ShowUpDown = true;
            place(this.setContrHr, this.cicparams_o, "setContrHr", "Set", 240, 47, 70, 23).Click += new System.EventHandler(this.setContrHr_Click);
            place(this.timedbox, this, "timedbox", "Timed Mode", 350, 162, 320, 104);
            place(this.label7, this.timedbox, "label7", "Pump On Time (s):", 6, 23, 140, 17);
            place(this.POT_o, this.timedbox, "POT_o", "", 146, 20, 86, 20);
            place(this.label8, this.timedbox, "label8", "Pump On Interval (s):", 6, 49, 140, 17);
            place(this.POI_o, this.timedbox, "POI_o", "", 146, 46, 86, 20);
            place(this.label13, this.timedbox, "label13", "Estimated qt/day:", 6, 75, 140, 17);
            place(this.timedestimate, this.timedbox, "timedestimate", "", 146, 75, 86, 17);
            place(this.setTimed, this.timedbox, "setTimed", "Set", 240, 44, 70, 23).Click += new System.EventHandler(this.setTimed_Click);
            place(this.autotrackingbox, this, "autotrackingbox", "Auto Tracking Mode", 350, 270, 320, 124);
            place(this.lblPR, this.autotrackingbox, "lblPR", "Production Rate:", 6, 23, 140, 17);
            place(this.PR_o, this.autotrackingbox, "PR_o", "", 146, 20, 86, 20);
            place(this.lblDA, this.autotrackingbox, "lblDA", "Dosing Amount:", 6, 49, 140, 17);
            place(this.DR_o, this.autotrackingbox, "DR_o", "", 146, 46, 86, 20);
            place(this.cbUseMmcf, this.autotrackingbox, "cbUseMmcf", "Use MMCF units", 146, 70, 130, 20).Enabled = false;
            place(this.label12, this.autotrackingbox, "label12", "Estimated qt/day:", 6, 97, 140, 17);
            place(this.autotrackestimate, this.autotrackingbox, "autotrackestimate", "", 146, 97, 86, 17);
            place(this.setAuto, this.autotrackingbox, "setAuto", "Set", 240, 44, 70, 23).Click += new System.EventHandler(this.setAuto_Click);
            place(this.autovolumebox, this, "autovolumebox", "Auto Volume Mode", 350, 398, 320, 76);
            place(this.label2, this.autovolumebox, "label2", "Volume (qt/hr):", 6, 23, 140, 17);
            place(this.AUTOVOL, this.autovolumebox, "AUTOVOL", "", 146, 20, 86, 20);
            place(this.label4, this.autovolumebox, "label4", "Estimated qt/day:", 6, 49, 140, 17);
            place(this.autovolestimate, this.autovolumebox, "autovolestimate", "", 146, 49, 86, 17);
            place(this.setAutoVol, this.autovolumebox, "setAutoVol", "Set", 240, 19, 70, 23).Click += new System.EventHandler(this.setAutoVol_Click);
            place(this.calibrationbox, this, "calibrationbox", "Calibration", 350, 478, 320, 98);
            place(this.label6, this.calibrationbox, "label6", "Last Calibration:", 6, 20, 100, 17);
            place(this.LASTCALTIME_o, this.calibrationbox, "LASTCALTIME_o", "", 110, 20, 130, 17);
            place(this.label3, this.calibrationbox, "label3", "Pump Constant:", 6, 40, 100, 17);
            place(this.PUMPCONST_o, this.calibrationbox, "PUMPCONST_o", "", 110, 40, 130, 17);
            place(this.label26, this.calibrationbox, "label26", "Calibration:", 6, 60, 100, 17);
            place(this.pumpCalStatus, this.calibrationbox, "pumpCalStatus", "", 110, 58, 80, 20).ReadOnly = true;
            place(this.forceCal, this.calibrationbox, "forceCal", "Calibrate", 240, 16, 70, 23).Click += new System.EventHandler(this.forceCal_Click);
            place(this.pumpnotcalwarning, this.calibrationbox, "pumpnotcalwarning", "", 6, 80, 308, 15).ForeColor = Color.Red;
            this.pumpnotcalwarning.Visible = false;
            //
            // reported values, outputs and clock
            //
            place(this.reportedvaluesbox, this, "reportedvaluesbox", "Reported Values", 678, 56, 320, 380);
            place(this.reportlist, this.reportedvaluesbox, "reportlist", "", 6, 19, 308, 326);
            this.reportlist.Columns.AddRange(new ColumnHeader[] { this.reportaddr, this.reportfield, this.reportvalue });
            this.reportaddr.Text = "#";
            this.reportaddr.Width = 30;
            this.reportfield.Text = "Field";
            this.reportfield.Width = 170;
            this.reportvalue.Text = "Value";
            this.reportvalue.Width = 90;
            this.reportlist.View = View.Details;
            this.reportlist.GridLines = true;
            this.reportlist.FullRowSelect = true;
            rows(this.reportlist, 3, new string[] { "Mode", "Pump On Time (0.1 s)", "Pump On Interval (0.1 s)", "Production Rate (bbl/hr)", "Dosing Amount (ppm)",
                "Error Status", "Calc. Pump On Time", "Calc. Pump On Interval", "Hours Since Calibration", "Internal Temperature", "Analog Input (mV)",
                "Pump Current (mA)", "Digital Input State", "Digital Input Counts", "Auto Volume (qt/hr)", "Analog Scaled", "Tank Level",
                "Volume This Period (qt)", "Volume Last Period (qt)", "Volume per Day (qt)", "Units", "Dosing (ppm)", "Daily Quarts", "Battery (mV)" });
            place(this.updateButton, this.reportedvaluesbox, "updateButton", "Update Reported Values", 6, 350, 308, 23).Click += new System.EventHandler(this.updateButton_Click);
            place(this.label25, this, "label25", "Status", 678, 440, 320, 17).Font = new Font(this.Font, FontStyle.Bold);
            place(this.errorlabel, this, "errorlabel", "Errors:", 678, 460, 75, 17);
            place(this.errorBits, this, "errorBits", "", 756, 460, 242, 30);
            place(this.calerrorlabel, this, "calerrorlabel", "Cal. Errors:", 678, 492, 75, 17);
            place(this.calerrorBits, this, "calerrorBits", "", 756, 492, 242, 30);
            place(this.manualBox, this, "manualBox", "Manual Control", 678, 524, 320, 104);
            place(this.lblpumpcontrol, this.manualBox, "lblpumpcontrol", "Pump:", 6, 22, 50, 17);
            place(this.pumpStatus, this.manualBox, "pumpStatus", "", 60, 19, 80, 20).ReadOnly = true;
            place(this.pumpOn, this.manualBox, "pumpOn", "On", 160, 18, 70, 23).Click += new System.EventHandler(this.pumpOn_Click);
            place(this.pumpOff, this.manualBox, "pumpOff", "Off", 240, 18, 70, 23).Click += new System.EventHandler(this.pumpOff_Click);
            place(this.lblvalvecontrol, this.manualBox, "lblvalvecontrol", "Valve:", 6, 49, 50, 17);
            place(this.valveStatus, this.manualBox, "valveStatus", "", 60, 46, 80, 20).ReadOnly = true;
            place(this.valveOpen, this.manualBox, "valveOpen", "Open", 160, 45, 70, 23).Click += new System.EventHandler(this.valveOpen_Click);
            place(this.valveClose, this.manualBox, "valveClose", "Close", 240, 45, 70, 23).Click += new System.EventHandler(this.valveClose_Click);
            place(this.stopCalibration, this.manualBox, "stopCalibration", "Stop Calibration", 160, 72, 150, 23).Click += new System.EventHandler(this.stopCalibration_Click);
            place(this.clockBox, this, "clockBox", "Controller Clock", 678, 632, 320, 76);
            place(this.label40, this.clockBox, "label40", "Time:", 6, 22, 40, 17);
            place(this.clockselect, this.clockBox, "clockselect", "", 50, 19, 160, 20);
            this.clockselect.Format = DateTimePickerFormat.Custom;
            this.clockselect.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            place(this.readClock, this.clockBox, "readClock", "Read", 6, 45, 95, 23).Click += new System.EventHandler(this.readClock_Click);
            place(this.setClock, this.clockBox, "setClock", "Set", 110, 45, 95, 23).Click += new System.EventHandler(this.setClock_Click);
            place(this.syncClockwithPC, this.clockBox, "syncClockwithPC", "Sync with PC", 214, 45, 96, 23).Click += new System.EventHandler(this.syncClockwithPC_Click);
            //
            // status
            //
            this.mbstatus.Name = "mbstatus";
            this.mbstatus.Items.AddRange(new ToolStripItem[] { this.mbstatuslabel });
            this.mbstatuslabel.Name = "mbstatuslabel";
            this.mbstatuslabel.Text = "Not Connected";
            this.mbstatuslabel.TextChanged += new System.EventHandler(this.mbstatuslabel_TextChanged);
            //
            // frmChemInjV2
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1010, 740);
            this.Controls.Add(this.mbstatus);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.mbmenustrip);
            this.MainMenuStrip = this.mbmenustrip;
            this.Name = "frmChemInjV2";
            this.Text = "Chemical Injection Controller V2";
            this.FormClosing += new FormClosingEventHandler(this.frmChemInjV2_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
