/*
 * Exports database rows to CSV or XML files through a Writer, opened by one of three ShowDialog
 * overloads that set the mode (table or list of tables, record grid, statement grid) and the
 * object to export. On OK the chosen format is read and the list of object names is built: either
 * one name, or every table or view of the owner read from admin.systables, kept only when its tree
 * node is checked if several were selected. DumpObjects then walks that list, picks the output
 * file for each object, writes a comment line and, for XML, an enclosing element, and
 * DumpObjectRows writes the rows. It gets them from a select over the table or from the stored
 * statement run again. The format, objects, writer and objectName fields are shared state that
 * these steps set and read in that order. The checkbox handlers keep the append, one-file and
 * header options consistent with the format and naming choice.
 */
using System;
using System.IO;
using System.Data;
using Veltalin.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;

namespace veltalinSqlExplorer
{
    public partial class DumpRows : Form
    {
        /// <summary>
        /// Object names to dump, filled by the OK handler and consumed in order by DumpObjects.
        /// </summary>
        List<string> objects = new List<string>();

        /// <summary>
        /// Output file path, set by the caller before showing and updated by the browse button.
        /// </summary>
        public string FileName;
        /// <summary>
        /// Output directory, used instead of FileName when each object is named after its object.
        /// </summary>
        public string DirectoryName;

        ServerConnection sql;
        /// <summary>
        /// Statement run again for both grid modes; not set by the tree-node overload.
        /// </summary>
        string sqlStatement;
        string objectOwner;
        string objectName;
        /// <summary>
        /// Current output writer; replaced per file and closed before each replacement.
        /// </summary>
        Writer writer;
        /// <summary>
        /// Tree node whose child nodes are checked against table names when several tables were
        /// selected.
        /// </summary>
        TreeNode node;
        OBJECT objectType;
        DataGridView grid;
        FORMAT format;
        /// <summary>
        /// Chooses the comment line and whether rows come from a select over the table or from
        /// sqlStatement.
        /// </summary>
        MODE mode;
        bool multi;

        //======================================================================  
        public DumpRows()
        {
            InitializeComponent();
        }

        //======================================================================  
        public void ShowDialog(ServerConnection sql, OBJECT obj, string currentUser, TreeNode currentNode, Form1 parent, bool multi)
        {
            this.sql = sql;
            this.objectType = obj;
            this.multi = multi;
            this.oneFileCB.Enabled = false;
            this.appendCB.Enabled = false;
            this.objectTypeLabel.Text = this.objectLabel.Text = "";
            this.fileNameTB.Text = this.FileName;
            // For table lists this is the parent node's text; SetObjectsArray and DumpObjects
            // overwrite it with each real name.
            this.objectName = currentNode.Text;

            // Every object type uses table mode here, views included, so rows always come from a
            // select over the object.
            mode = MODE.TABLE;
            // Only table types and table lists set a title; other types keep the designer title.
            if (objectType == OBJECT.TABLE ||
                objectType == OBJECT.TABLE_RTG ||
                objectType == OBJECT.TABLE_LINKED)
            {
                this.Text = "Dump Rows from Table : " + currentUser + "." + this.objectName;
            }
            else if (objectType == OBJECT.TABLES)
            {
                // One-file and append options are offered only when several tables may be dumped.
                this.oneFileCB.Enabled = true;
                this.appendCB.Enabled = true;
                if (multi)
                    this.Text = "Dump Rows from selected \"" + currentUser + "\" tables";
                else
                    this.Text = "Dump Rows from all \"" + currentUser + "\" tables";
            }
            this.objectOwner = currentUser;
            this.node = currentNode;

            // Modal: the whole dump runs inside the OK click while this call blocks.
            this.ShowDialog();
        }

        //======================================================================  
        public void ShowDialog(ServerConnection sql, DataGridView grid, string table, string owner, string statement)
        {
            this.sql = sql;
            this.sqlStatement = statement;
            this.oneFileCB.Enabled = false;
            // Append is allowed because the grid dump goes to a single file.
            this.appendCB.Enabled = true;
            this.objectTypeLabel.Text = this.objectLabel.Text = "";
            this.objectType = OBJECT.TABLE;
            // Placeholder name used when no table is given; objectOwner is then left unset.
            this.objectName = "Record_Grid";

            mode = MODE.RECORDGRID;

            this.fileNameTB.Text = this.FileName;
            this.grid = grid;
            this.Text = "Dump Rows from Grid ";
            if (table != null)
            {
                this.objectName = table;
                this.objectOwner = owner;
                this.Text = "Dump Rows from Record Grid for Table : " + this.objectOwner + "." + this.objectName;
            }
            this.ShowDialog();
        }

        //======================================================================  
        public void ShowDialog(ServerConnection sql, DataGridView grid, string statement)
        {
            this.sql = sql;
            this.sqlStatement = statement;
            this.oneFileCB.Enabled = false;
            this.appendCB.Enabled = true;
            // Naming files after the object is disabled here, as the only name is the placeholder.
            this.useObjectNameCB.Enabled = false;
            this.objectTypeLabel.Text = this.objectLabel.Text = "";
            this.objectType = OBJECT.TABLE;
            this.objectName = "Statement_Grid";

            mode = MODE.STATEMENTGRID;

            this.fileNameTB.Text = this.FileName;
            this.grid = grid;
            this.Text = "Dump Rows from Statement Grid ";

            this.ShowDialog();
        }

        //======================================================================  
        private void browseBTN_Click(object sender, EventArgs e)
        {
            // The same button picks a directory or a file, following the naming checkbox.
            if (useObjectNameCB.Checked)
            {
                // First use starts the folder picker in the current directory.
                if (DirectoryName == null)
                {
                    folderBrowserDialog1.SelectedPath = Directory.GetCurrentDirectory();
                }
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Stored both in DirectoryName and the textbox; the tooltip shows the full
                    // path.
                    this.DirectoryName = this.fileNameTB.Text = folderBrowserDialog1.SelectedPath;
                    this.toolTip1.SetToolTip(fileNameTB, fileNameTB.Text);
                }
            }
            else
            {
            // The filter follows the format field, which holds whatever OK or the format combo
            // last set.
            if (format == FORMAT.CSV)
                this.saveFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            else if (format == FORMAT.XML)
                this.saveFileDialog1.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";

            this.saveFileDialog1.FilterIndex = 1;
            // RestoreDirectory puts the process current directory back after the dialog closes.
            this.saveFileDialog1.RestoreDirectory = true;

            // Only an empty string sets the initial directory; a null FileName leaves the dialog
            // default.
            if (this.FileName == "")
            {
                this.saveFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
            }
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.FileName = this.fileNameTB.Text = saveFileDialog1.FileName;
                this.toolTip1.SetToolTip(fileNameTB, fileNameTB.Text);
            }
        }
        }

        //======================================================================  
        private void OKBTN_Click(object sender, EventArgs e)
        {
            // An empty textbox stops here; whitespace-only text passes.
            if (fileNameTB.Text.Length == 0)
            {
                MessageBox.Show("Please input a filename or a directory", "Error");
                return;
            }
            // Any text not starting with "Comma", including typed text, means XML.
            if (formatCB.Text.StartsWith("Comma"))
                this.format = FORMAT.CSV;
            else
                this.format = FORMAT.XML;

            //Mouse Cursor Wait 
            Cursor.Current = Cursors.WaitCursor;
            // Cleared so names from an earlier click are not dumped again.
            this.objects.Clear();
            string q;
            // Single quotes are doubled to stay inside the SQL literal, e.g. O'Neil becomes
            // 'O''Neil'; a null owner becomes empty.
            string owner = (objectOwner ?? "").Replace("'", "''");
            switch (this.objectType)
            {
                case OBJECT.TABLE:
                case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
                    this.objects.Add(objectName);
                    DumpObjects();
                    break;
                case OBJECT.TABLES:
                    // Tables have tbltype 'T'; ordering by id fixes the dump order and the
                    // numbering of one-file-per-object output.
                    q = "select tbl from admin.systables where owner = '" + owner + "' and tbltype = 'T' order by id";
                    SetObjectsArray(q);
                    DumpObjects();
                    break;
                case OBJECT.VIEW:
                    this.objects.Add(objectName);
                    DumpObjects();
                    break;
                case OBJECT.VIEWS:
                    // Views are listed with tbltype 'V' or 'C'.
                    q = "select tbl from admin.systables where owner = '" + owner + "' and (tbltype = 'V' or tbltype = 'C') order by id";
                    SetObjectsArray(q);
                    DumpObjects();
                    break;
            }
            // Cursor reset and dialog closed after the dump, whether or not errors were shown.
            Cursor.Current = Cursors.Default;
            this.Close();
        }

        //======================================================================  
        void SetObjectsArray(string query)
        {
            VeltalinSqlCommand command = sql.CreateCommand(query);
            VeltalinSqlDataReader reader = null;

            try
            {
                reader = command.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                // On failure the list stays empty, so DumpObjects then loops over no names.
                ShowError(ex);
                return;
            }
            if (reader != null)
            {
                while (reader.Read())
                {
                    // Overwrites objectName with each name read; DumpObjects sets it again per
                    // object.
                    this.objectName = reader.GetString(0);
                    // With a selection, a name is kept only when a child node with exactly the
                    // same text is checked; two checked nodes with the same text add it twice.
                    if (multi)
                    {
                        // Check for Checked
                        foreach (TreeNode nd in this.node.Nodes)
                            if (nd.Text == objectName && nd.Checked)
                                objects.Add(objectName);
                    }
                    else
                        this.objects.Add(objectName);
                }
                reader.Close();
            }
        }

        //======================================================================  
        void DumpObjects()
        {
            // Only the single shared file branch uses this, to open its writer once.
            bool firstObject = true;
            // Numeric suffix for one-file-per-object output, starting at 0.
            int index = 0;
            foreach (string obj in objects)
            {
                // The label reads "Table" for views too.
                this.objectTypeLabel.Text = "Table";
                this.objectLabel.Text = obj;
                this.objectName = obj;

                // Lets the progress labels repaint, since the dump runs on the UI thread.
                Application.DoEvents();

               
                // Construct Comment Line Identifying Data.
                string commentLine = "";
                if (mode == MODE.TABLE)
                    commentLine = "# Rows dumped from table \"" + objectOwner + "\".\"" + objectName + "\"";
                else if (mode == MODE.STATEMENTGRID)
                    commentLine = "# Rows dumped from statement grid";
                else if (mode == MODE.RECORDGRID)
                    commentLine = "# Rows dumped from record grid for table \"" + objectOwner + "\".\"" + objectName + "\"";

                // The textbox holds a directory or a file path, depending on the naming checkbox.
                string filename = fileNameTB.Text;
                // This branch wins over the one-file branch when both boxes are checked, as the
                // naming handler does for table lists.
                if (useObjectNameCB.Checked)
                {
                    // Each Object gets its own file.
                    string dirName = filename;
                    if (format == FORMAT.CSV)
                    {
                        // Example: table orders with CSV in directory out gives out/orders.csv.
                        filename = obj + ".csv";
                    }
                    else if (format == FORMAT.XML)
                    {
                        filename = obj + ".xml";
                    }
                    if (writer != null)
                        writer.Close();
                    // The previous file is closed before the writer is replaced.
                    writer = new Writer(Path.Combine(dirName, filename), format, appendCB.Checked);
                }
                else if (oneFileCB.Checked)
                {
                    // Each Object gets its own file.
                    string directory = Path.GetDirectoryName(filename);
                    string basename = Path.GetFileNameWithoutExtension(filename);
                    // Example: dump.csv with three tables gives dump_0.csv, dump_1.csv and
                    // dump_2.csv; a bare file name has an empty directory, so Path.Combine keeps
                    // it relative to the current directory.
                    basename = basename + "_" + index.ToString() + Path.GetExtension(filename);
                    if (writer != null)
                        writer.Close();
                    writer = new Writer(Path.Combine(directory, basename), format, appendCB.Checked);
                    index++;
                }
                else if (firstObject)
                {
                    // All Objects go to a single file.
                    if (writer != null)
                        writer.Close();
                    // The shared file is opened once; later objects keep writing to the same
                    // writer.
                    writer = new Writer(filename, format, appendCB.Checked);
                    firstObject = false;
                }

                // When the writer reports it is not valid, nothing is written for this object.
                if (writer != null && writer.isValid)
                {                    
                    writer.WriteComment(commentLine);

                    // Each object's rows sit inside an element named after the object.
                    if (format == FORMAT.XML)
                    {
                        // Open main data tag
                        writer.WriteStart(obj);
                    }

                    DumpObjectRows();

                    // Separates objects that follow each other in a shared file.
                    writer.WriteLine("\r\n");

                    if (format == FORMAT.XML)
                    {
                        writer.WriteEnd();
                    }
            
                    // Per-object files are closed here; the shared file stays open for the next
                    // object.
                    if (useObjectNameCB.Checked || oneFileCB.Checked)
                        writer.Close();
                }
            }

            // Closes the shared file after the last object.
            if (writer != null && writer.isValid)
                writer.Close();

            // Called once, after all objects, for XML output only.
            if (format == FORMAT.XML)
            {
                WriteSchema();
            }
        }

        //======================================================================  
        void WriteSchema()
        {
        }

        //======================================================================  
        void DumpObjectRows()
        {
            // Both grid modes run the stored statement again, so rows come from the database and
            // not from grid cells.
            if (mode == MODE.TABLE)
                DumpObjectRowsFromTable(null);
            else
                DumpObjectRowsFromTable(sqlStatement);
        }
        
        //======================================================================  
        void DumpObjectRowsFromTable(string statement)
        {
            string line = null;
            // This local shadows the connection field, which is why the command is created from
            // this.sql.
            string sql = "";
            if (statement == null)
            {
                // Identifiers are double-quoted with inner double quotes doubled, e.g. owner a"b
                // becomes "a""b".
                sql = "select * from \"" + (objectOwner ?? "").Replace("\"", "\"\"") + "\".\"" + (objectName ?? "").Replace("\"", "\"\"") + "\"";
            }
            else
            {
                // Remove Semicolon if ends with it
                if (statement.EndsWith(";"))
                    statement = statement.Substring(0, statement.Length - 1);
                sql = statement;
            }
            VeltalinSqlCommand command = this.sql.CreateCommand(sql);
            VeltalinSqlDataReader reader = null;
            List<string> colNames = new List<string>();

            try
            {
                reader = command.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
                return;
            }

            if (reader != null)
            {
                try
                {
                    int fieldsCount = reader.FieldCount;
                    // The header is written when the first row is read, so an empty result writes
                    // no header.
                    bool firstLine = true;
                    int index = 1;
                    while (reader.Read())
                    {
                        line = "";

                        // Any separator text is used as is, including an empty one.
                        string separator = fieldsSeparatorTB.Text;
                        if (colHeadersCB.Checked)
                        {
                            if (firstLine)
                            {
                                for (int i = 0; i < fieldsCount; i++)
                                {
                                    if (format == FORMAT.CSV)
                                    {
                                        // CSV header example: # "id",  "name" with the separator
                                        // followed by two spaces.
                                        if (i > 0)
                                            writer.Write(separator + "  ");
                                        else
                                            writer.Write("# ");
                                        writer.Write("\"" + reader.GetName(i).ToString() + "\"");
                                    }
                                    else if (format == FORMAT.XML)
                                    {
                                        // XML column names are gathered only here, so XML output
                                        // relies on the header box, which the format combo forces
                                        // on for XML.
                                        colNames.Add(reader.GetName(i).ToString());
                                    }
                                }
                                if (format == FORMAT.CSV)
                                {
                                    writer.WriteLine("");
                                    writer.WriteLine("");
                                }
                                firstLine = false;
                            }
                        }

                        if (format == FORMAT.XML)
                        {
                            // Add row tag
                            writer.WriteStart("ROW_" + index++.ToString());
                        }

                        string fieldsQuote = this.fieldsQuoteTB.Text;
                        bool quoteNumerics = this.quoteNumerics.Checked;
                        for (int i = 0; i < fieldsCount; i++)
                        {
                            try
                            {
                                if (format == FORMAT.CSV)
                                {
                                    // The separator is added before the value, so a null or
                                    // failing column keeps its slot: columns 1, null, x give
                                    // 1,,"x".
                                    if (i > 0)
                                        line += separator;
                                    string val;
                                    // Nulls are written empty and unquoted, even in text columns.
                                    if (reader.IsDBNull(i))
                                        val = "";
                                    else
                                    {
                                        VeltalinSqlDbType type = reader.GetDataType(i);
                                        val = reader.GetString(i);
                                        // Bit values then fall to the switch default, so they are
                                        // quoted only when numeric quoting is on.
                                        if (type == VeltalinSqlDbType.Bit)
                                        {
                                            // Server returns TRUE/FALSE but we need a 1/0
                                            if (val.ToLower() == "true")
                                                val = "1";
                                            else if (val.ToLower() == "false")
                                                val = "0";
                                        }
                                        else if (fieldsQuote.Length > 0 && val != null && val.Contains(fieldsQuote))
                                        {
                                            // Example with quote ": say "hi" becomes say \"hi\"
                                            // before being wrapped.
                                            val = val.Replace(fieldsQuote, "\\" + fieldsQuote);
                                        }
                                        switch (type)
                                        {
                                            case VeltalinSqlDbType.Char:
                                            case VeltalinSqlDbType.NChar:
                                            case VeltalinSqlDbType.NLVC:
                                            case VeltalinSqlDbType.NVarChar:
                                            case VeltalinSqlDbType.LVarChar:
                                            case VeltalinSqlDbType.VarChar:
                                            case VeltalinSqlDbType.TimeStamp:
                                                val = fieldsQuote + val + fieldsQuote;
                                                break;
                                            // Date and Time share the default case: quoted only
                                            // when numeric quoting is on, while TimeStamp is
                                            // always quoted.
                                            case VeltalinSqlDbType.Date:
                                            case VeltalinSqlDbType.Time:
                                            default:
                                                if (quoteNumerics)
                                                {
                                                    val = fieldsQuote + val + fieldsQuote;
                                                }
                                                break;
                                        }
                                    }
                                    line += val;
                                }
                                else if (format == FORMAT.XML)
                                {
                                    string val2;
                                    // The XML path does not test for null; a null Bit becomes "0".
                                    VeltalinSqlDbType type = reader.GetDataType(i);
                                    val2 = reader.GetString(i);
                                    if (type == VeltalinSqlDbType.Bit)
                                    {
                                        // Server returns TRUE/FALSE but we need a 1/0
                                        if (val2 == null || val2.ToLower() == "false")
                                            val2 = "0";
                                        else if (val2.ToLower() == "true")
                                            val2 = "1";
                                    }
                                    else if (val2 != null && val2.Contains("\""))
                                    {
                                        // If there's a quote already then we need to double it up
                                        val2 = val2.Replace("\"", "\"\"");
                                    }
                                    writer.WriteValue(colNames[i], val2);
                                }
                            }
                            catch (Exception)
                            {
                                // Skip the one column if this exception
                            }
                        }
                        if (format == FORMAT.CSV)
                        {
                            // One output line per row, written after all columns are built.
                            writer.WriteLine(line);
                        }
                        else if (format == FORMAT.XML)
                        {
                            writer.WriteEnd(); // Close row tag
                        }
                    }
                }
                catch (VeltalinSqlException ex)
                {
                    // Rows written before the error stay in the output; the reader is then closed.
                    ShowError(ex);
                }
                reader.Close();
            }

        }

        //======================================================================  
        void DumpObjectRowsFromGrid()
        {
            // Builds output from grid cells; headers use a fixed ",  " separator and no "# "
            // prefix.
            string line = "";
            List<string> colNames = new List<string>();
            if (colHeadersCB.Checked)
            {
                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    DataGridViewColumn col = grid.Columns[i];
                    if (format == FORMAT.CSV)
                    {
                        // Record grid column 0 is skipped, and commas come before columns 2 and
                        // up, so column 1 starts the line.
                        if (mode == MODE.RECORDGRID)
                        {
                            // In Record Grid we have rownum + Actions + Field Names
                            if (i == 0) continue;
                            if (i > 1)
                                writer.Write(",  ");
                        }
                        else
                        {
                            if (i > 0)
                                writer.Write(",  ");

                            // A column tagged LVB has its own name written, then the two columns
                            // after it are skipped: LVB at 3 makes 6 the next column.
                            if (col.Tag != null && (string)col.Tag == "LVB")
                                i += 2;
                        }
                        writer.Write("\"" + col.Name + "\"");
                    }
                    else if (format == FORMAT.XML)
                    {
                        colNames.Add(col.Name);
                    }
                }
                if (format == FORMAT.CSV)
                    writer.WriteLine("");
            }
            // Dump the actual records.
            int index = 1;
            String str;
            String[] arr;
            foreach (DataGridViewRow row in grid.Rows)
            {
                line = "";
                if (format == FORMAT.XML)
                {
                    // Open row entry here
                    writer.WriteStart("ROW_" + index++.ToString());
                }

                // Data columns follow the same skipping rules as the header so they line up.
                for (int idx = 0; idx < grid.Columns.Count; idx++)
                {
                    DataGridViewCell value = row.Cells[idx];
                    if (format == FORMAT.CSV)
                    {
                        if (mode == MODE.RECORDGRID)
                        {
                            // In Record Grid we have rownum + Actions + Field Names
                            if (idx == 0) continue;
                            if (idx > 1)
                                line += ", ";
                        }
                        else
                        {
                            if (idx > 0)
                                line += ", ";

                            if (grid.Columns[idx].Tag != null && (string)grid.Columns[idx].Tag == "LVB")
                                idx += 2;
                        }

                        // Null, DBNull and the text "(null)" leave the field empty and unquoted.
                        if (value.Value != null && value.Value != DBNull.Value && value.Value.ToString() != "(null)")
                        {
                            // The displayed text is used, with quotes doubled: a"b becomes "a""b".
                            string quoted = value.FormattedValue.ToString();
                            if (quoted.Contains("\""))
                            {
                                quoted = quoted.Replace("\"", "\"\"");
                            }
                            quoted = "\"" + quoted + "\"";
                            line += quoted;
                        }
                    }
                    else if (format == FORMAT.XML)
                    {
                        if (mode == MODE.RECORDGRID && idx == 0)
                            continue;
                        // colNames holds every grid column, so it is indexed by grid column
                        // position.
                        str = (string)colNames[idx];
                        // Only the first line of a multi-line header becomes the element name:
                        // "Name\nint" gives Name.
                        arr = str.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                        if (arr.Length > 0)
                        {
                            // DBNull and "(null)" are written as empty elements.
                            if (value.Value == DBNull.Value || value.Value.ToString() == "(null)")
                                writer.WriteValue(arr[0], "");
                            else
                                writer.WriteValue(arr[0], value.Value.ToString());
                        }
                        // In XML the LVB skip is checked after the value is written, in both grid
                        // modes.
                        if (grid.Columns[idx].Tag != null && grid.Columns[idx].Tag.ToString() == "LVB")
                            idx += 2;
                    }
                }
                if (format == FORMAT.CSV)
                {
                    writer.WriteLine(line);
                }

                if (format == FORMAT.XML)
                {
                    // Close row here
                    writer.WriteEnd();
                }
            }
        }

        //======================================================================  
        void ShowError(VeltalinSqlException ex)
        {
            // OK continues the dump; Cancel closes the dialog.
            DialogResult result = MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage,
                "Error", MessageBoxButtons.OKCancel);
            if (result == DialogResult.Cancel)
            {
                this.Close();
            }
        }

        //======================================================================  
        //======================================================================  
        private void formatCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (formatCB.Text.StartsWith("Comma"))
            {
                this.format = FORMAT.CSV;
                this.colHeadersCB.Enabled = true;
            }
            else
            {
                this.format = FORMAT.XML;
                // XML element names come from the column headers, so the header box is forced on
                // and locked.
                this.colHeadersCB.Checked = true;
                this.colHeadersCB.Enabled = false;
            }
        }

        //======================================================================  
        private void useObjectNameCB_CheckedChanged(object sender, EventArgs e)
        {
            // The textbox switches between the remembered directory and the remembered file.
            if (useObjectNameCB.Checked)
            {
                fileLabel.Text = "Output Directory :";
                folderBrowserDialog1.SelectedPath = DirectoryName;
                fileNameTB.Text = DirectoryName;
            }
            else
            {
                fileLabel.Text = "Output File :";
                saveFileDialog1.FileName = FileName;
                fileNameTB.Text = FileName;
            }
            // Chained assignment runs right to left: oneFileCB is disabled and unchecked first,
            // which may raise its handler and enable append, then append is disabled and
            // unchecked, so all four end false.
            this.appendCB.Checked = this.appendCB.Enabled = this.oneFileCB.Checked = this.oneFileCB.Enabled = false;
            if (objectType == OBJECT.TABLES)
            {
                // For table lists, naming by object checks and locks one-file; otherwise one-file
                // is free and append is enabled.
                this.oneFileCB.Enabled = !useObjectNameCB.Checked;
                this.oneFileCB.Checked = useObjectNameCB.Checked;
                this.appendCB.Enabled = !this.oneFileCB.Checked;
            }
            if (mode != MODE.TABLE)
            {
                // Grid modes always allow append.
                this.appendCB.Enabled = true;
            }
        }

        //======================================================================  
        private void oneFileCB_CheckedChanged(object sender, EventArgs e)
        {
            // Append is disabled while one file per object is checked; its checked state is left
            // unchanged and still passed to each Writer.
            this.appendCB.Enabled = !oneFileCB.Checked;
        }
    }
}
