/*
 * Handles the counter form's menu actions, shutdown and firmware-upgrade dialogs, and the two rule
 * grids chan1rules and chan2rules that hold the remote switch settings, eight rows per channel.
 * Rules move three ways: device reply lines are parsed into grid rows by add_link_setting, grid
 * rows are encoded into "rsd set" commands by WriteRemoteSwitch, and rows are saved to or loaded
 * from .rsw text files one cell per line. An options byte carries the register data type in its
 * high nibble, the operator direction in bit 0x02 and a custom-register flag in bit 0x04;
 * getOptionsByte builds it and the small decode helpers read it back. Cell-change handlers keep
 * the energized and de-energized operators opposite and keep boolean rows at complementary 0/1
 * values. Device commands go through d2command while the buttons are locked, and the firmware
 * dialogs stop the serial reader and start a new reader thread afterwards.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex {
    public partial class frmCounter : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_RemoteSwitch {

        /// <summary>
        /// Hands the customer login address from ToolkitLocale to Process.Start, which opens it
        /// with whatever the shell associates with it.
        /// </summary>
        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e) {
            Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e) {
            Process.Start(ToolkitLocale.Website);
        }

        /// <summary>
        /// Shutdown order: the log is closed first, then serialReaderEnabled is cleared before the
        /// port closes. This is the same flag the firmware handlers clear while a loader owns the
        /// port.
        /// </summary>
        private void frmD2_FormClosing(object sender, FormClosingEventArgs e) {
            Counterlog.Close();
            serialReaderEnabled = false;
            if (serialPort.IsOpen) {
                // Pumps pending window messages once before the port is closed, so queued UI work
                // can run first.
                Application.DoEvents();
                serialPort.Close();
            }
            // debug and stateLatch are closed and disposed without a null check, so both must
            // exist by now. relaytoggle is created lazily and rebootWarning may be absent, so
            // those two are checked.
            debug.Close();
            debug.Dispose();
            stateLatch.Close();
            stateLatch.Dispose();
            if (relaytoggle != null) {
                relaytoggle.Close();
            }
            if (rebootWarning != null) {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }
        }

        /// <summary>
        /// Needs an open port and bootload_supported; otherwise only the status text changes.
        /// </summary>
        private void upgradeMainboardFimrwareToolStripMenuItem_Click(object sender, EventArgs e) {
            if (serialPort.IsOpen) {
                if (bootload_supported) {
                    // The reader is switched off so the modal loader has the port to itself. When
                    // ShowDialog returns, the flag is set again and a fresh reader thread is
                    // started rather than reusing the old one.
                    serialReaderEnabled = false;
                    frmNodeLoad loader = new frmNodeLoad(serialPort, "counter_stick", frmMain.FirmwareDir);
                    loader.ShowDialog();
                    serialReaderEnabled = true;
                    // A background thread does not keep the process alive when the form exits.
                    reader = new Thread(new ThreadStart(SerialReader));
                    reader.IsBackground = true;
                    reader.Start();
                    ConnectUpdate();
                } else {
                    d2statuslabel.Text = "Mainboard firmware upgrade is not supported";
                }
            } else {
                d2statuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }

        /// <summary>
        /// Radio upgrade needs both bootload_supported and radio_bootload_supported. It follows the
        /// same stop-reader, modal-dialog, restart-reader sequence as the mainboard upgrade.
        /// </summary>
        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e) {
            if (serialPort.IsOpen) {
                if (bootload_supported && radio_bootload_supported) {
                    serialReaderEnabled = false;
                    frmRadioLoad loader = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                    loader.ShowDialog();
                    serialReaderEnabled = true;
                    reader = new Thread(new ThreadStart(SerialReader));
                    reader.IsBackground = true;
                    reader.Start();
                    ConnectUpdate();
                } else {
                    d2statuslabel.Text = "Radio firmware upgrade is not supported";
                    MessageBox.Show("Radio firmware upgrade is not supported.\nFlash radio module with version 2.00 or later", "Radio Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            } else {
                d2statuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }

        /// <summary>
        /// Turns every status-text change into the Passed/Failed/Active indicator, but only while
        /// the port is open. Checks run in order, so text containing "Success" shows Passed even if
        /// it also contains "failed". "Invalid"/"not supported" texts blank the indicator. Logging
        /// messages leave it as it was. Any other text shows Active, e.g. "Reading ESD Settings..."
        /// gives Active and "Timed out getting ESD settings" gives Failed.
        /// </summary>
        private void d2statuslabel_TextChanged(object sender, EventArgs e) {
            if (serialPort.IsOpen) {
                if (d2statuslabel.Text.Contains("Success")) {
                    status.ForeColor = Color.ForestGreen;
                    status.Text = "Passed";
                } else if (d2statuslabel.Text.Contains("timed out") ||
                    d2statuslabel.Text.Contains("Timed out") ||
                    d2statuslabel.Text.Contains("Cancelled") ||
                    d2statuslabel.Text.Contains("cancelled") ||
                    d2statuslabel.Text.Contains("Aborted") ||
                    d2statuslabel.Text.Contains("aborted") ||
                    d2statuslabel.Text.Contains("Failed") ||
                    d2statuslabel.Text.Contains("failed")) {
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                } else if (d2statuslabel.Text.Contains("Invalid") ||
                    d2statuslabel.Text.Contains("invalid") ||
                    d2statuslabel.Text.Contains("Not supported") ||
                    d2statuslabel.Text.Contains("not supported")) {
                    status.Text = "";
                } else if (!(d2statuslabel.Text.Contains("Logging to") ||
                    d2statuslabel.Text.Contains("Logging Disabled"))) {
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }

        /// <summary>
        /// If the port is already open when the form first appears, it runs the connect handler
        /// with null event args.
        /// </summary>
        private void frmCounter_Shown(object sender, EventArgs e) {
            if (serialPort.IsOpen) {
                d2connect_Click(this, null);
            }
        }

        /// <summary>
        /// The latch settings form is kept and reused; BringToFront raises it if it is already open
        /// behind this form.
        /// </summary>
        private void stateChangeLatchSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            stateLatch.Show();
            stateLatch.BringToFront();
        }

        /// <summary>
        /// The update banner reuses the menu handler, including its port and support checks.
        /// </summary>
        private void updateAvailable_Click(object sender, EventArgs e) {
            upgradeMainboardFimrwareToolStripMenuItem_Click(this, e);
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e) {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        /// <summary>
        /// Does nothing unless relay_toggle_supported. The toggle form is created once, on first
        /// use, with this form passed in, and is then shown again on later clicks.
        /// </summary>
        private void relayToggleTimeSettingToolStripMenuItem_Click(object sender, EventArgs e) {
            if (relay_toggle_supported) {
                if (relaytoggle == null) {
                    relaytoggle = new frmCounter_relaytoggle(this);
                }
                relaytoggle.Show();
            }
        }

        /// <summary>
        /// Parses one device line of the form
        /// "C&lt;channel&gt;,R&lt;row&gt;:node,address,mask,compare,options,current[,offgroup,offset]"
        /// into a grid row. Lines that do not start with C, do not split into exactly two parts on
        /// ':', have a field count other than 6 or 8, or have a leading field that fails to parse
        /// are dropped silently. Channel 0 maps to chan1rules and channel 1 to chan2rules; any
        /// other channel is ignored.
        /// </summary>
        public void add_link_setting(string line) {
            if (line.StartsWith("C")) {
                // Find the Grid we should be writing to
                DataGridView gridView;
                int row, channel;
                string[] temp1 = line.Split(':');
                if (temp1.Length == 2) {
                    string[] args = temp1[0].Split(',');
                    string[] ids = temp1[1].Split(',');
                    // Six fields carry no group data. Eight fields add an off-group and an offset.
                    if (ids.Length == 6 || ids.Length == 8) {
                        byte node;
                        ushort address;
                        float mask;
                        float compare;
                        byte options;
                        // Stripping the letter turns "C1" into 1 and "R3" into 3. All five leading
                        // numeric fields must parse before anything is written.
                        if (int.TryParse(args[0].Replace("C", ""), out channel) &&
                            int.TryParse(args[1].Replace("R", ""), out row) &&
                            byte.TryParse(ids[0], out node) &&
                            ushort.TryParse(ids[1], out address) &&
                            float.TryParse(ids[2], out mask) &&
                            float.TryParse(ids[3], out compare) &&
                            byte.TryParse(ids[4], out options)) {
                            if (channel == 0) {
                                gridView = chan1rules;
                            } else if (channel == 1) {
                                gridView = chan2rules;
                            } else {
                                return;
                            }

                            // Get fields values from data bytes
                            string type = RegType_getSelectedIndex(options);
                            string deOp = Deenergized_getOperator(options);
                            string eOp = Energized_getOperator(options);
                            float eValue = Energized_getThreshold(options, mask, compare);

                            // If data came from older firmware, perform data fixes
                            if (type == "16bit UINT") {
                                if (((mask == 0) && (deOp == "Greater than")) || ((mask == 1) && (deOp == "Less than"))) {
                                    if (compare == 0) {
                                        type = "BOOLEAN";
                                        deOp = eOp = "Equal to";
                                        if (mask == 0) {
                                            mask = 1;
                                            eValue = 0;
                                        } else {
                                            mask = 0;
                                            eValue = 1;
                                        }
                                    }
                                }
                            }

                            // Scrollbars are hidden while the row is filled and set back to
                            // vertical at the end. An exception in between would leave them
                            // hidden.
                            gridView.ScrollBars = ScrollBars.None;

                            // DataCell: Node
                            gridView[0, row].Value = node.ToString();

                            // DataCell: RegType
                            string reg_type;
                            // Bit 0x04 marks a custom register. Its address is then shown as the
                            // raw number instead of being looked up through obroFen.
                            if ((options & 0x04) != 0) {
                                reg_type = "Custom";
                            } else {
                                reg_type = obroFen.getNodeTypeString(address, false);
                            }
                            gridView[1, row].Value = reg_type;

                            // DataCell: RegAddr
                            obroFen.updateRegisterAddressComboBox(gridView, row, reg_type, 2);
                            if (reg_type == "Custom") {
                                DataGridViewComboBoxCell comboBox = (DataGridViewComboBoxCell)gridView[2, row];
                                comboBox.Value = null;
                                comboBox.Items.Clear();
                                comboBox.Items.Add(address);
                                comboBox.Value = address;
                            } else {
                                gridView[2, row].Value = obroFen.getRegAddrString(address, false);
                            }

                            // DataCell: Type
                            gridView[3, row].Value = type;

                            // DataCell: eOp
                            gridView[4, row].Value = eOp;

                            // DataCell: Value
                            gridView[5, row].Value = eValue.ToString();

                            // DataCell: deOp
                            gridView[6, row].Value = deOp;

                            // DataCell: Value
                            gridView[7, row].Value = mask.ToString();

                            // DataCell: Current
                            float currentValue;
                            // A numeric current value is shown. Group columns are written only
                            // when the line had eight fields; with six they keep whatever they
                            // held. "UK" and "TO" markers (checked in that order) show Unknown or
                            // Timed Out with dashes. Anything else blanks columns 8–10.
                            if (float.TryParse(ids[5], out currentValue)) {
                                gridView[8, row].Value = currentValue.ToString();
                                if (ids.Length == 8) {
                                    // Only if group data is there
                                    uint off_group;
                                    int offset;
                                    if (uint.TryParse(ids[6], out off_group) &&
                                        int.TryParse(ids[7], out offset)) {
                                        // DataCell: Off-Grp and Offset
                                        gridView[9, row].Value = off_group.ToString();
                                        gridView[10, row].Value = offset.ToString();
                                    } else {
                                        gridView[9, row].Value = "";
                                        gridView[10, row].Value = "";
                                    }
                                }
                            } else if (ids[5].Contains("UK")) {
                                gridView[8, row].Value = "Unknown";
                                gridView[9, row].Value = "---";
                                gridView[10, row].Value = "---";
                            } else if (ids[5].Contains("TO")) {
                                gridView[8, row].Value = "Timed Out";
                                gridView[9, row].Value = "---";
                                gridView[10, row].Value = "---";
                            } else {
                                gridView[8, row].Value = "";
                                gridView[9, row].Value = "";
                                gridView[10, row].Value = "";
                            }

                            // Row headers are numbered from 1.
                            gridView.Rows[row].HeaderCell.Value = (row + 1).ToString();

                            gridView.ScrollBars = ScrollBars.Vertical;
                            // Pushes the new values into any editing control open on the grid.
                            gridView.RefreshEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Encodes one grid row into the options byte, the reverse of the decode helpers. BOOLEAN
        /// and 16bit UINT share type bits 0x00. Text that matches no case adds nothing. Example:
        /// "32bit INT", "Greater than", Custom gives 0x20 | 0x02 | 0x04 = 0x26.
        /// </summary>
        private byte getOptionsByte(ref DataGridView dg, int row) {
            byte data = 0;

            // Convert Type to Data
            switch (dg[3, row].Value.ToString()) {
                case "BOOLEAN":
                case "16bit UINT":
                    data |= 0x00;
                    break;

                case "16bit INT":
                    data |= 0x10;
                    break;

                case "32bit UINT":
                    data |= 0x40;
                    break;

                case "32bit INT":
                    data |= 0x20;
                    break;

                case "32bit FLOAT":
                    data |= 0x80;
                    break;
            }

            // Direction comes only from the de-energized operator in column 6. For "Equal to"
            // (boolean rows), the bit is set when column 7 is "1", so the bit records which
            // boolean state de-energizes.
            switch (dg[6, row].Value.ToString()) {
                case "Less than":
                    data |= 0x00;
                    break;

                case "Greater than":
                    data |= 0x02;
                    break;

                case "Equal to":
                    if (dg[7, row].Value.ToString() == "1"){
                        data |= 0x02;
                    } else {
                        data |= 0x00;
                    }
                    break;
            }

            // Set Custom Register
            if (dg[1, row].Value.ToString() == "Custom") {
                data |= 0x04;
            }

            return data;
        }

        /// <summary>
        /// Reads only the high nibble. Any nibble not listed, e.g. 0x30, falls back to "16bit
        /// UINT". BOOLEAN is never returned here and only appears through the fix in
        /// add_link_setting.
        /// </summary>
        private string RegType_getSelectedIndex(byte options) {
            switch (options & 0xF0) {
                case 0x00:
                    return "16bit UINT";

                case 0x10:
                    return "16bit INT";

                case 0x40:
                    return "32bit UINT";

                case 0x20:
                    return "32bit INT";

                case 0x80:
                    return "32bit FLOAT";

                default:
                    return "16bit UINT";
            }
        }

        /// <summary>
        /// Bit 0x02 clear means the output de-energizes when below the threshold, set means above.
        /// Energized_getOperator returns the opposite word for each case.
        /// </summary>
        private string Deenergized_getOperator(byte options) {
            switch (options & 0x02) {
                case 0x00:
                    return "Less than";

                case 0x02:
                    return "Greater than";

                default:
                    return "Less than";
            }
        }

        private string Energized_getOperator(byte options) {
            switch (options & 0x02) {
                case 0x00:
                    return "Greater than";

                case 0x02:
                    return "Less than";

                default:
                    return "Greater than";
            }
        }

        /// <summary>
        /// Rebuilds the energized threshold from the de-energize threshold and the offset sent as
        /// hysteresis. Bit clear adds and bit set subtracts, so threshold 50 with offset 2 gives 52
        /// or 48.
        /// </summary>
        private float Energized_getThreshold(byte options, float deenergize_threshold, float reenergize_offset) {
            switch (options & 0x02) {
                case 0x00:
                    return deenergize_threshold + reenergize_offset;

                case 0x02:
                    return deenergize_threshold - reenergize_offset;

                default:
                    return deenergize_threshold + reenergize_offset;
            }
        }

        /// <summary>
        /// Forces a BOOLEAN row into shape. Both operator combos get a single "Equal to" choice,
        /// and columns 5 and 7 are kept at opposite 0/1 values, defaulting to 1 and 0 when either
        /// is empty. From column 7 or 3, a "0" in column 7 gives column 5 = 1; any other text, e.g.
        /// "5", becomes column 7 = 1, column 5 = 0. From column 5, "0" gives column 7 = 1; any
        /// other text gives 1 and 0.
        /// </summary>
        private void fixBoolean(ref DataGridView dg, int rownum, int colnum) {
            string[] operators = new string[] { "Equal to" };
            DataGridViewComboBoxCell cbEnergizedOperator = (DataGridViewComboBoxCell)dg.Rows[rownum].Cells[4];
            cbEnergizedOperator.DataSource = operators;
            cbEnergizedOperator.Value = operators[0];

            DataGridViewComboBoxCell cbDEOperator = (DataGridViewComboBoxCell)dg.Rows[rownum].Cells[6];
            cbDEOperator.DataSource = operators;
            cbDEOperator.Value = operators[0];

            if ((dg[5, rownum].Value == null) || (dg[7, rownum].Value == null)) {
                dg[5, rownum].Value = "1";
                dg[7, rownum].Value = "0";
            }
            // These writes land in columns 5 and 7 and can route back here through
            // datagrid_CellValueChanged. Each branch writes a pair the other branch keeps
            // unchanged, so the nested calls settle.
            if (colnum == 7 || colnum == 3) {
                if (dg[7, rownum].Value.ToString() == "0") {
                    dg[5, rownum].Value = "1";
                } else {
                    dg[5, rownum].Value = "0";
                    dg[7, rownum].Value = "1";
                }
            } else if (colnum == 5) {
                if (dg[5, rownum].Value.ToString() == "0") {
                    dg[7, rownum].Value = "1";
                } else {
                    dg[5, rownum].Value = "1";
                    dg[7, rownum].Value = "0";
                }
            }
        }

        /// <summary>
        /// Restores the two-choice operator lists when a row stops being boolean. The operators
        /// default to the opposite pair: energized "Greater than", de-energized "Less than".
        /// </summary>
        private void fixNonBoolean(ref DataGridView dg, int rownum) {
            string[] operators = new string[] { "Less than", "Greater than" };
            DataGridViewComboBoxCell cbEnergizedOperator = (DataGridViewComboBoxCell)dg.Rows[rownum].Cells[4];
            cbEnergizedOperator.DataSource = operators;
            cbEnergizedOperator.Value = operators[1];
            DataGridViewComboBoxCell cbDEOperator = (DataGridViewComboBoxCell)dg.Rows[rownum].Cells[6];
            cbDEOperator.DataSource = operators;
            cbDEOperator.Value = operators[0];
        }

        /// <summary>
        /// Keeps the two operators opposite after one is edited. The write to the other column
        /// triggers this again, and that pass writes the value already there.
        /// </summary>
        private void swapOperators(ref DataGridView dg, int rownum, int colnum) {
            if (colnum == 4) {
                if (dg[4, rownum].Value.ToString() == "Less than") {
                    dg[6, rownum].Value = "Greater than";
                } else {
                    dg[6, rownum].Value = "Less than";
                }
            } else if (colnum == 6) {
                if (dg[6, rownum].Value.ToString() == "Less than") {
                    dg[4, rownum].Value = "Greater than";
                } else {
                    dg[4, rownum].Value = "Less than";
                }
            }
        }

        /// <summary>
        /// Shared by both grids. Header cells (index -1) are ignored. Column 0 becomes a byte
        /// string, so "007" becomes "7" and "300" or blank becomes "0". Columns 5 and 7 round-trip
        /// through float, so "1.50" becomes "1.5" and text becomes "0", except on boolean rows,
        /// which go to fixBoolean instead.
        /// </summary>
        private void datagrid_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            DataGridView dg = (DataGridView)sender;
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0) {
                switch (e.ColumnIndex) {
                    case 0: // Node
                        byte node;
                        if (dg[e.ColumnIndex, e.RowIndex].Value != null && byte.TryParse(dg[e.ColumnIndex, e.RowIndex].Value.ToString(), out node)) {
                            dg[e.ColumnIndex, e.RowIndex].Value = node.ToString();
                        } else {
                            dg[e.ColumnIndex, e.RowIndex].Value = "0";
                        }
                        break;

                    case 1: // Type
                        // Changing the register kind rebuilds the address list in the next column.
                        // Choosing "None" clears the whole row.
                        obroFen.updateRegisterAddressComboBox(dg, e.RowIndex, dg[e.ColumnIndex, e.RowIndex].Value.ToString(), e.ColumnIndex + 1);
                        if (dg[e.ColumnIndex, e.RowIndex].Value.ToString() == "None") {
                            clearRSDrow(ref dg, e.RowIndex);
                        }
                        break;

                    case 2: // Register Address
                        if (dg[e.ColumnIndex, e.RowIndex].Value != null) {
                            ushort regaddr = obroFen.getRegAddr(dg[e.ColumnIndex, e.RowIndex].Value.ToString());
                            // The data-type choices in column 3 are rebuilt from the selected
                            // address text.
                            obroFen.updateRegisterTypeComboBox(dg, e.RowIndex, dg[e.ColumnIndex, e.RowIndex].Value.ToString(), e.ColumnIndex + 1);
                        }
                        break;

                    case 3: // Register Type
                        if (dg[e.ColumnIndex, e.RowIndex].Value.ToString() == "BOOLEAN") {
                            fixBoolean(ref dg, e.RowIndex, e.ColumnIndex);
                        } else if (dg[6, e.RowIndex].Value.ToString() == "Equal to" || dg[4, e.RowIndex].Value.ToString() == "Equal to") {
                            fixNonBoolean(ref dg, e.RowIndex);
                        }
                        break;

                    case 4: // Energized Operator
                        if (dg[3, e.RowIndex].Value.ToString() == "BOOLEAN") {
                            fixBoolean(ref dg, e.RowIndex, e.ColumnIndex);
                        } else {
                            swapOperators(ref dg, e.RowIndex, e.ColumnIndex);
                        }
                        break;

                    case 5: // Energized Value
                        float mask;
                        if (dg[e.ColumnIndex, e.RowIndex].Value != null && float.TryParse(dg[e.ColumnIndex, e.RowIndex].Value.ToString(), out mask)) {
                            if (dg[3, e.RowIndex].Value.ToString() == "BOOLEAN") {
                                fixBoolean(ref dg, e.RowIndex, e.ColumnIndex);
                            } else {
                                dg[e.ColumnIndex, e.RowIndex].Value = mask.ToString();
                            }
                        } else {
                            if (dg[3, e.RowIndex].Value.ToString() == "BOOLEAN") {
                                fixBoolean(ref dg, e.RowIndex, e.ColumnIndex);
                            } else {
                                dg[e.ColumnIndex, e.RowIndex].Value = "0";
                            }
                        }
                        break;

                    case 6: // DE Operator
                        if (dg[3, e.RowIndex].Value.ToString() == "BOOLEAN") {
                            fixBoolean(ref dg, e.RowIndex, e.ColumnIndex);
                        } else {
                            swapOperators(ref dg, e.RowIndex, e.ColumnIndex);
                        }
                        break;

                    case 7: // DE Value
                        if (dg[e.ColumnIndex, e.RowIndex].Value != null && float.TryParse(dg[e.ColumnIndex, e.RowIndex].Value.ToString(), out mask)) {
                            if (dg[3, e.RowIndex].Value.ToString() == "BOOLEAN") {
                                fixBoolean(ref dg, e.RowIndex, e.ColumnIndex);
                            } else {
                                dg[e.ColumnIndex, e.RowIndex].Value = mask.ToString();
                            }
                        } else {
                            if (dg[3, e.RowIndex].Value.ToString() == "BOOLEAN") {
                                fixBoolean(ref dg, e.RowIndex, e.ColumnIndex);
                            } else {
                                dg[e.ColumnIndex, e.RowIndex].Value = "0";
                            }
                        }
                        break;
                }
            }
        }

        private void datagrid_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            // Any grid data error is only reported in the status text, which the indicator logic
            // then shows as Active.
            d2statuslabel.Text = "Data Error";
        }

        /// <summary>
        /// Commits a pending edit at once so combo-box picks raise CellValueChanged immediately
        /// rather than when the cell loses focus. Edits are not committed while the current value
        /// is null.
        /// </summary>
        private void datagrid_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            DataGridView dg = (DataGridView)sender;
            if (dg.IsCurrentCellDirty && dg.CurrentCell.Value != null) {
                dg.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void datagrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            DataGridView gridView = (DataGridView)sender;
            DataGridViewCell editingCell = gridView.CurrentCell;
            // Only the address column of Custom rows becomes free-text. The handler is detached
            // before being attached, so showing the same editing control again does not stack
            // duplicate subscriptions.
            if (editingCell.ColumnIndex == 2 && gridView[1, editingCell.RowIndex].Value.ToString() == "Custom") {
                var editingCombo = e.Control as ComboBox;
                if (editingCombo == null) {
                    return;
                }

                editingCombo.DropDownStyle = ComboBoxStyle.DropDown;
                editingCombo.Validating -= HandleComboBoxValidating;
                editingCombo.Validating += HandleComboBoxValidating;
            }
        }

        /// <summary>
        /// Typed text not already in the list replaces the cell's items with that single string and
        /// becomes the value. It is stored as text and converted only at write time through
        /// obroFen.getRegAddr.
        /// </summary>
        private void HandleComboBoxValidating(object sender, CancelEventArgs e) {
            var combo = sender as DataGridViewComboBoxEditingControl;
            if (combo == null) {
                return;
            }

            if (!combo.Items.Contains(combo.Text)) {
                DataGridViewComboBoxCell currentDataCell = (DataGridViewComboBoxCell)combo.EditingControlDataGridView.CurrentCell;
                string newText = combo.Text;
                currentDataCell.Value = null;
                currentDataCell.Items.Clear();
                currentDataCell.Items.Add(newText);
                currentDataCell.Value = newText;
            }
        }

        private void btnReadRemoteSwitch_Click(object sender, EventArgs e) {
            ReadRemoteSwitch();
        }

        /// <summary>
        /// Clears both tables before anything is checked, so an unsupported device, closed port or
        /// timeout leaves them empty. This method only issues "rsd list" and fills no rows itself.
        /// On timeout curCommand is reset to NONE before the buttons are unlocked.
        /// </summary>
        public bool ReadRemoteSwitch() {
            clearRSDtables_Click(this, null);
            chan1rules.RefreshEdit();
            chan2rules.RefreshEdit();
            if (RSD_supported) {
                if (serialPort.IsOpen) {
                    lockButtons();
                    d2statuslabel.Text = "Reading ESD Settings...";
                    if (d2command(D2Command.RSD_LIST, "rsd list", 5)) {
                        d2statuslabel.Text = "Success";
                    } else {
                        d2statuslabel.Text = "Timed out getting ESD settings";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                d2statuslabel.Text = "No COM port open";
            } else {
                d2statuslabel.Text = "Remote Switch is not supported. Upgrade to mainboard version 0.23 or later.";
            }
            return false;
        }

        private void btnWriteRemoteSwitch_Click(object sender, EventArgs e) {
            WriteRemoteSwitch();
        }

        /// <summary>
        /// For each channel the device rules are erased first, then every usable row is sent. Rows
        /// with node 0 or above 240, or with a node or value that will not parse, are skipped and
        /// stay erased. A timeout stops everything, leaving the current channel erased and later
        /// rows unsent. On success the tables are read back from the device.
        /// </summary>
        public bool WriteRemoteSwitch() {
            chan1rules.RefreshEdit();
            chan2rules.RefreshEdit();
            if (RSD_supported) {
                if (serialPort.IsOpen) {
                    lockButtons();
                    DataGridView[] rsdTables = new DataGridView[] { chan1rules, chan2rules };
                    for (int i = 0; i < rsdTables.Length; i++) {
                        // Erase Channel
                        d2statuslabel.Text = "Erasing Remote Switch: Channel " + (i + 1);
                        if (d2command(D2Command.RSD_ERASE, "rsd erase " + i, 5)) {
                            d2statuslabel.Text = "Success";
                        } else {
                            d2statuslabel.Text = "Timed out writing Remote Switch settings";
                            curCommand = D2Command.NONE;
                            unlockButtons();
                            return false;
                        }
                        for (int j = 0; j < 8; j++) {
                            byte node;
                            ushort address;
                            float mask, compare;
                            // Here mask holds column 5 (energized value) and compare holds column
                            // 7 (de-energized value), the opposite of the names used in
                            // add_link_setting.
                            if (byte.TryParse(rsdTables[i][0, j].Value.ToString(), out node) &&
                                float.TryParse(rsdTables[i][5, j].Value.ToString(), out mask) &&
                                float.TryParse(rsdTables[i][7, j].Value.ToString(), out compare)) {
                                address = obroFen.getRegAddr(rsdTables[i][2, j].Value.ToString());
                                if (node == 0 || node > 240) {
                                    continue; // skip this row
                                }
                                ushort options = getOptionsByte(ref rsdTables[i], j);
                                float hysteresis;
                                // All three branches give the absolute difference; e.g. column 5 =
                                // 95 and column 7 = 100 gives 5. Only this distance is sent, so
                                // read-back places the energized value on the side the operator
                                // bit implies.
                                if (mask > compare) {
                                    hysteresis = Math.Abs(mask - compare);
                                } else if (compare > mask) {
                                    hysteresis = Math.Abs(compare - mask);
                                } else {
                                    hysteresis = 0;
                                }
                                // Boolean rows send the column 5 value as threshold with zero
                                // hysteresis. For column 5 = 0 and column 7 = 1 the command
                                // carries 0, 0 and options 0x02, which add_link_setting decodes
                                // back to the same 0/1 pair.
                                if (rsdTables[i][3, j].Value.ToString() == "BOOLEAN") {
                                    hysteresis = 0;
                                    compare = mask;
                                }
                                // Write Settings
                                d2statuslabel.Text = "Writing Remote Switch: Channel " + (i + 1) + " Row " + (j + 1) + "...";
                                // Example command for channel 0, row 2, node 12, address 100,
                                // threshold 100, hysteresis 5, options 2: "rsd set
                                // 0,2,12,100,100,5,2".
                                if (d2command(D2Command.RSD_SET, "rsd set " + i + "," + j + "," + node + "," + address + "," + compare + "," + hysteresis + "," + options, 5)) {
                                    d2statuslabel.Text = "Success";
                                } else {
                                    d2statuslabel.Text = "Timed out writing Remote Switch settings";
                                    curCommand = D2Command.NONE;
                                    unlockButtons();
                                    return false;
                                }
                            }
                        }
                    }
                    // The read-back clears the grids, lists again, and unlocks the buttons itself.
                    // Its result is not checked.
                    ReadRemoteSwitch();
                    unlockButtons();
                    return true;
                }
                d2statuslabel.Text = "No COM port open";
            } else {
                d2statuslabel.Text = "Remote Switch is not supported. Upgrade to mainboard version 0.23 or later.";
            }
            return false;
        }

        /// <summary>
        /// FileMode.Create replaces an existing file. Errors from opening or writing show in the
        /// status text. writeRSDFile's own false result is not checked because it has already set
        /// the status.
        /// </summary>
        private void saveRSD_Click(object sender, EventArgs e) {
            saveRSDFileDialog.FileName = "";
            saveRSDFileDialog.InitialDirectory = frmMain.RemoteShutdownDir;
            saveRSDFileDialog.Filter = "RSW File (*.rsw)|*.rsw";
            if (saveRSDFileDialog.ShowDialog() == DialogResult.OK) {
                try {
                    saveRSDFileRoot = saveRSDFileDialog.FileName;
                    RSDFile = new FileStream(saveRSDFileRoot, FileMode.Create, FileAccess.Write);
                    saveRSDFile = new StreamWriter(RSDFile);
                    writeRSDFile(saveRSDFile);
                    saveRSDFile.Close();
                    RSDFile.Close();
                } catch (Exception saveRSDException) {
                    d2statuslabel.Text = saveRSDException.Message;
                }
            }
        }

        /// <summary>
        /// Failures in opening or parsing are shown in the status text. readRSDFile may have
        /// cleared or part-filled the tables by then.
        /// </summary>
        private void loadRSD_Click(object sender, EventArgs e) {
            openRSDFileDialog.FileName = "";
            openRSDFileDialog.InitialDirectory = frmMain.RemoteShutdownDir;
            openRSDFileDialog.Filter = "RSW File (*.rsw)|*.rsw";
            if (openRSDFileDialog.ShowDialog() == DialogResult.OK) {
                try {
                    openRSDFileRoot = openRSDFileDialog.FileName;
                    RSDFile = new FileStream(openRSDFileRoot, FileMode.Open, FileAccess.Read);
                    openRSDFile = new StreamReader(RSDFile);
                    readRSDFile(openRSDFile);
                    openRSDFile.Close();
                    RSDFile.Close();
                } catch (Exception saveRSDException) {
                    d2statuslabel.Text = saveRSDException.Message;
                }
            }
        }

        /// <summary>
        /// Writes columns 0–7 of all eight rows, one cell per line, for channel 1 then channel 2,
        /// giving 128 lines. Live columns 8–10 are not saved. A null cell throws on ToString; that
        /// stops writing with the status set and earlier lines already written.
        /// </summary>
        private bool writeRSDFile(StreamWriter RSDfile) {
            try {
                for (int i = 0; i < 8; i++) {
                    RSDfile.WriteLine(chan1rules[0, i].Value.ToString());
                    RSDfile.WriteLine(chan1rules[1, i].Value.ToString());
                    RSDfile.WriteLine(chan1rules[2, i].Value.ToString());
                    RSDfile.WriteLine(chan1rules[3, i].Value.ToString());
                    RSDfile.WriteLine(chan1rules[4, i].Value.ToString());
                    RSDfile.WriteLine(chan1rules[5, i].Value.ToString());
                    RSDfile.WriteLine(chan1rules[6, i].Value.ToString());
                    RSDfile.WriteLine(chan1rules[7, i].Value.ToString());
                }
            } catch (Exception RSDFileException) {
                d2statuslabel.Text = RSDFileException.Message;
                return false;
            }
            try {
                for (int i = 0; i < 8; i++) {
                    RSDfile.WriteLine(chan2rules[0, i].Value.ToString());
                    RSDfile.WriteLine(chan2rules[1, i].Value.ToString());
                    RSDfile.WriteLine(chan2rules[2, i].Value.ToString());
                    RSDfile.WriteLine(chan2rules[3, i].Value.ToString());
                    RSDfile.WriteLine(chan2rules[4, i].Value.ToString());
                    RSDfile.WriteLine(chan2rules[5, i].Value.ToString());
                    RSDfile.WriteLine(chan2rules[6, i].Value.ToString());
                    RSDfile.WriteLine(chan2rules[7, i].Value.ToString());
                }
            } catch (Exception RSDFileException) {
                d2statuslabel.Text = RSDFileException.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// The whole text is read once only to count lines split on '\r'. The base stream is then
        /// rewound so the ReadLine calls walk the same text from the top. A count equal to
        /// LEGACY_RSWFILE_LINES selects the older layout, which has no energized operator or value
        /// lines.
        /// </summary>
        private bool readRSDFile(StreamReader RSDfile) {
            string[] lineSplit = RSDfile.ReadToEnd().Split('\r');
            RSDfile.BaseStream.Seek(0, SeekOrigin.Begin);

            // Tables are cleared first, so an error partway leaves earlier rows loaded and the
            // rest empty. Running out of lines gives a null cell, whose ToString throws into the
            // catch.
            clearRSDtables_Click(this, null);
            try {
                for (int i = 0; i < 8; i++) {
                    chan1rules.ScrollBars = ScrollBars.None;

                    // Node
                    chan1rules[0, i].Value = RSDfile.ReadLine();

                    // Type
                    chan1rules[1, i].Value = RSDfile.ReadLine();

                    // Register Address
                    obroFen.updateRegisterAddressComboBox(chan1rules, i, chan1rules[1, i].Value.ToString(), 2);
                    if (chan1rules[1, i].Value.ToString() == "Custom") {
                        DataGridViewComboBoxCell comboBox = (DataGridViewComboBoxCell)chan1rules[2, i];
                        comboBox.Value = null;
                        comboBox.Items.Clear();
                        string myCustomStr = RSDfile.ReadLine();
                        comboBox.Items.Add(myCustomStr);
                        comboBox.Value = myCustomStr;
                    } else {
                        chan1rules[2, i].Value = RSDfile.ReadLine();
                    }

                    // Register Type
                    chan1rules[3, i].Value = RSDfile.ReadLine();

                    if (lineSplit.Length != frmCounter.LEGACY_RSWFILE_LINES) {
                        // Energized Operator
                        chan1rules[4, i].Value = RSDfile.ReadLine();

                        // Energized Value
                        chan1rules[5, i].Value = RSDfile.ReadLine();
                    }

                    // De-energized Operator
                    chan1rules[6, i].Value = RSDfile.ReadLine();
                    chan1rules[7, i].Value = RSDfile.ReadLine();

                    // Fix values
                    if ((lineSplit.Length == frmCounter.LEGACY_RSWFILE_LINES) && (chan1rules[3, i].Value.ToString() != "BOOLEAN")) {
                        string oldDEOp = chan1rules[6, i].Value.ToString();
                        float value;
                        if (float.TryParse(chan1rules[7, i].Value.ToString(), out value)) {
                            float hysteresis = Math.Abs(value * 0.015f);
                            float energized;
                            if (oldDEOp == "Greater than") {
                                energized = value - hysteresis;
                            }else{
                                energized = value + hysteresis;
                            }
                            chan1rules[5, i].Value = energized;
                        }
                    }

                    // Files carry no live readings, so current and group columns are blanked.
                    chan1rules[8, i].Value = "";
                    chan1rules[9, i].Value = "";
                    chan1rules[10, i].Value = "";

                    chan1rules.Rows[i].HeaderCell.Value = (i + 1).ToString();

                    chan1rules.ScrollBars = ScrollBars.Vertical;
                    chan1rules.RefreshEdit();
                }
            } catch (Exception RSDException) {
                d2statuslabel.Text = RSDException.Message;
                return false;
            }
            // Same layout and legacy handling for channel 2. It runs only if channel 1 loaded
            // without an exception, because the first catch returns.
            try {
                for (int i = 0; i < 8; i++) {
                    chan2rules.ScrollBars = ScrollBars.None;

                    // Node
                    chan2rules[0, i].Value = RSDfile.ReadLine();

                    // Type
                    chan2rules[1, i].Value = RSDfile.ReadLine();

                    // Register Address
                    obroFen.updateRegisterAddressComboBox(chan2rules, i, chan2rules[1, i].Value.ToString(), 2);
                    if (chan2rules[1, i].Value.ToString() == "Custom") {
                        DataGridViewComboBoxCell comboBox = (DataGridViewComboBoxCell)chan2rules[2, i];
                        comboBox.Value = null;
                        comboBox.Items.Clear();
                        string myCustomStr = RSDfile.ReadLine();
                        comboBox.Items.Add(myCustomStr);
                        comboBox.Value = myCustomStr;
                    } else {
                        chan2rules[2, i].Value = RSDfile.ReadLine();
                    }

                    // Register Type
                    chan2rules[3, i].Value = RSDfile.ReadLine();

                    if (lineSplit.Length != frmCounter.LEGACY_RSWFILE_LINES) {
                        // Energized Operator
                        chan2rules[4, i].Value = RSDfile.ReadLine();

                        // Energized Value
                        chan2rules[5, i].Value = RSDfile.ReadLine();
                    }

                    // De-energized Operator
                    chan2rules[6, i].Value = RSDfile.ReadLine();
                    chan2rules[7, i].Value = RSDfile.ReadLine();

                    // Fix values
                    if ((lineSplit.Length == frmCounter.LEGACY_RSWFILE_LINES) && (chan2rules[3, i].Value.ToString() != "BOOLEAN")) {
                        string oldDEOp = chan2rules[6, i].Value.ToString();
                        float value;
                        if (float.TryParse(chan2rules[7, i].Value.ToString(), out value)) {
                            float hysteresis = Math.Abs(value * 0.015f);
                            float energized;
                            if (oldDEOp == "Greater than") {
                                energized = value - hysteresis;
                            } else {
                                energized = value + hysteresis;
                            }
                            chan2rules[5, i].Value = energized;
                        }
                    }

                    chan2rules[8, i].Value = "";
                    chan2rules[9, i].Value = "";
                    chan2rules[10, i].Value = "";

                    chan2rules.Rows[i].HeaderCell.Value = (i + 1).ToString();

                    chan2rules.ScrollBars = ScrollBars.Vertical;
                    chan2rules.RefreshEdit();
                }
            } catch (Exception RSDException) {
                d2statuslabel.Text = RSDException.Message;
                return false;
            }

            return true;
        }
    }
}
