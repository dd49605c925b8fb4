/*
 * Runs SQL from the statement editor and drives script files. ExecuteStatement strips whole-line
 * comments and handles commit, rollback, the "table" shortcut and isolation-level changes itself.
 * Anything else is prepared, gets its input parameters from a dialog and then runs. On the
 * statement tab it runs on the execBw background worker: ExecuteStatement2 starts it, DoWork
 * stores the reader in the shared commonReader field, and RunWorkerCompleted fills the grid. On
 * other tabs it runs synchronously. The remaining handlers run a script file statement by
 * statement through ss, load a file into an editor, or save the active editor's text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using Veltalin.Data.SqlClient;
using TorraTra.Helper;
namespace veltalinSqlExplorer
{
public partial class Form1 : Form, IPlugin {

    /* 
     * Execute SQL statement
     */
    private void ExecuteStatement(string s)
    {
        // Passed to FillTable as null; nothing in this method assigns it.
        System.Data.DataTable schemaTable = null;
        // Not connected or an empty string: nothing is done, and the grid and labels keep their
        // previous contents.
        if (conn.Connected && s.Length > 0)
        {
            // A reader left open by an earlier run on the same connection is closed before a new
            // command is created.
            if (commonReader != null)
            {
                commonReader.Close();
            }
            // sm is the display form with CRLF turned into spaces; it feeds the "Current
            // Statement" label and is replaced by "Table name" for the table shortcut.
            string sm = s.Replace("\r\n", " ");
            statementDataGridView.Rows.Clear();
            statementDataGridView.ColumnCount = 0;
            statementGridLabel.Text = "Current Statement : " + sm;
            s = s.Replace("\r\n", "\n");
            string[] ztring = s.Split('\n');
            s = "";
            foreach (string zZstring in ztring)
            {
                if (!zZstring.Trim().StartsWith("--") && !zZstring.Trim().StartsWith("/*"))
                    s += zZstring + "\n";
            }
            // One trailing semicolon is removed and a newline appended, so "select * from t;"
            // becomes "select * from t\n".
            s = s.Trim();
            if (s.EndsWith(";"))
                s = s.Substring(0, s.Length - 1);
            s += "\n";
            // elapsed is a field; it is reset here and gathers prepare time plus, on the
            // synchronous path, execution time.
            elapsed = new TimeSpan(0);
            VeltalinSqlCommand command = conn.CreateCommand();

            // The first whitespace-separated token, compared in lower case, picks a locally
            // handled command; "COMMIT" and "commit" behave the same.
            Regex r = new Regex("\\s+");
            //Split on 1 or more whitespace characters
            string[] tokens = r.Split(s.Trim());

            // execute says whether the text still goes to the server; failed suppresses the
            // parameter, execute and grid steps that follow.
            bool execute = true;
            bool failed = false;

            // Commit and rollback only act when a transaction object exists. Afterwards a new
            // transaction is begun at once with the stored isoLevel, so the connection stays out
            // of autocommit.
            if (tokens.Length > 0 && tokens[0].ToLower() == "commit")
            {
                execute = false;
                DateTime startTime = DateTime.Now;
                try
                {
                    if (conn.Transaction != null)
                    {
                        conn.Transaction.Commit();
                        // The new transaction must exist before its isolation level can be set,
                        // hence this order.
                        conn.Transaction = conn.BeginTransaction();
                        conn.Transaction.SetIsolationLevel(isoLevel);
                    }
                }
                catch (VeltalinSqlException e)
                {
                    // The error is shown but failed stays false, so the closing block still
                    // updates the status labels.
                    ShowException(e);
                }
            }
            else if (tokens.Length > 0 && tokens[0].ToLower() == "rollback")
            {
                execute = false;
                DateTime startTime = DateTime.Now;
                try
                {
                    if (conn.Transaction != null)
                    {
                        conn.Transaction.Rollback();
                        conn.Transaction = conn.BeginTransaction();
                        conn.Transaction.SetIsolationLevel(isoLevel);
                    }
                }
                catch (VeltalinSqlException e)
                {
                    ShowException(e);
                }
            }
            else if (tokens.Length > 0 && tokens[0].ToLower() == "table")
            {
                sm = "Table ";
                if (tokens.Length == 1)
                {
                    // Each branch of the union casts names to VARCHAR(35) and filters on the
                    // current user as owner; the first branch alone supplies the TABLENAME header.
                    s = "select distinct CAST(tbl AS VARCHAR(35)) as 'TABLENAME' from admin.systables " +
                                  "where tbltype = 'A' and owner like user " +
                                  "union select distinct CAST(tbl AS VARCHAR(35)) from admin.systables " +
                                  "where tbltype = 'S' and owner like user " +
                                  "union select distinct CAST(sname AS VARCHAR(35)) from admin.syssynonyms " +
                                  "where sowner like user " +
                                  "union select distinct CAST(tbl AS VARCHAR(35)) from admin.systables " +
                                  "where tbltype = 'T' and owner like user " +
                                  "union select distinct CAST(tbl AS VARCHAR(35)) from admin.systables " +
                                  " where (tbltype = 'V' or tbltype = 'C') and owner like user";
                }
                else
                {
                    // The label shows "Table " plus the argument exactly as typed.
                    sm += tokens[1];
                    string[] tb;
                    string t = "", o = "";
                    // "owner.name" splits into owner and table, and any further dotted parts are
                    // ignored. Without a dot the owner is defaultUser in lower case; for example
                    // "orders" with defaultUser "APP" gives t = "orders", o = "app".
                    tb = tokens[1].Split('.');
                    if (tb.Length > 1) { t = tb[1]; o = tb[0]; }
                    else { t = tb[0]; o = defaultUser.ToLower(); }
                    // Single quotes are doubled because both names are spliced into string
                    // literals; for example o'x becomes o''x.
                    t = t.Replace("'", "''");
                    o = o.Replace("'", "''");
                    // Direct columns of the table are unioned with columns reached through a
                    // synonym of that name. The rows are ordered by the eighth output column, ID.
                    s = "select col as 'COLNAME', nullflag as 'NULL ?', coltype as 'TYPE', width as 'LENGTH'," +
                        "scale as 'SCALE', charset as 'CHARSET NAME', collation as 'COLLATION', id as 'ID' from admin.syscolumns where " +
                        " tbl = '" + t + "' and owner = '" + o + "' " +
                        "union select syscolumns.col, syscolumns.nullflag, syscolumns.coltype, syscolumns.width, syscolumns.scale, syscolumns.charset, syscolumns.collation, syscolumns.id from admin.syscolumns, admin.syssynonyms " +
                        "where syscolumns.tbl = syssynonyms.stbl and syscolumns.owner = syssynonyms.stblowner and syssynonyms.sname = '" + t + "' and syssynonyms.stblowner = '" + o + "' " +
                        "order by 8";
                }
            }
            else if (tokens.Length > 0 && tokens[0].ToLower() == "set" && tokens.Length >= 5 && tokens[1].ToLower() == "transaction")
            {
                // Unspecified is the marker for "no level recognised". If it survives the switch,
                // the statement still goes to the server.
                IsolationLevel level = IsolationLevel.Unspecified;
                // If tokens 2 and 3 are not "isolation level", execute stays true and the text is
                // sent to the server unchanged.
                if (tokens[2].ToLower() == "isolation" && tokens[3].ToLower() == "level")
                {
                    // Levels can be given as digits 0 to 3 or by name, in any letter case.
                    switch (tokens[4].ToLower())
                    {
                        case "0":
                            level = IsolationLevel.ReadUncommitted;
                            break;
                        case "1":
                            level = IsolationLevel.ReadCommitted;
                            break;
                        case "2":
                            level = IsolationLevel.RepeatableRead;
                            break;
                        case "3":
                            level = IsolationLevel.Serializable;
                            break;
                        case "read":
                            // This reads as (count is not 6) OR (word is neither uncommitted nor
                            // committed), because && binds tighter than ||. The length test comes
                            // first, so tokens[5] is only read when it exists. For example "set
                            // transaction isolation level read" breaks with Unspecified and is
                            // sent to the server.
                            if ((tokens.Length != 6) || (tokens[5].ToLower() != "uncommitted")
                               && (tokens[5].ToLower() != "committed"))
                                break;
                            if (tokens[5].ToLower() == "uncommitted")
                                level = IsolationLevel.ReadUncommitted;
                            if (tokens[5].ToLower() == "committed")
                                level = IsolationLevel.ReadCommitted;
                            break;
                        case "repeatable":
                            // "repeatable" needs exactly one more token, "read"; otherwise level
                            // stays Unspecified and the statement is sent on.
                            if ((tokens.Length != 6) || (tokens[5].ToLower() != "read"))
                                break;
                            level = IsolationLevel.RepeatableRead;
                            break;
                        case "serializable":
                            level = IsolationLevel.Serializable;
                            break;
                        // Any other word is rejected locally. Nothing is sent and failed skips the
                        // result display.
                        default:
                            MessageBox.Show("Invalid Isolation Level", "Error");
                            resultTB.AppendText("Error !!!\n\n");
                            execute = false;
                            failed = true;
                            break;
                    }
                    // A recognised level is applied only to the open transaction. The isoLevel
                    // field is not changed here, so the next commit or rollback starts its new
                    // transaction at isoLevel.
                    if (level != IsolationLevel.Unspecified)
                    {
                        execute = false;
                        if (conn.Transaction != null)
                        {
                            conn.Transaction.SetIsolationLevel(level);
                            toolStripStatusLabel0.Text = "Success";
                        }
                        else
                        {
                            // A null Transaction is treated as autocommit mode, where no level can
                            // be set.
                            MessageBox.Show("Cannot set Isolation Level in \"AutoCommit\" mode", "Error");
                            failed = true;
                        }
                    }
                }
            }

            if (execute)
            {
                // The AppStarting cursor stays until the final reset below or, on the background
                // path, until RunWorkerCompleted.
                Cursor = Cursors.AppStarting;
                DateTime t1 = DateTime.Now;
                try
                {
                    // Prepare failures pass the cleaned statement text to ShowException, and
                    // nothing further runs.
                    command.CommandTimeout = defaultQueryTimeOut;
                    command.CommandText = s;
                    command.Prepare();
                }
                catch (VeltalinSqlException e)
                {
                    ShowException(e, s);
                    toolStripStatusLabel0.Text = "Error";
                    failed = true;
                }
                if (!failed)
                {
                    // At this point elapsed holds only the prepare time.
                    elapsed = DateTime.Now.Subtract(t1);
                    bool flag = true;
                    // Statements with parameter markers open the input dialog. Cancel or an
                    // unconvertible value returns false and stops execution.
                    if (command.NeededParameters > 0)
                        flag = SetInputParameters(command, command.NeededParameters);
                    if (flag == false)
                        failed = true;
                }
                if (!failed)
                {
                    t1 = DateTime.Now;
                    statementGridLabel.Text = "Current Statement : " + sm;
                    // On the statement tab execution moves to the background worker and this
                    // method returns early. The cursor is reset here because the final lines are
                    // skipped, and the grid is filled later by execBw_RunWorkerCompleted.
                    if (tabControl1.SelectedTab == statementPage)
                    {
                        Cursor = Cursors.Default;
                        ExecuteStatement2(command, elapsed);
                        return;
                    }

                    // On any other tab the reader is opened synchronously on the UI thread.
                    try
                    {
                        commonReader = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException e)
                    {
                        // Error number 26033 is passed over with no message and failed still
                        // false. commonReader then keeps its earlier value, which was closed at
                        // the start, so the grid fill below is skipped.
                        if (e.ErrorNumber != 26033)
                        {
                            ShowException(e);
                            failed = true;
                        }
                    }
                    if (!failed)
                    {
                        // elapsed now covers prepare plus ExecuteReader time.
                        elapsed += DateTime.Now.Subtract(t1);
                        toolStripStatusLabel0.Text = "Success";
                    }
                }
            }

            if (!failed)
            {
                statementGridLabel.Text = "Current Statement : " + sm;
                // Only statements that were not executed (commit, rollback, isolation changes) get
                // here on the statement tab, because executed ones returned above. That is why
                // zero records and the bare elapsed time are shown.
                if (tabControl1.SelectedTab == statementPage)
                {
                    toolStripStatusLabel4.Text = 0 + " record(s)";
                    statementGridElapsed = toolStripStatusLabel3.Text = "Prep. + Exec. Time = " + elapsed.TotalSeconds.ToString("N3") + " sec.";
                }
                // A statement with no result set leaves no open reader, so the grid stays cleared.
                if ((commonReader != null) && (commonReader.IsClosed == false))
                {
                    int fieldCount = commonReader.FieldCount;
                    // More than 1000 columns are refused for the grid, and the message points the
                    // user to the Scripts tab.
                    if (fieldCount > 1000)
                        MessageBox.Show("The statement returns too many columns (" + fieldCount + ").\n\n" +
                                        "Please use the \"Scripts\" tab.", "Error");
                    else
                    {
                        FillTable(command, commonReader, statementDataGridView, schemaTable);
                        statementDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                        // Output values are read only after the reader has been consumed by
                        // FillTable.
                        if (command.NeededParameters > 0)
                            SetOutputParameters(command, command.NeededParameters);
                    }
                }
            }
            // The reader is closed on every path; the field keeps the closed object, which the
            // IsClosed checks rely on.
            if ((commonReader != null) && (commonReader.IsClosed == false))
            {
                commonReader.Close();
            }
            Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Runs on the worker thread. The argument array is {command, prepare time, start time}, in the
    /// order ExecuteStatement2 builds it. The opened reader goes into the shared commonReader
    /// field, and e.Result is set only on success, so a null Result tells RunWorkerCompleted that
    /// nothing ran.
    /// </summary>
    private void execBw_DoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker bgWorker = sender as BackgroundWorker;
        object[] arguments = e.Argument as object[];
        VeltalinSqlCommand command = (VeltalinSqlCommand)arguments[0];
        TimeSpan dt = (TimeSpan)arguments[1];
        DateTime t1 = (DateTime)arguments[2];

        try
        {
            commonReader = command.ExecuteReader();
            e.Result = arguments;
        }
        catch (VeltalinSqlException ex)
        {
            if (ex.ErrorNumber != 26033)
            {
                // Exceptions cannot touch the UI from this thread, so they travel through
                // ReportProgress with -1 as the marker. ReportProgress throws unless the worker's
                // WorkerReportsProgress is true. Error 26033 is dropped silently and leaves Result
                // null.
                bgWorker.ReportProgress(-1, ex);
            }
        }

    }

    /// <summary>
    /// Runs on the UI thread once DoWork ends. The buttons disabled by ExecuteStatement2 are
    /// re-enabled before any result handling, and DoEvents repaints them before a possibly long
    /// grid fill.
    /// </summary>
    private void execBw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        DataTable schemaTable = null;

        stopFetchButton.Text = "Stop Fetch";
        execButton.Enabled = true;
        clearButton.Enabled = true;
        execPlanButton.Enabled = true;
        Application.DoEvents();

        object[] arguments = e.Result as object[];
        if (arguments != null)
        {
            VeltalinSqlCommand command = (VeltalinSqlCommand)arguments[0];
            TimeSpan dt = (TimeSpan)arguments[1];
            DateTime t1 = (DateTime)arguments[2];
            // The total shown is prepare time plus the time from the worker start to now. For
            // example, 0.2 s prepare and 1.5 s execution display "Prep. + Exec. Time = 1.700
            // sec.".
            dt += DateTime.Now.Subtract(t1);

            toolStripStatusLabel0.Text = "Success";
            // The tab is checked again because the user may have switched tabs while the worker
            // ran.
            if (tabControl1.SelectedTab == statementPage)
            {
                toolStripStatusLabel4.Text = 0 + " record(s)";
                statementGridElapsed = toolStripStatusLabel3.Text = "Prep. + Exec. Time = " + dt.TotalSeconds.ToString("N3") + " sec.";
            }
            // Same grid fill, column limit and output-parameter steps as the synchronous path in
            // ExecuteStatement.
            if ((commonReader != null) && (commonReader.IsClosed == false))
            {
                int fieldCount = commonReader.FieldCount;
                if (fieldCount > 1000)
                    MessageBox.Show("The statement returns too many columns (" + fieldCount + ").\n\n" +
                                    "Please use the \"Scripts\" tab.", "Error");
                else
                {
                    FillTable(command, commonReader, statementDataGridView, schemaTable);
                    statementDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
                    if (command.NeededParameters > 0)
                        SetOutputParameters(command, command.NeededParameters);
                }
            }
            if ((commonReader != null) && (commonReader.IsClosed == false))
                commonReader.Close();
        }
        else
        {

            // Null Result (an error or the ignored error number) leaves the stop button reading
            // "Cancel" but disabled.
            stopFetchButton.Text = "Cancel";
            stopFetchButton.Enabled = false;
            Application.DoEvents();
        }
        Cursor = Cursors.Default;
    }

    /// <summary>
    /// A percentage of -1 is used only as a signal that UserState carries a VeltalinSqlException
    /// raised in DoWork.
    /// </summary>
    private void execBw_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        if (e.ProgressPercentage == -1)
        {
            ShowException((VeltalinSqlException)e.UserState);
        }
    }

    /// <summary>
    /// Locks execution, clear and plan buttons and turns the stop button into "Cancel" until
    /// RunWorkerCompleted restores them. If the worker is still busy, this command is not started
    /// and the buttons stay locked until the running job completes.
    /// </summary>
    private void ExecuteStatement2(VeltalinSqlCommand command, TimeSpan elapsed)
    {
        DateTime t1 = DateTime.Now;

        stopFetchButton.Enabled = true;
        stopFetchButton.Text = "Cancel";
        execButton.Enabled = false;
        clearButton.Enabled = false;
        execPlanButton.Enabled = false;

        execBw.CancelAsync();
        // The order of this array must match the casts in execBw_DoWork and
        // execBw_RunWorkerCompleted.
        object[] arguments = new object[3] { command, elapsed, t1 };

        if (execBw.IsBusy != true)
        {
            execBw.RunWorkerAsync(arguments);
        }

    }

    /*
     * Parameters output set
     */
    private void SetOutputParameters(VeltalinSqlCommand cmd, int parametersCount)
    {
        int i;
        bool needed = false;

        Parameters parameters = new Parameters();
        parameters.Text = "Output Parameters";

        parameters.grid.Columns[2].HeaderText = "Is Null";
        parameters.button2.Enabled = false;

        // One array is reused for every row; Rows.Add copies its values into a new grid row.
        string[] row = new string[3];

        for (i = 0; i < parametersCount; i++)
        {
            if ((cmd.Parameters[i].Direction == ParameterDirection.Output) ||
                (cmd.Parameters[i].Direction == ParameterDirection.InputOutput))
            {
                needed = true;
                string str = cmd.Parameters[i].ParameterName;
                if (str != null && str.Length > 0)
                    row[0] = str;
                else
                    row[0] = "?" + i;

                // DBNull shows as an empty value with "Is Null" set to "true".
                if (cmd.Parameters[i].Value == DBNull.Value)
                {
                    row[1] = "";
                    row[2] = "true";
                }
                else
                {
                    string v = cmd.Parameters[i].Value.ToString();

                    row[1] = v;
                    row[2] = "false";
                }
                parameters.grid.Rows.Add(row);
            }
        }
        if (needed)
            parameters.ShowDialog();
    }

    /*
     * Parameters input set
     */
    private bool SetInputParameters(VeltalinSqlCommand cmd, int parametersCount)
    {
        int i;
        bool needed = false;
        try
        {
            cmd.AutoAddParameters();
        }
        catch (VeltalinSqlException e)
        {
            ShowException(e);
            return false;
        }
        Parameters parameters = new Parameters();
        string[] row = new string[3];
        List<string> paramList = new List<string>();
        for (i = 0; i < parametersCount; i++)
        {
            if ((cmd.Parameters[i].Direction == ParameterDirection.Input) ||
                (cmd.Parameters[i].Direction == ParameterDirection.InputOutput))
            {
                needed = true;
                string str = cmd.Parameters[i].ParameterName;
                if (str != null && str.Length > 0)
                {
                    // A repeated name gets a single row. In the write-back loop every parameter
                    // with that name matches the same row, so all of them receive one value; for
                    // example two ":id" markers share one entry.
                    if (paramList.Contains(str))
                        continue;
                    paramList.Add(str);
                    row[0] = str;
                }
                else
                    row[0] = "?" + i;

                row[1] = "";
                row[2] = "false";
                parameters.grid.Rows.Add(row);
            }
        }
        if (needed)
        {
            // Rows[0] exists here, because the first input parameter found is always added; it
            // cannot be a duplicate of an empty list.
            parameters.grid.Rows[0].Cells[1].Selected = true;

            DialogResult dlg = parameters.ShowDialog();
            if (dlg == DialogResult.Cancel)
                return false;
            bool foundParam;

            // i counts positions in cmd.Parameters, so "?" plus i finds the unnamed row built for
            // the same index.
            i = 0;
            foreach (VeltalinSqlParameter p in cmd.Parameters)
            {
                foreach (DataGridViewRow dr in parameters.grid.Rows)
                {
                    if ((p.ParameterName == (string)dr.Cells[0].Value) ||
                        ((string)dr.Cells[0].Value == "?" + i))
                    {
                        foundParam = false;
                        // A "true" in the third column sets the value to null, whatever was typed
                        // as the value.
                        if ((string)dr.Cells[2].Value == "true")
                            p.Value = null;
                        else if (dr.Cells[1].Value.ToString().Length > 0 || foundParam)
                        {
                            string val = dr.Cells[1].Value.ToString();
                            VeltalinSqlDbType type = p.VeltalinSqlDbType;

                            switch (type)
                            {
                                // The small integer types and Bit all go through Int32. "12"
                                // becomes 12, while "1.5" fails, shows the message and returns
                                // false.
                                case VeltalinSqlDbType.Integer:
                                case VeltalinSqlDbType.SmallInt:
                                case VeltalinSqlDbType.Bit:
                                case VeltalinSqlDbType.TinyInt:
                                    {
                                        try
                                        {
                                            int v = Convert.ToInt32(val);
                                            p.Value = v;
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                case VeltalinSqlDbType.BigInt:
                                    {
                                        try
                                        {
                                            long v = Convert.ToInt64(val);
                                            p.Value = v;
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                // Binary types take the typed text as ISO-8859-1 bytes, one per
                                // character; for example "AB" becomes 0x41 0x42.
                                case VeltalinSqlDbType.LVarBinary:
                                case VeltalinSqlDbType.VarBinary:
                                case VeltalinSqlDbType.Blob:
                                    {
                                        try
                                        {
                                            Encoding rightEncoding = Encoding.GetEncoding("iso-8859-1");
                                            p.Value = rightEncoding.GetBytes(val);
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                case VeltalinSqlDbType.Numeric:
                                    {
                                        try
                                        {
                                            decimal v = Convert.ToDecimal(val);
                                            p.Value = v;
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                // Money values go through double, like Float and Real.
                                case VeltalinSqlDbType.Float:
                                case VeltalinSqlDbType.Real:
                                case VeltalinSqlDbType.Money:
                                    {
                                        try
                                        {
                                            double v = Convert.ToDouble(val);
                                            p.Value = v;
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                // Date, Time and TimeStamp all parse with Convert.ToDateTime in
                                // the current culture. A time typed alone, such as "10:30", gets
                                // today's date.
                                case VeltalinSqlDbType.Date:
                                    {
                                        try
                                        {
                                            DateTime v = Convert.ToDateTime(val);
                                            p.Value = v;
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                case VeltalinSqlDbType.Time:
                                    {
                                        try
                                        {
                                            DateTime v = Convert.ToDateTime(val);
                                            p.Value = v;
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                case VeltalinSqlDbType.TimeStamp:
                                    {
                                        try
                                        {
                                            DateTime v = Convert.ToDateTime(val);
                                            p.Value = v;
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Invalid value for parameter # " + i, "Error");
                                            return false;
                                        }
                                        break;
                                    }
                                // Character types are passed through as typed.
                                case VeltalinSqlDbType.Char:
                                case VeltalinSqlDbType.LVarChar:
                                case VeltalinSqlDbType.VarChar:
                                    {
                                        string v = Convert.ToString(val);
                                        p.Value = v;
                                        break;
                                    }
                                // Any other type aborts with a message and false.
                                default:
                                    MessageBox.Show("Unsupported type for parameter # " + i, "Error");
                                    return false;
                            }
                        }
                    }
                }
                i++;
            }
        }
        return true;
    }

    /// <summary>
    /// Turns a server error position in s into a selection start and length. s is split on space,
    /// comma and "(", and curPos adds each word's length plus one delimiter until it reaches
    /// errorPos. For "select a,b from t" with errorPos 9, the loop stops at i = 2 ("b") with curPos
    /// 10.
    /// </summary>
    internal void ShowErrorPos(int err, int errorPos, string s)
    {
        string delims = " ,(";
        char[] split_sym = delims.ToCharArray();
        string[] words = new string[0];
        if (null != s)
            words = s.Split(split_sym);

        int i;
        int start = 0;
        int curPos = 0;

        for (i = 0; i < words.Length; i++)
        {
            curPos += words[i].Length;

            if (errorPos <= curPos)
                break;

            curPos++;
        }

        int len = 1;
        // For -20003 the highlight spans the previous word, its delimiter and the current word. In
        // the example, start = 10 - 1 - 1 - 1 = 7 and len = 3, which covers "a,b".
        if (err == -20003)
        {
            if (i > 0)
                start = curPos - words[i].Length - words[i - 1].Length - 1;

            len = curPos - start;
        }
        else
            if (err == -20005)
            {
                // For -20005 only the current word is highlighted. In the example, start = 9 and
                // len = 1 select "b". Any other code marks the single character at errorPos.
                start = curPos - words[i].Length;
                len = words[i].Length;
            }
            else
                start = errorPos;

        // The statement tab selects the span in whichever editor is active. Focus goes to
        // execButton when the single-line combo is used.
        if (tabControl1.SelectedTab == statementPage)
        {
            if (multiTSB.Checked)
            {
                statementTB.Focus();
                if (len > 0)
                    statementTB.Select(start, len);
            }
            else
            {
                execButton.Focus();
                if (len > 0)
                    statementCombo.Select(start, len);
            }
        }
        else
        {
            // Other tabs get a marker line in the results, such as "---------^" for start 9 and
            // length 1.
            string blanks = new string('-', start);
            string uparrows = new string('^', len);
            resultTB.AppendText(blanks + uparrows + "\n");
        }
    }

    /// <summary>
    /// Resets the script progress bar and loads the chosen file through LoadScript.
    /// </summary>
    private void loadTSB_Click(object sender, EventArgs e)
    {
        scriptProgressBar.Value = 0;
        OpenFileDialog dlg = new OpenFileDialog();

        dlg.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
        dlg.FilterIndex = 1;
        dlg.RestoreDirectory = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            LoadScript(dlg.FileName);
        }
    }

    /// <summary>
    /// Runs a chosen file straight through without loading it into the editor. The suggested output
    /// name swaps the extension for ".txt", so "scripts\load.sql" suggests "scripts\load.txt".
    /// </summary>
    private void runTSB_Click(object sender, EventArgs e)
    {
        scriptProgressBar.Value = 0;
        OpenFileDialog dlg = new OpenFileDialog();

        dlg.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
        dlg.FilterIndex = 1;
        dlg.RestoreDirectory = true;

        if (dlg.ShowDialog() == DialogResult.OK)
        {
            int pos = dlg.FileName.LastIndexOf('.');
            string outFilenameMod = "";
            if (pos != -1)
                outFilenameMod = dlg.FileName.Substring(0, pos);
            else
                outFilenameMod = dlg.FileName;
            outFilenameMod += ".txt";

            RunOptions opt = new RunOptions();
            opt.FileName = outFilenameMod;
            opt.ScriptName = dlg.FileName;
            if (opt.ShowDialog() == DialogResult.Cancel)
                return;

            // A null name from the options dialog means no output file. Otherwise the named file
            // is created or overwritten.
            if (opt.FileName != null)
                ss.outFile = new StreamWriter(opt.FileName);
            else
                ss.outFile = null;
            ss.scriptRun = true;
            ss.scriptMode = opt.Mode;
            scriptTB.Clear();
            resultTB.Clear();
            scriptName.Text = "Current Script : " + outFilenameMod;
            runB.Enabled = sstepB.Enabled = false;
            pauseB.Text = "&Stop";
            runScript = true;
            // RUNNING keeps the read loop going. The DoEvents calls inside the loop let UI events
            // run, so anything that changes scState stops the run before the next line is read.
            scState = SC_STATE.RUNNING;

            /* 
             * Run script file from beginning to end
             */
            CheckState cs = echoCB.CheckState;
            // Echo is switched off for the run, and the saved state is restored afterwards.
            echoCB.CheckState = CheckState.Unchecked;
            StreamReader sr = new StreamReader(dlg.FileName);
            string statement = "", line;
            int i = 1;
            scriptProgressBar.Style = ProgressBarStyle.Marquee;
            Application.DoEvents();
            while ((scState == SC_STATE.RUNNING) && ((line = sr.ReadLine()) != null))
            {
                // Only lines with "--" in the very first column are skipped, before trimming; "
                // -- x" is kept and joined into the statement.
                if (!line.StartsWith("--"))
                {
                    line = line.Trim();
                    // Trimmed lines are joined with a single space, so a statement split across
                    // lines keeps its tokens apart at each line break.
                    statement = (statement.Length > 0 ? statement + " " : "") + line;
                    // A statement ends only when a trimmed line ends with ";". Two statements on
                    // one line are passed together, and text after the last semicolon in the file
                    // never runs.
                    if (line.EndsWith(";"))
                    {
                        if (ss.scriptMode != RUN_MODE.SCREEN)
                        {
                            // Outside SCREEN mode, progress is logged for statement 1 and then
                            // every tenth: 10, 20, 30.
                            if (i == 1 || (i % 10 == 0))
                                resultTB.AppendText("Executing statement # " + i + "\n");
                        }
                        Application.DoEvents();
                        ss.RunSingleLine(statement);
                        statement = "";
                        i++;
                    }
                }
            }
            // Cleanup restores the buttons, progress bar style, echo and state, and closes the
            // output file whether the script ended or was stopped.
            sr.Close();

            if (ss.scriptMode != RUN_MODE.SCREEN)
            {
                if (scState == SC_STATE.RUNNING)
                    resultTB.AppendText("Executed last script statement\n");
                resultTB.AppendText("Script ended\n");
            }

            Cursor.Current = Cursors.Default;
            scriptProgressBar.Style = ProgressBarStyle.Blocks;
            echoCB.CheckState = cs;
            scState = SC_STATE.STOPPED;
            runB.Enabled = sstepB.Enabled = true;
            pauseB.Text = "&Pause/Stop";
            if (ss.outFile != null)
                ss.outFile.Close();
            ss.outFile = null;
            ss.scriptRun = false;
        }
    }

    /// <summary>
    /// scriptFileName is set before the file is opened, so saveTSB_Click targets this name even if
    /// reading fails. The statement tab takes the whole file in multi-line mode, or only its first
    /// line in the combo. The scripts tab resets its panes and hands the text to ss.ParseScript.
    /// Errors are shown in a message box, and checkScriptTB is set only on success.
    /// </summary>
    private void LoadScript(string fileName)
    {
        try
        {
            scriptFileName = fileName;
            StreamReader sr = new StreamReader(fileName);
            if (tabControl1.SelectedTab == statementPage)
            {
                if (multiTSB.Checked)
                {
                    statementTB.Text = sr.ReadToEnd();
                }
                else
                {
                    statementCombo.Text = sr.ReadLine();
                }
            }
            else if (tabControl1.SelectedTab == scriptPage)
            {
                activeLine = 0;
                string s = sr.ReadToEnd();
                scriptName.Text = "Current Script : " + fileName;
                ScriptStatements.Rows.Clear();
                scriptTB.Text = "";
                resultTB.Text = "";
                pauseB.Text = "&Continue";
                pauseB.Enabled = false;
                sstepB.Enabled = true;
                Refresh();
                // roTSB is unchecked just before ParseScript reads it, so the parse always
                // receives false.
                roTSB.Checked = false;
                sqlTSB.Checked = true;
                scriptLength = s.Length;
                Refresh();
                ss.ParseScript(ScriptStatements, s, roTSB.Checked);
                Refresh();
            }
            sr.Close();
            checkScriptTB = true;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error : " + ex.Message, "Error");
        }
    }

    /// <summary>
    /// Saves the active editor's text. The scripts tab rejoins its lines with CRLF and adds none
    /// after the last line, so ["a","b"] gives "a\r\nb" and ["a","b",""] gives "a\r\nb\r\n".
    /// </summary>
    internal void saveTSB_Click(object sender, EventArgs e)
    {
        Stream myStream;
        SaveFileDialog saveFileDialog1 = new SaveFileDialog();

        saveFileDialog1.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
        saveFileDialog1.FilterIndex = 1;
        saveFileDialog1.FileName = scriptFileName;
        saveFileDialog1.RestoreDirectory = true;

        string s = "";
        if (tabControl1.SelectedTab == statementPage)
        {
            if (multiTSB.Checked)
                s = statementTB.Text;
            else
                s = statementCombo.Text;
        }
        else if (tabControl1.SelectedTab == scriptPage)
        {
            string[] strArr;
            strArr = scriptTB.Lines;
            int i;
            if (strArr.Length > 0)
            {
                for (i = 0; i < strArr.Length - 1; i++)
                    s += strArr[i] + "\r\n";
                if (strArr[i].Length > 0)
                    s += strArr[i];
            }
        }
        // Empty text saves nothing. With saveAS set, the dialog always opens and saveAS is cleared
        // even on Cancel. Otherwise a known scriptFileName is overwritten without asking, and only
        // an empty name opens the dialog. The name picked in the dialog is not stored in
        // scriptFileName.
        if (s.Length > 0)
        {
            if (saveAS)
            {
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        StreamWriter sw = new StreamWriter(myStream);
                        sw.Write(s);
                        sw.Close();
                    }
                }
                saveAS = false;
            }
            else
                if (scriptFileName.Length > 0)
                {
                    StreamWriter sw = new StreamWriter(scriptFileName);
                    sw.Write(s);
                    sw.Close();
                    return;
                }
                else if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    if ((myStream = saveFileDialog1.OpenFile()) != null)
                    {
                        StreamWriter sw = new StreamWriter(myStream);
                        sw.Write(s);
                        sw.Close();
                    }
                }
        }
    }
}
}
