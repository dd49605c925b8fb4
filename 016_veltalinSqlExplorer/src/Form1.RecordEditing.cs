/*
 * Lets the user edit a table's rows in the grid and writes each change back to the database as an
 * UPDATE, INSERT or DELETE keyed by the row's rowid. Cell edits are tracked in Tags: an edited
 * cell gets a bool true, and its row gets "modified" unless it already carries "added". When a row
 * is validated (or, under Mono, when another row is entered), SaveRow builds SQL text from those
 * tags, runs it, clears the cell flags and reports the outcome in the status label and the row's
 * ErrorText. The mouse handlers record clickedCell, which the context menu then uses to pick its
 * items and to find the column and rowid for viewing, loading, saving or nulling a value. The
 * remaining fields hold session settings and the last choices made in the dump, filter and column
 * dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using Veltalin.Data.SqlClient;
using TorraTra.Helper;

namespace veltalinSqlExplorer
{
    public partial class Form1 : Form, IPlugin
    {
        internal int TPE_MAX_SQLSTMTLEN = 35000;

        /// <summary>
        /// Passed by ref to the RecordsColumns dialog, which works on this same list, so its edits
        /// persist for later calls.
        /// </summary>
        ArrayList columns = new ArrayList();
        /// <summary>
        /// Together with orderBy, this holds the last text read back from the RecordsFilter dialog
        /// and is handed to it again on the next open, so the dialog starts from the previous
        /// filter.
        /// </summary>
        string where = "";
        string orderBy = "";
        string topClause = "";
        /// <summary>
        /// RowEnter compares leftRow against this list's Count to skip a row that is no longer
        /// present.
        /// </summary>
        ArrayList gridObjects = new ArrayList();
        /// <summary>
        /// Index of the row most recently left; -1 means none yet, and RowEnter ignores negative
        /// values.
        /// </summary>
        int leftRow = -1;

        internal List<ServerConnection> Connections = new List<ServerConnection>();
        internal List<BackgroundWorker> workerThreads = new List<BackgroundWorker>();
        string connectString = "";
        string defaultDatabase = "veltalinSQL";
        string defaultUser = "admin";
        string defaultPassword = "ADMIN";
        string defaultServer = "localhost";
        string defaultServerPort = "6597";
        string defaultCharset = "";
        string broadCastPort = "5595";
        string defaultSslCert = "";
        string loggedUser = "";
        string userEncPassword = "";
        string scriptFileName = "";
        string schemaFilename = "";
        /// <summary>
        /// Together with dumpDirectory, this is copied into the DumpRows dialog before it opens and
        /// read back after it closes, so the next dump starts from the last file and folder chosen.
        /// </summary>
        internal string dumpFilename = "";
        internal string dumpDirectory = "";
        string xmlFilename = "";
        bool ShowInfoCombo = true;
        internal bool autoCommit = true;
        internal bool colorize = true;
        bool inputStyleCombo = true;
        public int defaultMaxRows = 1000;
        int zoomFactor = 100;

        IsolationLevel isoLevel = IsolationLevel.ReadCommitted;

        internal RichTextBox scriptCopy = new RichTextBox();

        internal SC_STATE scState = SC_STATE.STOPPED;

        ArrayList objects = new ArrayList();

        public Form1()
        {
            // Builds the designer controls that every handler below relies on, so it must run
            // before any of them fires.
            InitializeComponent();
        }

        void dump_Click(object sender, EventArgs e)
        {
            // The dialog is seeded from the remembered name and folder, is shown modally with the
            // connection, grid, table, owner and current statement, and then its final choices are
            // stored.
            DumpRows f = new DumpRows();
            f.FileName = dumpFilename;
            f.DirectoryName = dumpDirectory;
            f.ShowDialog(sql, dataGridView1, table, tableUser, sqlStatement);
            dumpFilename = f.FileName;
            dumpDirectory = f.DirectoryName;
        }

        void filterToolStripButton_Click(object sender, EventArgs e)
        {
            // The current where and orderBy are passed in, and after the modal dialog closes,
            // whatever it holds is read back without checking the dialog result.
            RecordsFilter f = new RecordsFilter(where, orderBy);
            f.ShowDialog();
            where = f.where;
            orderBy = f.orderBy;
        }

        void columnsToolStripButton_Click(object sender, EventArgs e)
        {
            // Modal; the dialog edits the shared columns list by reference, so no value needs to
            // be read back afterwards.
            RecordsColumns f = new RecordsColumns(ref columns);
            f.ShowDialog();
        }

        void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The grid's conversion or commit error is shown as the row's error text instead of
            // being thrown, so editing can carry on.
            DataGridView view = (DataGridView)sender;
            view.Rows[e.RowIndex].ErrorText = e.Exception.Message;
            // Setting ThrowException to false keeps the grid from raising the exception after this
            // handler returns.
            e.ThrowException = false;
        }

        void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header rows (index -1) and column 0 keep the default painting; only data cells from
            // column 1 onward are drawn here.
            if (e.RowIndex >= 0 && e.ColumnIndex > 0)
            {
                DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];

                // A check box cell is drawn normally inside a rectangle inset by 1 pixel, and its
                // state is then written as text to the right of the box.
                if (column is DataGridViewCheckBoxColumn)
                {
                    Rectangle rect = new Rectangle(e.CellBounds.X + 1, e.CellBounds.Y + 1,
                                              e.CellBounds.Width - 4, e.CellBounds.Height - 4);
                    e.PaintBackground(rect, true);
                    e.PaintContent(rect);

                    string checkValue = "";
                    // The value is compared with the CheckState names: "Checked" shows "(True)",
                    // "Unchecked" shows "(False)", and anything else, including null, shows
                    // "(null)".
                    if ((string)e.Value == CheckState.Checked.ToString())
                    {
                        checkValue = "True";
                    }
                    else if ((string)e.Value == CheckState.Unchecked.ToString())
                    {
                        checkValue = "False";
                    }
                    else
                    {
                        checkValue = "null";
                    }

                    e.Graphics.DrawString("(" + checkValue + ")", e.CellStyle.Font, Brushes.Black, e.CellBounds.X + 25, e.CellBounds.Y + 2);
                    // Handled stops the grid from painting the cell again over this drawing.
                    e.Handled = true;
                    return;
                }

                // A null cell gets the text "(null)": white on the selection color when the cell
                // is selected, dark gray on the normal back color otherwise.
                if (e.Value == null)
                {
                    using (SolidBrush cellForeBrush = new SolidBrush(dataGridView1.GridColor))
                    using (SolidBrush cellBackBrush = new SolidBrush(e.CellStyle.BackColor))
                    using (SolidBrush cellselectionBackBrush = new SolidBrush(e.CellStyle.SelectionBackColor))
                    using (Pen gridLinePen = new Pen(cellForeBrush))
                    {
                        if ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                        // Paint the background as selected.
                        {
                            e.Graphics.FillRectangle(cellselectionBackBrush, e.CellBounds);
                            e.Graphics.DrawString("(null)", e.CellStyle.Font, Brushes.White,
                                e.CellBounds.X + 4, e.CellBounds.Y + 4, StringFormat.GenericDefault);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(cellBackBrush, e.CellBounds);
                            e.Graphics.DrawString("(null)", e.CellStyle.Font, Brushes.DarkGray,
                                e.CellBounds.X + 4, e.CellBounds.Y + 4, StringFormat.GenericDefault);
                        }


                        // Apply this line in case the value paints over a gridline.
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1,
                             e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                        // The fill covered the whole cell, including the right-hand grid line, so
                        // that line is redrawn as well.
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top,
                            e.CellBounds.Right - 1, e.CellBounds.Bottom);
                        e.Handled = true;
                    }
                }
            }
        }

        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            // The cell under the pointer becomes clickedCell; a click on a header, a border or
            // empty space sets it to null, and the context menu then stays closed.
            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                clickedCell = dataGridView1.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
            else
            {
                clickedCell = null;
            }

            // Setting CurrentCell can throw, for instance when the edit in the current cell cannot
            // be committed; the error is dropped and the current cell stays where it was.
            try
            {
                dataGridView1.CurrentCell = clickedCell;
            }
            catch
            {
            }

            // The binding source is moved to the clicked row so that it points at the same record
            // as the grid.
            bindingSource1.Position = hit.RowIndex;
        }

        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // A check box click changes only EditedFormattedValue at first, so the new state is
            // compared with the stored Value here and copied into it.
            DataGridView.HitTestInfo hit = dataGridView1.HitTest(e.X, e.Y);
            if (hit.Type == DataGridViewHitTestType.Cell)
            {
                clickedCell = dataGridView1.Rows[hit.RowIndex].Cells[hit.ColumnIndex];
                // For example, with Value "Unchecked", a click makes the edited value Checked; the
                // two texts differ, so Value takes the new state.
                if ((clickedCell is DataGridViewCheckBoxCell) && ((string)clickedCell.Value != clickedCell.EditedFormattedValue.ToString()))
                {
                    clickedCell.Value = clickedCell.EditedFormattedValue;
                    // A row marked "added" keeps that mark so that SaveRow still inserts it; any
                    // other row becomes "modified", and the cell is flagged so that the UPDATE
                    // includes it.
                    if ((dataGridView1.Rows[hit.RowIndex].Tag == null) || ((dataGridView1.Rows[hit.RowIndex].Tag != null) && ((string)dataGridView1.Rows[hit.RowIndex].Tag != "added")))
                    {
                        dataGridView1.Rows[hit.RowIndex].Tag = "modified";
                        DataGridViewCell cell = dataGridView1[hit.ColumnIndex, hit.RowIndex];
                        cell.Tag = true;
                    }
                }
            }
            else
            {
                clickedCell = null;
            }

            bindingSource1.Position = hit.RowIndex;
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The stored value is turned into text, with null read as "", so that it can be
            // compared with the typed text at the end of this handler.
            string lastValue = "";
            if (dataGridView1[e.ColumnIndex, e.RowIndex].Value != null)
            {
                lastValue = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
            }

            // Any earlier "Invalid Value" is cleared first, so a corrected entry removes the
            // message.
            dataGridView1.Rows[e.RowIndex].ErrorText = "";
            // The grid's placeholder row for new entries is neither checked nor flagged.
            if (dataGridView1.Rows[e.RowIndex].IsNewRow)
            {
                return;
            }

            // A non-empty entry in a decimal column must parse as a decimal; otherwise Cancel
            // keeps the focus in the cell and the row shows "Invalid Value".
            if ((dataGridView1.Columns[e.ColumnIndex].ValueType == typeof(decimal)) && ((string)e.FormattedValue != ""))
            {
                decimal val;
                if (!decimal.TryParse((e.FormattedValue).ToString(), out val))
                {
                    e.Cancel = true;
                    dataGridView1.Rows[e.RowIndex].ErrorText = "Invalid Value";
                }
            }

            DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
            // TimeStamp columns are checked only while time_mode is FREE; an empty entry is
            // accepted, and SaveRow then writes it as NULL.
            if (column.Tag != null && column.Tag is VeltalinSqlDbType && (VeltalinSqlDbType)column.Tag == VeltalinSqlDbType.TimeStamp)
            {
                if (time_mode == TIME_MODE.FREE)
                {
                    DateTime val;
                    if (e.FormattedValue.ToString() != "" && !DateTime.TryParse(e.FormattedValue.ToString(), out val))
                    {
                        e.Cancel = true;
                        dataGridView1.Rows[e.RowIndex].ErrorText = "Invalid Value";
                    }
                }
            }

            // A cell is flagged only outside loading, only when its text really changed, and only
            // in rows not marked "added". For example, a stored 5 retyped as "5" sets no flag,
            // while "6" flags the cell and marks the row "modified".
            if (!loading && (lastValue != e.FormattedValue.ToString())
                    && ((string)dataGridView1.Rows[e.RowIndex].Tag != "added"))
            {
                DataGridViewCell cell = dataGridView1[e.ColumnIndex, e.RowIndex];
                cell.Tag = true;
                dataGridView1.Rows[e.RowIndex].Tag = "modified";
            }
        }

        private void dataGridView1_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only rows carrying a Tag are saved. On success the Tag is cleared so the row is not
            // saved again; on failure it stays, the error shows on the row, and the row is saved
            // again the next time it is validated.
            if (dataGridView1.Rows[e.RowIndex].Tag != null && SaveRow(dataGridView1.Rows[e.RowIndex]))
            {
                dataGridView1.Rows[e.RowIndex].Tag = null;
            }
        }

        /// <summary>
        /// Mono's grid raises no RowValidating when the current row changes, and raises RowLeave
        /// (after the edited cell is validated and pushed) and RowEnter at every move of the
        /// current cell, within a row too. So under Mono the row left is noted here and saved when
        /// another row is entered, unless it is no longer in the list (deleted, or cleared for a
        /// reload).
        /// </summary>
        private void dataGridView1_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            leftRow = e.RowIndex;
        }

        private void dataGridView1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Mono.Runtime resolves only on Mono, so elsewhere this does nothing and the grid's
            // own RowValidating does the saving. For example, leaving row 3 for row 4 saves row 3,
            // while moving between cells of row 4 gives leftRow equal to 4 and saves nothing.
            if (Type.GetType("Mono.Runtime") != null && leftRow >= 0 && leftRow != e.RowIndex && leftRow < gridObjects.Count)
            {
                dataGridView1_RowValidating(sender, new DataGridViewCellCancelEventArgs(e.ColumnIndex, leftRow));
            }
        }

        /// <summary>
        /// Builds one statement from the row's Tag: "modified" gives an UPDATE of the flagged
        /// cells, and "added" gives an INSERT of every non-beige column. Any other Tag runs nothing
        /// and returns true. Returns false only when the database rejects the statement; the caller
        /// then keeps the row's Tag so the save can be retried.
        /// </summary>
        bool SaveRow(DataGridViewRow row)
        {
            string commandString = "";
            row.ErrorText = "";
            bool errorOccurred = false;
            bool apply = false;
            bool getLastRowId = false;
            if (row.Tag != null && row.Tag.ToString() == "modified")
            {
                // Without a RowId the row cannot be found in the table. Returning true here makes
                // RowValidating clear the row's mark, so the edit is no longer tracked.
                if (row.Cells["RowId"].Value == null)
                {
                    MessageBox.Show("This record cannot currently be updated.\n\nPlease reload records and retry", "Error");
                    return true;
                }

                // The owner and table go through Utils.Quote, while each column name is put in
                // double quotes directly.
                commandString = "UPDATE " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " SET";
                // The comma flag keeps ", " from being written before the first column in the
                // list.
                bool comma = true;
                apply = true;
                // Column 0 is skipped; after an INSERT it receives the new row id. For example,
                // flagged columns NAME = x'y (VarChar) and QTY = 7 (decimal, no Tag) in rowid 12
                // give: SET "NAME" = 'x''y',  "QTY" = '7' WHERE rowid = '12'.
                for (int i = 1; i < row.Cells.Count; i++)
                {
                    DataGridViewCell cell = row.Cells[i];
                    // Only cells flagged true by the validating or mouse handlers are written, and
                    // read-only columns are left out even when flagged.
                    if (cell.Tag != null && cell.Tag is bool && (bool)cell.Tag)
                    {
                        if (!dataGridView1.Columns[i].ReadOnly)
                        {
                            if (comma)
                            {
                                comma = false;
                            }
                            else
                            {
                                commandString += ", ";
                            }
                            commandString += " \"" + dataGridView1.Columns[i].Name + "\"";

                            // Null and empty text both become NULL, so an empty string cannot be
                            // stored through the grid.
                            if (row.Cells[i].Value == null || row.Cells[i].Value.ToString() == "")
                            {
                                commandString += " = NULL";
                            }
                            else
                            {
                                string strVal = row.Cells[i].Value.ToString();
                                // Column.Tag can hold a VeltalinSqlDbType, an int, or nothing. Each
                                // one chooses a different literal format, so all three branches
                                // must stay in sync with the INSERT branch below.
                                if (dataGridView1.Columns[i].Tag != null && dataGridView1.Columns[i].Tag is VeltalinSqlDbType)
                                {
                                    // Bit values are stored as the CheckState names, so "Checked"
                                    // becomes '1', "Unchecked" becomes '0', and any other text
                                    // becomes NULL.
                                    if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Bit)
                                    {
                                        if (strVal == CheckState.Checked.ToString())
                                        {
                                            commandString += " = '1' ";
                                        }
                                        else if (strVal == CheckState.Unchecked.ToString())
                                        {
                                            commandString += " = '0' ";
                                        }
                                        else
                                        {
                                            commandString += " = NULL ";
                                        }
                                    }

                                    else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Date)
                                    {
                                        // The text is parsed in the current culture and written in
                                        // the invariant format (month/day/year with time). Text
                                        // that does not parse throws FormatException out of
                                        // SaveRow, because only VeltalinSqlException is caught
                                        // below.
                                        DateTime d = DateTime.Parse(strVal);
                                        commandString += " = '" + d.ToString(CultureInfo.InvariantCulture) + "'";
                                    }
                                    else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.TimeStamp)
                                    {
                                        DateTime d = DateTime.Parse(strVal);
                                        commandString += " = '" + d.ToString(CultureInfo.InvariantCulture) + "'";
                                    }
                                    else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Date)
                                    {
                                        DateTime d = DateTime.Parse(strVal);
                                        commandString += " = '" + d.ToString(CultureInfo.InvariantCulture) + "'";
                                    }
                                    else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.VarChar)
                                    {
                                        // Single quotes are doubled inside the literal, so it's
                                        // becomes 'it''s'.
                                        commandString += " = '" + strVal.Replace("'", "''") + "'";
                                    }
                                    else
                                    {
                                        commandString += " = '" + strVal.Replace("'", "''") + "'";
                                    }
                                }
                                else if (dataGridView1.Columns[i].Tag is int)
                                {
                                    decimal val;
                                    decimal.TryParse(strVal, out val);
                                    string valStr = val.ToString(CultureInfo.InvariantCulture);
                                    commandString += " = '" + valStr + "'";
                                }
                                else
                                {
                                    // Without a Tag, the column's ValueType decides: decimal
                                    // columns are normalised as above, and all others are written
                                    // as quoted text.
                                    Type valueType = dataGridView1.Columns[i].ValueType;
                                    if (valueType == typeof(decimal))
                                    {
                                        decimal d;
                                        decimal.TryParse(strVal, out d);
                                        string valStr = d.ToString(CultureInfo.InvariantCulture);
                                        commandString += " = '" + valStr + "'";
                                    }
                                    else
                                    {
                                        commandString += " = '" + strVal.Replace("'", "''") + "'";
                                    }
                                }
                            }
                        }
                        // The flag is cleared only after the statement succeeds.
                    }
                }
                // The row is addressed by the text of its RowId cell.
                commandString += " WHERE rowid = '" + row.Cells["RowId"].Value.ToString() + "'";
            }
            else if (row.Tag != null && row.Tag.ToString() == "added")
            {
                // Columns whose default back color is Beige are left out. The name loop and the
                // value loop use the same test, so names and values line up by position.
                commandString = "INSERT INTO " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " (";
                bool comma = true;
                for (int i = 1; i < row.Cells.Count; i++)
                {
                    if (!(dataGridView1.Columns[i].DefaultCellStyle.BackColor == Color.Beige))
                    {
                        if (comma)
                        {
                            comma = false;
                        }
                        else
                        {
                            commandString += ", ";
                        }
                        commandString += " \"" + dataGridView1.Columns[i].Name + "\"";
                    }
                }
                commandString += ") VALUES (";
                comma = true;
                apply = true;
                getLastRowId = true;
                for (int i = 1; i < row.Cells.Count; i++)
                {
                    if (!(dataGridView1.Columns[i].DefaultCellStyle.BackColor == Color.Beige))
                    {
                        if (comma)
                        {
                            comma = false;
                        }
                        else
                        {
                            commandString += ", ";
                        }
                        // Null or empty text is inserted as NULL, as in the UPDATE branch.
                        if (row.Cells[i].Value == null || row.Cells[i].Value.ToString() == "")
                        {
                            commandString += " NULL";
                        }
                        else
                        {
                            string strVal = row.Cells[i].Value.ToString();
                            // This follows the same type rules as the UPDATE branch, including the
                            // dot separator for int-tagged columns and doubled quotes for text.
                            if (dataGridView1.Columns[i].Tag != null)
                            {
                                if (dataGridView1.Columns[i].Tag is VeltalinSqlDbType && (VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Bit)
                                {
                                    if (strVal == CheckState.Checked.ToString())
                                    {
                                        commandString += " '1' ";
                                    }
                                    else if (strVal == CheckState.Unchecked.ToString())
                                    {
                                        commandString += " '0' ";
                                    }
                                    else
                                    {
                                        commandString += " NULL ";
                                    }
                                }
                                else if (dataGridView1.Columns[i].Tag is VeltalinSqlDbType && (VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Date)
                                {
                                    DateTime d = DateTime.Parse(strVal);
                                    commandString += " '" + d.ToString(CultureInfo.InvariantCulture) + "'";
                                }
                                else if (dataGridView1.Columns[i].Tag is VeltalinSqlDbType && (VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.TimeStamp)
                                {
                                    DateTime d = DateTime.Parse(strVal);
                                    commandString += " '" + d.ToString(CultureInfo.InvariantCulture) + "'";
                                }
                                else if (dataGridView1.Columns[i].Tag is VeltalinSqlDbType && (VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Date)
                                {
                                    DateTime d = DateTime.Parse(strVal);
                                    commandString += " '" + d.ToString(CultureInfo.InvariantCulture) + "'";
                                }
                                else if (dataGridView1.Columns[i].Tag is VeltalinSqlDbType && (VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.VarChar)
                                {
                                    commandString += " '" + strVal.Replace("'", "''") + "'";
                                }
                                else if (dataGridView1.Columns[i].Tag is int)
                                {
                                    decimal d;
                                    decimal.TryParse(strVal, out d);
                                    string valStr = d.ToString(CultureInfo.InvariantCulture);
                                    commandString += " '" + valStr + "'";
                                }
                                else
                                {
                                    // Any other Tag type writes the raw cell text with its single
                                    // quotes doubled.
                                    commandString += " '" + row.Cells[i].Value.ToString().Replace("'", "''") + "'";
                                }
                            }
                            else
                            {
                                // An untagged column falls back to its ValueType, as in the UPDATE
                                // branch.
                                Type valueType = dataGridView1.Columns[i].ValueType;
                                if (valueType == typeof(decimal))
                                {
                                    decimal d;
                                    decimal.TryParse(strVal, out d);
                                    string valStr = d.ToString(CultureInfo.InvariantCulture);
                                    commandString += " '" + valStr + "'";
                                }
                                else
                                {
                                    commandString += " '" + strVal.Replace("'", "''") + "'";
                                }
                            }

                        }
                    }
                }
                commandString += ")";
            }

            // apply is set only when an UPDATE or INSERT was built, so a row with any other Tag
            // sends nothing to the server.
            if (apply)
            {
                VeltalinSqlCommand cmd = sql.CreateCommand(commandString);

                try
                {
                    cmd.ExecuteNonQuery();
                    // After success, only bool flags are cleared, so a later edit starts a fresh
                    // set of flagged cells and other cell Tags are left alone.
                    foreach (DataGridViewCell flagged in row.Cells)
                    {
                        if (flagged.Tag is bool)
                        {
                            flagged.Tag = null;
                        }
                    }
                }
                catch (VeltalinSqlException ex)
                {
                    errorOccurred = true;
                    // A positive error position adds a line of that many dashes followed by a
                    // caret, so position 5 gives "-----^" below the statement in the row's error
                    // text.
                    int errorPosition = ex.ErrorPosition;
                    string indicator = "";
                    if (errorPosition > 0)
                    {
                        indicator = "\n                           " + (new string('-', errorPosition)) + "^";
                    }
                    row.ErrorText = "Error : " + ex.ErrorNumber + " = " + ex.ErrorMessage + "\nStatement = " + commandString + indicator;
                }
                // last_rowid() runs only when the INSERT succeeded. Any error from it is ignored, so
                // cell 0 can keep its old value.
                if (getLastRowId && !errorOccurred)
                {
                    // The same command object is reused with new text; a non-null result is
                    // trimmed and written to cell 0, and DBNull leaves that cell as it was.
                    cmd.CommandText = "select last_rowid()";
                    try
                    {
                        object result = cmd.ExecuteScalar();
                        if (result != DBNull.Value)
                        {
                            row.Cells[0].Value = ((string)result).Trim();
                        }
                    }
                    catch (VeltalinSqlException)
                    {
                    }
                }
            }

            // The status label shows the result of the last save, and the return value tells
            // RowValidating whether to clear the row's mark.
            if (errorOccurred)
            {
                toolStripStatusLabel0.Text = "Error !";
                return false;
            }
            else
            {
                toolStripStatusLabel0.Text = "Success";
                return true;
            }
        }

        /// <summary>
        /// Deletes the table row whose rowid matches the grid row's RowId cell, and returns true on
        /// success. A missing RowId returns false after a message; a database error returns false
        /// and puts the message and the statement on the row's error text.
        /// </summary>
        private bool DeleteRow(DataGridViewRow row)
        {
            string commandString = "";
            bool errorOccurred = false;
            if (row.Cells["RowId"].Value == null)
            {
                MessageBox.Show("This record cannot currently be deleted.\n\nPlease reload records and retry", "Error");
                return false;
            }
            commandString = "DELETE FROM " + Utils.Quote(tableUser) + "." + Utils.Quote(table);
            commandString += " WHERE rowid = '" + row.Cells["RowId"].Value.ToString() + "'";
            VeltalinSqlCommand cmd = sql.CreateCommand(commandString);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (VeltalinSqlException ex)
            {
                errorOccurred = true;
                int errorPosition = ex.ErrorPosition;
                string indicator = "";
                // The error caret is built the same way as in SaveRow.
                if (errorPosition > 0)
                {
                    indicator = "\n                           " + (new string('-', errorPosition)) + "^";
                }
                row.ErrorText = "Error : " + ex.ErrorNumber + " = " + ex.ErrorMessage + "\nStatement = " + commandString + indicator;
            }
            if (errorOccurred)
            {
                toolStripStatusLabel0.Text = "Error !";
                return false;
            }
            else
            {
                toolStripStatusLabel0.Text = "Success";
                return true;
            }
        }
        private void LVBrecordsContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The menu opens only on columns typed as VeltalinSqlDbType: LVarChar, VarChar or
            // LVarBinary. It is cancelled on every other column and outside cells.
            if (clickedCell == null || !(dataGridView1.Columns[clickedCell.ColumnIndex].Tag is VeltalinSqlDbType))
            {
                e.Cancel = true;
            }
            else
            {
                // Item visibility is set again each time the menu opens because the items keep
                // their state from the last opening. LVarChar and LVarBinary show load and save,
                // VarChar hides them, and the image view is enabled only for LVarBinary.
                if ((VeltalinSqlDbType)dataGridView1.Columns[clickedCell.ColumnIndex].Tag == VeltalinSqlDbType.LVarChar)
                {
                    e.Cancel = false;
                    viewAsGeneric2ToolStripMenuItem.Visible = true;
                    viewAsImage2ToolStripMenuItem.Visible = true;
                    viewAsStringToolStripMenuItem.Visible = true;
                    toolStripSeparator11.Visible = true;
                    loadFromFileToolStripMenuItem.Visible = true;
                    saveToFileToolStripMenuItem.Visible = true;
                    viewAsImage2ToolStripMenuItem.Enabled = false;
                }
                else if ((VeltalinSqlDbType)dataGridView1.Columns[clickedCell.ColumnIndex].Tag == VeltalinSqlDbType.VarChar)
                {
                    e.Cancel = false;
                    viewAsGeneric2ToolStripMenuItem.Visible = true;
                    viewAsImage2ToolStripMenuItem.Visible = true;
                    viewAsStringToolStripMenuItem.Visible = true;
                    toolStripSeparator11.Visible = true;
                    loadFromFileToolStripMenuItem.Visible = false;
                    saveToFileToolStripMenuItem.Visible = false;
                    viewAsImage2ToolStripMenuItem.Enabled = false;
                }
                else if ((VeltalinSqlDbType)dataGridView1.Columns[clickedCell.ColumnIndex].Tag == VeltalinSqlDbType.LVarBinary)
                {
                    e.Cancel = false;
                    viewAsGeneric2ToolStripMenuItem.Visible = true;
                    viewAsImage2ToolStripMenuItem.Visible = true;
                    viewAsStringToolStripMenuItem.Visible = true;
                    toolStripSeparator11.Visible = true;
                    loadFromFileToolStripMenuItem.Visible = true;
                    saveToFileToolStripMenuItem.Visible = true;
                    viewAsImage2ToolStripMenuItem.Visible = true;
                    viewAsImage2ToolStripMenuItem.Enabled = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Each of the three view items passes its own view type to viewAs, which does the rest.
        /// </summary>
        private void viewAsGeneric2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewAs(LVBViewer.ViewType.GENERIC);
        }

        private void viewAsImage2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewAs(LVBViewer.ViewType.IMAGE);
        }

        private void viewAsStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewAs(LVBViewer.ViewType.STRING);
        }

        void viewAs(LVBViewer.ViewType viewType)
        {
            // clickedCell is non-null here because the menu does not open without it.
            string colName = dataGridView1.Columns[clickedCell.ColumnIndex].Name;
            LVBViewer lvb = new LVBViewer();
            string rowid = dataGridView1.Rows[clickedCell.RowIndex].Cells["rowid"].Value.ToString();
            // A rowid text of "-1" opens no viewer; any other value lets the dialog load that
            // column of that row.
            if (rowid != "-1")
            {
                lvb.ShowDialog(sql, colName, table, tableUser, rowid, viewType);
            }
        }

        private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen file is read whole into memory and sent as a single LVarBinary
                // parameter to the ? placeholder, so the bytes are never put into the SQL text.
                openFileDialog1.Filter = "Text files (*.txt)|*.txt|Image Files (*.jpg)|*.jpg|All File (*.*)|*.*";
                DialogResult result = openFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // DoEvents lets the form repaint after the file dialog closes, before the file
                    // is read.
                    Application.DoEvents();
                    string colName = dataGridView1.Columns[clickedCell.ColumnIndex].Name;
                    string rowid = dataGridView1.Rows[clickedCell.RowIndex].Cells["rowid"].Value.ToString();
                    BinaryReader br = new BinaryReader(File.Open(openFileDialog1.FileName, FileMode.Open));
                    long Length = br.BaseStream.Length;
                    byte[] contents = br.ReadBytes((int)Length);
                    br.Close();
                    string commandString = "UPDATE \"" + tableUser + "\".\"" + table + "\" SET \"" + colName + "\" = ? WHERE rowid = '" + rowid + "'";
                    try
                    {
                        VeltalinSqlCommand cmd = sql.CreateCommand(commandString);
                        VeltalinSqlParameter parm = new VeltalinSqlParameter();
                        parm.VeltalinSqlDbType = VeltalinSqlDbType.LVarBinary;
                        parm.Value = contents;
                        cmd.Parameters.Add(parm);
                        cmd.ExecuteNonQuery();
                        // On success the grid shows a placeholder text rather than the bytes.
                        dataGridView1[clickedCell.ColumnIndex, clickedCell.RowIndex].Value = "<Binary data>";
                    }
                    catch (VeltalinSqlException ex)
                    {
                        // Database errors are shown here, while file errors and any others reach
                        // the outer catch.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt|Image Files (*.jpg)|*.jpg|All File (*.*)|*.*";
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                string colName = dataGridView1.Columns[clickedCell.ColumnIndex].Name;
                string rowid = dataGridView1.Rows[clickedCell.RowIndex].Cells["rowid"].Value.ToString();
                byte[] contents = null;

                // The column value of the clicked row is read, and the first row found fills a
                // buffer sized by GetLength(0). If no row comes back or the query fails, contents
                // stays null and no file is written.
                string commandString = "SELECT \"" + (colName) + "\" FROM " + tableUser + ".\"" + table + "\" WHERE rowid = '" + rowid + "'";
                VeltalinSqlCommand cmd = sql.CreateCommand(commandString);
                try
                {
                    VeltalinSqlDataReader datareader = cmd.ExecuteReader();
                    if (datareader != null && datareader.Read())
                    {
                        int length = datareader.GetLength(0);
                        contents = new byte[length];
                        long offset = 0;
                        datareader.GetBytes(0, offset, contents, (int)offset, length);
                    }
                    datareader.Close();
                }
                catch (VeltalinSqlException ex)
                {
                    MessageBox.Show(ex.Message);
                }

                if (contents != null)
                {
                    try
                    {
                        // FileMode.Create replaces an existing file of the same name.
                        BinaryWriter bw = new BinaryWriter(File.Open(saveFileDialog1.FileName, FileMode.Create));
                        bw.Write(contents);
                        bw.Close();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        private void setNULLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The grid cell is set to null, and the same column of the same rowid is then set to
            // NULL in the table.
            dataGridView1[clickedCell.ColumnIndex, clickedCell.RowIndex].Value = null;
            string colName = dataGridView1.Columns[clickedCell.ColumnIndex].Name;
            string rowid = dataGridView1.Rows[clickedCell.RowIndex].Cells["rowid"].Value.ToString();
            string commandString = "UPDATE " + tableUser + ".\"" + table + "\" SET \"" + colName + "\" = NULL WHERE rowid = '" + rowid + "'";

            try
            {
                VeltalinSqlCommand cmd = sql.CreateCommand(commandString);
                cmd.ExecuteNonQuery();
            }
            catch (VeltalinSqlException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A width change made while loading is ignored; any other change sets suspendAutoSize.
            if (!loading)
                suspendAutoSize = true;
            return;
        }
    }
}
