/*
 * Turns comma-separated gateway log and node-statistics lines into rows of the log window's grids,
 * and handles the device-list and button events that start or end remote configuration of a Modbus
 * device. Both parsers split a line on commas, drop empty fields, and write nothing unless
 * logWindow exists. Times are elapsed seconds, shown as day:hh:mm:ss; convert_stats_timestamps can
 * later rewrite the stats times as absolute dates from a power-on time. Starting configuration
 * first checks wireless firmware-update state through mbcommand, then moves the remote state
 * machine. Cancel closes whichever configuration form is open and then sends the device to sleep.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Globalization;

namespace SyreMex
{
    public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
    {
        #region FIRMWARE UPDATE METHODS

        /// <summary>
        /// Expected layout is elapsed seconds, milliseconds, event tag, then tag-specific fields.
        /// Each recognised tag adds at most one row of four cells: formatted time, milliseconds,
        /// category and message. Empty fields are removed by the split, so ",," collapses and later
        /// fields move down one index.
        /// </summary>
        private void parse_log_show(string line)
        {
            string[] tokens = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Fewer than three fields, or no log window, means the line is ignored without any
            // message.
            if (tokens.Length >= 3 && this.logWindow != null)
            {
				uint timestamp;
				uint tsday;
				uint tshour;
				uint tsminute;
				uint tssecond;
				ushort timestampmsec;

                // Both numbers must parse; milliseconds must fit a ushort (0 to 65535), otherwise
                // the whole line is dropped.
                if (uint.TryParse(tokens[0], out timestamp) && ushort.TryParse(tokens[1], out timestampmsec))
                {
					// Convert from Unix epoch to #-day hh:mm:ss since last power on.
					tsday = timestamp / 86400;
					// Worked example: 90061 seconds gives day 1 and 90061 % 86400 = 3661, so 1
					// hour; 3661 % 3600 = 61, so 1 minute and 1 second, shown as "1:01:01:01".
					tshour = (timestamp % 86400) / 3600;
					tsminute = (timestamp % 3600) / 60;
					tssecond = timestamp % 60;

                    // Tags match exactly and case-sensitively; any tag not listed falls through
                    // and adds no row.
                    switch (tokens[2])
                    {
						case "SYSTIME":
							// Any fields after the tag are ignored for this event.
							logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
														   timestampmsec.ToString(),
														   "TIME",
														   "Gateway Daily Timestamp");
							break;								

						// These tags are recognised but deliberately produce no row.
						case "UNKNOWN":
						case "NONE":
							break;

						// The message is field 3 only; a message that itself held commas was
						// already split, so only its text before the first comma is shown.
						case "INFO":
							logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
														   timestampmsec.ToString(),
														   "INFO",
														   tokens.Length > 3 ? tokens[3] : "");
							break;

						case "WARNING":
							logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
														   timestampmsec.ToString(),
														   "WARNING",
														   tokens.Length > 3 ? tokens[3] : "");
							break;

						case "ERROR":
							logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
														   timestampmsec.ToString(),
														   "ERROR",
														   tokens.Length > 3 ? tokens[3] : "");
							break;

						// Field count picks the text: five fields add supply voltage and version,
						// four add only voltage, and any other count shows the plain power-on
						// text.
						case "POWERON":
							if (tokens.Length == 5)
							{
								logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
															   timestampmsec.ToString(),
															   "POWERON",
															   "Gateway Powered On (Cold Boot), SupplyVoltage=" + tokens[3] + "mV, Version=" + tokens[4]);
							}
							else if (tokens.Length == 4)
							{
								logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
															   timestampmsec.ToString(),
															   "POWERON",
															   "Gateway Powered On (Cold Boot), SupplyVoltage=" + tokens[3] + "mV");
							}
							else
							{
								logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
													   timestampmsec.ToString(),
													   "POWERON",
													   "Gateway Powered On (Cold Boot)");
							}							
							break;

						case "REBOOT":
							// A four-field line whose reason is one of these six words becomes a
							// BOOTUP row such as "Gateway Watchdog Reboot"; any other four-field
							// reason becomes a REBOOT row instead.
							if(tokens.Length == 4 && (tokens[3] == "Power Up" || tokens[3] == "Watchdog" || tokens[3] == "Software"
								 || tokens[3] == "External" || tokens[3] == "Brownout" || tokens[3] == "Unknown"))
							{
								logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
															   timestampmsec.ToString(),
															   "BOOTUP",
															   "Gateway " + tokens[3] + " Reboot");
							}
							else if (tokens.Length == 4)
							{								
								logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
															   timestampmsec.ToString(),
															   "REBOOT",
															   "Reboot Reason: " + tokens[3]);
							}
							else if (tokens.Length == 5)
							{
								// Five fields add supply voltage and six add voltage and version;
								// three fields, or seven or more, add no row.
								logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
															   timestampmsec.ToString(),
															   "BOOTUP",
															   "Gateway " + tokens[3] + " Reboot, SupplyVoltage=" + tokens[4] + "mV");
							}
							else if (tokens.Length == 6)
                            {
								logWindow.logGridView.Rows.Add(string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
															   timestampmsec.ToString(),
															   "BOOTUP",
															   "Gateway " + tokens[3] + " Reboot, SupplyVoltage=" + tokens[4] + "mV, Version=" + tokens[5]);
							}
							break;

						case "SLAVEADDED":
						case "MODBUSIDADDED":
							// Field layout: 3 Modbus ID, 4 radio address, 5 device type, 6 RSSI, 7
							// battery mV, 8 check-in interval in seconds, 10 optional PPM; field 9
							// is not shown.
							if (tokens.Length >= 10)
							{
								int timeout;
								// An unparsable interval leaves timeout at 0, which is shown as "0
								// sec".
								int.TryParse(tokens[8], out timeout);
								string timeoutStr;
								// Only whole minutes of at least 60 switch to minutes: 300 gives
								// "5 min", while 90 gives "90 sec" and 45 gives "45 sec".
								if (timeout < 60 || timeout % 60 != 0)
									timeoutStr = timeout.ToString() + " sec";
								else
								{
									int timeoutMin = timeout / 60;
									timeoutStr = timeoutMin.ToString() + " min";
								}
								int deviceType;
								// An unparsable type leaves 0, which is still passed to
								// get_device_abbrev_name.
								int.TryParse(tokens[5], out deviceType);
								string body = "Modbus device " + tokens[3] + " Added, Radio Address " + tokens[4] + ", " + sfReg.get_device_abbrev_name(deviceType)
											  + ", Checkin Interval=" + timeoutStr
											  + ", RSSI=" + tokens[6]
											  + ", BattmV=" + tokens[7];
								// PPM is appended only when an eleventh field is present.
								if (tokens.Length > 10)
								{
									body += ", PPM=" + tokens[10];
								}
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"NODEINFO",
									body
									);
							}
							break;

						case "SLAVETIMEOUT":
							// Same field layout and interval formatting as the added case; only
							// the verb in the message differs.
							if (tokens.Length >= 10)
							{
								int timeout;
								int.TryParse(tokens[8], out timeout);
								string timeoutStr;
								if (timeout < 60 || timeout % 60 != 0)
									timeoutStr = timeout.ToString() + " sec";
								else
								{
									int timeoutMin = timeout / 60;
									timeoutStr = timeoutMin.ToString() + " min";
								}
								int deviceType;
								int.TryParse(tokens[5], out deviceType);
								string body = "Modbus device " + tokens[3] + " Timed Out, Radio Address " + tokens[4] + ", " + sfReg.get_device_abbrev_name(deviceType)
											  + ", Checkin Interval=" + timeoutStr
											  + ", RSSI=" + tokens[6]
											  + ", BattmV=" + tokens[7];
								if (tokens.Length > 10)
								{
									body += ", PPM=" + tokens[10];
								}
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"NODEINFO",
									body
									);
							}
							break;

						case "SLAVECHANGED":
							// Layout for a change: 3 Modbus ID, 6 radio address, 7 new device
							// type, 8 RSSI, 9 battery mV, 10 new interval in seconds, 12 PPM.
							// Unlike the added case, PPM is required here, so at least 13 fields
							// are needed.
							if (tokens.Length >= 13)
							{
								int newTimeout;
								int.TryParse(tokens[10], out newTimeout);
								string newTimeoutStr;
								if (newTimeout < 60 || newTimeout % 60 != 0)
									newTimeoutStr = newTimeout.ToString() + " sec";
								else
								{
									int newTimeoutMinutes = newTimeout / 60;
									newTimeoutStr = newTimeoutMinutes.ToString() + " min";
								}
								int typeid;
								int.TryParse(tokens[5], out typeid);
								int newTypeid;
								int.TryParse(tokens[7], out newTypeid);
								// The name comes from the new type in field 7, not from field 5.
								string body = "Modbus device " + tokens[3] + " Changed, Radio Address " + tokens[6] + ", " + sfReg.get_device_abbrev_name(newTypeid)
											  + ", Checkin Interval=" + newTimeoutStr
											  + ", RSSI=" + tokens[8]
											  + ", BattmV=" + tokens[9]
											  + ", PPM=" + tokens[12];
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"WARNING",
									body
									);    
							}
							break;

						case "SETTINGS":
							// Any fields after the tag are ignored; the row text is fixed.
							logWindow.logGridView.Rows.Add(
								string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
								timestampmsec.ToString(),
								"SETTINGS",
								"Gateway Settings Saved"
								);
							break;

						case "RSDSETTINGS":
							logWindow.logGridView.Rows.Add(
								string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
								timestampmsec.ToString(),
								"SETTINGS",
								"Remote Shutdown Settings Saved"
								);
							break;

						case "RSDENERGIZE":
							if(tokens.Length >= 12)
							{
								// Field 3 is the line number, 4 and 5 the watched device and
								// register, and 6 to 8 are joined with spaces after "=". Fields 10
								// and 11 name the relay that was switched; field 9 is not used in
								// this case.
								string body = "Line " + tokens[3] + ": Modbus Device " + tokens[4] + " Register[" + tokens[5] + "]=" + tokens[6] + " " + tokens[7] + " " +tokens[8]
											  + ": ENERGIZED Modbus Device " + tokens[10] + " Relay " + tokens[11];
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"RSD",
									body
									);
							}
							break;

						case "RSDDEENERGIZE":
							if (tokens.Length >= 12)
							{
								string readingCount = "";
								// Field 9 is a reading count shown only when it is not exactly
								// "1"; for "3" the text gains " (3 readings) ".
								if (tokens[9] != "1")
								{
									readingCount = " (" + tokens[9] + " readings) ";
								}
								string body = "Line " + tokens[3] + ": Modbus Device " + tokens[4] + " Register[" + tokens[5] + "]=" + tokens[6] + " " + tokens[7] + " " + tokens[8] + readingCount
											  + ": DEENERGIZED Modbus Device " + tokens[10] + " Relay " + tokens[11];
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"RSD",
									body
									);
							}
							break;

						case "RSDFAILSAFE":
							// Only eight fields are needed because no register value is reported;
							// "???" stands in the message where the value would be, and the relay
							// comes from fields 6 and 7.
							if (tokens.Length >= 8)
							{
								string body = "Line " + tokens[3] + ": Modbus Device " + tokens[4] + " Register[" + tokens[5] + "]=???" 
											  + ": FAILSAFE DEENERGIZED Modbus Device " + tokens[6] + " Relay " + tokens[7];
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"RSD",
									body
									);
							}
							break;

						case "RSDUNLATCH":
							if (tokens.Length >= 8)
							{
								// Only fields 6 and 7 appear in the message, though at least eight
								// fields are still required.
								string body = "ENERGIZED LATCHED RELAY Modbus Device " + tokens[6] + " Relay " + tokens[7];
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"RSD",
									body
									);
							}
							break;

						case "REMOTECONFSTART":
							// Start and end of a session both need fields 3 (Modbus ID) and 4
							// (radio address), and share the REMOTECONFIG category.
							if (tokens.Length >= 5)
							{
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"REMOTECONFIG",
									"Session started with Modbus Device " + tokens[3] + ", Radio Address " + tokens[4]
									);
							}
							break;

						case "REMOTECONFEND":
							if (tokens.Length >= 5)
							{
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"REMOTECONFIG",
									"Session ended with Modbus Device " + tokens[3] + ", Radio Address " + tokens[4]
									);
							}
							break;

						case "FWUPDATE":
							// Gateway and radio firmware events share the FIRMWARE category; field
							// 3 is the status text shown as-is.
							if (tokens.Length >= 4)
							{
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"FIRMWARE",
									"Gateway Firmware Update: " + tokens[3]
									);
							}
							break;

						case "RADIOUPDATE":
							if (tokens.Length >= 4)
							{
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"FIRMWARE",
									"Radio Firmware Update: " + tokens[3]
									);
							}
							break;

						case "RADIORESET":
							// Field 3 is the reset reason, shown unchanged.
							if (tokens.Length >= 4)
							{
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
									"RADIORESET",
									"Reset Reason: " + tokens[3]
								   );
							}
							break;

						case "OTAFW":
							if (tokens.Length >= 4)
							{
								// Field 3 becomes the whole message.
								logWindow.logGridView.Rows.Add(
									string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond),
									timestampmsec.ToString(),
								   "OTA FIRMWARE", tokens[3]);
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the first column of the stats grid from elapsed text (for example "1:01:01:01")
		/// to a DateTime computed as powerOnTime plus that span. Parsing uses the TimeSpan "g"
		/// format in the current culture, which reads that text as days, hours, minutes and
		/// seconds.
		/// </summary>
		public void convert_stats_timestamps(DateTime powerOnTime)
		{
			// This fixed comparison value is never updated inside the loop.
			TimeSpan timeSpan = new TimeSpan(long.MaxValue);
			TimeSpan timestamp = new TimeSpan();
			foreach (DataGridViewRow row in logWindow.dgvNodeStatsDetail.Rows)
			{
				// Rows with an empty first cell are skipped without stopping the walk.
				if (row.Cells[0].Value != null)
				{
					try
					{
						timestamp = TimeSpan.ParseExact(row.Cells[0].Value.ToString(), "g", CultureInfo.CurrentCulture);
						if (timeSpan.CompareTo(timestamp) > 0)
						{
							// The cell now holds a DateTime instead of a string.
							row.Cells[0].Value = powerOnTime.Add(timestamp);
						}
						else
						{	// Data is now in chronological order, no more entries to convert
							return;
						}
					}
					catch
					{
						// The first cell that is not in that format, such as one already
						// converted, ends the walk; any rows after it are left unchanged.
						return;
					}
				}
			}
		}
			
		/// <summary>
		/// Field layout: 0 elapsed seconds, 1 milliseconds, 2 connection-attempt seconds, 3 slave
		/// address, 4 RSSI, 5 SNR, 6 alpha, 7 noise floor, 8 connection-attempt milliseconds, 9
		/// battery. A line that passes every check adds one 13-cell row through
		/// nodeStatsTab_addRow.
		/// </summary>
		private void parse_stats_show(string line)
        {
            string[] tokens = line.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            byte slave;
            // The slave must parse as a byte and lie from 1 to 240, so "0" and "241" are rejected
            // and "300" fails the byte parse.
            if (tokens.Length >= 10 && this.logWindow != null && byte.TryParse(tokens[3], out slave) && slave > 0 && slave < 241)
            {
                uint timestamp;

                string devTypeStr = "Unknown";
                string rNumStr = "Unknown";
                // Looks up the slave in the device list to get its column 1 and 2 values; with no
                // match both stay "Unknown", and the first match wins.
                foreach (DataGridViewRow row in this.deviceList.Rows)
                {
                    // Matching is by text, so a cell holding "07" would not match slave 7, whose
                    // text is "7".
                    int cmp = row.Cells[0].Value.ToString() == slave.ToString() ? 0 : -1;

                    if (cmp == 0)
                    {
                        rNumStr = row.Cells[1].Value.ToString();
                        devTypeStr = row.Cells[2].Value.ToString();
                        break;
                    }
                }

                ushort timestampmsec, battery;
                uint attemptconnsec, attemptconnmsec;
                ushort rssi, snr, alpha, noisefloor;

                // All nine numeric fields must parse or nothing is added; negative values such as
                // "-80" fail a ushort parse.
                if (uint.TryParse(tokens[0], out timestamp) &&
                   ushort.TryParse(tokens[1], out timestampmsec) &&
                   uint.TryParse(tokens[2], out attemptconnsec) &&
                   ushort.TryParse(tokens[4], out rssi) &&
                   ushort.TryParse(tokens[5], out snr) &&
                   ushort.TryParse(tokens[6], out alpha) &&
                   ushort.TryParse(tokens[7], out noisefloor) &&
                   uint.TryParse(tokens[8], out attemptconnmsec) &&
                   ushort.TryParse(tokens[9], out battery))
                {
                    // Noise floor divided by SNR, times 100, truncated: noise floor 5 with SNR 20
                    // gives 25.
                    uint bitErrors = (uint)(((float)noisefloor / (float)snr) * 100);

                    string readabletimestamp = "";

                    if (uint.TryParse(tokens[0], out timestamp))
                    {
                        // Convert from Unix epoch to #-day hh:mm:ss since last power on.
                        uint tsday = timestamp / 86400;
                        uint tshour = (timestamp % 86400) / 3600;
                        uint tsminute = (timestamp % 3600) / 60;
                        // Worked example: 3725 seconds gives day 0, hour 1, minute 2 and second 5,
                        // shown as "0:01:02:05".
                        uint tssecond = timestamp % 3600 % 60;
                        readabletimestamp = string.Format("{0}:{1:00}:{2:00}:{3:00}", tsday, tshour, tsminute, tssecond);
                    }


                    // Cell order is fixed and must match the node-stats grid's columns: time,
                    // lookup values, then the raw numbers and the computed value last.
                    string[] data =
                    {
                        readabletimestamp,
                        rNumStr,
                        devTypeStr,
                        timestampmsec.ToString(),
                        attemptconnsec.ToString(),
                        slave.ToString(),
                        rssi.ToString(),
                        snr.ToString(),
                        alpha.ToString(),
                        noisefloor.ToString(),
                        attemptconnmsec.ToString(),
                        battery.ToString(),
                        bitErrors.ToString()
                    };

                    this.logWindow.nodeStatsTab_addRow(data);
                }
            }
        }

		#endregion

		#region GW COMMS (device list user event)

		/// <summary>
		/// Opens the register view for the slave in the double-clicked row, but only while the
		/// device list is enabled.
		/// </summary>
		public void deviceList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (deviceList.Enabled)
            {
                try
                {
                    DataGridView.HitTestInfo hit = deviceList.HitTest(e.X, e.Y);

                    // Clicks below the last row are ignored.
                    if (hit.RowIndex >= deviceList.Rows.Count)
                        return;

                    int slave;

                    // Requires the left button, a column index below 11, and a first cell that
                    // parses as an integer slave number.
                    if ((e.Button == MouseButtons.Left) && (hit.ColumnIndex < 11) &&
                        int.TryParse(deviceList.Rows[hit.RowIndex].Cells[0].Value.ToString(), out slave))
                    {
                        this.ShowRegisterView(slave);
						if(this.curRegisterView.chkbxAutoRefresh.Checked)
						{
							// Stopping before setting the interval and starting again restarts the
							// countdown, so the first automatic refresh comes 5000 ms after the
							// view opens.
							this.mbshowAutoRefreshTimer.Stop();
							this.mbshowAutoRefreshTimer.Interval = 5000;
							this.mbshowAutoRefreshTimer.Start();
						}
					}
                }
                catch (Exception)
                {
                    // Any exception while opening the view ends up here and is reported only in
                    // the status text.
                    gwcomStatus.Text = "Failed to show Modbus device list.";
                }
            }
        }

        private void deviceList_Resize(object sender, EventArgs e)
        {
            // Switching to None and back to Fill makes the grid recompute its fill column widths
            // for the new size.
            deviceList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            deviceList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        private void btnStartConfig_Click(object sender, EventArgs e)
        {
            // Cleared before the queries below, so the pending test starts from false on every
            // click.
            otafw_has_pending = false;

            if (otafw_supported)
            {
                gwstatuslabel.Text = "Checking whether firmware update is active...";

                // Either query failing ends the click without a message here or any state change.
                if (!mbcommand(GWCommand.OTAFW_STATUS, "otafw status", 3))
                    return;

                if (!mbcommand(GWCommand.OTAFW_SHOW, "otafw show", 6))
                    return;

                // An active (unpaused) pending update blocks remote configuration; a paused one
                // does not.
                if (!otafw_paused && otafw_has_pending)
                {
                    MessageBox.Show("A wireless firmware update is currently active, so remote configuration is unavailable at this time. Please pause the transfer or try again later.", "Remote Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // This check runs after the firmware-update check, so an active update is reported
            // before an unsupported device is.
            if (!bDeviceIsDC3)
            {
                GWConfiglog.AppendToLog("DCiii Toolkit does not support this device. Connect via Modbus or the FenleTec Toolkit to configure.", true);
                MessageBox.Show("DCiii Toolkit does not support this device. Connect via Modbus or the FenleTec Toolkit to configure.", "Invalid Device", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // Nothing happens unless a device is selected. From disconnected, the query step
            // starts; during wake-up, a second click cancels it; in any other state the click does
            // nothing.
            if(configModbusDevice != 0)
			{
                if (this.curState == RemoteState.REMOTE_DISCONNECTED)
                {
                    RemoteStateMachine(RemoteState.REMOTE_QUERY_MODBUS_DEVICE_INFO);
                }
                else if (this.curState == RemoteState.REMOTE_WAKEUP || this.curState == RemoteState.REMOTE_WAKEUP_WAIT)
                {
                    RemoteStateMachine(RemoteState.REMOTE_WAKEUP_CANCEL);
                }
            }
        }

		/// <summary>
		/// Only the first non-null configuration form, checked in this fixed order, is confirmed
		/// and closed. If any confirmation is declined, the form is shown and focused again and the
		/// method returns, so the device is not sent to sleep.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
        {
            if (config != null)
            {
                // For device type 45, zero saved program steps and unsaved steps each need an
                // extra Yes; No is the default button in both prompts.
                if(config.lastDevType == 45)
                {
                    if(config.count_saved_programsteps() == 0)
                    {
                        DialogResult answer = MessageBox.Show("The Modbus device that you configured has no Modbus program steps defined. The Modbus device does not have a Modbus ID, and therefore cannot be remotely configured beyond this point.\n\nAre you sure you want to proceed?",
                            "Confirm Empty Program Steps",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (answer != DialogResult.Yes)
                        {
                            config.Show();
                            config.Focus();
                            return;
                        }
                    }
                    else if (config.count_unsaved_programsteps() > 0)
                    {
                        DialogResult answer = MessageBox.Show("The Modbus device that you configured has unsaved Modbus program steps. The unsaved Modbus program steps will not take effect until saved.\n\nAre you sure you want to proceed?",
                            "Confirm Unsaved Program Steps",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                        if (answer != DialogResult.Yes)
                        {
                            config.Show();
                            config.Focus();
                            return;
                        }
                    }
                }

                if (!config.confirmChanges())
                {
                    config.Show();
                    config.Focus();
                    return;
                }

                config.Close();
            }
            else if (config_MIOM != null)
			{
                if (!config_MIOM.confirmChanges())
                {
                    config_MIOM.Show();
                    config_MIOM.Focus();
                    return;
                }

                config_MIOM.Close();
			}
            else if (config_WIOM != null)
            {
                if (!config_WIOM.confirmChanges())
                {
                    config_WIOM.Show();
                    config_WIOM.Focus();
                    return;
                }

                config_WIOM.Close();
            }
            else if (config_WRSD != null)
            {
                if (!config_WRSD.confirmChanges())
                {
                    config_WRSD.Show();
                    config_WRSD.Focus();
                    return;
                }

                config_WRSD.Close();
            }
            else if (config_HART != null)
            {
                if (!config_HART.confirmChanges())
                {
                    config_HART.Show();
                    config_HART.Focus();
                    return;
                }

                config_HART.Close();
            }
            else if (config_Chem_Inj != null)
            {
                if (!config_Chem_Inj.confirmChanges())
                {
                    config_Chem_Inj.Show();
                    config_Chem_Inj.Focus();
                    return;
                }

                config_Chem_Inj.Close();
            }
            else if (config_PresScout != null)
            {
                if (!config_PresScout.confirmChanges())
                {
                    config_PresScout.Show();
                    config_PresScout.Focus();
                    return;
                }

                config_PresScout.Close();
            }
            else if (config_LinkScout != null)
            {
                if (!config_LinkScout.confirmChanges())
                {
                    config_LinkScout.Show();
                    config_LinkScout.Focus();
                    return;
                }

                config_LinkScout.Close();
            }
            else if (config_TiltScout != null)
            {
                if (!config_TiltScout.confirmChanges())
                {
                    config_TiltScout.Show();
                    config_TiltScout.Focus();
                    return;
                }

                config_TiltScout.Close();
            }
            else if (config_ChemInjV3 != null)
            {
                if (!config_ChemInjV3.confirmChanges())
                {
                    config_ChemInjV3.Show();
                    config_ChemInjV3.Focus();
                    return;
                }

                config_ChemInjV3.Close();
            }

            // Reached when no form was open as well, so cancel always ends with a sleep request
            // once the confirmations pass.
            RemoteStateMachine(RemoteState.REMOTE_GOTO_SLEEP);

            // Set device list's check box cells back to unchecked
            foreach (var row in deviceList.Rows)
            {
                ((DataGridViewRow)row).Cells["Configure"].Value = false.ToString();
            }
            // Pushes the reset value into a cell that is still being edited, so an open check box
            // also shows unchecked.
            deviceList.RefreshEdit();
        }

		/// <summary>
		/// Launches configuration only for a selected device in the connected state. BeginInvoke
		/// queues the launch on the UI thread, to run after this click handler returns.
		/// </summary>
		private void btnConfigure_Click(object sender, EventArgs e)
        {
            if(configModbusDevice != 0 && this.curState == RemoteState.REMOTE_CONNECTED)
                this.BeginInvoke(new NullDelegate(this.RemoteConfig_launch));
        }

		#endregion
	}
}
