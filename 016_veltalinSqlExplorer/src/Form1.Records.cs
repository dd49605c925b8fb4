/*
 * Loads the table picked in the tree view into a grid that reads its cells from gridObjects.
 * ShowRecords reads the column list from admin.syscolumns, then load_Click runs LoadRecords.
 * LoadRecords builds one typed grid column per selected column, runs a select that starts with
 * rowid, and formats every fetched value into a string array that it caches. CellValueNeeded and
 * CellValuePushed read and write that cache, and the binding source, add and delete handlers keep
 * gridObjects, the grid's RowCount and the binding position in step. Column Tags hold a
 * VeltalinSqlDbType or, for numeric columns, an int scale, and the fields loading and stopFetching
 * plus the DoEvents calls let the Load button stop a running fetch.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TorraTra.Helper;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer {
    public partial class Form1 : System.Windows.Forms.Form, IPlugin {

        /// <summary>
        /// Shows the records of the current tree node. With mode 0, a repeat call for the node
        /// already shown returns at once; any other mode reloads it. mode is passed to load_Click
        /// as its sender, so LoadRecords always runs with mode 0 from here.
        /// </summary>
        public void ShowRecords(int mode) {

            if ((oldTreeNode != null) && (oldTreeNode == treeView1.CurrentTreeNode) && (mode == 0) ) {
                return;
            }
            topClause = (string)topCombo.SelectedItem;
            oldTreeNode = treeView1.CurrentTreeNode;
			sql = conn;
			table = treeView1.CurrentTreeNode.Text;
            // The node's image index is read as the object kind, so only the four table-like kinds
            // below load records; SYSTABLES and every other kind do nothing.
            OBJECT o = (OBJECT)treeView1.CurrentTreeNode.ImageIndex;

            switch (o)
            {
                case OBJECT.TABLE:
                case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
                case OBJECT.SYSTABLE:
                    {
                        // Columns are looked up for the connection's current user, and LoadRecords
                        // qualifies the table with the same owner, so both queries name the same
                        // object.
                        tableUser = conn.CurrentUser;
                        LoadColumns();
                        // Read-only mode blocks both the apply button and in-grid editing before
                        // any rows are fetched.
                        if (readOnly) {
                            apply.Enabled = false;
                            dataGridView1.ReadOnly = true;
                        }
                        this.load_Click(mode, new EventArgs());
                    }
                    break;
                case OBJECT.SYSTABLES:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Doubles single quotes so a name can sit inside a SQL string literal, e.g. a'b becomes
        /// a''b; null is returned as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills columns with one Column per catalog row for table and tableUser, in id order, and
        /// marks every one selected. When identity is supported, the third field is sysidentity's
        /// colid from a left join; otherwise it is a NULL literal. Either way it is passed to
        /// Column as isIdentity.
        /// </summary>
        private void LoadColumns()
        {
            string cmdText = "";
            if (sql.SupportIdentity)
            {
                cmdText = "select col, coltype, colid from admin.syscolumns cols left join admin.sysidentity ids on cols.owner = ids.owner and cols.tbl = ids.tbl and cols.id = ids.colid "
                    + " where cols.tbl = '" + EscapeLiteral(table) + "'" + " and cols.owner = '" + EscapeLiteral(tableUser) + "' order by id";
            }
            else
            {
                cmdText = "select col, coltype, NULL from admin.syscolumns where tbl = '" + EscapeLiteral(table) + "'" + " and owner = '" + EscapeLiteral(tableUser) + "' order by id";
             }
            VeltalinSqlCommand cmd = sql.CreateCommand(cmdText);

            VeltalinSqlDataReader r = cmd.ExecuteReader();
            // The list is cleared only after the reader is obtained, so a failing query throws and
            // leaves the previous column list in place.
            columns.Clear();
            if (r != null) {
                while (r.Read()) {
                    string col = r.GetString(0);
                    string type = r.GetString(1);
                    string isIdentity = r.GetString(2);
                    Column c = new Column(col, type, true, isIdentity);
                    columns.Add(c);
                }
                r.Close();
            }
        }

        private void LoadRecords()
        {
            LoadRecords(0);
        }

        /// <summary>
        /// Rebuilds the grid and refills gridObjects from scratch. The select always leads with
        /// rowid, so reader field i lines up with grid column i, and column 0 is the hidden RowId
        /// column; mode 1 appends CTOPTION(BADREC) to the query.
        /// </summary>
        private void LoadRecords(int mode)
        {
            VeltalinSqlCommand qlcmd = sql.CreateCommand();
            string clientQuery = "";
            string query = " from " + Utils.Quote(tableUser) + "." + Utils.Quote(table);
            this.Cursor = Cursors.AppStarting;

            // Cache, columns and data source are all reset first, so no row array from the
            // previous table outlives its column layout.
            this.gridObjects.Clear();
            dataGridView1.Columns.Clear();
            dataGridView1.DataSource = null;
            dataGridView1.Refresh();
            qlcmd.CommandText = "select count(*) " + query;            
            if (where.Length > 0) {
                qlcmd.CommandText += " where " + where;
            }
            try
            {
                int ret = (int)qlcmd.ExecuteScalar();
            }
            catch (VeltalinSqlException)
            {
            }

            // This hidden column sits at index 0 to match the rowid field that the select puts
            // first.
            DataGridViewTextBoxColumn tc = new DataGridViewTextBoxColumn();
            tc.HeaderText = "Rows #";
            tc.Name = "RowId";
            tc.Visible = false;
            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
            dataGridView1.Columns.Add(tc);
            int colIndex = 0;

            bool first = true;
            foreach (Column c in columns)
            {
                // Only selected columns enter the select list and the grid, in the same order,
                // which keeps field and column indexes aligned.
                if (c.Selected)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        clientQuery += ", ";
                    }
                    // Column names are wrapped in double quotes as they stand; unlike the table
                    // and owner, they do not go through Utils.Quote.
                    clientQuery += "\"" + c.Name + "\"";
                    switch (c.Type)
                    {
                        case "tinyint":
                        case "decimal":
                        case "bigint":
                        case "double precision":
                        case "double":
                        case "smallint":
                        case "money":
                        case "real":
                        case "numeric":
                        case "integer":
                        case "float":
                            // Numeric catalog types get an untagged Decimal column; once a Numeric
                            // value is fetched, its Tag is filled with the scale.
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.ValueType = typeof(Decimal);
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                        case "date":
                            // Date columns use the calendar editor and the Date tag, so the fetch
                            // writes short dates and CellValuePushed expects a DateTime back.
                            CalendarColumn dtCol = new CalendarColumn(c.Type);
                            dtCol.MinimumWidth = 100;
                            dtCol.Tag = VeltalinSqlDbType.Date;
                            if (c.Type == "time")
                            {
                                dtCol.MinimumWidth = 90;
                                dtCol.Tag = VeltalinSqlDbType.Time;
                            }
                            if (c.Type == "timestamp")
                            {
                                dtCol.MinimumWidth = 165;
                                dtCol.Tag = VeltalinSqlDbType.TimeStamp;
                            }
                            dtCol.HeaderText = c.Name;
                            dtCol.Name = c.Name;
                            dtCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(dtCol);
                            break;
                        case "time":
                        case "timestamp":
                            // time and timestamp columns are plain untagged text, so the driver
                            // type switch in the fetch loop formats their values.
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                        case "bit":
                            // A three-state check box lets a NULL bit show as Indeterminate rather
                            // than unchecked.
                            DataGridViewCheckBoxColumn okCol = new DataGridViewCheckBoxColumn();
                            okCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            okCol.DefaultCellStyle.NullValue = CheckState.Indeterminate;
                            okCol.ThreeState = true;
                            okCol.MinimumWidth = 70;
                            okCol.HeaderText = c.Name;
                            okCol.Name = c.Name;
                            okCol.Tag = VeltalinSqlDbType.Bit;
                            okCol.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(okCol);
                            break;
                        case "lvarbinary":
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            // Long binary columns are read-only and tagged LVarBinary; the fetch
                            // shows a placeholder instead of the contents.
                            tc.ReadOnly = true;
                            tc.Tag = VeltalinSqlDbType.LVarBinary;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                        case "blob":
                            // blob is set up exactly like lvarbinary.
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.ReadOnly = true;
                            tc.Tag = VeltalinSqlDbType.LVarBinary;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                        case "lvarchar":
                            // Long text is read-only and tagged LVarChar, so the fetch shows a
                            // placeholder instead of the contents.
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.ReadOnly = true;
                            tc.Tag = VeltalinSqlDbType.LVarChar;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                        case "clob":
                            // clob is set up exactly like lvarchar.
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.ReadOnly = true;
                            tc.Tag = VeltalinSqlDbType.LVarChar;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                        case "varchar":
                            // The VarChar tag makes CellValuePushed store edits as plain text.
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.Tag = VeltalinSqlDbType.VarChar;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                        default:
                            // Any other type, char included, is untagged text whose value comes
                            // through the driver type switch.
                            tc = new DataGridViewTextBoxColumn();
                            tc.HeaderText = c.Name;
                            tc.Name = c.Name;
                            tc.SortMode = DataGridViewColumnSortMode.NotSortable;
                            tc.FillWeight = 1;
                            colIndex = dataGridView1.Columns.Add(tc);
                            break;
                    }
                    DataGridViewColumn dc = dataGridView1.Columns[colIndex];
                    // Identity columns are locked and shaded beige, so their values cannot be
                    // edited in the grid.
                    if (c.IsIdentity)
                    {
                        dc.ReadOnly = true;
                        dc.DefaultCellStyle.BackColor = Color.Beige;
                    }
                }
            }
            // clientQuery now reads like "a", "b" from owner.table; the optional where and order
            // by text is then appended as raw SQL.
            clientQuery += query;
            if (where.Length > 0)
            {
                clientQuery += " where " + where;
            }
            if (orderBy.Length > 0)
            {
                clientQuery += " order by " + orderBy;
            }
            DateTime start = DateTime.Now;

            Application.DoEvents();

            // The top clause is added only when it starts with Top, e.g. Top 100 gives select Top
            // 100 rowid, "a", ...; any other choice selects all rows.
            string cmdText = "select " ;
            if (topClause.StartsWith("Top"))
            {
                cmdText += topClause;
            }
            cmdText += " rowid, ";            

            if (mode == 1) clientQuery += " CTOPTION(BADREC)";

            qlcmd.CommandText = cmdText + clientQuery;
            // sqlStatement keeps the statement without the top clause and rowid.
            sqlStatement = "select " + clientQuery;
            VeltalinSqlDataReader r = null;
            DataTable schemaTable = null;
            try
            {
                // A schema-only execution first gets the column metadata, whose fifth field later
                // gives numeric scales; then the query runs again for the data.
                r = qlcmd.ExecuteReader(CommandBehavior.SchemaOnly);
                schemaTable = r.GetSchemaTable();
                r.Close();
                r = qlcmd.ExecuteReader();                
            }
            catch (VeltalinSqlException xe)
            {
                // A failed query is reported with its full text. The method returns before
                // controls are disabled, so nothing needs re-enabling.
                MessageBox.Show("Error : " + xe.ErrorNumber
                    + "\n\nDescription : " + xe.ErrorMessage + "\n\nStatement = \""
                    + qlcmd.CommandText + "\"", "Error");
                this.Cursor = Cursors.Default;
                return;
            }
            // The elapsed time covers only preparing and executing the query, not the fetch below.
            DateTime end = DateTime.Now;
            TimeSpan ems = end - start;
            toolStripStatusLabel3.Text = "Elapsed Time = "
                + ems.TotalSeconds.ToString("N3") + " sec.";
            int row = 0;
            // Controls that could start another query or change the selection are disabled during
            // the fetch; the Load button stays enabled so it can act as Stop.
            DisableControls(true);

            bindingSource1.Sort = "";

            if (r != null)
            {

                int fieldCount = r.FieldCount;
                try
                {
                    while (r.Read())
                    {
                        // A second click on Load or checkBadRecords sets stopFetching and can run
                        // during the DoEvents calls below; the rows fetched so far are kept.
                        if (this.stopFetching == true)
                        {
                            break;
                        }
                        // Each row becomes a string array of display text, one entry per field; j
                        // always equals i.
                        string[] items = new string[fieldCount];
                        int j = 0;
                        for (int i = 0; i < fieldCount; i++, j++)
                        {
                            // NULL becomes null text, except in bit columns, where it becomes the
                            // Indeterminate state name that the check box column understands.
                            if (r.IsDBNull(i))
                            {
                                if (dataGridView1.Columns[i].Tag != null && (VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Bit)
                                {
                                    items[j] = CheckState.Indeterminate.ToString();
                                }
                                else
                                {
                                    items[j] = null;
                                }
                            }
                            else if (dataGridView1.Columns[i].Tag != null && !(dataGridView1.Columns[i].Tag is int))
                            {
                                // Tagged columns that do not carry an int scale are formatted here
                                // by their tag and skip the driver type switch through the
                                // continue below.
                                if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.LVarChar
                                || ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.LVarBinary))
                                {
                                    // Long fields never reach the grid as content: binary shows a
                                    // binary placeholder and long text an lvarchar placeholder.
                                    string size = r.GetLongFieldKey(i);
                                    if (r.IsDBNull(i))
                                    {
                                        items[j] = null;
                                    }
                                    else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.LVarBinary)
                                    {
                                        items[j] = "<Binary data>";
                                    }
                                    else
                                    {
                                        items[j] = "<lvarchar data>";
                                    }
                                }
                                else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Bit)
                                {
                                    // The driver's text True or False maps to the CheckState names
                                    // Checked or Unchecked; anything else shows Indeterminate.
                                    string cb = r.GetString(i);
                                    if (cb == "True")
                                    {
                                        items[j] = CheckState.Checked.ToString();
                                    }
                                    else if (cb == "False")
                                    {
                                        items[j] = CheckState.Unchecked.ToString();
                                    }
                                    else
                                    {
                                        items[j] = CheckState.Indeterminate.ToString();
                                    }
                                }
                                else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Date)
                                {
                                    DateTime dt = r.GetDateTime(i);
                                    // DateTime.MinValue is shown as an empty cell.
                                    if (dt == DateTime.MinValue)
                                    {
                                        items[j] = "";
                                    }
                                    else
                                    {
                                        items[j] = dt.ToShortDateString();
                                    }
                                }
                                else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.Time)
                                {
                                    DateTime dt = r.GetDateTime(i);

                                    // Milliseconds are spliced into the culture's long time
                                    // pattern after the seconds, e.g. h:mm:ss tt becomes
                                    // h:mm:ss.fff tt.
                                    string format = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                                    format = System.Text.RegularExpressions.Regex.Replace(format, "(:ss|:s)", "$1.fff");
                                    items[j] = dt.ToString(format);

                                }
                                else if ((VeltalinSqlDbType)dataGridView1.Columns[i].Tag == VeltalinSqlDbType.TimeStamp)
                                {
                                    DateTime dt = r.GetDateTime(i);
                                    // An empty cell stands for DateTime.MinValue; any other
                                    // timestamp shows the short date, a space, then the time with
                                    // milliseconds.
                                    if (dt == DateTime.MinValue)
                                    {
                                        items[j] = "";
                                    }
                                    else
                                    {
                                        string format = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
                                        format = System.Text.RegularExpressions.Regex.Replace(format, "(:ss|:s)", "$1.fff");
                                        items[j] = dt.ToShortDateString() + " " + dt.ToString(format);
                                    }
                                }
                                else
                                {
                                    items[j] = r.GetString(i);
                                }
                                continue;
                            }

                            // handle numeric types
                            VeltalinSqlDbType type = r.GetDataType(i);

                            // Untagged columns and those holding a scale are formatted by the type
                            // the driver reports for the field.
                            switch (type)
                            {
                                case VeltalinSqlDbType.BigInt:
                                case VeltalinSqlDbType.Integer:
                                case VeltalinSqlDbType.SmallInt:
                                case VeltalinSqlDbType.TinyInt:
                                    // Integers get group separators and no decimals, e.g. 1234567
                                    // shows as 1,234,567 under en-US.
                                    items[j] = r.GetDecimal(i).ToString("N0");
                                    continue;
                                case VeltalinSqlDbType.Numeric:
                                    // N2 is the fallback when the schema is missing or its scale
                                    // cannot be read.
                                    string nFmt = "N2";
                                    try
                                    {
                                        if (schemaTable != null)
                                        {
                                            DataRow schemaRow = schemaTable.Rows[i];
                                            int scale = 0;
                                            // The fifth schema field is read as the scale, e.g. 3
                                            // gives N3, so 1.5 shows as 1.500; an unparsable value
                                            // gives scale 0.
                                            int.TryParse(schemaRow[4].ToString(), out scale);
                                            nFmt = "N" + scale;
                                            // Storing the scale as an int Tag lets CellValuePushed
                                            // reformat edits with the same number of decimals; the
                                            // Tag is written again on every row.
                                            dataGridView1.Columns[i].Tag = scale;
                                        }
                                    } catch
                                    {
                                    }
                                    items[j] = r.GetDecimal(i).ToString(nFmt);
                                    continue;
                                case VeltalinSqlDbType.Real:
                                    // Floating values get group separators and up to 29 decimals
                                    // with trailing zeros dropped, e.g. 1234.5 shows as 1,234.5.
                                    items[j] = String.Format("{0:#,0.#############################}", r.GetFloat(i));
                                    continue;
                                case VeltalinSqlDbType.Double:
                                case VeltalinSqlDbType.Money:
                                    items[j] = String.Format("{0:#,0.#############################}", r.GetDouble(i));
                                    continue;
                                case VeltalinSqlDbType.Date:
                                case VeltalinSqlDbType.Time:
                                case VeltalinSqlDbType.TimeStamp:
                                case VeltalinSqlDbType.LVarChar:
                                case VeltalinSqlDbType.Bit:
                                case VeltalinSqlDbType.Char:
                                case VeltalinSqlDbType.LVarBinary:
                                case VeltalinSqlDbType.VarChar:
                                default:
                                    // Every other type, including untagged time and timestamp
                                    // columns, is shown as the driver's string.
                                    items[j] = r.GetString(i);
                                    continue;
                            }
                        }
                        gridObjects.Add(items);
                        row++;
                        // At the second row the grid gets its first rows and sizes its columns to
                        // what is shown, so data appears before the fetch ends.
                        if (row == 2)
                        {
                            dataGridView1.RowCount = row;
                            dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                            Application.DoEvents();
                        }
                        else if (row == 100)
                        {
                            toolStripStatusLabel4.Text = row + " record(s)";
                            dataGridView1.RowCount = row;
                            Application.DoEvents();
                            statusStrip1.Refresh();
                        }
                        // Every 1000 rows the count is shown, and DoEvents lets a Stop click
                        // through.
                        if (row % 1000 == 0)
                        {
                            toolStripStatusLabel4.Text = row + " record(s)";
                            Application.DoEvents();
                            statusStrip1.Refresh();
                        }
                    }
                }
                catch (VeltalinSqlException e)
                {
                    // A fetch error is reported, but the rows read so far are kept and shown.
                    MessageBox.Show(e.Message);
                    this.Cursor = Cursors.Default;
                } finally
                {
                    // RowCount is set to the number of cached rows whether the fetch ended,
                    // stopped or failed, so the grid never asks for a row beyond gridObjects.
                    dataGridView1.RowCount = row;
                    r.Close();
                }
            }
            // Binding the cache gives the navigator positions plus add and delete support over the
            // same list the grid reads.
            this.bindingSource1.DataSource = this.gridObjects;
            bindingSource1.ResetBindings(true);
            bindingSource1.MoveFirst();
            dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            Application.DoEvents();
            toolStripStatusLabel4.Text = row + " record(s)";
            DisableControls(false);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Supplies each cell's text from its row's cached string array. A row index at or beyond
        /// gridObjects.Count, or any error while indexing, leaves e.Value unset.
        /// </summary>
        private void dataGridView1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (gridObjects.Count > e.RowIndex)
                {
                    e.Value = ((string[])gridObjects[e.RowIndex])[e.ColumnIndex];
                }
            } catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Moves the grid's current cell to the binding source's position, keeping the current
        /// column, so navigator moves show in the grid.
        /// </summary>
        private void bindingSource1_CurrentItemChanged(object sender, System.EventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                dataGridView1.CurrentCell = dataGridView1[dataGridView1.CurrentCell.ColumnIndex, bindingSource1.Position];
            }
        }

        private void bindingSource1_AddingNew(object sender, AddingNewEventArgs e)
        {
            // The new row is a blank string array, one entry per grid column, which the binding
            // source appends to the cache; the grid row is marked "added".
            string[] items = new string[dataGridView1.ColumnCount];
            e.NewObject = items;
            dataGridView1.RowCount = dataGridView1.RowCount + 1;
            DataGridViewRow dr = dataGridView1.Rows[dataGridView1.RowCount - 1];
            dr.Tag = "added";
        }

        /// <summary>
        /// Deletes the current row through DeleteRow. Only when it returns true are the cache entry
        /// and one grid row removed together, which keeps the two counts equal. An empty list gives
        /// position -1, and then nothing happens.
        /// </summary>
        private void bindingNavigatorDeleteItem2_Click(object sender, EventArgs e)
        {
            int row = bindingSource1.Position;
            DataGridViewRow dr;
            {
                if (row >= 0)
                {
                    dr = dataGridView1.Rows[row];
                    if (DeleteRow(dr))
                    {
                        gridObjects.RemoveAt(row);
                        dataGridView1.RowCount = dataGridView1.RowCount - 1;
                        bindingSource1.ResetBindings(true);
                    }
                    dataGridView1.Refresh();
                }
            }
        }

        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {

        }

        private void dataGridView1_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
        }

        /// <summary>
        /// Lets DeleteRow decide whether a row deleted in the grid goes. On success only the cache
        /// entry is removed here, because the grid drops its own row. On failure the deletion is
        /// cancelled, so grid and cache stay in step.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            int i = bindingSource1.Position;
            DataGridViewRow dr = dataGridView1.Rows[i];

            if (DeleteRow(e.Row))
            {

                gridObjects.RemoveAt(e.Row.Index);
                bindingSource1.ResetBindings(true);
            }
            else
            {
                e.Cancel = true;
            }
            dataGridView1.Refresh();
        }

        /// <summary>
        /// Writes an edited cell back into the cache as display text, chosen first by the column's
        /// Tag, then by its ValueType. A null value becomes empty text first, so the ToString calls
        /// below cannot fail on it.
        /// </summary>
        private void dataGridView1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (gridObjects.Count > e.RowIndex)
            {
                if (e.Value == null) e.Value = "";
                DataGridViewColumn column = dataGridView1.Columns[e.ColumnIndex];
                // Tags listed before default leave the cache unchanged; of these, LoadRecords sets
                // only LVarChar and LVarBinary, and only on read-only columns.
                if (column.Tag != null && column.Tag is VeltalinSqlDbType)
                {
                    VeltalinSqlDbType type = (VeltalinSqlDbType)column.Tag;
                    switch (type)
                    {
                        case VeltalinSqlDbType.BigInt:
                        case VeltalinSqlDbType.Integer:
                        case VeltalinSqlDbType.SmallInt:
                        case VeltalinSqlDbType.TinyInt:
                        case VeltalinSqlDbType.Numeric:
                        case VeltalinSqlDbType.Real:
                        case VeltalinSqlDbType.Double:
                        case VeltalinSqlDbType.Money:
                        case VeltalinSqlDbType.LVarChar:
                        case VeltalinSqlDbType.LVarBinary:
                        case VeltalinSqlDbType.Char:
                        default:
                            break;
                        // Date, Time and TimeStamp tags expect the editor to push a DateTime,
                        // stored as short date, long time, or both joined by a space.
                        case VeltalinSqlDbType.Date:
                            ((string[])gridObjects[e.RowIndex])[e.ColumnIndex] = ((DateTime)e.Value).ToShortDateString();
                            return;
                        case VeltalinSqlDbType.Time:
                            ((string[])gridObjects[e.RowIndex])[e.ColumnIndex] = ((DateTime)e.Value).ToLongTimeString();
                            return;
                        case VeltalinSqlDbType.TimeStamp:
                            ((string[])gridObjects[e.RowIndex])[e.ColumnIndex] = ((DateTime)e.Value).ToShortDateString()
                                + " " + ((DateTime)e.Value).ToLongTimeString();
                            return;
                        case VeltalinSqlDbType.Bit:
                        // Bit and VarChar values are stored as their text, so a check box stores
                        // the state name it pushes.
                        case VeltalinSqlDbType.VarChar:
                            ((string[])gridObjects[e.RowIndex])[e.ColumnIndex] = (string)e.Value.ToString();
                            return;
                    }
                }
                else if (column.Tag != null && column.Tag is int)
                {
                    // An int Tag is a numeric scale saved during the fetch, e.g. scale 2 turns
                    // 3.14159 into 3.14; text that does not parse is stored as 0.00.
                    string nFmt = "N" + column.Tag;
                    decimal decVal;
                    Decimal.TryParse(e.Value.ToString(), out decVal);
                    string decStr = decVal.ToString(nFmt);
                    ((string[])gridObjects[e.RowIndex])[e.ColumnIndex] = decStr;
                } else
                {
                    // Untagged Decimal columns are numeric catalog types without a scale tag; text
                    // that does not parse is stored as 0, and anything else is stored as typed.
                    Type colType = column.ValueType;
                    if (colType == typeof(System.Decimal))
                    {
                        decimal decVal;
                        Decimal.TryParse(e.Value.ToString(), out decVal);
                        string decStr = decVal.ToString();
                        ((string[])gridObjects[e.RowIndex])[e.ColumnIndex] = decStr;
                    } else
                    {
                        ((string[])gridObjects[e.RowIndex])[e.ColumnIndex] = e.Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Each scroll starts timer2, so column widths are refitted on its tick rather than during
        /// every scroll event.
        /// </summary>
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            timer2.Start();
        }

        /// <summary>
        /// Refits columns to the displayed cells once per tick, unless suspendAutoSize is set.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            if (suspendAutoSize == false)
            {
                // loading is set around the resize and then restored to its earlier value, so a
                // running fetch keeps it set.
                bool wasLoading = loading;
                loading = true;
                dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                loading = wasLoading;
            }
        }

        /// <summary>
        /// true disables the menu, connect button, tree, dump and apply; false enables them all
        /// again, apply included.
        /// </summary>
        private void DisableControls(bool disable)
        {
            menuStrip1.Enabled = 
                connectTS.Enabled = 
                treeView1.Enabled = !disable;

            dump.Enabled =
            apply.Enabled = !disable;
        }

        /// <summary>
        /// Choosing a Top entry reloads with it at once.
        /// </summary>
        private void topCombo_DropDownClosed(object sender, EventArgs e)
        {
            topClause = (string)topCombo.SelectedItem;
            this.load_Click(sender, e);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Typed text reloads only when it differs from the current clause, so leaving the combo
        /// unchanged does not refetch.
        /// </summary>
        private void topCombo_Validated(object sender, EventArgs e)
        {
            string newTxt = topCombo.Text;
            if (newTxt != topClause)
            {
                topClause = newTxt;
                this.load_Click(sender, e);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Works as the same start and stop toggle as load_Click, but runs LoadRecords with mode 1,
        /// which appends CTOPTION(BADREC) to the query.
        /// </summary>
        private void checkBadRecords_Click(object sender, EventArgs e)
        {
            if (loading == false) {
                loading = true;
                stopFetching = false;
                load.Text = "&Stop";
                load.Refresh();
                object rdo = sender.GetType();
                LoadRecords(1);
                load.Text = "&Load";
                loading = false;
            }
            else
            {
                stopFetching = true;
                loading = false;
            }
        }

        /// <summary>
        /// Toggles between starting and stopping a fetch. When idle, it sets loading, relabels the
        /// button Stop and runs LoadRecords synchronously. A second click that arrives through the
        /// fetch's DoEvents calls finds loading set and only asks the loop to stop.
        /// </summary>
        private void load_Click(object sender, EventArgs e)
        {

            label1.Visible = false;
            if (loading == false)
            {
                loading = true;
                stopFetching = false;
                load.Text = "&Stop";
                load.Refresh();
                object rdo = sender.GetType();
                this.LoadRecords();
                load.Text = "&Load";
                loading = false;
            }
            else
            {
                stopFetching = true;
                loading = false;
            }
        }

		private void apply_Click(object sender, System.EventArgs e)
		{
		}

	}
}
