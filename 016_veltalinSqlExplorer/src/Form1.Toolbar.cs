/*
 * Drives the toolbar, menus, status bar and tree of a SQL explorer window through form event
 * handlers. Switching tabs decides which toolbar items and menu entries are usable, and tree-node
 * actions reload child nodes or reconnect to another server or database. Statement and plan
 * buttons pass the typed SQL to execution methods, and the plan graph is zoomed and scrolled by
 * the mouse wheel, the zoom buttons and the scroll bars. Shared form fields tie this together:
 * conn is the active connection and Connections holds the others, each with an open transaction
 * when autocommit is off. A script run moves through the scState values RUNNING, PAUSED, SSTEP and
 * STOPPED by way of runB_Click, bp_Active, pauseB_Click and sstepB_Click.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TorraTra.Helper;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
	public partial class Form1 : Form, IPlugin
	{
        /// <summary>
        /// Resets the progress bar and status labels, then restores the tree checkbox mode from
        /// multiSelect, so that every page starts from the same baseline. The per-page toolbar
        /// setup runs only while conn is connected. activePage is updated in every case.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
			scriptProgressBar.Visible = false;
			toolStripStatusLabel3.Text = "";
			toolStripStatusLabel4.Text = "";
            // The plan page turns checkboxes off, so this line puts back the user's choice when
            // another page is selected.
            treeView1.CheckBoxes = multiSelect;

			if( conn.Connected ) {
				// On the plan page the zoom controls depend on which sub-tab is showing. Loading
				// and saving files is disabled there.
				if(tabControl1.SelectedTab == planPage) {
					if(tabControl2.SelectedTab.Name == "planGraphPage") {
						zoomTS.Visible = true;
					}
					else {
						zoomTS.Visible = false;
					}
					loadTS.Visible = false;
					treeView1.CheckBoxes = false;
					openToolStripMenuItem.Enabled = false;
					saveToolStripMenuItem.Enabled = false;
					saveAsToolStripMenuItem.Enabled = false;
					// Refresh repaints the form at once, so the plan page shows the updated
					// toolbar without waiting for the next paint.
					Refresh();
				}
				else {
					zoomTS.Visible = false;

					if(tabControl1.SelectedTab == itemsPage) {
						loadTS.Visible = false;
						openToolStripMenuItem.Enabled = false;
						saveToolStripMenuItem.Enabled = false;
						saveAsToolStripMenuItem.Enabled = false;

						// resize based on content without scrollbars
						itemsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
						// Setting None first makes this assignment a real change even when the
						// mode was already DisplayedCells, so the grid measures its columns again.
						itemsDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
					}
					else if(tabControl1.SelectedTab == statementPage) {
						// The statement page enables file loading and saving and the multi-line
						// toggle, but not the script run controls. The status labels show the
						// elapsed time and record count saved from the last statement run.
						loadTS.Visible = true;
						openToolStripMenuItem.Enabled = true;
						saveToolStripMenuItem.Enabled = true;
						saveAsToolStripMenuItem.Enabled = true;
						runTSB.Enabled = false;
						multiTSB.Enabled = true;
						sqlTSB.Enabled = false;
						roTSB.Enabled = false;
						stopTSB.Enabled = false;
						toolStripStatusLabel3.Text = statementGridElapsed;
						toolStripStatusLabel4.Text = statementGridRecordCount;
					}
					else if(tabControl1.SelectedTab == scriptPage) {
						// The script page enables the file controls and all the script run
						// controls, but disables the multi-line statement toggle.
						toolStripStatusLabel3.Text = "";
						toolStripStatusLabel4.Text = "";
						scriptProgressBar.Visible = true;
						loadTS.Visible = true;
						openToolStripMenuItem.Enabled = true;
						saveToolStripMenuItem.Enabled = true;
						saveAsToolStripMenuItem.Enabled = true;
						runTSB.Enabled = true;
						multiTSB.Enabled = false;
						sqlTSB.Enabled = true;
						roTSB.Enabled = true;
						stopTSB.Enabled = true;
					}
					else if(tabControl1.SelectedTab == recordsPage) {
						loadTS.Visible = false;
						openToolStripMenuItem.Enabled = false;
						saveToolStripMenuItem.Enabled = false;
						saveAsToolStripMenuItem.Enabled = false;
						checkBadRecords.Visible = false;

						// The bad-records check is offered only for a tree node whose image index
						// is 5. Records are reloaded each time this page is entered with a node
						// selected.
						if( treeView1.CurrentTreeNode != null && treeView1.CurrentTreeNode.ImageIndex == 5 )
						{
							checkBadRecords.Visible = true;
						}
						if(treeView1.CurrentTreeNode != null) {
							ShowRecords();
						}
					}
					else if(tabControl1.SelectedTab == importPage) {
						// Any discovery still running is stopped before the owner and server combo
						// boxes are filled again.
						if(discovery != null) {
							discovery.StopDiscover();
						}
						SetOwnerCB();
						SetServersCB();
						SetControls(true);
					}
				}
			}
			activePage = tabControl1.SelectedTab;
        }

        /// <summary>
        /// Shows the zoom controls only while the graph sub-tab of the plan page is selected.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
			TabControl t = (TabControl)sender;
			if(t.SelectedTab.Name == "planGraphPage") {
				zoomTS.Visible = true;
			}
			else {
				zoomTS.Visible = false;
			}
        }

        /// <summary>
        /// Flips the menu item's check mark and copies the new state to multiSelect and to the
        /// tree's checkboxes. The selection is cleared so that no single selected node stays active
        /// in the new mode.
        /// </summary>
        private void MultiSelectMode(object sender, EventArgs e)
        {
            ToolStripMenuItem Tsl = (ToolStripMenuItem)sender;
            Tsl.Checked = !Tsl.Checked;
            multiSelect = treeView1.CheckBoxes = Tsl.Checked;
            treeView1.SelectedNode = null;
        }

        /// <summary>
        /// Event-handler form of RefreshItem. Passing back = 0 reloads the current node itself.
        /// </summary>
        private void RefreshItem(object sender, EventArgs e)
        {
            RefreshItem(sender, e, 0);
        }

        /// <summary>
        /// Rebuilds the children of the current tree node according to currentObject. Server nodes
        /// get their databases read again, database nodes their users, and any other kind its items
        /// through ReadTreeItems. With back not zero, the parent node is reloaded and selected
        /// instead. Nothing happens when no node is current.
        /// </summary>
        internal void RefreshItem(object sender, EventArgs e, int back)
        {
            if (treeView1.CurrentTreeNode != null)
            {
                if (currentObject == OBJECT.SERVER)
                {
                    treeView1.CurrentTreeNode.Nodes.Clear();
                    treeView1.AddDatabases(conn, treeView1.CurrentTreeNode);
                }
                else if (currentObject == OBJECT.DATABASE)
                {
                    treeView1.CurrentTreeNode.Nodes.Clear();
                    treeView1.AddUsers(conn, treeView1.CurrentTreeNode);
                }
                else
                {
                    if (currentObject == OBJECT.USER)
                    {
                        // The connection's current user is cleared before a user node is reread.
                        conn.CurrentUser = "";
                    }
                    if (back == 0)
                    {
                        treeView1.CurrentTreeNode.Nodes.Clear();
                        treeView1.ReadTreeItems(treeView1.CurrentTreeNode, currentObject, treeView1.CurrentTreeNode.Text);
                        treeView1.SelectNode(treeView1.CurrentTreeNode);
                    }
                    else if (back != 0)
                    {
                        // A node without a parent cannot be stepped back from, so the call does
                        // nothing in that case.
                        if (treeView1.CurrentTreeNode.Parent != null)
                        {
                            TreeNode node = treeView1.CurrentTreeNode.Parent;
                            node.Nodes.Clear();
                            // The parent's kind is taken as the OBJECT value one below
                            // currentObject.
                            OBJECT item = (OBJECT)(currentObject - 1);
                            treeView1.ReadTreeItems(node, item, node.Text);
                            treeView1.SelectNode(node);
                        }
                    }
                }
            }
        }

        private void changeDbTSB_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Makes the server or database of dbNode the active connection. It returns true when an
        /// existing connection matches or a new connect succeeds. It returns false when the user
        /// declines or Connect returns a nonzero code, and in that case the tree selection is also
        /// cleared.
        /// </summary>
        public bool ChangeDb( TreeNode dbNode , bool ShowDialog )
        {
            bool    added = false;
			Server  node;
			node = null;
            DialogResult R = DialogResult.Yes;
            // In multi-connection mode an open connection is reused when it matches. A server node
            // (image index 0) matches on ServerID. A database node (image index 1) matches on its
            // parent's ServerID and on the database name, ignoring case. A match only switches
            // conn, the tree's connection, the rights flags and the status labels.
            if( multiConn )
            {
                foreach(ServerConnection C in Connections)
                {
                    if ( (dbNode.ImageIndex == 0 && C.ServerID == dbNode.Text) 
						|| (dbNode.ImageIndex == 1 && C.ServerID == dbNode.Parent.Text && C.Database.ToLower() == dbNode.Text.ToLower())
                        )
                    {
                        conn = (ServerConnection)C;
                        treeView1.SqlConn = conn;
                        string usrDba = conn.UserIsDba ? "Yes" : "No";
                        string usrRes = conn.UserHasResources ? "Yes" : "No";
                        isDBA = conn.UserIsDba; hasResource = conn.UserHasResources;
                        toolStripStatusLabel1.Text =  "Connected to Database : " + conn.ServerID + ":" + conn.Database + "        ";
                        toolStripStatusLabel2.Text = "Connected as : " + conn.LoggedUser + " (DBA = " + usrDba + " - Resource = " + usrRes + ")";
                        return true;
                    }
                }
            }
            // A single connection without autocommit has to close to change database, and closing
            // rolls back any pending work, so the user must confirm. The default button is No. In
            // every other mode R stays Yes and the change goes ahead.
            if (!multiConn && !autoCommit)
            {
                string s;
                s = "You are about to change database.\n\nChanging database will disconnect from the server and reconnect using the new database.\n";
                s += "This operation involves a \"rollback\" statement\n";
                s += "If you have pending operations that you want to \"commit\", you must abort current operation and issue a \"commit\" before proceeding.\n";
                s += "\nDo you want to proceed ?";
                R = MessageBox.Show(s, "Change Database", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2 );
            }
            if (R == DialogResult.Yes)
            {
                int    retval;
                if (!multiConn)
                {
                    // The old connection is closed before it is pointed elsewhere. A node with a
                    // parent is a database under a server, and a node without one is a server,
                    // which leaves Database empty.
                    conn.Close();
                    if (dbNode.Parent != null)
                    {
                        conn.ServerID = dbNode.Parent.Text;
                        conn.ServerName = dbNode.Parent.Text;
                        conn.Database = dbNode.Text;
                    }
                    else
                    {
                        conn.ServerID = dbNode.Text;
                        conn.ServerName = dbNode.Text;
                        conn.Database = "";
                    }
                    // Credentials and charset come from the tree's Server entry with the same ID.
                    // A broadcast server with no stored user gets the defaults and forces the
                    // connect dialog. added and node record it, so that the values the user enters
                    // can be written back after a successful connect.
                    foreach (Server s in treeView1.Servers)
                    {
                        if (s.ServerID == conn.ServerID)
                        {
                            conn.LoggedUser = s.LoggedUser;
                            conn.Password = s.Password;
                            conn.Charset = s.Charset;
                            if (s.IsBroadcastServer && conn.LoggedUser == "")
                            {
                                conn.LoggedUser = defaultUser;
                                conn.Password = defaultPassword;
                                conn.Database = defaultDatabase;
                                ShowDialog = true;
								added = true;
								node = s;
                            }
                        }
                    }
                    // A return value of 0 means the connect succeeded. Any other value leads to
                    // the failure exit below.
                    retval = conn.Connect(ShowDialog);
                    if (retval == 0)
                    {
                        if (!autoCommit)
                        {
							// Without autocommit a transaction is opened as soon as the connection
							// is made, using the isolation level chosen in isoLevel.
							conn.Transaction = conn.BeginTransaction();
							conn.Transaction.SetIsolationLevel(isoLevel);
                        }
                        // A newly added server has no database nodes yet, so they are read now
                        // under dbNode.
                        if (added)
                        {
                            treeView1.SqlConn = conn;
                            treeView1.AddDatabases(this.conn, dbNode);
                        }
                    }
                }
                else
                {
                    // Multi-connection mode leaves existing connections open and builds a new one
                    // from the defaults. The matching Server entry below overrides those defaults.
                    // The new connection joins Connections only if Connect succeeds.
                    ServerConnection C = new ServerConnection(this);
                    C.ConnectionDialog = new ServerConnect(ServerConnect.MODE.TORRATRA_DEFAULTS);
					C.LoggedUser = defaultUser;
					C.Password = defaultPassword;
					C.ServerPort = defaultServerPort;
					C.Charset = defaultCharset;
                    if (dbNode.Parent != null)
                    {
                        C.ServerID = dbNode.Parent.Text;
                        C.ServerName = dbNode.Parent.Text;
                        C.Database = dbNode.Text;
                    }
                    else
                    {
                        C.ServerID = dbNode.Text;
                        C.ServerName = dbNode.Text;
                    }
                    foreach (Server s in treeView1.Servers)
                    {
                        if (s.ServerID == C.ServerID)
                        {
                            C.LoggedUser = s.LoggedUser;
                            C.Password = s.Password;
                            C.Charset = s.Charset;
                            if (s.IsBroadcastServer && C.LoggedUser == "")
                            {
                                C.LoggedUser = defaultUser;
                                C.Password = defaultPassword;
                                C.Database = defaultDatabase;
                                ShowDialog = true;
								added = true;
								node = s;
                            }
                        }
                    }
                    retval = C.Connect(ShowDialog);
                    if (retval == 0)
                    {
						Connections.Add(C);
                        if (!autoCommit)
                        {
							C.Transaction = C.BeginTransaction();
							C.Transaction.SetIsolationLevel(isoLevel);
                        }
                        conn = C;
                        treeView1.SqlConn = C;
                        if (added)
                        {
                            treeView1.AddDatabases(C, dbNode);
                        }
                    }
                }
                if (retval != 0)
                {
                    treeView1.SelectedNode = null;
                    return false;
                }
                // The credentials that actually connected are saved on the Server entry, so later
                // connects to that server can use them without the defaults.
                if (added && node != null)
                {
	                node.LoggedUser = conn.LoggedUser;
		            node.Password = conn.Password;
			        node.Port = conn.ServerPort;
				    node.Charset = conn.Charset;
                }
                // For a server that was not newly added, users are read under dbNode. A new server
                // already got its databases above.
                if (!added)
                {
                	treeView1.AddUsers(this.conn, dbNode);
                }
                dbNode.Expand();
				return true;
            }
            return false;
        }
        /// <summary>
        /// Switches between the multi-line text box and the single-line combo. The multi-line
        /// editor gets twice the splitter distance, so a splitterDistance of 100 becomes 200.
        /// </summary>
        private void multiTSB_CheckedChanged(object sender, EventArgs e)
        {
            if (multiTSB.Checked)
            {
                statementTB.Visible = true;
                statementCombo.Visible = false;
                statementSplitContainer.SplitterDistance = splitterDistance * 2;
            }
            else
            {
                statementTB.Visible = false;
                statementCombo.Visible = true;
                statementSplitContainer.SplitterDistance = splitterDistance;
            }
        }
        /// <summary>
        /// Whichever input is visible is executed. Only combo text is recorded with AddStatement,
        /// so it can be picked again later.
        /// </summary>
        private void execButton_Click(object sender, EventArgs e)
        {
            if (statementCombo.Visible)
            {
                AddStatement(statementCombo.Text);
                ExecuteStatement(statementCombo.Text);
            }
            else
            {
                ExecuteStatement(statementTB.Text);
            }
        }
        private void hideTreeTSB_CheckedChanged(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = hideTreeTSB.Checked;
        }
        /// <summary>
        /// Commits each connection in Connections that has a transaction, then opens a new one at
        /// isoLevel. A transaction is therefore always open again afterwards.
        /// </summary>
        private void commitTSB_Click(object sender, EventArgs e)
        {
			Cursor.Current = Cursors.WaitCursor;
            foreach (ServerConnection C in Connections)
            {
                if (C.Transaction != null)
                {
                    C.Transaction.Commit();
					C.Transaction = C.BeginTransaction();
					C.Transaction.SetIsolationLevel(isoLevel);
                }
            }
			Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// Rolls back and reopens the transactions in Connections, then reloads the current tree
        /// node so it no longer shows undone changes. After that, conn's own transaction is rolled
        /// back and reopened.
        /// </summary>
        private void rollbackTSB_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            foreach (ServerConnection C in Connections)
            {
                if (C.Transaction != null)
                {
                    C.Transaction.Rollback();
                    C.Transaction = C.BeginTransaction();
                    C.Transaction.SetIsolationLevel(isoLevel);
                }
            }
            Cursor.Current = Cursors.Default;
            RefreshItem(sender, e);
            if (conn.Transaction != null)
            {
                conn.Transaction.Rollback();
				conn.Transaction = conn.BeginTransaction();
				conn.Transaction.SetIsolationLevel(isoLevel);
            }
        }
        /// <summary>
        /// Enter runs the combo text at once. EnterKey tells statementCombo_KeyPress to swallow the
        /// Enter character that follows. Any other key clears the flag.
        /// </summary>
        private void statementCombo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                EnterKey = true;
                AddStatement(statementCombo.Text);
                // Collapses the selection to the start of the text before the statement runs.
                statementCombo.Select(0, 0);
                ExecuteStatement(statementCombo.Text);
            }
            else
            {
                EnterKey = false;
            }
        }

        /// <summary>
        /// Ctrl+A selects all of the statement text. SuppressKeyPress keeps the key from reaching
        /// the text box afterwards.
        /// </summary>
        private void statementTB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                if (sender != null)
                {
                    ((TextBox)sender).SelectAll();
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void statementCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (EnterKey)
            {
                e.Handled = true;
            }
        }
        private void clearButton_Click(object sender, EventArgs e)
        {
            statementTB.Text = "";
            statementCombo.Text = "";
        }
        /// <summary>
        /// stopFetching tells the fetch loop to stop. CancelAsync only requests cancellation, and
        /// the worker must check for the request itself.
        /// </summary>
        private void stopFetchButton_Click(object sender, EventArgs e)
        {
            stopFetching = true;
            if (execBw.IsBusy)
            {
                execBw.CancelAsync();
            }
        }
        /// <summary>
        /// Save does nothing until the script has a file name.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
        	if(scriptFileName.Length > 0) {
	            saveTSB_Click(sender, e);
	        }
        }
        /// <summary>
        /// saveAS makes saveTSB_Click act as Save As.
        /// </summary>
        private void saveAsStripMenuItem1_Click(object sender, EventArgs e)
        {
            saveAS = true;
            saveTSB_Click(sender, e);
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
			loadTSB_Click(sender, e);
	    }


        /// <summary>
        /// Same input choice as execButton_Click, but the text goes to ExecPlan to show its
        /// execution plan.
        /// </summary>
        private void execPlanButton_Click(object sender, EventArgs e)
        {
            if (statementCombo.Visible)
            {
                AddStatement(statementCombo.Text);
                ExecPlan(statementCombo.Text);
            }
            else
            {
                ExecPlan(statementTB.Text);
            }
        }

        /// <summary>
        /// The tooltip is set only over nodes with image index 29 that carry a Tag. It is set again
        /// only when the mouse reaches a different node than oldNode, so that moving inside one
        /// node does not reset it.
        /// </summary>
        private void treeView1_MouseMove(object sender, MouseEventArgs e)
        {
            TreeNode NewNode = treeView1.GetNodeAt(e.X, e.Y);
            if (NewNode != null && NewNode.Tag != null && NewNode.ImageIndex == 29 && NewNode != oldNode)
            {
                toolTip1.SetToolTip(treeView1, NewNode.Tag.ToString());
                oldNode = NewNode;
            }
        }
        /// <summary>
        /// The PaintTree painter is created on the first paint after a plan exists and is reused
        /// afterwards. Each paint uses its own Graphics, which is disposed when drawing ends.
        /// </summary>
        private void planGraphPage_Paint(object sender, PaintEventArgs e)
        {
            if (plan != null)
            {
                TabPage P = (TabPage)sender;
                Graphics g = P.CreateGraphics();
                if (paint == null)
                {
                    paint = new PaintTree(g, plan, vScrollBar1, hScrollBar1, toolTip1, planGraphPage);
                }
                paint.Paint(g, plan, zoomFactor);
                g.Dispose();
            }
        }

        /// <summary>
        /// Sets the painter's firstTime flag after a resize, as the zoom handlers do after a zoom
        /// change.
        /// </summary>
        private void planGraphPage_Resize(object sender, EventArgs e)
        {
            if (paint != null)
            {
                paint.firstTime = true;
            }
        }

        private void planGraphPage_MouseDown(object sender, MouseEventArgs e)
        {
            planGraphPage.Focus();
            if (paint != null)
            {
                paint.mouseMoved(e);
            }
        }

        private void planGraphPage_MouseHover(object sender, EventArgs e)
        {
            planGraphPage.Focus();
        }

        private void planGraphPage_MouseMove(object sender, MouseEventArgs e)
        {
            // onHSB is true only between entering the horizontal scroll bar and moving over the
            // page again. It decides which bar the mouse wheel scrolls.
            onHSB = false;
            if (paint != null)
            {
                paint.mouseMoved(e);
            }
        }

        /// <summary>
        /// One wheel notch gives a Delta of 120. With 3 scroll lines per notch, that is 120 * 3 /
        /// 120 = 3 ratchets, or an Amount of 60. Scrolling down gives -60.
        /// </summary>
        private void planGraphPage_MouseWheel(object sender, MouseEventArgs e)
        {
            int linesPerRatchet = 20;
            int Ratchets = e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            int Amount = Ratchets * linesPerRatchet;
            if (Amount != 0)
            {
                // The test needs Control alone, so Ctrl+Shift scrolls instead of zooming.
                if (ModifierKeys == Keys.Control)
                {
                    if (Amount > 0)
                    {
                        // Zooming in is allowed while zoomFactor is under 500, so one step can
                        // pass it, for example from 490 to 550.
                        if (zoomFactor < 500)
                        {
                            zoomFactor += Amount;
                            zoom.Text = zoomFactor.ToString() + " %";
                        }
                    }
                    else
                    {
                        // Zooming out is applied only if the result stays above 0. Otherwise the
                        // step is ignored.
                        if (zoomFactor + Amount > 0)
                        {
                            zoomFactor += Amount;
                            zoom.Text = zoomFactor.ToString() + " %";
                        }
                    }
                    if (paint != null)
                    {
                        paint.firstTime = true;
                    }
                    planGraphPage.Invalidate();
                    return;
                }
                else
                {
                    if (onHSB == true)
                    {
                        // Amount is subtracted from Value, so a wheel-up scrolls left or up. A
                        // step is applied only if Value stays at or above 0 and below Maximum.
                        // Otherwise it is dropped.
                        if ((Amount > 0 && hScrollBar1.Value >= Amount) ||
                            (Amount < 0 && ((hScrollBar1.Value + Math.Abs(Amount)) < hScrollBar1.Maximum)))
                        {
                            hScrollBar1.Value -= Amount;
                            planGraphPage.Invalidate();
                        }
                    }
                    else
                    {
                        if ((Amount > 0 && vScrollBar1.Value >= Amount) ||
                            (Amount < 0 && ((vScrollBar1.Value + Math.Abs(Amount)) < vScrollBar1.Maximum)))
                        {
                            vScrollBar1.Value -= Amount;
                            planGraphPage.Invalidate();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zoom cannot go below 10 with this button. The label is refreshed even when the value
        /// does not change.
        /// </summary>
        private void zoomOut_Click(object sender, EventArgs e)
        {
            if (zoomFactor > 10)
            {
                zoomFactor -= 10;
            }
            zoom.Text = zoomFactor.ToString() + " %";
            if (paint != null)
            {
                paint.firstTime = true;
            }
            planGraphPage.Invalidate();
        }

        /// <summary>
        /// This button has no upper limit, unlike the wheel.
        /// </summary>
        private void zoomIn_Click(object sender, EventArgs e)
        {
            zoomFactor += 10;
            zoom.Text = zoomFactor.ToString() + " %";
            if (paint != null)
            {
                paint.firstTime = true;
            }
            planGraphPage.Invalidate();
        }

        /// <summary>
        /// The percentage is read from the first space-separated word, so "150 %" gives 150. Text
        /// that does not start with a number makes Convert throw.
        /// </summary>
        private void zoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            String z = zoom.Text;
            string[] words = z.Split();
            zoomFactor = Convert.ToInt32(words[0]);
            if (paint != null)
            {
                paint.firstTime = true;
            }
            planGraphPage.Invalidate();
        }

        private void zoom_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;     // No typing allowed in combo box
        }

        private void hScrollBar1_MouseEnter(object sender, EventArgs e)
        {
            onHSB = true;
        }

        private void ScrollBars_ValueChanged(object sender, EventArgs e)
        {
            planGraphPage.Invalidate();
        }
        /// <summary>
        /// Colorizing is switched on or off, and the script is parsed again into ScriptStatements,
        /// after its line breaks are turned into \r\n. That reparse is skipped in read-only mode,
        /// where the parsed table is not used.
        /// </summary>
        private void sqlTSB_CheckedChanged(object sender, EventArgs e)
        {
            colorize = sqlTSB.Checked;
            if (!readOnly)
            {
                ss.ParseScript(ScriptStatements, scriptTB.Text.Replace("\n", "\r\n"), false);
            }
        }
        /// <summary>
        /// Read-only mode greys the editor, empties the parsed statements and keeps one breakpoint
        /// flag per text line, all starting false. Editable mode parses the script again instead.
        /// The left panel is redrawn in both cases.
        /// </summary>
        private void roTSB_CheckedChanged(object sender, EventArgs e)
        {
            scriptTB.ReadOnly = readOnly = roTSB.Checked;
            scriptTB.BackColor = readOnly ? Color.Gainsboro : Color.White;
            if (readOnly)
            {
                ScriptStatements.Rows.Clear();
                scriptLineCount = scriptTB.Lines.Length;
                rowBreakPoint = new bool[scriptLineCount];
            }
            else
            {
                ss.ParseScript(ScriptStatements, scriptTB.Text.Replace("\n", "\r\n"), false);
            }
            scriptsLeftPanel.Invalidate();
        }
        private void stopTSB_CheckedChanged(object sender, EventArgs e)
        {
            stopOnErrors = stopTSB.Checked;
        }

        /// <summary>
        /// Starts a full run unless one is already running. Editing, the menu, the tree and the
        /// connection controls are disabled for the run. This method does not re-enable them;
        /// pauseB_Click and sstepB_Click do.
        /// </summary>
        private void runB_Click(object sender, EventArgs e)
        {
			scriptsLeftPanel.Invalidate();
			if(scState != SC_STATE.RUNNING) 
			{
                pause = stop = false;
                ss.inIfClause = false;
                pauseB.Enabled = true;
                sstepB.Enabled = false;
                runB.Enabled = false;
                DateTime startTime = DateTime.Now;
                pauseB.Text = "&Pause / Stop";
                resultTB.Text = "";
				scState = SC_STATE.RUNNING;
				scriptTB.Enabled = menuStrip1.Enabled = treeView1.Enabled 
									= loadTS.Enabled = connectTS.Enabled = false;

				if (!readOnly)
				{
					parsing = true;
					// The script is parsed again just before running, so statements reflect the
					// current text. scriptCopy keeps the lines as they were at the start of the
					// run.
					ss.ParseScript(ScriptStatements, scriptTB.Text.Replace("\n", "\r\n"), false);
					scriptCopy.Size = scriptTB.Size;
					scriptCopy.Lines = scriptTB.Lines;
					activeLine = 0;
					scriptProgressBar.Maximum = ScriptStatements.Rows.Count;
	                scriptProgressBar.Value = 0;
	                ss.inBreakpoint = false;
					ss.RunCont(ScriptStatements);
					// If the run was not paused while RunCont ran, the run is over, so it is
					// marked STOPPED.
					if(scState != SC_STATE.PAUSED) {
						pauseB.Enabled = false;
						scState = SC_STATE.STOPPED;
					}
				}
				else
				{
					activeLine = 0;
	                ss.inBreakpoint = false;
					// Read-only mode runs the raw text line by line. The progress bar then counts
					// text lines instead of parsed rows.
					ss.RunContRO(scriptTB.Text.Replace("\n", "\r\n"));
					scriptProgressBar.Maximum = scriptTB.Lines.Length;
	                scriptProgressBar.Value = 0;
				}
				scriptProgressBar.Value = 0;
                DateTime endTime = DateTime.Now;
                TimeSpan ts = endTime - startTime;
                // Elapsed time covers parsing and running, with three decimals, for example
                // "Elapsed Time = 1.235 sec.".
                toolStripStatusLabel3.Text = "Elapsed Time = " + ts.TotalSeconds.ToString("N3") + " sec.";
                sstepB.Enabled = true;
                runB.Enabled = true;
                running = false;
            }
        }
        
        /// <summary>
        /// Switches a running script to PAUSED when a breakpoint is reached, and offers Continue.
        /// It does nothing in any other state.
        /// </summary>
        public void bp_Active() {
        	if(scState == SC_STATE.RUNNING) {
                pauseB.Text = "&Continue";
                pauseB.Enabled = true;
				scState = SC_STATE.PAUSED;
        	}
        }
        /// <summary>
        /// While running, this button pauses, or stops outright when runScript is set. Pausing
        /// moves the caret to the next statement so the user can see where the run will resume.
        /// While paused or single-stepping, it resumes a continuous run from activeLine.
        /// </summary>
        public void pauseB_Click(object sender, EventArgs e)
        {
			int ln;
			if(scState == SC_STATE.RUNNING)
			{
                scriptTB.Enabled = menuStrip1.Enabled = treeView1.Enabled 
                					= loadTS.Enabled = connectTS.Enabled = true;
                if (runScript)
                {
                    scState = SC_STATE.STOPPED;
                    return;
                }
                sstepB.Enabled = true;
                pauseB.Text = "&Continue";
                scState = SC_STATE.PAUSED;
                activeLine++;
                if (!readOnly)
                {
                    // Skips forward to the next row of type Statement and selects its Start
                    // offset. The scan stops at the last row even if that row is not a Statement.
                    if (activeLine < (ScriptStatements.Rows.Count - 1))
                    {
                        DataRow R = ScriptStatements.Rows[activeLine];
                        while (activeLine < (ScriptStatements.Rows.Count - 1) && ((string)R["Type"] != "Statement"))
                        {
                            activeLine++;
                            R = ScriptStatements.Rows[activeLine];
                        }
                        int st = (int)R["Start"];
                        scriptTB.Focus();
                        scriptTB.Select(st, 0);
                        scriptTB.ScrollToCaret();
                        scriptsLeftPanel.Invalidate();
                        pause = true;
                    }
                }
                else
                {
                    // In read-only mode activeLine is a text line. An index past the last line
                    // returns -1 and falls back to the end of the text.
                    ln = scriptTB.GetFirstCharIndexFromLine(activeLine);
                    if (ln < 0) ln = scriptTB.TextLength;
                    scriptTB.Select(ln, 0);
                    scriptTB.ScrollToCaret();
                    scriptsLeftPanel.Invalidate();
                    pause = true;
                }
			}
			else if(scState == SC_STATE.PAUSED || scState == SC_STATE.SSTEP)
			{
                scriptTB.Enabled = menuStrip1.Enabled = treeView1.Enabled 
                					= loadTS.Enabled = connectTS.Enabled = false;
                pauseB.Text = "&Pause / Stop";
                sstepB.Enabled = false;
				scState = SC_STATE.RUNNING;
                if (readOnly)
                {
    				ss.RunContRO(scriptTB.Text.Replace("\n", "\r\n"));
                }
                else
                {
    				ss.RunCont(ScriptStatements);
                }
			}
        }
        /// <summary>
        /// Runs one step from activeLine and leaves the state at SSTEP, with the editing controls
        /// enabled between steps. activeLine is clamped so it never goes below 0.
        /// </summary>
        private void sstepB_Click(object sender, EventArgs e)
        {
			scriptTB.Enabled = menuStrip1.Enabled = treeView1.Enabled 
								= loadTS.Enabled = connectTS.Enabled = true;
			pause = false;
			stop = false;
			pauseB.Enabled = true;
			pauseB.Text = "&Continue";
			scState = SC_STATE.SSTEP;
            ss.inBreakpoint = false;
            if (activeLine < 0) activeLine = 0;
            if (readOnly)
            {
                if (activeLine == 0) scriptProgressBar.Maximum = scriptTB.Lines.Length;
                // Read-only mode steps over text lines and stops at scriptLineCount, which
                // roTSB_CheckedChanged sets. RunStepRO returns the next line, and the caret is
                // moved there.
                if (scriptLineCount > 0 && activeLine < scriptLineCount)
                {
                    scriptsLeftPanel.Invalidate();
	                activeLine = ss.RunStepRO(scriptTB.Lines, activeLine, true);
	                SearchStmtStart(true);
				    int lin = scriptTB.GetFirstCharIndexFromLine(activeLine);
				    scriptTB.Select(lin, 0);
				    scriptTB.ScrollToCaret();
                }
            }
            else
            {
                if (activeLine == 0) scriptProgressBar.Maximum = ScriptStatements.Rows.Count;
                // Steps back to the start of an unfinished statement. For example, with activeLine
                // 5, Rows[4] "FROM t" and Rows[3] "SELECT a" lack a ';', but Rows[2] "x;" has one,
                // so activeLine ends at 3. An index past the rows restarts at 1.
                if (activeLine > 0)
                {
                    if (activeLine >= ScriptStatements.Rows.Count) activeLine = 1;
                    DataRow R = ScriptStatements.Rows[activeLine - 1];
                    while (activeLine > 1 && ((string)R["Type"] == "Statement" && !((string)R["Statement"]).Trim().EndsWith(";")))
                    {
                        activeLine--;
                        R = ScriptStatements.Rows[activeLine - 1];
                    }
                }
                if (ScriptStatements.Rows.Count > 0 && activeLine < ScriptStatements.Rows.Count && scriptTB.Lines.Length > 0)
                {
                    scriptsLeftPanel.Invalidate();
	                // RunStep returns the next row index. The loop then skips forward to the next
	                // Statement, Create or Set row and puts the caret at its start.
	                activeLine = ss.RunStep(ScriptStatements, activeLine, true);
                    DataRow R = ScriptStatements.Rows[activeLine];
                    while (activeLine < (ScriptStatements.Rows.Count - 1) && ((string)R["Type"] != "Statement" && (string)R["Type"] != "Create" && (string)R["Type"] != "Set"))
                    {
                        activeLine++;
                        R = ScriptStatements.Rows[activeLine];
                    }
                    int st = (int)R["Start"];
                    scriptTB.Focus();
                    scriptTB.Select(st, 0);
                    scriptTB.Refresh();
                    scriptTB.ScrollToCaret();
                }
                if (activeLine <= scriptProgressBar.Maximum)
                {
                    scriptProgressBar.Value = activeLine;
                }
                // The bar is reset at the start and once the last rows are reached, so a finished
                // run shows an empty bar.
                if (activeLine == 0 || activeLine >= (ScriptStatements.Rows.Count - 1))
                {
                    scriptProgressBar.Value = 0;
                }
            }
		}
	}
}
