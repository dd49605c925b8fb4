/*
 * Turns the Delete key into a notification: when whole rows are selected, OnRowRemoved fires once
 * per selected row, with the flag set for the first call.
 */
using System;
using System.Windows.Forms;

namespace veltalinISAMExplorer
{
    class DataGridViewEx : DataGridView
    {
        public delegate void RowRemoved(DataGridViewRow row, bool first);
        public event RowRemoved OnRowRemoved;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Delete)
            {
                if (SelectedRows.Count > 0)
                {
                    // If the handler throws for a row, first stays true for the next row.
                    Boolean first = true;
                    foreach (DataGridViewRow row in SelectedRows)
                    {
                        try
                        {
                            if (OnRowRemoved != null)
                                OnRowRemoved(row, first);
                            first = false;
                        }
                        catch (Exception) { }
                    }
                    // Returning true consumes the key, so the grid's own Delete handling never
                    // runs and removing the rows is left to the handler.
                    return true;
                }
                // With no whole rows selected, such as when only cells are selected, Delete gets
                // normal handling.
                return base.ProcessCmdKey(ref msg, keyData);
            }
            else
                return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
