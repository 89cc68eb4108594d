/*
 * Edits the Modbus program-step tables and the Modbus serial settings on the node checker
 * configuration form. There are two step tables. modbussteps, with data in columns 2–4 and status
 * in column 5, is used when lastDevType is MODBUS_RTU or ULTRAFLUX_UF210. modbussteps2, with data
 * in columns 2–5 and status in column 6, is used otherwise, and most methods branch on lastDevType
 * to pick one. The editing handlers only rewrite cells, marking changed rows "Not Saved" in blue;
 * readcurrentsteps_Click clears the active table and sends a read request through theParent. The
 * baud, UART, timeout and pause setters drive both box sets and mirror the shown value into a
 * labelled row of ncconfiglist, and get_baudbox and get_uartbox turn the current selection back
 * into the codes those setters accept.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using SyreMex;

#endregion

namespace SyreMex
{
    public partial class frmNodeChecker_config : Form, IToolkitForm
    {
        #region from OtaForm_config

        /// <summary>
        /// Walks from the bottom row upward so that a block of checked rows moves as one, each row
        /// at most once per click. For example, with rows 2 and 3 checked and row 4 filled, i = 3
        /// swaps rows 3 and 4 first. That leaves row 3 unchecked and filled, so i = 2 can then swap
        /// into it, ending with rows 3 and 4 checked. A top-down walk would meet the just-moved row
        /// again at i + 1 and push it further down.
        /// </summary>
        private void movedown_Click(object sender, EventArgs e)
        {
            // Purpose: Move rows down.

            // Processed inputs:
            // All rows.

            // Actions:
            // Move all checked rows down.
            //   While doing so, check that the target row is not checked.
            //   While doing so, check that the target row's fields are not empty.

            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
            {
                for (int i = modbussteps.Items.Count - 1; i >= 0; i--)
                {
                    if (modbussteps.Items[i].Checked) 
                    {
                        // The last row has nowhere to go, and without this test Items[i + 1] would
                        // be out of range.
                        if (i != modbussteps.Items.Count - 1)
                        {
                            // A checked neighbour has already been handled earlier in this
                            // bottom-up walk. If it could not move, row i stays too, so the block
                            // keeps its order instead of passing through itself.
                            if (!modbussteps.Items[i+1].Checked)
                            {
                                // Swapping only into a fully populated row stops checked steps
                                // from sinking past the last real step into the empty rows below.
                                if (modbussteps.Items[i + 1].SubItems[2].Text != "" && modbussteps.Items[i + 1].SubItems[3].Text != "" && modbussteps.Items[i + 1].SubItems[4].Text != "")
                                {
                                    string tmpstr;
                                    bool tmpBool = modbussteps.Items[i+1].Checked;

                                    // Only the data columns are swapped. Both rows' status cells
                                    // are then set to Not Saved, because their contents no longer
                                    // match what was last saved.
                                    tmpstr = modbussteps.Items[i + 1].SubItems[2].Text; modbussteps.Items[i + 1].SubItems[2].Text = modbussteps.Items[i].SubItems[2].Text; modbussteps.Items[i].SubItems[2].Text = tmpstr;
                                    tmpstr = modbussteps.Items[i + 1].SubItems[3].Text; modbussteps.Items[i + 1].SubItems[3].Text = modbussteps.Items[i].SubItems[3].Text; modbussteps.Items[i].SubItems[3].Text = tmpstr;
                                    tmpstr = modbussteps.Items[i + 1].SubItems[4].Text; modbussteps.Items[i + 1].SubItems[4].Text = modbussteps.Items[i].SubItems[4].Text; modbussteps.Items[i].SubItems[4].Text = tmpstr;

                                    modbussteps.Items[i + 1].SubItems[5].Text = "Not Saved"; 
                                    modbussteps.Items[i + 1].SubItems[5].ForeColor = Color.Blue; 
                                    modbussteps.Items[i].SubItems[5].Text = "Not Saved"; 
                                    modbussteps.Items[i].SubItems[5].ForeColor = Color.Blue; 

                                    // The check moves with the step it belongs to, so repeated
                                    // clicks keep moving the same steps down.
                                    modbussteps.Items[i + 1].Checked = true;
                                    modbussteps.Items[i].Checked = tmpBool;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // This is the same bottom-up swap for modbussteps2, which has one more data column
                // (2–5) and keeps its status in column 6.
                for (int i = modbussteps2.Items.Count - 1; i >= 0; i--)
                {
                    if (modbussteps2.Items[i].Checked)
                    {
                        if (i != modbussteps2.Items.Count - 1)
                        {
                            if (!modbussteps2.Items[i+1].Checked)
                            {
                                if (modbussteps2.Items[i + 1].SubItems[2].Text != "" && modbussteps2.Items[i + 1].SubItems[3].Text != "" && modbussteps2.Items[i + 1].SubItems[4].Text != "" && modbussteps2.Items[i + 1].SubItems[5].Text != "")
                                {
                                    string tmpstr;
                                    bool tmpBool = modbussteps2.Items[i+1].Checked;
                                    
                                    tmpstr = modbussteps2.Items[i + 1].SubItems[2].Text; modbussteps2.Items[i + 1].SubItems[2].Text = modbussteps2.Items[i].SubItems[2].Text; modbussteps2.Items[i].SubItems[2].Text = tmpstr;
                                    tmpstr = modbussteps2.Items[i + 1].SubItems[3].Text; modbussteps2.Items[i + 1].SubItems[3].Text = modbussteps2.Items[i].SubItems[3].Text; modbussteps2.Items[i].SubItems[3].Text = tmpstr;
                                    tmpstr = modbussteps2.Items[i + 1].SubItems[4].Text; modbussteps2.Items[i + 1].SubItems[4].Text = modbussteps2.Items[i].SubItems[4].Text; modbussteps2.Items[i].SubItems[4].Text = tmpstr;
                                    tmpstr = modbussteps2.Items[i + 1].SubItems[5].Text; modbussteps2.Items[i + 1].SubItems[5].Text = modbussteps2.Items[i].SubItems[5].Text; modbussteps2.Items[i].SubItems[5].Text = tmpstr;

                                    modbussteps2.Items[i + 1].SubItems[6].Text = "Not Saved";
                                    modbussteps2.Items[i + 1].SubItems[6].ForeColor = Color.Blue; 
                                    modbussteps2.Items[i].SubItems[6].Text = "Not Saved";
                                    modbussteps2.Items[i].SubItems[6].ForeColor = Color.Blue; 

                                    modbussteps2.Items[i + 1].Checked = true;
                                    modbussteps2.Items[i].Checked = tmpBool;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The table is chosen by lastDevType rather than by sender, so the column test assumes the
        /// event came from the table that matches the current device type. Setting Checked to false
        /// on a row that is already unchecked leaves it unchecked, so this handler only ever takes
        /// checks away. The result is that checked rows are the ones whose data columns are all
        /// filled, which is why the other handlers write a row's data before copying a check flag
        /// onto it.
        /// </summary>
        private void modbussteps_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Purpose: Disallow unpopulated rows from being checked.

            // Processed inputs:
            // Checkbox in row.

            // Actions:
            // Check that row is not checked.
            //   That subitems 2+ are not empty.

            ListViewItem item = e.Item;

            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
            {
                // One blank data cell is enough to refuse the check.
                if (item.SubItems[2].Text == "" || item.SubItems[3].Text == "" || item.SubItems[4].Text == "")
                {
                    // Don't check empty rows.
                    item.Checked = false;
                    return;
                }
            }
            else
            {
                // modbussteps2 rows need all four data columns, 2 through 5, to be filled.
                if (item.SubItems[2].Text == "" || item.SubItems[3].Text == "" || item.SubItems[4].Text == "" || item.SubItems[5].Text == "")
                {
                    // Don't check empty rows.
                    item.Checked = false;
                    return;
                }
            }
        }

        /// <summary>
        /// The new value is compared with last_changedevicebox, the last value accepted here, and
        /// not with any other tab. For example, with last_changedevicebox = 5, typing "12" accepts
        /// "1" (rows marked, last becomes 1) and then "12" (rows marked again, last becomes 12).
        /// Only modbussteps is touched, whatever lastDevType is.
        /// </summary>
        private void changedevicebox_TextChanged(object sender, EventArgs e)
        {
            // Purpose: Mark cells as invalid if Modbus address changes.

            // Listeners:
            // Modbus address (this.changedevicebox).
            //   "Change Modbus Address on Target Device(s) From:"
            //   "To:"

            // Invalidates:
            // If the Modbus address is changed 
            // from the Modbus Address shown in the
            // Log and Commands Tab, then mark all cells in the program steps
            // as invalid.

            // Skips:
            // If the Modbus address is set to the same
            // value as shown in the Log and Commands Tab
            // (i.e. the user sets it back to the original value),
            // then this method has no effect.

            int changedevicebox_val;
            // Text that is not a number leaves both the box and last_changedevicebox as they are
            // and only sets the message.
            if (Int32.TryParse(changedevicebox.Text, out changedevicebox_val))
            {
                // Accepted IDs run from 1 to index_mask inclusive, so 0 and negative values go to
                // the reset branch.
                if (changedevicebox_val > 0 && changedevicebox_val <= index_mask)
                {
                    if (changedevicebox_val != last_changedevicebox)
                    {
                        // The value is stored before the rows are marked, so the next keystroke is
                        // compared with this value.
                        last_changedevicebox = changedevicebox_val;
                        for (int i = 0; i < modbussteps.Items.Count; i++)
                        {
                            // Rows with an empty column 2 keep their blank status, so empty slots
                            // are never flagged.
                            if (!String.IsNullOrEmpty(modbussteps.Items[i].SubItems[2].Text))
                            {
                                modbussteps.Items[i].SubItems[5].Text = "Not Saved";
                                modbussteps.Items[i].SubItems[5].ForeColor = Color.Blue;
                            }
                        }
                    }
                }
                else
                {
                    // Writing "1" raises TextChanged again before the next line runs. That nested
                    // pass parses 1 and, if last_changedevicebox is not 1, marks the rows and
                    // stores 1. The range message is written only after the nested pass returns.
                    changedevicebox.Text = "1";
                    ncconfiglabel.Text = "Modbus ID out of range: IDs are numbered 1 to 240";
                }
            }
            else
            {
                ncconfiglabel.Text = "Invalid Modbus ID";
            }
        }

        /// <summary>
        /// The status cell follows one rule. A row that was "Saved" becomes "Not Saved" in blue,
        /// and any other status, including an earlier "Not Saved", is blanked in black. So for the
        /// same emptied row, a Saved step ends up flagged and an unsaved edit simply disappears.
        /// </summary>
        private void clear_programsteps()
        {
            // Purpose: Clear the Program Steps Table.

            // Actions:
            // Mark all cells in the program steps table
            // as empty.

            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
            {
                for (int i = 0; i < modbussteps.Items.Count; i++)
                {
                    if (modbussteps.Items[i].SubItems[5].Text == "Saved")
                    {
                        modbussteps.Items[i].SubItems[5].Text = "Not Saved";
                        modbussteps.Items[i].SubItems[5].ForeColor = Color.Blue;
                    }
                    else
                    {
                        modbussteps.Items[i].SubItems[5].Text = "";
                        modbussteps.Items[i].SubItems[5].ForeColor = Color.Black;
                    }
                    modbussteps.Items[i].SubItems[2].Text = "";
                    modbussteps.Items[i].SubItems[3].Text = "";
                    modbussteps.Items[i].SubItems[4].Text = "";
                    // The row is unchecked after its data is wiped, so no empty row is left
                    // checked.
                    modbussteps.Items[i].Checked = false;
                }
            }
            else
            {
                for (int i = 0; i < modbussteps2.Items.Count; i++)
                {
                    if (modbussteps2.Items[i].SubItems[6].Text == "Saved")
                    {
                        modbussteps2.Items[i].SubItems[6].Text = "Not Saved";
                        modbussteps2.Items[i].SubItems[6].ForeColor = Color.Blue;
                    }
                    else
                    {
                        modbussteps2.Items[i].SubItems[6].Text = "";
                        modbussteps2.Items[i].SubItems[6].ForeColor = Color.Black;
                    }
                    modbussteps2.Items[i].SubItems[2].Text = "";
                    modbussteps2.Items[i].SubItems[3].Text = "";
                    modbussteps2.Items[i].SubItems[4].Text = "";
                    modbussteps2.Items[i].SubItems[5].Text = "";
                    modbussteps2.Items[i].Checked = false;
                }
            }

            // Forces a repaint right away, so readcurrentsteps_Click shows the emptied table
            // before it sends its request.
            this.Update();
        }

        private void deleteall_Click(object sender, EventArgs e)
        {
            // Purpose: Delete all rows in the Program Steps table.

            // Processed inputs:
            // All rows.

            // Actions:
            // Mark all cells in the program steps table
            // as empty.

            if (count_programsteps() > 0)
            {
                // Button2 makes No the default answer, so pressing Enter does not wipe the table.
                // The count_programsteps() gate skips the prompt entirely when there is nothing to
                // delete.
                if (MessageBox.Show("Are you sure you want to delete all program step?", "Confirm Deletion",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2)
                    == DialogResult.Yes)
                {
                    clear_programsteps();
                }
            }
        }

        /// <summary>
        /// Deletes each checked row by blanking it and then pulling every later row up one place,
        /// so the remaining steps close the gap. For example, with rows 0–3 filled and rows 1 and 2
        /// checked, the first pass at i = 1 blanks row 1 and shifts rows 2 and 3 up, carrying row
        /// 2's check into row 1. The loop then stays at i = 1 and deletes that row too, leaving the
        /// old rows 0 and 3 in rows 0 and 1, provided is_program_step_valid rejects the rows
        /// already blanked.
        /// </summary>
        private void deletechecked_Click(object sender, EventArgs e)
        {
            // Purpose: Delete all checked (target) rows in the Program Steps table.

            // Processed inputs:
            // Checked rows.

            // Actions:
            // Set all selected rows as empty. 
            // Shift all subsequent rows up.

            {
                // 1. Wipe the program step fields.
                // 2. Move the steps up by 1 if they aren't blank.

                if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                {
                    int i = 0;
                    // i advances only in the else branch. After a shift, row i may hold a checked
                    // row pulled up from below, so the same index is examined again. Each pass
                    // through the checked branch removes one checked row, so the loop ends.
                    while (i < modbussteps.Items.Count)
                    {
                        if (modbussteps.Items[i].Checked)
                        {
                            //Wipe the data at first.
                            modbussteps.Items[i].SubItems[2].Text = "";
                            modbussteps.Items[i].SubItems[3].Text = "";
                            modbussteps.Items[i].SubItems[4].Text = "";
                            // A row that had a Saved or Not Saved status keeps a blue Not Saved
                            // marker once blanked, and a row with any other status is simply
                            // blanked.
                            if (modbussteps.Items[i].SubItems[5].Text == "Saved" ||
                                modbussteps.Items[i].SubItems[5].Text == "Not Saved")
                            {
                                modbussteps.Items[i].SubItems[5].Text = "Not Saved";
                                modbussteps.Items[i].SubItems[5].ForeColor = Color.Blue;
                            }
                            else
                            {
                                modbussteps.Items[i].SubItems[5].Text = "";
                                modbussteps.Items[i].SubItems[5].ForeColor = Color.Black;   
                            }
                            // Unchecking here means that, if nothing is shifted into this row, the
                            // while loop moves past it instead of deleting it again.
                            modbussteps.Items[i].Checked = false;

                            //Shift all steps below up by 1.
                            for (int j = i; j < modbussteps.Items.Count; j++)
                            {
                                // The last row has no successor to pull up; it can only be blanked
                                // as the j + 1 of the step before.
                                if (j < modbussteps.Items.Count - 1)
                                {
                                    //Only shift non-blank rows.
                                    if (is_program_step_valid(j + 1))
                                    {
                                        modbussteps.Items[j].SubItems[2].Text = modbussteps.Items[j + 1].SubItems[2].Text;
                                        modbussteps.Items[j].SubItems[3].Text = modbussteps.Items[j + 1].SubItems[3].Text;
                                        modbussteps.Items[j].SubItems[4].Text = modbussteps.Items[j + 1].SubItems[4].Text;
                                        modbussteps.Items[j].SubItems[5].Text = "Not Saved";
                                        modbussteps.Items[j].SubItems[5].ForeColor = Color.Blue;
                                        // The check flag moves up with its step, so a checked row
                                        // below is deleted on a later pass at the same i.
                                        modbussteps.Items[j].Checked = modbussteps.Items[j + 1].Checked;

                                        //Wipe the duplicated bottom row.
                                        modbussteps.Items[j + 1].SubItems[2].Text = "";
                                        modbussteps.Items[j + 1].SubItems[3].Text = "";
                                        modbussteps.Items[j + 1].SubItems[4].Text = "";

                                        //Remove the warning for the bottom row.
                                        if (modbussteps.Items[i].SubItems[5].Text == "Saved" ||
                                            modbussteps.Items[i].SubItems[5].Text == "Not Saved")
                                        {
                                            modbussteps.Items[j + 1].SubItems[5].Text = "Not Saved";
                                            modbussteps.Items[j + 1].SubItems[5].ForeColor = Color.Blue;
                                        }
                                        else
                                        {
                                            modbussteps.Items[j + 1].SubItems[5].Text = "";
                                            modbussteps.Items[j + 1].SubItems[5].ForeColor = Color.Black;
                                        }
                                            modbussteps.Items[j + 1].Checked = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
                else
                {
                    // This is the same delete-and-shift pass for modbussteps2, with data columns
                    // 2–5 and the status in column 6.
                    int i = 0;
                    while (i < modbussteps2.Items.Count)
                    {
                        if (modbussteps2.Items[i].Checked)
                        {
                            //Wipe the data at first.
                            modbussteps2.Items[i].SubItems[2].Text = "";
                            modbussteps2.Items[i].SubItems[3].Text = "";
                            modbussteps2.Items[i].SubItems[4].Text = "";
                            modbussteps2.Items[i].SubItems[5].Text = "";
                            if (modbussteps2.Items[i].SubItems[6].Text == "Saved" ||
                                modbussteps2.Items[i].SubItems[6].Text == "Not Saved")
                            {
                                modbussteps2.Items[i].SubItems[6].Text = "Not Saved";
                                modbussteps2.Items[i].SubItems[6].ForeColor = Color.Blue;
                            }
                            else
                            {
                                modbussteps2.Items[i].SubItems[6].Text = "";
                                modbussteps2.Items[i].SubItems[6].ForeColor = Color.Black;
                            }
                            modbussteps2.Items[i].Checked = false;

                            //Shift all steps below up by 1.
                            for (int j = i; j < modbussteps2.Items.Count; j++)
                            {
                                if (j < modbussteps2.Items.Count - 1)
                                {
                                    //Only shift non-blank rows.
                                    if (is_program_step_valid(j + 1))
                                    {
                                        modbussteps2.Items[j].SubItems[2].Text = modbussteps2.Items[j + 1].SubItems[2].Text;
                                        modbussteps2.Items[j].SubItems[3].Text = modbussteps2.Items[j + 1].SubItems[3].Text;
                                        modbussteps2.Items[j].SubItems[4].Text = modbussteps2.Items[j + 1].SubItems[4].Text;
                                        modbussteps2.Items[j].SubItems[5].Text = modbussteps2.Items[j + 1].SubItems[5].Text;
                                        modbussteps2.Items[j].SubItems[6].Text = "Not Saved";
                                        modbussteps2.Items[j].SubItems[6].ForeColor = Color.Blue;
                                        modbussteps2.Items[j].Checked = modbussteps2.Items[j + 1].Checked;

                                        //Wipe the duplicated bottom row.
                                        modbussteps2.Items[j + 1].SubItems[2].Text = "";
                                        modbussteps2.Items[j + 1].SubItems[3].Text = "";
                                        modbussteps2.Items[j + 1].SubItems[4].Text = "";
                                        modbussteps2.Items[j + 1].SubItems[5].Text = "";

                                        //Remove the warning for the bottom row.
                                        if (modbussteps2.Items[i].SubItems[6].Text == "Saved" ||
                                            modbussteps2.Items[i].SubItems[6].Text == "Not Saved")
                                        {
                                            modbussteps2.Items[j + 1].SubItems[6].Text = "Not Saved";
                                            modbussteps2.Items[j + 1].SubItems[6].ForeColor = Color.Blue;
                                        }
                                        else
                                        {
                                            modbussteps2.Items[j + 1].SubItems[6].Text = "";
                                            modbussteps2.Items[j + 1].SubItems[6].ForeColor = Color.Black;
                                        }
                                        modbussteps2.Items[j + 1].Checked = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            i++;
                        }
                    }
                }
            }

            this.Update();
        }

        /// <summary>
        /// Writes the ID typed in changedevicebox2 into column 2 of every checked modbussteps2 row
        /// and flags those rows Not Saved. It acts on modbussteps2 whatever lastDevType is.
        /// Unchecked rows are untouched, and because checks stay on populated rows, only existing
        /// steps get the new ID.
        /// </summary>
        private void setmbdeviceid_Click(object sender, EventArgs e)
        {
            int setmbdeviceid_val;
            if (Int32.TryParse(changedevicebox2.Text, out setmbdeviceid_val))
            {
                // The range test is the same as in changedevicebox_TextChanged, 1 through
                // index_mask. Unlike that handler, a bad value leaves the typed text in place and
                // changes no rows.
                if (setmbdeviceid_val > 0 && setmbdeviceid_val <= index_mask)
                {
                    for (int i = 0; i < modbussteps2.Items.Count; i++)
                    {
                        if (modbussteps2.Items[i].Checked)
                        {
                            modbussteps2.Items[i].SubItems[2].Text = setmbdeviceid_val.ToString();
                            modbussteps2.Items[i].SubItems[6].Text = "Not Saved";
                            modbussteps2.Items[i].SubItems[6].ForeColor = Color.Blue;
                        }
                    }
                }
                else
                {
                    ncconfiglabel.Text = "Modbus ID out of range: IDs are numbered 1 to 240";
                }
            }
            else
            {
                ncconfiglabel.Text = "Invalid Modbus ID";
            }
        }

        /// <summary>
        /// Returns the visible text of whichever baud box matches lastDevType, not a code;
        /// get_baudbox gives the code.
        /// </summary>
        private string get_baudbox_text()
        {
            // Purpose: Get the row text (not index)
            // of the Baud Rate drop-down box (Modbus Configuration).

            // Inputs:
            // Baud Rate drop-down box.

            // Returns:
            // Baud Rate drop-down box's selected text.

            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                return baudbox.Text;
            else return baudbox2.Text;
        }

        /// <summary>
        /// Maps the selected index to the code set_baudbox accepts, so the two are inverses. For
        /// example, index 6 gives 48 (0x30), which set_baudbox turns back into index 6 and "57600".
        /// Index 3 has no case of its own, so it shares the default with -1 and any index above 7.
        /// </summary>
        private int get_baudbox()
        {
            // Purpose: Get the selected combination value.

            // Inputs:
            // Baud Rate drop-down box.

            // Returns:
            // 0001: 1200
            // 0010: 2400
            // 0100: 4800
            // 1000: 9600
            // 10000: 19200
            // 100000: 38400
            // 110000: 57600
            // 1100000: 115200

            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
            {
                switch (baudbox.SelectedIndex)
                {
                    // The fallback writes index 3 into the box and returns 8, so reading with
                    // nothing selected also changes what the box shows.
                    default:
                        baudbox.SelectedIndex = 3;
                        return 8;

                    case 0:
                        return 1;
                    case 1:
                        return 2;
                    case 2:
                        return 4;
                    case 4:
                        return 16;
                    case 5:
                        return 32;
                    case 6:
                        return 48;
                    case 7:
                        return 96;
                }
            }
            else
            {
                switch (baudbox2.SelectedIndex)
                {
                    default:
                        baudbox2.SelectedIndex = 3;
                        return 8;

                    case 0:
                        return 1;
                    case 1:
                        return 2;
                    case 2:
                        return 4;
                    case 4:
                        return 16;
                    case 5:
                        return 32;
                    case 6:
                        return 48;
                    case 7:
                        return 96;
                }
            }
        }

        /// <summary>
        /// Both box sets are driven to the same index, so the two layouts show the same rate
        /// whichever device type comes next. A code outside the eight listed sets both boxes' Text
        /// to "Invalid", and "Invalid" is what appears in ncconfiglist.
        /// </summary>
        private void set_baudbox(int baudrate)
        {
            // Purpose: Set the Baud Rate
            // (in Modbus Configuration).

            // Inputs:
            // 0001: 1200
            // 0010: 2400
            // 0100: 4800
            // 1000: 9600
            // 10000: 19200
            // 100000: 38400
            // 110000: 57600
            // 1100000: 115200

            // Actions:
            // Set the Baud Rate.

            string find_text;
            switch (baudrate)
            {
                default:
                    baudbox.Text = "Invalid";
                    baudbox2.Text = "Invalid";
                    find_text = "Invalid";
                    break;

                case 0x1:
                    baudbox.SelectedIndex = 0;
                    baudbox2.SelectedIndex = 0;
                    find_text = "1200";
                    break;
                case 0x2:
                    baudbox.SelectedIndex = 1;
                    baudbox2.SelectedIndex = 1;
                    find_text = "2400";
                    break;
                case 0x4:
                    baudbox.SelectedIndex = 2;
                    baudbox2.SelectedIndex = 2;
                    find_text = "4800";
                    break;
                case 0x8:
                    baudbox.SelectedIndex = 3;
                    baudbox2.SelectedIndex = 3;
                    find_text = "9600";
                    break;
                case 0x10:
                    baudbox.SelectedIndex = 4;
                    baudbox2.SelectedIndex = 4;
                    find_text = "19200";
                    break;
                case 0x20:
                    baudbox.SelectedIndex = 5;
                    baudbox2.SelectedIndex = 5;
                    find_text = "38400";
                    break;
                case 0x30:
                    baudbox.SelectedIndex = 6;
                    baudbox2.SelectedIndex = 6;
                    find_text = "57600";
                    break;
                case 0x60:
                    baudbox.SelectedIndex = 7;
                    baudbox2.SelectedIndex = 7;
                    find_text = "115200";
                    break;
            }

            // Reusing the found row means repeated calls overwrite SubItems[1] instead of adding a
            // second "Modbus Baud Rate" row; the row is created only when FindItemWithText returns
            // null.
            var item = ncconfiglist.FindItemWithText("Modbus Baud Rate");
            if (item == null)
                ncconfiglist.Items.Add("Modbus Baud Rate").SubItems.Add(find_text);
            else item.SubItems[1].Text = find_text;
        }

        /// <summary>
        /// Returns the visible text of whichever UART box matches lastDevType; get_uartbox gives
        /// the numeric code.
        /// </summary>
        private string get_uartbox_text()
        {
            // Purpose: Get the row text (not index)
            // of the UART Mode drop-down box (Modbus Configuration).

            // Inputs:
            // UART Mode drop-down box.

            // Returns:
            // UART Mode drop-down box's selected text.

            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                return uartbox.Text;
            else return uartbox2.Text;
        }

        /// <summary>
        /// Returns the code that set_uartbox maps back to the same index. In this table, 0x10 alone
        /// pairs with 7N1, 0x08 with 8N2, 0xC0 with 8E1 and 0x80 with 8O1, and each combined code
        /// is their OR. For example, 0xD8 = 0xC0 | 0x10 | 0x08 sits at index 10, which set_uartbox
        /// shows as 7E2.
        /// </summary>
        private int get_uartbox()
        {
            // Purpose: Get the selected combination value.

            // Inputs:
            // UART Mode drop-down box.

            // Returns:
            // Encoded UART mode (parity, data bits and stop bits);
            // 0 for the first entry (8N1) or no valid selection.

            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
            {
                switch (uartbox.SelectedIndex)
                {
                    // No selection (-1) or an index past 11 falls in with case 0: the box is reset
                    // to index 0 and 0 is returned, the same as an explicit 8N1.
                    default:
                    case 0:
                        uartbox.SelectedIndex = 0;
                        return 0;
                    case 1:
                        return 0xC0;
                    case 2:
                        return 0x80;
                    case 3:
                        return 0x10;
                    case 4:
                        return 0xD0;
                    case 5:
                        return 0x90;
                    case 6:
                        return 0x08;
                    case 7:
                        return 0xC8;
                    case 8:
                        return 0x88;
                    case 9:
                        return 0x18;
                    case 10:
                        return 0xD8;
                    case 11:
                        return 0x98;
                }
            }
            else
            {
                switch (uartbox2.SelectedIndex)
                {
                    default:
                    case 0:
                        uartbox2.SelectedIndex = 0;
                        return 0;
                    case 1:
                        return 0xC0;
                    case 2:
                        return 0x80;
                    case 3:
                        return 0x10;
                    case 4:
                        return 0xD0;
                    case 5:
                        return 0x90;
                    case 6:
                        return 0x08;
                    case 7:
                        return 0xC8;
                    case 8:
                        return 0x88;
                    case 9:
                        return 0x18;
                    case 10:
                        return 0xD8;
                    case 11:
                        return 0x98;
                }
            }          
        }

        /// <summary>
        /// Drives both UART boxes to the index for the given code and writes the matching text into
        /// the "Modbus UART Rate" row of ncconfiglist, creating that row the first time. The case
        /// labels are the same codes get_uartbox returns.
        /// </summary>
        private void set_uartbox(int uartmode)
        {
            // Purpose: Set the UART Mode
            // (in Modbus Configuration).

            // Actions:
            // Set the UART Mode's drop-down box
            // by searching according the value.

            switch (uartmode)
            {
                // 0 and any code not listed both land here, so they show as index 0 and "8N1".
                default:
                    uartbox.SelectedIndex = 0;
                    uartbox2.SelectedIndex = 0;
                    var default_val = "8N1";
                    var item = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(default_val);
                    else item.SubItems[1].Text = default_val;
                    break;

                case 0xC0:
                    uartbox.SelectedIndex = 1;
                    uartbox2.SelectedIndex = 1;
                    var uartsel0 = "8E1";
                    var item0 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item0 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel0);
                    else item0.SubItems[1].Text = uartsel0;
                    break;

                case 0x80:
                    uartbox.SelectedIndex = 2;
                    uartbox2.SelectedIndex = 2;
                    var uartsel1 = "8O1";
                    var item1 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item1 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel1);
                    else item1.SubItems[1].Text = uartsel1;
                    break;

                case 0x10:
                    uartbox.SelectedIndex = 3;
                    uartbox2.SelectedIndex = 3;
                    var uartsel2 = "7N1";
                    var item2 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item2 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel2);
                    else item2.SubItems[1].Text = uartsel2;
                    break;

                case 0xD0:
                    uartbox.SelectedIndex = 4;
                    uartbox2.SelectedIndex = 4;
                    var uartsel3 = "7E1";
                    var item3 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item3 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel3);
                    else item3.SubItems[1].Text = uartsel3;
                    break;

                case 0x90:
                    uartbox.SelectedIndex = 5;
                    uartbox2.SelectedIndex = 5;
                    var uartsel4 = "7O1";
                    var item4 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item4 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel4);
                    else item4.SubItems[1].Text = uartsel4;
                    break;

                case 0x8:
                    uartbox.SelectedIndex = 6;
                    uartbox2.SelectedIndex = 6;
                    var uartsel5 = "8N2";
                    var item5 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item5 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel5);
                    else item5.SubItems[1].Text = uartsel5;
                    break;

                case 0xC8:
                    uartbox.SelectedIndex = 7;
                    uartbox2.SelectedIndex = 7;
                    var uartsel6 = "8E2";
                    var item6 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item6 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel6);
                    else item6.SubItems[1].Text = uartsel6;
                    break;

                case 0x88:
                    uartbox.SelectedIndex = 8;
                    uartbox2.SelectedIndex = 8;
                    var uartsel7 = "8O2";
                    var item7 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item7 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel7);
                    else item7.SubItems[1].Text = uartsel7;
                    break;

                case 0x18:
                    uartbox.SelectedIndex = 9;
                    uartbox2.SelectedIndex = 9;
                    var uartsel8 = "7N2";
                    var item8 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item8 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel8);
                    else item8.SubItems[1].Text = uartsel8;
                    break;

                case 0xD8:
                    uartbox.SelectedIndex = 10;
                    uartbox2.SelectedIndex = 10;
                    var uartsel9 = "7E2";
                    var item9 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item9 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel9);
                    else item9.SubItems[1].Text = uartsel9;
                    break;

                case 0x98:
                    uartbox.SelectedIndex = 11;
                    uartbox2.SelectedIndex = 11;
                    var uartsel10 = "7O2";
                    var item10 = ncconfiglist.FindItemWithText("Modbus UART Rate");
                    if (item10 == null)
                        ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartsel10);
                    else item10.SubItems[1].Text = uartsel10;
                    break;
            }
        }

        /// <summary>
        /// 500 to 3000 in steps of 500 map to indexes 0–5. Any other value selects index 1, the
        /// same as 1000. The text written to ncconfiglist is read back from the box rather than
        /// formatted from timeoutval, so for example 1234 is shown as index 1's item text.
        /// </summary>
        private void set_cmdtimeout(int timeoutval)
        {
            // Purpose: Set the Command Timeout
            // (in Modbus Configuration).

            // Actions:
            // Set the Command Timeout's drop-down box.

            switch (timeoutval)
            {
                case 500:
                    cmdtimeout.SelectedIndex = 0;
                    cmdtimeout2.SelectedIndex = 0;
                    break;

                default:
                case 1000:
                    cmdtimeout.SelectedIndex = 1;
                    cmdtimeout2.SelectedIndex = 1;
                    break;

                case 1500:
                    cmdtimeout.SelectedIndex = 2;
                    cmdtimeout2.SelectedIndex = 2;
                    break;

                case 2000:
                    cmdtimeout.SelectedIndex = 3;
                    cmdtimeout2.SelectedIndex = 3;
                    break;

                case 2500:
                    cmdtimeout.SelectedIndex = 4;
                    cmdtimeout2.SelectedIndex = 4;
                    break;

                case 3000:
                    cmdtimeout.SelectedIndex = 5;
                    cmdtimeout2.SelectedIndex = 5;
                    break;
            }

            // The current device type's box supplies the displayed text, even though both boxes
            // were set.
            string find_text;
            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                find_text = cmdtimeout.Text;
            else find_text = cmdtimeout2.Text;

            var item = ncconfiglist.FindItemWithText("Command Timeout (ms)");
            if (item == null)
                ncconfiglist.Items.Add("Command Timeout (ms)").SubItems.Add(find_text);
            else item.SubItems[1].Text = find_text;
        }

        /// <summary>
        /// The nine values from 50 to 2000 map to indexes 0–8, and any other value selects index 1,
        /// the same as 100. As in set_cmdtimeout, the "Command Pause (ms)" row shows the selected
        /// item's text, not pauseval.
        /// </summary>
        private void set_cmdpause(int pauseval)
        {
            // Purpose: Set the Command Pause
            // (in Modbus Configuration).

            // Actions:
            // Set the Command Pause's drop-down box.

            switch (pauseval)
            {
                case 50:
                    cmdpause.SelectedIndex = 0;
                    cmdpause2.SelectedIndex = 0;
                    break;

                default:
                case 100:
                    cmdpause.SelectedIndex = 1;
                    cmdpause2.SelectedIndex = 1;
                    break;

                case 150:
                    cmdpause.SelectedIndex = 2;
                    cmdpause2.SelectedIndex = 2;
                    break;

                case 200:
                    cmdpause.SelectedIndex = 3;
                    cmdpause2.SelectedIndex = 3;
                    break;

                case 250:
                    cmdpause.SelectedIndex = 4;
                    cmdpause2.SelectedIndex = 4;
                    break;

                case 500:
                    cmdpause.SelectedIndex = 5;
                    cmdpause2.SelectedIndex = 5;
                    break;

                case 1000:
                    cmdpause.SelectedIndex = 6;
                    cmdpause2.SelectedIndex = 6;
                    break;

                case 1500:
                    cmdpause.SelectedIndex = 7;
                    cmdpause2.SelectedIndex = 7;
                    break;

                case 2000:
                    cmdpause.SelectedIndex = 8;
                    cmdpause2.SelectedIndex = 8;
                    break;
            }

            string find_text;
            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                find_text = cmdpause.Text;
            else find_text = cmdpause2.Text;

            var item = ncconfiglist.FindItemWithText("Command Pause (ms)");
            if (item == null)
                ncconfiglist.Items.Add("Command Pause (ms)").SubItems.Add(find_text);
            else item.SubItems[1].Text = find_text;
        }

        /// <summary>
        /// Nothing here writes steps into the table. It only empties the table, sends the request
        /// and reports a failed send.
        /// </summary>
        private void readcurrentsteps_Click(object sender, EventArgs e)
        {
            // Purpose: Read the Program Steps programmed into the device.

            // Actions:
            // 1. Clear the program steps table.
            // 2. Send a request for all parameters through the node checker.
            // 3. Report a failure if no answer arrives within 5 seconds.

            clear_programsteps();

            // seqnum is bumped before the frame is built, so each request carries a new sequence
            // number.
            seqnum++;
            // The request frame carries an empty payload.
            ota_frame otaf = new ota_frame(seqnum, 17, 0, new byte[0]);
        
            curCommand = sfConfig.NCConfigCommand.GET_ALL_PARAMS;
            // Buttons are locked for the length of the exchange, and both packet masks start from
            // zero so that nothing left from an earlier request carries over.
            LockButtons();
            packet_mask = 0x0;
            packet_mask_target = 0x0;
            ncconfiglabel.Text = "Reading current program steps. Please wait...";

            // "o" + otaf concatenates the frame's string form. Only a false return changes the
            // label; on success it still reads "Please wait..." as far as this method goes.
            if (!theParent.sendreceive(frmNodeChecker.NCCommand.OTA_REQUEST, "o" + otaf, 5000))
            {
                ncconfiglabel.Text = "Failed to read current program steps";
            }
            // The buttons are unlocked on both the success and failure paths, so a failed read
            // never leaves the form locked.
            UnlockButtonsForDeviceType(lastDevType);
        }  
        #endregion
    }
}
