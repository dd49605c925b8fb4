/*
 * Loads one table's columns from admin.syscolumns into a grid, one row per column with Drop and
 * Modify buttons, plus a trailing row with an Add button, and turns button clicks into ALTER TABLE
 * statements. ShowDialog stores the connection, owner and table name that GetTable and the click
 * handler read, then fills the grid before showing the form modally. The grid handlers share two
 * flags: loading tells RowsAdded to leave loaded rows alone, and inError keeps CellEnter from
 * resetting column read-only states after a numeric cell fails validation. After a successful Add
 * or Modify the grid is cleared and reloaded; after a Drop only that row is removed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    public partial class AlterTableDlg : Form
    {
        /// <summary>
        /// Set by ShowDialog, and every command runs through it, so GetTable and ExecDirect must
        /// not run before ShowDialog(sql, ...).
        /// </summary>
        ServerConnection sql;
        string tableUser;
        string table;
        /// <summary>
        /// True only while GetTable adds rows read from the server, so columnsDG_RowsAdded leaves
        /// them alone and changes only the trailing Add row.
        /// </summary>
        bool loading;
        /// <summary>
        /// Set when a numeric cell fails validation and cleared at the start of every validation;
        /// while it is set, columnsDG_CellEnter leaves column read-only states unchanged.
        /// </summary>
        bool inError;
        const string addWarning = "Please fill in all the needed columns before clicking \"Add\"";

        public AlterTableDlg()
        {
            InitializeComponent();
        }
        public void ShowDialog(ServerConnection sql,
            string currentUser, string currentObject, Form1 parent)
        {
            // Hidden columns keep their positions, so the COLUMN indexes still match the order in
            // which the designer added the columns.
            alterTableDG.Columns[(int)COLUMN.IDEN].Visible = false;
            alterTableDG.Columns[(int)COLUMN.BASE].Visible = false;
            alterTableDG.Columns[(int)COLUMN.INCR].Visible = false;
            // The inserts run in this order: NVARCHAR at 2 gives CHAR, VARCHAR, NVARCHAR,
            // LVARCHAR, and NCHAR at 1 then gives CHAR, NCHAR, VARCHAR, NVARCHAR, LVARCHAR.
            if (sql.IsUnicodeServer)
            {
                ColumnType.Items.Insert(2, "NVARCHAR");
                ColumnType.Items.Insert(1, "NCHAR");
            }
            this.sql = sql;
            this.Text = "Alter Table : " + currentUser + "." + currentObject;
            this.tableUser = currentUser;
            this.table = currentObject;
            // GetTable reads sql, tableUser and table, so it must come after they are set; the
            // parameterless ShowDialog then blocks until the dialog closes.
            GetTable();
            ShowDialog();
        }
        void GetTable()
        {
            string cmd = "";
            VeltalinSqlCommand command;
            VeltalinSqlDataReader rs;

            // Single quotes in the owner and table names are doubled so each name stays inside its
            // string literal, and a null name becomes empty; rows come back ordered by id.
            cmd = "select col, coltype, width, scale, nullflag, dflt_value from admin.syscolumns where owner = '" +
                (tableUser ?? "").Replace("'", "''") + "' and tbl = '" + (table ?? "").Replace("'", "''") + "' order by id";
            command = sql.CreateCommand(cmd);
            rs = null;
            try
            {
                // On a server error the message is shown and rs stays null, so the grid gets only
                // the trailing Add row.
                rs = command.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
            }
            // Set before any row is added, because columnsDG_RowsAdded runs during each Rows.Add
            // and must leave loaded rows with their Modify button and read-only name.
            loading = true;
            if (rs != null)
            {
                while (rs.Read())
                {
                    // The array is as long as the grid's column count, and each value goes to its
                    // COLUMN index; entries that are not set stay null.
                    object[] fields = new object[alterTableDG.ColumnCount];
                    fields[(int)COLUMN.ACTION1] = "Drop";
                    fields[(int)COLUMN.ACTION2] = "Modify";
                    fields[(int)COLUMN.NAME] = rs.GetString(0);
                    string type = rs.GetString(1).ToUpper();
                    // Mapped so the value matches the CHAR item of the Data Type combo box; a
                    // value missing from its item list would end in columnsDG_DataError.
                    if (type == "CHARACTER")
                        type = "CHAR";
                    fields[(int)COLUMN.TYPE] = type;
                    if ((type == "LVARBINARY") || (type == "LVARCHAR"))
                        fields[(int)COLUMN.SIZE] = "";
                    else
                        fields[(int)COLUMN.SIZE] = rs.GetString(2);
                    fields[(int)COLUMN.SCALE] = rs.GetString(3);
                    type = rs.GetString(4);
                    // A nullflag of N checks the Not Null box; any other flag leaves it unchecked.
                    if (type == "N")
                        fields[(int)COLUMN.NULL] = "true";
                    type = rs.GetString(5);
                    // Double quotes are stripped from the stored default text; a null default
                    // leaves the cell empty.
                    if (type != null)
                        fields[(int)COLUMN.DEFAULT] = type.Replace("\"", "");

                    int rowId = alterTableDG.Rows.Add(fields);
                    // Existing column names cannot be edited; only the Add row's name cell is
                    // writable.
                    alterTableDG.Rows[rowId].Cells[(int)COLUMN.NAME].ReadOnly = true;
                }
                rs.Close();
            }
            loading = false;
            // Added with loading false, so columnsDG_RowsAdded blanks the second button and
            // unlocks the name cell, and this row offers only Add.
            alterTableDG.Rows.Add(new object[] { "Add", "Modify" });

        }
        void ShowError(VeltalinSqlException ex)
        {

            MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " +
                ex.ErrorMessage, "Error");
        }
        private void columnsDG_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // GetTable's trailing Add row is the only row added while loading is false.
            if (loading == false)
            {
                DataGridView view = (DataGridView)sender;
                view.Rows[e.RowIndex].Cells[(int)COLUMN.ACTION2].Value = "";
                view.Rows[e.RowIndex].Cells[(int)COLUMN.NAME].Style.SelectionBackColor = Color.White;
                view.Rows[e.RowIndex].Cells[(int)COLUMN.NAME].ReadOnly = false;
            }
        }

        private void columnsDG_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            this.inError = false;
            // Size, Scale, Base and Incr must hold whole numbers, and an empty value is allowed.
            // For example, "12" passes, while "1.5" or "abc" makes Convert.ToInt32 throw, which
            // shows the message and cancels so that focus stays in the cell.
            if ((e.ColumnIndex == (int)COLUMN.SIZE) || (e.ColumnIndex == (int)COLUMN.SCALE) ||
                    (e.ColumnIndex == (int)COLUMN.BASE) || (e.ColumnIndex == (int)COLUMN.INCR))
            {
                if (e.FormattedValue.ToString().Length > 0)
                {
                    try
                    {
                        Convert.ToInt32(e.FormattedValue);
                    }
                    catch
                    {
                        MessageBox.Show("Invalid Value", "Error");
                        this.inError = true;
                        e.Cancel = true;
                    }
                }
            }
        }

        private void columnsDG_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == (int)COLUMN.TYPE)
            {
                DataGridViewRow row = alterTableDG.CurrentRow;
                if (row != null)
                {
                    // ReadOnly is set on whole columns, so it applies to every row until
                    // columnsDG_CellEnter recomputes it. Scale is cleared first, and each type
                    // then sets what it allows: TINYINT gets size 1, SMALLINT 2,
                    // INTEGER/REAL/DATE/TIME 4 and BIGINT/DOUBLE/TIMESTAMP 8. Sized types unlock
                    // Size, NUMERIC and DECIMAL unlock Size and Scale, and MONEY unlocks Size with
                    // Scale fixed at 2.
                    alterTableDG.Columns[(int)COLUMN.SIZE].ReadOnly = true;
                    alterTableDG.Columns[(int)COLUMN.SCALE].ReadOnly = true;
                    row.Cells[(int)COLUMN.SCALE].Value = null;
                    switch (((string)row.Cells[(int)COLUMN.TYPE].Value))
                    {
                        case "BIT":
                            row.Cells[(int)COLUMN.SIZE].Value = null;
                            break;
                        case "CHAR":
                        case "VARCHAR":
                        case "NCHAR":
                        case "NVARCHAR":
                        case "BINARY":
                        case "VARBINARY":
                        case "FLOAT":
                            alterTableDG.Columns[(int)COLUMN.SIZE].ReadOnly = false;
                            break;
                        case "TINYINT":
                            row.Cells[(int)COLUMN.SIZE].Value = 1;
                            break;
                        case "SMALLINT":
                            row.Cells[(int)COLUMN.SIZE].Value = 2;
                            break;
                        case "INTEGER":
                        case "REAL":
                        case "DATE":
                        case "TIME":
                            row.Cells[(int)COLUMN.SIZE].Value = 4;
                            break;
                        case "BIGINT":
                        case "DOUBLE":
                        case "TIMESTAMP":
                            row.Cells[(int)COLUMN.SIZE].Value = 8;
                            break;
                        case "NUMERIC":
                        case "DECIMAL":
                            alterTableDG.Columns[(int)COLUMN.SIZE].ReadOnly = false;
                            alterTableDG.Columns[(int)COLUMN.SCALE].ReadOnly = false;
                            break;
                        case "MONEY":
                            alterTableDG.Columns[(int)COLUMN.SIZE].ReadOnly = false;
                            row.Cells[(int)COLUMN.SCALE].Value = 2;
                            break;
                        // LVARCHAR, CLOB, LVARBINARY and BLOB end here, with both cells empty.
                        default:
                            alterTableDG.Columns[(int)COLUMN.SCALE].ReadOnly = true;
                            row.Cells[(int)COLUMN.SIZE].Value = null;
                            row.Cells[(int)COLUMN.SCALE].Value = null;
                            break;
                    }
                }
            }
        }

        private void columnsDG_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView view = (DataGridView)sender;
            // Because the event is handled, a bad cell value gets error marks on its row and cell.
            view.Rows[e.RowIndex].ErrorText = "Error";
            view.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Error";
        }

        private void columnsDG_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // After a failed validation the column states are kept so the user can fix the bad
            // cell.
            if (inError == false)
            {
                // Everything is locked first and then unlocked by the entered row's type. A row
                // with no type, and types not listed such as LVARCHAR or BLOB, keep every column
                // locked. Here MONEY unlocks only Size, leaving its fixed Scale locked.
                alterTableDG.Columns[(int)COLUMN.SIZE].ReadOnly = true;
                alterTableDG.Columns[(int)COLUMN.SCALE].ReadOnly = true;
                alterTableDG.Columns[(int)COLUMN.BASE].ReadOnly = true;
                alterTableDG.Columns[(int)COLUMN.INCR].ReadOnly = true;
                alterTableDG.Columns[(int)COLUMN.IDEN].ReadOnly = true;
                if (alterTableDG.Rows[e.RowIndex].Cells[(int)COLUMN.TYPE].Value != null)
                {
                    switch ((string)alterTableDG.Rows[e.RowIndex].Cells[(int)COLUMN.TYPE].Value)
                    {
                        case "BIT":
                        case "REAL":
                        case "DATE":
                        case "TIME":
                        case "DOUBLE":
                        case "TIMESTAMP":
                        case "TINYINT":
                        case "SMALLINT":
                        case "INTEGER":
                        case "BIGINT":
                            break;
                        case "CHAR":
                        case "VARCHAR":
                        case "NCHAR":
                        case "NVARCHAR":
                        case "BINARY":
                        case "VARBINARY":
                        case "FLOAT":
                        case "MONEY":
                            alterTableDG.Columns[(int)COLUMN.SIZE].ReadOnly = false;
                            break;
                        case "NUMERIC":
                        case "DECIMAL":
                            alterTableDG.Columns[(int)COLUMN.SIZE].ReadOnly = false;
                            alterTableDG.Columns[(int)COLUMN.SCALE].ReadOnly = false;
                            break;
                    }
                }
            }
            }

        private void columnsDG_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            string cmd = "";
            bool needsQuotes = true;
            // A click on a column header has RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                DataGridViewRow row = alterTableDG.Rows[e.RowIndex];
                if ((e.ColumnIndex == (int)COLUMN.ACTION1) || (e.ColumnIndex == (int)COLUMN.ACTION2))
                {
                    // Only loaded rows have Drop in their first button. Embedded double quotes are
                    // doubled inside each quoted identifier, so column a"b becomes "a""b".
                    if (row.Cells[e.ColumnIndex].Value.ToString() == "Drop")
                    {
                        cmd = "ALTER TABLE \"" + (tableUser ?? "").Replace("\"", "\"\"") + "\".\"" +
                            (table ?? "").Replace("\"", "\"\"") + "\" DROP \"" +
                            Convert.ToString(row.Cells[(int)COLUMN.NAME].Value).Replace("\"", "\"\"") + "\"";
                        // On success only this row is removed, and the grid is not reloaded.
                        if (ExecDirect(cmd))
                        {
                            alterTableDG.Rows.RemoveAt(e.RowIndex);
                        }
                    }
                    else if ((row.Cells[(int)COLUMN.NAME].Value != null) &&
                        (row.Cells[(int)COLUMN.TYPE].Value != null))
                    {
                        // Add and Modify both need a name and a type; columnDefinition becomes the
                        // column definition that follows ADD or MODIFY.
                        String columnDefinition, defaultvalue;
                        int number;

                        // Worked example: name price, type NUMERIC, Size 10, Scale 2, Not Null
                        // checked and default 0 give "price"  NUMERIC  (10,2)  NOT NULL DEFAULT
                        // '0'.
                        columnDefinition = "\"" + Convert.ToString(row.Cells[(int)COLUMN.NAME].Value).Replace("\"", "\"\"") + "\" ";
                        // DOUBLE is written as DOUBLE PRECISION; every other type name is written
                        // as the combo box shows it.
                        if (row.Cells[(int)COLUMN.TYPE].Value.ToString() == "DOUBLE")
                            columnDefinition += " DOUBLE PRECISION ";
                        else
                            columnDefinition += " " + row.Cells[(int)COLUMN.TYPE].Value + " ";
                        switch (row.Cells[(int)COLUMN.TYPE].Value.ToString())
                        {
                            case "CHAR":
                            case "VARCHAR":
                            case "NCHAR":
                            case "NVARCHAR":
                            case "BINARY":
                            case "VARBINARY":
                            case "FLOAT":
                            case "NUMERIC":
                            case "DECIMAL":
                                if ((row.Cells[(int)COLUMN.SIZE].Value != null) &&
                                    (row.Cells[(int)COLUMN.SIZE].Value.ToString().Length > 0))
                                {
                                    number = Convert.ToInt32(row.Cells[(int)COLUMN.SIZE].Value);
                                    // A length is written only when Size is positive, and a scale
                                    // only when Scale is positive too. Size 10 with Scale 0 gives
                                    // (10), and Size 0 gives no parentheses. Types not in these
                                    // cases, such as INTEGER, get no length even when Size holds a
                                    // value.
                                    if (number > 0)
                                    {
                                        columnDefinition += " (" + number;
                                        if (row.Cells[(int)COLUMN.SCALE].Value != null &&
                                            row.Cells[(int)COLUMN.SCALE].Value.ToString().Length > 0)
                                        {
                                            number = Convert.ToInt32(row.Cells[(int)COLUMN.SCALE].Value);
                                            if (number > 0)
                                                columnDefinition += "," + number;
                                        }
                                        columnDefinition += ") ";
                                    }
                                }
                                break;
                            // MONEY takes only the size; its Scale cell is ignored here.
                            case "MONEY":
                                if ((row.Cells[(int)COLUMN.SIZE].Value != null) &&
                                    (row.Cells[(int)COLUMN.SIZE].Value.ToString().Length > 0))
                                {
                                    number = Convert.ToInt32(row.Cells[(int)COLUMN.SIZE].Value);
                                    if (number > 0)
                                        columnDefinition += " (" + number + ") ";
                                }
                                break;
                        }
                        // The Not Null box's formatted value decides, so a box that is unchecked
                        // or was never set adds nothing.
                        if ((row.Cells[(int)COLUMN.NULL].Value != null) &&
                            (((bool)(row.Cells[(int)COLUMN.NULL].FormattedValue))))
                        {
                            columnDefinition += " NOT NULL ";
                        }
                        if ((row.Cells[(int)COLUMN.DEFAULT].Value != null) &&
                            (row.Cells[(int)COLUMN.DEFAULT].Value.ToString().Length > 0))
                        {
                            defaultvalue = ((string)row.Cells[(int)COLUMN.DEFAULT].Value.ToString()).ToLower();
                            // The listed keywords are matched without regard to case and written
                            // unquoted, just as typed. Anything else becomes a quoted literal with
                            // its single quotes doubled, so o'k becomes 'o''k'.
                            switch (defaultvalue)
                            {
                                case "user":
                                case "null":
                                case "uid":
                                case "sysdate":
                                case "systime":
                                case "systimestamp":
                                    needsQuotes = false;
                                    break;
                            }
                            columnDefinition += "DEFAULT ";
                            if (needsQuotes)
                                columnDefinition += "'";
                            columnDefinition += needsQuotes ? row.Cells[(int)COLUMN.DEFAULT].Value.ToString().Replace("'", "''") :
                                row.Cells[(int)COLUMN.DEFAULT].Value.ToString();
                            if (needsQuotes)
                                columnDefinition += "'";
                        }
                        // The Add row's first button reads Add and each loaded row's second button
                        // reads Modify; the Add row's blank second button matches neither, so
                        // clicking it runs nothing.
                        if (row.Cells[e.ColumnIndex].Value.ToString() == "Add")
                        {
                            cmd = "ALTER TABLE " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " ADD " + columnDefinition;
                            if (ExecDirect(cmd))
                            {
                                // The reload rebuilds every row from the server, including a new
                                // trailing Add row.
                                alterTableDG.Rows.Clear();
                                GetTable();
                            }
                        }
                        else if (row.Cells[e.ColumnIndex].Value.ToString() == "Modify")
                        {
                            cmd = "ALTER TABLE " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " MODIFY " + columnDefinition;
                            if (ExecDirect(cmd))
                            {
                                alterTableDG.Rows.Clear();
                                GetTable();
                            }
                        }
                    }
                    else if( row.Cells[e.ColumnIndex].Value.ToString() == "Add")
                    {
                        // Modify with a missing name or type does nothing.
                        MessageBox.Show(addWarning, "Add Button");
                    }

                }
            }
        }
        /// <summary>
        /// Returns false after showing a VeltalinSqlException; other exceptions reach the caller.
        /// </summary>
        bool ExecDirect(string query)
        {
            VeltalinSqlCommand command;

            command = sql.CreateCommand(query);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
                return false;
            }
            return true;
        }
    }
}
