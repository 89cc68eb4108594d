using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjHydra : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj
    {
        /// <summary>
        /// Required method for Designer support - builds the controls of the form.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewItem listViewItem1 = new ListViewItem(new string[] { "Product/Mode", "Unknown" }, -1);
            ListViewItem listViewItem2 = new ListViewItem(new string[] { "Modbus ID", "Unknown" }, -1);
            ListViewItem listViewItem3 = new ListViewItem(new string[] { "Node Name", "Unknown" }, -1);
            ListViewItem listViewItem4 = new ListViewItem(new string[] { "Radio Connectivity", "Unknown" }, -1);
            ListViewItem listViewItem5 = new ListViewItem(new string[] { "Mainboard Version", "Unknown" }, -1);
            ListViewItem listViewItem6 = new ListViewItem(new string[] { "Radio Version", "Unknown" }, -1);
            ListViewItem listViewItem7 = new ListViewItem(new string[] { "Radio Address", "Unknown" }, -1);
            ListViewItem listViewItem8 = new ListViewItem(new string[] { "Corporate ID", "Unknown" }, -1);
            ListViewItem listViewItem9 = new ListViewItem(new string[] { "Radio Network", "Unknown" }, -1);
            ListViewItem listViewItem10 = new ListViewItem(new string[] { "Radio Network Group", "Unknown" }, -1);
            ListViewItem listViewItem11 = new ListViewItem(new string[] { "Radio Power (dBm)", "Unknown" }, -1);
            ListViewItem listViewItem12 = new ListViewItem(new string[] { "Radio Range", "Unknown" }, -1);
            ListViewItem listViewItem13 = new ListViewItem(new string[] { "Checkin Interval", "Unknown" }, -1);
            ListViewItem listViewItem14 = new ListViewItem(new string[] { "1000", "Operation Mode", "Unknown" }, -1);
            ListViewItem listViewItem15 = new ListViewItem(new string[] { "1001", "Temperature (°C * 10)", "Unknown" }, -1);
            ListViewItem listViewItem16 = new ListViewItem(new string[] { "1002", "Analog Input Current (uA)", "Unknown" }, -1);
            ListViewItem listViewItem17 = new ListViewItem(new string[] { "1003", "Analog Input Voltage (mV)", "Unknown" }, -1);
            ListViewItem listViewItem18 = new ListViewItem(new string[] { "1004-1005", "Analog Input Scaled (in. H2O)", "Unknown" }, -1);
            ListViewItem listViewItem19 = new ListViewItem(new string[] { "1006-1007", "Depth of Fluid (inches)", "Unknown" }, -1);
            ListViewItem listViewItem20 = new ListViewItem(new string[] { "9995", "Supply Voltage (mV)", "Unknown" }, -1);
            ListViewItem listViewItem21 = new ListViewItem(new string[] { "1100", "Pump On Time (sec*10)", "Unknown" }, -1);
            ListViewItem listViewItem22 = new ListViewItem(new string[] { "1101", "Production Rate (bbl/hr)", "Unknown" }, -1);
            ListViewItem listViewItem23 = new ListViewItem(new string[] { "1102", "Dosing Amount (ppm)", "Unknown" }, -1);
            ListViewItem listViewItem24 = new ListViewItem(new string[] { "1103", "Error Status Bits", "Unknown" }, -1);
            ListViewItem listViewItem25 = new ListViewItem(new string[] { "1104", "Auto Pump On Time (sec*10)", "Unknown" }, -1);
            ListViewItem listViewItem26 = new ListViewItem(new string[] { "1105", "Pump On Current (mA)", "Unknown" }, -1);
            ListViewItem listViewItem27 = new ListViewItem(new string[] { "1106-1107", "Dosing Amount (qt/hr)", "Unknown" }, -1);
            ListViewItem listViewItem28 = new ListViewItem(new string[] { "1108-1109", "Pump Constant (qt/hr)", "Unknown" }, -1);
            ListViewItem listViewItem29 = new ListViewItem(new string[] { "1110-1111", "Vol. Pumped this Period (qt)", "Unknown" }, -1);
            ListViewItem listViewItem30 = new ListViewItem(new string[] { "1112-1113", "Vol. Pumped last Period (qt)", "Unknown" }, -1);
            ListViewItem listViewItem31 = new ListViewItem(new string[] { "1114-1115", "Dosing Amount (qt/day)", "Unknown" }, -1);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmChemInjHydra));
            menuStrip1 = new MenuStrip();
            updateAvailable = new ToolStripTextBox();
            radioupdateAvailable = new ToolStripTextBox();
            radioWarning = new ToolStripTextBox();
            engineeringRev = new ToolStripTextBox();
            mbmenustrip = new MenuStrip();
            fileToolStripMenuItem = new ToolStripMenuItem();
            saveSettingsToFileToolStripMenuItem = new ToolStripMenuItem();
            loadSettingsFromFileToolStripMenuItem = new ToolStripMenuItem();
            exitToolStripMenuItem = new ToolStripMenuItem();
            status = new ToolStripTextBox();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            systemSettingsToolStripMenuItem = new ToolStripMenuItem();
            cryptoAP = new ToolStripMenuItem();
            updatesToolStripMenuItem = new ToolStripMenuItem();
            upgradeMainboardFirmwareToolStripMenuItem = new ToolStripMenuItem();
            upgradeRadioFirmwareToolStripMenuItem = new ToolStripMenuItem();
            toolsToolStripMenuItem = new ToolStripMenuItem();
            debugTerminalToolStripMenuItem = new ToolStripMenuItem();
            zeroInjectionVolumesToolStripMenuItem = new ToolStripMenuItem();
            zeroInjection1VolumeToolStripMenuItem = new ToolStripMenuItem();
            zeroInjection2VolumeToolStripMenuItem = new ToolStripMenuItem();
            zeroInjection3VolumeToolStripMenuItem = new ToolStripMenuItem();
            zeroInjection4VolumeToolStripMenuItem = new ToolStripMenuItem();
            zeroInjection5VolumeToolStripMenuItem = new ToolStripMenuItem();
            zeroInjection6VolumeToolStripMenuItem = new ToolStripMenuItem();
            zeroAllInjectionVolumesToolStripMenuItem = new ToolStripMenuItem();
            clearInjectionErrorsToolStripMenuItem = new ToolStripMenuItem();
            clearInjection1ErrorsToolStripMenuItem = new ToolStripMenuItem();
            clearInjection2ErrorsToolStripMenuItem = new ToolStripMenuItem();
            clearInjection3ErrorsToolStripMenuItem = new ToolStripMenuItem();
            clearInjection4ErrorsToolStripMenuItem = new ToolStripMenuItem();
            clearInjection5ErrorsToolStripMenuItem = new ToolStripMenuItem();
            clearInjection6ErrorsToolStripMenuItem = new ToolStripMenuItem();
            clearAllInjectionErrorsToolStripMenuItem = new ToolStripMenuItem();
            gearMeterCalibrationToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            openDeviceManagerToolStripMenuItem = new ToolStripMenuItem();
            fenleTecWebsiteToolStripMenuItem = new ToolStripMenuItem();
            firmwareDownloadToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            helpToolStripMenuItem1 = new ToolStripMenuItem();
            mbconfiglist = new ListView();
            Field = new ColumnHeader();
            Value = new ColumnHeader();
            mbconnect = new Button();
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
            syncClockwithPC = new Button();
            setClock = new Button();
            readClock = new Button();
            clockselect = new DateTimePicker();
            label40 = new Label();
            mbstatus = new StatusStrip();
            mbstatuslabel = new ToolStripStatusLabel();
            colorDialog1 = new ColorDialog();
            reportlist = new ListView();
            reportaddr = new ColumnHeader();
            reportfield = new ColumnHeader();
            reportvalue = new ColumnHeader();
            reportedvaluesbox = new GroupBox();
            controller5 = new RadioButton();
            controller4 = new RadioButton();
            controller3 = new RadioButton();
            controller2 = new RadioButton();
            controller1 = new RadioButton();
            controller0 = new RadioButton();
            injectionlist = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            updateButton = new Button();
            mode = new ComboBox();
            label5 = new Label();
            label16 = new Label();
            cicparams_o = new GroupBox();
            timedbox = new GroupBox();
            timedestimate5 = new Label();
            label51 = new Label();
            setTimed5 = new Button();
            POT5 = new TextBox();
            label52 = new Label();
            timedestimate4 = new Label();
            label46 = new Label();
            setTimed4 = new Button();
            POT4 = new TextBox();
            label49 = new Label();
            label7 = new Label();
            timedestimate3 = new Label();
            label44 = new Label();
            setTimed3 = new Button();
            POT3 = new TextBox();
            label45 = new Label();
            timedestimate2 = new Label();
            label41 = new Label();
            setTimed2 = new Button();
            POT2 = new TextBox();
            label42 = new Label();
            timedestimate1 = new Label();
            label37 = new Label();
            setTimed1 = new Button();
            POT1 = new TextBox();
            label38 = new Label();
            timedestimate0 = new Label();
            label13 = new Label();
            setTimed0 = new Button();
            POT0 = new TextBox();
            autovolumebox = new GroupBox();
            setAutoVol5 = new Button();
            setAutoVol4 = new Button();
            autovolestimate5 = new Label();
            label47 = new Label();
            AUTOVOL5 = new TextBox();
            label48 = new Label();
            autovolestimate4 = new Label();
            label30 = new Label();
            AUTOVOL4 = new TextBox();
            label43 = new Label();
            autovolestimate3 = new Label();
            label34 = new Label();
            setAutoVol3 = new Button();
            AUTOVOL3 = new TextBox();
            label35 = new Label();
            autovolestimate2 = new Label();
            label31 = new Label();
            setAutoVol2 = new Button();
            AUTOVOL2 = new TextBox();
            label32 = new Label();
            autovolestimate1 = new Label();
            label28 = new Label();
            setAutoVol1 = new Button();
            AUTOVOL1 = new TextBox();
            label29 = new Label();
            autovolestimate0 = new Label();
            label4 = new Label();
            setAutoVol0 = new Button();
            AUTOVOL0 = new TextBox();
            label2 = new Label();
            setContrHr = new Button();
            setMode = new Button();
            contractHour = new DateTimePicker();
            autotrackingbox = new GroupBox();
            autotrackestimate5 = new Label();
            label33 = new Label();
            label36 = new Label();
            setAuto5 = new Button();
            label39 = new Label();
            DR5 = new TextBox();
            PR5 = new TextBox();
            autotrackestimate4 = new Label();
            label18 = new Label();
            label22 = new Label();
            setAuto4 = new Button();
            label27 = new Label();
            DR4 = new TextBox();
            PR4 = new TextBox();
            autotrackestimate3 = new Label();
            label23 = new Label();
            label24 = new Label();
            setAuto3 = new Button();
            label26 = new Label();
            DR3 = new TextBox();
            PR3 = new TextBox();
            autotrackestimate2 = new Label();
            label19 = new Label();
            label20 = new Label();
            setAuto2 = new Button();
            label21 = new Label();
            DR2 = new TextBox();
            PR2 = new TextBox();
            autotrackestimate1 = new Label();
            label8 = new Label();
            label15 = new Label();
            setAuto1 = new Button();
            label17 = new Label();
            DR1 = new TextBox();
            PR1 = new TextBox();
            autotrackestimate0 = new Label();
            label12 = new Label();
            label9 = new Label();
            setAuto0 = new Button();
            label10 = new Label();
            DR0 = new TextBox();
            PR0 = new TextBox();
            manualBox = new GroupBox();
            valve6Open = new Button();
            valve6Close = new Button();
            valve6Status = new TextBox();
            lblvalvecontrol6 = new Label();
            valve5Open = new Button();
            valve5Close = new Button();
            valve5Status = new TextBox();
            lblvalvecontrol5 = new Label();
            valve3Open = new Button();
            valve3Close = new Button();
            valve3Status = new TextBox();
            label14 = new Label();
            valve4Open = new Button();
            valve4Close = new Button();
            valve4Status = new TextBox();
            label11 = new Label();
            valve2Open = new Button();
            valve2Close = new Button();
            valve2Status = new TextBox();
            label6 = new Label();
            valve1Open = new Button();
            valve1Close = new Button();
            pumpOff = new Button();
            pumpOn = new Button();
            pumpStatus = new TextBox();
            valve1Status = new TextBox();
            lblvalvecontrol = new Label();
            lblpumpcontrol = new Label();
            clockBox = new GroupBox();
            label25 = new Label();
            errorlabel = new Label();
            errorBits = new Label();
            cryptoBox = new GroupBox();
            cryptoHelp = new Label();
            cryptoKey = new TextBox();
            cryptoSet = new Button();
            cryptoDesc = new Label();
            cryptoOn = new CheckBox();
            btnNumWells = new Button();
            lblNumWells = new Label();
            cbNumWells = new ComboBox();
            menuStrip1.SuspendLayout();
            mbmenustrip.SuspendLayout();
            mbcomBox.SuspendLayout();
            mbsettingsbox.SuspendLayout();
            mbstatus.SuspendLayout();
            reportedvaluesbox.SuspendLayout();
            cicparams_o.SuspendLayout();
            timedbox.SuspendLayout();
            autovolumebox.SuspendLayout();
            autotrackingbox.SuspendLayout();
            manualBox.SuspendLayout();
            clockBox.SuspendLayout();
            cryptoBox.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStrip1
            //
            menuStrip1.Items.AddRange(new ToolStripItem[] { updateAvailable, radioupdateAvailable, radioWarning, engineeringRev });
            menuStrip1.Location = new Point(0, 24);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(919, 24);
            menuStrip1.TabIndex = 48;
            menuStrip1.Text = "menuStrip1";
            //
            // updateAvailable
            //
            updateAvailable.Alignment = ToolStripItemAlignment.Right;
            updateAvailable.BackColor = Color.LimeGreen;
            updateAvailable.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            updateAvailable.Name = "updateAvailable";
            updateAvailable.ReadOnly = true;
            updateAvailable.Size = new Size(160, 20);
            updateAvailable.Text = "Firmware Update Available";
            updateAvailable.TextBoxTextAlign = HorizontalAlignment.Center;
            updateAvailable.Visible = false;
            updateAvailable.Click += new EventHandler(updateAvailable_Click);
            //
            // radioupdateAvailable
            //
            radioupdateAvailable.Alignment = ToolStripItemAlignment.Right;
            radioupdateAvailable.BackColor = Color.LimeGreen;
            radioupdateAvailable.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            radioupdateAvailable.Name = "radioupdateAvailable";
            radioupdateAvailable.ReadOnly = true;
            radioupdateAvailable.Size = new Size(150, 20);
            radioupdateAvailable.Text = "Radio Update Available";
            radioupdateAvailable.TextBoxTextAlign = HorizontalAlignment.Center;
            radioupdateAvailable.Visible = false;
            radioupdateAvailable.Click += new EventHandler(radioupdateAvailable_Click);
            //
            // radioWarning
            //
            radioWarning.Alignment = ToolStripItemAlignment.Right;
            radioWarning.BackColor = Color.Orange;
            radioWarning.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            radioWarning.Name = "radioWarning";
            radioWarning.ReadOnly = true;
            radioWarning.Size = new Size(150, 20);
            radioWarning.Text = "Warning:Sleeping Radio";
            radioWarning.TextBoxTextAlign = HorizontalAlignment.Center;
            radioWarning.Visible = false;
            radioWarning.Click += new EventHandler(radioupdateAvailable_Click);
            //
            // engineeringRev
            //
            engineeringRev.Alignment = ToolStripItemAlignment.Right;
            engineeringRev.BackColor = Color.Red;
            engineeringRev.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            engineeringRev.Name = "engineeringRev";
            engineeringRev.ReadOnly = true;
            engineeringRev.Size = new Size(180, 20);
            engineeringRev.Text = "Engineering Rev";
            engineeringRev.TextBoxTextAlign = HorizontalAlignment.Center;
            engineeringRev.Visible = false;
            //
            // mbmenustrip
            //
            mbmenustrip.Items.AddRange(new ToolStripItem[] { fileToolStripMenuItem, status, settingsToolStripMenuItem, updatesToolStripMenuItem, toolsToolStripMenuItem, helpToolStripMenuItem });
            mbmenustrip.Location = new Point(0, 0);
            mbmenustrip.Name = "mbmenustrip";
            mbmenustrip.Size = new Size(919, 24);
            mbmenustrip.TabIndex = 47;
            mbmenustrip.Text = "menuStrip1";
            //
            // fileToolStripMenuItem
            //
            fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { saveSettingsToFileToolStripMenuItem, loadSettingsFromFileToolStripMenuItem, exitToolStripMenuItem });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new Size(37, 20);
            fileToolStripMenuItem.Text = "File";
            //
            // saveSettingsToFileToolStripMenuItem
            //
            saveSettingsToFileToolStripMenuItem.Name = "saveSettingsToFileToolStripMenuItem";
            saveSettingsToFileToolStripMenuItem.Size = new Size(195, 22);
            saveSettingsToFileToolStripMenuItem.Text = "Save Settings to File";
            saveSettingsToFileToolStripMenuItem.Click += new EventHandler(saveSettingsToFileToolStripMenuItem_Click);
            //
            // loadSettingsFromFileToolStripMenuItem
            //
            loadSettingsFromFileToolStripMenuItem.Name = "loadSettingsFromFileToolStripMenuItem";
            loadSettingsFromFileToolStripMenuItem.Size = new Size(195, 22);
            loadSettingsFromFileToolStripMenuItem.Text = "Load Settings from File";
            loadSettingsFromFileToolStripMenuItem.Click += new EventHandler(loadSettingsFromFileToolStripMenuItem_Click);
            //
            // exitToolStripMenuItem
            //
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.Q;
            exitToolStripMenuItem.Size = new Size(195, 22);
            exitToolStripMenuItem.Text = "Exit";
            exitToolStripMenuItem.Click += new EventHandler(exitToolStripMenuItem_Click);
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
            //
            // settingsToolStripMenuItem
            //
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { systemSettingsToolStripMenuItem, cryptoAP });
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new Size(61, 20);
            settingsToolStripMenuItem.Text = "Settings";
            //
            // systemSettingsToolStripMenuItem
            //
            systemSettingsToolStripMenuItem.Name = "systemSettingsToolStripMenuItem";
            systemSettingsToolStripMenuItem.Size = new Size(251, 22);
            systemSettingsToolStripMenuItem.Text = "System Settings";
            systemSettingsToolStripMenuItem.Click += new EventHandler(systemSettingsToolStripMenuItem_Click);
            //
            // cryptoAP
            //
            cryptoAP.CheckOnClick = true;
            cryptoAP.Name = "cryptoAP";
            cryptoAP.Size = new Size(251, 22);
            cryptoAP.Text = "Set Encryption Key Unrecoverable";
            cryptoAP.Visible = false;
            cryptoAP.Click += new EventHandler(crypto_hidePWField);
            //
            // updatesToolStripMenuItem
            //
            updatesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { upgradeMainboardFirmwareToolStripMenuItem, upgradeRadioFirmwareToolStripMenuItem });
            updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            updatesToolStripMenuItem.Size = new Size(62, 20);
            updatesToolStripMenuItem.Text = "Updates";
            //
            // upgradeMainboardFirmwareToolStripMenuItem
            //
            upgradeMainboardFirmwareToolStripMenuItem.Name = "upgradeMainboardFirmwareToolStripMenuItem";
            upgradeMainboardFirmwareToolStripMenuItem.Size = new Size(232, 22);
            upgradeMainboardFirmwareToolStripMenuItem.Text = "Upgrade Mainboard Firmware";
            upgradeMainboardFirmwareToolStripMenuItem.Click += new EventHandler(upgradeMainboardFirmwareToolStripMenuItem_Click);
            //
            // upgradeRadioFirmwareToolStripMenuItem
            //
            upgradeRadioFirmwareToolStripMenuItem.Name = "upgradeRadioFirmwareToolStripMenuItem";
            upgradeRadioFirmwareToolStripMenuItem.Size = new Size(232, 22);
            upgradeRadioFirmwareToolStripMenuItem.Text = "Upgrade Radio Firmware";
            upgradeRadioFirmwareToolStripMenuItem.Click += new EventHandler(upgradeRadioFirmwareToolStripMenuItem_Click);
            //
            // toolsToolStripMenuItem
            //
            toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { debugTerminalToolStripMenuItem, zeroInjectionVolumesToolStripMenuItem, clearInjectionErrorsToolStripMenuItem, gearMeterCalibrationToolStripMenuItem });
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new Size(46, 20);
            toolsToolStripMenuItem.Text = "Tools";
            //
            // debugTerminalToolStripMenuItem
            //
            debugTerminalToolStripMenuItem.Name = "debugTerminalToolStripMenuItem";
            debugTerminalToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.D;
            debugTerminalToolStripMenuItem.Size = new Size(199, 22);
            debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            debugTerminalToolStripMenuItem.Click += new EventHandler(debugTerminalToolStripMenuItem_Click);
            //
            // zeroInjectionVolumesToolStripMenuItem
            //
            zeroInjectionVolumesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { zeroInjection1VolumeToolStripMenuItem, zeroInjection2VolumeToolStripMenuItem, zeroInjection3VolumeToolStripMenuItem, zeroInjection4VolumeToolStripMenuItem, zeroInjection5VolumeToolStripMenuItem, zeroInjection6VolumeToolStripMenuItem, zeroAllInjectionVolumesToolStripMenuItem });
            zeroInjectionVolumesToolStripMenuItem.Name = "zeroInjectionVolumesToolStripMenuItem";
            zeroInjectionVolumesToolStripMenuItem.Size = new Size(199, 22);
            zeroInjectionVolumesToolStripMenuItem.Text = "Zero Injection Volumes";
            //
            // zeroInjection1VolumeToolStripMenuItem
            //
            zeroInjection1VolumeToolStripMenuItem.Name = "zeroInjection1VolumeToolStripMenuItem";
            zeroInjection1VolumeToolStripMenuItem.Size = new Size(212, 22);
            zeroInjection1VolumeToolStripMenuItem.Text = "Zero Injection 1 Volume";
            zeroInjection1VolumeToolStripMenuItem.Click += new EventHandler(zeroInjectionVolumeToolStripMenuItem_Click);
            //
            // zeroInjection2VolumeToolStripMenuItem
            //
            zeroInjection2VolumeToolStripMenuItem.Name = "zeroInjection2VolumeToolStripMenuItem";
            zeroInjection2VolumeToolStripMenuItem.Size = new Size(212, 22);
            zeroInjection2VolumeToolStripMenuItem.Text = "Zero Injection 2 Volume";
            zeroInjection2VolumeToolStripMenuItem.Click += new EventHandler(zeroInjectionVolumeToolStripMenuItem_Click);
            //
            // zeroInjection3VolumeToolStripMenuItem
            //
            zeroInjection3VolumeToolStripMenuItem.Name = "zeroInjection3VolumeToolStripMenuItem";
            zeroInjection3VolumeToolStripMenuItem.Size = new Size(212, 22);
            zeroInjection3VolumeToolStripMenuItem.Text = "Zero Injection 3 Volume";
            zeroInjection3VolumeToolStripMenuItem.Click += new EventHandler(zeroInjectionVolumeToolStripMenuItem_Click);
            //
            // zeroInjection4VolumeToolStripMenuItem
            //
            zeroInjection4VolumeToolStripMenuItem.Name = "zeroInjection4VolumeToolStripMenuItem";
            zeroInjection4VolumeToolStripMenuItem.Size = new Size(212, 22);
            zeroInjection4VolumeToolStripMenuItem.Text = "Zero Injection 4 Volume";
            zeroInjection4VolumeToolStripMenuItem.Click += new EventHandler(zeroInjectionVolumeToolStripMenuItem_Click);
            //
            // zeroInjection5VolumeToolStripMenuItem
            //
            zeroInjection5VolumeToolStripMenuItem.Name = "zeroInjection5VolumeToolStripMenuItem";
            zeroInjection5VolumeToolStripMenuItem.Size = new Size(212, 22);
            zeroInjection5VolumeToolStripMenuItem.Text = "Zero Injection 5 Volume";
            zeroInjection5VolumeToolStripMenuItem.Click += new EventHandler(zeroInjectionVolumeToolStripMenuItem_Click);
            //
            // zeroInjection6VolumeToolStripMenuItem
            //
            zeroInjection6VolumeToolStripMenuItem.Name = "zeroInjection6VolumeToolStripMenuItem";
            zeroInjection6VolumeToolStripMenuItem.Size = new Size(212, 22);
            zeroInjection6VolumeToolStripMenuItem.Text = "Zero Injection 6 Volume";
            zeroInjection6VolumeToolStripMenuItem.Click += new EventHandler(zeroInjectionVolumeToolStripMenuItem_Click);
            //
            // zeroAllInjectionVolumesToolStripMenuItem
            //
            zeroAllInjectionVolumesToolStripMenuItem.Name = "zeroAllInjectionVolumesToolStripMenuItem";
            zeroAllInjectionVolumesToolStripMenuItem.Size = new Size(212, 22);
            zeroAllInjectionVolumesToolStripMenuItem.Text = "Zero All Injection Volumes";
            zeroAllInjectionVolumesToolStripMenuItem.Click += new EventHandler(zeroAllInjectionVolumesToolStripMenuItem_Click);
            //
            // clearInjectionErrorsToolStripMenuItem
            //
            clearInjectionErrorsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { clearInjection1ErrorsToolStripMenuItem, clearInjection2ErrorsToolStripMenuItem, clearInjection3ErrorsToolStripMenuItem, clearInjection4ErrorsToolStripMenuItem, clearInjection5ErrorsToolStripMenuItem, clearInjection6ErrorsToolStripMenuItem, clearAllInjectionErrorsToolStripMenuItem });
            clearInjectionErrorsToolStripMenuItem.Name = "clearInjectionErrorsToolStripMenuItem";
            clearInjectionErrorsToolStripMenuItem.Size = new Size(199, 22);
            clearInjectionErrorsToolStripMenuItem.Text = "Clear Injection Errors";
            //
            // clearInjection1ErrorsToolStripMenuItem
            //
            clearInjection1ErrorsToolStripMenuItem.Name = "clearInjection1ErrorsToolStripMenuItem";
            clearInjection1ErrorsToolStripMenuItem.Size = new Size(200, 22);
            clearInjection1ErrorsToolStripMenuItem.Text = "Clear Injection 1 Errors";
            clearInjection1ErrorsToolStripMenuItem.Click += new EventHandler(clearInjectionErrorsToolStripMenuItem_Click);
            //
            // clearInjection2ErrorsToolStripMenuItem
            //
            clearInjection2ErrorsToolStripMenuItem.Name = "clearInjection2ErrorsToolStripMenuItem";
            clearInjection2ErrorsToolStripMenuItem.Size = new Size(200, 22);
            clearInjection2ErrorsToolStripMenuItem.Text = "Clear Injection 2 Errors";
            clearInjection2ErrorsToolStripMenuItem.Click += new EventHandler(clearInjectionErrorsToolStripMenuItem_Click);
            //
            // clearInjection3ErrorsToolStripMenuItem
            //
            clearInjection3ErrorsToolStripMenuItem.Name = "clearInjection3ErrorsToolStripMenuItem";
            clearInjection3ErrorsToolStripMenuItem.Size = new Size(200, 22);
            clearInjection3ErrorsToolStripMenuItem.Text = "Clear Injection 3 Errors";
            clearInjection3ErrorsToolStripMenuItem.Click += new EventHandler(clearInjectionErrorsToolStripMenuItem_Click);
            //
            // clearInjection4ErrorsToolStripMenuItem
            //
            clearInjection4ErrorsToolStripMenuItem.Name = "clearInjection4ErrorsToolStripMenuItem";
            clearInjection4ErrorsToolStripMenuItem.Size = new Size(200, 22);
            clearInjection4ErrorsToolStripMenuItem.Text = "Clear Injection 4 Errors";
            clearInjection4ErrorsToolStripMenuItem.Click += new EventHandler(clearInjectionErrorsToolStripMenuItem_Click);
            //
            // clearInjection5ErrorsToolStripMenuItem
            //
            clearInjection5ErrorsToolStripMenuItem.Name = "clearInjection5ErrorsToolStripMenuItem";
            clearInjection5ErrorsToolStripMenuItem.Size = new Size(200, 22);
            clearInjection5ErrorsToolStripMenuItem.Text = "Clear Injection 5 Errors";
            clearInjection5ErrorsToolStripMenuItem.Click += new EventHandler(clearInjectionErrorsToolStripMenuItem_Click);
            //
            // clearInjection6ErrorsToolStripMenuItem
            //
            clearInjection6ErrorsToolStripMenuItem.Name = "clearInjection6ErrorsToolStripMenuItem";
            clearInjection6ErrorsToolStripMenuItem.Size = new Size(200, 22);
            clearInjection6ErrorsToolStripMenuItem.Text = "Clear Injection 6 Errors";
            clearInjection6ErrorsToolStripMenuItem.Click += new EventHandler(clearInjectionErrorsToolStripMenuItem_Click);
            //
            // clearAllInjectionErrorsToolStripMenuItem
            //
            clearAllInjectionErrorsToolStripMenuItem.Name = "clearAllInjectionErrorsToolStripMenuItem";
            clearAllInjectionErrorsToolStripMenuItem.Size = new Size(200, 22);
            clearAllInjectionErrorsToolStripMenuItem.Text = "Clear All Injection Errors";
            clearAllInjectionErrorsToolStripMenuItem.Click += new EventHandler(clearAllInjectionErrorsToolStripMenuItem_Click);
            //
            // gearMeterCalibrationToolStripMenuItem
            //
            gearMeterCalibrationToolStripMenuItem.Enabled = false;
            gearMeterCalibrationToolStripMenuItem.Name = "gearMeterCalibrationToolStripMenuItem";
            gearMeterCalibrationToolStripMenuItem.Size = new Size(199, 22);
            gearMeterCalibrationToolStripMenuItem.Text = "Gear Meter Calibration";
            gearMeterCalibrationToolStripMenuItem.Click += new EventHandler(gearMeterCalibrationToolStripMenuItem_Click);
            //
            // helpToolStripMenuItem
            //
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { openDeviceManagerToolStripMenuItem, fenleTecWebsiteToolStripMenuItem, toolStripSeparator1, helpToolStripMenuItem1 });
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(44, 20);
            helpToolStripMenuItem.Text = "Help";
            //
            // openDeviceManagerToolStripMenuItem
            //
            openDeviceManagerToolStripMenuItem.Name = "openDeviceManagerToolStripMenuItem";
            openDeviceManagerToolStripMenuItem.Size = new Size(191, 22);
            openDeviceManagerToolStripMenuItem.Text = "Open Device Manager";
            openDeviceManagerToolStripMenuItem.Click += new EventHandler(openDeviceManagerToolStripMenuItem_Click);
            //
            // fenleTecWebsiteToolStripMenuItem
            //
            fenleTecWebsiteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { firmwareDownloadToolStripMenuItem });
            fenleTecWebsiteToolStripMenuItem.Name = "fenleTecWebsiteToolStripMenuItem";
            fenleTecWebsiteToolStripMenuItem.Size = new Size(191, 22);
            fenleTecWebsiteToolStripMenuItem.Text = "FenleTec Website";
            fenleTecWebsiteToolStripMenuItem.Click += new EventHandler(fenleTecWebsiteToolStripMenuItem_Click);
            //
            // firmwareDownloadToolStripMenuItem
            //
            firmwareDownloadToolStripMenuItem.Name = "firmwareDownloadToolStripMenuItem";
            firmwareDownloadToolStripMenuItem.Size = new Size(159, 22);
            firmwareDownloadToolStripMenuItem.Text = "Customer Login";
            firmwareDownloadToolStripMenuItem.Click += new EventHandler(firmwareDownloadToolStripMenuItem_Click);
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
            helpToolStripMenuItem1.Click += new EventHandler(helpToolStripMenuItem1_Click);
            //
            // mbconfiglist
            //
            mbconfiglist.Columns.AddRange(new ColumnHeader[] { Field, Value });
            mbconfiglist.GridLines = true;
            mbconfiglist.HeaderStyle = ColumnHeaderStyle.None;
            mbconfiglist.HideSelection = false;
            listViewItem1.Tag = "";
            listViewItem5.Tag = "";
            mbconfiglist.Items.AddRange(new ListViewItem[] {
                listViewItem1, listViewItem2, listViewItem3, listViewItem4, listViewItem5, listViewItem6, listViewItem7,
                listViewItem8, listViewItem9, listViewItem10, listViewItem11, listViewItem12, listViewItem13 });
            mbconfiglist.Location = new Point(12, 201);
            mbconfiglist.Name = "mbconfiglist";
            mbconfiglist.Size = new Size(224, 231);
            mbconfiglist.TabIndex = 51;
            mbconfiglist.TabStop = false;
            mbconfiglist.UseCompatibleStateImageBehavior = false;
            mbconfiglist.View = View.Details;
            //
            // Field
            //
            Field.Text = "Field";
            Field.Width = 120;
            //
            // Value
            //
            Value.Text = "Value";
            Value.Width = 100;
            //
            // mbconnect
            //
            mbconnect.Enabled = false;
            mbconnect.Location = new Point(12, 172);
            mbconnect.Name = "mbconnect";
            mbconnect.Size = new Size(224, 23);
            mbconnect.TabIndex = 0;
            mbconnect.Text = "Connect/Update";
            mbconnect.UseVisualStyleBackColor = true;
            mbconnect.Click += new EventHandler(mbconnect_Click);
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
            mbcomBox.Location = new Point(12, 51);
            mbcomBox.Name = "mbcomBox";
            mbcomBox.Size = new Size(224, 115);
            mbcomBox.TabIndex = 0;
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
            TCPbox.CheckStateChanged += new EventHandler(TCPbox_CheckStateChanged);
            //
            // offlineButton
            //
            offlineButton.Location = new Point(153, 66);
            offlineButton.Name = "offlineButton";
            offlineButton.Size = new Size(67, 23);
            offlineButton.TabIndex = 4;
            offlineButton.Text = "Offline";
            offlineButton.UseVisualStyleBackColor = true;
            offlineButton.Click += new EventHandler(offlineButton_Click);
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
            mbcloseButton.Click += new EventHandler(mbcloseButton_Click);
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
            mbrefreshButton.Click += new EventHandler(mbrefreshButton_Click);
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
            mbopenButton.Click += new EventHandler(mbopenButton_Click);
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
            mbsettingsbox.Location = new Point(8, 438);
            mbsettingsbox.Name = "mbsettingsbox";
            mbsettingsbox.Size = new Size(228, 233);
            mbsettingsbox.TabIndex = 2;
            mbsettingsbox.TabStop = false;
            mbsettingsbox.Text = "Settings";
            //
            // setuart
            //
            setuart.Location = new Point(181, 201);
            setuart.Name = "setuart";
            setuart.Size = new Size(41, 20);
            setuart.TabIndex = 15;
            setuart.Text = "Set";
            setuart.UseVisualStyleBackColor = true;
            setuart.Click += new EventHandler(setuart_Click);
            //
            // setbaud
            //
            setbaud.Location = new Point(181, 174);
            setbaud.Name = "setbaud";
            setbaud.Size = new Size(41, 20);
            setbaud.TabIndex = 13;
            setbaud.Text = "Set";
            setbaud.UseVisualStyleBackColor = true;
            setbaud.Click += new EventHandler(setbaud_Click);
            //
            // uartbox
            //
            uartbox.DropDownStyle = ComboBoxStyle.DropDownList;
            uartbox.FormattingEnabled = true;
            uartbox.ItemHeight = 13;
            uartbox.Items.AddRange(new object[] { "8N1", "8E1", "8O1", "8N2", "8E2", "8O2" });
            uartbox.Location = new Point(109, 201);
            uartbox.MaxDropDownItems = 12;
            uartbox.Name = "uartbox";
            uartbox.Size = new Size(66, 21);
            uartbox.TabIndex = 14;
            //
            // lblmbuart
            //
            lblmbuart.AutoSize = true;
            lblmbuart.Location = new Point(6, 205);
            lblmbuart.Name = "lblmbuart";
            lblmbuart.Size = new Size(103, 13);
            lblmbuart.TabIndex = 65;
            lblmbuart.Text = "RS485 UART Mode";
            //
            // lblmbbaud
            //
            lblmbbaud.AutoSize = true;
            lblmbbaud.Location = new Point(6, 178);
            lblmbbaud.Name = "lblmbbaud";
            lblmbbaud.Size = new Size(94, 13);
            lblmbbaud.TabIndex = 64;
            lblmbbaud.Text = "RS485 Baud Rate";
            //
            // baudbox
            //
            baudbox.DropDownStyle = ComboBoxStyle.DropDownList;
            baudbox.FormattingEnabled = true;
            baudbox.Items.AddRange(new object[] { "1200", "2400", "4800", "9600", "19200", "38400", "57600" });
            baudbox.Location = new Point(109, 174);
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
            setradiorange.Click += new EventHandler(setradiorange_Click);
            //
            // radiorangebox
            //
            radiorangebox.DropDownStyle = ComboBoxStyle.DropDownList;
            radiorangebox.FormattingEnabled = true;
            radiorangebox.ItemHeight = 13;
            radiorangebox.Items.AddRange(new object[] { "Long Range", "Short Range" });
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
            setmodbus.Location = new Point(181, 147);
            setmodbus.Name = "setmodbus";
            setmodbus.Size = new Size(41, 20);
            setmodbus.TabIndex = 11;
            setmodbus.Text = "Set";
            setmodbus.UseVisualStyleBackColor = true;
            setmodbus.Click += new EventHandler(setmodbusid_Click);
            //
            // modbusidbox
            //
            modbusidbox.Location = new Point(109, 147);
            modbusidbox.MaxLength = 10;
            modbusidbox.Name = "modbusidbox";
            modbusidbox.Size = new Size(66, 20);
            modbusidbox.TabIndex = 10;
            //
            // lblmodbusid
            //
            lblmodbusid.AutoSize = true;
            lblmodbusid.Location = new Point(6, 151);
            lblmodbusid.Name = "lblmodbusid";
            lblmodbusid.Size = new Size(59, 13);
            lblmodbusid.TabIndex = 45;
            lblmodbusid.Text = "Modbus ID";
            //
            // setnodename
            //
            setnodename.Location = new Point(181, 120);
            setnodename.Name = "setnodename";
            setnodename.Size = new Size(41, 20);
            setnodename.TabIndex = 9;
            setnodename.Text = "Set";
            setnodename.UseVisualStyleBackColor = true;
            setnodename.Click += new EventHandler(setnodename_Click);
            //
            // nodenamebox
            //
            nodenamebox.Location = new Point(68, 120);
            nodenamebox.MaxLength = 10;
            nodenamebox.Name = "nodenamebox";
            nodenamebox.Size = new Size(107, 20);
            nodenamebox.TabIndex = 8;
            nodenamebox.TextChanged += new EventHandler(stationid_TextChanged);
            nodenamebox.KeyDown += new KeyEventHandler(nodenamebox_KeyDown);
            //
            // lblnodename
            //
            lblnodename.AutoSize = true;
            lblnodename.Location = new Point(6, 124);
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
            radiogroupbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            radiogroupbox.Location = new Point(119, 66);
            radiogroupbox.MaxDropDownItems = 12;
            radiogroupbox.Name = "radiogroupbox";
            radiogroupbox.Size = new Size(56, 21);
            radiogroupbox.TabIndex = 4;
            //
            // setcheckininterval
            //
            setcheckininterval.Location = new Point(181, 93);
            setcheckininterval.Name = "setcheckininterval";
            setcheckininterval.Size = new Size(41, 20);
            setcheckininterval.TabIndex = 7;
            setcheckininterval.Text = "Set";
            setcheckininterval.UseVisualStyleBackColor = true;
            setcheckininterval.Click += new EventHandler(setcheckin_Click);
            //
            // checkinbox
            //
            checkinbox.FormattingEnabled = true;
            checkinbox.ItemHeight = 13;
            checkinbox.Items.AddRange(new object[] { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" });
            checkinbox.Location = new Point(96, 93);
            checkinbox.MaxDropDownItems = 12;
            checkinbox.Name = "checkinbox";
            checkinbox.Size = new Size(79, 21);
            checkinbox.TabIndex = 6;
            //
            // lblcheckin
            //
            lblcheckin.AutoSize = true;
            lblcheckin.Location = new Point(6, 97);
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
            radionetworkbox.Items.AddRange(new object[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            radionetworkbox.Location = new Point(119, 39);
            radionetworkbox.Name = "radionetworkbox";
            radionetworkbox.Size = new Size(56, 21);
            radionetworkbox.TabIndex = 2;
            //
            // setradionetwork
            //
            setradionetwork.Location = new Point(181, 39);
            setradionetwork.Name = "setradionetwork";
            setradionetwork.Size = new Size(41, 20);
            setradionetwork.TabIndex = 3;
            setradionetwork.Text = "Set";
            setradionetwork.UseVisualStyleBackColor = true;
            setradionetwork.Click += new EventHandler(setradionetwork_Click);
            //
            // lblradionetwork
            //
            lblradionetwork.AutoSize = true;
            lblradionetwork.Location = new Point(6, 43);
            lblradionetwork.Name = "lblradionetwork";
            lblradionetwork.Size = new Size(78, 13);
            lblradionetwork.TabIndex = 20;
            lblradionetwork.Text = "Radio Network";
            //
            // setradiogroup
            //
            setradiogroup.Location = new Point(181, 66);
            setradiogroup.Name = "setradiogroup";
            setradiogroup.Size = new Size(41, 20);
            setradiogroup.TabIndex = 5;
            setradiogroup.Text = "Set";
            setradiogroup.UseVisualStyleBackColor = true;
            setradiogroup.Click += new EventHandler(setradiogroup_Click);
            //
            // lblradiogroup
            //
            lblradiogroup.AutoSize = true;
            lblradiogroup.Location = new Point(6, 70);
            lblradiogroup.Name = "lblradiogroup";
            lblradiogroup.Size = new Size(110, 13);
            lblradiogroup.TabIndex = 0;
            lblradiogroup.Text = "Radio Network Group";
            //
            // syncClockwithPC
            //
            syncClockwithPC.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            syncClockwithPC.Location = new Point(186, 42);
            syncClockwithPC.Name = "syncClockwithPC";
            syncClockwithPC.Size = new Size(65, 23);
            syncClockwithPC.TabIndex = 2;
            syncClockwithPC.Text = "Set to PC";
            syncClockwithPC.UseVisualStyleBackColor = true;
            syncClockwithPC.Click += new EventHandler(syncClockwithPC_Click);
            //
            // setClock
            //
            setClock.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setClock.Location = new Point(255, 42);
            setClock.Name = "setClock";
            setClock.Size = new Size(65, 23);
            setClock.TabIndex = 3;
            setClock.Text = "Set";
            setClock.UseVisualStyleBackColor = true;
            setClock.Click += new EventHandler(setClock_Click);
            //
            // readClock
            //
            readClock.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            readClock.Location = new Point(117, 42);
            readClock.Name = "readClock";
            readClock.Size = new Size(65, 23);
            readClock.TabIndex = 1;
            readClock.Text = "Read";
            readClock.UseVisualStyleBackColor = true;
            readClock.Click += new EventHandler(readClock_Click);
            //
            // clockselect
            //
            clockselect.CustomFormat = "ddd, d  MMM  yyyy   HH:mm:ss";
            clockselect.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            clockselect.Format = DateTimePickerFormat.Custom;
            clockselect.Location = new Point(117, 19);
            clockselect.Name = "clockselect";
            clockselect.ShowUpDown = true;
            clockselect.Size = new Size(203, 20);
            clockselect.TabIndex = 0;
            clockselect.Value = new DateTime(2014, 1, 1, 0, 0, 0, 0);
            //
            // label40
            //
            label40.AutoSize = true;
            label40.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label40.Location = new Point(0, 22);
            label40.Name = "label40";
            label40.Size = new Size(114, 13);
            label40.TabIndex = 52;
            label40.Text = "Current Date and Time";
            //
            // mbstatus
            //
            mbstatus.Items.AddRange(new ToolStripItem[] { mbstatuslabel });
            mbstatus.Location = new Point(0, 784);
            mbstatus.Name = "mbstatus";
            mbstatus.Size = new Size(919, 22);
            mbstatus.TabIndex = 53;
            mbstatus.Text = "statusStrip1";
            //
            // mbstatuslabel
            //
            mbstatuslabel.Name = "mbstatuslabel";
            mbstatuslabel.Size = new Size(88, 17);
            mbstatuslabel.Text = "Not Connected";
            mbstatuslabel.TextChanged += new EventHandler(mbstatuslabel_TextChanged);
            //
            // reportlist
            //
            reportlist.Columns.AddRange(new ColumnHeader[] { reportaddr, reportfield, reportvalue });
            reportlist.GridLines = true;
            reportlist.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            reportlist.HideSelection = false;
            reportlist.Items.AddRange(new ListViewItem[] {
                listViewItem14, listViewItem15, listViewItem16, listViewItem17, listViewItem18, listViewItem19, listViewItem20 });
            reportlist.Location = new Point(6, 13);
            reportlist.Name = "reportlist";
            reportlist.Size = new Size(325, 151);
            reportlist.TabIndex = 18;
            reportlist.TabStop = false;
            reportlist.UseCompatibleStateImageBehavior = false;
            reportlist.View = View.Details;
            //
            // reportaddr
            //
            reportaddr.Text = "Address";
            reportaddr.Width = 65;
            //
            // reportfield
            //
            reportfield.Text = "Description";
            reportfield.Width = 160;
            //
            // reportvalue
            //
            reportvalue.Text = "Value";
            reportvalue.Width = 96;
            //
            // reportedvaluesbox
            //
            reportedvaluesbox.Controls.Add(controller5);
            reportedvaluesbox.Controls.Add(controller4);
            reportedvaluesbox.Controls.Add(controller3);
            reportedvaluesbox.Controls.Add(controller2);
            reportedvaluesbox.Controls.Add(controller1);
            reportedvaluesbox.Controls.Add(controller0);
            reportedvaluesbox.Controls.Add(injectionlist);
            reportedvaluesbox.Controls.Add(updateButton);
            reportedvaluesbox.Controls.Add(reportlist);
            reportedvaluesbox.Location = new Point(242, 51);
            reportedvaluesbox.Name = "reportedvaluesbox";
            reportedvaluesbox.Size = new Size(337, 427);
            reportedvaluesbox.TabIndex = 3;
            reportedvaluesbox.TabStop = false;
            reportedvaluesbox.Text = "Reported Controller Registers";
            //
            // controller5
            //
            controller5.AutoSize = true;
            controller5.Enabled = false;
            controller5.Location = new Point(280, 170);
            controller5.Name = "controller5";
            controller5.Size = new Size(45, 17);
            controller5.TabIndex = 104;
            controller5.Text = "Inj 6";
            controller5.UseVisualStyleBackColor = true;
            controller5.Visible = false;
            controller5.CheckedChanged += new EventHandler(controller_CheckedChanged);
            //
            // controller4
            //
            controller4.AutoSize = true;
            controller4.Enabled = false;
            controller4.Location = new Point(226, 170);
            controller4.Name = "controller4";
            controller4.Size = new Size(45, 17);
            controller4.TabIndex = 103;
            controller4.Text = "Inj 5";
            controller4.UseVisualStyleBackColor = true;
            controller4.Visible = false;
            controller4.CheckedChanged += new EventHandler(controller_CheckedChanged);
            //
            // controller3
            //
            controller3.AutoSize = true;
            controller3.Location = new Point(172, 170);
            controller3.Name = "controller3";
            controller3.Size = new Size(45, 17);
            controller3.TabIndex = 102;
            controller3.Text = "Inj 4";
            controller3.UseVisualStyleBackColor = true;
            controller3.CheckedChanged += new EventHandler(controller_CheckedChanged);
            //
            // controller2
            //
            controller2.AutoSize = true;
            controller2.Location = new Point(118, 170);
            controller2.Name = "controller2";
            controller2.Size = new Size(45, 17);
            controller2.TabIndex = 101;
            controller2.Text = "Inj 3";
            controller2.UseVisualStyleBackColor = true;
            controller2.CheckedChanged += new EventHandler(controller_CheckedChanged);
            //
            // controller1
            //
            controller1.AutoSize = true;
            controller1.Location = new Point(64, 170);
            controller1.Name = "controller1";
            controller1.Size = new Size(45, 17);
            controller1.TabIndex = 100;
            controller1.Text = "Inj 2";
            controller1.UseVisualStyleBackColor = true;
            controller1.CheckedChanged += new EventHandler(controller_CheckedChanged);
            //
            // controller0
            //
            controller0.AutoSize = true;
            controller0.Checked = true;
            controller0.Location = new Point(10, 170);
            controller0.Name = "controller0";
            controller0.Size = new Size(45, 17);
            controller0.TabIndex = 99;
            controller0.TabStop = true;
            controller0.Text = "Inj 1";
            controller0.UseVisualStyleBackColor = true;
            controller0.CheckedChanged += new EventHandler(controller_CheckedChanged);
            //
            // injectionlist
            //
            injectionlist.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
            injectionlist.GridLines = true;
            injectionlist.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            injectionlist.HideSelection = false;
            injectionlist.Items.AddRange(new ListViewItem[] {
                listViewItem21, listViewItem22, listViewItem23, listViewItem24, listViewItem25, listViewItem26,
                listViewItem27, listViewItem28, listViewItem29, listViewItem30, listViewItem31 });
            injectionlist.Location = new Point(6, 190);
            injectionlist.Name = "injectionlist";
            injectionlist.Size = new Size(325, 202);
            injectionlist.TabIndex = 98;
            injectionlist.TabStop = false;
            injectionlist.UseCompatibleStateImageBehavior = false;
            injectionlist.View = View.Details;
            //
            // columnHeader1
            //
            columnHeader1.Text = "Address";
            columnHeader1.Width = 65;
            //
            // columnHeader2
            //
            columnHeader2.Text = "Description";
            columnHeader2.Width = 160;
            //
            // columnHeader3
            //
            columnHeader3.Text = "Value";
            columnHeader3.Width = 96;
            //
            // updateButton
            //
            updateButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            updateButton.Location = new Point(6, 398);
            updateButton.Name = "updateButton";
            updateButton.Size = new Size(325, 23);
            updateButton.TabIndex = 2;
            updateButton.Text = "Update Reported Controller Values";
            updateButton.UseVisualStyleBackColor = true;
            updateButton.Click += new EventHandler(updateButton_Click);
            //
            // mode
            //
            mode.DropDownStyle = ComboBoxStyle.DropDownList;
            mode.FormattingEnabled = true;
            mode.ItemHeight = 13;
            mode.Items.AddRange(new object[] { "DISABLED", "MANUAL", "TIMED", "AUTO TRACKING", "AUTO VOLUME" });
            mode.Location = new Point(95, 15);
            mode.Name = "mode";
            mode.Size = new Size(145, 21);
            mode.TabIndex = 0;
            mode.SelectedIndexChanged += new EventHandler(mode_o_SelectedIndexChanged);
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new Point(6, 18);
            label5.Name = "label5";
            label5.Size = new Size(83, 13);
            label5.TabIndex = 57;
            label5.Text = "Operation Mode";
            //
            // label16
            //
            label16.AutoSize = true;
            label16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label16.Location = new Point(6, 40);
            label16.Name = "label16";
            label16.Size = new Size(113, 13);
            label16.TabIndex = 68;
            label16.Text = "Contract Hour (hh:mm)";
            //
            // cicparams_o
            //
            cicparams_o.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            cicparams_o.Controls.Add(timedbox);
            cicparams_o.Controls.Add(autovolumebox);
            cicparams_o.Controls.Add(setContrHr);
            cicparams_o.Controls.Add(setMode);
            cicparams_o.Controls.Add(contractHour);
            cicparams_o.Controls.Add(label5);
            cicparams_o.Controls.Add(mode);
            cicparams_o.Controls.Add(label16);
            cicparams_o.Controls.Add(autotrackingbox);
            cicparams_o.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cicparams_o.Location = new Point(585, 51);
            cicparams_o.Name = "cicparams_o";
            cicparams_o.Size = new Size(325, 502);
            cicparams_o.TabIndex = 1;
            cicparams_o.TabStop = false;
            cicparams_o.Text = "Controller 1 Parameters";
            //
            // timedbox
            //
            timedbox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            timedbox.Controls.Add(timedestimate5);
            timedbox.Controls.Add(label51);
            timedbox.Controls.Add(setTimed5);
            timedbox.Controls.Add(POT5);
            timedbox.Controls.Add(label52);
            timedbox.Controls.Add(timedestimate4);
            timedbox.Controls.Add(label46);
            timedbox.Controls.Add(setTimed4);
            timedbox.Controls.Add(POT4);
            timedbox.Controls.Add(label49);
            timedbox.Controls.Add(label7);
            timedbox.Controls.Add(timedestimate3);
            timedbox.Controls.Add(label44);
            timedbox.Controls.Add(setTimed3);
            timedbox.Controls.Add(POT3);
            timedbox.Controls.Add(label45);
            timedbox.Controls.Add(timedestimate2);
            timedbox.Controls.Add(label41);
            timedbox.Controls.Add(setTimed2);
            timedbox.Controls.Add(POT2);
            timedbox.Controls.Add(label42);
            timedbox.Controls.Add(timedestimate1);
            timedbox.Controls.Add(label37);
            timedbox.Controls.Add(setTimed1);
            timedbox.Controls.Add(POT1);
            timedbox.Controls.Add(label38);
            timedbox.Controls.Add(timedestimate0);
            timedbox.Controls.Add(label13);
            timedbox.Controls.Add(setTimed0);
            timedbox.Controls.Add(POT0);
            timedbox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            timedbox.Location = new Point(0, 64);
            timedbox.Name = "timedbox";
            timedbox.Size = new Size(325, 431);
            timedbox.TabIndex = 102;
            timedbox.TabStop = false;
            timedbox.Text = "TIMED Mode";
            timedbox.Visible = false;
            //
            // timedestimate5
            //
            timedestimate5.AutoSize = true;
            timedestimate5.Enabled = false;
            timedestimate5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            timedestimate5.Location = new Point(152, 390);
            timedestimate5.Name = "timedestimate5";
            timedestimate5.Size = new Size(53, 13);
            timedestimate5.TabIndex = 125;
            timedestimate5.Text = "Unknown";
            timedestimate5.Visible = false;
            //
            // label51
            //
            label51.AutoSize = true;
            label51.Enabled = false;
            label51.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label51.Location = new Point(8, 390);
            label51.Name = "label51";
            label51.Size = new Size(147, 13);
            label51.TabIndex = 124;
            label51.Text = "6: Estimated Daily Volume (qt)";
            label51.Visible = false;
            //
            // setTimed5
            //
            setTimed5.Enabled = false;
            setTimed5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setTimed5.Location = new Point(247, 363);
            setTimed5.Name = "setTimed5";
            setTimed5.Size = new Size(73, 23);
            setTimed5.TabIndex = 122;
            setTimed5.Text = "Set";
            setTimed5.UseVisualStyleBackColor = true;
            setTimed5.Visible = false;
            setTimed5.Click += new EventHandler(setTimed_Click);
            //
            // POT5
            //
            POT5.Enabled = false;
            POT5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            POT5.Location = new Point(141, 365);
            POT5.MaxLength = 10;
            POT5.Name = "POT5";
            POT5.Size = new Size(100, 20);
            POT5.TabIndex = 121;
            POT5.Visible = false;
            //
            // label52
            //
            label52.AutoSize = true;
            label52.Enabled = false;
            label52.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label52.Location = new Point(7, 368);
            label52.Name = "label52";
            label52.Size = new Size(115, 13);
            label52.TabIndex = 123;
            label52.Text = "6: Pump On Time (sec)";
            label52.Visible = false;
            //
            // timedestimate4
            //
            timedestimate4.AutoSize = true;
            timedestimate4.Enabled = false;
            timedestimate4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            timedestimate4.Location = new Point(151, 320);
            timedestimate4.Name = "timedestimate4";
            timedestimate4.Size = new Size(53, 13);
            timedestimate4.TabIndex = 120;
            timedestimate4.Text = "Unknown";
            timedestimate4.Visible = false;
            //
            // label46
            //
            label46.AutoSize = true;
            label46.Enabled = false;
            label46.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label46.Location = new Point(6, 320);
            label46.Name = "label46";
            label46.Size = new Size(147, 13);
            label46.TabIndex = 119;
            label46.Text = "5: Estimated Daily Volume (qt)";
            label46.Visible = false;
            //
            // setTimed4
            //
            setTimed4.Enabled = false;
            setTimed4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setTimed4.Location = new Point(246, 293);
            setTimed4.Name = "setTimed4";
            setTimed4.Size = new Size(73, 23);
            setTimed4.TabIndex = 117;
            setTimed4.Text = "Set";
            setTimed4.UseVisualStyleBackColor = true;
            setTimed4.Visible = false;
            setTimed4.Click += new EventHandler(setTimed_Click);
            //
            // POT4
            //
            POT4.Enabled = false;
            POT4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            POT4.Location = new Point(140, 295);
            POT4.MaxLength = 10;
            POT4.Name = "POT4";
            POT4.Size = new Size(100, 20);
            POT4.TabIndex = 116;
            POT4.Visible = false;
            //
            // label49
            //
            label49.AutoSize = true;
            label49.Enabled = false;
            label49.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label49.Location = new Point(6, 298);
            label49.Name = "label49";
            label49.Size = new Size(115, 13);
            label49.TabIndex = 118;
            label49.Text = "5: Pump On Time (sec)";
            label49.Visible = false;
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label7.Location = new Point(6, 18);
            label7.Name = "label7";
            label7.Size = new Size(115, 13);
            label7.TabIndex = 64;
            label7.Text = "1: Pump On Time (sec)";
            //
            // timedestimate3
            //
            timedestimate3.AutoSize = true;
            timedestimate3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            timedestimate3.Location = new Point(151, 250);
            timedestimate3.Name = "timedestimate3";
            timedestimate3.Size = new Size(53, 13);
            timedestimate3.TabIndex = 115;
            timedestimate3.Text = "Unknown";
            //
            // label44
            //
            label44.AutoSize = true;
            label44.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label44.Location = new Point(6, 250);
            label44.Name = "label44";
            label44.Size = new Size(147, 13);
            label44.TabIndex = 114;
            label44.Text = "4: Estimated Daily Volume (qt)";
            //
            // setTimed3
            //
            setTimed3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setTimed3.Location = new Point(246, 223);
            setTimed3.Name = "setTimed3";
            setTimed3.Size = new Size(73, 23);
            setTimed3.TabIndex = 112;
            setTimed3.Text = "Set";
            setTimed3.UseVisualStyleBackColor = true;
            setTimed3.Click += new EventHandler(setTimed_Click);
            //
            // POT3
            //
            POT3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            POT3.Location = new Point(140, 225);
            POT3.MaxLength = 10;
            POT3.Name = "POT3";
            POT3.Size = new Size(100, 20);
            POT3.TabIndex = 111;
            //
            // label45
            //
            label45.AutoSize = true;
            label45.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label45.Location = new Point(6, 228);
            label45.Name = "label45";
            label45.Size = new Size(115, 13);
            label45.TabIndex = 113;
            label45.Text = "4: Pump On Time (sec)";
            //
            // timedestimate2
            //
            timedestimate2.AutoSize = true;
            timedestimate2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            timedestimate2.Location = new Point(151, 180);
            timedestimate2.Name = "timedestimate2";
            timedestimate2.Size = new Size(53, 13);
            timedestimate2.TabIndex = 110;
            timedestimate2.Text = "Unknown";
            //
            // label41
            //
            label41.AutoSize = true;
            label41.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label41.Location = new Point(6, 180);
            label41.Name = "label41";
            label41.Size = new Size(147, 13);
            label41.TabIndex = 109;
            label41.Text = "3: Estimated Daily Volume (qt)";
            //
            // setTimed2
            //
            setTimed2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setTimed2.Location = new Point(246, 153);
            setTimed2.Name = "setTimed2";
            setTimed2.Size = new Size(73, 23);
            setTimed2.TabIndex = 107;
            setTimed2.Text = "Set";
            setTimed2.UseVisualStyleBackColor = true;
            setTimed2.Click += new EventHandler(setTimed_Click);
            //
            // POT2
            //
            POT2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            POT2.Location = new Point(140, 155);
            POT2.MaxLength = 10;
            POT2.Name = "POT2";
            POT2.Size = new Size(100, 20);
            POT2.TabIndex = 106;
            //
            // label42
            //
            label42.AutoSize = true;
            label42.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label42.Location = new Point(6, 158);
            label42.Name = "label42";
            label42.Size = new Size(115, 13);
            label42.TabIndex = 108;
            label42.Text = "3: Pump On Time (sec)";
            //
            // timedestimate1
            //
            timedestimate1.AutoSize = true;
            timedestimate1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            timedestimate1.Location = new Point(151, 110);
            timedestimate1.Name = "timedestimate1";
            timedestimate1.Size = new Size(53, 13);
            timedestimate1.TabIndex = 105;
            timedestimate1.Text = "Unknown";
            //
            // label37
            //
            label37.AutoSize = true;
            label37.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label37.Location = new Point(6, 110);
            label37.Name = "label37";
            label37.Size = new Size(147, 13);
            label37.TabIndex = 104;
            label37.Text = "2: Estimated Daily Volume (qt)";
            //
            // setTimed1
            //
            setTimed1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setTimed1.Location = new Point(246, 83);
            setTimed1.Name = "setTimed1";
            setTimed1.Size = new Size(73, 23);
            setTimed1.TabIndex = 102;
            setTimed1.Text = "Set";
            setTimed1.UseVisualStyleBackColor = true;
            setTimed1.Click += new EventHandler(setTimed_Click);
            //
            // POT1
            //
            POT1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            POT1.Location = new Point(140, 85);
            POT1.MaxLength = 10;
            POT1.Name = "POT1";
            POT1.Size = new Size(100, 20);
            POT1.TabIndex = 101;
            //
            // label38
            //
            label38.AutoSize = true;
            label38.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label38.Location = new Point(6, 88);
            label38.Name = "label38";
            label38.Size = new Size(115, 13);
            label38.TabIndex = 103;
            label38.Text = "2: Pump On Time (sec)";
            //
            // timedestimate0
            //
            timedestimate0.AutoSize = true;
            timedestimate0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            timedestimate0.Location = new Point(151, 40);
            timedestimate0.Name = "timedestimate0";
            timedestimate0.Size = new Size(53, 13);
            timedestimate0.TabIndex = 100;
            timedestimate0.Text = "Unknown";
            //
            // label13
            //
            label13.AutoSize = true;
            label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label13.Location = new Point(6, 40);
            label13.Name = "label13";
            label13.Size = new Size(147, 13);
            label13.TabIndex = 99;
            label13.Text = "1: Estimated Daily Volume (qt)";
            //
            // setTimed0
            //
            setTimed0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setTimed0.Location = new Point(246, 13);
            setTimed0.Name = "setTimed0";
            setTimed0.Size = new Size(73, 23);
            setTimed0.TabIndex = 63;
            setTimed0.Text = "Set";
            setTimed0.UseVisualStyleBackColor = true;
            setTimed0.Click += new EventHandler(setTimed_Click);
            //
            // POT0
            //
            POT0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            POT0.Location = new Point(140, 15);
            POT0.MaxLength = 10;
            POT0.Name = "POT0";
            POT0.Size = new Size(100, 20);
            POT0.TabIndex = 61;
            //
            // autovolumebox
            //
            autovolumebox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            autovolumebox.Controls.Add(setAutoVol5);
            autovolumebox.Controls.Add(setAutoVol4);
            autovolumebox.Controls.Add(autovolestimate5);
            autovolumebox.Controls.Add(label47);
            autovolumebox.Controls.Add(AUTOVOL5);
            autovolumebox.Controls.Add(label48);
            autovolumebox.Controls.Add(autovolestimate4);
            autovolumebox.Controls.Add(label30);
            autovolumebox.Controls.Add(AUTOVOL4);
            autovolumebox.Controls.Add(label43);
            autovolumebox.Controls.Add(autovolestimate3);
            autovolumebox.Controls.Add(label34);
            autovolumebox.Controls.Add(setAutoVol3);
            autovolumebox.Controls.Add(AUTOVOL3);
            autovolumebox.Controls.Add(label35);
            autovolumebox.Controls.Add(autovolestimate2);
            autovolumebox.Controls.Add(label31);
            autovolumebox.Controls.Add(setAutoVol2);
            autovolumebox.Controls.Add(AUTOVOL2);
            autovolumebox.Controls.Add(label32);
            autovolumebox.Controls.Add(autovolestimate1);
            autovolumebox.Controls.Add(label28);
            autovolumebox.Controls.Add(setAutoVol1);
            autovolumebox.Controls.Add(AUTOVOL1);
            autovolumebox.Controls.Add(label29);
            autovolumebox.Controls.Add(autovolestimate0);
            autovolumebox.Controls.Add(label4);
            autovolumebox.Controls.Add(setAutoVol0);
            autovolumebox.Controls.Add(AUTOVOL0);
            autovolumebox.Controls.Add(label2);
            autovolumebox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            autovolumebox.Location = new Point(0, 64);
            autovolumebox.Name = "autovolumebox";
            autovolumebox.Size = new Size(325, 431);
            autovolumebox.TabIndex = 103;
            autovolumebox.TabStop = false;
            autovolumebox.Text = "AUTO Volume Mode";
            autovolumebox.Visible = false;
            //
            // setAutoVol5
            //
            setAutoVol5.Enabled = false;
            setAutoVol5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAutoVol5.Location = new Point(246, 363);
            setAutoVol5.Name = "setAutoVol5";
            setAutoVol5.Size = new Size(73, 23);
            setAutoVol5.TabIndex = 123;
            setAutoVol5.Text = "Set";
            setAutoVol5.UseVisualStyleBackColor = true;
            setAutoVol5.Visible = false;
            setAutoVol5.Click += new EventHandler(setAutoVol_Click);
            //
            // setAutoVol4
            //
            setAutoVol4.Enabled = false;
            setAutoVol4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAutoVol4.Location = new Point(246, 294);
            setAutoVol4.Name = "setAutoVol4";
            setAutoVol4.Size = new Size(73, 23);
            setAutoVol4.TabIndex = 122;
            setAutoVol4.Text = "Set";
            setAutoVol4.UseVisualStyleBackColor = true;
            setAutoVol4.Visible = false;
            setAutoVol4.Click += new EventHandler(setAutoVol_Click);
            //
            // autovolestimate5
            //
            autovolestimate5.AutoSize = true;
            autovolestimate5.Enabled = false;
            autovolestimate5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autovolestimate5.Location = new Point(151, 390);
            autovolestimate5.Name = "autovolestimate5";
            autovolestimate5.Size = new Size(53, 13);
            autovolestimate5.TabIndex = 121;
            autovolestimate5.Text = "Unknown";
            autovolestimate5.Visible = false;
            //
            // label47
            //
            label47.AutoSize = true;
            label47.Enabled = false;
            label47.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label47.Location = new Point(6, 390);
            label47.Name = "label47";
            label47.Size = new Size(147, 13);
            label47.TabIndex = 120;
            label47.Text = "6: Estimated Daily Volume (qt)";
            label47.Visible = false;
            //
            // AUTOVOL5
            //
            AUTOVOL5.Enabled = false;
            AUTOVOL5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            AUTOVOL5.Location = new Point(140, 365);
            AUTOVOL5.MaxLength = 10;
            AUTOVOL5.Name = "AUTOVOL5";
            AUTOVOL5.Size = new Size(100, 20);
            AUTOVOL5.TabIndex = 118;
            AUTOVOL5.Visible = false;
            //
            // label48
            //
            label48.AutoSize = true;
            label48.Enabled = false;
            label48.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label48.Location = new Point(6, 368);
            label48.Name = "label48";
            label48.Size = new Size(123, 13);
            label48.TabIndex = 119;
            label48.Text = "6: Dosing Amount (qt/hr)";
            label48.Visible = false;
            //
            // autovolestimate4
            //
            autovolestimate4.AutoSize = true;
            autovolestimate4.Enabled = false;
            autovolestimate4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autovolestimate4.Location = new Point(151, 320);
            autovolestimate4.Name = "autovolestimate4";
            autovolestimate4.Size = new Size(53, 13);
            autovolestimate4.TabIndex = 117;
            autovolestimate4.Text = "Unknown";
            autovolestimate4.Visible = false;
            //
            // label30
            //
            label30.AutoSize = true;
            label30.Enabled = false;
            label30.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label30.Location = new Point(6, 320);
            label30.Name = "label30";
            label30.Size = new Size(147, 13);
            label30.TabIndex = 116;
            label30.Text = "5: Estimated Daily Volume (qt)";
            label30.Visible = false;
            //
            // AUTOVOL4
            //
            AUTOVOL4.Enabled = false;
            AUTOVOL4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            AUTOVOL4.Location = new Point(140, 295);
            AUTOVOL4.MaxLength = 10;
            AUTOVOL4.Name = "AUTOVOL4";
            AUTOVOL4.Size = new Size(100, 20);
            AUTOVOL4.TabIndex = 114;
            AUTOVOL4.Visible = false;
            //
            // label43
            //
            label43.AutoSize = true;
            label43.Enabled = false;
            label43.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label43.Location = new Point(6, 298);
            label43.Name = "label43";
            label43.Size = new Size(123, 13);
            label43.TabIndex = 115;
            label43.Text = "5: Dosing Amount (qt/hr)";
            label43.Visible = false;
            //
            // autovolestimate3
            //
            autovolestimate3.AutoSize = true;
            autovolestimate3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autovolestimate3.Location = new Point(151, 250);
            autovolestimate3.Name = "autovolestimate3";
            autovolestimate3.Size = new Size(53, 13);
            autovolestimate3.TabIndex = 113;
            autovolestimate3.Text = "Unknown";
            //
            // label34
            //
            label34.AutoSize = true;
            label34.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label34.Location = new Point(6, 250);
            label34.Name = "label34";
            label34.Size = new Size(147, 13);
            label34.TabIndex = 112;
            label34.Text = "4: Estimated Daily Volume (qt)";
            //
            // setAutoVol3
            //
            setAutoVol3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAutoVol3.Location = new Point(246, 223);
            setAutoVol3.Name = "setAutoVol3";
            setAutoVol3.Size = new Size(73, 23);
            setAutoVol3.TabIndex = 110;
            setAutoVol3.Text = "Set";
            setAutoVol3.UseVisualStyleBackColor = true;
            setAutoVol3.Click += new EventHandler(setAutoVol_Click);
            //
            // AUTOVOL3
            //
            AUTOVOL3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            AUTOVOL3.Location = new Point(140, 225);
            AUTOVOL3.MaxLength = 10;
            AUTOVOL3.Name = "AUTOVOL3";
            AUTOVOL3.Size = new Size(100, 20);
            AUTOVOL3.TabIndex = 109;
            //
            // label35
            //
            label35.AutoSize = true;
            label35.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label35.Location = new Point(6, 228);
            label35.Name = "label35";
            label35.Size = new Size(123, 13);
            label35.TabIndex = 111;
            label35.Text = "4: Dosing Amount (qt/hr)";
            //
            // autovolestimate2
            //
            autovolestimate2.AutoSize = true;
            autovolestimate2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autovolestimate2.Location = new Point(151, 180);
            autovolestimate2.Name = "autovolestimate2";
            autovolestimate2.Size = new Size(53, 13);
            autovolestimate2.TabIndex = 108;
            autovolestimate2.Text = "Unknown";
            //
            // label31
            //
            label31.AutoSize = true;
            label31.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label31.Location = new Point(6, 180);
            label31.Name = "label31";
            label31.Size = new Size(147, 13);
            label31.TabIndex = 107;
            label31.Text = "3: Estimated Daily Volume (qt)";
            //
            // setAutoVol2
            //
            setAutoVol2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAutoVol2.Location = new Point(246, 153);
            setAutoVol2.Name = "setAutoVol2";
            setAutoVol2.Size = new Size(73, 23);
            setAutoVol2.TabIndex = 105;
            setAutoVol2.Text = "Set";
            setAutoVol2.UseVisualStyleBackColor = true;
            setAutoVol2.Click += new EventHandler(setAutoVol_Click);
            //
            // AUTOVOL2
            //
            AUTOVOL2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            AUTOVOL2.Location = new Point(140, 155);
            AUTOVOL2.MaxLength = 10;
            AUTOVOL2.Name = "AUTOVOL2";
            AUTOVOL2.Size = new Size(100, 20);
            AUTOVOL2.TabIndex = 104;
            //
            // label32
            //
            label32.AutoSize = true;
            label32.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label32.Location = new Point(6, 158);
            label32.Name = "label32";
            label32.Size = new Size(123, 13);
            label32.TabIndex = 106;
            label32.Text = "3: Dosing Amount (qt/hr)";
            //
            // autovolestimate1
            //
            autovolestimate1.AutoSize = true;
            autovolestimate1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autovolestimate1.Location = new Point(151, 110);
            autovolestimate1.Name = "autovolestimate1";
            autovolestimate1.Size = new Size(53, 13);
            autovolestimate1.TabIndex = 103;
            autovolestimate1.Text = "Unknown";
            //
            // label28
            //
            label28.AutoSize = true;
            label28.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label28.Location = new Point(6, 110);
            label28.Name = "label28";
            label28.Size = new Size(147, 13);
            label28.TabIndex = 102;
            label28.Text = "2: Estimated Daily Volume (qt)";
            //
            // setAutoVol1
            //
            setAutoVol1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAutoVol1.Location = new Point(246, 83);
            setAutoVol1.Name = "setAutoVol1";
            setAutoVol1.Size = new Size(73, 23);
            setAutoVol1.TabIndex = 100;
            setAutoVol1.Text = "Set";
            setAutoVol1.UseVisualStyleBackColor = true;
            setAutoVol1.Click += new EventHandler(setAutoVol_Click);
            //
            // AUTOVOL1
            //
            AUTOVOL1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            AUTOVOL1.Location = new Point(140, 85);
            AUTOVOL1.MaxLength = 10;
            AUTOVOL1.Name = "AUTOVOL1";
            AUTOVOL1.Size = new Size(100, 20);
            AUTOVOL1.TabIndex = 99;
            //
            // label29
            //
            label29.AutoSize = true;
            label29.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label29.Location = new Point(6, 88);
            label29.Name = "label29";
            label29.Size = new Size(123, 13);
            label29.TabIndex = 101;
            label29.Text = "2: Dosing Amount (qt/hr)";
            //
            // autovolestimate0
            //
            autovolestimate0.AutoSize = true;
            autovolestimate0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autovolestimate0.Location = new Point(151, 40);
            autovolestimate0.Name = "autovolestimate0";
            autovolestimate0.Size = new Size(53, 13);
            autovolestimate0.TabIndex = 98;
            autovolestimate0.Text = "Unknown";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new Point(6, 40);
            label4.Name = "label4";
            label4.Size = new Size(147, 13);
            label4.TabIndex = 65;
            label4.Text = "1: Estimated Daily Volume (qt)";
            //
            // setAutoVol0
            //
            setAutoVol0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAutoVol0.Location = new Point(246, 13);
            setAutoVol0.Name = "setAutoVol0";
            setAutoVol0.Size = new Size(73, 23);
            setAutoVol0.TabIndex = 63;
            setAutoVol0.Text = "Set";
            setAutoVol0.UseVisualStyleBackColor = true;
            setAutoVol0.Click += new EventHandler(setAutoVol_Click);
            //
            // AUTOVOL0
            //
            AUTOVOL0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            AUTOVOL0.Location = new Point(140, 15);
            AUTOVOL0.MaxLength = 10;
            AUTOVOL0.Name = "AUTOVOL0";
            AUTOVOL0.Size = new Size(100, 20);
            AUTOVOL0.TabIndex = 61;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new Point(6, 18);
            label2.Name = "label2";
            label2.Size = new Size(123, 13);
            label2.TabIndex = 64;
            label2.Text = "1: Dosing Amount (qt/hr)";
            //
            // setContrHr
            //
            setContrHr.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setContrHr.Location = new Point(246, 36);
            setContrHr.Name = "setContrHr";
            setContrHr.Size = new Size(73, 22);
            setContrHr.TabIndex = 3;
            setContrHr.Text = "Set";
            setContrHr.UseVisualStyleBackColor = true;
            setContrHr.Click += new EventHandler(setContrHr_Click);
            //
            // setMode
            //
            setMode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setMode.Location = new Point(246, 13);
            setMode.Name = "setMode";
            setMode.Size = new Size(73, 22);
            setMode.TabIndex = 1;
            setMode.Text = "Set Mode";
            setMode.UseVisualStyleBackColor = true;
            setMode.Click += new EventHandler(setMode_Click);
            //
            // contractHour
            //
            contractHour.CustomFormat = "HH:mm";
            contractHour.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            contractHour.Format = DateTimePickerFormat.Custom;
            contractHour.Location = new Point(140, 38);
            contractHour.Name = "contractHour";
            contractHour.ShowUpDown = true;
            contractHour.Size = new Size(100, 20);
            contractHour.TabIndex = 2;
            contractHour.Value = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            //
            // autotrackingbox
            //
            autotrackingbox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            autotrackingbox.Controls.Add(autotrackestimate5);
            autotrackingbox.Controls.Add(label33);
            autotrackingbox.Controls.Add(label36);
            autotrackingbox.Controls.Add(setAuto5);
            autotrackingbox.Controls.Add(label39);
            autotrackingbox.Controls.Add(DR5);
            autotrackingbox.Controls.Add(PR5);
            autotrackingbox.Controls.Add(autotrackestimate4);
            autotrackingbox.Controls.Add(label18);
            autotrackingbox.Controls.Add(label22);
            autotrackingbox.Controls.Add(setAuto4);
            autotrackingbox.Controls.Add(label27);
            autotrackingbox.Controls.Add(DR4);
            autotrackingbox.Controls.Add(PR4);
            autotrackingbox.Controls.Add(autotrackestimate3);
            autotrackingbox.Controls.Add(label23);
            autotrackingbox.Controls.Add(label24);
            autotrackingbox.Controls.Add(setAuto3);
            autotrackingbox.Controls.Add(label26);
            autotrackingbox.Controls.Add(DR3);
            autotrackingbox.Controls.Add(PR3);
            autotrackingbox.Controls.Add(autotrackestimate2);
            autotrackingbox.Controls.Add(label19);
            autotrackingbox.Controls.Add(label20);
            autotrackingbox.Controls.Add(setAuto2);
            autotrackingbox.Controls.Add(label21);
            autotrackingbox.Controls.Add(DR2);
            autotrackingbox.Controls.Add(PR2);
            autotrackingbox.Controls.Add(autotrackestimate1);
            autotrackingbox.Controls.Add(label8);
            autotrackingbox.Controls.Add(label15);
            autotrackingbox.Controls.Add(setAuto1);
            autotrackingbox.Controls.Add(label17);
            autotrackingbox.Controls.Add(DR1);
            autotrackingbox.Controls.Add(PR1);
            autotrackingbox.Controls.Add(autotrackestimate0);
            autotrackingbox.Controls.Add(label12);
            autotrackingbox.Controls.Add(label9);
            autotrackingbox.Controls.Add(setAuto0);
            autotrackingbox.Controls.Add(label10);
            autotrackingbox.Controls.Add(DR0);
            autotrackingbox.Controls.Add(PR0);
            autotrackingbox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            autotrackingbox.Location = new Point(0, 64);
            autotrackingbox.Name = "autotrackingbox";
            autotrackingbox.Size = new Size(325, 431);
            autotrackingbox.TabIndex = 101;
            autotrackingbox.TabStop = false;
            autotrackingbox.Text = "AUTO Tracking Mode";
            autotrackingbox.Visible = false;
            //
            // autotrackestimate5
            //
            autotrackestimate5.AutoSize = true;
            autotrackestimate5.Enabled = false;
            autotrackestimate5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autotrackestimate5.Location = new Point(151, 412);
            autotrackestimate5.Name = "autotrackestimate5";
            autotrackestimate5.Size = new Size(53, 13);
            autotrackestimate5.TabIndex = 135;
            autotrackestimate5.Text = "Unknown";
            autotrackestimate5.Visible = false;
            //
            // label33
            //
            label33.AutoSize = true;
            label33.Enabled = false;
            label33.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label33.Location = new Point(6, 412);
            label33.Name = "label33";
            label33.Size = new Size(147, 13);
            label33.TabIndex = 134;
            label33.Text = "6: Estimated Daily Volume (qt)";
            label33.Visible = false;
            //
            // label36
            //
            label36.AutoSize = true;
            label36.Enabled = false;
            label36.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label36.Location = new Point(6, 368);
            label36.Name = "label36";
            label36.Size = new Size(133, 13);
            label36.TabIndex = 132;
            label36.Text = "6: Production Rate (bbl/hr)";
            label36.Visible = false;
            //
            // setAuto5
            //
            setAuto5.Enabled = false;
            setAuto5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAuto5.Location = new Point(246, 365);
            setAuto5.Name = "setAuto5";
            setAuto5.Size = new Size(73, 42);
            setAuto5.TabIndex = 131;
            setAuto5.Text = "Set Parameters";
            setAuto5.UseVisualStyleBackColor = true;
            setAuto5.Visible = false;
            setAuto5.Click += new EventHandler(setAuto_Click);
            //
            // label39
            //
            label39.AutoSize = true;
            label39.Enabled = false;
            label39.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label39.Location = new Point(6, 390);
            label39.Name = "label39";
            label39.Size = new Size(120, 13);
            label39.TabIndex = 133;
            label39.Text = "6: Dosing Amount (ppm)";
            label39.Visible = false;
            //
            // DR5
            //
            DR5.Enabled = false;
            DR5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DR5.Location = new Point(140, 387);
            DR5.MaxLength = 10;
            DR5.Name = "DR5";
            DR5.Size = new Size(100, 20);
            DR5.TabIndex = 130;
            DR5.Visible = false;
            //
            // PR5
            //
            PR5.Enabled = false;
            PR5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PR5.Location = new Point(140, 365);
            PR5.MaxLength = 10;
            PR5.Name = "PR5";
            PR5.Size = new Size(100, 20);
            PR5.TabIndex = 129;
            PR5.Visible = false;
            //
            // autotrackestimate4
            //
            autotrackestimate4.AutoSize = true;
            autotrackestimate4.Enabled = false;
            autotrackestimate4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autotrackestimate4.Location = new Point(151, 342);
            autotrackestimate4.Name = "autotrackestimate4";
            autotrackestimate4.Size = new Size(53, 13);
            autotrackestimate4.TabIndex = 128;
            autotrackestimate4.Text = "Unknown";
            autotrackestimate4.Visible = false;
            //
            // label18
            //
            label18.AutoSize = true;
            label18.Enabled = false;
            label18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label18.Location = new Point(6, 342);
            label18.Name = "label18";
            label18.Size = new Size(147, 13);
            label18.TabIndex = 127;
            label18.Text = "5: Estimated Daily Volume (qt)";
            label18.Visible = false;
            //
            // label22
            //
            label22.AutoSize = true;
            label22.Enabled = false;
            label22.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label22.Location = new Point(6, 298);
            label22.Name = "label22";
            label22.Size = new Size(133, 13);
            label22.TabIndex = 125;
            label22.Text = "5: Production Rate (bbl/hr)";
            label22.Visible = false;
            //
            // setAuto4
            //
            setAuto4.Enabled = false;
            setAuto4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAuto4.Location = new Point(246, 295);
            setAuto4.Name = "setAuto4";
            setAuto4.Size = new Size(73, 42);
            setAuto4.TabIndex = 124;
            setAuto4.Text = "Set Parameters";
            setAuto4.UseVisualStyleBackColor = true;
            setAuto4.Visible = false;
            setAuto4.Click += new EventHandler(setAuto_Click);
            //
            // label27
            //
            label27.AutoSize = true;
            label27.Enabled = false;
            label27.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label27.Location = new Point(6, 320);
            label27.Name = "label27";
            label27.Size = new Size(120, 13);
            label27.TabIndex = 126;
            label27.Text = "5: Dosing Amount (ppm)";
            label27.Visible = false;
            //
            // DR4
            //
            DR4.Enabled = false;
            DR4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DR4.Location = new Point(140, 317);
            DR4.MaxLength = 10;
            DR4.Name = "DR4";
            DR4.Size = new Size(100, 20);
            DR4.TabIndex = 123;
            DR4.Visible = false;
            //
            // PR4
            //
            PR4.Enabled = false;
            PR4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PR4.Location = new Point(140, 295);
            PR4.MaxLength = 10;
            PR4.Name = "PR4";
            PR4.Size = new Size(100, 20);
            PR4.TabIndex = 122;
            PR4.Visible = false;
            //
            // autotrackestimate3
            //
            autotrackestimate3.AutoSize = true;
            autotrackestimate3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autotrackestimate3.Location = new Point(151, 272);
            autotrackestimate3.Name = "autotrackestimate3";
            autotrackestimate3.Size = new Size(53, 13);
            autotrackestimate3.TabIndex = 121;
            autotrackestimate3.Text = "Unknown";
            //
            // label23
            //
            label23.AutoSize = true;
            label23.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label23.Location = new Point(6, 272);
            label23.Name = "label23";
            label23.Size = new Size(147, 13);
            label23.TabIndex = 120;
            label23.Text = "4: Estimated Daily Volume (qt)";
            //
            // label24
            //
            label24.AutoSize = true;
            label24.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label24.Location = new Point(6, 228);
            label24.Name = "label24";
            label24.Size = new Size(133, 13);
            label24.TabIndex = 118;
            label24.Text = "4: Production Rate (bbl/hr)";
            //
            // setAuto3
            //
            setAuto3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAuto3.Location = new Point(246, 225);
            setAuto3.Name = "setAuto3";
            setAuto3.Size = new Size(73, 42);
            setAuto3.TabIndex = 117;
            setAuto3.Text = "Set Parameters";
            setAuto3.UseVisualStyleBackColor = true;
            setAuto3.Click += new EventHandler(setAuto_Click);
            //
            // label26
            //
            label26.AutoSize = true;
            label26.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label26.Location = new Point(6, 250);
            label26.Name = "label26";
            label26.Size = new Size(120, 13);
            label26.TabIndex = 119;
            label26.Text = "4: Dosing Amount (ppm)";
            //
            // DR3
            //
            DR3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DR3.Location = new Point(140, 247);
            DR3.MaxLength = 10;
            DR3.Name = "DR3";
            DR3.Size = new Size(100, 20);
            DR3.TabIndex = 116;
            //
            // PR3
            //
            PR3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PR3.Location = new Point(140, 225);
            PR3.MaxLength = 10;
            PR3.Name = "PR3";
            PR3.Size = new Size(100, 20);
            PR3.TabIndex = 115;
            //
            // autotrackestimate2
            //
            autotrackestimate2.AutoSize = true;
            autotrackestimate2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autotrackestimate2.Location = new Point(151, 202);
            autotrackestimate2.Name = "autotrackestimate2";
            autotrackestimate2.Size = new Size(53, 13);
            autotrackestimate2.TabIndex = 114;
            autotrackestimate2.Text = "Unknown";
            //
            // label19
            //
            label19.AutoSize = true;
            label19.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label19.Location = new Point(6, 202);
            label19.Name = "label19";
            label19.Size = new Size(147, 13);
            label19.TabIndex = 113;
            label19.Text = "3: Estimated Daily Volume (qt)";
            //
            // label20
            //
            label20.AutoSize = true;
            label20.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label20.Location = new Point(6, 158);
            label20.Name = "label20";
            label20.Size = new Size(133, 13);
            label20.TabIndex = 111;
            label20.Text = "3: Production Rate (bbl/hr)";
            //
            // setAuto2
            //
            setAuto2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAuto2.Location = new Point(246, 155);
            setAuto2.Name = "setAuto2";
            setAuto2.Size = new Size(73, 42);
            setAuto2.TabIndex = 110;
            setAuto2.Text = "Set Parameters";
            setAuto2.UseVisualStyleBackColor = true;
            setAuto2.Click += new EventHandler(setAuto_Click);
            //
            // label21
            //
            label21.AutoSize = true;
            label21.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label21.Location = new Point(6, 180);
            label21.Name = "label21";
            label21.Size = new Size(120, 13);
            label21.TabIndex = 112;
            label21.Text = "3: Dosing Amount (ppm)";
            //
            // DR2
            //
            DR2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DR2.Location = new Point(140, 177);
            DR2.MaxLength = 10;
            DR2.Name = "DR2";
            DR2.Size = new Size(100, 20);
            DR2.TabIndex = 109;
            //
            // PR2
            //
            PR2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PR2.Location = new Point(140, 155);
            PR2.MaxLength = 10;
            PR2.Name = "PR2";
            PR2.Size = new Size(100, 20);
            PR2.TabIndex = 108;
            //
            // autotrackestimate1
            //
            autotrackestimate1.AutoSize = true;
            autotrackestimate1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autotrackestimate1.Location = new Point(151, 132);
            autotrackestimate1.Name = "autotrackestimate1";
            autotrackestimate1.Size = new Size(53, 13);
            autotrackestimate1.TabIndex = 107;
            autotrackestimate1.Text = "Unknown";
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new Point(6, 132);
            label8.Name = "label8";
            label8.Size = new Size(147, 13);
            label8.TabIndex = 106;
            label8.Text = "2: Estimated Daily Volume (qt)";
            //
            // label15
            //
            label15.AutoSize = true;
            label15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label15.Location = new Point(6, 88);
            label15.Name = "label15";
            label15.Size = new Size(133, 13);
            label15.TabIndex = 104;
            label15.Text = "2: Production Rate (bbl/hr)";
            //
            // setAuto1
            //
            setAuto1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAuto1.Location = new Point(246, 85);
            setAuto1.Name = "setAuto1";
            setAuto1.Size = new Size(73, 42);
            setAuto1.TabIndex = 103;
            setAuto1.Text = "Set Parameters";
            setAuto1.UseVisualStyleBackColor = true;
            setAuto1.Click += new EventHandler(setAuto_Click);
            //
            // label17
            //
            label17.AutoSize = true;
            label17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label17.Location = new Point(6, 110);
            label17.Name = "label17";
            label17.Size = new Size(120, 13);
            label17.TabIndex = 105;
            label17.Text = "2: Dosing Amount (ppm)";
            //
            // DR1
            //
            DR1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DR1.Location = new Point(140, 107);
            DR1.MaxLength = 10;
            DR1.Name = "DR1";
            DR1.Size = new Size(100, 20);
            DR1.TabIndex = 102;
            //
            // PR1
            //
            PR1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PR1.Location = new Point(140, 85);
            PR1.MaxLength = 10;
            PR1.Name = "PR1";
            PR1.Size = new Size(100, 20);
            PR1.TabIndex = 101;
            //
            // autotrackestimate0
            //
            autotrackestimate0.AutoSize = true;
            autotrackestimate0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            autotrackestimate0.Location = new Point(151, 62);
            autotrackestimate0.Name = "autotrackestimate0";
            autotrackestimate0.Size = new Size(53, 13);
            autotrackestimate0.TabIndex = 100;
            autotrackestimate0.Text = "Unknown";
            //
            // label12
            //
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label12.Location = new Point(6, 62);
            label12.Name = "label12";
            label12.Size = new Size(147, 13);
            label12.TabIndex = 99;
            label12.Text = "1: Estimated Daily Volume (qt)";
            //
            // label9
            //
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label9.Location = new Point(6, 18);
            label9.Name = "label9";
            label9.Size = new Size(133, 13);
            label9.TabIndex = 61;
            label9.Text = "1: Production Rate (bbl/hr)";
            //
            // setAuto0
            //
            setAuto0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            setAuto0.Location = new Point(246, 15);
            setAuto0.Name = "setAuto0";
            setAuto0.Size = new Size(73, 42);
            setAuto0.TabIndex = 11;
            setAuto0.Text = "Set Parameters";
            setAuto0.UseVisualStyleBackColor = true;
            setAuto0.Click += new EventHandler(setAuto_Click);
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label10.Location = new Point(6, 40);
            label10.Name = "label10";
            label10.Size = new Size(120, 13);
            label10.TabIndex = 62;
            label10.Text = "1: Dosing Amount (ppm)";
            //
            // DR0
            //
            DR0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            DR0.Location = new Point(140, 37);
            DR0.MaxLength = 10;
            DR0.Name = "DR0";
            DR0.Size = new Size(100, 20);
            DR0.TabIndex = 10;
            //
            // PR0
            //
            PR0.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            PR0.Location = new Point(140, 15);
            PR0.MaxLength = 10;
            PR0.Name = "PR0";
            PR0.Size = new Size(100, 20);
            PR0.TabIndex = 9;
            //
            // manualBox
            //
            manualBox.Controls.Add(valve6Open);
            manualBox.Controls.Add(valve6Close);
            manualBox.Controls.Add(valve6Status);
            manualBox.Controls.Add(lblvalvecontrol6);
            manualBox.Controls.Add(valve5Open);
            manualBox.Controls.Add(valve5Close);
            manualBox.Controls.Add(valve5Status);
            manualBox.Controls.Add(lblvalvecontrol5);
            manualBox.Controls.Add(valve3Open);
            manualBox.Controls.Add(valve3Close);
            manualBox.Controls.Add(valve3Status);
            manualBox.Controls.Add(label14);
            manualBox.Controls.Add(valve4Open);
            manualBox.Controls.Add(valve4Close);
            manualBox.Controls.Add(valve4Status);
            manualBox.Controls.Add(label11);
            manualBox.Controls.Add(valve2Open);
            manualBox.Controls.Add(valve2Close);
            manualBox.Controls.Add(valve2Status);
            manualBox.Controls.Add(label6);
            manualBox.Controls.Add(valve1Open);
            manualBox.Controls.Add(valve1Close);
            manualBox.Controls.Add(pumpOff);
            manualBox.Controls.Add(pumpOn);
            manualBox.Controls.Add(pumpStatus);
            manualBox.Controls.Add(valve1Status);
            manualBox.Controls.Add(lblvalvecontrol);
            manualBox.Controls.Add(lblpumpcontrol);
            manualBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            manualBox.Location = new Point(249, 484);
            manualBox.Name = "manualBox";
            manualBox.Size = new Size(325, 187);
            manualBox.TabIndex = 4;
            manualBox.TabStop = false;
            manualBox.Text = "MANUAL Control && Status";
            //
            // valve6Open
            //
            valve6Open.Enabled = false;
            valve6Open.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve6Open.Location = new Point(259, 154);
            valve6Open.Name = "valve6Open";
            valve6Open.Size = new Size(60, 25);
            valve6Open.TabIndex = 117;
            valve6Open.Text = "OPEN";
            valve6Open.UseVisualStyleBackColor = true;
            valve6Open.Visible = false;
            valve6Open.Click += new EventHandler(valveOpen_Click);
            //
            // valve6Close
            //
            valve6Close.Enabled = false;
            valve6Close.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve6Close.Location = new Point(193, 154);
            valve6Close.Name = "valve6Close";
            valve6Close.Size = new Size(60, 25);
            valve6Close.TabIndex = 118;
            valve6Close.Text = "CLOSE";
            valve6Close.UseVisualStyleBackColor = true;
            valve6Close.Visible = false;
            valve6Close.Click += new EventHandler(valveClose_Click);
            //
            // valve6Status
            //
            valve6Status.BackColor = SystemColors.Window;
            valve6Status.Enabled = false;
            valve6Status.Location = new Point(95, 156);
            valve6Status.MaxLength = 10;
            valve6Status.Name = "valve6Status";
            valve6Status.ReadOnly = true;
            valve6Status.Size = new Size(92, 20);
            valve6Status.TabIndex = 120;
            valve6Status.TabStop = false;
            valve6Status.TextAlign = HorizontalAlignment.Center;
            valve6Status.Visible = false;
            //
            // lblvalvecontrol6
            //
            lblvalvecontrol6.AutoSize = true;
            lblvalvecontrol6.Enabled = false;
            lblvalvecontrol6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblvalvecontrol6.Location = new Point(8, 160);
            lblvalvecontrol6.Name = "lblvalvecontrol6";
            lblvalvecontrol6.Size = new Size(79, 13);
            lblvalvecontrol6.TabIndex = 119;
            lblvalvecontrol6.Text = "Valve 6 Control";
            lblvalvecontrol6.Visible = false;
            //
            // valve5Open
            //
            valve5Open.Enabled = false;
            valve5Open.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve5Open.Location = new Point(259, 131);
            valve5Open.Name = "valve5Open";
            valve5Open.Size = new Size(60, 25);
            valve5Open.TabIndex = 113;
            valve5Open.Text = "OPEN";
            valve5Open.UseVisualStyleBackColor = true;
            valve5Open.Visible = false;
            valve5Open.Click += new EventHandler(valveOpen_Click);
            //
            // valve5Close
            //
            valve5Close.Enabled = false;
            valve5Close.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve5Close.Location = new Point(193, 131);
            valve5Close.Name = "valve5Close";
            valve5Close.Size = new Size(60, 25);
            valve5Close.TabIndex = 114;
            valve5Close.Text = "CLOSE";
            valve5Close.UseVisualStyleBackColor = true;
            valve5Close.Visible = false;
            valve5Close.Click += new EventHandler(valveClose_Click);
            //
            // valve5Status
            //
            valve5Status.BackColor = SystemColors.Window;
            valve5Status.Enabled = false;
            valve5Status.Location = new Point(95, 133);
            valve5Status.MaxLength = 10;
            valve5Status.Name = "valve5Status";
            valve5Status.ReadOnly = true;
            valve5Status.Size = new Size(92, 20);
            valve5Status.TabIndex = 116;
            valve5Status.TabStop = false;
            valve5Status.TextAlign = HorizontalAlignment.Center;
            valve5Status.Visible = false;
            //
            // lblvalvecontrol5
            //
            lblvalvecontrol5.AutoSize = true;
            lblvalvecontrol5.Enabled = false;
            lblvalvecontrol5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblvalvecontrol5.Location = new Point(8, 137);
            lblvalvecontrol5.Name = "lblvalvecontrol5";
            lblvalvecontrol5.Size = new Size(79, 13);
            lblvalvecontrol5.TabIndex = 115;
            lblvalvecontrol5.Text = "Valve 5 Control";
            lblvalvecontrol5.Visible = false;
            //
            // valve3Open
            //
            valve3Open.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve3Open.Location = new Point(259, 86);
            valve3Open.Name = "valve3Open";
            valve3Open.Size = new Size(60, 22);
            valve3Open.TabIndex = 109;
            valve3Open.Text = "OPEN";
            valve3Open.UseVisualStyleBackColor = true;
            valve3Open.Click += new EventHandler(valveOpen_Click);
            //
            // valve3Close
            //
            valve3Close.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve3Close.Location = new Point(193, 86);
            valve3Close.Name = "valve3Close";
            valve3Close.Size = new Size(60, 22);
            valve3Close.TabIndex = 110;
            valve3Close.Text = "CLOSE";
            valve3Close.UseVisualStyleBackColor = true;
            valve3Close.Click += new EventHandler(valveClose_Click);
            //
            // valve3Status
            //
            valve3Status.BackColor = SystemColors.Window;
            valve3Status.Location = new Point(95, 87);
            valve3Status.MaxLength = 10;
            valve3Status.Name = "valve3Status";
            valve3Status.ReadOnly = true;
            valve3Status.Size = new Size(92, 20);
            valve3Status.TabIndex = 112;
            valve3Status.TabStop = false;
            valve3Status.TextAlign = HorizontalAlignment.Center;
            //
            // label14
            //
            label14.AutoSize = true;
            label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label14.Location = new Point(8, 91);
            label14.Name = "label14";
            label14.Size = new Size(79, 13);
            label14.TabIndex = 111;
            label14.Text = "Valve 3 Control";
            //
            // valve4Open
            //
            valve4Open.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve4Open.Location = new Point(259, 109);
            valve4Open.Name = "valve4Open";
            valve4Open.Size = new Size(60, 22);
            valve4Open.TabIndex = 105;
            valve4Open.Text = "OPEN";
            valve4Open.UseVisualStyleBackColor = true;
            valve4Open.Click += new EventHandler(valveOpen_Click);
            //
            // valve4Close
            //
            valve4Close.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve4Close.Location = new Point(193, 109);
            valve4Close.Name = "valve4Close";
            valve4Close.Size = new Size(60, 22);
            valve4Close.TabIndex = 106;
            valve4Close.Text = "CLOSE";
            valve4Close.UseVisualStyleBackColor = true;
            valve4Close.Click += new EventHandler(valveClose_Click);
            //
            // valve4Status
            //
            valve4Status.BackColor = SystemColors.Window;
            valve4Status.Location = new Point(95, 110);
            valve4Status.MaxLength = 10;
            valve4Status.Name = "valve4Status";
            valve4Status.ReadOnly = true;
            valve4Status.Size = new Size(92, 20);
            valve4Status.TabIndex = 108;
            valve4Status.TabStop = false;
            valve4Status.TextAlign = HorizontalAlignment.Center;
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label11.Location = new Point(8, 114);
            label11.Name = "label11";
            label11.Size = new Size(79, 13);
            label11.TabIndex = 107;
            label11.Text = "Valve 4 Control";
            //
            // valve2Open
            //
            valve2Open.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve2Open.Location = new Point(259, 63);
            valve2Open.Name = "valve2Open";
            valve2Open.Size = new Size(60, 22);
            valve2Open.TabIndex = 101;
            valve2Open.Text = "OPEN";
            valve2Open.UseVisualStyleBackColor = true;
            valve2Open.Click += new EventHandler(valveOpen_Click);
            //
            // valve2Close
            //
            valve2Close.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve2Close.Location = new Point(193, 63);
            valve2Close.Name = "valve2Close";
            valve2Close.Size = new Size(60, 22);
            valve2Close.TabIndex = 102;
            valve2Close.Text = "CLOSE";
            valve2Close.UseVisualStyleBackColor = true;
            valve2Close.Click += new EventHandler(valveClose_Click);
            //
            // valve2Status
            //
            valve2Status.BackColor = SystemColors.Window;
            valve2Status.Location = new Point(95, 64);
            valve2Status.MaxLength = 10;
            valve2Status.Name = "valve2Status";
            valve2Status.ReadOnly = true;
            valve2Status.Size = new Size(92, 20);
            valve2Status.TabIndex = 104;
            valve2Status.TabStop = false;
            valve2Status.TextAlign = HorizontalAlignment.Center;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label6.Location = new Point(8, 68);
            label6.Name = "label6";
            label6.Size = new Size(79, 13);
            label6.TabIndex = 103;
            label6.Text = "Valve 2 Control";
            //
            // valve1Open
            //
            valve1Open.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve1Open.Location = new Point(259, 40);
            valve1Open.Name = "valve1Open";
            valve1Open.Size = new Size(60, 22);
            valve1Open.TabIndex = 2;
            valve1Open.Text = "OPEN";
            valve1Open.UseVisualStyleBackColor = true;
            valve1Open.Click += new EventHandler(valveOpen_Click);
            //
            // valve1Close
            //
            valve1Close.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            valve1Close.Location = new Point(193, 40);
            valve1Close.Name = "valve1Close";
            valve1Close.Size = new Size(60, 22);
            valve1Close.TabIndex = 3;
            valve1Close.Text = "CLOSE";
            valve1Close.UseVisualStyleBackColor = true;
            valve1Close.Click += new EventHandler(valveClose_Click);
            //
            // pumpOff
            //
            pumpOff.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            pumpOff.Location = new Point(193, 17);
            pumpOff.Name = "pumpOff";
            pumpOff.Size = new Size(60, 22);
            pumpOff.TabIndex = 0;
            pumpOff.Text = "OFF";
            pumpOff.UseVisualStyleBackColor = true;
            pumpOff.Click += new EventHandler(pumpOff_Click);
            //
            // pumpOn
            //
            pumpOn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            pumpOn.Location = new Point(259, 17);
            pumpOn.Name = "pumpOn";
            pumpOn.Size = new Size(60, 22);
            pumpOn.TabIndex = 1;
            pumpOn.Text = "ON";
            pumpOn.UseVisualStyleBackColor = true;
            pumpOn.Click += new EventHandler(pumpOn_Click);
            //
            // pumpStatus
            //
            pumpStatus.BackColor = SystemColors.Window;
            pumpStatus.Location = new Point(95, 18);
            pumpStatus.MaxLength = 10;
            pumpStatus.Name = "pumpStatus";
            pumpStatus.ReadOnly = true;
            pumpStatus.Size = new Size(92, 20);
            pumpStatus.TabIndex = 100;
            pumpStatus.TabStop = false;
            pumpStatus.TextAlign = HorizontalAlignment.Center;
            //
            // valve1Status
            //
            valve1Status.BackColor = SystemColors.Window;
            valve1Status.Location = new Point(95, 41);
            valve1Status.MaxLength = 10;
            valve1Status.Name = "valve1Status";
            valve1Status.ReadOnly = true;
            valve1Status.Size = new Size(92, 20);
            valve1Status.TabIndex = 99;
            valve1Status.TabStop = false;
            valve1Status.TextAlign = HorizontalAlignment.Center;
            //
            // lblvalvecontrol
            //
            lblvalvecontrol.AutoSize = true;
            lblvalvecontrol.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblvalvecontrol.Location = new Point(8, 45);
            lblvalvecontrol.Name = "lblvalvecontrol";
            lblvalvecontrol.Size = new Size(79, 13);
            lblvalvecontrol.TabIndex = 96;
            lblvalvecontrol.Text = "Valve 1 Control";
            //
            // lblpumpcontrol
            //
            lblpumpcontrol.AutoSize = true;
            lblpumpcontrol.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lblpumpcontrol.Location = new Point(8, 22);
            lblpumpcontrol.Name = "lblpumpcontrol";
            lblpumpcontrol.Size = new Size(70, 13);
            lblpumpcontrol.TabIndex = 95;
            lblpumpcontrol.Text = "Pump Control";
            //
            // clockBox
            //
            clockBox.Controls.Add(label25);
            clockBox.Controls.Add(syncClockwithPC);
            clockBox.Controls.Add(clockselect);
            clockBox.Controls.Add(setClock);
            clockBox.Controls.Add(label40);
            clockBox.Controls.Add(readClock);
            clockBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            clockBox.Location = new Point(371, 683);
            clockBox.Name = "clockBox";
            clockBox.Size = new Size(325, 74);
            clockBox.TabIndex = 2;
            clockBox.TabStop = false;
            clockBox.Text = "Clock Setting";
            //
            // label25
            //
            label25.AutoSize = true;
            label25.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            label25.Location = new Point(14, 38);
            label25.Name = "label25";
            label25.Size = new Size(81, 13);
            label25.TabIndex = 75;
            label25.Text = "(24-hour format)";
            //
            // errorlabel
            //
            errorlabel.AutoSize = true;
            errorlabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            errorlabel.Location = new Point(582, 601);
            errorlabel.Name = "errorlabel";
            errorlabel.Size = new Size(98, 13);
            errorlabel.TabIndex = 96;
            errorlabel.Text = "Run-time Errors:";
            //
            // errorBits
            //
            errorBits.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            errorBits.Location = new Point(582, 621);
            errorBits.Name = "errorBits";
            errorBits.Size = new Size(310, 17);
            errorBits.TabIndex = 97;
            errorBits.Text = "No Errors";
            //
            // cryptoBox
            //
            cryptoBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cryptoBox.Controls.Add(cryptoHelp);
            cryptoBox.Controls.Add(cryptoKey);
            cryptoBox.Controls.Add(cryptoSet);
            cryptoBox.Controls.Add(cryptoDesc);
            cryptoBox.Controls.Add(cryptoOn);
            cryptoBox.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            cryptoBox.Location = new Point(8, 684);
            cryptoBox.Name = "cryptoBox";
            cryptoBox.Size = new Size(337, 73);
            cryptoBox.TabIndex = 106;
            cryptoBox.TabStop = false;
            cryptoBox.Text = "Set Corporate ID";
            //
            // cryptoHelp
            //
            cryptoHelp.BorderStyle = BorderStyle.FixedSingle;
            cryptoHelp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cryptoHelp.Location = new Point(300, 0);
            cryptoHelp.Name = "cryptoHelp";
            cryptoHelp.Size = new Size(31, 15);
            cryptoHelp.TabIndex = 107;
            cryptoHelp.Text = "Help";
            cryptoHelp.Click += new EventHandler(cryptoHelp_Click);
            //
            // cryptoKey
            //
            cryptoKey.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cryptoKey.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cryptoKey.Location = new Point(115, 47);
            cryptoKey.MaxLength = 16;
            cryptoKey.Name = "cryptoKey";
            cryptoKey.Size = new Size(170, 20);
            cryptoKey.TabIndex = 51;
            cryptoKey.TextChanged += new EventHandler(crypto_hidePWField);
            //
            // cryptoSet
            //
            cryptoSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cryptoSet.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cryptoSet.Location = new Point(291, 19);
            cryptoSet.Name = "cryptoSet";
            cryptoSet.Size = new Size(41, 48);
            cryptoSet.TabIndex = 51;
            cryptoSet.Text = "Set";
            cryptoSet.UseVisualStyleBackColor = true;
            cryptoSet.Click += new EventHandler(cryptoSet_Click);
            //
            // cryptoDesc
            //
            cryptoDesc.AutoSize = true;
            cryptoDesc.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cryptoDesc.Location = new Point(39, 50);
            cryptoDesc.Name = "cryptoDesc";
            cryptoDesc.Size = new Size(70, 13);
            cryptoDesc.TabIndex = 2;
            cryptoDesc.Text = "Corporate ID:";
            cryptoDesc.TextAlign = ContentAlignment.MiddleRight;
            //
            // cryptoOn
            //
            cryptoOn.AutoSize = true;
            cryptoOn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cryptoOn.Location = new Point(6, 19);
            cryptoOn.Name = "cryptoOn";
            cryptoOn.Size = new Size(112, 17);
            cryptoOn.TabIndex = 0;
            cryptoOn.Text = "Enable Encryption";
            cryptoOn.UseVisualStyleBackColor = true;
            cryptoOn.CheckedChanged += new EventHandler(cryptoOn_CheckedChanged);
            //
            // btnNumWells
            //
            btnNumWells.Location = new Point(774, 561);
            btnNumWells.Name = "btnNumWells";
            btnNumWells.Size = new Size(41, 24);
            btnNumWells.TabIndex = 108;
            btnNumWells.Text = "Set";
            btnNumWells.UseVisualStyleBackColor = true;
            btnNumWells.Visible = false;
            btnNumWells.Click += new EventHandler(btnNumWells_Click);
            //
            // lblNumWells
            //
            lblNumWells.AutoSize = true;
            lblNumWells.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblNumWells.Location = new Point(582, 565);
            lblNumWells.Name = "lblNumWells";
            lblNumWells.Size = new Size(104, 13);
            lblNumWells.TabIndex = 110;
            lblNumWells.Text = "Number of Wells:";
            lblNumWells.Visible = false;
            //
            // cbNumWells
            //
            cbNumWells.FormattingEnabled = true;
            cbNumWells.ItemHeight = 13;
            cbNumWells.Items.AddRange(new object[] { "4", "6" });
            cbNumWells.Location = new Point(718, 561);
            cbNumWells.MaxDropDownItems = 12;
            cbNumWells.Name = "cbNumWells";
            cbNumWells.Size = new Size(50, 21);
            cbNumWells.TabIndex = 111;
            cbNumWells.Visible = false;
            //
            // frmChemInjHydra
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(919, 806);
            this.Controls.Add(cbNumWells);
            this.Controls.Add(lblNumWells);
            this.Controls.Add(btnNumWells);
            this.Controls.Add(cryptoBox);
            this.Controls.Add(errorBits);
            this.Controls.Add(errorlabel);
            this.Controls.Add(clockBox);
            this.Controls.Add(manualBox);
            this.Controls.Add(reportedvaluesbox);
            this.Controls.Add(mbstatus);
            this.Controls.Add(mbsettingsbox);
            this.Controls.Add(mbconfiglist);
            this.Controls.Add(mbconnect);
            this.Controls.Add(mbcomBox);
            this.Controls.Add(menuStrip1);
            this.Controls.Add(mbmenustrip);
            this.Controls.Add(cicparams_o);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmChemInjHydra";
            this.Text = "Chemical Injection Controller";
            this.FormClosing += new FormClosingEventHandler(frmMultiIO_FormClosing);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            mbmenustrip.ResumeLayout(false);
            mbmenustrip.PerformLayout();
            mbcomBox.ResumeLayout(false);
            mbcomBox.PerformLayout();
            mbsettingsbox.ResumeLayout(false);
            mbsettingsbox.PerformLayout();
            mbstatus.ResumeLayout(false);
            mbstatus.PerformLayout();
            reportedvaluesbox.ResumeLayout(false);
            reportedvaluesbox.PerformLayout();
            cicparams_o.ResumeLayout(false);
            cicparams_o.PerformLayout();
            timedbox.ResumeLayout(false);
            timedbox.PerformLayout();
            autovolumebox.ResumeLayout(false);
            autovolumebox.PerformLayout();
            autotrackingbox.ResumeLayout(false);
            autotrackingbox.PerformLayout();
            manualBox.ResumeLayout(false);
            manualBox.PerformLayout();
            clockBox.ResumeLayout(false);
            clockBox.PerformLayout();
            cryptoBox.ResumeLayout(false);
            cryptoBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
