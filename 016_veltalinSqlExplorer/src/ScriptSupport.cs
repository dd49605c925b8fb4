/*
 * Runs SQL scripts typed into a rich-text editor against the form's connection and prints the
 * results as plain text. ParseScript rebuilds the editor text and stores one statements-table row
 * per line, holding its text, Start offset, Length, Type and breakpoint flag, and colors lines by
 * type. RunCont feeds those rows to RunStep, while RunContRO and RunStepRO walk raw lines and
 * classify them by regex at run time. Set, column, spool, echo and command lines are handled
 * locally; everything else goes to ExecStmt, which executes it and passes the reader to
 * DisplayData. Switches, the spool writer, column formats and if-clause flags live in fields that
 * persist between steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Text.RegularExpressions;               //use regular expressions
using System.Globalization;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    public partial class ScriptSupport
    {
        /// <summary>
        /// Owning form. This class reads and changes its run-control fields (activeLine, pause,
        /// stop, stopLine, running), its connection and its controls, so every method here relies
        /// on it being fully built.
        /// </summary>
        private Form1 form;
        private RichTextBox resultTB;                       // Ref to Main Form1's RichText results window.
        private RichTextBox scriptTB;                       // Ref to main Form1's RichText commands entry window.
        /// <summary>
        /// Display settings per result column, one row per lower-cased name with Format and Heading
        /// strings. Column lines fill it while a script runs, DisplayData reads it, and each
        /// ParseScript that is not read-only empties it.
        /// </summary>
        private DataTable columnTable;
        /// <summary>
        /// The open spool writer, or null when nothing is spooled. ExecStmt, DisplayData and
        /// ShowScriptError append to it, and CloseSpool is the one place that closes it and sets it
        /// back to null.
        /// </summary>
        internal StreamWriter outFile;
        /// <summary>
        /// Script switches set by 'set autocommit|echo|time|report on|off' lines. Any value other
        /// than on turns a switch off, and Stop sets all four back to false. scEcho and scTime only
        /// count while the matching form check box is indeterminate, and scReport keeps statement
        /// text out of the spool.
        /// </summary>
        internal bool scAutoCommit;
        internal bool scEcho;
        internal bool scTime;
        internal bool scReport;
        /// <summary>
        /// Set when preparing, executing or reading a statement fails. It is cleared at the start
        /// of each run and before each prepare, and the run loops test it when the form asks to
        /// stop on errors.
        /// </summary>
        internal bool scriptError;
        /// <summary>
        /// When scriptRun is true and scriptMode is not SCREEN, statement echoes, results and
        /// messages are kept out of the result box; spooled output is written either way.
        /// </summary>
        internal bool scriptRun;
        internal bool runningInIfClause;
        /// <summary>
        /// If-clause state shared by RunStep and RunStepRO across calls. inIfClause lasts from an
        /// if exist or if not exist line to its closing end line, ifClauseIsIfExist tells the two
        /// forms apart, and ifClauseHasRows holds whether the last executed statement (normally the
        /// condition) returned at least one row.
        /// </summary>
        internal bool inIfClause;
        internal bool ifClauseIsIfExist;
        internal bool ifClauseHasRows;
        /// <summary>
        /// ifClauseDone marks that a block was entered, insideBegin that execution is inside a
        /// begin block, and skipBegin that the block after the condition must be passed over up to
        /// its end line.
        /// </summary>
        internal bool ifClauseDone;
        internal bool insideBegin;
        internal bool skipBegin;
        /// <summary>
        /// Lets a breakpoint halt only once per arrival: the first visit sets it and stops, and the
        /// next visit to the same line clears it and runs the line.
        /// </summary>
        public bool inBreakpoint;
        /// <summary>
        /// Command timeout copied into every command that ExecStmt creates.
        /// </summary>
        internal int QueryTimeOut;
        internal RUN_MODE scriptMode;

        /// <summary> Regular expression functions.
        /// </summary>
        private Regex comment_regex = new Regex(@"^--.*");
        /// <summary>
        /// All patterns are anchored prefix tests applied to trimmed, lower-cased text with no word
        /// boundary, so any line that merely begins with the keyword matches; 'endpoint' matches
        /// end_regex and 'settle' matches set_regex.
        /// </summary>
        private Regex set_regex = new Regex(@"^[ \t]*set.*");
        /// <summary>
        /// Tested before set_regex in ParseScript and excluded in RunStepRO, so a line starting
        /// with set that also contains schema anywhere is sent to the server as a statement instead
        /// of being read as a client switch.
        /// </summary>
        private Regex setSchema_regex = new Regex(@"^[ \t]*set.*schema.*");
        private Regex column_regex = new Regex(@"^[ \t]*column.*");
        /// <summary>
        /// Lines starting with '!' are only echoed, never executed.
        /// </summary>
        private Regex command_regex = new Regex(@"^!.*");                        /* Command */
        private Regex echo_regex = new Regex(@"^[ \t]*echo.*");
        private Regex spool_regex = new Regex(@"^[ \t]*spool.*");
        private Regex createProc_regex = new Regex(@"^[ \t]*create procedure.*");
        private Regex createTrigger_regex = new Regex(@"^[ \t]*create trigger.*");
        private Regex createUDF_regex = new Regex(@"^[ \t]*create function.*");
        /// <summary>
        /// Accepts 'if exist' or 'if_exist'. The negative form needs an underscore before exist, as
        /// in 'if not_exist' or 'if_not_exist'.
        /// </summary>
        private Regex ifexist_regex = new Regex(@"^[ \t]*if[ _]exist.*");
        private Regex ifnotexist_regex = new Regex(@"^[ \t]*if[ _]not_exist.*");
        private Regex begin_regex = new Regex(@"^[ \t]*begin.*");
        private Regex else_regex = new Regex(@"^[ \t]*else.*");
        private Regex end_regex = new Regex(@"^[ \t]*end.*");

        /// <summary>
        /// Keeps the form and its two editors and creates the empty column-format table. Every
        /// column defaults to the empty string, which DisplayData compares against to decide
        /// whether a heading or format was given.
        /// </summary>
        public ScriptSupport(Form1 form, RichTextBox resultTB, RichTextBox scriptTB)
        {
            this.form = form;
            this.resultTB = resultTB;
            this.scriptTB = scriptTB;
            columnTable = new DataTable();
            DataColumn dc = new DataColumn("Name", typeof(string));
            dc.DefaultValue = "";
            columnTable.Columns.Add(dc);
            dc = new DataColumn("Format", typeof(string));
            dc.DefaultValue = "";
            columnTable.Columns.Add(dc);
            dc = new DataColumn("Heading", typeof(string));
            dc.DefaultValue = "";
            columnTable.Columns.Add(dc);
        } // End of ScriptSupport()


        /// <summary>
        /// Runs one line outside a script. The trimmed, lower-cased copy only decides the line's
        /// kind, and create procedure/trigger/function, comment, set, column, spool, command and
        /// echo lines return without doing anything.
        /// </summary>
        internal void RunSingleLine(string statement)
        {
            string lcstatement;
            bool skipline = false;

            // Whitespace-only input returns at once, so ExecStmt is never called with an empty
            // statement from here.
            lcstatement = statement.Trim().ToLower();
            if (lcstatement.Length == 0)
            {
                return;
            }
            if (skipline)
            {
                if (lcstatement == "end" || lcstatement == "end;")
                {
                    skipline = false;
                }
                return;
            }
            // A create procedure, trigger or function needs its whole body, which one line cannot
            // hold, so such a line is not executed.
            if ((createProc_regex.Match(lcstatement).Success) || 
                (createTrigger_regex.Match(lcstatement).Success) ||
                (createUDF_regex.Match(lcstatement).Success))
            {
                skipline = true;
                return;
            }

            /* Is the row a supported comment statement */
            if (comment_regex.Match(lcstatement).Success)
            {
                return;
            }

            if (set_regex.Match(lcstatement).Success)
            {
                return;
            }

            if (column_regex.Match(lcstatement).Success)
            {
                return;
            }

            if (spool_regex.Match(lcstatement.ToLower()).Success)
            {
                return;
            }

            if (command_regex.Match(lcstatement.ToLower()).Success)
            {
                return;
            }

            if (echo_regex.Match(lcstatement.ToLower()).Success)
            {
                return;
            }
            // The original-case text is sent, with newlines and tabs flattened to spaces so it
            // reads as a single line.
            statement = statement.Replace("\n", " ");
            statement = statement.Replace("\t", " ");
            ExecStmt(statement);
        }

        /// <summary> This method is used to parse the script and highlight the Script RTB.
        /// </summary>
        internal void ParseScript(DataTable ScriptStatements, string statements, bool readOnly)
        {
            // Rebuilds the editor and the statements table from the script text. Pass one splits
            // the text into lines, writes one row per line with its offset in the rebuilt text,
            // and restores breakpoints by position. Pass two sets each row's Type and colors the
            // matching range. With readOnly the text is shown as is, no rows are built, and the
            // column formats are left untouched.
            string lcstatement;
            string token;
            string[] stmt_lines;
            int start = 0;
            int length;
            StringBuilder buffer;
            form.parsing = true;
            // Read-only mode only loads the text and records the editor's line count; the
            // statements table keeps its old rows and breakpoints.
            if (readOnly)
            {
                form.Cursor = Cursors.WaitCursor;
                scriptTB.Text = statements;
                form.scriptLineCount = scriptTB.Lines.Length;
                form.Cursor = Cursors.Default;
                form.parsing = false;
                return;
            }
            // Trailing newlines are dropped so no empty rows trail the script. Splitting only on
            // '\n' leaves any '\r' at the end of each line.
            statements = statements.TrimEnd(new char[] { '\n' });
            stmt_lines = statements.Split(new char[] { '\n' });              // split the lines out individually
            // The rebuilt text goes into this buffer, and its length before each append becomes
            // that row's Start.
            buffer = new StringBuilder(statements.Length + 1024);      // allow for 1K of extra padding

            start = 0;
            int line_no = 1;
            // save any breakpoints already set so they can be restored.
            bool[] _breakpoints;
            // Breakpoints are kept by row position, not by text, so after an edit that adds or
            // removes lines above, a breakpoint stays on the same line number. A row counts when
            // its BreakP cell holds any bool value; empty cells do not.
            _breakpoints = new bool[ScriptStatements.Rows.Count];      // use the count before the table is cleared
            for (int i= 0; i < ScriptStatements.Rows.Count; i++)
            {
                DataRow dtrow = ScriptStatements.Rows[i];
                if (dtrow["BreakP"] != null)
                {
                    if (dtrow["BreakP"] is bool)
                    {
                        _breakpoints[i] = true;
                    }
                }
            }
            // Rows and column formats are emptied before the rebuild, so formats from an earlier
            // run do not carry into the next one.
            ScriptStatements.Rows.Clear();
            columnTable.Rows.Clear();                // clear any column formatting

            foreach (string stmt in stmt_lines)          // go through each line.
            {
                bool continue_long_lines = false;
                string temp = stmt;
                do
                {
                    // A line over 30,000,000 characters is cut into 3000-character rows. Those
                    // chunks get no newline, so they join back into a single line in the editor.
                    if (temp.Length > 30000000)        // if temp is too big then break it down.
                    {
                        token = temp.Substring(0, 3000);
                        temp = temp.Substring(3000);
                        continue_long_lines = true;
                    }
                    else
                    {
                        // Lines that do not end in '\r' get their '\n' back, so each row's Length
                        // includes its line break. For 'select 1;' followed by 'go', row one gets
                        // Start 0 and Length 10, and row two gets Start 10 and Length 3.
                        if (!temp.EndsWith("\r"))
                        {
                            temp = temp + "\n";
                        }
                        token = temp;
                        continue_long_lines = false;
                    }


                    // Start is measured in the rebuilt buffer, which becomes the editor text, so
                    // Select(Start, Length) later lands exactly on the row.
                    start = buffer.Length;
                    DataRow dr;
                    if (line_no > ScriptStatements.Rows.Count)
                    {
                        dr = ScriptStatements.NewRow();
                    }
                    else
                    {
                        dr = ScriptStatements.Rows[line_no - 1];
                    }
                    dr["Statement"] = token;
                    dr["Start"] = start;
                    dr["Length"] = length = token.Length;
                    // Every row starts as Null; pass two assigns its real type.
                    dr["Type"] = "Null";
                    // Saved breakpoints beyond the old row count do not exist, so lines added at
                    // the end start without one.
                    if ((line_no - 1) < _breakpoints.Length){ 
                        if (_breakpoints[line_no - 1]) {
                            dr["BreakP"] = true;
                        }
                    }
                    if (line_no > ScriptStatements.Rows.Count)
                    {
                        ScriptStatements.Rows.Add(dr);
                    }
                    buffer.Append(token);
                    line_no++;
                } while (continue_long_lines);
            }
            scriptTB.Text = "";
            // Large scripts show a wait cursor while the editor takes the text; the cursor is
            // reset at the end of the method.
            if (statements.Length > 20000)
            {
                form.Cursor = Cursors.WaitCursor;
            }
            scriptTB.Text = buffer.ToString();            // put the new formatted statements in the RichTextBox.
            // Blue is the default color; pass two only recolors the kinds that have their own
            // color.
            scriptTB.ForeColor = System.Drawing.Color.Blue;

            // inCreate covers a create procedure/trigger/function line and every following
            // non-blank line up to one that is exactly end or end;, all typed Create so RunStep
            // can gather the body. inIfClause_1 covers the lines after an if exist line up to one
            // that is exactly ) or );.
            bool inCreate = false;
            bool inIfClause_1 = false;

            foreach (DataRow dr in ScriptStatements.Rows)
            {
                lcstatement = ((string)dr["Statement"]).Trim().ToLower();
                start = (int)dr["Start"];
                length = (int)dr["Length"];
                if (lcstatement.Length == 0)            // blank lines will skipped
                {
                    dr["Type"] = "Null";
                }
                else if (inCreate)
                {
                    dr["Type"] = "Create";
                    // Coloring only happens when the form's colorize option is on; types are set
                    // either way.
                    if (form.colorize)
                    {
                        scriptTB.Select(start, length);
                        scriptTB.SelectionColor = Color.SlateBlue;
                    }
                    if ((lcstatement.ToLower() == "end") || (lcstatement.ToLower() == "end;"))
                    {
                        inCreate = false;
                    }
                }
                else if ((createProc_regex.Match(lcstatement.ToLower()).Success) || 
                         (createTrigger_regex.Match(lcstatement.ToLower()).Success) ||
                         (createUDF_regex.Match(lcstatement.ToLower()).Success))
                {
                    dr["Type"] = "Create";
                    inCreate = true;
                    if (form.colorize)
                    {
                        scriptTB.Select(start, length);
                        scriptTB.SelectionColor = Color.SlateBlue;
                    }
                }
                else
                {
                    // The test below is a separate if, so a line inside a condition still runs
                    // through the chain after getting IfClause, and its final Type comes from the
                    // chain; for an ordinary query line that is Statement. RunStep's IfClause case
                    // reads these rows itself when it gathers the condition.
                    if (inIfClause_1)
                    {
                        dr["Type"] = "IfClause";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Blue;
                        }
                        if (lcstatement.ToLower() == ")" || lcstatement.ToLower() == ");")
                        {
                            inIfClause_1 = false;
                            if (form.colorize)
                            {
                                scriptTB.Select(start, length);
                                scriptTB.SelectionColor = Color.Red;
                            }
                        }

                    }
                    if (ifexist_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "IfClause";
                        inIfClause_1 = true;
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Red;
                        }
                    }
                    else if (ifnotexist_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "IfClause";
                        inIfClause_1 = true;
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Red;
                        }
                    }
                    else if (comment_regex.Match(lcstatement).Success)
                    {
                        dr["Type"] = "Comment";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Black;
                        }
                    }
                    else if (setSchema_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Statement";
                    }
                    else if (set_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Set";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Salmon;
                        }
                    }
                    else if (column_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Column";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Tomato;
                        }
                    }
                    else if (spool_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Spool";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.SaddleBrown;
                        }
                    }
                    else if (command_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Command";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Purple;
                        }
                    }
                    else if (echo_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Echo";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Green;
                        }
                    }
                    else if (begin_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Begin";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Red;
                        }
                    }
                    else if (end_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "End";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Red;
                        }
                    }
                    else if (else_regex.Match(lcstatement.ToLower()).Success)
                    {
                        dr["Type"] = "Else";
                        if (form.colorize)
                        {
                            scriptTB.Select(start, length);
                            scriptTB.SelectionColor = Color.Red;
                        }
                    }
                    else
                    {
                        // Anything unmatched is SQL to execute; RunStep joins it with following
                        // rows until one ends in ';'.
                        dr["Type"] = "Statement";
                    }
                }
            }
            // Clearing parsing marks the rebuild as finished; the caret is then placed at
            // character 1 of the text.
            form.parsing = false;
            scriptTB.Select(1, 0);
            form.Cursor = System.Windows.Forms.Cursors.Default;
        } // End of ParseScript()


        /// <summary> This method will retrieve, format and display the returned data.
        /// </summary>
        internal bool DisplayData(VeltalinSqlDataReader rdr)
        {
            // Reads the open reader into a string table, then writes a text report: a heading
            // line, one line per row with every column followed by '| ', and a record count.
            // Column widths come from the widest value or from a column format, and numeric
            // columns are right-aligned on the decimal point. Returns true only when at least one
            // row was read; ExecStmt passes that on to the if-clause logic.
            StringBuilder Buffer = new StringBuilder(4096);
            StringBuilder temp = new StringBuilder(4096);
            int FieldCount = rdr.FieldCount;
            int[] ColSize = new int[FieldCount];             // total width of the field
            int[] DecPlaces = new int[FieldCount];
            int[] DecWidth = new int[FieldCount];
            int[] data_places = new int[FieldCount];         // # of digits to the right of the decimal
            int[] whole_places = new int[FieldCount];        // # of digits to the left of the decimal
            int[] format = new int[FieldCount];              // format options
            string[] mask = new string[FieldCount];          // holds the formatting string
            string[] hdings = new string[FieldCount];        // holds the correct heading to display differs from table
            VeltalinSqlDbType[] coltypes = new VeltalinSqlDbType[FieldCount];       // holds the column types for the select
            DataTable dt = new DataTable();
            DataColumn dc;
            DataRow dr;
            long recCount = 0;
            int len;
            string s = "";
            int i;
            bool first = true;
            // -1 means no limit and is used when the max-rows box text is not a whole number. A
            // parsed 0 or any other negative value makes the loop keep no rows.
            int rows_to_display = -1;
            if (!Int32.TryParse(form.scriptsMaxRowsCB.Text, out rows_to_display))
            {
                rows_to_display = -1;
            }

            try
            {
                // Read is called before the limit test, so once the limit is used up one more row
                // is fetched and dropped. With a limit of 2, rows 1 and 2 are kept and row 3 is
                // read and discarded.
                while (( rdr.Read() ) && (rows_to_display > 0 || rows_to_display == -1))
                {
                    if (rows_to_display > 0)
                    {
                        rows_to_display--;
                    }
                    // Names and types are taken on the first row only, so an empty result produces
                    // no headings at all. Each table column is a string column named by its index,
                    // which is why later code can cast every cell to string.
                    if (first) // do on the first pass only
                    {
                        // Establish the returned select column lengths
                        for (i = 0; i < FieldCount; i++)
                        {
                            s = rdr.GetName(i);
                            if (s == null)
                            {
                                s = "";
                            }
                            hdings[i] = s;
                            dc = new DataColumn(i.ToString());
                            dt.Columns.Add(dc);
                            len = s.Length;
                            ColSize[i] = len;
                            coltypes[i] = rdr.GetDataType(i);
                        }
                        first = false;
                    }
                    dr = dt.NewRow();
                    for (i = 0; i < FieldCount; i++)
                    {
                        // A failure reading one value is shown to the user and the row carries on
                        // with the next column.
                        try
                        {
                            s = rdr.GetString(i);
                        }
                        catch (VeltalinSqlException ex)
                        {
                            form.ShowException(ex);
                        }
                        // Null values are stored as the text (null) and do not widen the column.
                        if (s != null)
                        {
                            // Trailing NUL characters and spaces are removed before measuring, so
                            // the width tracks the visible text.
                            s = s.TrimEnd(new char[] { '\0' });      // Strip Unicode null characters if needed.
                            dr[i] = s.TrimEnd();
                            len = s.TrimEnd().Length;
                            if (len > ColSize[i])
                            {
                                ColSize[i] = len;
                            }
                            VeltalinSqlDbType datatype = coltypes[i];
                            switch (datatype)
                            {
                                // For numeric types, whole_places keeps the most characters seen
                                // before the '.' (the whole text when there is none) and
                                // data_places the most after it. Values 12.5 and 3.125 give
                                // whole_places 2 and data_places 3, and ColSize becomes 2 + 3 - 1
                                // = 4, replacing the plain text width.
                                case VeltalinSqlDbType.Numeric:
                                case VeltalinSqlDbType.SmallInt:
                                case VeltalinSqlDbType.Integer:
                                case VeltalinSqlDbType.Real:
                                case VeltalinSqlDbType.Float:
                                case VeltalinSqlDbType.Money:
                                case VeltalinSqlDbType.TinyInt:
                                case VeltalinSqlDbType.BigInt:
                                case VeltalinSqlDbType.Double:
                                    int loc = s.IndexOf(".");
                                    if (loc > -1 && data_places[i] < (s.Length - loc - 1))
                                    {
                                        data_places[i] = (s.Length - loc - 1);
                                    }
                                    if (loc > -1 && whole_places[i] < loc)
                                    {
                                        whole_places[i] = loc;
                                    }
                                    else if (loc == -1 && whole_places[i] < len)
                                    {
                                        whole_places[i] = len;
                                    }
                                    ColSize[i] = whole_places[i] + data_places[i] - 1;  // -1 = adjust for start of decimal place.
                                    break;
                                // Types that are not numeric keep the plain text width measured
                                // above.
                                case VeltalinSqlDbType.Date:
                                case VeltalinSqlDbType.Time:
                                case VeltalinSqlDbType.TimeStamp:
                                case VeltalinSqlDbType.Binary:
                                case VeltalinSqlDbType.Bit:
                                case VeltalinSqlDbType.LVarChar:
                                case VeltalinSqlDbType.LVarBinary:
                                    continue;
                            }
                        }
                        else
                        {
                            // The text (null) is later printed as is, without number alignment.
                            dr[i] = "(null)";
                        }
                    }
                    recCount++;
                    dt.Rows.Add(dr);
                }
            }
            catch (VeltalinSqlException ex)
            {
                // On a read error the value read last is echoed, the error is also written to any
                // open spool, and false is returned, so the caller treats the result as having no
                // rows.
                if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
                {
                    if (s != null)
                    {
                        resultTB.AppendText(s);
                    }
                    resultTB.AppendText("\n");
                }
                ShowScriptError(ex, s);
                scriptError = true;
                form.toolStripStatusLabel0.Text = "Error";
                return false;
            }

            // An empty result prints nothing, not even headings or a count.
            if (dt.Rows.Count == 0)
            {
                return false;
            }

            dr = dt.Rows[0];
            i = 0;
            // Second pass: for each column, apply any heading or format set by column lines, then
            // size and write its heading.
            foreach (string temp1 in hdings)
            {
                // The name is placed inside quotes in a filter expression. A name containing a
                // single quote makes the filter invalid; that exception is ignored and the column
                // keeps its defaults. DataTable filters compare strings case-insensitively by
                // default, so lower-cased names stored by column lines still match upper-case
                // reader names.
                string column_expr = "Name = '" + temp1 + "'";
                string heading = temp1;
                DataRow[] rows = null;

                if (columnTable.Rows.Count > 0)
                {
                    try
                    {
                        rows = columnTable.Select(column_expr);
                    }
                    catch (Exception ex)
                    {
                    }
                    if (rows != null && rows.Length > 0)
                    {
                        // Double quotes are stripped from headings and masks, so column lines can
                        // quote their values; an empty Heading keeps the reader's name.
                        if ((string)rows[0]["Heading"] != "")
                        {
                            heading = (string)rows[0]["Heading"];
                            heading = heading.Replace("\"", "");
                        }
                        else
                        {
                            heading = temp1;
                        }
                        // A non-empty Format resets the width and rebuilds it from the mask, so
                        // the mask, not the data, sets the column width.
                        if ((string)rows[0]["Format"] != "")
                        {
                            ColSize[i] = 0;
                            string mask_str = (string)rows[0]["Format"];
                            mask_str = mask_str.Replace("\"", "");
                            VeltalinSqlDbType type = coltypes[i];
                            switch (type)
                            {
                                case VeltalinSqlDbType.Date:
                                    format[i] = (int)mode.DATE;
                                    mask[i] = mask_str;
                                    // Date, time and timestamp widths are the length of a fixed
                                    // sample value formatted with the mask; mask yyyy-MM-dd gives
                                    // width 10.
                                    ColSize[i] = FormatDate("01/01/1970", mask_str).Length;
                                    break;
                                case VeltalinSqlDbType.Time:
                                    format[i] = (int)mode.TIME;
                                    mask[i] = mask_str;
                                    ColSize[i] = FormatTime("01:01:01", mask_str).Length;
                                    break;
                                case VeltalinSqlDbType.TimeStamp:
                                    format[i] = (int)mode.TIMESTAMP;
                                    mask[i] = mask_str;
                                    ColSize[i] = FormatTimestamp("01/01/1970 01:01:01", mask_str).Length;
                                    break;
                                case VeltalinSqlDbType.Numeric:
                                case VeltalinSqlDbType.SmallInt:
                                case VeltalinSqlDbType.Integer:
                                case VeltalinSqlDbType.Real:
                                case VeltalinSqlDbType.Float:
                                case VeltalinSqlDbType.Money:
                                case VeltalinSqlDbType.TinyInt:
                                case VeltalinSqlDbType.BigInt:
                                case VeltalinSqlDbType.Double:
                                    // A mask starting with A or a shows a number as text with the
                                    // width written after the letter, so A12 gives width 12. If
                                    // the rest is not a whole number, the exception is ignored and
                                    // the width stays 0.
                                    if (mask_str.StartsWith("A") || mask_str.StartsWith("a"))
                                    {
                                        format[i] = (int)mode.STRING;
                                        mask_str = mask_str.Substring(1, mask_str.Length - 1);
                                        try
                                        {
                                            int len_1 = Convert.ToInt32(mask_str);
                                            ColSize[i] = len_1;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }
                                    else
                                    {
                                        // For numeric masks, each '9', '.', ',' and '$' adds one
                                        // character of width. ',' turns on comma grouping, '0'
                                        // turns on zero padding without adding width, 'B' blanks
                                        // zero values and '$' adds a dollar sign. Mask $9,999.99
                                        // gives width 9, two decimal places and flags NUMERIC |
                                        // COMMAS | DOLLAR_SIGN.
                                        format[i] = (int)mode.NUMERIC;
                                        for (int j = 0; j < mask_str.Length; j++)
                                        {
                                            char c = mask_str[j];
                                            switch (c)
                                            {
                                                case '.':
                                                case '9':
                                                    ColSize[i]++;
                                                    continue;
                                                case ',':
                                                    ColSize[i]++;
                                                    format[i] |= (int)mode.COMMAS;
                                                    continue;
                                                case '0':
                                                    format[i] |= (int)mode.ZERO_PADDING;
                                                    continue;
                                                case 'B':
                                                    format[i] |= (int)mode.BLANK_IF_ZERO;
                                                    continue;
                                                case '$':
                                                    ColSize[i]++;
                                                    format[i] |= (int)mode.DOLLAR_SIGN;
                                                    continue;
                                            }
                                        }
                                        // MI and PR are only recognized when they appear after the
                                        // first character. They choose how negative values are
                                        // marked and are then removed from the stored mask.
                                        if (mask_str.IndexOf("MI") > 0)
                                        {
                                            format[i] |= (int)(mode.MI);
                                        }
                                        if (mask_str.IndexOf("PR") > 0)
                                        {
                                            format[i] |= (int)(mode.PR);
                                        }
                                        mask_str = mask_str.Replace("MI", "");
                                        mask_str = mask_str.Replace("PR", "");
                                        mask_str = mask_str.Replace("mi", "");
                                        mask_str = mask_str.Replace("pr", "");
                                        mask[i] = mask_str;
                                        // Decimal places are the characters after the '.' once MI
                                        // and PR are gone, so 999.99MI gives 2.
                                        int loc = mask_str.IndexOf(".");
                                        if (loc > -1)
                                        {
                                            DecPlaces[i] = (mask_str.Length - loc - 1);
                                        }
                                    }
                                    break;
                                case VeltalinSqlDbType.Char:
                                case VeltalinSqlDbType.LVarChar:
                                case VeltalinSqlDbType.VarChar:
                                case VeltalinSqlDbType.NChar:
                                case VeltalinSqlDbType.NVarChar:
                                case VeltalinSqlDbType.NLVC:
                                case (VeltalinSqlDbType)Veltalin.SqlClient.FcSqlType.Guid:
                                case VeltalinSqlDbType.NClob:
                                    {
                                        // Text columns only use an A<n> width. Any other mask
                                        // leaves the width at 0, so the column is as wide as its
                                        // heading or 2 characters; values are not cut.
                                        format[i] = (int)mode.STRING;
                                        if (mask_str.StartsWith("A") || mask_str.StartsWith("a"))
                                        {
                                            mask_str = mask_str.Substring(1, mask_str.Length - 1);
                                            try
                                            {
                                                int len_1 = Convert.ToInt32(mask_str);
                                                ColSize[i] = len_1;
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
                if (heading == null)
                {
                    heading = "";                                      // Possible issue where heading could be null.
                }
                // Each column is printed DecWidth wide: the heading length when it exceeds ColSize
                // + 1, otherwise ColSize + 2. With ColSize 4, heading AMOUNT gives 6 and heading
                // ID also gives 6.
                if (heading.Length > (ColSize[i] + 1))
                {
                    DecWidth[i] = heading.Length;                         // Use whichever one is higher.
                }
                else
                {
                    DecWidth[i] = ColSize[i] + 2;
                }
                // Headings of text, date and time columns are left-aligned. Other headings are
                // right-aligned to sit over right-aligned numbers, unless a format turned the
                // column into text.
                switch (coltypes[i])
                {
                    case VeltalinSqlDbType.Char:
                    case VeltalinSqlDbType.LVarChar:
                    case VeltalinSqlDbType.VarChar:
                    case VeltalinSqlDbType.NChar:
                    case VeltalinSqlDbType.NVarChar:
                    case VeltalinSqlDbType.NLVC:
                    case (VeltalinSqlDbType)Veltalin.SqlClient.FcSqlType.Guid:
                    case VeltalinSqlDbType.NClob:
                        Buffer.Append(heading.PadRight(DecWidth[i]));
                        break;
                    case VeltalinSqlDbType.Date:
                    case VeltalinSqlDbType.Time:
                    case VeltalinSqlDbType.TimeStamp:
                        Buffer.Append(heading.PadRight(DecWidth[i]));       // left justify because the lengths vary
                        break;
                    default:
                        if (format[i] == (int)mode.STRING)
                        {
                            Buffer.Append(heading.PadRight(DecWidth[i]));
                        }
                        else
                        {
                            Buffer.Append(heading.PadLeft(DecWidth[i]));
                        }
                        break;
                }
                // Every column, the last one included, is followed by '| '.
                Buffer.Append("| ");
                i++;
            }
            // A blank line separates the headings from the data.
            Buffer.Append("\r\n\r\n");
            string signPrefix = " ";
            string signSuffix = " ";
            foreach (DataRow Datarow in dt.Rows)
            {
                i = 0;
                foreach (string temp1 in Datarow.ItemArray)
                {
                    // Cells are strings because every table column was created with the default
                    // string type.
                    s = temp1;
                    string decimals = "";
                    signPrefix = " ";
                    signSuffix = " ";
                    // A non-zero format means a column line gave a mask; zero falls through to the
                    // default layout below.
                    if (format[i] > 0)
                    {
                        temp.Length = 0;
                        // With a numeric mask, the text is split at the first '.' into the whole
                        // part s and the decimals. Decimals are cut, not rounded, to the mask's
                        // places, so 3.14159 with two places gives .14.
                        if ((format[i] & (int)mode.NUMERIC) > 0)
                        {
                            int loc = temp1.IndexOf(".");
                            if (loc > 0)
                            {
                                s = temp1.Substring(0, loc);
                                decimals = temp1.Substring(loc);
                            }
                            else
                            {
                                s = temp1;
                                decimals = "";
                            }
                            if (DecPlaces[i] > 0)
                            {
                                if (loc > 0)
                                {
                                    // Padding with zeros to 100 characters guarantees enough
                                    // digits for the cut. A value with fewer decimals is filled
                                    // with zeros, so 2.5 with two places gives .50.
                                    string temp3 = temp1.PadRight(100, '0');
                                    decimals = temp3.Substring(loc, DecPlaces[i] + 1);
                                }
                                else
                                {
                                    // A value without a '.' gets a '.' and one zero fewer than
                                    // needed here; the PadRight when the cell is assembled
                                    // supplies the rest, so 7 with two places ends as 7.00.
                                    decimals = "." + "".PadRight(DecPlaces[i] - 1, '0');
                                }
                            }
                            else
                            {
                                decimals = "";
                            }
                            Double number = 0;
                            try  //convert to double - if exceeds buffer length then blank out number 
                            {
                                // The number is only used to find the sign and zero. A negative
                                // value has its leading '-' removed from s and is marked by a '-'
                                // prefix by default, by '<' and '>' with PR, or by a trailing '-'
                                // with MI, which wins when both are set. Text that does not
                                // convert leaves the number at 0 with no sign.
                                number = Convert.ToDouble(temp1);
                                if (number < 0)
                                {
                                    signPrefix = "-";
                                    if ((format[i] & (int)(mode.PR)) > 0)
                                    {
                                        signPrefix = "<";
                                        signSuffix = ">";
                                    }
                                    if ((format[i] & (int)(mode.MI)) > 0)
                                    {
                                        signPrefix = " ";
                                        signSuffix = "-";
                                    }
                                    s = s.Remove(0, 1);
                                }
                            }
                            catch (Exception ex)
                            {
                            }
                            int dollarWidth = 0;
                            string dollarStr = "";
                            if ((format[i] & (int)(mode.DOLLAR_SIGN)) > 0)
                            {
                                dollarWidth = 1;
                                dollarStr = "$";
                            }
                            // A zero value with B becomes blanks ColSize + 2 wide; text that
                            // failed to convert also counts as zero here.
                            if (((format[i] & (int)(mode.BLANK_IF_ZERO))) > 0 && number == 0)
                            {
                                temp.Append("".PadLeft(ColSize[i] + 2));
                            }
                            else if (s.Length + decimals.Length + dollarWidth > ColSize[i])        // Not big enough - show ####
                            {
                                temp.Append(" " + "".PadLeft(ColSize[i], '#') + " ");
                            }
                            else
                            {
                                // Comma grouping walks the whole-part digits and the left side of
                                // the mask together from the right. A '9' copies one digit, a ','
                                // inserts a comma without using a digit, and any other mask
                                // character uses up a position without copying. Digits left over
                                // when the mask runs out are copied unchanged in front.
                                if ((format[i] & (int)mode.COMMAS) > 0)                   // Use Comma masking
                                {
                                    StringBuilder sb1 = new StringBuilder(128);
                                    string left = "";
                                    string right = "";
                                    int periodPos = mask[i].IndexOf('.');
                                    if (periodPos > 0)
                                    {
                                        left = mask[i].Substring(0, periodPos);
                                        right = mask[i].Substring(periodPos + 1);
                                    }
                                    else
                                    {
                                        left = mask[i];
                                    }
                                    // With zero padding, zeros are added in front first so that
                                    // grouping also spaces the zeros. The target length is the
                                    // width minus the decimal digits and the '.'.
                                    if ((format[i] & (int)mode.ZERO_PADDING) > 0)
                                    {
                                        s = s.PadLeft(ColSize[i] - right.Length - 1, '0');
                                    }
                                    // For 1234 under $9,999, the walk copies 4, 3 and 2, inserts a
                                    // comma, then copies 1 and stops at '$', giving 1,234.
                                    int sindex = s.Length - 1;
                                    int masi1 = left.Length - 1;
                                    while (sindex >= 0 && masi1 >= 0)
                                    {
                                        char c = left[masi1];
                                        if (c == '9')
                                        {
                                            sb1.Insert(0, s[sindex]);
                                        }
                                        else if (c == ',')
                                        {
                                            sb1.Insert(0, ',');
                                            sindex++;
                                        }
                                        sindex--;
                                        masi1--;
                                    }
                                    while (sindex >= 0)
                                    {
                                        sb1.Insert(0, s[sindex]);
                                        sindex--;
                                    }
                                    s = sb1.ToString();
                                }
                                // The cell is built from right to left: the sign suffix, then the
                                // decimals padded to the mask's places, then blanks, sign prefix,
                                // dollar sign, zeros and the whole part in front.
                                temp.Insert(0, signSuffix);
                                int decimalpoint = 0;
                                if (DecPlaces[i] > 0)
                                {
                                    temp.Insert(0, decimals.PadRight(DecPlaces[i] + 1, '0'));
                                    decimalpoint = 1;
                                }
                                string blanks;
                                // Blanks fill the rest of the mask width. Continuing the example,
                                // 1234.5 under $9,999.99 (width 9) assembles as ' $1,234.50 ' with
                                // no blanks left over.
                                if (ColSize[i] - (s.Length + DecPlaces[i] + decimalpoint) > 0)
                                {
                                    blanks = "".PadLeft(ColSize[i] - (s.Length + DecPlaces[i] + decimalpoint + dollarWidth), ' ');
                                }
                                else
                                {
                                    blanks = "";
                                }
                                string insert_zeros = "";
                                // Zero padding without commas fills the same room with zeros after
                                // the sign and dollar sign instead of blanks. Because '0' adds no
                                // width, 42 under mask 0999 (width 3) prints ' 042 '.
                                if ((format[i] & (int)mode.ZERO_PADDING) > 0 && ((format[i] & (int)mode.COMMAS) == 0))
                                {
                                    insert_zeros = "".PadLeft(ColSize[i] - (s.Length + DecPlaces[i] + decimalpoint + dollarWidth), '0');
                                    blanks = "";
                                }
                                temp.Insert(0, blanks + signPrefix + dollarStr + insert_zeros + s);
                            }
                            // Finally the cell is right-aligned within the column's printed width.
                            if (temp.Length < DecWidth[i])
                            {
                                temp.Insert(0, " ".PadLeft(DecWidth[i] - temp.Length));
                            }
                            Buffer.Append(temp);
                        }
                        else if ((format[i] & (int)mode.DATE) > 0)
                        {
                            // Date, time and timestamp masks are applied to each value, and the
                            // result is appended without padding to the column width.
                            try
                            {
                                s = FormatDate(temp1, mask[i]);
                            }
                            catch (Exception ex)
                            {
                                s = "Error";
                            }
                            Buffer.Append(s);
                        }
                        else if ((format[i] & (int)mode.TIME) > 0)
                        {
                            try
                            {
                                s = FormatTime(temp1, mask[i]);
                            }
                            catch (Exception ex)
                            {
                                s = "Error";
                            }
                            Buffer.Append(s);
                        }
                        else if ((format[i] & (int)mode.TIMESTAMP) > 0)
                        {
                            try
                            {
                                s = FormatTimestamp(temp1, mask[i]);
                            }
                            catch (Exception ex)
                            {
                                s = "Error";
                            }
                            Buffer.Append(s);
                        }
                        else
                        {
                            // Text format from an A<n> mask pads values to the column width but
                            // does not cut longer ones.
                            Buffer.Append(temp1.PadRight(DecWidth[i]));
                        }
                    }
                    else
                    {
                        // Default layout without a mask: text types are left-aligned and
                        // everything else is right-aligned.
                        switch (coltypes[i])
                        {
                            case VeltalinSqlDbType.Char:
                            case VeltalinSqlDbType.LVarChar:
                            case VeltalinSqlDbType.VarChar:
                            case VeltalinSqlDbType.NChar:
                            case VeltalinSqlDbType.NVarChar:
                            case VeltalinSqlDbType.NLVC:
                            case (VeltalinSqlDbType)Veltalin.SqlClient.FcSqlType.Guid:
                            case VeltalinSqlDbType.NClob:
                                Buffer.Append(temp1.PadRight(DecWidth[i]));
                                break;
                            default:
                                if (temp1 == "(null)")
                                {
                                    s = temp1;
                                }
                                else
                                {
                                    // Numbers are lined up on the decimal point. Decimals are
                                    // filled with zeros to the column's data_places, and the
                                    // result is padded to whole_places + data_places + 1. With
                                    // 12.5 and 3.125 in one column they print as '12.500' and '
                                    // 3.125'.
                                    string[] presplit = temp1.Split(new char[] { '.' });
                                    s = "";
                                    if (presplit.Length == 1)
                                    {
                                        s = presplit[0];
                                        // An integer value in a column that has decimals elsewhere
                                        // gets a '.' and zeros, so 7 prints as 7.000 next to
                                        // 3.125.
                                        if (data_places[i] > 0)
                                        {
                                            s = s + ".";
                                            s = s + "".PadRight(data_places[i], '0');
                                        }
                                    }
                                    else if (presplit.Length > 1)
                                    {
                                        String dpart = presplit[1].PadRight(data_places[i], '0');
                                        s = presplit[0];
                                        s = s + ".";
                                        s = s + dpart;
                                    }
                                    s = s.PadLeft(whole_places[i] + data_places[i] + 1, ' ');
                                }
                                if (s.Length < DecWidth[i])
                                {
                                    s = s.PadLeft(DecWidth[i], ' ');
                                }
                                Buffer.Append(s);
                                break;
                        }
                    }
                    Buffer.Append("| ");
                    i++;
                }
                Buffer.Append("\r\n");
            }
            // The count covers only the rows kept, so it matches the max-rows limit whenever that
            // limit cut the result.
            Buffer.Append("\r\n" + recCount + " record(s) selected" + "\r\n\r\n");
            // The whole report goes to the spool when one is open, even when screen output is
            // suppressed.
            if (outFile != null)
            {
                outFile.Write(Buffer.ToString());
            }
            if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
            {
                resultTB.AppendText(Buffer.ToString());
            }
            return true;
        }  // End of DisplayData()

        /// <summary>
        /// Dates and times share the timestamp formatter, so their masks are ordinary .NET date and
        /// time format strings.
        /// </summary>
        internal string FormatDate(string Date, string Format)
        {
            return FormatTimestamp(Date, Format);
        }

        internal string FormatTime(string Time, string Format)
        {
            return FormatTimestamp(Time, Format);
        }

        /// <summary>
        /// Parses with the invariant culture and formats with the mask. The text (null) passes
        /// through unchanged, and a value that cannot be parsed or a mask that cannot be used
        /// returns the input as is. FormatTimestamp with 01/01/1970 and yyyy-MM-dd gives
        /// 1970-01-01; masks are case-sensitive, so MM is the month and mm the minute.
        /// </summary>
        internal string FormatTimestamp(string Timestamp, string Format)
        {
            if (Timestamp == "(null)")
            {
                return Timestamp;
            }
            try
            {
                DateTime dt = DateTime.Parse(Timestamp, CultureInfo.InvariantCulture);
                return dt.ToString(Format, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
            }
            return Timestamp;
        }

        /// <summary>
        /// Runs the raw script lines from form.activeLine until the end, a breakpoint, a pause, a
        /// stop or an error. Each pass calls RunStepRO, which may consume several lines and returns
        /// the last one used, then lets the UI process events so the pause and stop buttons can
        /// take effect.
        /// </summary>
        internal void RunContRO(string statements)
        {
            string[] lines;
            // Set when a breakpoint ended the loop, so Stop keeps the run in its paused state.
            bool breakpoint = false;        // Tells when the break point was reached.

            // The error flag starts clear for each run, so a failure left by an earlier run does
            // not end this one at once.
            scriptError = false;
            form.Cursor = Cursors.AppStarting;
            // The lines here are the raw text split on '\n', and the progress bar counts them one
            // per step.
            lines = statements.Split(new char[1] {'\n'});
            form.scriptProgressBar.Maximum = lines.Length;
            form.scriptProgressBar.Step = 1;
            form.pause = false;
            // A negative start line is treated as the first line.
            if (form.activeLine < 0)
            {
                form.activeLine = 0;
            }
            // Setting a progress bar value above its Maximum throws, so the value is only set when
            // it is in range.
            if (form.activeLine <= form.scriptProgressBar.Maximum)
            {
                form.scriptProgressBar.Value = form.activeLine;
            }
            while (form.activeLine < lines.Length)
            {
                // Breakpoints come from form.rowBreakPoint, indexed by line. Lines beyond its end
                // never break, and the whole check is skipped when breakpoints are disabled.
                if ((form.activeLine < form.rowBreakPoint.Length) && !(form.breakPointsDisabled))
                {
                    if (form.rowBreakPoint[form.activeLine])
                    {
                        // It's a break point! Fire it up and pause (or stop!).
                        if (!inBreakpoint)
                        {
                            // On the first arrival the line is not run: the form shows the
                            // breakpoint and the loop ends with activeLine still on this line.
                            // When the loop next reaches it, inBreakpoint is true, so it is
                            // cleared and the line runs.
                            inBreakpoint = true;
                            form.bp_Active();
                            breakpoint = true;
                            break;
                        }
                        else
                        {
                            inBreakpoint = false;
                        }
                    }
                }
                // activeLine becomes the last line RunStepRO consumed, and the increment at the
                // bottom moves past it.
                form.activeLine = RunStepRO(lines, form.activeLine, false);
                // Processing events here is what lets clicks on pause or stop reach form.pause and
                // form.stop during a long run.
                Application.DoEvents();
                form.pauseB.Focus();
                if (form.pause)
                {
                    break;
                }
                // An error ends the run only when the form asks to stop on errors; otherwise the
                // next statement runs.
                if ((form.stopOnErrors) && scriptError)
                {
                    Stop();
                    break;
                }
                // A stop request rewinds to the first line, so the next run starts over.
                if (form.stop)
                {
                    form.activeLine = 0;
                    break;
                }
                form.activeLine++;
            }
            // Reaching the end stops fully. Any other exit keeps the breakpoint state when one
            // fired and puts the caret on the line where the run halted.
            if (form.activeLine == lines.Length)
            {
                Stop();
                form.running = false;
            }
            else
            {
                Stop(breakpoint);
                int scroll_pos = scriptTB.GetFirstCharIndexFromLine(form.activeLine);
                scriptTB.Focus();
                scriptTB.Select(scroll_pos, 0);
                scriptTB.Refresh();
                scriptTB.ScrollToCaret();
            }
            form.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs one logical step over raw lines starting at index and returns the index of the last
        /// line it used. It classifies the line by regex at run time, updates the if-clause state
        /// and handles client-side commands. Multi-line SQL is joined until a ';', conditions until
        /// a closing ), and create bodies until an end line.
        /// </summary>
        internal int RunStepRO(string[] lines, int index, bool sstep)
        {
            // The progress bar follows the line being run, within its Maximum.
            if (index <= form.scriptProgressBar.Maximum)
            {
                form.scriptProgressBar.Value = index;
            }
            // Only trimmed: case is kept for the server, and each test lower-cases its own copy.
            string lcstatement = lines[index].Trim();
            if (lcstatement.Length == 0)
            {
                return index;
            }
            if (inIfClause)
            { 
                if (!insideBegin && !skipBegin && !begin_regex.Match(lcstatement.ToLower()).Success && !(comment_regex.Match(lcstatement).Success))
                {
                    resultTB.AppendText("Error - Expected \"BEGIN\" clause\n");
                    Stop();
                    form.stop = true;
                    return 0;
                }
                else if (!insideBegin && skipBegin && !end_regex.Match(lcstatement.ToLower()).Success)
                {
                    // When the condition chose to skip the block, every line up to the next end
                    // line is passed over without running.
                    return index;
                }
                else if (begin_regex.Match(lcstatement.ToLower()).Success)
                {
                    // The block runs when if exist found rows or when if not exist found none;
                    // otherwise skipBegin makes the following lines be skipped.
                    if (ifClauseHasRows && ifClauseIsIfExist)
                    {
                        insideBegin = true;
                        ifClauseDone = true;
                        return index;
                    }
                    else if (!ifClauseHasRows && !ifClauseIsIfExist)
                    {
                        insideBegin = true;
                        ifClauseDone = true;
                        return index;
                    }
                    else
                    {
                        skipBegin = true;
                        return index;
                    }
                }
                else if (end_regex.Match(lcstatement.ToLower()).Success)
                {
                    // An end line closes the clause. After a block that ran, ifClauseDone stays
                    // set for the lines that follow.
                    inIfClause = false;
                    insideBegin = false;
                    return index;
                }
            }
            else
            {
                // Outside a clause, an else line itself is ignored.
                if (else_regex.Match(lcstatement.ToLower()).Success)
                {
                    return index;
                }
                // After a block that ran, a begin line sets insideBegin and then goes on down the
                // dispatch below. From then on an end line is ignored, and any other line clears
                // ifClauseDone and is handled normally.
                if (ifClauseDone)
                {
                    if (insideBegin)
                    {
                        if (end_regex.Match(lcstatement.ToLower()).Success)
                        {
                            return index;
                        }
                        else
                        {
                            ifClauseDone = false;
                        }
                    }
                    if (begin_regex.Match(lcstatement.ToLower()).Success)
                    {
                        insideBegin = true;
                    }
                }
            }

            // Echo lines and '!' command lines are only printed, and only when echo is on.
            if (echo_regex.Match(lcstatement.ToLower()).Success || command_regex.Match(lcstatement.ToLower()).Success)
            {
                // The echo check box is three-state: checked always echoes, unchecked never does,
                // and indeterminate follows the script's set echo switch.
                if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                {
                    resultTB.AppendText((lcstatement.Trim() + "\n"));
                }
            }
            else if (spool_regex.Match(lcstatement.ToLower()).Success)
            {
                if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                {
                    resultTB.AppendText((lcstatement.Trim() + "\n"));
                }
                // Spool forms: 'spool file on' or 'spool file' opens file and closes any open
                // spool, 'spool off' closes, and 'spool out' does nothing. Tokens are compared
                // case-sensitively, so OFF is taken as a file name. A new StreamWriter overwrites
                // an existing file, and a failure to open it is shown in a message box.
                string noSemi = lcstatement.Replace(";", "");
                string[] tokens = noSemi.Split();
                try
                {
                    if (tokens.Length > 2 && tokens[2] == "on")
                    {
                        CloseSpool();
                        outFile = new StreamWriter(tokens[1]);
                    }
                    else if (tokens.Length > 1)
                    {
                        if (tokens[1] == "off")
                        {
                            CloseSpool();
                        }
                        else if (tokens[1] == "out")
                        {
                        }
                        else
                        {
                            CloseSpool();
                            outFile = new StreamWriter(tokens[1]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowException(ex);
                }
            }
            else if (set_regex.Match(lcstatement.ToLower()).Success && (!setSchema_regex.Match(lcstatement.ToLower()).Success))
            {
                if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                {
                    resultTB.AppendText((lcstatement.Trim() + "\n"));
                }
                // Words are split on runs of whitespace after removing ';' and lower-casing. At
                // least three words are needed, so a bare 'set echo' changes nothing.
                Regex regex1 = new Regex(@"\s+");
                string noSemi = lcstatement.Replace(";", "");
                string[] options = regex1.Split(noSemi.ToLower());
                if (options.Length > 2)
                {
                    if (options[1] == "autocommit")
                    {
                        if (options[2] == "on")
                        {
                            scAutoCommit = true;
                        }
                        else
                        {
                            scAutoCommit = false;
                        }
                    }
                    else if (options[1] == "echo")
                    {
                        if (options[2] == "on")
                        {
                            scEcho = true;
                        }
                        else
                        {
                            scEcho = false;
                        }
                    }
                    else if (options[1] == "time")
                    {
                        if (options[2] == "on")
                        {
                            scTime = true;
                        }
                        else
                        {
                            scTime = false;
                        }
                    }
                    else if (options[1] == "report")
                    {
                        if (options[2] == "on")
                        {
                            scReport = true;
                        }
                        else
                        {
                            scReport = false;
                        }
                    }
                    else if (options.Length >= 5 && options[1] == "transaction")
                    {
                        // Recognized isolation levels are read uncommitted, read committed,
                        // repeatable read and serializable. A read form with the wrong word count
                        // or last word, or a repeatable form with the wrong word count, prints the
                        // level Unspecified; an unknown level word prints an error.
                        IsolationLevel il = IsolationLevel.Unspecified;
                        if (options[2] == "isolation" && options[3] == "level")
                        {
                            switch (options[4])
                            {
                                case "read":
                                    if (options.Length == 6)
                                    {
                                        if (options[5] == "uncommitted")
                                        {
                                            il = IsolationLevel.ReadUncommitted;
                                        }
                                        else if (options[5] == "committed")
                                        {
                                            il = IsolationLevel.ReadCommitted;
                                        }
                                        else
                                            resultTB.AppendText(il + "\n\n");
                                    }
                                    else
                                        resultTB.AppendText(il + "\n\n");
                                    break;
                                case "repeatable":
                                    if (options.Length == 6)
                                    {
                                        if (options[5] == "read")
                                            il = IsolationLevel.RepeatableRead;
                                    }
                                    else
                                        resultTB.AppendText(il + "\n\n");
                                    break;
                                case "serializable":
                                    il = IsolationLevel.Serializable;
                                    break;
                                default:
                                    resultTB.AppendText("Error !!!\n\n");
                                    break;
                            }
                            // When no transaction is open, the requested level is only printed.
                            // When one is open, the printed level is the one read back from it.
                            if (il != IsolationLevel.Unspecified)
                            {
                                try
                                {
                                    // As in RunStep, the isolation level is applied only when
                                    // a transaction exists.
                                    if (form.conn.Transaction != null)
                                    {
                                        form.conn.Transaction.SetIsolationLevel(il);
                                        il = form.conn.Transaction.IsolationLevel;
                                    }
                                }
                                catch (VeltalinSqlException ex)
                                {
                                    form.ShowException(ex);
                                }
                                resultTB.AppendText("Transaction Isolation Level = " + il + "\n\n");
                            }
                        }
                        else
                        {
                            resultTB.AppendText("Error !!!\n\n");
                        }
                    }
                }
            }
            else if (column_regex.Match(lcstatement.ToLower()).Success)
            {
                if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                {
                    resultTB.AppendText((lcstatement.Trim() + "\n"));
                }
                // Column lines are broken into tokens by Split. Token 1 is the column name, and
                // tokens 2-3 and 4-5 are keyword and value pairs with keyword format or heading.
                // For the tokens column, amount, format, $9,999.99, the row for amount gets that
                // mask.
                string[] tokens = Split(lcstatement);
                DataRow colRow = null;
                if (tokens.Length > 2)
                {
                    string colname = tokens[1].ToLower();
                    // An existing row for the name is reused, so a later column line overrides one
                    // setting and keeps the other.
                    string column_expr = "Name = '" + colname + "'";
                    DataRow[] rows = columnTable.Select(column_expr);
                    if (rows.Length > 0)
                    {
                        colRow = rows[0];
                    }
                    else
                    {
                        colRow = columnTable.NewRow();
                        columnTable.Rows.Add(colRow);
                    }
                    colRow["Name"] = colname;
                }
                // Value tokens keep their case; only the name and the keywords are lower-cased.
                // Settings stay until ParseScript clears the table, and a read-only load does not
                // clear it.
                if (colRow != null && tokens.Length > 3)
                {
                    if (tokens[2].ToLower() == "format") colRow["Format"] = tokens[3];
                    else if (tokens[2].ToLower() == "heading") colRow["Heading"] = tokens[3];
                }
                if (colRow != null && tokens.Length > 5)
                {
                    if (tokens[4].ToLower() == "format") colRow["Format"] = tokens[5];
                    else if (tokens[4].ToLower() == "heading") colRow["Heading"] = tokens[5];
                }
            }
            else if (createProc_regex.Match(lcstatement.ToLower()).Success ||
                     createTrigger_regex.Match(lcstatement.ToLower()).Success ||
                     createUDF_regex.Match(lcstatement.ToLower()).Success)
            {
                // A create procedure, trigger or function is gathered from this line through the
                // first line that is exactly end or end; (or through the last line), joined with
                // newlines, and executed as one statement.
                string stmt_1 = lcstatement + "\n";
                // stopLine marks a run-to line: reaching it pauses before the statement runs and
                // clears the mark.
                if (form.stopLine > 0 && form.stopLine == index)
                {
                    form.stopLine = 0;
                    form.pause = true;
                    return index;
                }
                while (lcstatement.ToLower() != "end" && lcstatement.ToLower() != "end;" && index < lines.Length - 1)
                {
                    index++;
                    lcstatement = lines[index].Trim();
                    stmt_1 = stmt_1 + lcstatement + "\n";
                }
                ExecStmt(stmt_1);
            }
            else if (!(comment_regex.Match(lcstatement).Success))
            {
                // An if exist or if not exist line starts a clause: the flags are reset, the
                // condition query is run, and whether it returned rows is kept for the begin line
                // that follows.
                if (ifexist_regex.Match(lcstatement.ToLower()).Success || ifnotexist_regex.Match(lcstatement.ToLower()).Success)
                {
                    inIfClause = true;
                    insideBegin = false;
                    ifClauseIsIfExist = false;
                    ifClauseDone = false;
                    skipBegin = false;
                    if (ifexist_regex.Match(lcstatement.ToLower()).Success)
                    {
                        ifClauseIsIfExist = true;
                    }
                    else
                    {
                        ifClauseIsIfExist = false;
                    }
                    string stmt = "";
                    // A condition on one line is the text between the first '(' and the last
                    // character, so 'if exist (select 1 from t)' runs 'select 1 from t'.
                    if (lcstatement.EndsWith(")"))        // the full statement is in the same line;
                    {
                        int start = lcstatement.IndexOf("(");
                        stmt = lcstatement.Substring(start + 1, lcstatement.Length - start - 2);
                    }
                    else
                    {
                        // Otherwise the condition is every line after the if line up to, but not
                        // including, a line that is exactly ) or );.
                        index++;
                        lcstatement = lines[index].Trim();

                        do
                        {
                            stmt = stmt + lcstatement + "\n";
                            index++;
                            lcstatement = lines[index].Trim();
                        } while (lcstatement.ToLower() != ")" && lcstatement.ToLower() != ");" && index < lines.Length - 1);
                    }
                    // ExecStmt returns true only when the condition returned at least one row.
                    ifClauseHasRows = ExecStmt(stmt);
                }
                else
                {
                    // Line comments are cut unless a ';' appears only after the '--'. With no ';',
                    // or with a ';' before the '--', the text from the '--' on is dropped.
                    int i = lcstatement.IndexOf("--");

                    if (i >= 0)
                    {
                        int j = lcstatement.IndexOf(";");
                        if (j < i)
                            lcstatement = lcstatement.Substring(0, i).Trim();
                    }
                    string stmt_1 = lcstatement + " ";
                    if (form.stopLine > 0 && form.stopLine == index)
                    {
                        form.stopLine = 0;
                        form.pause = true;
                        return index;
                    }
                    // Lines are joined with spaces until one ends in ';' or the script ends.
                    // Double spaces are squeezed to single ones, inside quoted text as well.
                    while (!lcstatement.EndsWith(";") && index < lines.Length - 1)
                    {
                        index++;
                        lcstatement = lines[index].Trim();
                        i = lcstatement.IndexOf("--");
                        if (i >= 0)
                        {
                            int j = lcstatement.IndexOf(";");
                            if (j < i)
                                lcstatement = lcstatement.Substring(0, i);
                        }
                        stmt_1 = stmt_1 + lcstatement + " ";
                        while (stmt_1.IndexOf("  ") != -1)
                        {
                            stmt_1 = stmt_1.Replace("  ", " ");
                        }
                    }
                    ExecStmt(stmt_1);
                }
            }
            return index;
        } // End of RunStepRO

        /// <summary>
        /// Runs the parsed statements table from form.activeLine, like RunContRO, but with
        /// breakpoints taken from each row's BreakP cell and with types fixed by ParseScript.
        /// </summary>
        internal void RunCont(DataTable ScriptStatements)
        {
            bool breakpoint = false;     // Tells when the break point was reached.
            DataRow Datarow = null;

            scriptError = false;
            form.Cursor = Cursors.AppStarting;
            form.pause = false;
            if (form.activeLine < 0)
            {
                form.activeLine = 0;
            }
            while (form.activeLine < ScriptStatements.Rows.Count)
            {
                Datarow = ScriptStatements.Rows[form.activeLine];
                // Only a bool true in BreakP stops the run; an empty cell never does.
                object temp1 = Datarow["BreakP"];
                if ((!form.breakPointsDisabled) && (temp1 is bool))
                {
                    bool temp = (bool)temp1;
                    if (temp == true)
                    {
                        // It's a break point! Fire it up and pause (or stop!).
                        if (inBreakpoint == false)
                        {
                            inBreakpoint = true;
                            form.bp_Active();
                            breakpoint = true;
                            break;
                        }
                        else
                            inBreakpoint = false;
                    }
                }
                // RunStep returns the last row it consumed, or 0 when it stopped the run.
                form.activeLine = RunStep(ScriptStatements, form.activeLine, false);
                // The row at the returned index supplies the Start offset used to scroll the
                // editor.
                Datarow = ScriptStatements.Rows[form.activeLine];
                if (form.activeLine <= form.scriptProgressBar.Maximum)
                {
                    form.scriptProgressBar.Value = form.activeLine;
                }
                int start = (int)Datarow["Start"];
                // The scroll position is taken from form.scriptCopy rather than scriptTB itself, then
                // applied only when the vertical scrollbar is visible.
                System.Drawing.Point pos = form.scriptCopy.GetPositionFromCharIndex(start);
                if (scriptTB.IsVScrollBarVisible())
                {
                    scriptTB.Scroll(pos);
                }
                Application.DoEvents();
                form.pauseB.Focus();
                if (form.pause)
                    break;
                if ((form.stopOnErrors) && scriptError)
                {
                    Stop();
                    break;
                }
                if (form.stop)
                {
                    form.activeLine = 0;
                    break;
                }
                form.activeLine++;
            }
            // Finishing the last row stops fully. Otherwise the caret goes to the Start of the row
            // the loop last read, which is the breakpoint row when one fired.
            if (form.activeLine == ScriptStatements.Rows.Count)
            {
                Stop();
                form.running = false;
            }
            else
            {
                Stop(breakpoint);
                int scroll_pos = (int)Datarow["Start"];
                scriptTB.Focus();
                scriptTB.Select(scroll_pos, 0);
                scriptTB.Refresh();
                scriptTB.ScrollToCaret();
            }
            form.Cursor = Cursors.Default;
        } // End of RunCont()

        /// <summary>
        /// Runs one step from row index and returns the last row used. With sstep false it handles
        /// a single row plus any rows it joins. With sstep true it keeps moving forward until a
        /// Create, IfClause or Statement row has run, so single-stepping passes over comments and
        /// switch lines, and it returns the row after that one.
        /// </summary>
        internal int RunStep(DataTable ScriptStatements, int index, bool sstep)
        {
            DataRow Datarow;
            bool ignore_comment = false;             //  check in case statement is a comment line.

            // An empty table does nothing.
            if (ScriptStatements.Rows.Count == 0)
            {
                return index;
            }
            do
            {
                Datarow = ScriptStatements.Rows[index];
                string lcstatement = ((string)Datarow["Statement"]).Trim();

                // If-clause rules follow the row Type set by ParseScript. After the condition, the
                // next non-blank row must be Begin or Comment, or the run stops with an error and
                // rewinds to row 0.
                if (inIfClause && (string)Datarow["Type"] != "Null")
                {
                    if (!insideBegin && !skipBegin && (string)Datarow["Type"] != "Begin" && ((string)Datarow["Type"] != "Comment"))
                    {
                        resultTB.AppendText("Error - Expected \"BEGIN\" clause\n");
                        Stop();
                        form.stop = true;
                        return 0;
                    }
                    else if (!insideBegin && skipBegin && (string)Datarow["Type"] != "End")
                    {
                        // While a block is being skipped, rows up to the End row return at once
                        // without running.
                        return index;
                    }
                    else if ((string)Datarow["Type"] == "Begin")
                    {
                        // The block runs when if exist found rows or when if not exist found none.
                        // When an if exist condition returns no rows, skipBegin is set and the
                        // block's rows are skipped, and a later else block then runs normally
                        // because ifClauseDone stays false.
                        if (ifClauseHasRows && ifClauseIsIfExist)
                        {
                            insideBegin = true;
                            ifClauseDone = true;
                        }
                        if (!ifClauseHasRows && !ifClauseIsIfExist)
                        {
                            insideBegin = true;
                            ifClauseDone = true;
                        }
                        else
                        {
                            skipBegin = true;
                            return index;
                        }
                    }
                    else if ((string)Datarow["Type"] == "End")
                    {
                        // The End row closes the clause; ifClauseDone, set when the block ran,
                        // stays on.
                        inIfClause = false;
                        insideBegin = false;
                    }
                }
                else
                {
                    // After a block that ran, a following Begin row (the else block) sets
                    // insideBegin, and every row up to its End is skipped; that End clears
                    // ifClauseDone.
                    if (ifClauseDone)
                    {
                        if (insideBegin)
                        {
                            if ((string)Datarow["Type"] != "End")
                            {
                                return index;
                            }
                            else
                            {
                                ifClauseDone = false;
                            }
                        }
                        if ((string)Datarow["Type"] == "Begin")
                        {
                            insideBegin = true;
                        }
                    }
                }

                // Begin, End, Else, Comment and Null rows match no case and do nothing here.
                switch ((string)Datarow["Type"])
                {
                    case "Echo":
                    case "Command":
                        if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                        {
                            resultTB.AppendText((lcstatement.Trim() + "\n"));
                        }
                        break;
                    case "Spool":
                        if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                        {
                            resultTB.AppendText((lcstatement.Trim() + "\n"));
                        }
                        // Spool tokens are split on single whitespace characters after removing
                        // ';' and are compared case-sensitively. 'spool off' closes, 'spool out'
                        // is ignored, and any other second token names the file to write.
                        string noSemi = lcstatement.Replace(";", "");
                        string[] tokens = noSemi.Split();
                        try
                        {
                            // Opening a new writer first closes any writer already open.
                            if (tokens.Length > 2 && tokens[2] == "on")
                            {
                                CloseSpool();
                                outFile = new StreamWriter(tokens[1]);
                            }
                            else if (tokens.Length > 1)
                            {
                                if (tokens[1] == "off")
                                {
                                    CloseSpool();
                                }
                                else if (tokens[1] == "out")
                                {
                                }
                                else
                                {
                                    CloseSpool();
                                    outFile = new StreamWriter(tokens[1]);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ShowException(ex);
                        }
                        break;
                    case "Set":
                        if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                        {
                            resultTB.AppendText((lcstatement.Trim() + "\n"));
                        }
                        // Same set handling as in RunStepRO; here a failure to apply the isolation
                        // level is also printed in the result box.
                        Regex regex1 = new Regex(@"\s+");
                        noSemi = lcstatement.Replace(";", "");
                        string[] options = regex1.Split(noSemi.ToLower());
                        if (options.Length > 2)
                        {
                            if (options[1] == "autocommit")
                            {
                                if (options[2] == "on")
                                {
                                    scAutoCommit = true;
                                }
                                else
                                {
                                    scAutoCommit = false;
                                }
                            }
                            else if (options[1] == "echo")
                            {
                                if (options[2] == "on")
                                {
                                    scEcho = true;
                                }
                                else
                                {
                                    scEcho = false;
                                }
                            }
                            else if (options[1] == "time")
                            {
                                if (options[2] == "on")
                                {
                                    scTime = true;
                                }
                                else
                                {
                                    scTime = false;
                                }
                            }
                            else if (options[1] == "report")
                            {
                                if (options[2] == "on")
                                {
                                    scReport = true;
                                }
                                else
                                {
                                    scReport = false;
                                }
                            }
                            else if (options.Length >= 5 && options[1] == "transaction")
                            {
                                IsolationLevel il = IsolationLevel.Unspecified;
                                if (options[2] == "isolation" && options[3] == "level")
                                {
                                    switch (options[4])
                                    {
                                        case "read":
                                            if (options.Length == 6)
                                            {
                                                if (options[5] == "uncommitted")
                                                {
                                                    il = IsolationLevel.ReadUncommitted;
                                                }
                                                else if (options[5] == "committed")
                                                {
                                                    il = IsolationLevel.ReadCommitted;
                                                }
                                                else
                                                    resultTB.AppendText(il + "\n\n");
                                            }
                                            else
                                                resultTB.AppendText(il + "\n\n");
                                            break;
                                        case "repeatable":
                                            if (options.Length == 6)
                                            {
                                                if (options[5] == "read")
                                                    il = IsolationLevel.RepeatableRead;
                                            }
                                            else
                                                resultTB.AppendText(il + "\n\n");
                                            break;
                                        case "serializable":
                                            il = IsolationLevel.Serializable;
                                            break;
                                        default:
                                            resultTB.AppendText("Error !!!\n\n");
                                            break;
                                    }
                                    if (il != IsolationLevel.Unspecified)
                                    {
                                        try
                                        {
                                            if (form.conn.Transaction != null)
                                            {
                                                form.conn.Transaction.SetIsolationLevel(il);
                                                il = form.conn.Transaction.IsolationLevel;
                                            }
                                        }
                                        catch (VeltalinSqlException ex)
                                        {
                                            resultTB.AppendText("Error !!! : " + ex.ErrorMessage + "\n\n");
                                            form.ShowException(ex);
                                        }
                                        resultTB.AppendText("Transaction Isolation Level = " + il + "\n\n");
                                    }
                                }
                                else
                                {
                                    resultTB.AppendText("Error !!!\n\n");
                                }
                            }
                        }
                        break;
                    case "Column":
                        if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                        {
                            resultTB.AppendText((lcstatement.Trim() + "\n"));
                        }
                        // Same column handling as RunStepRO: the named row is found or added, then
                        // up to two format or heading pairs are stored.
                        string[] tokenz = Split(lcstatement);
                        DataRow colRow = null;
                        if (tokenz.Length > 2)
                        {
                            string colname = tokenz[1].ToLower();
                            string column_expr = "Name = '" + colname + "'";
                            DataRow[] rows1 = columnTable.Select(column_expr);
                            if (rows1.Length > 0)
                            {
                                colRow = rows1[0];
                            }
                            else
                            {
                                colRow = columnTable.NewRow();
                                columnTable.Rows.Add(colRow);
                            }
                            colRow["Name"] = colname;
                        }
                        if (colRow != null && tokenz.Length > 3)
                        {
                            if (tokenz[2].ToLower() == "format") colRow["Format"] = tokenz[3];
                            else if (tokenz[2].ToLower() == "heading") colRow["Heading"] = tokenz[3];
                        }
                        if (colRow != null && tokenz.Length > 5)
                        {
                            if (tokenz[4].ToLower() == "format") colRow["Format"] = tokenz[5];
                            else if (tokenz[4].ToLower() == "heading") colRow["Heading"] = tokenz[5];
                        }
                        break;
                    // Gathers the Create rows through the first row that is exactly end or end;
                    // and runs them as one statement. ignore_comment ends a single-step loop after
                    // it.
                    case "Create":
                        string stmt_1 = lcstatement + "\n";
                        // A run-to line on the statement pauses before it runs and clears the
                        // mark.
                        if (form.stopLine > 0 && form.stopLine == index)
                        {
                            form.stopLine = 0;
                            form.pause = true;
                            return index;
                        }
                        while (((lcstatement.ToLower() != "end") && (lcstatement.ToLower() != "end;")) && index < (ScriptStatements.Rows.Count - 1))
                        {
                            index++;
                            Datarow = ScriptStatements.Rows[index];
                            lcstatement = ((string)Datarow["Statement"]).Trim();
                            stmt_1 = stmt_1 + lcstatement + "\n";
                        }
                        ExecStmt(stmt_1);
                        ignore_comment = true;
                        break;
                    // Starts a clause and runs its condition. ExecStmt's result, true when at
                    // least one row came back, decides the begin block.
                    case "IfClause":
                        inIfClause = true;
                        insideBegin = false;
                        ifClauseIsIfExist = false;
                        ifClauseDone = false;
                        skipBegin = false;
                        // The form is chosen by how the text starts, with if_exist or if exist;
                        // anything else is the negative form.
                        if (lcstatement.ToLower().StartsWith("if_exist") || lcstatement.ToLower().StartsWith("if exist"))
                        {
                            ifClauseIsIfExist = true;
                        }
                        else
                        {
                            ifClauseIsIfExist = false;
                        }
                        string stmt = "";
                        if (lcstatement.EndsWith(")"))        // the full statement is in the same line;
                        {
                            int start = lcstatement.IndexOf("(");
                            stmt = lcstatement.Substring(start + 1, lcstatement.Length - start - 2);
                        }
                        else
                        {
                            // A multi-line condition collects the rows after the if row up to a
                            // row that is exactly ) or );, and returns that row's index.
                            index++;
                            Datarow = ScriptStatements.Rows[index];
                            lcstatement = ((string)Datarow["Statement"]).Trim();
                            do
                            {
                                stmt = stmt + lcstatement + "\n";
                                index++;
                                Datarow = ScriptStatements.Rows[index];
                                lcstatement = ((string)Datarow["Statement"]).Trim();
                            } while (((lcstatement.ToLower() != ")") && (lcstatement.ToLower() != ");")) && index < (ScriptStatements.Rows.Count - 1));
                        }
                        ifClauseHasRows = ExecStmt(stmt);
                        ignore_comment = true;
                        break;
                    // For ordinary SQL, a trailing comment is cut from the first row, the
                    // following rows are joined with spaces until one ends in ';', and the text is
                    // executed.
                    case "Statement":
                        int icomment = 0;
                        bool single_quotes = false;
                        bool double_quotes = false;
                        int i = 0;
                        // Scans the first row for '--' outside single or double quotes and cuts
                        // from there, so a literal such as '--x' inside quotes is kept. A '--' at
                        // position 0 is not cut, since such rows are typed Comment.
                        while (i < lcstatement.Length)
                        {
                            if (lcstatement[i] == '-')
                            {
                                if (i + 1 < lcstatement.Length && (lcstatement[i + 1] == '-'))
                                {
                                    if (!single_quotes)
                                    {
                                        if (!double_quotes)
                                        {
                                            icomment = i;
                                        }
                                    }
                                }
                            }
                            if (lcstatement[i] == '\'')
                            {
                                single_quotes = !single_quotes;
                            }
                            if (lcstatement[i] == '\"')
                            {
                                double_quotes = !double_quotes;
                            }
                            if (icomment != 0 && !single_quotes && !double_quotes)
                            {
                                lcstatement = lcstatement.Substring(0, icomment).Trim();
                                break;
                            }
                            i++;
                        }

                        string stmt_2 = lcstatement + " ";
                        if (form.stopLine > 0 && form.stopLine == index)
                        {
                            form.stopLine = 0;
                            form.pause = true;
                            return index;
                        }
                        // Later rows use a simpler cut: a '--' with no ';', or with a ';' before
                        // it, drops the rest of the row, and quotes are not considered.
                        while ((!lcstatement.EndsWith(";")) && index < (ScriptStatements.Rows.Count - 1))
                        {
                            index++;
                            Datarow = ScriptStatements.Rows[index];
                            lcstatement = ((string)Datarow["Statement"]).Trim();
                            // Inside an if clause, an end row stops the join before it is used, so
                            // the clause's End row is handled on the next step and a block's last
                            // statement may omit its ';'.
                            if (inIfClause && lcstatement.ToLower() == "end")
                            {
                                index--;
                                break;
                            }
                            icomment = lcstatement.IndexOf("--");
                            if (icomment >= 0)
                            {
                                int temp = lcstatement.IndexOf(";");
                                if (temp < icomment)
                                    lcstatement = lcstatement.Substring(0, icomment);
                            }
                            stmt_2 = stmt_2 + lcstatement + " ";
                        }
                        // Every ordinary statement also overwrites ifClauseHasRows, so the flag
                        // reflects the condition only until another statement runs.
                        ifClauseHasRows = ExecStmt(stmt_2);
                        ignore_comment = true;
                        break;
                } // end of switch / case
                // In single-step mode the index moves past the row just handled before the loop
                // test.
                if (sstep) index++;
            } while (sstep && ((ScriptStatements.Rows.Count > index) && (!ignore_comment)));
            // Running off the end in single-step mode stops the script and rewinds to row 0.
            if (index == ScriptStatements.Rows.Count)
            {
                Stop();
                index = 0;
            }
            return index;
        } // end of RunStep()

        internal void Stop()
        {
            Stop(false);
        }

        /// <summary>
        /// Re-enables the editor, menu, tree, load and connect controls and the single-step button.
        /// Unless the stop is at a breakpoint, the state becomes STOPPED and pause is disabled. In
        /// every case the set switches return to off and the spool is closed, so neither carries
        /// across a breakpoint pause.
        /// </summary>
        internal void Stop(bool inBp)
        {
            form.scriptTB.Enabled = 
            form.menuStrip1.Enabled = 
            form.treeView1.Enabled = 
            form.loadTS.Enabled =
            form.connectTS.Enabled = true;
            form.sstepB.Enabled = true;
            if (!inBp)
            {
                form.scState = SC_STATE.STOPPED;
                form.pauseB.Enabled = false;
            }
            form.scriptsLeftPanel.Invalidate();
            scAutoCommit = false;
            scTime = false;
            scEcho = false;
            scReport = false;
            CloseSpool();
        }

        /// <summary>
        /// Closes the spool file, if one is open.
        /// </summary>
        private void CloseSpool()
        {
            // Closing flushes any buffered spool text to the file, and clearing the field tells
            // every writer that no spool is open.
            if (outFile != null)
            {
                outFile.Close();
                outFile = null;
            }
        }

        /// <summary>
        /// Executes one statement and reports it. Empty input returns false and does nothing.
        /// Returns true only when DisplayData printed at least one row, which is what if clauses
        /// test.
        /// </summary>
        internal bool ExecStmt(string s)
        {
            bool retVal = false;
            if (s.Length > 0) {
                if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                {
                    resultTB.AppendText(s);
                }
                // In report mode only results reach the spool, not the statement text.
                if (outFile != null && !scReport)
                {
                    outFile.Write(s + "\r\n\r\n");
                }
                // Any reader the form left open is closed before a new command is created on the
                // same connection.
                if ((form.commonReader != null))
                {
                    form.commonReader.Close();
                }
                VeltalinSqlCommand cmd = form.conn.CreateCommand();
                VeltalinSqlDataReader rdr = null;
                bool finished = false;
                // One trailing ';' is removed and a newline is added before the text is sent.
                s = s.Trim();
                if (s.EndsWith(";")) s = s.Substring(0, s.Length - 1);
                s = s + "\n";
                string[] tokens = s.Split();     // Split key words into tokens
                if (tokens.Length > 0)
                {
                    // commit and rollback as the first word are done on the client: the current
                    // transaction, if any, ends and a new one is started at once, so the
                    // connection keeps an open transaction. Nothing is sent as SQL.
                    if (tokens[0].ToLower() == "commit")
                    {
                        if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
                        {
                            resultTB.AppendText("\nStatement correctly executed\n\n");
                        }
                        if (form.conn.Transaction != null)
                        {
                            form.conn.Transaction.Commit();
                            form.conn.Transaction = form.conn.BeginTransaction();
                        }
                        finished = true;
                    }
                    else if (tokens[0].ToLower() == "rollback")
                    {
                        if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
                        {
                            resultTB.AppendText("\nStatement correctly executed\n\n");
                        }
                        if (form.conn.Transaction != null)
                        {
                            form.conn.Transaction.Rollback();
                            form.conn.Transaction = form.conn.BeginTransaction();
                        }
                        finished = true;
                    }
                }
                // Timing starts before prepare and ends right after the reader opens, so the
                // elapsed time covers prepare and execute but not fetching or formatting rows.
                DateTime startTime = DateTime.Now;
                if (!finished)
                {
                    // The error flag is cleared for this statement, so it reflects only the latest
                    // one.
                    scriptError = false;
                    try
                    {
                        // The command gets the configured timeout and is prepared first, so errors
                        // in the text are reported before execution.
                        cmd.CommandTimeout = QueryTimeOut;
                        cmd.CommandText = s;
                        cmd.Prepare();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
                        {
                            resultTB.AppendText(s);
                            resultTB.AppendText("\n");
                        }
                        ShowScriptError(ex, s);
                        scriptError = true;
                        form.toolStripStatusLabel0.Text = "Error";
                        // Error number -30103 on prepare also sets form.stop, which ends a running
                        // script.
                        if (ex.ErrorNumber == -30103)
                        {
                            form.stop = true;
                        }
                        finished = true;
                    }
                }
                if (!finished)
                {
                    try
                    {
                        rdr = cmd.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
                        {
                            resultTB.AppendText(s + "\n");
                        }
                        // Execute failures are reported without marking an error position in the
                        // statement.
                        ShowScriptError(ex);
                        scriptError = true;
                        form.toolStripStatusLabel0.Text = "Error";
                        finished = true;
                    }
                }
                if (!finished)
                {
                    // Success is shown in the status bar before the results are formatted.
                    DateTime endTime = DateTime.Now;
                    form.toolStripStatusLabel0.Text = "Success";
                    if ((scEcho && (form.echoCB.CheckState == CheckState.Indeterminate)) || (form.echoCB.CheckState == CheckState.Checked))
                    {
                        resultTB.AppendText("\n\n");
                    }
                    // The reader is always handed to DisplayData, and its row result is what if
                    // clauses see.
                    retVal = DisplayData(rdr);

                    // Number of affected records displays only when it is not a select statement.
                    s = s.ToLower();
                    if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
                    {
                        // For statements not starting with select or (select, the affected-row
                        // count is shown with a verb taken from the first word, while create and
                        // drop show a plain success line. An update that changed 3 rows prints 3
                        // record(s) updated.
                        if (!s.StartsWith("select") && !s.Replace(" ", string.Empty).StartsWith("(select"))
                        {
                            string reason = "";
                            if (s.StartsWith("insert"))
                                reason = "inserted";
                            else if (s.StartsWith("update"))
                                reason = "updated";
                            else if (s.StartsWith("delete"))
                                reason = "deleted";
                            else
                                reason = "returned";
                            int record_count = 0;
                            if (rdr != null)
                            {
                                record_count = rdr.RecordsAffected;
                            }
                            if (!s.StartsWith("create", true, Application.CurrentCulture) && !s.StartsWith("drop", true, Application.CurrentCulture))
                            {
                                resultTB.AppendText(record_count + " record(s) " + reason + "\n\n");
                            }
                            else
                            {
                                resultTB.AppendText("Statement correctly executed\n\n");
                            }
                        }
                    }
                    // Auto-commit, from the script switch or the form option, commits the
                    // connection's active transaction after each successful statement.
                    if (scAutoCommit || (form.autoCommit))
                    {
                        if (cmd.Connection.ActiveTransaction != null)
                            cmd.Connection.ActiveTransaction.Commit();
                    }
                    // Elapsed time uses the same three-state rule as echo, with the time check box
                    // and the set time switch; 1.5 seconds prints as 1.500 sec.
                    if ((scTime && (form.timeCB.CheckState == CheckState.Indeterminate)) || (form.timeCB.CheckState == CheckState.Checked))
                    {
                        TimeSpan extime = endTime - startTime;
                        resultTB.AppendText("Elapsed Time = " + extime.TotalSeconds.ToString("N3") + " sec.\n\n");
                    }
                }
                form.Cursor = Cursors.Default;
                // The reader is closed here whether or not DisplayData read all of it.
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
            return retVal;
        } //end of ExecStmt()

        /// <summary>
        /// Reports a prepare or read failure. On screen it shows the message and marks the error
        /// position in the statement through the form, and the message always goes to an open
        /// spool.
        /// </summary>
        public void ShowScriptError(VeltalinSqlException ex, String stmt)
        {
            string errmsg;
            errmsg = "Error : " + ex.ErrorNumber + "    Error Description : " + ex.ErrorMessage + "\n";
            if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
            {
                form.ShowErrorPos(ex.ErrorNumber, ex.ErrorPosition, stmt);
                resultTB.AppendText(errmsg + "\n");
            }
            if (outFile != null)
            {
                outFile.Write(errmsg + "\n");
            }
        } // end of ShowScriptError

        /// <summary>
        /// Same message without marking a position; ExecStmt uses it when execution fails.
        /// </summary>
        public void ShowScriptError(VeltalinSqlException ex)
        {
            string errmsg;
            errmsg = "Error : " + ex.ErrorNumber + "    Error Description : " + ex.ErrorMessage + "\n";
            if (!scriptRun || scriptMode == RUN_MODE.SCREEN)
            {
                resultTB.AppendText(errmsg + "\n");
            }
            if (outFile != null)
            {
                outFile.Write(errmsg + "\n");
            }
        } // end of ShowScriptError

        #region General Methods

        /// <summary>
        /// Shows an error in a modal message box; the spool paths use it when a file cannot be
        /// opened.
        /// </summary>
        public void ShowException(Exception e)
        {
            MessageBox.Show("Error : " + e.Message, "Error");
        } // End of ShowException

        #endregion General Methods
        /// <summary>
        /// Bit flags combined per column in DisplayData's format array. NUMERIC, STRING, DATE, TIME
        /// and TIMESTAMP choose how a cell is drawn, and ZERO_PADDING, DOLLAR_SIGN, BLANK_IF_ZERO,
        /// COMMAS, MI and PR refine numeric cells. NULL (0) means no column format, so the default
        /// layout is used.
        /// </summary>
        enum mode
        {
            NULL = 0,
            ZERO_PADDING = 1,
            DOLLAR_SIGN = 2,
            BLANK_IF_ZERO = 4,
            NUMERIC = 8,
            STRING = 16,
            COMMAS = 32,
            MI = 64,
            PR = 128,
            DATE = 256,
            TIME = 512,
            TIMESTAMP = 1024,
        }
    }
}
