/*
 * Drives the script editor tab and several other form handlers. The editor has two modes, chosen
 * by readOnly. In read-only mode, breakpoints live in rowBreakPoint and activeLine is a text line
 * of scriptTB. In edit mode, ss.ParseScript fills the ScriptStatements table with rows (Start,
 * Length, Type, Statement, BreakP), and activeLine is a row index. Mouse clicks, context-menu
 * opening and breakpoint toggling move activeLine back to the start of its statement and then
 * invalidate scriptsLeftPanel, whose Paint handler draws breakpoint circles and a green arrow
 * beside the visible lines. The file also sorts the items grid, handles help keywords, server
 * selection, discovery, drag-and-drop loading and large-object viewing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;
using TorraTra.Helper;

using System.Security.Cryptography.X509Certificates;

namespace veltalinSqlExplorer
{
    public partial class Form1 : Form, IPlugin

    {

        /// <summary>
        /// Draws the gutter beside scriptTB. Each breakpoint is an 11x11 circle at x 0, three
        /// pixels below the top of its line: outlined when breakPointsDisabled is set, filled
        /// otherwise. The current statement gets a green right-pointing triangle. Example: a line
        /// whose top is at Y 32 gets a circle in the box (0,35)-(11,46) and the triangle
        /// (3,35),(12,40),(3,45). Only lines whose top lies between 0 and the panel height are
        /// drawn, so scrolling changes which markers appear.
        /// </summary>
        private void scriptsLeftPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

            // Holds the character index of the line start being drawn; -1 means nothing to draw.
            int pos = -1;

            // Paints through a Graphics made for the panel and not through e.Graphics; it is
            // disposed once both markers and the arrow are drawn.
            Graphics g = scriptsLeftPanel.CreateGraphics();

            // The background is repainted only while the editor holds text, which wipes markers
            // left from the previous paint.
            if (scriptTB.Text.Length > 0)
            {
                g.Clear(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlLight));
            }

            // In read-only mode, rowBreakPoint is indexed by text line, so entry i marks line i of
            // scriptTB.
            if (readOnly)
            {

                // this code is here just to draw breakpoints when a script is loaded (and running) in scriptTB

                for (int i = 0; i < rowBreakPoint.Length; i++)
                {
                    // Returns -1 for a line index past the end of the text, which the pos check
                    // below skips.
                    pos = scriptTB.GetFirstCharIndexFromLine(i);

                    if (rowBreakPoint[i] && pos >= 0)
                    {
                        Point brkStPt = scriptTB.GetPositionFromCharIndex(pos);
                        // A negative Y means the line is scrolled above the visible area.
                        if (brkStPt.Y >= 0)
                        {
                            // A Y at or past the panel height means the line is below the visible
                            // area, so it gets no marker.
                            if (brkStPt.Y < scriptsLeftPanel.Size.Height)
                            {
                                // An outline marks a breakpoint that is kept but disabled; a
                                // filled circle marks an active one.
                                if (breakPointsDisabled)
                                {
                                    Pen brkMarkerP = new Pen(System.Drawing.Color.Red, 1);
                                    g.DrawEllipse(brkMarkerP, 0, brkStPt.Y + 3, 11, 11);
                                }
                                else
                                {
                                    SolidBrush brkMarkerB = new SolidBrush(System.Drawing.Color.Red);
                                    g.FillEllipse(brkMarkerB, 0, brkStPt.Y + 3, 11, 11);
                                }
                            }
                        }
                    }
                }



            }
            else
            {
                // In edit mode, breakpoints come from the parsed rows. BreakP holds either DBNull
                // (no breakpoint) or true, and the type test skips the DBNull rows.
                foreach (DataRow dr in ScriptStatements.Rows)
                {
                    object BrkPoint = dr["BreakP"];
                    if (BrkPoint is System.Boolean)
                    {
                        if ((bool)BrkPoint)
                        {
                            // Start is the row's character offset into scriptTB.Text, so it can be
                            // passed straight to GetPositionFromCharIndex.
                            pos = (int)dr["Start"];
                            if (pos >= 0)
                            {
                                Point brkStPt = scriptTB.GetPositionFromCharIndex(pos);
                                if (brkStPt.Y >= 0)
                                {
                                    if (brkStPt.Y < scriptsLeftPanel.Size.Height)
                                    {

                                        if (breakPointsDisabled)
                                        {
                                            Pen brkMarkerP = new Pen(System.Drawing.Color.Red, 1);
                                            g.DrawEllipse(brkMarkerP, 0, brkStPt.Y + 3, 11, 11);
                                        }
                                        else
                                        {
                                            SolidBrush brkMarkerB = new SolidBrush(System.Drawing.Color.Red);
                                            g.FillEllipse(brkMarkerB, 0, brkStPt.Y + 3, 11, 11);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Reset so the arrow is drawn only if the mode-specific lookup below finds a valid
            // start.
            pos = -1;

            if (readOnly)
            {
                // Clamps a stale activeLine to the last text line. Example: with scriptLineCount
                // 10 and activeLine 12, activeLine becomes 9. With 0 lines it becomes -1, and no
                // arrow is drawn.
                if (activeLine >= scriptLineCount)
                {
                    activeLine = scriptLineCount - 1;
                }

                if (activeLine >= 0 && scriptLineCount > 0 && activeLine < scriptLineCount)
                {
                    pos = scriptTB.GetFirstCharIndexFromLine(activeLine);
                }
            }
            else if (!readOnly)
            {
                // The same clamp applies against the row count of ScriptStatements, since
                // activeLine indexes rows in this mode.
                if (activeLine >= ScriptStatements.Rows.Count)
                {
                    activeLine = ScriptStatements.Rows.Count - 1;
                }

                if (activeLine >= 0 && ScriptStatements.Rows.Count > 0 && activeLine < ScriptStatements.Rows.Count)
                {
                    // The arrow is placed at the row's Start offset, the first character of the
                    // statement row.
                    DataRow dr = (DataRow)ScriptStatements.Rows[activeLine];
                    pos = (int)dr["Start"];
                }
            }

            if (pos >= 0)
            {
                Point startPt = scriptTB.GetPositionFromCharIndex(pos);
                if (startPt.Y >= 0)
                {
                    if (startPt.Y < scriptsLeftPanel.Size.Height)
                    {
                        // The three points form a triangle 9 pixels wide and 10 high that points
                        // right, lined up with the breakpoint circle.
                        SolidBrush p = new System.Drawing.SolidBrush(System.Drawing.Color.LimeGreen);
                        System.Drawing.Point point1 = new System.Drawing.Point(3, startPt.Y + 3);
                        System.Drawing.Point point2 = new System.Drawing.Point(12, startPt.Y + 8);
                        System.Drawing.Point point3 = new System.Drawing.Point(3, startPt.Y + 13);
                        System.Drawing.Point[] curvePoints = {point1, point2, point3};
                        g.FillPolygon(p,curvePoints);

                    }
                }
            }
         
            g.Dispose();
        }

        /// <summary>
        /// Re-parses the whole script on every edit unless a parse is already flagged as running.
        /// The caret and both scroll positions are saved first and restored afterwards, because
        /// changing and parsing the text would otherwise move the view. Window updates are locked
        /// in between to avoid flicker.
        /// </summary>
        private void scriptTB_TextChanged(object sender, EventArgs e)
        {
            if (!parsing)
            {
                int saveSelPos = scriptTB.SelectionStart;
                int saveV = scriptTB.GetVScrollBarPos();
                int saveH = scriptTB.GetHScrollBarPos();
                scriptTB.LockWindowUpdate();
                
                // Ensures the text ends with a newline before parsing, so the last line is
                // terminated like the others.
                if (!scriptTB.Text.EndsWith("\n"))
                {
                    scriptTB.Text = scriptTB.Text + '\n';
                }
                
                // Rebuilds ScriptStatements from the current text. Its Start and Length values are
                // what FindActiveLine and the gutter painting later rely on.
                ss.ParseScript(ScriptStatements, scriptTB.Text, false);
                scriptTB.UnLockWindowUpdate();
                // Restore the caret before scrolling, so the saved scroll position wins over any
                // scrolling that setting the caret causes.
                scriptTB.SelectionStart = saveSelPos;

                scriptTB.Scroll(saveH, saveV);
                scriptTB.Refresh();
            }
        }

        private void SearchStmtStart(bool forward)
        {
            bool start = false;
            
            while (!start && (
                    (!forward && activeLine > 0) ||
                    (forward && activeLine < scriptLineCount - 1))
                    )
            {

                if (forward)
                {
                    activeLine++;
                }
                else
                {
                    activeLine--;
                }

                // A blank line splits into a single empty token, which matches no case and lets
                // the walk continue.
                String word = scriptTB.Lines[activeLine].Trim();
                String[] tokens = word.Split();
                switch (tokens[0].ToLower())
                {
                    case "select":
                    case "update":
                    case "insert":
                    case "delete":
                    case "drop":
                    case "grant":
                    case "revoke":
                    case "create":
                    case "alter":
                    case "call":
                    case "commit":
                    case "rollback":
                    case "connect":
                    case "begin":
                    case "set":
                    case "spool":
                    case "echo":
                    case "column":

                        start = true;
                        break;

                }

                if (activeLine == 0 && !start)
                {
                    forward = true;
                }
            }
        }


        /// <summary>
        /// Runs the size check once per loaded script, using the checkScriptTB flag. Above 50000
        /// characters, roTSB is checked and sqlTSB unchecked; above 20000, only sqlTSB is
        /// unchecked. Example: a 30000-character script loses syntax highlighting but stays
        /// editable. It then moves the caret to the click point. A left click outside parsing
        /// recomputes activeLine and repaints the gutter.
        /// </summary>
        private void scriptTB_MouseDown(object sender, MouseEventArgs e)
        {
            if (checkScriptTB)
            {
                checkScriptTB = false;

                if (scriptLength > 50000)
                {
                    roTSB.Checked = true;
                    sqlTSB.Checked = false;
                    MessageBox.Show("The script is considered \"very large\".\n\n "+
                        "Editing TextBox has been set to" + '"' + "Readonly" + '"' + " mode.\n" + "and\n" +
                        '"' + "Syntax Highlighting" + '"' + " has been set to" + '"' + "Off" + '"' + " mode.",
                        "Scripts Evaluation",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (scriptLength > 20000)
                {
                    sqlTSB.Checked = false;
                    MessageBox.Show("The script is considered " + '"' + "large" + '"' + ".\n\n" +
                        '"' + "Syntax Highlighting" + '"' + " has been set to" + '"' + "Off" + '"' + ".",
                        "Scripts Evaluation",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Moves the caret under the pointer for every button, so a right click also
            // repositions it. The context menu and setBreakpointMI_Click read SelectionStart and
            // so act on the clicked position.
            int charIndex = this.scriptTB.GetCharIndexFromPosition(new Point(e.X, e.Y));
            this.scriptTB.SelectionStart = charIndex;

            if (!parsing && e.Button == MouseButtons.Left)
            {
                if (readOnly)
                {
                    // readOnly .. TextBox Panel

                    // NOTE: always use scriptTB.GetPositionFromCharIndex() *not*
                    // scriptTB.PointToClient() and then scriptTB.GetPositionFromCharIndex()
                    // because scrolling the scriptTB causes unpredictable locations
                    // i.e., the scriptTB.PointToclient() is inconsistent

                    int pos = this.scriptTB.GetCharIndexFromPosition(new Point(e.X, e.Y));
                    // A line ending with ";" is kept as the statement position as is. Any other
                    // line makes SearchStmtStart walk up to the nearest line that starts with a
                    // keyword.
                    activeLine = scriptTB.GetLineFromCharIndex(pos);

                    if (activeLine >= 0 && activeLine < scriptTB.Lines.Length &&
                        !scriptTB.Lines[activeLine].Trim().EndsWith(";"))
                    {
                        SearchStmtStart(false);
                    }
                }
                else
                {

                    // ! readOnly .. DataGridView Panel

                    int currIndex = scriptTB.SelectionStart;
                    // Maps the caret offset to a ScriptStatements row, which is the unit the
                    // edit-mode gutter draws.
                    activeLine = FindActiveLine(currIndex);

                    // activeLine is an index into ScriptStatements here. The walk moves up while
                    // the previous row is a Statement without a closing ";". dr is always the
                    // row just above activeLine.
                    if (activeLine > 0) // look for the beginning of the statement
                    {
                        // Example: rows 3 "select a" and 4 "from t" have no ";", row 2 ends with
                        // ";", and the click is in row 5. activeLine goes from 5 to 4 to 3 and
                        // stops, because row 2 is terminated.
                        DataRow dr = (DataRow)(ScriptStatements.Rows[activeLine - 1]);

                        while (activeLine > 0 &&
                            (String)dr["Type"] == "Statement" &&
                            !((string)dr["Statement"]).Trim().EndsWith(";"))
                        {
                            activeLine--;
                            // Math.Max keeps the index at 0 when activeLine reaches 0, where the
                            // loop condition then ends the walk.
                            dr = (DataRow)(ScriptStatements.Rows[Math.Max(activeLine - 1, 0)]);
                        }
                    }
                }

                // Repaint the gutter so the arrow follows the new activeLine.
                scriptsLeftPanel.Invalidate();
                return;

            }
        }

        /// <summary>
        /// Returns the first row whose range from Start to Start + Length, both ends included,
        /// contains cpos. An offset on the boundary between two rows therefore goes to the earlier
        /// one. If no row matches, or the table is empty, it returns 0. Example: rows (Start 0,
        /// Length 10) and (11, 5) map 10 to row 0, 11 to row 1, and 99 to 0.
        /// </summary>
        private int FindActiveLine(int cpos)
        {
            int idx = 0;
            foreach (DataRow dr in ScriptStatements.Rows)
            {
                int start = (int)dr["Start"];
                int length = (int)dr["Length"];
                if (cpos >= start && cpos <= (start + length))
                {
                    break;
                }
                idx++;
            }
            if (idx < ScriptStatements.Rows.Count)
            {
                return idx;
            }
            return 0;
        }

        /// <summary>
        /// Marker positions come from GetPositionFromCharIndex, which changes with scrolling, so
        /// the gutter is redrawn on every vertical scroll.
        /// </summary>
        private void scriptTB_VScroll(object sender, EventArgs e)
        {
            scriptsLeftPanel.Invalidate();
        }
        private void clearRsMI_Click(object sender, EventArgs e)
        {
            resultTB.Clear();
        }

        private void copyRsMI_Click(object sender, EventArgs e)
        {
            // Places the selected result text on the clipboard.
            Clipboard.SetDataObject(resultTB.SelectedText);
        }

        private void copyMI_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(scriptTB.SelectedText);
        }

        private void pasteMI_Click(object sender, EventArgs e)
        {
            // Only plain-text clipboard content is pasted; any other format shows a message
            // instead.
            DataFormats.Format fmt = DataFormats.GetFormat(DataFormats.Text);
            if (scriptTB.CanPaste(fmt))
            {
                scriptTB.Paste(fmt);
            }
            else
            {
                MessageBox.Show("The data format that you attempted to paste is not supported.");
            }
        }

        /// <summary>
        /// Runs the selected text as one statement through ss.ExecStmt. Newlines and tabs become
        /// spaces first; carriage returns stay as they are. An empty selection does nothing.
        /// </summary>
        private void execSelMI_Click(object sender, EventArgs e)
        {
            string sql = scriptTB.SelectedText;
            sql = sql.Replace("\n", " ");
            sql = sql.Replace("\t", " ");
            if (sql.Length > 0)
            {                
               ss.ExecStmt(sql);
            }
        }

        /// <summary>
        /// Same clean-up as execSelMI_Click, but the selection is sent to ExecPlan instead of being
        /// executed.
        /// </summary>
        private void execPSelMI_Click(object sender, EventArgs e)
        {
            string sql = scriptTB.SelectedText;
            sql = sql.Replace("\n", " ");
            sql = sql.Replace("\t", " ");
            if (sql.Length > 0)
            {
                ExecPlan(sql);
            }
        }

        private void clearScMI_Click(object sender, EventArgs e)
        {
            // Resets the script view: clears the parsed rows and text, sets the pause button back
            // to a disabled "Continue", and enables single-step.
            scriptName.Text = "Current Script : ";
            ScriptStatements.Rows.Clear();
            scriptTB.Text = "";
            pauseB.Text = "&Continue";
            pauseB.Enabled = false;
            sstepB.Enabled = true;

        }

        /// <summary>
        /// Sets stopLine from the caret's text line, walks it back to the first row of its
        /// statement, then sets running and starts the run through runB_Click. If nothing has been
        /// parsed yet, the text is parsed first, with "\n" widened to "\r\n" (unlike
        /// scriptTB_TextChanged, which passes the text unchanged). The walk here stops at 1 rather
        /// than 0. Example: stopLine 5 with rows 4 and 3 unterminated and row 2 ending in ";" ends
        /// at 3.
        /// </summary>
        private void runToMI_Click(object sender, EventArgs e)
        {
            if (!parsing)
            {
                if (ScriptStatements.Rows.Count == 0)
                {
                    // if the scripts has not been paresed before then
                    // call ss.ParseScript

                    ss.ParseScript(ScriptStatements, scriptTB.Text.Replace("\n", "\r\n"), false);
                }

                int scriptTBCursor = scriptTB.SelectionStart;
                stopLine = scriptTB.GetLineFromCharIndex(scriptTBCursor);

                if (stopLine > 0 &&
                    stopLine < ScriptStatements.Rows.Count)
                {

                    // look for the beginning of the statement

                    DataRow dr = (DataRow)(ScriptStatements.Rows[stopLine - 1]);

                    while (stopLine > 1 &&
                        (String)dr["Type"] == "Statement" &&
                        !((string)dr["Statement"]).Trim().EndsWith(";"))
                    {
                        stopLine--;
                        dr = (DataRow)(ScriptStatements.Rows[stopLine - 1]);
                    }
                }

                // running is set before runB_Click, so that handler sees a run-to request with
                // stopLine already set.
                running = true;
                runB_Click(sender, e);

            }
        }

        /// <summary>
        /// Refreshes the menu before it opens. Run To is enabled only in edit mode, the two execute
        /// items only with a selection, and Paste only when plain text can be pasted. It then
        /// recomputes activeLine from the caret, as scriptTB_MouseDown does, and labels
        /// setBreakpointMI "Set" or "Clear" from the current state. setBreakpointMI_Click later
        /// reads that label to decide what to do.
        /// </summary>
        private void scriptTBContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (readOnly)
            {
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(runToMI)].Enabled = false;
            }
            else
            {
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(runToMI)].Enabled = true;
            }

            if (scriptTB.SelectedText.Length > 0)
            {
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(execSelMI)].Enabled = true;
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(execPSelMI)].Enabled = true;
            }
            else
            {
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(execSelMI)].Enabled = false;
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(execPSelMI)].Enabled = false;
            }

            DataFormats.Format fmt = DataFormats.GetFormat(DataFormats.Text);
            if (scriptTB.CanPaste(fmt))
            {
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(pasteMI)].Enabled = true;
            }
            else
            {
                scriptTBContextMenu.Items[scriptTBContextMenu.Items.IndexOf(pasteMI)].Enabled = false;
            }

            if (readOnly)
            {
                // readOnly .. TextBox Panel

                int scriptTBCursor = scriptTB.SelectionStart;
                activeLine = scriptTB.GetLineFromCharIndex(scriptTBCursor);

                if (activeLine >= 0 && activeLine < scriptTB.Lines.Length &&
                    !scriptTB.Lines[activeLine].Trim().EndsWith(";"))
                {
                    SearchStmtStart(false);
                }


                // Lines past the end of rowBreakPoint leave the label unchanged.
                if (activeLine < rowBreakPoint.Length)
                {
                    if (rowBreakPoint[activeLine])
                    {
                        setBreakpointMI.Text = "Clear Breakpoint";
                    }
                    else
                    {
                        setBreakpointMI.Text = "Set Breakpoint";
                    }
                }

            }
            else
            {
                // ! readOnly .. DataGridView Panel

                int scriptTBCursor = scriptTB.SelectionStart;
                activeLine = scriptTB.GetLineFromCharIndex(scriptTBCursor);
                activeLine = FindActiveLine(scriptTBCursor);

                // Backup to first row in the statement
                if (ScriptStatements.Rows.Count > 0)
                {
                    // Same upward walk as scriptTB_MouseDown, so the label reflects the breakpoint
                    // on the statement's first row.
                    DataRow dr = (DataRow)(ScriptStatements.Rows[Math.Max(activeLine - 1, 0)]);

                    while (activeLine > 0 &&
                        (String)dr["Type"] == "Statement" &&
                        !((string)dr["Statement"]).Trim().EndsWith(";"))
                    {
                        activeLine--;
                        dr = (DataRow)(ScriptStatements.Rows[Math.Max(activeLine - 1, 0)]);
                    }
                    dr = (DataRow)(ScriptStatements.Rows[activeLine]);

                    // A DBNull BreakP means no breakpoint. Any stored value, which
                    // setBreakpointMI_Click writes only as true, counts as set.
                    if (dr["BreakP"] == System.DBNull.Value)
                    {
                        setBreakpointMI.Text = "Set Breakpoint";
                    }
                    else
                    {
                        setBreakpointMI.Text = "Clear Breakpoint";
                    }
                }
            }
        }

        /// <summary>
        /// Clicking the same header again flips the sort direction. Clicking a different header
        /// resets to ascending, clears the old column's glyph and remembers the new column. When no
        /// previous column is recorded, the direction is simply ascending. Only columns with
        /// programmatic sort mode are sorted, using RowComparer with the chosen order and column
        /// index, and their header glyph is updated to match.
        /// </summary>
        private void itemsDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

            if (oldColumnIndex != -1)
            {
                if (oldColumnIndex == e.ColumnIndex)
                {
                    if (direction == ListSortDirection.Ascending)
                        direction = ListSortDirection.Descending;
                    else
                        direction = ListSortDirection.Ascending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                    itemsDataGridView.Columns[oldColumnIndex].HeaderCell.SortGlyphDirection = SortOrder.None;
                    oldColumnIndex = e.ColumnIndex;
                }
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }
            if (itemsDataGridView.Columns[e.ColumnIndex].SortMode == DataGridViewColumnSortMode.Programmatic)
            {
                itemsDataGridView.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                itemsDataGridView.Sort(new RowComparer(direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending, e.ColumnIndex));
            } 
        }

        /// <summary>
        /// While a connection is open, each tick runs the fixed call statement. Any exception is
        /// swallowed, so a failed call never stops the timer or reaches the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (conn != null && conn.Connected)
            {
                try
                {
                    VeltalinSqlCommand cmd = conn.CreateCommand("call admin.sql_get_idcase()");
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
            }


        }

        private void debugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the debug flags dialog against the current connection.
            DebugFlags df = new DebugFlags();
            df.ShowDialog(conn);
        }

        /// <summary>
        /// Supplies virtual-mode cells from objects, where each entry is a string array for one
        /// row, indexed by column. Rows past the end of objects get no value, and any exception
        /// during the lookup leaves the cell value unset.
        /// </summary>
        private void DataGridView_CellValueNeeded(object sender, System.Windows.Forms.DataGridViewCellValueEventArgs e)
        {
            try
            {
                if (objects.Count > e.RowIndex)
                {
                    e.Value = ((string[])objects[e.RowIndex])[e.ColumnIndex];
                }
            }
            catch (Exception)
            {

            }
        }

       
        private void scriptTB_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is loaded. Its path is also kept in arg.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
            arg = files[0];

            if (arg != null)
            {
                LoadScript(arg);
            }
        }

        /// <summary>
        /// Accepts only file drops, the only kind scriptTB_DragDrop reads.
        /// </summary>
        private void scriptTB_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the About dialog with a fixed product title. The application icon is converted
            // to a bitmap when GetImages returns one; otherwise no image is set.
            About a = new About();
            System.Drawing.Icon ico = GetImages();
            if (ico != null)
            {
                System.Drawing.Bitmap bmp = ico.ToBitmap();
                a.Bmp = bmp;
            }
            a.Product = "c-treeACE SQL Explorer";
            a.ShowDialog();
        }

        private void helpContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, helpProvider1.HelpNamespace);
        }

        private void helpIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelpIndex(this, helpProvider1.HelpNamespace);
        }

        private void helpSearchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help search page with an empty search string.
            Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.Find, "");
        }

        /// <summary>
        /// Chooses the tree's F1 help keyword by node depth: 0 is server, 1 database, 2 user, and 5
        /// or 6 indexes. At depth 3 the node's own text picks the topic through fetchNode, and at
        /// depth 4 its parent's text does. Example: a depth-4 node under "Views" maps to "Views
        /// Operations". Deeper nodes keep the previous keyword.
        /// </summary>
        internal void setTreeHelp()
        {
            if (treeView1.CurrentTreeNode != null)
            {
                TreeNode node = treeView1.CurrentTreeNode;
                switch (node.Level)
                {
                    case 0:
                        helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                        helpProvider1.SetHelpKeyword(treeView1, "Server Operations");
                        break;
                    case 1:
                        helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                        helpProvider1.SetHelpKeyword(treeView1, "Database Operations");
                        break;
                    case 2:
                        helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                        helpProvider1.SetHelpKeyword(treeView1, "User Operations");
                        break;
                    case 3:
                        fetchNode(node.Text);
                        break;
                    case 4:
                        fetchNode(node.Parent.Text);
                        break;
                    case 5: 
                    case 6:
                        helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                        helpProvider1.SetHelpKeyword(treeView1, "Indexes Operations");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a category node's text to its help keyword. Text not listed leaves the previous
        /// keyword in place.
        /// </summary>
        private void fetchNode(string node)
        {
            switch (node)
            {
                case "Tables":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "Table Operations");
                    break;
                case "System Tables":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "System Tables Operation");
                    break;
                case "Views":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "Views Operations");
                    break;
                case "Built-in Procedures":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "Built-in Procedures");
                    break;
                case "Procedures":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "Procedures");
                    break;
                case "User Defined Functions":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "User Defined Functions (UDF)");
                    break;
                case "Indexes":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "Indexes Operations");
                    break;
                case "Synonyms":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "Synonyms");
                    break;
                case "Triggers":
                    helpProvider1.SetHelpNavigator(treeView1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(treeView1, "Triggers");
                    break;
            }
        }

        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Blocks the records tab unless the current tree node's ImageIndex is 4, 5, 6 or 8. Any
        /// tab change is blocked while the connection is closed or loading is set; in that case the
        /// method returns before the help keyword is updated.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == recordsPage &&
                treeView1.CurrentTreeNode != null &&
                treeView1.CurrentTreeNode.ImageIndex != 4 &&
                treeView1.CurrentTreeNode.ImageIndex != 5 &&
                treeView1.CurrentTreeNode.ImageIndex != 6 &&
                treeView1.CurrentTreeNode.ImageIndex != 8)
            {
                e.Cancel = true;
            }
            if (conn.Connection.State == ConnectionState.Closed || loading)
            {
                e.Cancel = true;
                return;
            }

            setTabsHelp();
        }

        /// <summary>
        /// Sets the tab control's help keyword from the selected index, 0 to 3. Other indexes keep
        /// the previous keyword.
        /// </summary>
        private void setTabsHelp()
        {
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    helpProvider1.SetHelpNavigator(tabControl1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(tabControl1, "Startup");
                    break;
                case 1:
                    helpProvider1.SetHelpNavigator(tabControl1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(tabControl1, "SQL Statements Tab Page");
                    break;
                case 2:
                    helpProvider1.SetHelpNavigator(tabControl1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(tabControl1, "SQL Scripts Tab Page");
                    break;
                case 3:
                    helpProvider1.SetHelpNavigator(tabControl1, HelpNavigator.KeywordIndex);
                    helpProvider1.SetHelpKeyword(tabControl1, "Execution Plan Tab Page");
                    break;
            }
        }

        /// <summary>
        /// A right click records the cell under the pointer, or null outside the cells, and makes
        /// it current. LVBcontextMenuStrip_Opening and showAs both work from clickedCell.
        /// </summary>
        private void statementDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {

                // Get the row and column index of the cell

                // on which the mouse is clicked.

                DataGridView.HitTestInfo hitTest = statementDataGridView.HitTest(e.X, e.Y);


                // If outside the cells, clear the selection.

                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    clickedCell = statementDataGridView.Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex];
                }
                else
                {
                    clickedCell = null;
                }
                statementDataGridView.CurrentCell = clickedCell;
            }
        }

        /// <summary>
        /// The large-object menu opens only over a cell whose column Tag is "LVB". Otherwise it is
        /// cancelled, and also when no cell was right-clicked.
        /// </summary>
        private void LVBcontextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (clickedCell == null ||
                statementDataGridView.Columns[clickedCell.ColumnIndex].Tag == null ||
                (string)statementDataGridView.Columns[clickedCell.ColumnIndex].Tag != "LVB")
            {
                e.Cancel = true;
            }
        }

        private void showAsGenericDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAs(LVBViewer.ViewType.GENERIC);
        }

        private void showAsImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAs(LVBViewer.ViewType.IMAGE);
        }

        private void showAsStringToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showAs(LVBViewer.ViewType.STRING);
        }

        /// <summary>
        /// Reads the value one column to the right of the clicked cell as the field name and the
        /// value two columns to the right as the row number. The clicked column's name is passed as
        /// the file name. The row number falls back to 0 when conversion fails. Example: "17" gives
        /// 17 and "abc" gives 0. The dialog is then opened with the shared reader and the chosen
        /// view type.
        /// </summary>
        private void showAs(LVBViewer.ViewType viewType)
        {
            string fieldName = statementDataGridView.Rows[clickedCell.RowIndex].Cells[clickedCell.ColumnIndex + 1].Value.ToString();
            string tableName = statementDataGridView.Rows[clickedCell.RowIndex].Cells[clickedCell.ColumnIndex + 2].Value.ToString();
            string fileName = statementDataGridView.Columns[clickedCell.ColumnIndex].Name;

            int rowNo = 0;
            try
            {
                rowNo = Convert.ToInt32(tableName);
            }
            catch
            {

            }

            LVBViewer lvbv = new LVBViewer();
            lvbv.ShowDialog(conn, commonReader, fileName, fieldName, rowNo, viewType);
        }

        /// <summary>
        /// Reacts only to user-initiated check changes. The Checked assignments made in
        /// CheckAllChildNodes raise AfterCheck with TreeViewAction.Unknown, so they do not restart
        /// the cascade for each child.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown && e.Node.Nodes.Count > 0)
            {
                /* Calls the CheckAllChildsNodes method, passing in the current 
                Checked value of the TreeNode whose checked state changed. */
                this.CheckAllChildNodes(e.Node, e.Node.Checked);
            }
        }
        // Updates all child tree nodes recursively.
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            // Depth-first: each child is set before its own children are visited, so the whole
            // subtree ends up with the parent's state.
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    // If the current node has child nodes, call the CheckAllChildsNodes method recursively.
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }
        /// <summary>
        /// Opens the dump dialog on the current grid, pre-filled with the file and directory used
        /// last time, and stores the dialog's choices for the next call. The SQL text comes from
        /// statementCombo when it is visible, otherwise from statementTB.
        /// </summary>
        private void dumpRowsBT_Click(object sender, EventArgs e)
        {
            DumpRows dr = new DumpRows();

            dr.FileName = dumpFilename;
            dr.DirectoryName = dumpDirectory;

            string sql;
            if (statementCombo.Visible)
            {
                sql = statementCombo.Text;
            }
            else
            {
                sql = statementTB.Text;
            }

            dr.ShowDialog(conn, statementDataGridView, sql);
            dumpFilename = dr.FileName;
            dumpDirectory = dr.DirectoryName;
        }

        private void showRowNum_CheckedChanged(object sender, EventArgs e)
        {
            // Re-reads the table information so the tree reflects the changed row-number option.
            treeView1.ReadTableInfo(OBJECT.TABLES, "");
        }

        /// <summary>
        /// Creates the discovery helper lazily. Checking the button starts discovery on
        /// broadCastPort. Unchecking stops it and drops the instance, so the next check builds a
        /// new one.
        /// </summary>
        private void discoverTSB_Click(object sender, EventArgs e)
        {
            if (discovery == null)
            {
                discovery = new ServerDiscovery(this, treeView1);
            }

            if (discoverTSB.Checked)
            {
                discovery.Discover(broadCastPort);
            }
            else
            {
                discovery.StopDiscover();
                discovery = null;
            }
        }

        private void serverMngTSB_Click(object sender, EventArgs e)
        {
            // This local ss is the previously selected server name and shadows the ss field used
            // elsewhere in the form.
            string ss = serversCB.Text;
            ServerManager fm = new ServerManager();
            DialogResult rc = fm.ShowDialog(xmlFilename);
            if (rc == DialogResult.OK)
            {
                servers = ACEServers.GetServers();
                serversCB.Items.Clear();
                serversCB.Text = "";
                // defaultDone starts true, so the first server becomes firstFound, and every later
                // preferred server replaces it. The last preferred server therefore wins, or the
                // first one if none is preferred. Example: A, B (preferred), C (preferred) gives
                // C.
                bool defaultDone = true;
                if (servers.Items.Count > 0)
                {
                    ACEServer firstFound = null;
                    // loadingServers suppresses serversCB_SelectedIndexChanged while the list is
                    // refilled.
                    loadingServers = true;
                    foreach (ACEServer item in servers.Items)
                    {
                        serversCB.Items.Add(item.FriendlyName);
                        if (defaultDone || item.IsPreferred)
                        {
                            defaultDone = false;
                            firstFound = item;
                        }
                    }
                    loadingServers = false;
                    // The previously selected server is kept when its name still exists; otherwise
                    // firstFound becomes current.
                    ACEServer rbs = servers.GetServer(ss);
                    if (rbs != null)
                    {
                        SetCurrentServer(rbs);
                        serversCB.Text = rbs.FriendlyName;
                    }
                    else
                    {
                        if (firstFound != null)
                        {
                            serversCB.Text = firstFound.FriendlyName;
                            SetCurrentServer(firstFound);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Switches the connection defaults when a different server name is picked, unless the list
        /// is being refilled. While a connection is open, connectMI_Click is then invoked twice in
        /// a row.
        /// </summary>
        private void serversCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!loadingServers)
            {
                string ss = serversCB.SelectedItem.ToString();
                if (ss != currentServer.FriendlyName)
                {
                    ACEServer rbs = servers.GetServer(ss);
                    SetCurrentServer(rbs);
                    if (conn != null && conn.Connected)
                    {
                        connectMI_Click(null, null);
                        connectMI_Click(null, null);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the server's host, port, database, credentials, timeout, charset and SSL settings
        /// into the default fields. The timeout is also pushed to ss, so the query timeout takes
        /// effect without reconnecting.
        /// </summary>
        private void SetCurrentServer(ACEServer server)
        {
            currentServer = server;
            defaultServer = server.HostOrIP;
            defaultServerPort = server.SqlPortNumber;
            defaultDatabase = server.Database;
            defaultUser = server.UserName;
            defaultPassword = server.UserPassword;
            defaultQueryTimeOut = server.Timeout;
            defaultCharset = server.Charset;
            defaultSslMode = server.SslMode;
            defaultSslCert = server.SslCert;
            ss.QueryTimeOut = defaultQueryTimeOut;
        }

        /// <summary>
        /// Toggles the breakpoint on the statement under the caret. In read-only mode, it flips
        /// rowBreakPoint at the line SearchStmtStart settles on. In edit mode, it walks up to the
        /// first row of the statement, as the context menu does, and sets or clears that row's
        /// BreakP. The gutter is repainted in both modes.
        /// </summary>
        private void setBreakpointMI_Click(object sender, EventArgs e)
        {
            int cpos;
            if (readOnly)
            {
                cpos = scriptTB.SelectionStart;
                activeLine = scriptTB.GetLineFromCharIndex(cpos);

                if (activeLine >= 0 && activeLine < scriptTB.Lines.Length &&
                !scriptTB.Lines[activeLine].Trim().EndsWith(";"))
                {
                    SearchStmtStart(false);
                }

                if (activeLine < rowBreakPoint.Length)
                {
                    // Lines beyond the end of rowBreakPoint are ignored, so no toggle happens for
                    // them.
                    rowBreakPoint[activeLine] = !rowBreakPoint[activeLine];
                }
            }
            else
            {
                cpos = scriptTB.SelectionStart;
                activeLine = scriptTB.GetLineFromCharIndex(cpos);
                activeLine = FindActiveLine(cpos);

                // Backup to first row in the statement
                if (ScriptStatements.Rows.Count > 0)
                {
                    // The backward walk matches scriptTBContextMenu_Opening, so the row changed
                    // here is the same row whose state set the menu label.
                    DataRow dr = (DataRow)(ScriptStatements.Rows[Math.Max(activeLine - 1, 0)]);

                    while (activeLine > 0 &&
                        (String)dr["Type"] == "Statement" &&
                        !((string)dr["Statement"]).Trim().EndsWith(";"))
                    {
                        activeLine--;
                        dr = (DataRow)(ScriptStatements.Rows[Math.Max(activeLine - 1, 0)]);
                    }
                    dr = (DataRow)(ScriptStatements.Rows[activeLine]);

                    // Whether to set or clear comes from the menu label written in
                    // scriptTBContextMenu_Opening, so this relies on that handler having run
                    // first. With no parsed rows this block is skipped.
                    if (setBreakpointMI.Text.StartsWith("Clear"))
                    {
                        // Clearing stores DBNull, which scriptsLeftPanel_Paint skips because the
                        // value is not a Boolean.
                        dr["BreakP"] = System.DBNull.Value;
                    }
                    else
                    {
                        dr["BreakP"] = true;
                    }
                }
            }
            scriptsLeftPanel.Invalidate();
        }

        private void clearBreakpointMI_Click(object sender, EventArgs e)
        {
           
        }
    }
}
