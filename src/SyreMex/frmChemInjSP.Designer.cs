using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjSP : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj,
        IHaveSerialPort
    {
        #region Designer

        private void InitializeComponent()
        {
            ListViewItem listViewItem1 = new ListViewItem(new string[] {"1100", "Operation Mode", "Unknown"}, -1);
            ListViewItem listViewItem2 = new ListViewItem(new string[] {"1101", "Valve State", "Unknown"}, -1);
            ListViewItem listViewItem3 = new ListViewItem(new string[] {"1102", "Gear Meter Counts", "Unknown"}, -1);
            ListViewItem listViewItem4 = new ListViewItem(new string[] {"1104", "KFactor (counts/gallon)", "Unknown"}, -1);
            ListViewItem listViewItem5 = new ListViewItem(new string[] {"1106", "Sample Amount (cc)", "Unknown"}, -1);
            ListViewItem listViewItem6 = new ListViewItem(new string[] {"1108", "Vol. Pumped this Period (qt)", "Unknown"}, -1);
            ListViewItem listViewItem7 = new ListViewItem(new string[] {"1110", "Vol. Pumped last Period (qt)", "Unknown"}, -1);
            ListViewItem listViewItem8 = new ListViewItem(new string[] {"9995", "Supply Voltage (mV)", "Unknown"}, -1);
            ListViewItem listViewItem9 = new ListViewItem(new string[] {"Product/Mode", "Unknown"}, -1);
            ListViewItem listViewItem10 = new ListViewItem(new string[] {"Modbus ID", "Unknown"}, -1);
            ListViewItem listViewItem11 = new ListViewItem(new string[] {"Node Name", "Unknown"}, -1);
            ListViewItem listViewItem12 = new ListViewItem(new string[] {"Radio Connectivity", "Unknown"}, -1);
            ListViewItem listViewItem13 = new ListViewItem(new string[] {"Mainboard Version", "Unknown"}, -1);
            ListViewItem listViewItem14 = new ListViewItem(new string[] {"Radio Version", "Unknown"}, -1);
            ListViewItem listViewItem15 = new ListViewItem(new string[] {"Radio Address", "Unknown"}, -1);
            ListViewItem listViewItem16 = new ListViewItem(new string[] {"Corporate ID", "Unknown"}, -1);
            ListViewItem listViewItem17 = new ListViewItem(new string[] {"Radio Network", "Unknown"}, -1);
            ListViewItem listViewItem18 = new ListViewItem(new string[] {"Radio Network Group", "Unknown"}, -1);
            ListViewItem listViewItem19 = new ListViewItem(new string[] {"Radio Power (dBm)", "Unknown"}, -1);
            ListViewItem listViewItem20 = new ListViewItem(new string[] {"Radio Range", "Unknown"}, -1);
            ListViewItem listViewItem21 = new ListViewItem(new string[] {"Checkin Interval", "Unknown"}, -1);
            calibrationbox = new GroupBox();
            label3 = new Label();
            label6 = new Label();
            forceCal = new Button();
            PUMPCONST_o = new Label();
            LASTCALTIME_o = new Label();
            setContrHr = new Button();
            timedbox = new GroupBox();
            timedestimate = new Label();
            label13 = new Label();
            setTimed = new Button();
            POI_o = new TextBox();
            POT_o = new TextBox();
            label7 = new Label();
            label8 = new Label();
            autovolumebox = new GroupBox();
            autovolestimate = new Label();
            label4 = new Label();
            AUTOVOL = new TextBox();
            setAutoVol = new Button();
            label2 = new Label();
            setMode = new Button();
            cryptoDesc = new Label();
            contractHour_o = new DateTimePicker();
            cicparams_o = new GroupBox();
            setKfactor = new Button();
            KFACTOR = new TextBox();
            valveOpen = new Button();
            valveClose = new Button();
            kfactorlabel = new Label();
            valveStatus = new TextBox();
            label5 = new Label();
            mode_o = new ComboBox();
            label16 = new Label();
            lblvalvecontrol = new Label();
            pumpStatus = new TextBox();
            DR_o = new TextBox();
            updateButton = new Button();
            cicreglabel = new Label();
            reportedvaluesbox = new GroupBox();
            reportlist = new ListView();
            reportaddr = new ColumnHeader();
            reportfield = new ColumnHeader();
            reportvalue = new ColumnHeader();
            mbstatuslabel = new ToolStripStatusLabel();
            mbstatus = new StatusStrip();
            clockselect = new DateTimePicker();
            syncClockwithPC = new Button();
            errorBits = new Label();
            pumpOff = new Button();
            cryptoBox = new GroupBox();
            cryptoHelp = new Label();
            cryptoKey = new TextBox();
            cryptoSet = new Button();
            cryptoOn = new CheckBox();
            pumpnotcalwarning = new Label();
            calerrorlabel = new Label();
            calerrorBits = new Label();
            label26 = new Label();
            errorlabel = new Label();
            pumpCalStatus = new TextBox();
            clockBox = new GroupBox();
            label25 = new Label();
            setClock = new Button();
            label40 = new Label();
            readClock = new Button();
            pumpOn = new Button();
            lblpumpcontrol = new Label();
            stopCalibration = new Button();
            manualBox = new GroupBox();
            autotrackestimate = new Label();
            label12 = new Label();
            label9 = new Label();
            setAuto = new Button();
            label10 = new Label();
            PR_o = new TextBox();
            autotrackingbox = new GroupBox();
            Value = new ColumnHeader();
            zeroTotalVolumeToolStripMenuItem = new ToolStripMenuItem();
            zeroDigitalInputCountsToolStripMenuItem = new ToolStripMenuItem();
            clearInjectionErrorsToolStripMenuItem = new ToolStripMenuItem();
            hourlyVolumeLogToolStripMenuItem = new ToolStripMenuItem();
            calibrationWizardToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            openDeviceManagerToolStripMenuItem = new ToolStripMenuItem();
            fenleTecWebsiteToolStripMenuItem = new ToolStripMenuItem();
            firmwareDownloadToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            helpToolStripMenuItem1 = new ToolStripMenuItem();
            debugTerminalToolStripMenuItem = new ToolStripMenuItem();
            mbsettingsbox = new GroupBox();
            setuart = new Button();
            setbaud = new Button();
            uartbox = new ComboBox();
            lblmbuart = new Label();
            lblmbbaud = new Label();
            baudbox = new ComboBox();
            setradiorange = new Button();
            radiorangebox = new ComboBox();
            label1 = new Label();
            setmodbus = new Button();
            modbusidbox = new TextBox();
            lblmodbusid = new Label();
            setnodename = new Button();
            nodenamebox = new TextBox();
            lblnodename = new Label();
            radiogroupbox = new ComboBox();
            setcheckininterval = new Button();
            checkinbox = new ComboBox();
            lblcheckin = new Label();
            radionetworkbox = new ComboBox();
            setradionetwork = new Button();
            lblradionetwork = new Label();
            setradiogroup = new Button();
            lblradiogroup = new Label();
            mbconfiglist = new ListView();
            Field = new ColumnHeader();
            mbconnect = new Button();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            mbcomBox = new GroupBox();
            cleariplist = new Button();
            TCPbox = new CheckBox();
            offlineButton = new Button();
            mbcomStatus = new TextBox();
            mbcloseButton = new Button();
            mbrefreshButton = new Button();
            mbcomList = new ComboBox();
            mbcomSelect = new Label();
            mbopenButton = new Button();
            updateAvailable = new ToolStripTextBox();
            bootloaderUpdateAvailable = new ToolStripTextBox();
            radioupdateAvailable = new ToolStripTextBox();
            radioWarning = new ToolStripTextBox();
            fileToolStripMenuItem = new ToolStripMenuItem();
            saveSettingsToFileToolStripMenuItem = new ToolStripMenuItem();
            loadSettingsFromFileToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            upgradeRadioFirmwareToolStripMenuItem = new ToolStripMenuItem();
            status = new ToolStripTextBox();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            systemSettingsToolStripMenuItem = new ToolStripMenuItem();
            cryptoAP = new ToolStripMenuItem();
            updatesToolStripMenuItem = new ToolStripMenuItem();
            upgradeMainboardFirmwareToolStripMenuItem = new ToolStripMenuItem();
            menuStrip1 = new MenuStrip();
            mbmenustrip = new MenuStrip();
            calibrationbox.SuspendLayout();
            timedbox.SuspendLayout();
            autovolumebox.SuspendLayout();
            cicparams_o.SuspendLayout();
            reportedvaluesbox.SuspendLayout();
            mbstatus.SuspendLayout();
            cryptoBox.SuspendLayout();
            clockBox.SuspendLayout();
            manualBox.SuspendLayout();
            autotrackingbox.SuspendLayout();
            mbsettingsbox.SuspendLayout();
            mbcomBox.SuspendLayout();
            menuStrip1.SuspendLayout();
            mbmenustrip.SuspendLayout();
            SuspendLayout();
            //
            // calibrationbox
            //
            calibrationbox.Controls.Add(label3);
            calibrationbox.Controls.Add(label6);
            calibrationbox.Controls.Add(forceCal);
            calibrationbox.Controls.Add(PUMPCONST_o);
            calibrationbox.Controls.Add(LASTCALTIME_o);
            calibrationbox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            calibrationbox.Location = new Point(578, 363);
            calibrationbox.Name = "calibrationbox";
            calibrationbox.Size = new Size(325, 62);
            calibrationbox.TabIndex = 124;
            calibrationbox.TabStop = false;
            calibrationbox.Text = "Calibration";
            calibrationbox.Visible = false;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label3.Location = new Point(6, 18);
            label3.Name = "label3";
            label3.Size = new Size(111, 13);
            label3.TabIndex = 94;
            label3.Text = "Pump Constant (qt/hr)";
            label3.Visible = false;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label6.Location = new Point(6, 40);
            label6.Name = "label6";
            label6.Size = new Size(133, 13);
            label6.TabIndex = 95;
            label6.Text = "Last Calibration Date/Time";
            label6.Visible = false;
            //
            // forceCal
            //
            forceCal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            forceCal.Location = new Point(227, 13);
            forceCal.Name = "forceCal";
            forceCal.Size = new Size(92, 23);
            forceCal.TabIndex = 19;
            forceCal.Text = "Calibrate Now";
            forceCal.UseVisualStyleBackColor = true;
            forceCal.Visible = false;
            //
            // PUMPCONST_o
            //
            PUMPCONST_o.AutoSize = true;
            PUMPCONST_o.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            PUMPCONST_o.Location = new Point(137, 18);
            PUMPCONST_o.Name = "PUMPCONST_o";
            PUMPCONST_o.Size = new Size(53, 13);
            PUMPCONST_o.TabIndex = 96;
            PUMPCONST_o.Text = "Unknown";
            PUMPCONST_o.Visible = false;
            //
            // LASTCALTIME_o
            //
            LASTCALTIME_o.AutoSize = true;
            LASTCALTIME_o.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            LASTCALTIME_o.Location = new Point(137, 40);
            LASTCALTIME_o.Name = "LASTCALTIME_o";
            LASTCALTIME_o.Size = new Size(53, 13);
            LASTCALTIME_o.TabIndex = 97;
            LASTCALTIME_o.Text = "Unknown";
            LASTCALTIME_o.Visible = false;
            //
            // setContrHr
            //
            setContrHr.Location = new Point(246, 41);
            setContrHr.Name = "setContrHr";
            setContrHr.Size = new Size(73, 22);
            setContrHr.TabIndex = 3;
            setContrHr.Text = "Set";
            setContrHr.UseVisualStyleBackColor = true;
            setContrHr.Click += setContrHr_Click;
            //
            // timedbox
            //
            timedbox.Controls.Add(timedestimate);
            timedbox.Controls.Add(label13);
            timedbox.Controls.Add(setTimed);
            timedbox.Controls.Add(POI_o);
            timedbox.Controls.Add(POT_o);
            timedbox.Controls.Add(label7);
            timedbox.Controls.Add(label8);
            timedbox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            timedbox.Location = new Point(65, 22);
            timedbox.Name = "timedbox";
            timedbox.Size = new Size(325, 82);
            timedbox.TabIndex = 123;
            timedbox.TabStop = false;
            timedbox.Text = "TIMED Mode Settings";
            timedbox.Visible = false;
            //
            // timedestimate
            //
            timedestimate.AutoSize = true;
            timedestimate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            timedestimate.Location = new Point(147, 62);
            timedestimate.Name = "timedestimate";
            timedestimate.Size = new Size(53, 13);
            timedestimate.TabIndex = 100;
            timedestimate.Text = "Unknown";
            timedestimate.Visible = false;
            //
            // label13
            //
            label13.AutoSize = true;
            label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label13.Location = new Point(6, 62);
            label13.Name = "label13";
            label13.Size = new Size(135, 13);
            label13.TabIndex = 99;
            label13.Text = "Estimated Daily Volume (qt)";
            label13.Visible = false;
            //
            // setTimed
            //
            setTimed.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            setTimed.Location = new Point(246, 15);
            setTimed.Name = "setTimed";
            setTimed.Size = new Size(73, 42);
            setTimed.TabIndex = 63;
            setTimed.Text = "Set Parameters";
            setTimed.UseVisualStyleBackColor = true;
            setTimed.Visible = false;
            //
            // POI_o
            //
            POI_o.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            POI_o.Location = new Point(140, 37);
            POI_o.MaxLength = 10;
            POI_o.Name = "POI_o";
            POI_o.Size = new Size(100, 20);
            POI_o.TabIndex = 62;
            POI_o.Visible = false;
            //
            // POT_o
            //
            POT_o.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            POT_o.Location = new Point(140, 15);
            POT_o.MaxLength = 10;
            POT_o.Name = "POT_o";
            POT_o.Size = new Size(100, 20);
            POT_o.TabIndex = 61;
            POT_o.Visible = false;
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label7.Location = new Point(6, 18);
            label7.Name = "label7";
            label7.Size = new Size(103, 13);
            label7.TabIndex = 64;
            label7.Text = "Pump On Time (sec)";
            label7.Visible = false;
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label8.Location = new Point(6, 40);
            label8.Name = "label8";
            label8.Size = new Size(115, 13);
            label8.TabIndex = 65;
            label8.Text = "Pump On Interval (sec)";
            label8.Visible = false;
            //
            // autovolumebox
            //
            autovolumebox.Controls.Add(autovolestimate);
            autovolumebox.Controls.Add(timedbox);
            autovolumebox.Controls.Add(label4);
            autovolumebox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            autovolumebox.Location = new Point(578, 296);
            autovolumebox.Name = "autovolumebox";
            autovolumebox.Size = new Size(325, 61);
            autovolumebox.TabIndex = 125;
            autovolumebox.TabStop = false;
            autovolumebox.Text = "AUTO VOLUME Mode Settings";
            autovolumebox.Visible = false;
            //
            // autovolestimate
            //
            autovolestimate.AutoSize = true;
            autovolestimate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            autovolestimate.Location = new Point(147, 40);
            autovolestimate.Name = "autovolestimate";
            autovolestimate.Size = new Size(53, 13);
            autovolestimate.TabIndex = 98;
            autovolestimate.Text = "Unknown";
            autovolestimate.Visible = false;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label4.Location = new Point(6, 40);
            label4.Name = "label4";
            label4.Size = new Size(135, 13);
            label4.TabIndex = 65;
            label4.Text = "Estimated Daily Volume (qt)";
            label4.Visible = false;
            //
            // AUTOVOL
            //
            AUTOVOL.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            AUTOVOL.Location = new Point(140, 67);
            AUTOVOL.MaxLength = 10;
            AUTOVOL.Name = "AUTOVOL";
            AUTOVOL.Size = new Size(92, 20);
            AUTOVOL.TabIndex = 61;
            //
            // setAutoVol
            //
            setAutoVol.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            setAutoVol.Location = new Point(247, 67);
            setAutoVol.Name = "setAutoVol";
            setAutoVol.Size = new Size(73, 23);
            setAutoVol.TabIndex = 63;
            setAutoVol.Text = "Set";
            setAutoVol.UseVisualStyleBackColor = true;
            setAutoVol.Click += setAutoVol_Click;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label2.Location = new Point(7, 72);
            label2.Name = "label2";
            label2.Size = new Size(102, 13);
            label2.TabIndex = 64;
            label2.Text = "Sample Amount (cc)";
            //
            // setMode
            //
            setMode.Location = new Point(246, 14);
            setMode.Name = "setMode";
            setMode.Size = new Size(73, 22);
            setMode.TabIndex = 1;
            setMode.Text = "Set Mode";
            setMode.UseVisualStyleBackColor = true;
            setMode.Click += setMode_Click;
            //
            // cryptoDesc
            //
            cryptoDesc.AutoSize = true;
            cryptoDesc.Location = new Point(39, 50);
            cryptoDesc.Name = "cryptoDesc";
            cryptoDesc.Size = new Size(70, 13);
            cryptoDesc.TabIndex = 2;
            cryptoDesc.Text = "Corporate ID:";
            cryptoDesc.TextAlign = ContentAlignment.MiddleRight;
            //
            // contractHour_o
            //
            contractHour_o.CustomFormat = "HH:mm";
            contractHour_o.Format = DateTimePickerFormat.Custom;
            contractHour_o.Location = new Point(140, 42);
            contractHour_o.Name = "contractHour_o";
            contractHour_o.ShowUpDown = true;
            contractHour_o.Size = new Size(100, 20);
            contractHour_o.TabIndex = 2;
            contractHour_o.Value = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            //
            // cicparams_o
            //
            cicparams_o.Controls.Add(setKfactor);
            cicparams_o.Controls.Add(KFACTOR);
            cicparams_o.Controls.Add(valveOpen);
            cicparams_o.Controls.Add(AUTOVOL);
            cicparams_o.Controls.Add(valveClose);
            cicparams_o.Controls.Add(kfactorlabel);
            cicparams_o.Controls.Add(valveStatus);
            cicparams_o.Controls.Add(setContrHr);
            cicparams_o.Controls.Add(setMode);
            cicparams_o.Controls.Add(setAutoVol);
            cicparams_o.Controls.Add(contractHour_o);
            cicparams_o.Controls.Add(label2);
            cicparams_o.Controls.Add(label5);
            cicparams_o.Controls.Add(mode_o);
            cicparams_o.Controls.Add(label16);
            cicparams_o.Controls.Add(lblvalvecontrol);
            cicparams_o.Location = new Point(578, 51);
            cicparams_o.Name = "cicparams_o";
            cicparams_o.Size = new Size(325, 151);
            cicparams_o.TabIndex = 108;
            cicparams_o.TabStop = false;
            cicparams_o.Text = "Controller Parameters";
            //
            // setKfactor
            //
            setKfactor.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            setKfactor.Location = new Point(247, 93);
            setKfactor.Name = "setKfactor";
            setKfactor.Size = new Size(73, 23);
            setKfactor.TabIndex = 134;
            setKfactor.Text = "Set";
            setKfactor.UseVisualStyleBackColor = true;
            setKfactor.Click += setKfactor_Click;
            //
            // KFACTOR
            //
            KFACTOR.Location = new Point(141, 94);
            KFACTOR.MaxLength = 10;
            KFACTOR.Name = "KFACTOR";
            KFACTOR.Size = new Size(92, 20);
            KFACTOR.TabIndex = 133;
            //
            // valveOpen
            //
            valveOpen.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            valveOpen.Location = new Point(197, 120);
            valveOpen.Name = "valveOpen";
            valveOpen.Size = new Size(60, 22);
            valveOpen.TabIndex = 2;
            valveOpen.Text = "OPEN";
            valveOpen.UseVisualStyleBackColor = true;
            valveOpen.Click += valveOpen_Click;
            //
            // valveClose
            //
            valveClose.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            valveClose.Location = new Point(263, 120);
            valveClose.Name = "valveClose";
            valveClose.Size = new Size(60, 22);
            valveClose.TabIndex = 3;
            valveClose.Text = "CLOSE";
            valveClose.UseVisualStyleBackColor = true;
            valveClose.Click += valveClose_Click;
            //
            // kfactorlabel
            //
            kfactorlabel.AutoSize = true;
            kfactorlabel.Location = new Point(10, 98);
            kfactorlabel.Name = "kfactorlabel";
            kfactorlabel.Size = new Size(107, 13);
            kfactorlabel.TabIndex = 132;
            kfactorlabel.Text = "K Factor (counts/gal)";
            //
            // valveStatus
            //
            valveStatus.BackColor = SystemColors.Window;
            valveStatus.Location = new Point(99, 122);
            valveStatus.MaxLength = 10;
            valveStatus.Name = "valveStatus";
            valveStatus.ReadOnly = true;
            valveStatus.Size = new Size(92, 20);
            valveStatus.TabIndex = 99;
            valveStatus.TabStop = false;
            valveStatus.TextAlign = HorizontalAlignment.Center;
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Location = new Point(6, 19);
            label5.Name = "label5";
            label5.Size = new Size(83, 13);
            label5.TabIndex = 57;
            label5.Text = "Operation Mode";
            //
            // mode_o
            //
            mode_o.DropDownStyle = ComboBoxStyle.DropDownList;
            mode_o.FormattingEnabled = true;
            mode_o.ItemHeight = 13;
            mode_o.Items.AddRange(new object[] {"DISABLED", "MANUAL", "ENABLED"});
            mode_o.Location = new Point(95, 15);
            mode_o.Name = "mode_o";
            mode_o.Size = new Size(145, 21);
            mode_o.TabIndex = 0;
            //
            // label16
            //
            label16.AutoSize = true;
            label16.Location = new Point(6, 46);
            label16.Name = "label16";
            label16.Size = new Size(113, 13);
            label16.TabIndex = 68;
            label16.Text = "Contract Hour (hh:mm)";
            //
            // lblvalvecontrol
            //
            lblvalvecontrol.AutoSize = true;
            lblvalvecontrol.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            lblvalvecontrol.Location = new Point(10, 126);
            lblvalvecontrol.Name = "lblvalvecontrol";
            lblvalvecontrol.Size = new Size(70, 13);
            lblvalvecontrol.TabIndex = 96;
            lblvalvecontrol.Text = "Valve Control";
            //
            // pumpStatus
            //
            pumpStatus.BackColor = SystemColors.Window;
            pumpStatus.Location = new Point(82, 22);
            pumpStatus.MaxLength = 10;
            pumpStatus.Name = "pumpStatus";
            pumpStatus.ReadOnly = true;
            pumpStatus.Size = new Size(92, 20);
            pumpStatus.TabIndex = 100;
            pumpStatus.TabStop = false;
            pumpStatus.TextAlign = HorizontalAlignment.Center;
            pumpStatus.Visible = false;
            //
            // DR_o
            //
            DR_o.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            DR_o.Location = new Point(136, 41);
            DR_o.MaxLength = 10;
            DR_o.Name = "DR_o";
            DR_o.Size = new Size(100, 20);
            DR_o.TabIndex = 10;
            DR_o.Visible = false;
            DR_o.TextChanged += DR_o_TextChanged;
            //
            // updateButton
            //
            updateButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            updateButton.Location = new Point(6, 417);
            updateButton.Name = "updateButton";
            updateButton.Size = new Size(325, 23);
            updateButton.TabIndex = 2;
            updateButton.Text = "Update Reported Controller Values";
            updateButton.UseVisualStyleBackColor = true;
            updateButton.Click += updateButton_Click;
            //
            // cicreglabel
            //
            cicreglabel.AutoSize = true;
            cicreglabel.Location = new Point(7, 21);
            cicreglabel.Name = "cicreglabel";
            cicreglabel.Size = new Size(140, 13);
            cicreglabel.TabIndex = 21;
            cicreglabel.Text = "Chemical Injection Controller";
            //
            // reportedvaluesbox
            //
            reportedvaluesbox.Controls.Add(updateButton);
            reportedvaluesbox.Controls.Add(cicreglabel);
            reportedvaluesbox.Controls.Add(reportlist);
            reportedvaluesbox.Location = new Point(235, 51);
            reportedvaluesbox.Name = "reportedvaluesbox";
            reportedvaluesbox.Size = new Size(337, 445);
            reportedvaluesbox.TabIndex = 111;
            reportedvaluesbox.TabStop = false;
            reportedvaluesbox.Text = "Reported Controller Registers";
            //
            // reportlist
            //
            reportlist.Columns.AddRange(new ColumnHeader[] {reportaddr, reportfield, reportvalue});
            reportlist.GridLines = true;
            reportlist.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            reportlist.HideSelection = false;
            reportlist.Items.AddRange(new ListViewItem[]
            {
                listViewItem1, listViewItem2, listViewItem3, listViewItem4,
                listViewItem5, listViewItem6, listViewItem7, listViewItem8
            });
            reportlist.Location = new Point(6, 37);
            reportlist.Name = "reportlist";
            reportlist.Size = new Size(325, 374);
            reportlist.TabIndex = 18;
            reportlist.TabStop = false;
            reportlist.UseCompatibleStateImageBehavior = false;
            reportlist.View = View.Details;
            reportlist.SelectedIndexChanged += reportlist_SelectedIndexChanged;
            //
            // reportaddr
            //
            reportaddr.Text = "Address";
            reportaddr.Width = 65;
            //
            // reportfield
            //
            reportfield.Text = "Description";
            reportfield.Width = 163;
            //
            // reportvalue
            //
            reportvalue.Text = "Value";
            reportvalue.Width = 93;
            //
            // mbstatuslabel
            //
            mbstatuslabel.Name = "mbstatuslabel";
            mbstatuslabel.Size = new Size(88, 17);
            mbstatuslabel.Text = "Not Connected";
            mbstatuslabel.TextChanged += mbstatuslabel_TextChanged;
            //
            // mbstatus
            //
            mbstatus.ImageScalingSize = new Size(24, 24);
            mbstatus.Items.AddRange(new ToolStripItem[] {mbstatuslabel});
            mbstatus.Location = new Point(0, 703);
            mbstatus.Name = "mbstatus";
            mbstatus.Size = new Size(934, 22);
            mbstatus.TabIndex = 116;
            mbstatus.Text = "statusStrip1";
            //
            // clockselect
            //
            clockselect.CustomFormat = "ddd, d  MMM  yyyy   HH:mm:ss";
            clockselect.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            clockselect.Format = DateTimePickerFormat.Custom;
            clockselect.Location = new Point(128, 19);
            clockselect.Name = "clockselect";
            clockselect.ShowUpDown = true;
            clockselect.Size = new Size(203, 20);
            clockselect.TabIndex = 0;
            clockselect.Value = new DateTime(2014, 1, 1, 0, 0, 0, 0);
            //
            // syncClockwithPC
            //
            syncClockwithPC.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            syncClockwithPC.Location = new Point(197, 42);
            syncClockwithPC.Name = "syncClockwithPC";
            syncClockwithPC.Size = new Size(65, 23);
            syncClockwithPC.TabIndex = 2;
            syncClockwithPC.Text = "Set to PC";
            syncClockwithPC.UseVisualStyleBackColor = true;
            syncClockwithPC.Click += syncClockwithPC_Click;
            //
            // errorBits
            //
            errorBits.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            errorBits.Location = new Point(592, 558);
            errorBits.Name = "errorBits";
            errorBits.Size = new Size(316, 13);
            errorBits.TabIndex = 118;
            errorBits.Text = "No Errors";
            errorBits.Visible = false;
            //
            // pumpOff
            //
            pumpOff.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            pumpOff.Location = new Point(193, 17);
            pumpOff.Name = "pumpOff";
            pumpOff.Size = new Size(60, 22);
            pumpOff.TabIndex = 0;
            pumpOff.Text = "OFF";
            pumpOff.UseVisualStyleBackColor = true;
            pumpOff.Visible = false;
            //
            // cryptoBox
            //
            cryptoBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cryptoBox.Controls.Add(cryptoHelp);
            cryptoBox.Controls.Add(cryptoKey);
            cryptoBox.Controls.Add(cryptoSet);
            cryptoBox.Controls.Add(cryptoDesc);
            cryptoBox.Controls.Add(cryptoOn);
            cryptoBox.Location = new Point(235, 576);
            cryptoBox.Name = "cryptoBox";
            cryptoBox.Size = new Size(337, 73);
            cryptoBox.TabIndex = 126;
            cryptoBox.TabStop = false;
            cryptoBox.Text = "Set Corporate ID";
            //
            // cryptoHelp
            //
            cryptoHelp.AutoSize = true;
            cryptoHelp.BorderStyle = BorderStyle.FixedSingle;
            cryptoHelp.Location = new Point(300, 0);
            cryptoHelp.Name = "cryptoHelp";
            cryptoHelp.Size = new Size(31, 15);
            cryptoHelp.TabIndex = 106;
            cryptoHelp.Text = "Help";
            cryptoHelp.Click += cryptoHelp_Click;
            //
            // cryptoKey
            //
            cryptoKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cryptoKey.Location = new Point(115, 47);
            cryptoKey.MaxLength = 16;
            cryptoKey.Name = "cryptoKey";
            cryptoKey.Size = new Size(170, 20);
            cryptoKey.TabIndex = 51;
            //
            // cryptoSet
            //
            cryptoSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cryptoSet.Location = new Point(291, 18);
            cryptoSet.Name = "cryptoSet";
            cryptoSet.Size = new Size(41, 49);
            cryptoSet.TabIndex = 51;
            cryptoSet.Text = "Set";
            cryptoSet.UseVisualStyleBackColor = true;
            cryptoSet.Click += cryptoSet_Click;
            //
            // cryptoOn
            //
            cryptoOn.AutoSize = true;
            cryptoOn.Location = new Point(6, 19);
            cryptoOn.Name = "cryptoOn";
            cryptoOn.Size = new Size(112, 17);
            cryptoOn.TabIndex = 0;
            cryptoOn.Text = "Enable Encryption";
            cryptoOn.UseVisualStyleBackColor = true;
            cryptoOn.Click += cryptoOn_CheckedChanged;
            //
            // pumpnotcalwarning
            //
            pumpnotcalwarning.AutoSize = true;
            pumpnotcalwarning.BackColor = Color.Yellow;
            pumpnotcalwarning.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
            pumpnotcalwarning.Location = new Point(584, 524);
            pumpnotcalwarning.Name = "pumpnotcalwarning";
            pumpnotcalwarning.Size = new Size(296, 13);
            pumpnotcalwarning.TabIndex = 122;
            pumpnotcalwarning.Text = "WARNING: Pump is not calibrated. Run Calibration";
            pumpnotcalwarning.Visible = false;
            //
            // calerrorlabel
            //
            calerrorlabel.AutoSize = true;
            calerrorlabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            calerrorlabel.Location = new Point(579, 584);
            calerrorlabel.Name = "calerrorlabel";
            calerrorlabel.Size = new Size(89, 13);
            calerrorlabel.TabIndex = 120;
            calerrorlabel.Text = "Calibration Errors:";
            calerrorlabel.Visible = false;
            //
            // calerrorBits
            //
            calerrorBits.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            calerrorBits.Location = new Point(592, 602);
            calerrorBits.Name = "calerrorBits";
            calerrorBits.Size = new Size(316, 13);
            calerrorBits.TabIndex = 119;
            calerrorBits.Text = "No Errors";
            calerrorBits.Visible = false;
            //
            // label26
            //
            label26.AutoSize = true;
            label26.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label26.Location = new Point(8, 66);
            label26.Name = "label26";
            label26.Size = new Size(86, 13);
            label26.TabIndex = 101;
            label26.Text = "Pump Calibration";
            label26.Visible = false;
            //
            // errorlabel
            //
            errorlabel.AutoSize = true;
            errorlabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            errorlabel.Location = new Point(578, 540);
            errorlabel.Name = "errorlabel";
            errorlabel.Size = new Size(82, 13);
            errorlabel.TabIndex = 117;
            errorlabel.Text = "Run-time Errors:";
            errorlabel.Visible = false;
            //
            // pumpCalStatus
            //
            pumpCalStatus.BackColor = SystemColors.Window;
            pumpCalStatus.Location = new Point(95, 63);
            pumpCalStatus.MaxLength = 10;
            pumpCalStatus.Name = "pumpCalStatus";
            pumpCalStatus.ReadOnly = true;
            pumpCalStatus.Size = new Size(92, 20);
            pumpCalStatus.TabIndex = 102;
            pumpCalStatus.TabStop = false;
            pumpCalStatus.TextAlign = HorizontalAlignment.Center;
            pumpCalStatus.Visible = false;
            //
            // clockBox
            //
            clockBox.Controls.Add(label25);
            clockBox.Controls.Add(syncClockwithPC);
            clockBox.Controls.Add(clockselect);
            clockBox.Controls.Add(setClock);
            clockBox.Controls.Add(label40);
            clockBox.Controls.Add(readClock);
            clockBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            clockBox.Location = new Point(235, 502);
            clockBox.Name = "clockBox";
            clockBox.Size = new Size(337, 74);
            clockBox.TabIndex = 110;
            clockBox.TabStop = false;
            clockBox.Text = "Clock Setting";
            //
            // label25
            //
            label25.AutoSize = true;
            label25.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label25.Location = new Point(22, 38);
            label25.Name = "label25";
            label25.Size = new Size(81, 13);
            label25.TabIndex = 75;
            label25.Text = "(24-hour format)";
            //
            // setClock
            //
            setClock.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            setClock.Location = new Point(266, 42);
            setClock.Name = "setClock";
            setClock.Size = new Size(65, 23);
            setClock.TabIndex = 3;
            setClock.Text = "Set";
            setClock.UseVisualStyleBackColor = true;
            setClock.Click += setClock_Click;
            //
            // label40
            //
            label40.AutoSize = true;
            label40.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label40.Location = new Point(8, 22);
            label40.Name = "label40";
            label40.Size = new Size(114, 13);
            label40.TabIndex = 52;
            label40.Text = "Current Date and Time";
            //
            // readClock
            //
            readClock.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            readClock.Location = new Point(128, 42);
            readClock.Name = "readClock";
            readClock.Size = new Size(65, 23);
            readClock.TabIndex = 1;
            readClock.Text = "Read";
            readClock.UseVisualStyleBackColor = true;
            readClock.Click += readClock_Click;
            //
            // pumpOn
            //
            pumpOn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            pumpOn.Location = new Point(259, 17);
            pumpOn.Name = "pumpOn";
            pumpOn.Size = new Size(60, 22);
            pumpOn.TabIndex = 1;
            pumpOn.Text = "ON";
            pumpOn.UseVisualStyleBackColor = true;
            pumpOn.Visible = false;
            //
            // lblpumpcontrol
            //
            lblpumpcontrol.AutoSize = true;
            lblpumpcontrol.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            lblpumpcontrol.Location = new Point(8, 22);
            lblpumpcontrol.Name = "lblpumpcontrol";
            lblpumpcontrol.Size = new Size(70, 13);
            lblpumpcontrol.TabIndex = 95;
            lblpumpcontrol.Text = "Pump Control";
            //
            // stopCalibration
            //
            stopCalibration.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            stopCalibration.Location = new Point(193, 61);
            stopCalibration.Name = "stopCalibration";
            stopCalibration.Size = new Size(126, 22);
            stopCalibration.TabIndex = 103;
            stopCalibration.Text = "STOP CALIBRATION";
            stopCalibration.UseVisualStyleBackColor = true;
            stopCalibration.Visible = false;
            //
            // manualBox
            //
            manualBox.Controls.Add(pumpCalStatus);
            manualBox.Controls.Add(label26);
            manualBox.Controls.Add(pumpOff);
            manualBox.Controls.Add(pumpOn);
            manualBox.Controls.Add(lblpumpcontrol);
            manualBox.Controls.Add(stopCalibration);
            manualBox.Controls.Add(pumpStatus);
            manualBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            manualBox.Location = new Point(578, 431);
            manualBox.Name = "manualBox";
            manualBox.Size = new Size(325, 90);
            manualBox.TabIndex = 112;
            manualBox.TabStop = false;
            manualBox.Text = "MANUAL Control && Status";
            manualBox.Visible = false;
            //
            // autotrackestimate
            //
            autotrackestimate.AutoSize = true;
            autotrackestimate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            autotrackestimate.Location = new Point(147, 62);
            autotrackestimate.Name = "autotrackestimate";
            autotrackestimate.Size = new Size(53, 13);
            autotrackestimate.TabIndex = 100;
            autotrackestimate.Text = "Unknown";
            //
            // label12
            //
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label12.Location = new Point(6, 62);
            label12.Name = "label12";
            label12.Size = new Size(135, 13);
            label12.TabIndex = 99;
            label12.Text = "Estimated Daily Volume (qt)";
            label12.Visible = false;
            //
            // label9
            //
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label9.Location = new Point(6, 18);
            label9.Name = "label9";
            label9.Size = new Size(121, 13);
            label9.TabIndex = 61;
            label9.Text = "Production Rate (bbl/hr)";
            label9.Visible = false;
            //
            // setAuto
            //
            setAuto.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            setAuto.Location = new Point(246, 15);
            setAuto.Name = "setAuto";
            setAuto.Size = new Size(73, 42);
            setAuto.TabIndex = 11;
            setAuto.Text = "Set Parameters";
            setAuto.UseVisualStyleBackColor = true;
            setAuto.Visible = false;
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            label10.Location = new Point(6, 40);
            label10.Name = "label10";
            label10.Size = new Size(108, 13);
            label10.TabIndex = 62;
            label10.Text = "Dosing Amount (ppm)";
            label10.Visible = false;
            //
            // PR_o
            //
            PR_o.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            PR_o.Location = new Point(140, 15);
            PR_o.MaxLength = 10;
            PR_o.Name = "PR_o";
            PR_o.Size = new Size(100, 20);
            PR_o.TabIndex = 9;
            PR_o.Visible = false;
            //
            // autotrackingbox
            //
            autotrackingbox.Controls.Add(autotrackestimate);
            autotrackingbox.Controls.Add(label12);
            autotrackingbox.Controls.Add(label9);
            autotrackingbox.Controls.Add(setAuto);
            autotrackingbox.Controls.Add(label10);
            autotrackingbox.Controls.Add(PR_o);
            autotrackingbox.Controls.Add(DR_o);
            autotrackingbox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
            autotrackingbox.Location = new Point(582, 220);
            autotrackingbox.Name = "autotrackingbox";
            autotrackingbox.Size = new Size(325, 82);
            autotrackingbox.TabIndex = 121;
            autotrackingbox.TabStop = false;
            autotrackingbox.Text = "AUTO TRACKING Mode Settings";
            autotrackingbox.Visible = false;
            //
            // Value
            //
            Value.Text = "Value";
            Value.Width = 100;
            //
            // zeroTotalVolumeToolStripMenuItem
            //
            zeroTotalVolumeToolStripMenuItem.Name = "zeroTotalVolumeToolStripMenuItem";
            zeroTotalVolumeToolStripMenuItem.Size = new Size(232, 22);
            zeroTotalVolumeToolStripMenuItem.Text = "Zero Total Volume";
            //
            // zeroDigitalInputCountsToolStripMenuItem
            //
            zeroDigitalInputCountsToolStripMenuItem.Name = "zeroDigitalInputCountsToolStripMenuItem";
            zeroDigitalInputCountsToolStripMenuItem.Size = new Size(232, 22);
            zeroDigitalInputCountsToolStripMenuItem.Text = "Zero Digital Input Counts";
            //
            // clearInjectionErrorsToolStripMenuItem
            //
            clearInjectionErrorsToolStripMenuItem.Enabled = false;
            clearInjectionErrorsToolStripMenuItem.Name = "clearInjectionErrorsToolStripMenuItem";
            clearInjectionErrorsToolStripMenuItem.Size = new Size(232, 22);
            clearInjectionErrorsToolStripMenuItem.Text = "Clear Injection Errors";
            //
            // hourlyVolumeLogToolStripMenuItem
            //
            hourlyVolumeLogToolStripMenuItem.Enabled = false;
            hourlyVolumeLogToolStripMenuItem.Name = "hourlyVolumeLogToolStripMenuItem";
            hourlyVolumeLogToolStripMenuItem.Size = new Size(232, 22);
            hourlyVolumeLogToolStripMenuItem.Text = "Hourly Logging";
            hourlyVolumeLogToolStripMenuItem.Click += hourlyVolumeLogToolStripMenuItem_Click;
            //
            // calibrationWizardToolStripMenuItem
            //
            calibrationWizardToolStripMenuItem.Enabled = false;
            calibrationWizardToolStripMenuItem.Name = "calibrationWizardToolStripMenuItem";
            calibrationWizardToolStripMenuItem.Size = new Size(232, 22);
            calibrationWizardToolStripMenuItem.Text = "Gear Meter Calibration Wizard";
            //
            // helpToolStripMenuItem
            //
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                openDeviceManagerToolStripMenuItem, fenleTecWebsiteToolStripMenuItem, toolStripSeparator1,
                helpToolStripMenuItem1
            });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 20);
            helpToolStripMenuItem.Text = "Help";
            //
            // openDeviceManagerToolStripMenuItem
            //
            openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            openDeviceManagerToolStripMenuItem.Size = new Size(191, 22);
            openDeviceManagerToolStripMenuItem.Text = "Open Device Manager";
            openDeviceManagerToolStripMenuItem.Click += openDeviceManagerToolStripMenuItem_Click;
            //
            // fenleTecWebsiteToolStripMenuItem
            //
            fenleTecWebsiteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {firmwareDownloadToolStripMenuItem});
            fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            fenleTecWebsiteToolStripMenuItem.Size = new Size(191, 22);
            fenleTecWebsiteToolStripMenuItem.Text = "FenleTec Website";
            fenleTecWebsiteToolStripMenuItem.Click += fenleTecWebsiteToolStripMenuItem_Click;
            //
            // firmwareDownloadToolStripMenuItem
            //
            firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            firmwareDownloadToolStripMenuItem.Size = new Size(159, 22);
            firmwareDownloadToolStripMenuItem.Text = "Customer Login";
            firmwareDownloadToolStripMenuItem.Click += firmwareDownloadToolStripMenuItem_Click;
            //
            // toolStripSeparator1
            //
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(188, 6);
            //
            // helpToolStripMenuItem1
            //
            helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            helpToolStripMenuItem1.ShortcutKeys = Keys.Control | Keys.H;
            helpToolStripMenuItem1.Size = new Size(191, 22);
            helpToolStripMenuItem1.Text = "Help";
            helpToolStripMenuItem1.Click += helpToolStripMenuItem1_Click;
            //
            // debugTerminalToolStripMenuItem
            //
            debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            debugTerminalToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D;
            debugTerminalToolStripMenuItem.Size = new Size(232, 22);
            debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            debugTerminalToolStripMenuItem.Click += debugTerminalToolStripMenuItem_Click;
            //
            // mbsettingsbox
            //
            mbsettingsbox.Controls.Add(setuart);
            mbsettingsbox.Controls.Add(setbaud);
            mbsettingsbox.Controls.Add(uartbox);
            mbsettingsbox.Controls.Add(lblmbuart);
            mbsettingsbox.Controls.Add(lblmbbaud);
            mbsettingsbox.Controls.Add(baudbox);
            mbsettingsbox.Controls.Add(setradiorange);
            mbsettingsbox.Controls.Add(radiorangebox);
            mbsettingsbox.Controls.Add(label1);
            mbsettingsbox.Controls.Add(setmodbus);
            mbsettingsbox.Controls.Add(modbusidbox);
            mbsettingsbox.Controls.Add(lblmodbusid);
            mbsettingsbox.Controls.Add(setnodename);
            mbsettingsbox.Controls.Add(nodenamebox);
            mbsettingsbox.Controls.Add(lblnodename);
            mbsettingsbox.Controls.Add(radiogroupbox);
            mbsettingsbox.Controls.Add(setcheckininterval);
            mbsettingsbox.Controls.Add(checkinbox);
            mbsettingsbox.Controls.Add(lblcheckin);
            mbsettingsbox.Controls.Add(radionetworkbox);
            mbsettingsbox.Controls.Add(setradionetwork);
            mbsettingsbox.Controls.Add(lblradionetwork);
            mbsettingsbox.Controls.Add(setradiogroup);
            mbsettingsbox.Controls.Add(lblradiogroup);
            mbsettingsbox.Location = new Point(5, 436);
            mbsettingsbox.Name = "mbsettingsbox";
            mbsettingsbox.Size = new Size(228, 219);
            mbsettingsbox.TabIndex = 109;
            mbsettingsbox.TabStop = false;
            mbsettingsbox.Text = "Settings";
            //
            // setuart
            //
            setuart.Location = new Point(181, 169);
            setuart.Name = "setuart";
            setuart.Size = new Size(41, 20);
            setuart.TabIndex = 15;
            setuart.Text = "Set";
            setuart.UseVisualStyleBackColor = true;
            setuart.Click += setuart_Click;
            //
            // setbaud
            //
            setbaud.Location = new Point(181, 146);
            setbaud.Name = "setbaud";
            setbaud.Size = new Size(41, 20);
            setbaud.TabIndex = 13;
            setbaud.Text = "Set";
            setbaud.UseVisualStyleBackColor = true;
            setbaud.Click += setbaud_Click;
            //
            // uartbox
            //
            uartbox.DropDownStyle = ComboBoxStyle.DropDownList;
            uartbox.FormattingEnabled = true;
            uartbox.ItemHeight = 13;
            uartbox.Items.AddRange(new object[] {"8N1", "8E1", "8O1", "8N2", "8E2", "8O2"});
            uartbox.Location = new Point(109, 169);
            uartbox.MaxDropDownItems = 12;
            uartbox.Name = "uartbox";
            uartbox.Size = new Size(66, 21);
            uartbox.TabIndex = 14;
            //
            // lblmbuart
            //
            lblmbuart.AutoSize = true;
            lblmbuart.Location = new Point(6, 173);
            lblmbuart.Name = "lblmbuart";
            lblmbuart.Size = new Size(103, 13);
            lblmbuart.TabIndex = 65;
            lblmbuart.Text = "RS485 UART Mode";
            //
            // lblmbbaud
            //
            lblmbbaud.AutoSize = true;
            lblmbbaud.Location = new Point(6, 150);
            lblmbbaud.Name = "lblmbbaud";
            lblmbbaud.Size = new Size(94, 13);
            lblmbbaud.TabIndex = 64;
            lblmbbaud.Text = "RS485 Baud Rate";
            //
            // baudbox
            //
            baudbox.DropDownStyle = ComboBoxStyle.DropDownList;
            baudbox.FormattingEnabled = true;
            baudbox.Items.AddRange(new object[] {"1200", "2400", "4800", "9600", "19200", "38400", "57600"});
            baudbox.Location = new Point(109, 146);
            baudbox.Name = "baudbox";
            baudbox.Size = new Size(66, 21);
            baudbox.TabIndex = 12;
            //
            // setradiorange
            //
            setradiorange.Location = new Point(181, 12);
            setradiorange.Name = "setradiorange";
            setradiorange.Size = new Size(41, 20);
            setradiorange.TabIndex = 1;
            setradiorange.Text = "Set";
            setradiorange.UseVisualStyleBackColor = true;
            setradiorange.Click += setradiorange_Click;
            //
            // radiorangebox
            //
            radiorangebox.DropDownStyle = ComboBoxStyle.DropDownList;
            radiorangebox.FormattingEnabled = true;
            radiorangebox.ItemHeight = 13;
            radiorangebox.Items.AddRange(new object[] {"Long Range", "Short Range"});
            radiorangebox.Location = new Point(81, 13);
            radiorangebox.Name = "radiorangebox";
            radiorangebox.Size = new Size(94, 21);
            radiorangebox.TabIndex = 0;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(6, 16);
            label1.Name = "label1";
            label1.Size = new Size(70, 13);
            label1.TabIndex = 51;
            label1.Text = "Radio Range";
            //
            // setmodbus
            //
            setmodbus.Location = new Point(181, 123);
            setmodbus.Name = "setmodbus";
            setmodbus.Size = new Size(41, 20);
            setmodbus.TabIndex = 11;
            setmodbus.Text = "Set";
            setmodbus.UseVisualStyleBackColor = true;
            setmodbus.Click += setmodbusid_Click;
            //
            // modbusidbox
            //
            modbusidbox.Location = new Point(109, 124);
            modbusidbox.MaxLength = 10;
            modbusidbox.Name = "modbusidbox";
            modbusidbox.Size = new Size(66, 20);
            modbusidbox.TabIndex = 10;
            //
            // lblmodbusid
            //
            lblmodbusid.AutoSize = true;
            lblmodbusid.Location = new Point(6, 127);
            lblmodbusid.Name = "lblmodbusid";
            lblmodbusid.Size = new Size(59, 13);
            lblmodbusid.TabIndex = 45;
            lblmodbusid.Text = "Modbus ID";
            //
            // setnodename
            //
            setnodename.Location = new Point(181, 100);
            setnodename.Name = "setnodename";
            setnodename.Size = new Size(41, 20);
            setnodename.TabIndex = 9;
            setnodename.Text = "Set";
            setnodename.UseVisualStyleBackColor = true;
            setnodename.Click += setnodename_Click;
            //
            // nodenamebox
            //
            nodenamebox.Location = new Point(68, 101);
            nodenamebox.MaxLength = 10;
            nodenamebox.Name = "nodenamebox";
            nodenamebox.Size = new Size(107, 20);
            nodenamebox.TabIndex = 8;
            //
            // lblnodename
            //
            lblnodename.AutoSize = true;
            lblnodename.Location = new Point(6, 104);
            lblnodename.Name = "lblnodename";
            lblnodename.Size = new Size(64, 13);
            lblnodename.TabIndex = 42;
            lblnodename.Text = "Node Name";
            //
            // radiogroupbox
            //
            radiogroupbox.DropDownStyle = ComboBoxStyle.DropDownList;
            radiogroupbox.FormattingEnabled = true;
            radiogroupbox.ItemHeight = 13;
            radiogroupbox.Items.AddRange(new object[] {"0", "1", "2", "3", "4", "5", "6", "7"});
            radiogroupbox.Location = new Point(119, 57);
            radiogroupbox.MaxDropDownItems = 12;
            radiogroupbox.Name = "radiogroupbox";
            radiogroupbox.Size = new Size(56, 21);
            radiogroupbox.TabIndex = 4;
            //
            // setcheckininterval
            //
            setcheckininterval.Location = new Point(181, 78);
            setcheckininterval.Name = "setcheckininterval";
            setcheckininterval.Size = new Size(41, 20);
            setcheckininterval.TabIndex = 7;
            setcheckininterval.Text = "Set";
            setcheckininterval.UseVisualStyleBackColor = true;
            setcheckininterval.Click += setcheckin_Click;
            //
            // checkinbox
            //
            checkinbox.FormattingEnabled = true;
            checkinbox.ItemHeight = 13;
            checkinbox.Items.AddRange(new object[]
            {
                "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes",
                "5 seconds", "15 seconds"
            });
            checkinbox.Location = new Point(96, 79);
            checkinbox.MaxDropDownItems = 12;
            checkinbox.Name = "checkinbox";
            checkinbox.Size = new Size(79, 21);
            checkinbox.TabIndex = 6;
            //
            // lblcheckin
            //
            lblcheckin.AutoSize = true;
            lblcheckin.Location = new Point(6, 82);
            lblcheckin.Name = "lblcheckin";
            lblcheckin.Size = new Size(84, 13);
            lblcheckin.TabIndex = 24;
            lblcheckin.Text = "Checkin Interval";
            //
            // radionetworkbox
            //
            radionetworkbox.DropDownStyle = ComboBoxStyle.DropDownList;
            radionetworkbox.FormattingEnabled = true;
            radionetworkbox.ItemHeight = 13;
            radionetworkbox.Items.AddRange(new object[] {"0", "1", "2", "3", "4", "5", "6", "7"});
            radionetworkbox.Location = new Point(119, 35);
            radionetworkbox.Name = "radionetworkbox";
            radionetworkbox.Size = new Size(56, 21);
            radionetworkbox.TabIndex = 2;
            //
            // setradionetwork
            //
            setradionetwork.Location = new Point(181, 34);
            setradionetwork.Name = "setradionetwork";
            setradionetwork.Size = new Size(41, 20);
            setradionetwork.TabIndex = 3;
            setradionetwork.Text = "Set";
            setradionetwork.UseVisualStyleBackColor = true;
            setradionetwork.Click += setradionetwork_Click;
            //
            // lblradionetwork
            //
            lblradionetwork.AutoSize = true;
            lblradionetwork.Location = new Point(6, 38);
            lblradionetwork.Name = "lblradionetwork";
            lblradionetwork.Size = new Size(78, 13);
            lblradionetwork.TabIndex = 20;
            lblradionetwork.Text = "Radio Network";
            //
            // setradiogroup
            //
            setradiogroup.Location = new Point(181, 56);
            setradiogroup.Name = "setradiogroup";
            setradiogroup.Size = new Size(41, 20);
            setradiogroup.TabIndex = 5;
            setradiogroup.Text = "Set";
            setradiogroup.UseVisualStyleBackColor = true;
            setradiogroup.Click += setradiogroup_Click;
            //
            // lblradiogroup
            //
            lblradiogroup.AutoSize = true;
            lblradiogroup.Location = new Point(6, 60);
            lblradiogroup.Name = "lblradiogroup";
            lblradiogroup.Size = new Size(110, 13);
            lblradiogroup.TabIndex = 0;
            lblradiogroup.Text = "Radio Network Group";
            //
            // mbconfiglist
            //
            mbconfiglist.Columns.AddRange(new ColumnHeader[] {Field, Value});
            mbconfiglist.GridLines = true;
            mbconfiglist.HeaderStyle = ColumnHeaderStyle.None;
            mbconfiglist.HideSelection = false;
            listViewItem9.Tag = "";
            listViewItem13.Tag = "";
            mbconfiglist.Items.AddRange(new ListViewItem[]
            {
                listViewItem9, listViewItem10, listViewItem11, listViewItem12, listViewItem13, listViewItem14,
                listViewItem15, listViewItem16, listViewItem17, listViewItem18, listViewItem19, listViewItem20,
                listViewItem21
            });
            mbconfiglist.Location = new Point(5, 201);
            mbconfiglist.Name = "mbconfiglist";
            mbconfiglist.Size = new Size(224, 231);
            mbconfiglist.TabIndex = 115;
            mbconfiglist.TabStop = false;
            mbconfiglist.UseCompatibleStateImageBehavior = false;
            mbconfiglist.View = View.Details;
            //
            // Field
            //
            Field.Text = "Field";
            Field.Width = 120;
            //
            // mbconnect
            //
            mbconnect.Enabled = false;
            mbconnect.Location = new Point(5, 172);
            mbconnect.Name = "mbconnect";
            mbconnect.Size = new Size(224, 23);
            mbconnect.TabIndex = 107;
            mbconnect.Text = "Connect/Update";
            mbconnect.UseVisualStyleBackColor = true;
            mbconnect.Click += mbconnect_Click;
            //
            // toolsToolStripMenuItem
            //
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                debugTerminalToolStripMenuItem, zeroTotalVolumeToolStripMenuItem,
                zeroDigitalInputCountsToolStripMenuItem, clearInjectionErrorsToolStripMenuItem,
                hourlyVolumeLogToolStripMenuItem, calibrationWizardToolStripMenuItem
            });
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new Size(46, 20);
            toolsToolStripMenuItem.Text = "Tools";
            //
            // mbcomBox
            //
            mbcomBox.Controls.Add(cleariplist);
            mbcomBox.Controls.Add(TCPbox);
            mbcomBox.Controls.Add(offlineButton);
            mbcomBox.Controls.Add(mbcomStatus);
            mbcomBox.Controls.Add(mbcloseButton);
            mbcomBox.Controls.Add(mbrefreshButton);
            mbcomBox.Controls.Add(mbcomList);
            mbcomBox.Controls.Add(mbcomSelect);
            mbcomBox.Controls.Add(mbopenButton);
            mbcomBox.Location = new Point(5, 51);
            mbcomBox.Name = "mbcomBox";
            mbcomBox.Size = new Size(224, 115);
            mbcomBox.TabIndex = 106;
            mbcomBox.TabStop = false;
            //
            // cleariplist
            //
            cleariplist.Location = new Point(116, 91);
            cleariplist.Name = "cleariplist";
            cleariplist.Size = new Size(104, 20);
            cleariplist.TabIndex = 47;
            cleariplist.Text = "Clear Saved IPs";
            cleariplist.UseVisualStyleBackColor = true;
            cleariplist.Visible = false;
            //
            // TCPbox
            //
            TCPbox.AutoSize = true;
            TCPbox.Location = new Point(9, 94);
            TCPbox.Name = "TCPbox";
            TCPbox.Size = new Size(104, 17);
            TCPbox.TabIndex = 46;
            TCPbox.Text = "TCP Connection";
            TCPbox.UseVisualStyleBackColor = true;
            TCPbox.Click += TCPbox_CheckStateChanged;
            //
            // offlineButton
            //
            offlineButton.Location = new Point(153, 66);
            offlineButton.Name = "offlineButton";
            offlineButton.Size = new Size(67, 23);
            offlineButton.TabIndex = 4;
            offlineButton.Text = "Offline";
            offlineButton.UseVisualStyleBackColor = true;
            offlineButton.Click += offlineButton_Click;
            //
            // mbcomStatus
            //
            mbcomStatus.Location = new Point(8, 40);
            mbcomStatus.Name = "mbcomStatus";
            mbcomStatus.ReadOnly = true;
            mbcomStatus.Size = new Size(212, 20);
            mbcomStatus.TabIndex = 5;
            mbcomStatus.TabStop = false;
            mbcomStatus.Text = "No COM Port Open";
            mbcomStatus.TextAlign = HorizontalAlignment.Center;
            //
            // mbcloseButton
            //
            mbcloseButton.Enabled = false;
            mbcloseButton.Location = new Point(80, 66);
            mbcloseButton.Name = "mbcloseButton";
            mbcloseButton.Size = new Size(67, 23);
            mbcloseButton.TabIndex = 3;
            mbcloseButton.Text = "Close";
            mbcloseButton.UseVisualStyleBackColor = true;
            mbcloseButton.Click += mbcloseButton_Click;
            //
            // mbrefreshButton
            //
            mbrefreshButton.Location = new Point(168, 11);
            mbrefreshButton.Name = "mbrefreshButton";
            mbrefreshButton.Size = new Size(52, 23);
            mbrefreshButton.TabIndex = 1;
            mbrefreshButton.TabStop = false;
            mbrefreshButton.Text = "Refresh";
            mbrefreshButton.UseVisualStyleBackColor = true;
            mbrefreshButton.Click += mbrefreshButton_Click;
            //
            // mbcomList
            //
            mbcomList.FormattingEnabled = true;
            mbcomList.Location = new Point(70, 13);
            mbcomList.Name = "mbcomList";
            mbcomList.Size = new Size(92, 21);
            mbcomList.TabIndex = 0;
            mbcomList.TabStop = false;
            //
            // mbcomSelect
            //
            mbcomSelect.AutoSize = true;
            mbcomSelect.Location = new Point(5, 16);
            mbcomSelect.Name = "mbcomSelect";
            mbcomSelect.Size = new Size(56, 13);
            mbcomSelect.TabIndex = 1;
            mbcomSelect.Text = "COM Port:";
            //
            // mbopenButton
            //
            mbopenButton.Location = new Point(8, 66);
            mbopenButton.Name = "mbopenButton";
            mbopenButton.Size = new Size(67, 23);
            mbopenButton.TabIndex = 2;
            mbopenButton.Text = "Open";
            mbopenButton.UseVisualStyleBackColor = true;
            mbopenButton.Click += mbopenButton_Click;
            //
            // updateAvailable
            //
            updateAvailable.Alignment = ToolStripItemAlignment.Right;
            updateAvailable.BackColor = Color.LimeGreen;
            updateAvailable.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
            updateAvailable.Name = "updateAvailable";
            updateAvailable.ReadOnly = true;
            updateAvailable.Size = new Size(160, 20);
            updateAvailable.Text = "Firmware Update Available";
            updateAvailable.TextBoxTextAlign = HorizontalAlignment.Center;
            updateAvailable.Visible = false;
            updateAvailable.Click += updateAvailable_Click;
            //
            // bootloaderUpdateAvailable
            //
            bootloaderUpdateAvailable.Alignment = ToolStripItemAlignment.Right;
            bootloaderUpdateAvailable.BackColor = Color.LimeGreen;
            bootloaderUpdateAvailable.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
            bootloaderUpdateAvailable.Name = "bootloaderUpdateAvailable";
            bootloaderUpdateAvailable.ReadOnly = true;
            bootloaderUpdateAvailable.Size = new Size(170, 20);
            bootloaderUpdateAvailable.Text = "Bootloader Update Available";
            bootloaderUpdateAvailable.TextBoxTextAlign = HorizontalAlignment.Center;
            bootloaderUpdateAvailable.Visible = false;
            bootloaderUpdateAvailable.Click += bootloaderUpdateAvailable_Click;
            //
            // radioupdateAvailable
            //
            radioupdateAvailable.Alignment = ToolStripItemAlignment.Right;
            radioupdateAvailable.BackColor = Color.LimeGreen;
            radioupdateAvailable.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
            radioupdateAvailable.Name = "radioupdateAvailable";
            radioupdateAvailable.ReadOnly = true;
            radioupdateAvailable.Size = new Size(140, 20);
            radioupdateAvailable.Text = "Radio Update Available";
            radioupdateAvailable.TextBoxTextAlign = HorizontalAlignment.Center;
            radioupdateAvailable.Visible = false;
            radioupdateAvailable.Click += radioupdateAvailable_Click;
            //
            // radioWarning
            //
            radioWarning.Alignment = ToolStripItemAlignment.Right;
            radioWarning.BackColor = Color.Orange;
            radioWarning.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, (byte) 0);
            radioWarning.Name = "radioWarning";
            radioWarning.ReadOnly = true;
            radioWarning.Size = new Size(150, 20);
            radioWarning.Text = "Warning:Sleeping Radio";
            radioWarning.TextBoxTextAlign = HorizontalAlignment.Center;
            radioWarning.Visible = false;
            radioWarning.Click += radioupdateAvailable_Click;
            //
            // fileToolStripMenuItem
            //
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                saveSettingsToFileToolStripMenuItem, loadSettingsFromFileToolStripMenuItem, exitToolStripMenuItem
            });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(37, 20);
            fileToolStripMenuItem.Text = "File";
            //
            // saveSettingsToFileToolStripMenuItem
            //
            saveSettingsToFileToolStripMenuItem.Name = "saveSettingsToFileToolStripMenuItem";
            saveSettingsToFileToolStripMenuItem.Size = new Size(195, 22);
            saveSettingsToFileToolStripMenuItem.Text = "Save Settings to File";
            saveSettingsToFileToolStripMenuItem.Click += saveSettingsToFileToolStripMenuItem_Click;
            //
            // loadSettingsFromFileToolStripMenuItem
            //
            loadSettingsFromFileToolStripMenuItem.Name = "loadSettingsFromFileToolStripMenuItem";
            loadSettingsFromFileToolStripMenuItem.Size = new Size(195, 22);
            loadSettingsFromFileToolStripMenuItem.Text = "Load Settings from File";
            loadSettingsFromFileToolStripMenuItem.Click += loadSettingsFromFileToolStripMenuItem_Click;
            //
            // exitToolStripMenuItem
            //
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Q;
            exitToolStripMenuItem.Size = new Size(195, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
            //
            // upgradeRadioFirmwareToolStripMenuItem
            //
            upgradeRadioFirmwareToolStripMenuItem.Name = "upgradeRadioFirmwareToolStripMenuItem";
            upgradeRadioFirmwareToolStripMenuItem.Size = new Size(232, 22);
            upgradeRadioFirmwareToolStripMenuItem.Text = "Upgrade Radio Firmware";
            upgradeRadioFirmwareToolStripMenuItem.Click += upgradeRadioFirmwareToolStripMenuItem_Click;
            //
            // status
            //
            status.Alignment = ToolStripItemAlignment.Right;
            status.AutoSize = false;
            status.BackColor = SystemColors.Window;
            status.BorderStyle = BorderStyle.FixedSingle;
            status.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            status.Name = "status";
            status.ReadOnly = true;
            status.Size = new Size(80, 20);
            status.TextBoxTextAlign = HorizontalAlignment.Center;
            status.Click += mbstatuslabel_TextChanged;
            //
            // settingsToolStripMenuItem
            //
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {systemSettingsToolStripMenuItem, cryptoAP});
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new Size(61, 20);
            settingsToolStripMenuItem.Text = "Settings";
            //
            // systemSettingsToolStripMenuItem
            //
            systemSettingsToolStripMenuItem.Enabled = false;
            systemSettingsToolStripMenuItem.Name = "systemSettingsToolStripMenuItem";
            systemSettingsToolStripMenuItem.Size = new Size(251, 22);
            systemSettingsToolStripMenuItem.Text = "System Settings";
            //
            // cryptoAP
            //
            cryptoAP.CheckOnClick = true;
            cryptoAP.Name = "cryptoAP";
            cryptoAP.Size = new Size(251, 22);
            cryptoAP.Text = "Set Encryption Key Unrecoverable";
            cryptoAP.Visible = false;
            cryptoAP.Click += crypto_hidePWField;
            //
            // updatesToolStripMenuItem
            //
            updatesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                upgradeMainboardFirmwareToolStripMenuItem, upgradeRadioFirmwareToolStripMenuItem
            });
            updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            updatesToolStripMenuItem.Size = new Size(62, 20);
            updatesToolStripMenuItem.Text = "Updates";
            //
            // upgradeMainboardFirmwareToolStripMenuItem
            //
            upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            upgradeMainboardFirmwareToolStripMenuItem.Size = new Size(232, 22);
            upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            upgradeMainboardFirmwareToolStripMenuItem.Click += upgradeMainboardFirmwareToolStripMenuItem_Click;
            //
            // menuStrip1
            //
            menuStrip1.ImageScalingSize = new Size(24, 24);
            menuStrip1.Items.AddRange(new ToolStripItem[]
            {
                updateAvailable, bootloaderUpdateAvailable, radioupdateAvailable, radioWarning
            });
            menuStrip1.Location = new Point(0, 24);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(934, 24);
            menuStrip1.TabIndex = 114;
            menuStrip1.Text = "menuStrip1";
            //
            // mbmenustrip
            //
            mbmenustrip.ImageScalingSize = new Size(24, 24);
            mbmenustrip.Items.AddRange(new ToolStripItem[]
            {
                fileToolStripMenuItem, status, settingsToolStripMenuItem, updatesToolStripMenuItem,
                toolsToolStripMenuItem, helpToolStripMenuItem
            });
            mbmenustrip.Location = new Point(0, 0);
            mbmenustrip.Name = "mbmenustrip";
            mbmenustrip.Size = new Size(934, 24);
            mbmenustrip.TabIndex = 113;
            mbmenustrip.Text = "menuStrip1";
            //
            // frmChemInjSP
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(934, 725);
            Controls.Add(calibrationbox);
            Controls.Add(autovolumebox);
            Controls.Add(cicparams_o);
            Controls.Add(reportedvaluesbox);
            Controls.Add(mbstatus);
            Controls.Add(errorBits);
            Controls.Add(cryptoBox);
            Controls.Add(pumpnotcalwarning);
            Controls.Add(calerrorlabel);
            Controls.Add(calerrorBits);
            Controls.Add(errorlabel);
            Controls.Add(clockBox);
            Controls.Add(manualBox);
            Controls.Add(autotrackingbox);
            Controls.Add(mbsettingsbox);
            Controls.Add(mbconfiglist);
            Controls.Add(mbconnect);
            Controls.Add(mbcomBox);
            Controls.Add(menuStrip1);
            Controls.Add(mbmenustrip);
            Name = "frmChemInjSP";
            Text = "ChemInjSP";
            FormClosing += frmMultiIO_FormClosing;
            calibrationbox.ResumeLayout(false);
            calibrationbox.PerformLayout();
            timedbox.ResumeLayout(false);
            timedbox.PerformLayout();
            autovolumebox.ResumeLayout(false);
            autovolumebox.PerformLayout();
            cicparams_o.ResumeLayout(false);
            cicparams_o.PerformLayout();
            reportedvaluesbox.ResumeLayout(false);
            reportedvaluesbox.PerformLayout();
            mbstatus.ResumeLayout(false);
            mbstatus.PerformLayout();
            cryptoBox.ResumeLayout(false);
            cryptoBox.PerformLayout();
            clockBox.ResumeLayout(false);
            clockBox.PerformLayout();
            manualBox.ResumeLayout(false);
            manualBox.PerformLayout();
            autotrackingbox.ResumeLayout(false);
            autotrackingbox.PerformLayout();
            mbsettingsbox.ResumeLayout(false);
            mbsettingsbox.PerformLayout();
            mbcomBox.ResumeLayout(false);
            mbcomBox.PerformLayout();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            mbmenustrip.ResumeLayout(false);
            mbmenustrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
