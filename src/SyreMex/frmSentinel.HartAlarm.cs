/*
 * Reads the HART alarm inputs from this form, checks them and writes them to the device as four
 * serial commands: high alarm, low alarm, alarm source and alarm interval, in that order, each
 * with a wait of 5. The buttons stay locked from the first command until success or the first
 * failed command, which stops the sequence. Two menu handlers open the radio stats window and
 * help.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The rest of frmSentinel: the HART alarm settings writer and the menu handlers no fragment holds
    public partial class frmSentinel
    {
        //returns true if write successful, false otherwise
        public bool setHARTAlarmSettings()
        {
            float alarmLow, alarmHigh;
            bool lowValid = false;
            bool highValid = false;

            //parse threshold entry
            lowValid = float.TryParse(alarmLoVal2.Text, out alarmLow) || !chkbxAlarmLo2.Checked || alarmLoVal2.Text == String.Empty;
            highValid = float.TryParse(alarmHiVal2.Text, out alarmHigh) || !chkbxAlarmHi2.Checked || alarmHiVal2.Text == String.Empty;
            if (chkbxAlarmLo2.Checked && chkbxAlarmHi2.Checked)
            {
                // With both boxes checked, equal nonzero values are rejected, e.g. 5 and 5, but 0
                // and 0 pass, as does low 3 with high 7.
                if ((alarmLow == alarmHigh && alarmHigh != 0) || alarmLow > alarmHigh)
                {
                    MessageBox.Show("Low alarm value must be less than high alarm value.", "Invalid Alarm Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    a2statuslabel.Text = "Failed: Low alarm must be less than high alarm.";
                    return false;
                }
            }

            if (!lowValid || !highValid)
            {
                a2statuslabel.Text = "Failed: invalid alarm parameters";
                return false;
            }
            // An unchecked box or empty text sends 0 for that threshold.
            if (!chkbxAlarmLo2.Checked || alarmLoVal2.Text == String.Empty)
            {
                alarmLow = 0f;
            }
            if (!chkbxAlarmHi2.Checked || alarmHiVal2.Text == String.Empty)
            {
                alarmHigh = 0f;
            }

            // alarm source 0-3 = PV, SV, TV, QV; alarm interval 0 (checkin interval), 5 or 15 seconds
            int source = cbHartSource.SelectedIndex < 0 ? 0 : cbHartSource.SelectedIndex;
            // Index 1 gives 5, index 2 gives 15, and any other index, including -1 for no
            // selection, gives 0.
            int interval = cbAlarmInterval.SelectedIndex == 1 ? 5 : (cbAlarmInterval.SelectedIndex == 2 ? 15 : 0);

            // Every return after this point calls unlockButtons, so a new exit path must do the
            // same.
            lockButtons();
            a2statuslabel.Text = "Setting high alarm";
            // A failure resets curCommand to NONE and returns at once; commands already sent are
            // not undone.
            if (!SendCommand(SerialCommand.SENSOR_ALARM1, "sensor alarm1 " + alarmHigh.ToString(), 5))
            {
                a2statuslabel.Text = "Timed out setting high alarm";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            a2statuslabel.Text = "Setting low alarm";
            if (!SendCommand(SerialCommand.SENSOR_ALARM2, "sensor alarm2 " + alarmLow.ToString(), 5))
            {
                a2statuslabel.Text = "Timed out setting low alarm";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            a2statuslabel.Text = "Setting alarm source";
            if (!SendCommand(SerialCommand.HART_ALARM_SOURCE, "hart alarmsource " + source.ToString(), 5))
            {
                a2statuslabel.Text = "Timed out setting alarm source";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            a2statuslabel.Text = "Setting alarm interval";
            if (!SendCommand(SerialCommand.PROGRAM_ALARM_INTERVAL, "program alarmInterval " + interval.ToString(), 5))
            {
                a2statuslabel.Text = "Timed out setting alarm interval";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            a2statuslabel.Text = "Success";
            unlockButtons();
            return true;
        }

        private void radioStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // BringToFront raises the window when it is already open behind others.
            radioStatsConfig.Show();
            radioStatsConfig.BringToFront();
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }
    }
}
