/*
 * Turns lines of gateway Modbus and route output into the device grid, the register view and the
 * remote-configuration fields, and rewrites log timestamps as absolute times. parse_mb_info builds
 * one grid row per device line into mbinfo_rows and a diagram node into frmGW_log.mbInfoNodes, and
 * update_mb_info_modbusDeviceList then merges those rows into deviceList by Modbus address.
 * parse_mb_show handles one device: it records RouteShow_RadioAddress, and it sets
 * configNodeAddress when remoteConfigTarget is true. The route parsers filter on those two fields,
 * so parse_mb_show must run for a device before its route lines are parsed. Several lookups read
 * deviceList, so they see whatever the last merge left there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Net.Sockets;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;

namespace SyreMex
{
    public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
    {
        /// <summary>
        /// Expects space-separated tokens where token 1 is the Modbus address (0–255) and every
        /// later token is key=value. Lines with fewer than five tokens or a bad address are
        /// dropped. Unknown keys are ignored, and so are tokens that do not split into exactly two
        /// parts: "Name=" yields one part and "a=b=c" yields three.
        /// </summary>
        private void parse_mb_info(string line)
        {
            string[] tokens = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte modbusAddress = 0x00;
            // 0xFF is kept when no Type token appears. A Type token that fails to parse sets this
            // to 0 instead, because TryParse clears its out value.
            byte deviceType = 0xFF;
            int nodeAddress = 0;
            int numRegs = 0;

            int checkinVal = 0;

            int ttlVal = 0;
            int ttlExpected = 0;
            int rssiVal = 0;
            int battVal = 0;

            decimal nodeVersion = 0.0m;
            string nodeVersionStr = "";
            decimal radioVersion = 0.0m;
            string radioVersionStr = "";
            string nodeName = "";

            string checkin = "";
            string ttl = "";
            // TTL stays green unless the threshold checks below lower it. The RSSI cell stays
            // white when no RSSI value parses.
            Color ttlColor = Color.LimeGreen;
            Color rssiColor = Color.White;
            DataGridViewRow dataRow = new DataGridViewRow();

            if (tokens.Length >= 5 && Byte.TryParse(tokens[1], out modbusAddress))
            {
                for (int i = 2; i < tokens.Length; i++)
                {
                    string[] statValues = tokens[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (statValues.Length == 2)
                    {
                        if (statValues[0] == "node")
                        {
                            int.TryParse(statValues[1], out nodeAddress);
                        }
                        else if (statValues[0] == "checkin")
                        {
                            // A non-numeric checkin skips only this token, so the label and the
                            // expected TTL keep any earlier values.
                            if (!int.TryParse(statValues[1], out checkinVal))
                            {
                                continue;
                            }
                            // Whole minutes are shown only for exact multiples of 60: 300 gives "5
                            // min", 90 gives "90 sec" and 30 gives "30 sec".
                            if (checkinVal >= 60 && checkinVal % 60 == 0)
                                checkin = (checkinVal / 60).ToString() + " min";
                            else
                                checkin = checkinVal.ToString() + " sec";
                            // Integer arithmetic gives five check-ins per minute plus 2. 300 gives
                            // 1500/60+2 = 27, 60 gives 7 and 30 gives 150/60+2 = 4.
                            ttlExpected = ((checkinVal * 5) / 60) + 2;
                        }
                        else if (statValues[0] == "ttl")
                        {
                            int.TryParse(statValues[1], out ttlVal);
                        }
                        else if (statValues[0] == "RSSI")
                        {
                            if (!int.TryParse(statValues[1], out rssiVal))
                            {
                                continue;
                            }
                            // The bands are -75 and above green, -76 to -90 yellow and below -90
                            // red. For example, -82 is yellow.
                            if (rssiVal >= -75)
                            {
                                rssiColor = Color.LimeGreen;
                            }
                            else if (rssiVal >= -90)
                            {
                                rssiColor = Color.Yellow;
                            }
                            else
                            {
                                rssiColor = Color.Red;
                            }
                        }
                        else if (statValues[0] == "Batt")
                        {
                            int.TryParse(statValues[1], out battVal);
                        }
                        else if (statValues[0] == "NumRegs")
                        {
                            int.TryParse(statValues[1], out numRegs);
                        }
                        else if (statValues[0] == "Name")
                        {
                            nodeName = statValues[1];
                        }
                        else if (statValues[0] == "NodeVer")
                        {
                            // With exactly one dot the minor part is counted in hundredths:
                            // "r2.05" gives 2.05, and "2.5" also gives 2.05. Without a dot the
                            // whole text is parsed, so "3" gives 3.00. With two or more dots only
                            // the first part is used, so "1.2.3" gives 1.00.
                            statValues[1] = statValues[1].TrimStart(new char[] { 'r' });
                            string[] verNums = statValues[1].Split(new char[] { '.' });
                            if (verNums.Length == 2)
                            {
                                int majVer;
                                int minVer;
                                int.TryParse(verNums[0], out majVer);
                                int.TryParse(verNums[1], out minVer);
                                nodeVersion = majVer + (minVer / 100m);
                            }
                            else
                                decimal.TryParse(verNums[0].TrimStart(new char[] { 'r' }), NumberStyles.Number, CultureInfo.InvariantCulture, out nodeVersion);
                            // The display string always has two decimals, and it stays empty when
                            // no NodeVer token is present.
                            nodeVersionStr = nodeVersion.ToString("0.00");
                        }
                        else if (statValues[0] == "RadioVer")
                        {
                            // The version is parsed after removing leading v/V. Values of 128 or
                            // more carry an offset of 128 that is removed and shown as
                            // "(sleeping)": "V130.5" becomes "2.50 (sleeping)". If parsing fails,
                            // the version shows as "0.00".
                            statValues[1] = statValues[1].TrimStart(new char[] { 'v', 'V' });
                            decimal.TryParse(statValues[1], NumberStyles.Number, CultureInfo.InvariantCulture, out radioVersion);
                            if (radioVersion >= 128.0m)
                            {
                                radioVersion -= 128.0m;
                                radioVersionStr = radioVersion.ToString("0.00") + " (sleeping)";
                            }
                            else
                            {
                                radioVersionStr = radioVersion.ToString("0.00");
                            }
                        }
                        else if (statValues[0] == "Type")
                        {
                            Byte.TryParse(statValues[1], out deviceType);
                        }
                    }
                }
                // The TTL column is filled only when both ttl and checkin produced nonzero values.
                // Otherwise the cell text stays empty and the colour stays green.
                if (ttlVal != 0 && ttlExpected != 0)
                {
                    int checkinTimeInMins;
                    ttl = ttlVal.ToString() + "/" + ttlExpected.ToString();
                    // Check-in minutes use integer division with a floor of 1: 30 s gives 1, 90 s
                    // gives 1 and 300 s gives 5.
                    if (checkinVal < 60)
                        checkinTimeInMins = 1;
                    else
                        checkinTimeInMins = checkinVal / 60;
                    // ttlExpected 2 (check-in under 12 s) never changes the colour. Value 3 turns
                    // orange below 2. Values 4 and 5 turn orange below 2 and yellow below 3.
                    // Larger values use thresholds scaled by check-in minutes. For checkin=300
                    // (expected 27, 5 minutes) the cell is red below 11, orange below 16 and
                    // yellow below 21, so ttl=14 shows orange.
                    switch (ttlExpected)
                    {
                        case 2:
                            break;
                        case 3:
                            if (ttlVal < 2)
                                ttlColor = Color.Orange;
                            break;
                        case 4:
                        case 5:
                            if (ttlVal < 2)
                                ttlColor = Color.Orange;
                            else if (ttlVal < 3)
                                ttlColor = Color.Yellow;
                            break;
                        default:
                            if (ttlVal < ttlExpected - 1 - (3 * checkinTimeInMins))
                                ttlColor = Color.Red;
                            else if (ttlVal < ttlExpected - 1 - (2 * checkinTimeInMins))
                                ttlColor = Color.Orange;
                            else if (ttlVal < ttlExpected - 1 - checkinTimeInMins)
                                ttlColor = Color.Yellow;
                            break;
                    }
                }

                // Batt is divided by 1000 and shown to three decimals, so 3612 gives "3.612".
                float battVoltage = (float)battVal / 1000.0f;
                // The order must match deviceList's columns, because cells 4, 5 and 7 are coloured
                // by position below. The last value records whether this address equals
                // configModbusDevice. The merge never copies that last cell into existing rows.
                string[] rowData = new string[] { modbusAddress.ToString(), nodeAddress.ToString(), sfReg.get_device_abbrev_name(deviceType), nodeName, rssiVal.ToString(), battVoltage.ToString("0.000"), checkin, ttl, ttlVal.ToString(), nodeVersionStr, radioVersionStr, (modbusAddress == configModbusDevice).ToString() };
                // CreateCells builds cells from deviceList's column templates but does not add the
                // row to the grid. update_mb_info_modbusDeviceList adds it later.
                dataRow.CreateCells(deviceList, rowData);
                dataRow.Cells[4].Style.BackColor = rssiColor;
                dataRow.Cells[5].Style.BackColor = getBatteryCellColor(battVal);
                dataRow.Cells[7].Style.BackColor = ttlColor;
                mbinfo_rows.Add(dataRow);

                // parse out node diagram data as well
                frmGW_log.Node n = new frmGW_log.Node();
                // Each diagram node carries the address, RSSI, voltage and the short type name
                // with a leading space.
                n.modbusID = modbusAddress.ToString();
                n.rssi = rssiVal.ToString();
                n.supplyVoltage = battVoltage.ToString();
                n.type = " " + sfReg.get_device_abbrev_name(deviceType);
                frmGW_log.mbInfoNodes.Add(n);
            }
        }

        /// <summary>
        /// Merges mbinfo_rows into deviceList, using cell 0 (the Modbus address text) as the key.
        /// Matching rows are updated in place, grid rows with no match are removed, unmatched new
        /// rows are added, and then the grid is re-sorted.
        /// </summary>
        private void update_mb_info_modbusDeviceList()
        {
            for (int i = 0; i < deviceList.Rows.Count; i++)
            {
                // check if device is in the current list
                bool removeDevice = true;
                for (int j = 0; j < mbinfo_rows.Count; j++)
                {
                    if (deviceList.Rows[i].Cells[0].Value.ToString() == ((DataGridViewRow)mbinfo_rows[j]).Cells[0].Value.ToString())
                    {
                        removeDevice = false;
                        // Copies values and styles for every cell except the last. If mbinfo_rows
                        // holds the same address twice, the later entry wins because the inner
                        // loop does not stop at the first match.
                        for (int x = 0; x < deviceList.Rows[i].Cells.Count - 1; x++)
                        {
                            deviceList.Rows[i].Cells[x].Value = ((DataGridViewRow)mbinfo_rows[j]).Cells[x].Value;
                            deviceList.Rows[i].Cells[x].Style = ((DataGridViewRow)mbinfo_rows[j]).Cells[x].Style;
                        }
                    }
                }

                // remove if this device has fallen off of the gw modbus network
                if (removeDevice)
                {
                    deviceList.Rows.RemoveAt(i);
                    // Stepping back makes the next pass examine the row that shifted into index i
                    // after the removal.
                    i--; // adjust current device list iterator since we removed one from the list
                }
            }

            // Adds the DataGridViewRow instances from mbinfo_rows that are not yet in the grid.
            for (int i = 0; i < mbinfo_rows.Count; i++)
            {
                bool addDevice = true;
                for (int j = 0; j < deviceList.Rows.Count; j++)
                {
                    if (((DataGridViewRow)mbinfo_rows[i]).Cells[0].Value.ToString() == deviceList.Rows[j].Cells[0].Value.ToString())
                    {
                        addDevice = false;
                        break;
                    }
                }

                // add new device if it isnt in the main list
                if (addDevice)
                {
                    deviceList.Rows.Add((DataGridViewRow)mbinfo_rows[i]);
                }
            }

            // With no active sort, the grid is sorted ascending by the "device" column. Otherwise
            // the user's column and direction are applied again so the updated values fall into
            // order.
            if (deviceList.SortedColumn == null || deviceList.SortOrder == SortOrder.None)
            {
                deviceList.Sort(deviceList.Columns["device"], ListSortDirection.Ascending);
            }
            // reset sorting if the user sorted on a column that was replaced
            else if (deviceList.SortOrder == SortOrder.Descending)
            {
                deviceList.Sort(deviceList.SortedColumn, ListSortDirection.Descending);
            }
            else
            {
                deviceList.Sort(deviceList.SortedColumn, ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// Uses the same token format as parse_mb_info. It fills the register view only when
        /// updatingRegView is true and a view is open, and it writes the config fields and log only
        /// when remoteConfigTarget is true. A line with two to four tokens is treated as the
        /// gateway itself, but only if its address equals gwModbusID.
        /// </summary>
        private void parse_mb_show(string line, bool updatingRegView, bool remoteConfigTarget)
        {
            string[] tokens = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            byte modbusAddress = 0x00;
            byte deviceType = 0xFF;
            int nodeAddress = 0;
            int numRegs = 0;
            int ttlVal = 0;
            int rssiVal = 0;
            int battVal = 0;

            int checkinVal = 0;

            decimal nodeVersion = 0.0m;
            string nodeVersionStr = "";
            decimal radioVersion = 0.0m;
            string radioVersionStr = "";
            string nodeName = "";
            if (tokens.Length >= 5 && Byte.TryParse(tokens[1], out modbusAddress))
            {
                for (int i = 2; i < tokens.Length; i++)
                {
                    string[] tagvalues = tokens[i].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (tagvalues.Length == 2)
                    {
                        if (tagvalues[0] == "node")
                        {
                            // If a line holds several node tokens, the last one is kept.
                            // parse_route_show compares route lines against this field.
                            int.TryParse(tagvalues[1], out nodeAddress);
                            // save for use in parsing route show data
                            RouteShow_RadioAddress = nodeAddress;
                        }
                        else if (tagvalues[0] == "checkin")
                        {
                            int.TryParse(tagvalues[1], out checkinVal);
                        }
                        else if (tagvalues[0] == "ttl")
                        {
                            int.TryParse(tagvalues[1], out ttlVal);
                        }
                        else if (tagvalues[0] == "RSSI")
                        {
                            int.TryParse(tagvalues[1], out rssiVal);
                        }
                        else if (tagvalues[0] == "Batt")
                        {
                            int.TryParse(tagvalues[1], out battVal);
                        }
                        else if (tagvalues[0] == "NumRegs")
                        {
                            int.TryParse(tagvalues[1], out numRegs);
                        }
                        else if (tagvalues[0] == "Name")
                        {
                            nodeName = tagvalues[1];
                        }
                        else if (tagvalues[0] == "NodeVer")
                        {
                            tagvalues[1] = tagvalues[1].TrimStart(new char[] { 'r' });
                            string[] verNums = tagvalues[1].Split(new char[] { '.' });
                            if (verNums.Length == 2)
                            {
                                int majVer;
                                int minVer;
                                int.TryParse(verNums[0], out majVer);
                                int.TryParse(verNums[1], out minVer);
                                nodeVersion = majVer + (minVer / 100m);
                            }
                            else
                                decimal.TryParse(verNums[0].TrimStart(new char[] { 'r' }), NumberStyles.Number, CultureInfo.InvariantCulture, out nodeVersion);
                            nodeVersionStr = nodeVersion.ToString("0.00");
                        }
                        else if (tagvalues[0] == "RadioVer")
                        {
                            // Applies the same 128 offset as parse_mb_info. For the remote-config
                            // target it also sets config_isSleeper; a version that fails to parse
                            // counts as not sleeping.
                            decimal.TryParse(tagvalues[1].TrimStart(new char[] { 'v', 'V' }), NumberStyles.Number, CultureInfo.InvariantCulture, out radioVersion);
                            if (radioVersion >= 128.0m)
                            {
                                radioVersion -= 128.0m;
                                radioVersionStr = radioVersion.ToString("0.00") + " (sleeping)";
                                if (remoteConfigTarget)
                                {
                                    config_isSleeper = true;
                                }
                            }
                            else
                            {
                                radioVersionStr = radioVersion.ToString("0.00");
                                if (remoteConfigTarget)
                                {
                                    config_isSleeper = false;
                                }
                            }
                        }
                        else if (tagvalues[0] == "Type")
                        {
                            Byte.TryParse(tagvalues[1], out deviceType);
                        }
                    }
                }

                if (curRegisterView != null && updatingRegView)
                {
                    // find modbus device in list view to pull full node name from
                    DataGridViewRow listRowViewItem = null;
                    // A matching grid row supplies the name in cell 3 when this line had no Name
                    // token.
                    foreach (DataGridViewRow item in deviceList.Rows)
                        if (item.Cells[0].Value.ToString() == modbusAddress.ToString())
                        {
                            listRowViewItem = item;
                            break;
                        }

                    curRegisterView.deviceType = deviceType;
                    curRegisterView.tbNodeType.Text = sfReg.get_device_name(deviceType);
                    curRegisterView.tbModbusid.Text = modbusAddress.ToString();
                    if (!String.IsNullOrEmpty(nodeName))
                        curRegisterView.tbNodeName.Text = nodeName;
                    else if (listRowViewItem != null)
                        curRegisterView.tbNodeName.Text = listRowViewItem.Cells[3].Value.ToString();
                    curRegisterView.tbNodeAddr.Text = nodeAddress.ToString();
                    // The voltage is rounded to three places, so 3612 shows as "3.612 V".
                    curRegisterView.tbBattVolt.Text = Decimal.Round((decimal)battVal / 1000.0m, 3).ToString() + " V";
                    curRegisterView.tbRSSI.Text = rssiVal.ToString() + " dBm";
                    // Type, battery and RSSI are stored as registers 65535, 65532 and 65531. Type
                    // is skipped when it is still 255 (no Type token). Without auto refresh they
                    // go straight into the view; with auto refresh they are queued in regDataList
                    // with other register reads.
                    if (!bAutoRefreshActive)
                    {
                        if (deviceType != 255)
                            curRegisterView.addRegister(new string[] { "65535", deviceType.ToString() });
                        curRegisterView.addRegister(new string[] { "65532", battVal.ToString() });
                        curRegisterView.addRegister(new string[] { "65531", rssiVal.ToString() });
                    }
                    else
                    {
                        if (deviceType != 255)
                            regDataList.Add(new RegData("65535", deviceType.ToString()));
                        regDataList.Add(new RegData("65532", battVal.ToString()));
                        regDataList.Add(new RegData("65531", rssiVal.ToString()));
                    }
                }

                // Copies the parsed identity into the remote-config fields and logs it under
                // configModbusDevice rather than the address parsed from this line.
                if (remoteConfigTarget)
                {
                    configDeviceType = deviceType;
                    configNodeAddress = nodeAddress;
                    configMainVerNum = nodeVersion;
                    configMainVer = nodeVersionStr;
                    configRadioVerNum = radioVersion;
                    configRadioVer = radioVersionStr;
                    configProduct = sfReg.get_device_name(deviceType);
                    GWConfiglog.AppendToLog("Modbus Information: Modbus ID=" + configModbusDevice.ToString() + ",Node Address=" + configNodeAddress.ToString() + ",Device Type=" + configProduct + ",MainFirmware=" + configMainVer + ",RadioFirmware=" + configRadioVer, true);
                }
            }
            else if (tokens.Length >= 2 && Byte.TryParse(tokens[1], out modbusAddress))
            {
                // parse gw modbus registers
                if (gwModbusID == modbusAddress && curRegisterView != null && updatingRegView)
                {
                    // This branch relies on the fixed order of gwconfiglist: item 6 fills the node
                    // address box and item 1 fills the battery box.
                    curRegisterView.deviceType = (byte)0xF7;  // device type of gw controller
                    curRegisterView.tbNodeType.Text = sfReg.get_device_name(0xF7);
                    curRegisterView.tbModbusid.Text = modbusAddress.ToString();
                    curRegisterView.tbNodeName.Text = "";
                    curRegisterView.tbNodeAddr.Text = gwconfiglist.Items[6].SubItems[1].Text;
                    curRegisterView.tbBattVolt.Text = gwconfiglist.Items[1].SubItems[1].Text;
                    curRegisterView.tbRSSI.Text = "";
                    curRegisterView.noderoute.Text = "Gateway";
                }
            }
        }

        /// <summary>
        /// Reads the register number from token 1 and the value from token 3; token 2 is not used.
        /// During auto refresh the pair is buffered in regDataList. Otherwise it is added to the
        /// view, and the default register map is applied again after each register.
        /// </summary>
        private void parse_mb_show_register(string line)
        {
            char[] delimiters = new char[] { ' ' };
            string[] tokens = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length >= 4)
            {
                if (bAutoRefreshActive)
                {
                    RegData reg = new RegData(tokens[1], tokens[3]);
                    regDataList.Add(reg);
                }
                else
                {
                    curRegisterView.addRegister(new string[] { tokens[1], tokens[3] });
                    curRegisterView.applyDefaultRegisterMap(true);
                }
            }
        }

        /// <summary>
        /// Returns "type\nMBID: device\nRSSI: rssi" for the grid row whose address cell matches,
        /// but only when both firmware cells are non-empty. It returns an empty string when no row
        /// qualifies. If several rows match, the last qualifying one wins because the loop does not
        /// break.
        /// </summary>
        public string send_node_data(string address)
        {
			String nodeData = "";

			foreach (DataGridViewRow item in deviceList.Rows)
			{
				if (item.Cells["address"].Value.ToString() == address)
				{
					if (!String.IsNullOrEmpty(item.Cells["mainFW"].Value.ToString()) && !String.IsNullOrEmpty(item.Cells["radFW"].Value.ToString()))
					{
						nodeData = item.Cells["type"].Value.ToString() + "\n" + "MBID: " + item.Cells["device"].Value.ToString() + "\n" + "RSSI: " + item.Cells["rssi"].Value.ToString();
					}
				}
			}

			return nodeData;
        }

        /// <summary>
        /// Every line with six or more tokens first adds the text after the last '=' in its final
        /// token to routeStrings, whatever its node. Only lines for RouteShow_RadioAddress then
        /// build the route text for the register view.
        /// </summary>
        private void parse_route_show(string line, bool updatingRegView)
        {
            char[] delimiters = new char[] { ' ' };
            string[] tokens = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            int nodeAddress = 0;
            string route = "";

            if (tokens.Length >= 6)
            {
                string[] keyValues = tokens[tokens.Length - 1].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (keyValues.Length >= 2)
                {
                    routeStrings.Add(keyValues[keyValues.Length - 1]);
                }
            }

            // nodeAddress is compared with the filter here and then reused below to hold each
            // hop's address.
            if (tokens.Length >= 6 && Int32.TryParse(tokens[1], out nodeAddress))
            {
                // filter out routes that dont pertain to this radio
                if (nodeAddress != this.RouteShow_RadioAddress)
                    return;

                // get the route addresses and RSSIs
                string[] keyValues = tokens[tokens.Length - 1].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (keyValues.Length >= 2)
                {
                    // Hops are separated by ':' and each has the form address(rssi). A final token
                    // such as r=12(-60):1(-70) splits into "12(-60)" and "1(-70)", and each hop
                    // splits into address and RSSI.
                    string[] addresses = keyValues[keyValues.Length - 1].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string addrRSSI in addresses)
                    {
                        string[] addrRSSISplit = addrRSSI.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                        if (addrRSSISplit.Length >= 2 && Int32.TryParse(addrRSSISplit[0], out nodeAddress))
                        {
							// The raw node address is shown unless a grid row with that address
							// and both firmware cells filled supplies its Modbus ID.
							String modbus_str = nodeAddress.ToString();

							// attempt to obtain modbusid, from node address, from the local device list (just like with register view)
							foreach (DataGridViewRow item in deviceList.Rows)
							{
								if (item.Cells["address"].Value.ToString() == nodeAddress.ToString())
								{
									if (!String.IsNullOrEmpty(item.Cells["mainFW"].Value.ToString()) && !String.IsNullOrEmpty(item.Cells["radFW"].Value.ToString()))
									{
										modbus_str = item.Cells["device"].Value.ToString();
										break;
									}
								}
						    }

                            // A hop whose address does not parse is left out. The example above
                            // gives "12 -- ( -60 dBm ) -- > 1 -- ( -70 dBm ) -- > GW " when
                            // neither address is in the grid.
                            route += modbus_str + " -- ( " + addrRSSISplit[1] + " dBm ) -- > ";
                        }
                    }
                    // "GW " is appended even when no hop parsed.
                    route += "GW ";
                }

                // If the final token had no value, route is still empty and the box is cleared.
                if (curRegisterView != null && updatingRegView)
                {
                    curRegisterView.noderoute.Text = route;
                }
            }
        }

        /// <summary>
        /// Finds which device must wake the remote-config target, using the route line for
        /// configNodeAddress. With at most one hop the parent is the gateway, and its support comes
        /// from gw_radio_remote_config_supported. Otherwise the second hop is the parent. If that
        /// hop's address does not parse, nothing is set or logged.
        /// </summary>
        private void parse_route_show_remote_config(string line)
        {
            char[] delimiters = new char[] { ' ' };
            string[] tokens = line.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
            int nodeAddress = 0;

            if (tokens.Length >= 6 && Int32.TryParse(tokens[1], out nodeAddress))
            {
                if (nodeAddress != this.configNodeAddress)
                    return;

                // get the route addresses and RSSIs
                string[] keyValues = tokens[tokens.Length - 1].Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                if (keyValues.Length >= 2)
                {
                    string[] addresses = keyValues[keyValues.Length - 1].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (addresses.Length <= 1)
                    {
                        this.configParentSupportsRemoteConfig = this.gw_radio_remote_config_supported;
                        this.configParent = "the Gateway";
                        GWConfiglog.AppendToLog("Route Information: Modbus ID " + this.configModbusDevice.ToString() + " must be woken up by " + this.configParent, true);
                        return;
                    }
                    // addresses[0] is the target's own entry, so index 1 is the next device toward
                    // the gateway.
                    string[] addrRSSISplit = addresses[1].Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    if (addrRSSISplit.Length >= 2 && Int32.TryParse(addrRSSISplit[0], out nodeAddress))
                    {
                        foreach (DataGridViewRow item in deviceList.Rows)
                        {
                            if (item.Cells["address"].Value.ToString() == nodeAddress.ToString())
                            {
                                if (!String.IsNullOrEmpty(item.Cells["mainFW"].Value.ToString()) && !String.IsNullOrEmpty(item.Cells["radFW"].Value.ToString()))
                                {
                                    this.configParent = "Modbus ID" + item.Cells["device"].Value.ToString();
                                    decimal deviceRadVer;
                                    // The radio firmware cell holds the display string from
                                    // parse_mb_info. A value with the "(sleeping)" suffix does not
                                    // parse, so such a parent is marked unsupported.
                                    if (decimal.TryParse(item.Cells["radFW"].Value.ToString(), out deviceRadVer))
                                    {
                                        if (frmMain.RadioSupportsRemoteWakeup(deviceRadVer))
                                        {
                                            this.configParentSupportsRemoteConfig = true;
                                        }
                                        else
                                        {
                                            this.configParentSupportsRemoteConfig = false;
                                        }
                                    }
                                    else
                                    {
                                        this.configParentSupportsRemoteConfig = false;
                                    }
                                    GWConfiglog.AppendToLog("Route Information: Modbus ID " + this.configModbusDevice.ToString() + " must be woken up by " + this.configParent, true);
                                    return;
                                }
                            }
                        }
                        // A parent not found in the grid with firmware filled is named by its node
                        // address and is assumed to support remote configuration.
                        this.configParent = "Node Address " + addrRSSISplit[0];
                        this.configParentSupportsRemoteConfig = true;
                        GWConfiglog.AppendToLog("Route Information: Modbus ID " + this.configModbusDevice.ToString() + " must be woken up by " + this.configParent, true);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the log grid from the top and rewrites each timestamp, held as an elapsed TimeSpan
        /// in the "g" format, as powerOnTime plus that span: "1:02:03" becomes power-on time plus 1
        /// h 2 min 3 s. Rows whose timestamp does not parse keep their text because the exception
        /// is swallowed. Rows with a null event type are skipped.
        /// </summary>
        private void convert_log_timestamps(DateTime powerOnTime)
        {
            foreach (DataGridViewRow row in logWindow.logGridView.Rows)
            {
                if (row.Cells["eventType"].Value != null)
                {
                    try
                    {
						TimeSpan ts;
						const string format = "g";
						string str = row.Cells["timestamp"].Value.ToString();

                        ts = TimeSpan.ParseExact(str, format, CultureInfo.CurrentCulture);
                        row.Cells["timestamp"].Value = powerOnTime.Add(ts);
                    }
                    catch
                    {
					}

                    // The check comes after the conversion, so the first POWERON row is converted
                    // too, and every row below it is left unchanged.
                    if (row.Cells["eventType"].Value.ToString() == "POWERON")
                    {
                        return; // no point going beyond the power on event
                    }
                }
            }
        }
    }
}
