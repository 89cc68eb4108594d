/*
 * Moves the V3 system settings between the owner's device data and this window's boxes, and back
 * out to the controller. FILL_systemSettings copies parentForm.cic_data into the boxes. On Apply,
 * READ_systemSettings checks that every numeric box parses. Only then does the settings write go
 * out, either through the owner's remote-config path or as console commands from commands(), sent
 * one by one by SET_systemSettings. RC_systemSettingsPayload packs the same boxes as tagged bytes.
 * This order matters because num throws on text that is not a number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    // The controller V3's "System Settings" window: pressure range, temperature source and high-temperature
    // shutoff, sensor offset, minimum levels, sight tube, fluid-level change, pump voltage adjust, and the
    // variable-speed pump's calibration time limit and pump range ("cic 0 caltimelimit N", "cic 0 pumprangemv N",
    // chosen). Written after the sibling frmChemInjV3LiteBCO_settings; the owner reads, writes and saves these
    // boxes directly.
    public partial class frmChemInjV3Settings : Form
    {
        /// <summary>
        /// The owner supplies the device data, SendCommand, the remote-config flag and the refresh
        /// after a successful write.
        /// </summary>
        private frmChemInjV3 parentForm;

        public frmChemInjV3Settings(frmChemInjV3 parent)
        {
            InitializeComponent();
            parentForm = parent;
        }

        /// <summary>
        /// float.Parse throws on empty or non-numeric text, so callers run READ_systemSettings
        /// first.
        /// </summary>
        private static float num(TextBox tb)
        {
            return float.Parse(tb.Text.Trim(), CultureInfo.InvariantCulture);
        }

        // the device's values into the boxes
        public void FILL_systemSettings()
        {
            Chem_Inj_Data_V3 d = parentForm.cic_data;
            PRESSURE_low.Text = d.scaleLow.ToString(CultureInfo.InvariantCulture);
            PRESSURE_high.Text = d.scaleHigh.ToString(CultureInfo.InvariantCulture);
            // Bit 0 of tempSensorBits picks the wired sensor over the Modbus register; bit 1
            // enables the high-temperature shutoff. For example, 3 checks both rbTempSensor and
            // enableHighTemp.
            rbTempSensor.Checked = (d.tempSensorBits & 0x01) != 0;
            rbTempMbRegister.Checked = !rbTempSensor.Checked;
            enableHighTemp.Checked = (d.tempSensorBits & 0x02) != 0;
            HIGHTEMP.Text = d.hightempShutoff.ToString(CultureInfo.InvariantCulture);
            OFFS.Text = d.sensorOffset.ToString(CultureInfo.InvariantCulture);
            MINLEVEL.Text = d.MinTankLevel.ToString();
            tbSightTubeBottom.Text = d.sightTubeBottom.ToString(CultureInfo.InvariantCulture);
            tbSightTubeTop.Text = d.sightTubeTop.ToString(CultureInfo.InvariantCulture);
            TDIAM.Text = d.sightTubeDiam.ToString(CultureInfo.InvariantCulture);
            tbFlcMinChange.Text = d.minChangeFLC.ToString(CultureInfo.InvariantCulture);
            tbFlcInterval.Text = d.intervalFLC.ToString();
            tbMinColumnLevel.Text = d.MinColumnLevel.ToString();
            tbPumpConstVoltageAdjust.Text = d.VoltageAdjust.ToString();
            chkbxVariableSpeedPump.Checked = d.bVariableSpeedPump;
            tbCalTimeLimitVSP.Text = d.calTimeLimitMinutes.ToString();
            // Millivolts are shown as volts with one decimal, e.g. 4500 becomes "4.5". A value
            // like 4520 also shows "4.5" and is written back as 4500.
            tbPumpRange.Text = (d.pumpRangemV / 1000.0f).ToString("0.0", CultureInfo.InvariantCulture);
        }

        // "" when every box holds a number, else the names of the boxes that do not
        public string READ_systemSettings()
        {
            string errors = "";
            float f;
            // The checkbox and radio buttons are not checked here. An empty box fails TryParse, so
            // it is reported.
            foreach (TextBox tb in new TextBox[] { PRESSURE_low, PRESSURE_high, HIGHTEMP, OFFS, MINLEVEL, tbSightTubeBottom, tbSightTubeTop,
                                                   TDIAM, tbFlcMinChange, tbFlcInterval, tbMinColumnLevel, tbPumpConstVoltageAdjust, tbCalTimeLimitVSP, tbPumpRange })
            {
                if (!float.TryParse(tb.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                {
                    // Each failing box adds a dash line, e.g. "-HIGHTEMP\n-OFFS\n", which
                    // applyButton_Click shows as is.
                    errors += "-" + tb.Name + "\n";
                }
            }
            return errors;
        }

        // the console commands that write the boxes, as the sibling's settings window sends them
        private List<KeyValuePair<SerialCommand, string>> commands()
        {
            List<KeyValuePair<SerialCommand, string>> c = new List<KeyValuePair<SerialCommand, string>>();
            // Entries keep the order in which they are added, and SET_systemSettings sends them in
            // that order.
            Action<SerialCommand, string> add = (cmd, text) => c.Add(new KeyValuePair<SerialCommand, string>(cmd, text));
            add(SerialCommand.CIC_SCALE, "cic 0 scale " + PRESSURE_low.Text.Trim() + " " + PRESSURE_high.Text.Trim());
            // This is the same bit layout FILL_systemSettings decodes: sensor plus shutoff sends
            // 3, the register with no shutoff sends 0.
            add(SerialCommand.CIC_TEMP_SENSOR, "cic 0 temp.sensor " + ((rbTempSensor.Checked ? 1 : 0) | (enableHighTemp.Checked ? 2 : 0)));
            add(SerialCommand.CIC_HIGHTEMP, "cic 0 hightemp " + HIGHTEMP.Text.Trim());
            add(SerialCommand.CIC_OFFS, "cic 0 offs " + OFFS.Text.Trim());
            add(SerialCommand.CIC_MINLEVEL, "cic 0 minlevel " + MINLEVEL.Text.Trim());
            // The top of the sight tube goes out as theight and the bottom as toffset.
            add(SerialCommand.CIC_THEIGHT, "cic 0 theight " + tbSightTubeTop.Text.Trim());
            add(SerialCommand.CIC_TOFFSET, "cic 0 toffset " + tbSightTubeBottom.Text.Trim());
            add(SerialCommand.CIC_TDIAM, "cic 0 tdiam " + TDIAM.Text.Trim());
            add(SerialCommand.CIC_FLC_MINCHANGE, "cic 0 FLC.MINCHANGE " + tbFlcMinChange.Text.Trim());
            add(SerialCommand.CIC_FLC_INTERVAL, "cic 0 FLC.INTERVAL " + tbFlcInterval.Text.Trim());
            add(SerialCommand.CIC_MIN_COLUMN_LEVEL, "cic 0 mincollevel " + tbMinColumnLevel.Text.Trim());
            add(SerialCommand.CIC_VOLTAGE_ADJUST, "cic 0 voltageadjust " + tbPumpConstVoltageAdjust.Text.Trim());
            add(SerialCommand.CIC_CALTIME, "cic 0 caltimelimit " + tbCalTimeLimitVSP.Text.Trim());
            // The volts box is turned back to whole millivolts by truncation, e.g. "4.5" gives
            // 4500.
            add(SerialCommand.CIC_PUMPRANGE_MV, "cic 0 pumprangemv " + (int)(num(tbPumpRange) * 1000));
            return c;
        }

        /// <summary>
        /// Stops at the first command SendCommand does not confirm and returns false. Commands sent
        /// before it stay applied on the controller.
        /// </summary>
        public bool SET_systemSettings()
        {
            foreach (KeyValuePair<SerialCommand, string> c in commands())
            {
                statusLabel.Text = "Setting " + c.Value + "...";
                if (!parentForm.SendCommand(c.Key, c.Value, 5))
                {
                    statusLabel.Text = "Timed out: " + c.Value;
                    return false;
                }
            }
            statusLabel.Text = "Success";
            return true;
        }

        // over the air: each value after its tag (little-endian, as parseTag reads them)
        public byte[] RC_systemSettingsPayload()
        {
            // Each entry is one tag byte followed by its value: 4 bytes for a float, 2 for a
            // ushort, 1 for the temperature bits.
            List<byte> p = new List<byte>();
            Action<sfConfig.NCConfigTag, byte[]> add = (tag, value) => { p.Add((byte)tag); p.AddRange(value); };
            add(sfConfig.NCConfigTag.CHEM_INJ_SCALE_LOW, BitConverter.GetBytes(num(PRESSURE_low)));
            add(sfConfig.NCConfigTag.CHEM_INJ_SCALE_HIGH, BitConverter.GetBytes(num(PRESSURE_high)));
            add(sfConfig.NCConfigTag.TEMP_SENSOR_BITS, new byte[] { (byte)((rbTempSensor.Checked ? 1 : 0) | (enableHighTemp.Checked ? 2 : 0)) });
            add(sfConfig.NCConfigTag.HIGH_TEMP_SHUTOFF, BitConverter.GetBytes(num(HIGHTEMP)));
            add(sfConfig.NCConfigTag.CHEM_INJ_SENSOR_OFFS, BitConverter.GetBytes(num(OFFS)));
            // The ushort cast drops the fraction, e.g. 12.7 is sent as 12.
            add(sfConfig.NCConfigTag.MIN_TANK_LEVEL, BitConverter.GetBytes((ushort)num(MINLEVEL)));
            add(sfConfig.NCConfigTag.CHEM_INJ_SIGHT_TUBE_DIAM, BitConverter.GetBytes(num(TDIAM)));
            add(sfConfig.NCConfigTag.SIGHT_TUBE_BOTTOM, BitConverter.GetBytes(num(tbSightTubeBottom)));
            add(sfConfig.NCConfigTag.SIGHT_TUBE_TOP, BitConverter.GetBytes(num(tbSightTubeTop)));
            add(sfConfig.NCConfigTag.CIC_V3_MIN_COLUMN_LEVEL, BitConverter.GetBytes((ushort)num(tbMinColumnLevel)));
            add(sfConfig.NCConfigTag.CIC_V3_VOLTAGE_ADJUST, BitConverter.GetBytes((ushort)num(tbPumpConstVoltageAdjust)));
            add(sfConfig.NCConfigTag.CIC_V3_CALTIMELIMIT, BitConverter.GetBytes((ushort)num(tbCalTimeLimitVSP)));
            // Volts become millivolts in 2 bytes, e.g. 4.5 is sent as 4500.
            add(sfConfig.NCConfigTag.CIC_V3_PUMPRANGE_MV, BitConverter.GetBytes((ushort)(num(tbPumpRange) * 1000)));
            return p.ToArray();
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            string errors = READ_systemSettings();
            // Nothing is sent while any box fails to parse, which keeps num from throwing later.
            if (errors != "")
            {
                MessageBox.Show(errors, "Invalid Entries", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The remote path goes through the owner and the console path through
            // SET_systemSettings. Only a successful write makes the owner re-read the controller's
            // settings.
            if (parentForm.bRemoteConfig ? parentForm.RC_SET_systemSettings(true) : SET_systemSettings())
            {
                parentForm.GET_settingsController(true);
            }
        }

        // closing only hides the window: the owner keeps it
        private void frmChemInjV3Settings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user is turned into Hide. Other close reasons, such as the owner
            // or the application closing, still close the window.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
