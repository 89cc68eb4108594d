using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmPressureScoutTests
    {
        static string config(frmPressureScout f, int row)
        {
            return Reflect.Get<ListView>(f, "a2configlist").Items[row].SubItems[1].Text;
        }

        static string reported(frmPressureScout f, int row)
        {
            return Reflect.Get<ListView>(f, "a2registerlist").Items[row].SubItems[2].Text;
        }

        static string status(object form)
        {
            return Reflect.Get<ToolStripStatusLabel>(form, "statuslabel").Text;
        }

        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        static void text(object form, string box, string value)
        {
            Reflect.Get<Control>(form, box).Text = value;
        }

        static string box(object form, string name)
        {
            return Reflect.Get<Control>(form, name).Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmPressureScout open()
        {
            frmPressureScout f = StandIn.OpenFromMain<frmPressureScout>("Pressure Scout");
            StandIn.WaitFor(() => config(f, 3) != "Unknown" && box(f, "alarmLoVal") == "Disabled" && f.curCommand == SerialCommand.NONE);
            return f;
        }

        static T dialog<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                Assert.Equal("Pressure Scout", f.Text);
                Assert.Equal("COM9 Open", box(f, "a2comStatus"));
                Assert.Equal(new[] { "Pressure Scout", "0.90", "2.60", "0x00A1B2C4" }, Enumerable.Range(0, 4).Select(i => config(f, i)));
                Assert.Equal("1", box(f, "modbusidbox"));
                Assert.Equal("1 minute", box(f, "checkinbox"));
                Assert.Equal("0", box(f, "cbRadioNetwork"));
                Assert.Equal("PSI", box(f, "scalingType"));
                Assert.Equal("Disabled", box(f, "txtScaleLow"));
                Assert.Equal("Connected -62dBm", Reflect.Get<ToolStripMenuItem>(f, "radioStateMenuItem").Text);
            }
        }

        [Fact]
        public void RadioStateIsPolledAgainAfterACheckin()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                click(f, "btnUpdateRegisters_Click");
                ToolStripMenuItem radio = Reflect.Get<ToolStripMenuItem>(f, "radioStateMenuItem");
                radio.Text = "Unknown";
                StandIn.WaitFor(() => radio.Text == "Connected -62dBm");
            }
        }

        [Fact]
        public void AppliesChangedSettingsAndReadsThemBack()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                text(f, "modbusidbox", "7");
                text(f, "nodenamebox", "well3");
                text(f, "checkinbox", "5 minutes");
                text(f, "cbRadioNetwork", "3");
                text(f, "cbRadioGroup", "5");
                text(f, "cryptoKey", "123");
                text(f, "scalingType", "Custom");
                text(f, "txtScaleLow", "0");
                text(f, "txtScaleHigh", "200");
                text(f, "txtScaleOffset", "1");
                Reflect.Get<CheckBox>(f, "chkbxAlarmHi").Checked = true;
                text(f, "alarmHiVal", "80");
                text(f, "samplebox", "15 seconds");
                click(f, "btnApplyAllSettings_Click");

                text(f, "modbusidbox", "");
                text(f, "txtScaleHigh", "");
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("7", box(f, "modbusidbox"));
                Assert.Equal("well3", box(f, "nodenamebox"));
                Assert.Equal("5 minutes", box(f, "checkinbox"));
                Assert.Equal("3", box(f, "cbRadioNetwork"));
                Assert.Equal("5", box(f, "cbRadioGroup"));
                Assert.Equal("123", box(f, "cryptoKey"));
                Assert.Equal("Custom", box(f, "scalingType"));
                Assert.Equal("200", box(f, "txtScaleHigh"));
                Assert.Equal("1", box(f, "txtScaleOffset"));
                Assert.Equal("80", box(f, "alarmHiVal"));
                Assert.Equal("15 seconds", box(f, "samplebox"));
                Assert.Equal("Disabled", box(f, "alarmLoVal"));
            }
        }

        [Fact]
        public void ReportShowsTheSensorValues()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                click(f, "btnUpdateRegisters_Click");
                Assert.Equal("100", reported(f, 6));
                Assert.Equal("3600", reported(f, 13));
                Assert.InRange(float.Parse(reported(f, 8)), 0, 100);
                Assert.Equal(reported(f, 8), reported(f, 9));
                Assert.Equal("Update Reported Sensor Values", box(f, "btnUpdateRegisters"));
            }
        }

        [Fact]
        public void ZeroCalibrationAndSpecificGravityDialogsWriteTheDevice()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                click(f, "analogSensorZeroToolStripMenuItem_Click");
                frmPressureScout_zero zero = dialog<frmPressureScout_zero>();
                Assert.Equal("0", box(zero, "zeroValue"));
                click(zero, "zeroSensor_Click");
                Assert.Equal("Success", box(zero, "status"));
                text(zero, "deadband", "4");
                click(zero, "setDeadband_Click");
                text(zero, "deadband", "");
                zero.updateForm();
                Assert.NotEqual("0", box(zero, "zeroValue"));
                Assert.Equal("4", box(zero, "deadband"));
                click(zero, "zeroReset_Click");
                Assert.Equal("0", box(zero, "zeroValue"));

                click(f, "sensorCalibrationToolStripMenuItem_Click");
                frmPressureScout_cal cal = dialog<frmPressureScout_cal>();
                click(cal, "calLow_Click");
                System.Threading.Thread.Sleep(1000);
                click(cal, "calHigh_Click");
                Assert.Equal("Success", box(cal, "status"));
                Assert.NotEqual("", box(cal, "calLowValue"));
                Assert.Contains(" / ", box(cal, "calScaleOffset"));

                click(f, "specificGravityToolStripMenuItem_Click");
                frmPressureScout_specGravity gravity = dialog<frmPressureScout_specGravity>();
                Assert.Equal("1.000", gravity.specGravbox.Text);
                gravity.specGravbox.Text = "0.85";
                click(gravity, "setSpecGrav_Click");
                gravity.specGravbox.Text = "3";
                Assert.False(gravity.setSpecificGravity());
                click(f, "specificGravityToolStripMenuItem_Click");
                Assert.Equal("0.850", gravity.specGravbox.Text);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                text(f, "modbusidbox", "12");
                click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("type=\"PRESSURE_SCOUT\"", File.ReadAllText(file));

                text(f, "modbusidbox", "30");
                click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                text(f, "modbusidbox", "");
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("12", box(f, "modbusidbox"));
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmPressureScout offline = new frmPressureScout((string)null);
            offline.Show();
            click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", box(offline, "a2comStatus"));
            Assert.True(Reflect.Get<GroupBox>(offline, "gbSettingsDevice").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", box(offline, "modbusidbox"));
            text(offline, "modbusidbox", "44");
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            click(offline, "offlineButton_Click");
            Assert.Equal("No COM Port Open", box(offline, "a2comStatus"));
            Assert.False(Reflect.Get<GroupBox>(offline, "gbSettingsDevice").Enabled);
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                click(f, "debugTerminalToolStripMenuItem_Click");
                Assert.Contains("Device Name: SENTINEL MINI", dialog<frmDebug>().debugterminal.Text);
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            StandIn.UpdatesThroughNodeLoad("pressurescout", open, "PressureScout_r0.95.fwi", "Fenletec Pressure Scout module r0.95", f => Assert.Equal("0.95", config(f, 1)));
        }

        [Fact]
        public void ParserReadsRadioStatsAfterSettingsAndTakesANetworkBelow16AsUnknown()
        {
            frmPressureScout f = new frmPressureScout((string)null);
            frmRadioStatsConfig stats = Reflect.Get<frmRadioStatsConfig>(f, "radioStatsConfig");
            f.curCommand = SerialCommand.RADIO_STATS;
            Reflect.Call(f, "StringParser", "STATS: Radio Stats Settings: 1 12\r\n");
            Assert.True(stats.chkRadioStatsEnable.Checked);
            Assert.Equal("12", stats.tbRadioStatsInterval.Text);

            f.curCommand = SerialCommand.RADIO_SHOW;
            Reflect.Call(f, "StringParser", "network = 3\r\n");
            Assert.Equal(0xFFFFu, Reflect.Get<uint>(f, "currentNetworkIndex"));
            Reflect.Call(f, "StringParser", "network = 19\r\n");
            Assert.Equal(3u, Reflect.Get<uint>(f, "currentNetworkIndex"));
            f.Dispose();
        }
    }
}
