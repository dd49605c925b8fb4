/*
 * Lists and edits one table's constraints in four grids: primary key, unique, foreign key and
 * check. ShowDialog stores the connection and table name, fills each grid from catalog queries
 * while the loading flag is set, then appends an editable "Add" row to each grid and opens the
 * form. Clicking a row's Action cell either drops that row's constraint or builds an ADD clause
 * from the Add row's cells. ButtonClicked runs the resulting ALTER TABLE, and after a successful
 * add the grid is cleared and reloaded. The RowsAdded handlers unlock cells only when loading is
 * false, which is what makes the Add rows editable and the loaded rows not.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    public partial class ConstraintsDlg : Form
    {
        /// <summary>
        /// Shown when the Action cell of an Add row is clicked before the cells that the ADD clause
        /// needs (columns, referenced table or check clause) hold a value.
        /// </summary>
        private const string addWarning = "Please fill in all the needed columns before clicking \"Add\"";

        /// <summary>
        /// Connection used for every catalog query and ALTER TABLE in this form. It is set by
        /// ShowDialog, so no other method works before that call.
        /// </summary>
        private ServerConnection sql;

        /// <summary>
        /// Owner and name of the table being edited. ShowDialog sets them, and they go into every
        /// catalog WHERE clause and every ALTER TABLE target.
        /// </summary>
        private string tableUser;
        private string table;

        /// <summary>
        /// While true, the RowsAdded handlers leave new rows as the designer made them: all cells
        /// read-only, no highlight. It is raised around every reload, so only rows added afterwards
        /// (the "Add" rows) get editable cells.
        /// </summary>
        private bool loading = false;

        /// <summary>
        /// Selection color given to the cells of an Add row that stay read-only, so they look
        /// different from the cells the user may fill in.
        /// </summary>
        private Color bgColor = System.Drawing.Color.BurlyWood;

        public ConstraintsDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overload that takes the connection and table, loads all four grids and then opens the
        /// form modally through Form.ShowDialog. It returns only when the dialog closes.
        /// </summary>
        public void ShowDialog(ServerConnection sql, string currentUser, string currentObject, Form1 parent)
        {
            this.sql = sql;

            // Title becomes, for example, "Constraints on Table : admin.orders" for owner admin
            // and table orders.
            this.Text = "Constraints on Table : " + currentUser + "." + currentObject;

            tableUser = currentUser;
            table = currentObject;

            // One command is shared by the four loaders, and each of them replaces its CommandText
            // for its own outer query.
            VeltalinSqlCommand cmd = sql.CreateCommand();

            // The loaded rows must stay fully read-only, so the flag is set before any Get* call
            // adds rows and cleared only after the last one.
            loading = true;
            GetPKUN(cmd, pkGridView, "P");
            GetPKUN(cmd, puGridView, "U");
            GetFK(cmd);
            GetCHK(cmd);
            loading = false;

            // These rows are added with loading false, so the RowsAdded handlers make them
            // editable. The primary key grid gets an Add row only when no primary key was found.
            puGridView.Rows.Add("Add");
            if (pkGridView.Rows.Count == 0)
                pkGridView.Rows.Add("Add");
            refGridView.Rows.Add("Add");
            checkGridView.Rows.Add("Add");

            base.ShowDialog();
        }

        /// <summary>
        /// Escapes a value so that it can be placed inside a quoted SQL string literal.
        /// </summary>
        /// <param name="value">The value to escape</param>
        /// <returns>The escaped value</returns>
        private static string SqlString(string value)
        {
            // Passing null through keeps it null, and concatenating null in C# gives an empty
            // string, so a null owner turns into owner = ''.
            if (value == null)
                return value;
            // Doubles each single quote so the value stays inside its literal: O'Brien becomes
            // O''Brien.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// This function gets the primary keys or the unique keys, depending on what "type" is and fills the designated grid with the data
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="grid"></param>
        /// <param name="type"></param>
        private void GetPKUN(VeltalinSqlCommand cmd, DataGridView grid, string type)
        {

            // Reads constraints of the given type for the table, with "P" used for the primary key
            // grid and "U" for the unique grid. Each constraint becomes one row: "Drop", owner,
            // name, comma-joined columns, "...", index name. The column layout of both grids must
            // match these six positions.
            VeltalinSqlDataReader reader = null;
            string cmdText;
            string[] obj;
            string keyname;
            VeltalinSqlCommand command;
            VeltalinSqlDataReader reader_columns;
            bool first;

            cmdText = "select cnstrname,idxname from admin.sys_tbl_constrs where owner = '" + 
                SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrtype = '" + type + "'";
            cmd.CommandText = cmdText;
            try
            {
                // If the query fails, the error is shown and reader stays null, so the grid is
                // left with no loaded rows instead of the exception being passed on.
                reader = cmd.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
            }

            if (reader != null)
            {
                while (reader.Read())
                {
                    // A new array for each row, sized to the grid, so nothing carries over from
                    // the previous constraint.
                    obj = new string[grid.ColumnCount];

                    keyname = reader.GetString(0);

                    obj[0] = "Drop";
                    obj[1] = tableUser;
                    obj[2] = keyname;
                    obj[3] = "";
                    obj[4] = "...";
                    obj[5] = reader.GetString(1);

                    // The key's columns are read in colposition order so the joined list matches
                    // the key definition.
                    cmdText = "select owner,colname,colposition from admin.sys_keycol_usage where owner = '" +
                        SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrname ='" + SqlString(keyname) + "' order by colposition";
                    // The outer reader on cmd is still open here, so these nested queries run on a
                    // separate command.
                    command = sql.CreateCommand(cmdText);
                    reader_columns = null;
                    try
                    {
                        reader_columns = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                    }

                    first = true;

                    if (reader_columns != null)
                    {

                        // Joins the names with ", ": key columns id then code give "id, code". The
                        // first flag keeps a separator from coming before the first name.
                        while (reader_columns.Read())
                        {
                            if (first)
                                first = false;
                            else
                                obj[3]+=", ";

                            obj[3]+= reader_columns.GetString(1);
                        }
                        // The row is added only when the column query ran; if it failed, that
                        // constraint does not appear in the grid.
                        grid.Rows.Add(obj);
                        reader_columns.Close();
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// This function gets the foreign keys of table and its references and adds them to the fkGrid
        /// </summary>
        /// <param name="cmd"></param>
        private void GetFK(VeltalinSqlCommand cmd)
        {

            // Fills refGridView with one row per foreign key: "Drop", owner, name, own columns,
            // "...", index name, referenced owner, referenced constraint name, referenced table
            // with its columns, and delete rule in the hidden last column. It runs three nested
            // queries for each key, all on one extra command.
            VeltalinSqlDataReader reader = null;
            string cmdText;
            string[] obj;
            string keyname;
            string reftable, refconstr, refowner;
            VeltalinSqlCommand command;
            VeltalinSqlDataReader reader_columns;
            bool first;

            cmdText = "select cnstrname,idxname from admin.sys_tbl_constrs where owner = '" + 
                SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrtype = 'F'";
            cmd.CommandText = cmdText;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
            }

            if (reader != null)
            {
                // A single array is reused for every foreign key. Each field is written again
                // before Rows.Add, which copies the values into the new row's cells.
                obj = new string[refGridView.ColumnCount];
                while (reader.Read())
                {
                    keyname = reader.GetString(0);

                    obj[0] = "Drop";
                    obj[1] = tableUser;
                    obj[2] = keyname;
                    obj[3] = "";
                    obj[4] = "...";
                    obj[5] = reader.GetString(1);

                    cmdText = "select owner,colname,colposition from admin.sys_keycol_usage where owner = '" +
                        SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrname ='" + SqlString(keyname) + "' order by colposition";
                    command = sql.CreateCommand(cmdText);
                    reader_columns = null;
                    try
                    {
                        reader_columns = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                    }

                    first = true;

                    if (reader_columns != null)
                    {

                        while (reader_columns.Read())
                        {
                            if (first)
                                first = false;
                            else
                                obj[3]+=", ";

                            obj[3]+=reader_columns.GetString(1);
                        }
                        reader_columns.Close();
                    }

                    // Looks up the key's target in sys_ref_constrs. Only the first row returned is
                    // read.
                    cmdText = "select refowner,refcnstrname,reftblname,deleterule from admin.sys_ref_constrs where owner = '" +
                        SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrname ='" + SqlString(keyname) + "'";
                    reader_columns = null;
                    command.CommandText = cmdText;
                    try
                    {
                        reader_columns = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                    }

                    // Defaults used by the next query when the reference lookup failed.
                    refowner = "";
                    refconstr = "";
                    reftable = "";

                    if (reader_columns != null)
                    {
                        reader_columns.Read();

                        refowner = obj[6] = reader_columns.GetString(0);
                        refconstr = obj[7] = reader_columns.GetString(1);
                        // The referenced table name is both remembered for the next query and
                        // placed in cell 8, where the referenced columns are appended below.
                        reftable = obj[8] = reader_columns.GetString(2);
                        obj[9] = reader_columns.GetString(3);

                        reader_columns.Close();
                    }

                    // Reads the columns of the referenced constraint on the referenced table,
                    // which are the columns the foreign key points at.
                    cmdText = "select colname from admin.sys_keycol_usage where owner = '" +
                        SqlString(refowner) + "' and tblname = '" + SqlString(reftable) + "' and cnstrname ='" + SqlString(refconstr) + "' order by colposition";
                    reader_columns = null;
                    command.CommandText = cmdText;
                    try
                    {
                        reader_columns = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                    }

                    first = true;

                    if (reader_columns != null)
                    {

                        // Builds "table ( c1, c2 )": for reftable orders with columns id and
                        // region, obj[8] becomes "orders ( id, region )".
                        while (reader_columns.Read())
                        {
                            if (first)
                            {
                                obj[8] += " ( ";
                                first = false;
                            }
                            else
                                obj[8] += ", ";

                            obj[8] += reader_columns.GetString(0);
                        }
                        // The closing parenthesis is added only if at least one column was read.
                        // With no columns the cell holds just the table name.
                        if (!first)
                            obj[8] += " )";
                        reader_columns.Close();
                    }
                    // Unlike GetPKUN, the row is added even when some of the nested queries
                    // failed.
                    refGridView.Rows.Add(obj);
                }
                reader.Close();
            }
        }

        /// <summary>
        /// This function gets the check constraints of table with their columns and clauses and adds them to the checkGrid
        /// </summary>
        /// <param name="cmd"></param>
        private void GetCHK(VeltalinSqlCommand cmd)
        {

            // Fills checkGridView with one row per check constraint: "Drop", owner, name,
            // comma-joined columns and the check clause text. Two nested queries run for each
            // constraint, one for the clause and one for the columns.
            VeltalinSqlDataReader reader = null;
            string cmdText;
            string[] obj;
            string keyname;
            VeltalinSqlCommand command;
            VeltalinSqlDataReader reader_columns;
            bool first;

            cmdText = "select cnstrname from admin.sys_tbl_constrs where owner = '" +
                SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrtype = 'C'";
            cmd.CommandText = cmdText;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
            }

            if (reader != null)
            {
                obj = new string[checkGridView.ColumnCount];
                while (reader.Read())
                {
                    keyname = reader.GetString(0);

                    obj[0] = "Drop";
                    obj[1] = tableUser;
                    obj[2] = keyname;

                    cmdText = "select chkclause from admin.sys_chk_constrs where owner = '" +
                        SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrname ='" + SqlString(keyname) + "'";
                    command = sql.CreateCommand(cmdText);
                    reader_columns = null;
                    try
                    {
                        reader_columns = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                    }

                    first = true;

                    if (reader_columns != null)
                    {

                        // Only the first clause row is read for each constraint.
                        reader_columns.Read();
                        obj[4] = reader_columns.GetString(0);
                        reader_columns.Close();
                    }

                    cmdText = "select colname from admin.sys_chkcol_usage where owner = '" +
                        SqlString(tableUser) + "' and tblname = '" + SqlString(table) + "' and cnstrname ='" + SqlString(keyname) + "'";
                    reader_columns = null;
                    command.CommandText = cmdText;
                    try
                    {
                        reader_columns = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                    }

                    first = true;
                    // Reset for every constraint because the array is reused, so column lists do
                    // not build up across rows.
                    obj[3] = "";

                    if (reader_columns != null)
                    {

                        // Columns are joined with ", " in the order the server returns them, since
                        // this query has no ORDER BY.
                        while (reader_columns.Read())
                        {
                            if (first)
                                first = false;
                            else
                                obj[3] += ", ";

                            obj[3] += reader_columns.GetString(0);
                        }
                        reader_columns.Close();
                    }
                    checkGridView.Rows.Add(obj);
                }
                reader.Close();
            }
        }

        private void ShowError(VeltalinSqlException ex)
        {
            // For error 42 with text "bad", the box reads "Error : 42", a blank line, then
            // "Description : bad".
            MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
        }

        /// <summary>
        /// Runs each time the form is activated and removes the selection the grids would otherwise
        /// show on their first cell.
        /// </summary>
        private void ConstraintsDlg_Activated(object sender, EventArgs e)
        {
            pkGridView.ClearSelection();
            puGridView.ClearSelection();
            refGridView.ClearSelection();
            checkGridView.ClearSelection();
        }

        /// <summary>
        /// Shared by all four grids. Handling DataError keeps the grid from showing its default
        /// error dialog; the row and cell are marked with "Error" instead.
        /// </summary>
        private void tableGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

            DataGridView grid = (DataGridView)sender;

            grid.Rows[e.RowIndex].ErrorText = "Error";

            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Error";

        }

        /// <summary>
        /// Column 0 is the Action button and column 4 the "..." button. Loaded rows carry "Drop" in
        /// column 0, and the Add row carries "Add".
        /// </summary>
        private void pkGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0) 
            {

                string cols;
                VeltalinSqlCommand cmd;

                if (pkGridView.Rows[e.RowIndex].Cells[0].Value.ToString() == "Drop")
                {
                    // Cell 2 holds the constraint name, which ButtonClicked quotes into DROP
                    // CONSTRAINT. The row is removed only when the statement succeeded.
                    if (ButtonClicked(true, pkGridView.Rows[e.RowIndex].Cells[2].Value))
                    {
                        pkGridView.Rows.RemoveAt(e.RowIndex);
                    }
                    //If there are no rows left then add "Add" to the grid
                    if (pkGridView.Rows.Count == 0)
                    {
                        // The grid had no Add row while a primary key existed, so one is put back
                        // when the key is gone and the grid is empty.
                        pkGridView.Rows.Add("Add");
                    }
                }
                else if (pkGridView.Rows[e.RowIndex].Cells[3].Value != null)
                {
                    cols = "";
                    if (pkGridView.Rows[e.RowIndex].Cells[2].Value != null && pkGridView.Rows[e.RowIndex].Cells[2].Value.ToString().Length > 0)
                    {
                        // The name is optional. When it is blank, no CONSTRAINT clause is written.
                        cols = " CONSTRAINT " + pkGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                    }
                    // With name pk1 and columns "id, code" this gives " CONSTRAINT pk1 PRIMARY KEY
                    // (id, code)", which ButtonClicked appends after ALTER TABLE ... ADD.
                    cols = cols + " PRIMARY KEY (" + pkGridView.Rows[e.RowIndex].Cells[3].Value.ToString() + ")";

                    if (ButtonClicked(false, cols))
                    {
                        // After a successful add, the grid is reloaded from the catalog so the new
                        // key shows as a normal loaded row.
                        pkGridView.Rows.Clear();
                        loading = true;
                        cmd = sql.CreateCommand();
                        GetPKUN(cmd, pkGridView, "P");
                        loading = false;
                        // Marks every cell of the row now at the clicked index read-only. No new
                        // Add row is appended here, so the grid offers one again only after the
                        // key is dropped.
                        this.SetGridReadOnly(pkGridView, e.RowIndex);
                    }
                }
                else
                {
                    MessageBox.Show(addWarning, "Add Button");
                }
            }

            else if (e.RowIndex >= 0 && e.ColumnIndex == 4 && pkGridView.Rows[e.RowIndex].Cells[0].Value.ToString() != "Drop")
            {
                // Only the Add row reaches this branch, because loaded rows carry "Drop" in column
                // 0.
                SelectColumns(pkGridView);
            }
        }

        /// <summary>
        /// Same flow as the primary key grid, but it builds UNIQUE and always keeps an Add row at
        /// the end of the grid, so dropping a row never needs to re-add one.
        /// </summary>
        private void puGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                string cols;
                VeltalinSqlCommand cmd;

                if (puGridView.Rows[e.RowIndex].Cells[0].Value.ToString() == "Drop")
                {
                    if (ButtonClicked(true, puGridView.Rows[e.RowIndex].Cells[2].Value))
                    {
                        puGridView.Rows.RemoveAt(e.RowIndex);
                    }
                }
                else if (puGridView.Rows[e.RowIndex].Cells[3].Value != null)
                {
                    cols = "";
                    if (puGridView.Rows[e.RowIndex].Cells[2].Value != null && puGridView.Rows[e.RowIndex].Cells[2].Value.ToString().Length > 0)
                    {
                        cols = " CONSTRAINT " + puGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                    }
                    // With no name and columns "email" this gives " UNIQUE (email)".
                    cols = cols + " UNIQUE (" + puGridView.Rows[e.RowIndex].Cells[3].Value.ToString() + ")";

                    if (ButtonClicked(false, cols))
                    {
                        puGridView.Rows.Clear();
                        loading = true;
                        cmd = sql.CreateCommand();
                        GetPKUN(cmd, puGridView, "U");
                        loading = false;
                        this.SetGridReadOnly(puGridView, e.RowIndex);
                        // Appended after the reload with loading false, so the RowsAdded handler
                        // makes this row editable.
                        puGridView.Rows.Add("Add");
                    }
                }
                else
                {
                    MessageBox.Show(addWarning, "Add Button");
                }
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == 4 && puGridView.Rows[e.RowIndex].Cells[0].Value.ToString() != "Drop")
            {
                SelectColumns(puGridView);
            }
        }

        /// <summary>
        /// Same flow as the unique grid. An add needs both the columns in cell 3 and the referenced
        /// table in cell 8.
        /// </summary>
        private void refGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                string cols;
                VeltalinSqlCommand cmd;

                if (refGridView.Rows[e.RowIndex].Cells[0].Value.ToString() == "Drop")
                {
                    if (ButtonClicked(true, refGridView.Rows[e.RowIndex].Cells[2].Value))
                    {
                        refGridView.Rows.RemoveAt(e.RowIndex);
                    }
                }
                else if (refGridView.Rows[e.RowIndex].Cells[3].Value != null && refGridView.Rows[e.RowIndex].Cells[8].Value != null)
                {
                    cols = "";
                    if (refGridView.Rows[e.RowIndex].Cells[2].Value != null && refGridView.Rows[e.RowIndex].Cells[2].Value.ToString().Length > 0)
                    {
                        cols = " CONSTRAINT " + refGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                    }
                    cols = cols + " FOREIGN KEY (" + refGridView.Rows[e.RowIndex].Cells[3].Value.ToString() + ")";
                    // Cell 8 is used as typed, so it must hold the full target, for example
                    // "orders (id)", giving " FOREIGN KEY (order_id) REFERENCES orders (id)".
                    cols = cols + " REFERENCES " + refGridView.Rows[e.RowIndex].Cells[8].Value.ToString();

                    if (ButtonClicked(false, cols))
                    {
                        refGridView.Rows.Clear();
                        loading = true;
                        cmd = sql.CreateCommand();
                        GetFK(cmd);
                        loading = false;
                        this.SetGridReadOnly(refGridView, e.RowIndex);
                        refGridView.Rows.Add("Add");
                    }
                }
                else
                {
                    MessageBox.Show(addWarning, "Add Button");
                }
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == 4 && refGridView.Rows[e.RowIndex].Cells[0].Value.ToString() != "Drop")
            {
                SelectColumns(refGridView);
            }
        }

        /// <summary>
        /// Gets called from all 3 "..." buttons to get all available columns and pass them to the selection dialog
        /// then adds any selected results to the current clicked on grid. 
        /// </summary>
        /// <param name="grid">The grid to add the results to.</param>
        private void SelectColumns(DataGridView grid)
        {
            // Column names are read from syscolumns and joined with "," without spaces: columns id
            // and name give "id,name". The current selection comes from cell 3 of the grid's
            // current row.
            string cmdText;
            string columns = "";
            bool first = true;
            VeltalinSqlCommand cmd;
            VeltalinSqlDataReader reader;

            cmdText = "select col from syscolumns where owner = '" + SqlString(tableUser) + "' and tbl = '" + SqlString(table) + "'";
            cmd = sql.CreateCommand(cmdText);
            reader = null;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
            }
            loading = true;
            if (reader != null)
            {

                while (reader.Read())
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                        columns+=",";

                    columns+=reader.GetString(0);
                }
                reader.Close();
            }
            loading = false;
            string checkedcols;
            checkedcols="";
            // Relies on CurrentRow being the row whose "..." cell was clicked. A null cell is
            // passed on as an empty string.
            if (grid.CurrentRow.Cells[3].Value!=null)
                checkedcols=grid.CurrentRow.Cells[3].Value.ToString();

            ColumnsSelectDlg dlg = new ColumnsSelectDlg();
            dlg.Colnames = columns;
            dlg.CheckedColumns = checkedcols;
            // Whatever CheckedColumns holds when the dialog closes replaces cell 3. The dialog's
            // result is not checked.
            dlg.ShowDialog();
            grid.CurrentRow.Cells[3].Value = dlg.CheckedColumns;
        }

        /// <summary>
        /// Same flow as the other grids, except that the Add row's clause text is in cell 4. This
        /// grid has no "..." button column, so column 4 clicks need no separate branch.
        /// </summary>
        private void checkGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 0)
            {
                string cols;
                VeltalinSqlCommand cmd;

                if (checkGridView.Rows[e.RowIndex].Cells[0].Value.ToString() == "Drop")
                {
                    if (ButtonClicked(true, checkGridView.Rows[e.RowIndex].Cells[2].Value))
                    {
                        checkGridView.Rows.RemoveAt(e.RowIndex);
                    }
                }
                else if (checkGridView.Rows[e.RowIndex].Cells[4].Value != null)
                {
                    cols = "";
                    if (checkGridView.Rows[e.RowIndex].Cells[2].Value != null && checkGridView.Rows[e.RowIndex].Cells[2].Value.ToString().Length > 0)
                    {
                        cols = " CONSTRAINT " + checkGridView.Rows[e.RowIndex].Cells[2].Value.ToString();
                    }
                    // Clause "qty > 0" with no name gives " CHECK (qty > 0)".
                    cols = cols + " CHECK (" + checkGridView.Rows[e.RowIndex].Cells[4].Value.ToString() + ")";

                    if (ButtonClicked(false, cols))
                    {
                        checkGridView.Rows.Clear();
                        loading = true;
                        cmd = sql.CreateCommand();
                        GetCHK(cmd);
                        loading = false;
                        this.SetGridReadOnly(checkGridView, e.RowIndex);
                        checkGridView.Rows.Add("Add");
                    }
                }
                else
                {
                    MessageBox.Show(addWarning, "Add Button");
                }
            }
        }

        /// <summary>
        /// Wired to both the primary key and unique grids, which share a column layout. For an Add
        /// row it opens the name (2) and columns (3) cells, and highlights the owner (1) and index
        /// name (5) cells that stay read-only.
        /// </summary>
        private void puGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!loading)
            {
                DataGridView grid = (DataGridView)sender;

                grid.Rows[e.RowIndex].Cells[1].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[2].ReadOnly = false;
                grid.Rows[e.RowIndex].Cells[3].ReadOnly = false;
                grid.Rows[e.RowIndex].Cells[5].Style.SelectionBackColor = bgColor;
            }
        }

        /// <summary>
        /// For an Add row of the foreign key grid, the name (2), columns (3) and referenced table
        /// (8) cells become editable, and the other data cells get the read-only highlight.
        /// </summary>
        private void refGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!loading)
            {
                DataGridView grid = (DataGridView)sender;

                grid.Rows[e.RowIndex].Cells[1].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[2].ReadOnly = false;
                grid.Rows[e.RowIndex].Cells[3].ReadOnly = false;
                grid.Rows[e.RowIndex].Cells[5].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[6].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[7].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[8].ReadOnly = false;
                grid.Rows[e.RowIndex].Cells[9].Style.SelectionBackColor = bgColor;
            }
        }

        /// <summary>
        /// For an Add row of the check grid, only the clause cell (4) becomes editable. The owner,
        /// name and columns cells get the read-only highlight.
        /// </summary>
        private void checkGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!loading)
            {
                DataGridView grid = (DataGridView)sender;

                grid.Rows[e.RowIndex].Cells[1].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[2].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[3].Style.SelectionBackColor = bgColor;
                grid.Rows[e.RowIndex].Cells[4].ReadOnly = false;
            }
        }

        /// <summary>
        /// Takes user input to create SQL command to drop or add a check, key or frgn key. Then executes it
        /// </summary>
        /// <param name="drop">true = drop the constraint; false = add it</param>
        /// <param name="item">The name of the constraint to drop or the constraint clause to add</param>
        /// <returns>bool - did it execute correctly</returns>
        private bool ButtonClicked(bool drop, object item)
        {
            // Builds ALTER TABLE owner.table with DROP CONSTRAINT or ADD, runs it, and returns
            // whether it ran without a VeltalinSqlException. Callers change their grid only when
            // this returns true.
            string cmdText="";
            VeltalinSqlCommand cmd;

            if (drop)
            {
                // The constraint name is put in double quotes, and any double quote inside it is
                // doubled: a name of a"b becomes "a""b".
                cmdText = "ALTER TABLE " + Utils.Quote( tableUser) + "." + Utils.Quote(table) + " DROP CONSTRAINT \"" + Convert.ToString(item).Replace("\"", "\"\"") + "\"";
            }
            else
            {
                // For an add, item must be a string clause such as " UNIQUE (email)". It is
                // appended after ADD as given.
                cmdText = "ALTER TABLE " + Utils.Quote( tableUser) + "." + Utils.Quote(table) + " ADD " + (string)item;
            }
            cmd = sql.CreateCommand(cmdText);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (VeltalinSqlException ex)
            {
                // On failure the server error is shown and false tells the caller to leave its
                // grid unchanged.
                ShowError(ex);
                return false;
            }

            return true;
        }


        /// <summary>
        /// Sets ReadOnly on every cell of one row. rowIndex must be a valid row in the grid as it
        /// stands after the caller's reload.
        /// </summary>
        private void SetGridReadOnly(DataGridView grid, int rowIndex)
        {
            for (int i = 0; i < grid.ColumnCount; i++)
            {
                grid.Rows[rowIndex].Cells[i].ReadOnly = true;
            }
        }

    }
}
