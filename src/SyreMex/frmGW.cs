/*
 * Part of the gateway form: it keeps the open register view in step with the gateway's latest
 * register list and sends the gateway query commands (device info, register show, route show), the
 * map refresh running behind a busy-wait dialog. It also turns RS-485 debug log lines into
 * colour-coded text for the debug window and its log file, and handles menu items, switching
 * between COM and TCP, and settings import and export. The query methods set gwstatuslabel.Text
 * first, and its TextChanged handler passes that text to the busy-wait dialog while one is shown.
 * Device commands need an open serial port or TCP socket. parse485detail depends on line order: a
 * received-frame line stores the Modbus ID and opcode that a later read-request line prints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;
using System.Linq;
using SyreMex.Extensions;
using System.Threading;
using System.IO;

namespace SyreMex
{
    public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
    {
        #region OFFLINE FUNCTIONS

        #region REGISTER VIEWS
        /// <summary>
        /// Merges the register view's rows with regDataList the way two sorted lists are merged. A
        /// gateway address lower than the current row's address is added, an equal one updates the
        /// row's value, and a higher one means the row has left the gateway and is removed.
        /// Addresses are compared as text, so the walk assumes the table rows are in the same text
        /// order as the sorted list.
        /// </summary>
        public void updateAutoRefreshRegisterView()
        {
            // Current Index of Register View
            int indexOfTable = 0;
            // Starts as the first row's bound register, or null when the view is empty. The loop
            // reloads it before each use.
            frmGW_mbshow.mbreg curTableEntry = curRegisterView.registerTable.Rows.Count > indexOfTable ? (frmGW_mbshow.mbreg)curRegisterView.registerTable.Rows[indexOfTable].DataBoundItem : null;

            // Current number of rows in register view
            int numRegisters = curRegisterView.registerTable.Rows.Count;

            // Current index of regDataList
            int indexOfGWData = 0;

            // Sorted with the default string comparer, the same text ordering string.Compare uses
            // below. "100" therefore sorts before "99".
            List<RegData> sortedList = regDataList
                .OrderBy(r => r.Address).ToList();

            // Fixed at the start. Unlike numRegisters, it never changes, because nothing is added
            // to or removed from the sorted list.
            int numGWRegisters = sortedList.Count;

             // Stops as soon as either side runs out. The two blocks after the loop then trim or
             // append whatever is left.
             while (indexOfTable < numRegisters && indexOfGWData < numGWRegisters)
            {
                // Update Table Entry
                curTableEntry = (frmGW_mbshow.mbreg)curRegisterView.registerTable.Rows[indexOfTable].DataBoundItem;
                // The gateway entry at the current merge position. Its Address is text and is
                // matched against the row's numeric address turned into text.
                RegData gwRegData = sortedList.ElementAt(indexOfGWData);

                // A negative result means the gateway holds an address that the table has not
                // reached yet. A positive result means the table row has no match left in the
                // gateway list.
                int isEqual = string.Compare(gwRegData.Address, curTableEntry.AddressValue.ToString());

                // If new register
                if (0 > isEqual)
                {
                    // Only the gateway index moves forward. The same table row is compared again
                    // against the next gateway entry, and numRegisters grows so the loop bound
                    // counts the new row.
                    curRegisterView.addRegister(new string[] { gwRegData.Address, gwRegData.Value });
                    // Called after every add, update and removal here, so each change to the table
                    // gets the default register map again.
                    curRegisterView.applyDefaultRegisterMap(true);
                    numRegisters++;
                    indexOfGWData++;
                }
                else if (0 == isEqual)
                {
                    // Set only when the gateway text parses into the row's type. A value that does
                    // not parse leaves the row as it is.
                    bool updateVal = false;
                    // Collects the parsed value. Only the fields for the row's type are filled,
                    // and TYPE_CODE is set only in the two-register 32-bit case.
                    frmGW_mbshow.mbreg_struct val = new frmGW_mbshow.mbreg_struct();
                    // Check if our table entry is a 32 bit type
                    if ((TYPE_CODE.UINT32 == curTableEntry.RegValueType || TYPE_CODE.INT32 == curTableEntry.RegValueType || TYPE_CODE.FLOAT32 == curTableEntry.RegValueType) &&
                        indexOfGWData + 1 < numGWRegisters && indexOfTable + 1 < curRegisterView.registerTable.Rows.Count)
                    {
                        // The 32-bit types span two registers, so both indices move to the next
                        // pair here. Together with the increments at the end of this branch, the
                        // pair is used up even when the second check below fails.
                        indexOfGWData++;
                        // The second gateway register of the pair.
                        RegData twoSuccessiveList = sortedList.ElementAt(indexOfGWData);
                        indexOfTable++;
                        // The table row that should hold the second half of the 32-bit value.
                        frmGW_mbshow.mbreg twoSuccessiveTable = (frmGW_mbshow.mbreg)curRegisterView.registerTable.Rows[indexOfTable].DataBoundItem;
                        // Reuses isEqual to check that the next gateway address matches the next
                        // table row.
                        isEqual = string.Compare(twoSuccessiveList.Address, twoSuccessiveTable.AddressValue.ToString());

                        ushort val0;
                        ushort val1;

                        // Combines the pair only when both addresses line up, the second row is
                        // UINT16, and both gateway values parse as 16-bit unsigned numbers.
                        if (0 == isEqual && TYPE_CODE.UINT16 == twoSuccessiveTable.RegValueType &&
                            ushort.TryParse(gwRegData.Value, out val0) && ushort.TryParse(twoSuccessiveList.Value, out val1))
                        {// two successive addresses in register list were the same, while there are two successive 16 bit values in our list.
                            // This means we're displaying a 32 bit number, be it int or float
                            val.TYPE_CODE = curTableEntry.RegValueType;
                            // The lower address goes into UINT16_1 and the next address into
                            // UINT16_0. For example, 40001 = 16968 and 40002 = 0 give UINT16_1 =
                            // 16968 and UINT16_0 = 0.
                            val.UINT16_1 = val0;
                            val.UINT16_0 = val1;
                            updateVal = true; 
                        }
                    }                    
                    else if (TYPE_CODE.UINT16 == curTableEntry.RegValueType)
                    {
                        // A plain unsigned 16-bit register takes the gateway text as is, for
                        // example "65535".
                        ushort val0;
                        if (ushort.TryParse(gwRegData.Value, out val0))
                        {
                            val.UINT16_0 = val0;
                            updateVal = true;
                        }
                    }
                    else if (TYPE_CODE.INT16 == curTableEntry.RegValueType)
                    {
                        // Signed 16-bit registers accept a leading minus, for example "-32768".
                        short val0;
                        if (short.TryParse(gwRegData.Value, out val0))
                        {
                            val.INT16_0 = val0;
                            updateVal = true;
                        }
                    }
                    else if (TYPE_CODE.UINT32_ENRON == curTableEntry.RegValueType)
                    {
                        // The ENRON types carry a whole 32-bit value in one register entry, so the
                        // text is parsed directly with no pairing.
                        uint val0;
                        if (uint.TryParse(gwRegData.Value, out val0))
                        {
                            val.ULONG32_0 = val0;
                            updateVal = true;
                        }
                    }
                    else if (TYPE_CODE.INT32_ENRON == curTableEntry.RegValueType)
                    {
                        // Signed 32-bit ENRON value, parsed from a single entry.
                        int val0;
                        if (int.TryParse(gwRegData.Value, out val0))
                        {
                            val.LONG32_0 = val0;
                            updateVal = true;
                        }
                    }
                    else if (TYPE_CODE.FLOAT32_ENRON == curTableEntry.RegValueType)
                    {
                        // Float ENRON value, parsed with the current culture's number format.
                        float val0;
                        if (float.TryParse(gwRegData.Value, out val0))
                        {
                            val.FLOAT32_0 = val0;
                            updateVal = true;
                        }
                    }

                    // Writes the row only when the formatted new value differs from the shown one,
                    // so unchanged registers skip the update and the remap.
                    if (updateVal && 0 !=
                        string.Compare(val.ToString(), curTableEntry.Value))
                    {
                        // Setting RegValue is the only change to an existing row. Its address and
                        // type stay as they are.
                        curTableEntry.RegValue = val;
                        curRegisterView.applyDefaultRegisterMap(true);
                    }

                    // A matched row uses up one entry on each side. A 32-bit pair has already
                    // moved both indices once above.
                    indexOfGWData++;
                    indexOfTable++;
                }
                else
                { // If removed register 
                    // The table row has no gateway entry. The gateway index stays, so the same
                    // gateway entry is compared with the row that now takes this position.
                    curRegisterView.removeRegister(curTableEntry);
                    curRegisterView.applyDefaultRegisterMap(true);
                    // Keeps the loop bound equal to the shrinking row count. indexOfTable is not
                    // advanced because the next row has moved into this position.
                    numRegisters--;
                }
            }

            // Grab address remaining
            if (indexOfTable < numRegisters)
            {
                // Rows past the last gateway address are no longer reported by the gateway.
                int remainV = numRegisters - indexOfTable;
                for (int i = 0; i < remainV; i++)
                {
                    // Always removes the current last row. Taking remainV rows off the end removes
                    // exactly the rows the merge never reached.
                    curRegisterView.removeRegister((frmGW_mbshow.mbreg)curRegisterView.registerTable.Rows[curRegisterView.registerTable.Rows.Count - 1].DataBoundItem);
                    curRegisterView.applyDefaultRegisterMap(true);
                    indexOfTable++;
                }
            }
            else if (indexOfGWData < numGWRegisters)
            {
                // Gateway addresses beyond the last table row are new.
                int remainG = numGWRegisters - indexOfGWData;
                for (int i = 0; i < remainG; i++)
                {
                    // Appended in sorted order, so the table ends in the same order as the gateway
                    // list.
                    curRegisterView.addRegister(new string[] { sortedList.ElementAt(indexOfGWData).Address, sortedList.ElementAt(indexOfGWData).Value });
                    curRegisterView.applyDefaultRegisterMap(true);
                    indexOfGWData++;
                }
            }

            // Repaints the grid once after all the changes.
            curRegisterView.registerTable.Refresh();
        }
        #endregion REGISTER VIEWS



        #endregion OFFLINE FUNCTIONS



        #region FUNCTIONS

        #region COMMUNICATION FUNCTIONS


        /// <summary>
        /// Re-reads the registers of the device in the current register view. For a device other
        /// than the gateway itself, it also re-reads the route table. Returns false when nothing is
        /// connected, when the ID is out of range or when a command fails.
        /// </summary>
        private bool RefreshRegisterView()
        {
            // No command is sent without an open serial port or TCP socket.
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // Accepts device IDs 1 to 240 and also the gateway's own Modbus ID. Any other ID,
                // for example 0 or 241, returns false without sending anything.
                if ((curRegisterView.ModbusID >= 1 && curRegisterView.ModbusID <= 240) || curRegisterView.ModbusID == gwModbusID)
                {
                    // Sends "mb show" or "mb show2" for this ID. A failed command ends the refresh
                    // with false.
                    if (GET_modbusDeviceRegisters(curRegisterView.ModbusID))
                    {
                        // The gateway's own registers need no route information, so that case
                        // returns true straight away.
                        if (gwModbusID != curRegisterView.ModbusID)
                        {
                            // A remote device needs a non-zero RouteShow_RadioAddress and a
                            // deviceType other than 255. Otherwise it is reported as timed out of
                            // the gateway.
                            if (RouteShow_RadioAddress != 0 && curRegisterView.deviceType != 255)
                            {
                                // The result of the route query becomes the result of the whole
                                // refresh.
                                return GET_routeInfo();
                            }
                            else
                            {
                                // Tells the user to refresh the device list. The refresh is then
                                // reported as failed.
                                MessageBox.Show("Modbus ID " + curRegisterView.ModbusID.ToString() + " has timed out of the Gateway. Please refresh the Gateway's list of Modbus devices.", "Modbus Device Timed Out", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the gateway for its list of Modbus devices. Before sending, it empties the
        /// device-info rows, the log's info nodes and the firmware node table, so the answer fills
        /// empty collections.
        /// </summary>
        private bool GET_modbusDeviceInfo()
        {
            // Setting this text also updates a visible busy-wait dialog through
            // gwstatuslabel_TextChanged.
            gwstatuslabel.Text = "Getting Modbus device information";
            bool retValue = false;
            // Cleared before and after the command, so the flag never stays set once this method
            // returns.
            mbinfo_started = false;
            mbinfo_rows.Clear();
            frmGW_log.mbInfoNodes.Clear();
            otaFileMgr.firmwareNodes.Rows.Clear();

            if (extended_info_supported)
            {
                // Gateways that support extended info get "mb info2". Others get "mb info". Both
                // send 5 and null as the remaining mbcommand arguments.
                retValue = mbcommand(GWCommand.MB_INFO, "mb info2", 5, null);
            }
            else
            {
                retValue = mbcommand(GWCommand.MB_INFO, "mb info", 5, null);
            }
            mbinfo_started = false;

            return retValue;
        }

        /// <summary>
        /// Sends the register-show command for one Modbus ID. For example, ID 12 gives "mb show
        /// 12", or "mb show2 12" with extended info.
        /// </summary>
        private bool GET_modbusDeviceRegisters(int modbusid)
        {
            gwstatuslabel.Text = "Getting Modbus device's registers";
            bool retValue = false;

            if (extended_info_supported)
            {
                retValue = mbcommand(GWCommand.MB_SHOW, "mb show2 " + modbusid.ToString(), 5, null);
            }
            else
            {                
                retValue = mbcommand(GWCommand.MB_SHOW, "mb show " + modbusid.ToString(), 5, null);
            }

            return retValue;
        }

        /// <summary>
        /// Empties routeStrings before "route show", so the list holds only this query's routes.
        /// refreshNetworkMap_BusyWait later passes it to the network map.
        /// </summary>
        private bool GET_routeInfo()
        {
            gwstatuslabel.Text = "Getting route information";
            routeStrings.Clear();

            return mbcommand(GWCommand.ROUTE_SHOW, "route show", 5, null);
        }
        #endregion COMMUNICATION FUNCTIONS

        #region DEVICE LIST
        /// <summary>
        /// Makes the Configure check box column behave as a single choice. It also records which
        /// device to configure and whether that device is a Mirador or Vista type.
        /// </summary>
        private void deviceList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header rows (index -1) and every other column are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex == deviceList.Columns["Configure"].Index)
            {
                // Cells hold the text of a boolean, so a checked box compares equal to
                // true.ToString(), which is "True".
                if (deviceList[e.ColumnIndex, e.RowIndex].Value.ToString() == true.ToString())
                {
                    foreach (DataGridViewRow dr in deviceList.Rows)
                    {
                        if (dr.Index != e.RowIndex)
                        {
                            // Unchecks every other row. Each assignment can raise this handler
                            // again; with a false value that call skips this loop and only
                            // recounts.
                            DataGridViewCell chk = dr.Cells["Configure"];
                            chk.Value = false.ToString();
                        }
                    }
                }
                // Cleared first, so with no checked row the configure button stays disabled and
                // the device is 0.
                configModbusDevice = 0;
                this.btnStartConfig.Enabled = false;
                foreach (DataGridViewRow dr in deviceList.Rows)
                {
                    // int.TryParse runs only for a checked row because of the && short-circuit.
                    // The first column must hold the numeric Modbus ID.
                    if (dr.Cells["Configure"].Value.ToString() == true.ToString() &&
                        int.TryParse(dr.Cells[0].Value.ToString(), out configModbusDevice))
                    {
                        btnStartConfig.Enabled = true;
                        // The third column holds the device type name. "Mirador" and "Vista" set
                        // bDeviceIsDC3.
                        bDeviceIsDC3 = ("Mirador" == dr.Cells[2].Value.ToString() || "Vista" == dr.Cells[2].Value.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// A DataGridView check box raises CellValueChanged only after its edit is committed.
        /// Committing here makes the handler above run at the click rather than when the cell loses
        /// focus.
        /// </summary>
        private void deviceList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (deviceList.IsCurrentCellDirty && deviceList.CurrentCell.Value != null)
            {
                deviceList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion DEVICE LIST

        #region RS485 DEBUG
        /// <summary>
        /// Opens the RS-485 debug window and switches the gateway's debug output on. The window is
        /// created once and reused.
        /// </summary>
        private void viewRS485Details()
        {
            if (gw485 == null)
            {
                gw485 = new frmGW485(this);
            }

            // Turns debug output on, then sets the debug mask. The 100 ms pauses space the two
            // commands apart and block the UI thread while they wait.
            SendString("dbgon");
            Thread.Sleep(100);
            SendString("cell set debug 0x207F");
            Thread.Sleep(100);
            gw485.Show();
            gw485.Focus();
        }
        /// <summary>
        /// Only checks the menu item. If it was not already checked, its CheckStateChanged handler
        /// does the actual work.
        /// </summary>
        private void btnRS485Details_Click(object sender, EventArgs e)
        {
            rS485DebugToolStripMenuItem.Checked = true;
        }
        /// <summary>
        /// Checking the item starts RS-485 debugging and unchecking it stops it. Without a
        /// connection the item is forced back to unchecked.
        /// </summary>
        private void rS485DebugToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            if (true == serialPort.IsOpen || tcpSocketOpened)
            {
                if (rS485DebugToolStripMenuItem.Checked)
                {
                    viewRS485Details();
                }
                else
                {
                    // Shutdown reverses the start-up order: the debug mask is set first and debug
                    // output is switched off after it.
                    SendString("cell set debug 0x7F");
                    Thread.Sleep(100);
                    SendString("dbgoff");
                    Thread.Sleep(100);
                }
            }
            else
            {
                // Resets the item. It is already unchecked when this runs, so this causes no
                // further debug commands.
                rS485DebugToolStripMenuItem.Checked = false;
            }
        }
        /// <summary>
        /// Turns one gateway debug line into readable text for the RS-485 window. Each branch
        /// checks the expected token count at every split and silently ignores lines of any other
        /// shape.
        /// </summary>
        private void parse485detail(string line)
        {
            string[] detailSplit;
            string[] lengthSplit;
            string[] srcSplit;
            string[] dstSplit;
            string[] lenSplit;
            string[] addrSplit1;
            string dst;
            string src;
            string addr1;
            string len;
            int addr;

            // Modbus processing messages from debug log
            if (line.Contains("MB.recv") && !line.Contains("Error"))
            {
                // The expected shape is "<tag> crc=<hex>,<name>=<hex frame>" with exactly one
                // space, so two tokens.
                detailSplit = line.Split(' ');
                if (detailSplit.Length == 2)
                {
                    detailSplit = detailSplit[1].Split(',');
                    if (detailSplit.Length == 2)
                    {
                        // The hex frame sits after the '=' of the part following the comma.
                        lengthSplit = detailSplit[1].Split('=');
                        if (lengthSplit.Length == 2)
                        {
                            // The frame starts with the Modbus ID: 4 hex digits with extended IDs,
                            // otherwise 2, then 2 opcode digits. For example, "0103..." gives ID 1
                            // and opcode "03", and the frame must hold at least that many
                            // characters.
                            if (usingExtendedModbusID)
                            {
                                // Kept in fields so a later MB.ReadRegs or MB.ReadCoil line can
                                // print the ID and opcode of this frame.
                                modbusid_recv = UInt32.Parse(lengthSplit[1].Substring(0, 4), NumberStyles.HexNumber);
                                opcode_recv = lengthSplit[1].Substring(4, 2);
                            }
                            else
                            {
                                modbusid_recv = UInt32.Parse(lengthSplit[1].Substring(0, 2), NumberStyles.HexNumber);
                                opcode_recv = lengthSplit[1].Substring(2, 2);
                            }
                            // The blank line starts a new transaction block in the window.
                            appendTo485Detail("\r\n");
                            if (gw485 != null && gw485.showHexDump)
                            {
                                // appendTo485Detail also writes to the log file, so the else-if
                                // branch below writes to the log only when the window is not
                                // showing hex dumps. The log gets the dump either way.
                                appendTo485Detail("Received {HEX}: 0x" + lengthSplit[1].ToUpperInvariant() + "\r\n");
                            }
                            else if (GW485Debuglog.isOpen)
                            {
                                GW485Debuglog.AppendToLog("Received {HEX}: 0x" + lengthSplit[1].ToUpperInvariant() + "\r\n", true);
                            }

                            if (gw485 != null && gw485.showCRCs)
                            {
                                // The CRC comes from the part before the comma, with "crc=" and
                                // "0x" removed and upper-cased. For example, "crc=0x1a2b" gives
                                // "1A2B".
                                appendTo485Detail("Received {CRC}: 0x" + detailSplit[0].Replace("crc=", "").Replace("0x", "").ToUpperInvariant()+"\r\n");
                            }
                            else if(GW485Debuglog.isOpen)
                            {
                                GW485Debuglog.AppendToLog("Received {CRC}: 0x" + detailSplit[0].Replace("crc=", "").Replace("0x", "").ToUpperInvariant() + "\r\n", true);
                            }
                        }
                    }
                }
            }
            else if (line.Contains("MB.ILL"))
            {
                // Illegal-function and illegal-data reports come as two tokens; illegal-address
                // and the long illegal-data form come as four.
                detailSplit = line.Split(' ');

                if (detailSplit.Length == 2)
                {
                    // The value after '=' is printed as the opcode.
                    detailSplit = detailSplit[1].Split('=');
                    if (detailSplit.Length == 2)
                    {
                        if (line.Contains("MB.ILLFUNC"))
                        {
                            appendTo485Detail("ILLEGAL OPCODE: ");
                            appendTo485Detail("Opcode=" + detailSplit[1] + "\r\n");
                            appendTo485Detail("FAILED\r\n");
                        }
                        else if (line.Contains("MB.ILLDATA"))
                        {
                            appendTo485Detail("ILLEGAL DATA: ");
                            appendTo485Detail("Opcode=" + detailSplit[1] + "\r\n");
                            appendTo485Detail("FAILED\r\n");
                        }
                    }
                }
                else if (detailSplit.Length == 4)
                {
                    // Four-token form: the second, third and fourth values are printed with the
                    // labels ModbusID, Opcode and Addr, in that order.
                    srcSplit = detailSplit[1].Split('=');
                    if (srcSplit.Length == 2)
                    {
                        src = srcSplit[1];

                        dstSplit = detailSplit[2].Split('=');
                        if (dstSplit.Length == 2)
                        {
                            dst = dstSplit[1];

                            lenSplit = detailSplit[3].Split('=');
                            if (lenSplit.Length == 2)
                            {
                                len = lenSplit[1];
                                // "MB.ILLDATA" also matches the two-token branch. Token count
                                // alone decides which format prints.
                                if (line.Contains("MB.ILLADDR"))
                                {
                                    appendTo485Detail("ILLEGAL ADDRESS: ");
                                    appendTo485Detail("ModbusID=" + src + " Opcode=" + dst + " Addr=" + len + "\r\n");
                                }
                                else if (line.Contains("MB.ILLDATA"))
                                {
                                    appendTo485Detail("ILLEGAL DATA: ");
                                    appendTo485Detail("ModbusID=" + src + " Opcode=" + dst + " Addr=" + len + "\r\n");
                                }
                            }
                        }
                    }
                }
            }
            else if (line.Contains("MB.recv crc Error"))
            {
                // Reached only for lines with "Error", because the first branch excludes them. The
                // fourth token is printed as the expected CRC and the sixth as the received one.
                detailSplit = line.Split(' ');
                if (detailSplit.Length == 6)
                {
                    appendTo485Detail("\r\nReceived from RTU: CRC ERROR: ");
                    appendTo485Detail("Expected=" + detailSplit[3] + " Received=" + detailSplit[5] + "\r\n");
                    appendTo485Detail("FAILED\r\n");
                }
            }
            else if (line.Contains("MB.ReadRegs") || line.Contains("MB.ReadCoil"))
            {
               // Four tokens: the third holds the start address in hex and the fourth the count.
               // The second is parsed but not printed.
               detailSplit = line.Split(' ');
               if (detailSplit.Length == 4)
               {
                   srcSplit = detailSplit[1].Split('=');
                   if (srcSplit.Length == 2)
                   {
                       src = srcSplit[1];
                       addrSplit1 = detailSplit[2].Split('=');
                       if (addrSplit1.Length == 2)
                       {
                           addr1 = addrSplit1[1];
                           // The address is printed in decimal. For example, "00FF" gives 255.
                           addr = Convert.ToInt32(addr1, 16);
                           lenSplit = detailSplit[3].Split('=');
                           if (lenSplit.Length == 2)
                           {
                               len = lenSplit[1];
                               appendTo485Detail("Read Request from RTU: ");
                               // The ID and opcode come from the last MB.recv line, so this line
                               // must follow its received frame.
                               appendTo485Detail("ModbusID=" + modbusid_recv.ToString() + " Opcode=0x" + this.opcode_recv + " Addr=" + addr.ToString() + " Count=" + len + "\r\n");
                           }
                       }
                   }
               }
            }
            else if (line.Contains("MB.send") && !line.Contains("Error"))
            {
               // Same layout as MB.recv. The opcode is kept both as text and as a number to test
               // for an exception response.
               detailSplit = line.Split(' ');
               if (detailSplit.Length == 2)
               {
                   detailSplit = detailSplit[1].Split(',');
                   if (detailSplit.Length == 2)
                   {
                       lengthSplit = detailSplit[1].Split('=');
                       if (lengthSplit.Length == 2)
                       {
                           if (usingExtendedModbusID)
                           {
                               // Extended IDs take 4 hex digits, so the opcode starts at offset 4
                               // instead of 2.
                               modbusid_sent = UInt32.Parse(lengthSplit[1].Substring(0, 4), NumberStyles.HexNumber);
                               opcode_sent_hex = UInt32.Parse(lengthSplit[1].Substring(4, 2), NumberStyles.HexNumber);
                               opcode_sent = lengthSplit[1].Substring(4, 2);
                           }
                           else
                           {
                               modbusid_sent = UInt32.Parse(lengthSplit[1].Substring(0, 2), NumberStyles.HexNumber);
                               opcode_sent_hex = UInt32.Parse(lengthSplit[1].Substring(2, 2), NumberStyles.HexNumber);
                               opcode_sent = lengthSplit[1].Substring(2, 2);
                           }
                           // Printed before the dump and CRC, so the summary line heads each sent
                           // frame.
                           appendTo485Detail("Response Sent to RTU:  ModbusID=" + modbusid_sent.ToString() + " Opcode=0x" + opcode_sent + "\r\n");
                           if (gw485 != null && gw485.showHexDump)
                           {
                               // Unlike the received dump, the sent dump is not upper-cased.
                               appendTo485Detail("Sent {HEX}: 0x" + lengthSplit[1] + "\r\n");
                           }
                           else if (GW485Debuglog.isOpen)
                           {
                               GW485Debuglog.AppendToLog("Sent {HEX}: 0x" + lengthSplit[1] + "\r\n",true);
                           }

                           if (gw485 != null && gw485.showCRCs)
                           {
                               appendTo485Detail("Sent {CRC}: 0x" + detailSplit[0].Replace("crc=", "").Replace("0x", "").ToUpperInvariant() + "\r\n");
                           }
                           else if (GW485Debuglog.isOpen)
                           {
                               GW485Debuglog.AppendToLog("Sent {CRC}: 0x" + detailSplit[0].Replace("crc=", "").Replace("0x", "").ToUpperInvariant() + "\r\n",true);
                           }
                           // In a Modbus response, opcode bit 0x80 marks an exception. For
                           // example, 0x03 prints SUCCEEDED and 0x83 prints FAILED.
                           if ((opcode_sent_hex & 0x80) == 0)
                           {
                               appendTo485Detail("SUCCEEDED\r\n");
                           }
                           else
                           {
                               appendTo485Detail("FAILED\r\n");
                           }
                       }
                   }
               }
            }
            else if (line.Contains("MB.SUPPRESSED"))
            {
               // Three tokens: the second value is printed as the ModbusID and the third as the
               // relay Addr.
               detailSplit = line.Split(' ');
               if (detailSplit.Length == 3)
               {
                   srcSplit = detailSplit[1].Split('=');
                   if (srcSplit.Length == 2)
                   {
                       src = srcSplit[1];

                       dstSplit = detailSplit[2].Split('=');
                       if (dstSplit.Length == 2)
                       {
                           dst = dstSplit[1];
                           appendTo485Detail("Write RELAY Request from RTU suppressed: ");
                           appendTo485Detail("ModbusID=" + src + " Addr=" + dst.ToString() + "\r\n");
                       }
                   }
               }
            }
        }
        /// <summary>
        /// Writes one piece of text to the RS-485 window and to the open debug log. When the window
        /// has never been created, nothing is written, not even to the log.
        /// </summary>
        private void appendTo485Detail(string msg)
        {
            Color msgColor;
            Font msgFont;

            if (gw485 != null)
            {
                // Starts from the window's normal text colour. Only keywords change it.
                msgColor = gw485.rs485detail.ForeColor;
            // Any text with ILLEGAL, ERROR or FAILED turns red. SUCCEEDED turns green only when
            // none of those appear.
            if (msg.Contains("ILLEGAL") || msg.Contains("ERROR") || msg.Contains("FAILED"))
            {
                msgColor = Color.Red;
            }
            else if (msg.Contains("SUCCEEDED"))
            {
                msgColor = Color.ForestGreen;
            }
            // Coloured text is bold and normal text is regular. A new Font is built for every
            // call.
            msgFont = new Font(gw485.rs485detail.Font, msgColor == gw485.rs485detail.ForeColor ? FontStyle.Regular : FontStyle.Bold);

            if (GW485Debuglog.isOpen)
            {
                GW485Debuglog.AppendToLog(msg,true);
            }
            
            // With auto-scroll on, the view follows the newest text. Otherwise painting is
            // suspended during the append so the user's scroll position does not jump.
            if (gw485.autoScroll)
            {
                gw485.rs485detail.AppendText(msg, msgColor, msgFont);
                gw485.rs485detail.ScrollToBottom();
            }
            else
            {
                gw485.rs485detail.SuspendPainting();
                gw485.rs485detail.AppendText(msg, msgColor, msgFont);
                gw485.rs485detail.ResumePainting();
            }
            }
        }
        #endregion RS485 DEBUG

        #region OTHER GUI
        /// <summary>
        /// Routes status text to the busy-wait dialog while it is visible and hides the label so
        /// the message is not shown twice. Otherwise the label is shown again.
        /// </summary>
        private void gwstatuslabel_TextChanged(object sender, EventArgs e)
        {
            if (busyWait != null && busyWait.Visible == true)
            {
                gwstatuslabel.Visible = false;

                busyWait.HandleMessage(gwstatuslabel.Text);//refreshes the message being displayed in the busy wait dialog box
             
            }
            else
                gwstatuslabel.Visible = true;
        }
        /// <summary>
        /// Shows the remote shutdown form. It reads from the gateway only when esd_supported is
        /// set.
        /// </summary>
        private void digitalLinkSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            rsd.Show();
            rsd.BringToFront();
            if (esd_supported)
                rsd.ReadRSDSettings_BusyWait();
         }
        /// <summary>
        /// Shows the analog/relay output form. It reads from the gateway only when the output
        /// module is supported.
        /// </summary>
        private void analogRelayOutputModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            output.Show();
            output.BringToFront();
            if (output_module_supported)
                output.ReadOutputSettings_BusyWait();
        }
        /// <summary>
        /// Shows the digital output form. It reads outputs only when that module is supported.
        /// </summary>
        private void digitalOutputModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            output_digital.Show();
            output_digital.BringToFront();
            if (output_digital_module_supported)
                output_digital.getOutputs();
        }
        /// <summary>
        /// Opens the remapping form. The use-floats check box is enabled offline, or online when
        /// remap-as-floats is supported and a connection is open.
        /// </summary>
        private void registerRemappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((remap_as_floats_supported &&
               (serialPort.IsOpen || tcpSocketOpened)) || is_offline)
                remap.enable_use_floats_checkbox(true);
            else
                remap.enable_use_floats_checkbox(false);
            remap.Show();
            remap.BringToFront();
            // The offline buttons are set before the settings read, and the form is marked open
            // afterwards.
            remap.setOfflineButtons();
            remap.ReadRemapSettings_BusyWait();
            bRemapFormOpen = true;
        }
     
        /// <summary>
        /// Forwards to the firmware update menu handler.
        /// </summary>
        private void updateAvailable_Click(object sender, EventArgs e)
        {
            updateFirmwareToolStripMenuItem_Click(this, e);
        }
        /// <summary>
        /// Forwards to the radio firmware update menu handler.
        /// </summary>
        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            updateRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        /// <summary>
        /// Switches the connection box between TCP addresses and COM ports. It acts only while
        /// nothing is connected, so an open connection never loses its target.
        /// </summary>
        private void TCPbox_CheckStateChanged(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
            {
                if (TCPbox.Checked)
                {
                    // TCP mode fills the box from the saved IP:port history and widens it.
                    gwcomSelect.Text = "IP Addr:Port";
                    gwcomStatus.Text = "No TCP Connection Open";
                    btnRefreshComList.Visible = false;
                    cleariplist.Visible = true;
                    // Stretches the box to end at the status label's right edge. For example,
                    // status at X = 100 with width 300 and box at X = 150 give width 250, ending
                    // at 400.
                    gwcomList.Size = new Size(gwcomStatus.Width - gwcomList.Location.X + gwcomStatus.Location.X, comListFull.Height);
                    gwcomList.Text = "";
                    gwcomList.Items.Clear();
                    if (Properties.Settings.Default.storedIPandPorts != null)
                    {
                        foreach (string ipstr in Properties.Settings.Default.storedIPandPorts)
                        {
                            gwcomList.Items.Add(ipstr);
                        }
                    }
                    else
                    {
                        // Creates an empty history on first use, so later code can add to it
                        // without a null check.
                        Properties.Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
                    }
                    // Saves the chosen mode so the next start can restore it.
                    Properties.Settings.Default.lastGWConnectionTCP = true;
                    Properties.Settings.Default.Save();
               }
                else
                {
                    // COM mode restores the full box size and refills it with the available ports.
                    btnRefreshComList.Visible = true;
                    cleariplist.Visible = false;
                    gwcomList.Size = new Size(comListFull.Width, comListFull.Height);
                    fillcombox();
                    gwcomSelect.Text = "COM Port:";
                    gwcomStatus.Text = "No COM Port Open";
                    Properties.Settings.Default.lastGWConnectionTCP = false;
                    Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Empties both the drop-down and the saved IP:port history.
        /// </summary>
        private void cleariplist_Click(object sender, EventArgs e)
        {
            gwcomList.Items.Clear();
            Properties.Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A new detection form is created on every click.
        /// </summary>
        private void detectEthernetGatewaysToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eth = new frmGW_ethernet(this);
            eth.Show();
            eth.BringToFront();
        }

        /// <summary>
        /// A new form is created on every click, and it is filled from the gateway before it is
        /// shown.
        /// </summary>
        private void readEthernetGatewayIPAddressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            eth_ip = new frmGW_ethernet_ip(this);
            eth_ip.updateForm();
            eth_ip.fillSettings();
            eth_ip.Show();
            eth_ip.BringToFront();
        }
        /// <summary>
        /// Creates the network map once, shows it, and starts a refresh under a busy-wait dialog.
        /// </summary>
        private void networkMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (networkMap == null)
            {
                networkMap = new frmGW_network_map(this);
            }
            networkMap.Show();
            networkMap.BringToFront();
            refreshNetworkMap_BusyWait();
        }

        /// <summary>
        /// Runs refreshNetworkMap inside a modal busy-wait dialog, then draws the map from
        /// routeStrings. Returns the dialog's success flag, or false when a command is already
        /// running or nothing is connected.
        /// </summary>
        public bool refreshNetworkMap_BusyWait()
        {        
            if (curCommand == GWCommand.NONE && (serialPort.IsOpen || tcpSocketOpened))
            {
                // Storing the dialog in busyWait also makes status label changes show in it.
                busyWait = new frmBusyWait(networkMap, this.refreshNetworkMap);
                busyWait.ShowDialog();
                // Runs after the dialog closes. The map is drawn from whatever routes were
                // collected, including after a failure.
                networkMap.init_map(routeStrings);
                return busyWait.WasSuccessful;
            }
            return false;
        }

        /// <summary>
        /// Reloads the device list and route table while the auto-refresh timer is stopped and the
        /// list controls are disabled.
        /// </summary>
        private bool refreshNetworkMap()
        {
            if (curCommand == GWCommand.NONE && (serialPort.IsOpen || tcpSocketOpened))
            {
                // Stopped so the timer cannot start a refresh while this one is running. Green
                // text shows that auto-refresh is paused.
                autoRefreshTimer.Stop();
                if (autoRefresh.Checked)
                {
                    autoRefresh.ForeColor = Color.Green;
                }
                btnUpdate.Text = "Refreshing List...";
                btnUpdate.Enabled = false;
                deviceList.Enabled = false;
                // && skips the route query when the device-info query fails.
                bool retValue = (GET_modbusDeviceInfo() && GET_routeInfo());
                deviceList.Enabled = true;
                btnUpdate.Enabled = true;
                btnUpdate.Text = "Refresh List";
                autoRefresh.ForeColor = SystemColors.ControlText;
                if (autoRefresh.Checked)
                {
                    // Re-arms the timer as a one-shot that fires 10 seconds (10000 ms) after this
                    // refresh.
                    autoRefreshTimer.Interval = 10000;
                    autoRefreshTimer.AutoReset = false;
                    autoRefreshTimer.Start();
                }
                return retValue;
            }
            return false;
        }

        /// <summary>
        /// Closes any open connection, switches to COM mode, selects the given port and opens it.
        /// Closing comes first because the TCP box handler changes the port list only while nothing
        /// is connected.
        /// </summary>
        public void launchSerialGateway(string com)
        {
            gwcloseButton_Click(this, new EventArgs());
            TCPbox.Checked = false;
            gwcomList.Text = com;
            gwopenButton_Click(this, new EventArgs());
            // Repaints the form at once instead of waiting for the next message loop pass.
            this.Update();
        }

        /// <summary>
        /// Same steps as the serial launch, but in TCP mode with an IP:port string.
        /// </summary>
        public void launchEthernetGateway(string ip)
        {
            gwcloseButton_Click(this, new EventArgs());
            TCPbox.Checked = true;
            gwcomList.Text = ip;
            gwopenButton_Click(this, new EventArgs());
            this.Update();
        }

        /// <summary>
        /// Copies the menu check state into allowMultipleRegisterViews and applies it.
        /// </summary>
        private void openRegisterViewsInSeparateWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openRegisterViewsInSeparateWindowsToolStripMenuItem.Checked)
            {
                allowMultipleRegisterViews = true;
            }
            else
            {
                allowMultipleRegisterViews = false;
            }
            setAllowMultipleRegisterViews();
        }

        /// <summary>
        /// Applies and saves the multiple-register-view setting. Turning it off closes every
        /// register view except the first.
        /// </summary>
        private void setAllowMultipleRegisterViews()
        {
            if (allowMultipleRegisterViews)
            {
                openRegisterViewsInSeparateWindowsToolStripMenuItem.Checked = true;
                Properties.Settings.Default.frmGW_multipleRegviews = true;
            }
            else
            {
                openRegisterViewsInSeparateWindowsToolStripMenuItem.Checked = false;
                Properties.Settings.Default.frmGW_multipleRegviews = false;
                // Starts at 1 so the view at index 0 stays open. Empty slots are skipped.
                for (int ii = 1; ii < RegisterViewList.Length; ii++)
                {
                    if (null != RegisterViewList[ii])
                    {
                        RegisterViewList[ii].Close();
                    }
                }
            }
            Properties.Settings.Default.Save();
        }
        #endregion OTHER GUI
        #endregion FUNCTIONS

        #region PORTED EXTERNAL FUNCTIONS

        #region MODULE SETTINGS
        /// <summary>
        /// Opens the settings load dialog with the sections this gateway supports. Offline, every
        /// optional section is offered.
        /// </summary>
        private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no connection and the offline button reading "Offline", its click handler runs
            // first.
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            // The second argument is true when neither the serial port nor the TCP socket is open.
            loadSettings = new frmSettingsLoad("GATEWAY", !serialPort.IsOpen && !tcpSocketOpened);

            loadSettings.SetAvailableSettings(new string[]{    
                "Primary Settings"});

            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableGatewaySettings(this);
            // Each optional section is offered when its feature is supported or when the offline
            // button reads "Offline".
            if (esd64_supported || offlineButton.Text == "Offline")
            {
                loadSettings.SetAvailableSettings(new string[]{        
                    "Remote Shutdown Settings"});
            }
            if (remapping_v3_supported || offlineButton.Text == "Offline")
            {
                loadSettings.SetAvailableSettings(new string[]{    
                    "Modbus Register Remapping Settings"});
            }
            if (output_module_supported || offlineButton.Text == "Offline")
            {
                loadSettings.SetAvailableSettings(new string[]{    
                    "Analog/Relay Output Module Settings"});
            }
            if (output_digital_module_supported || offlineButton.Text == "Offline")
            {
                loadSettings.SetAvailableSettings(new string[]{    
                    "Digital Output Module Settings"});
            }
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }
        /// <summary>
        /// Mirrors the load dialog, but enables every offered section and pre-checks them all.
        /// </summary>
        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave("GATEWAY", !serialPort.IsOpen && !tcpSocketOpened);

            saveSettings.SetAvailableSettings(new string[]{    
                "Primary Settings"});

            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableGatewaySettings(this);
            if (esd64_supported || offlineButton.Text == "Offline")
            {
                saveSettings.SetAvailableSettings(new string[]{        
                    "Remote Shutdown Settings"});
            }
            if (remapping_v3_supported || offlineButton.Text == "Offline")
            {
                saveSettings.SetAvailableSettings(new string[]{    
                    "Modbus Register Remapping Settings"});
            }
            if (output_module_supported || offlineButton.Text == "Offline")
            {
                saveSettings.SetAvailableSettings(new string[]{    
                    "Analog/Relay Output Module Settings"});
            }
            if (output_digital_module_supported || offlineButton.Text == "Offline")
            {
                saveSettings.SetAvailableSettings(new string[]{    
                    "Digital Output Module Settings"});
            }
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }
        /// <summary>
        /// Loads gateway settings from an XML file into the form controls, then applies them to the
        /// gateway unless offline. The progress bar moves by step only on success.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings settingsFile = new XMLSettings();

            if (settingsFile.loadFromFile(path))
            {
                // Files whose settings type is not "GATEWAY" are rejected before any control
                // changes.
                if (settingsFile.findElementGetAttribute("settings", "type") == "GATEWAY")
                {
                    radionetworkbox.Text = settingsFile.findElementGetChildText("network");
                    radiogroupbox.Text = settingsFile.findElementGetChildText("group");
                    nodeCheckerPassword = settingsFile.findElementGetChildText("password");
                    string gwmodbusidEntry = settingsFile.findElementGetChildText("gwmodbusid");
                    // An empty or missing "gwmodbusid" falls back to the "slaveid" tag, so files
                    // with either tag load.
                    if (string.IsNullOrEmpty(gwmodbusidEntry))
                    {
                        gwmodbusidEntry = settingsFile.findElementGetChildText("slaveid");
                    }
                    gwmodbus.Text = gwmodbusidEntry;
                    baudbox.Text = settingsFile.findElementGetChildText("baud");
                    uartbox.Text = settingsFile.findElementGetChildText("uart");
                    rspdelaybox.Text = settingsFile.findElementGetChildText("rspDelay");

                    // The extended ID is read only when supported. An empty value unchecks the
                    // option and clears the box.
                    if (this.Extended_Modbus_ID_supported)
                    {
                        string extmodbusid = settingsFile.findElementGetChildText("extmodbusid");
                        if (string.IsNullOrEmpty(extmodbusid))
                        {
                            extmodbusid = settingsFile.findElementGetChildText("extslaveid");
                        }
                        if (string.IsNullOrEmpty(extmodbusid))
                        {
                            this.remap.ExtModbusID.Checked = false;
                            this.remap.ExtModbusIDBox.Text = "";                          
                        }
                        else
                        {
                            this.remap.ExtModbusID.Checked = true;
                            this.remap.ExtModbusIDBox.Text = extmodbusid;
                        }

                    }

                    // The controls are already filled at this point. A failed ApplyAllSettings
                    // returns false but leaves them changed.
                    if (offline || ApplyAllSettings())
                    {
                        bar.Value += step;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Writes the gateway settings to an XML file after refreshing them from the gateway, or
        /// from the controls as they are when offline. The tag names match those importSettings
        /// reads.
        /// </summary>
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings settingsFile = new XMLSettings();

            if (offline || gwRefresh())
            {
                settingsFile.addElement("settings", "type", "GATEWAY");
                settingsFile.addElementwithChildText("network", radionetworkbox.Text);
                settingsFile.addElementwithChildText("group", radiogroupbox.Text);
                settingsFile.addElementwithChildText("password", nodeCheckerPassword);
                settingsFile.addElementwithChildText("gwmodbusid", gwmodbus.Text);
                // The extended ID tag is written only when supported, which matches the import
                // rule.
                if (this.Extended_Modbus_ID_supported)
                {
                    settingsFile.addElementwithChildText("extmodbusid", remap.ExtModbusIDBox.Text);
                }
                settingsFile.addElementwithChildText("baud", baudbox.Text);
                settingsFile.addElementwithChildText("uart", uartbox.Text);
                settingsFile.addElementwithChildText("rspDelay", rspdelaybox.Text);

                // The progress bar advances only after the file is saved.
                if (settingsFile.saveToFile(path))
                {
                    bar.Value += step;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Reads remote shutdown settings from a text file and, when online, writes them to the
        /// gateway. The reader is closed whether parsing succeeds or fails.
        /// </summary>
        public bool importESDSettings(string path, bool offline)
        {
            bool success = false;
            StreamReader streamReader = new StreamReader(path);

            if (rsd.readRSDFile(streamReader))
            {
                // WriteRSDSettings runs only after the file parsed, so a bad file never reaches
                // the gateway.
                if (offline || rsd.WriteRSDSettings())
                {
                    success = true;
                }
            }

            streamReader.Close();
            streamReader.Dispose();
            return success;
        }
        /// <summary>
        /// Reads remote shutdown settings from the gateway, unless offline, and writes them to a
        /// text file. The file is created only after a successful read, so a failed read leaves any
        /// existing file untouched.
        /// </summary>
        public bool exportESDSettings(string path, bool offline)
        {
            bool success = false;

            if (offline || rsd.ReadRSDSettings())
            {
                StreamWriter streamWriter = new StreamWriter(path);

                success = rsd.writeRSDFile(streamWriter);

                streamWriter.Close();
                streamWriter.Dispose();
            }
            return success;
        }
        /// <summary>
        /// Same pattern as the shutdown import, for register remapping. The file is closed on both
        /// outcomes and the gateway is written only after a successful parse.
        /// </summary>
        public bool importRemapSettings(string path, bool offline)
        {
            bool success = false;
            StreamReader streamReader = new StreamReader(path);

            if (remap.readMapFile(streamReader))
            {
                if (offline || remap.WriteRemapSettings())
                {
                    success = true;
                }
            }

            streamReader.Close();
            streamReader.Dispose();
            return success;
        }
        /// <summary>
        /// Creates the remap file only after the gateway read succeeds, or at once when offline.
        /// </summary>
        public bool exportRemapSettings(string path, bool offline)
        {
            bool success = false;

            if (offline || remap.ReadRemapSettings())
            {
                StreamWriter streamWriter = new StreamWriter(path);

                success = remap.writeMapFile(streamWriter);

                streamWriter.Close();
                streamWriter.Dispose();
            }
            return success;
        }
        /// <summary>
        /// Same pattern for the analog/relay output module: parse the file, then write to the
        /// gateway unless offline.
        /// </summary>
        public bool importOutputSettings(string path, bool offline)
        {
            bool success = false;
            StreamReader streamReader = new StreamReader(path);

            if (output.readOutputsFile(streamReader))
            {
                if (offline || output.WriteOutputSettings())
                {
                    success = true;
                }
            }

            streamReader.Close();
            streamReader.Dispose();
            return success;
        }
        #endregion MODULE SETTINGS
        #endregion PORTED EXTERNAL FUNCTIONS

     }
}
