using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyreMex
{
    // A DataGridView that raises CellValueChanged as .NET does: only when a cell's value really changes,
    // and not while Rows.Add fills a new row. Mono raises it for each value Rows.Add sets, and for an equal
    // value that isn't the same string object, which sends the handlers that set a cell to its own parsed
    // value (frmCounter.datagrid_CellValueChanged) into endless recursion or onto cells not filled yet.
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// Last value seen per cell, compared with Equals, so an equal string in a new object
        /// counts as no change.
        /// </summary>
        private Dictionary<DataGridViewCell, object> values = new Dictionary<DataGridViewCell, object>();
        private HashSet<DataGridViewCell> filling = new HashSet<DataGridViewCell>();

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            // Cells are marked before base raises RowsAdded, so every value Rows.Add sets is
            // swallowed once.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                foreach (DataGridViewCell cell in Rows[i].Cells)
                    filling.Add(cell);
            base.OnRowsAdded(e);
            // Rows.Add fills the row synchronously, so anything still marked afterwards was never filled.
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)filling.Clear);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // BeginInvoke needs a handle, so marks left from rows added before one existed are
            // dropped here.
            filling.Clear();
            base.OnHandleCreated(e);
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
                object last;
                // A cell's first change is never unchanged, since nothing is stored for it yet.
                bool unchanged = values.TryGetValue(cell, out last) && Equals(last, cell.Value);
                values[cell] = cell.Value;
                // Remove runs before the unchanged test, so a fill mark is always used up by this
                // event.
                if (filling.Remove(cell) || unchanged)
                    return;
            }
            base.OnCellValueChanged(e);
        }
    }
}
