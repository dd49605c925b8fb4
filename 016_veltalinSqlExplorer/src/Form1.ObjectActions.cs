/*
 * Handles the explorer's object commands: it creates, drops, renames, exports and shows database
 * objects, creates or adds databases, purges user objects and reads the logged user's privileges
 * on an object. Most handlers branch on currentObject and the tree's CurrentTreeNode, open a modal
 * dialog with the shared connection conn and conn.CurrentUser as owner, and then call RefreshItem
 * so the tree shows the change. Handlers that build SQL text themselves pass names through
 * EscapeSqlLiteral for single-quoted values or EscapeSqlIdentifier for double-quoted identifiers.
 * They report a VeltalinSqlException through ShowException or ShowExceptionWithObject instead of
 * letting it escape. Form fields carry state between calls: the dump file and directory, the
 * schema file name, and the plan table and query id that drops use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Xml.Serialization;
using Veltalin.Data.SqlClient;
using System.Collections;
using TorraTra.Helper;

namespace veltalinSqlExplorer
{
    public partial class Form1 : Form, IPlugin
    {
        #region Event Handlers
        /// <summary>
        /// Function is called when actively creating items based on the current tree selection
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void CreateItem(object sender, EventArgs e)
        {

            // Dispatches on the kind of folder node selected. Each case opens its creation dialog
            // modally with an empty object name and then refreshes so a newly created object
            // appears under the node. For any other currentObject nothing happens.
            switch (currentObject)
            {
                case OBJECT.TABLES:
                    {
                        CreateTable TableDlg = new CreateTable();
                        // Mode.CREATE with an empty name opens the table designer for a new table.
                        // ShowTableProperties and CloneTable reuse this dialog with SHOW and CLONE
                        // and the selected table's name.
                        TableDlg.ShowDialog(CreateTable.Mode.CREATE, conn, conn.CurrentUser, "", this);
                        RefreshItem(sender, e);
                        return;
                    }
                case OBJECT.VIEWS:
                    {
                        CreateViewDlg ViewDlg = new CreateViewDlg();
                        ViewDlg.ShowDialog(true, conn, conn.CurrentUser, "", this);
                        RefreshItem(sender, e);
                        return;
                    }
                case OBJECT.UPROCEDURES:
                    {
                        CreateProcDlg ProcDlg = new CreateProcDlg();
                        // Passing true with an empty name selects creation. ShowProcProperties,
                        // ShowUdfProperties and ShowTrigProperties call the same dialog classes
                        // with false and an existing object's name.
                        ProcDlg.ShowDialog(true, conn, conn.CurrentUser, "", this);
                        RefreshItem(sender, e);
                        return;
                    }
                case OBJECT.UDFS:
                    {
                        CreateUdfDlg UdfDlg = new CreateUdfDlg();
                        UdfDlg.ShowDialog(true, conn, conn.CurrentUser, "", this);
                        RefreshItem(sender, e);
                        return;
                    }
                case OBJECT.INDEXES:
                    {
                        CreateIndexDlg IdxDlg = new CreateIndexDlg();
                        IdxDlg.ShowDialog(conn, conn.CurrentUser, "", this);
                        RefreshItem(sender, e);
                        return;
                    }
                case OBJECT.TBLINDEXES:
                    {
                        CreateIndexDlg TblIdxDlg = new CreateIndexDlg();
                        // For the index folder under a table, the parent node's text is passed as
                        // the table name, so this case needs the selected node to have a parent.
                        // The INDEXES case above passes an empty string in that position.
                        TblIdxDlg.ShowDialog(conn, conn.CurrentUser, treeView1.CurrentTreeNode.Parent.Text, this);
                        RefreshItem(sender, e);
                        return;
                    }
                case OBJECT.SYNONYMS:
                    {
                        CreateSynonymDlg Syndlg = new CreateSynonymDlg();
                        // The synonym dialog receives no object name, only the connection, the
                        // owner and this form.
                        Syndlg.ShowDialog(conn, conn.CurrentUser, this);
                        RefreshItem(sender, e);
                        return;
                    }
                case OBJECT.TRIGGERS:
                    {

                        CreateTriggerDlg Trigdlg = new CreateTriggerDlg();
                        Trigdlg.ShowDialog(true, conn, conn.CurrentUser, "", this);
                        RefreshItem(sender, e);
                        return;
                    }
            }
        }

        /// <summary>
        /// Function for exporting data based on the current OBJECT type
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void DumpItem(object sender, EventArgs e)
        {
            DumpRows drs = new DumpRows();
            switch (this.currentObject)
            {
                case OBJECT.TABLES:
                case OBJECT.TABLE:
                case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
                    break;
            }
            // The last used file and directory are handed to the dialog before it opens and read
            // back after it closes. These two fields are the only memory of the dump location
            // between calls.
            drs.FileName = dumpFilename;
            drs.DirectoryName = dumpDirectory;
            // The current node, the object kind and whether the tree currently shows check boxes
            // are all passed to the dialog.
            drs.ShowDialog(conn, currentObject, conn.CurrentUser, treeView1.CurrentTreeNode, this, treeView1.CheckBoxes);
            dumpFilename = drs.FileName;
            dumpDirectory = drs.DirectoryName;
        }

        /// <summary>
        /// Function  for dropping an item based on the current tree selection
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void DropItem(object sender, EventArgs e)
        {
            // dropStmt holds a statement prefix that is later completed with the quoted owner and
            // name, except for STATEMENT, where it holds a whole statement. checkedOrExecute marks
            // folder kinds, whose checked children are dropped as a batch instead of the selected
            // node itself.
            String dropStmt = null;
            bool checkedOrExecute = false;
            String msg;
            switch (currentObject)
            {
                // Folder kinds set the flag and go to the multi-selection branch. Single-object
                // kinds leave it false and get one confirmation for the selected node.
                case OBJECT.TABLES:
                    checkedOrExecute = true;
                    dropStmt = "drop table ";
                    break;
                case OBJECT.TABLE:
                case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
                    dropStmt = "drop table ";
                    break;
                case OBJECT.PLAN_TABLE:
                    checkedOrExecute = true;
                    // For a plan table the prefix ends in "where", and each checked child later
                    // appends its own query_id condition. If either plan field is null, dropStmt
                    // stays null.
                    if (currentPlanTable != null && currentPlanQueryId != null)
                    {
                        // delete from admin.Mtables2014_11_21_07_55_30_292 where query_id ="13";
                        dropStmt = "delete from \"" + EscapeSqlIdentifier(conn.CurrentUser) + "\".\"" + EscapeSqlIdentifier(currentPlanTable) + "\" where";
                    }
                    break;
                case OBJECT.VIEWS:
                    checkedOrExecute = true;
                    dropStmt = "drop view ";
                    break;
                case OBJECT.VIEW:
                    dropStmt = "drop view ";
                    break;
                case OBJECT.UPROCEDURES:
                    checkedOrExecute = true;
                    dropStmt = "drop procedure ";
                    break;
                case OBJECT.UPROCEDURE:
                    dropStmt = "drop procedure ";
                    break;
                case OBJECT.UDFS:
                    checkedOrExecute = true;
                    dropStmt = "drop function ";
                    break;
                case OBJECT.UDF:
                    dropStmt = "drop function ";
                    break;
                case OBJECT.INDEXES:
                    checkedOrExecute = true;
                    dropStmt = "drop index ";
                    break;
                case OBJECT.INDEX:
                case OBJECT.TBLINDEX:
                    dropStmt = "drop index ";
                    break;
                case OBJECT.SYNONYMS:
                    checkedOrExecute = true;
                    dropStmt = "drop synonym ";
                    break;
                case OBJECT.SYNONYM:
                    // A synonym node whose Tag is the string "1" is dropped as a public synonym.
                    // Any other string, or a null Tag, gives a plain synonym drop.
                    if ((string)treeView1.CurrentTreeNode.Tag == "1")
                    {
                        dropStmt = "drop public synonym ";
                    }
                    else
                    {
                        dropStmt = "drop synonym ";
                    }
                    break;
                case OBJECT.TRIGGERS:
                    checkedOrExecute = true;
                    dropStmt = "drop trigger ";
                    break;
                case OBJECT.TRIGGER:
                    dropStmt = "drop trigger ";
                    break;
                case OBJECT.STATEMENT:
                    // delete from admin.Mtables2014_11_21_07_55_30_292 where query_id ="13";
                    if (currentPlanTable != null && currentPlanQueryId != null)
                    {
                        // The whole delete is built here from the current plan table and query id,
                        // so the confirmation branch below does not append an object name for
                        // STATEMENT.
                        dropStmt = "delete from \"" + EscapeSqlIdentifier(conn.CurrentUser) + "\".\"" + EscapeSqlIdentifier(currentPlanTable) + "\" where query_id =" + currentPlanQueryId;
                    }
                    break;
                case OBJECT.USER:
                    break;
                default:
                    dropStmt = null;
                    break;
            }
            // One confirmation covers the selected node only when a statement prefix was built and
            // the kind is not a folder.
            if (checkedOrExecute == false && dropStmt != null)
            {
                // The message names the object as current user plus node text, the same two values
                // that are quoted into the statement below.
                msg = "You are going to drop the following object :" + "\n\n" + conn.CurrentUser + "." + treeView1.CurrentTreeNode.Text + "\n\n"
                    + "Are you sure ?";
                if (DialogResult.Yes == MessageBox.Show(msg,
                    "Drop Object", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    if (currentObject != OBJECT.STATEMENT)
                    {
                        // Completes the prefix with the owner and name, each in double quotes with
                        // embedded quotes doubled. For example, user ADM and table my"t give
                        // "ADM"."my""t".
                        dropStmt = dropStmt + "\"" + EscapeSqlIdentifier(conn.CurrentUser) + "\".\"" + EscapeSqlIdentifier(treeView1.CurrentTreeNode.Text) + "\"";
                    }
                    VeltalinSqlCommand cmd = conn.CreateCommand(dropStmt);
                    try
                    {
                        // A failed drop is reported, and the handler still goes on to move the
                        // selection and refresh.
                        cmd.ExecuteNonQuery();
                    }
                    catch (VeltalinSqlException e1)
                    {
                        ShowException(e1);
                    }
                    // Selection moves up to the parent folder, because the dropped node should no
                    // longer be listed once the tree refreshes.
                    treeView1.CurrentTreeNode = treeView1.CurrentTreeNode.Parent;
                }
            }
            else
            {

                #region Drop multiple  selection

                // In the folder case, the children of the selected node are the candidates, and
                // only the checked ones are listed and dropped.
                TreeNodeCollection nodes = treeView1.CurrentTreeNode.Nodes;
                bool hasChecked = false;
                int nTot = 0;
                if (nodes != null)
                {
                    msg = "You are going to drop the following objects :" + "\n\n";
                    foreach (TreeNode node in treeView1.CurrentTreeNode.Nodes)
                    {
                        if (node.Checked)
                        {
                            hasChecked = true;
                            nTot++;
                            // The listing is capped so the message box stays readable. With 35
                            // checked nodes, nodes 1 to 29 are named, the 30th adds a single "..."
                            // line, and the rest are only counted.
                            if (nTot < 30)
                            {
                                msg += conn.CurrentUser + "." + node.Text + "\n";
                            }
                            else if (nTot == 30)
                            {
                                msg += "..." + "\n";
                            }
                        }
                    }
                    msg += "\n\nAre you sure ?";

                    // If no child is checked, no confirmation appears and nothing is run.
                    if (hasChecked && DialogResult.Yes == MessageBox.Show(msg,
                        "Drop Object", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        // The do-while runs a pass once and then repeats while nTry-- > 0 holds.
                        // Starting at 5, that test succeeds five times, so there are six passes in
                        // all. Checked state is the only record of which nodes remain.
                        int nTry = 5;
                        // we try a few times
                        do
                        {
                            foreach (TreeNode node in treeView1.CurrentTreeNode.Nodes)
                            {
                                if (node.Checked)
                                {
                                    // we check for public synonym
                                    if (currentObject == OBJECT.SYNONYMS && (string)node.Tag == "1")
                                    {
                                        dropStmt = "drop public synonym ";
                                    }
                                    else if (currentObject == OBJECT.SYNONYMS)
                                    {
                                        dropStmt = "drop synonym ";
                                    }

                                    String statement = "";
                                    if (currentObject == OBJECT.PLAN_TABLE)
                                    {
                                        // Plan-table rows are removed by query id. The node text
                                        // becomes the value compared with query_id and is appended
                                        // after the "where" that ends the prefix.
                                        statement = dropStmt + " query_id = \"" + EscapeSqlIdentifier(node.Text) + "\"";
                                    }
                                    else
                                    {
                                        // For every other kind, each checked child is dropped by
                                        // its owner-qualified, double-quoted name, built the same
                                        // way as for a single object.
                                        statement = dropStmt + "\"" + EscapeSqlIdentifier(conn.CurrentUser) + "\".\"" + EscapeSqlIdentifier(node.Text) + "\"";
                                    }
                                    VeltalinSqlCommand cmd = conn.CreateCommand(statement);
                                    try
                                    {
                                        cmd.ExecuteNonQuery();
                                        // Unchecking marks the node as done, so later passes skip
                                        // it.
                                        node.Checked = false;

                                    }
                                    catch (VeltalinSqlException e1)
                                    {
                                        // Errors other than -20115 are shown and their node is
                                        // unchecked, so the same failure is reported only once
                                        // rather than on each of the six passes.
                                        if (e1.ErrorNumber != -20115)
                                        {
                                            ShowException(e1);
                                            node.Checked = false;
                                        }
                                    }
                                    // A node whose drop failed with -20115 stays checked, so it is
                                    // retried on the next pass.
                                }
                            }
                        }
                        while (nTry-- > 0);
                    }
                }
                #endregion
            }
            // Both branches end here. The tree's current node, which is the parent after a single
            // drop, is selected again, refreshed and expanded so the remaining objects are
            // visible.
            treeView1.SelectedNode = treeView1.CurrentTreeNode;
            RefreshItem(sender, e);
            treeView1.CurrentTreeNode.Expand();
        }

        /// <summary>
        /// Function for setting item privileges
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void SetPrivileges(object sender, EventArgs e)
        {
            Privileges Pdlg = new Privileges();
            // The privilege dialog gets only the connection, the owner and this form; it is not
            // given the tree selection.
            Pdlg.ShowDialog(conn, conn.CurrentUser, this);
        }

        /// <summary>
        /// Function  for creating  user
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void CreateUser(object sender, EventArgs e)
        {
            CreateUserDlg Udlg = new CreateUserDlg();
            Udlg.ShowDialog(conn, this);
            // The dialog result is not checked. After the dialog closes, the current node's
            // children are always cleared and rebuilt through AddDatabases, so a newly created
            // user shows up.
            treeView1.CurrentTreeNode.Nodes.Clear();
            treeView1.AddDatabases(conn, treeView1.CurrentTreeNode);
        }

        /// <summary>
        /// Function for setting permissions
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void Permissions(object sender, EventArgs e)
        {
            PermissionsDlg Pdlg = new PermissionsDlg();
            bool hasPublicCheckBox = false;
            // The public option is offered only for the table, view, procedure and function
            // folders. Any other selection opens the dialog without it.
            if (currentObject == OBJECT.TABLES || currentObject == OBJECT.VIEWS || currentObject == OBJECT.UPROCEDURES || currentObject == OBJECT.UDFS)
            {
                hasPublicCheckBox = true;
            }
            // The parent node's text is passed as well, so this handler needs a selected node that
            // has a parent.
            Pdlg.ShowDialog(conn, conn.CurrentUser, treeView1.CurrentTreeNode, this,
                treeView1.CurrentTreeNode.Parent.Text, hasPublicCheckBox);
        }

        /// <summary>
        /// Function for creating special permissions
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void SpPermissions(object sender, EventArgs e)
        {
            SpPermissionsDlg Pdlg = new SpPermissionsDlg();
            bool hasPublicCheckBox = false;
            // Here only the procedure and function folders get the public option.
            if (currentObject == OBJECT.UPROCEDURES || currentObject == OBJECT.UDFS)
            {
                hasPublicCheckBox = true;
            }
            Pdlg.ShowDialog(conn, conn.CurrentUser, treeView1.CurrentTreeNode, this,
                treeView1.CurrentTreeNode.Parent.Text, hasPublicCheckBox);
        }

        /// <summary>
        /// Function for creating constraints
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void Constraints(object sender, EventArgs e)
        {
            ConstraintsDlg dlg = new ConstraintsDlg();
            // The constraints, alter, properties and clone handlers all take the selected node's
            // text as the object name. They therefore expect a single object's node to be
            // selected.
            dlg.ShowDialog(conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text, this);
        }

        /// <summary>
        /// Function for show the view properties
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void ShowViewProperties(object sender, EventArgs e)
        {
            PropertiesDlg dlg = new PropertiesDlg();
            // The same properties dialog is given currentObject together with the name, so one
            // handler serves whichever object kind is selected.
            dlg.ShowDialog(conn, currentObject, treeView1.CurrentTreeNode.Text, this);
        }

        /// <summary>
        /// Function for show the table properties
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void ShowTableProperties(object sender, EventArgs e)
        {
            CreateTable TableDlg = new CreateTable();
            TableDlg.ShowDialog(CreateTable.Mode.SHOW, conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text, this);
        }

        /// <summary>
        /// Function for clone the table structure
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void CloneTable(object sender, EventArgs e)
        {
            CreateTable TableDlg = new CreateTable();
            TableDlg.ShowDialog(CreateTable.Mode.CLONE, conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text, this);
        }

        /// <summary>
        /// Function for exporting the database schema
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void ExportSchema(object sender, EventArgs e)
        {
            ExportSchema exp = new ExportSchema();
            // As with dumps, the schema file name is passed in before the dialog opens and read
            // back afterwards, so the next export starts from the last chosen file.
            exp.FileName = schemaFilename;
            exp.ShowDialog(conn, currentObject, conn.CurrentUser, treeView1.CurrentTreeNode, this, treeView1.CheckBoxes);
            schemaFilename = exp.FileName;
        }

        /// <summary>
        /// Function for showing alter dialog box
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void AlterTable(object sender, EventArgs e)
        {
            AlterTableDlg dlg = new AlterTableDlg();
            dlg.ShowDialog(conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text, this);
        }

        /// <summary>
        /// Function for showing procedure properties dialog box
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void ShowProcProperties(object sender, EventArgs e)
        {
            CreateProcDlg dlg = new CreateProcDlg();
            dlg.ShowDialog(false, conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text, this);
            // After the dialog closes, the RefreshItem overload with an extra integer is used,
            // here with 0. Rename calls it with -1 instead.
            RefreshItem(sender, e, 0);
        }

        /// <summary>
        /// Function for showing user defined function properties dialog box
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void ShowUdfProperties(object sender, EventArgs e)
        {
            CreateUdfDlg dlg = new CreateUdfDlg();
            dlg.ShowDialog(false, conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text, this);
            RefreshItem(sender, e, 0);
        }

        /// <summary>
        /// Function for showing trigger properties dialog box
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void ShowTrigProperties(object sender, EventArgs e)
        {
            CreateTriggerDlg dlg = new CreateTriggerDlg();
            dlg.ShowDialog(false, conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text, this);
            RefreshItem(sender, e, 0);
        }

        /// <summary>
        /// Function for showing rename current item
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void Rename(object sender, EventArgs e)
        {
            RenameDlg dlg = new RenameDlg();
            dlg.ShowDialog(conn, conn.CurrentUser, treeView1.CurrentTreeNode.Text,
                this, treeView1.CurrentTreeNode.Parent.Text);
            // The rename dialog receives the selected name and its parent's text, so a node with a
            // parent must be selected.
            RefreshItem(sender, e, -1);
        }

        /// <summary>
        /// Function for showing view that corresponds to the current selection of treeview
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void OpenView(object sender, EventArgs e)
        {
            // The view text is looked up in admin.sysviews by view name and owner. Both values go
            // into single-quoted literals, so a name like O'Hara is sent as O''Hara.
            String cmd = "select viewtext from admin.sysviews where viewname = '" +
                EscapeSqlLiteral(treeView1.CurrentTreeNode.Text) + "' and owner ='" + EscapeSqlLiteral(conn.CurrentUser) + "'";
            VeltalinSqlCommand veltalinCmd = conn.CreateCommand(cmd);
            String viewDefinition = null;
            try
            {
                object scalar = veltalinCmd.ExecuteScalar();
                // A missing row gives a null scalar, and a query error is shown. In both cases
                // viewDefinition stays null and the handler returns without touching the statement
                // page.
                if (scalar != null)
                    viewDefinition = scalar.ToString();
            }
            catch (VeltalinSqlException e1)
            {
                ShowException(e1);
            }
            if (viewDefinition == null)
                return;
            // After trimming, one leading "(" and one trailing ")" are removed, each checked on
            // its own. For example, " (select a from t) " becomes "select a from t".
            viewDefinition = viewDefinition.Trim();
            if (viewDefinition.StartsWith("("))
                viewDefinition = viewDefinition.Remove(0, 1);
            if (viewDefinition.EndsWith(")"))
                viewDefinition = viewDefinition.Remove(viewDefinition.Length - 1);
            if (viewDefinition != null)
            {
                // The query text is placed in the statement editor with the multi button checked
                // and then run, so the view's rows appear and the user can edit its query.
                tabControl1.SelectedTab = statementPage; ;
                multiTSB.Checked = true;
                statementTB.Text = viewDefinition;
                ExecuteStatement(viewDefinition);
            }
        }

        /// <summary>
        /// Function for running create database command
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void NewDatabase(object sender, EventArgs e)
        {
            ChangeDb dlg = new ChangeDb();
            dlg.Text = "Create New Database";
            // The same ChangeDb dialog and call serve AddDatabase; only the caption and the called
            // procedure differ.
            if (DialogResult.OK == dlg.ShowDialog(conn, true))
            {
                // An empty name is ignored without a message. The name is sent as an escaped
                // string literal in the procedure call.
                if (dlg.DbTB.Text.Length > 0)
                {
                    string statement = "call fc_create_db('" + EscapeSqlLiteral(dlg.DbTB.Text) + "')";
                    VeltalinSqlCommand cmd = conn.CreateCommand(statement);
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        cmd.ExecuteNonQuery();
                        // The database list is re-read only after the call succeeds, so on failure
                        // the combo box keeps its old entries.
                        List<String> existentDbs = conn.ReadDatabases();
                        SetDatabaseCombo(existentDbs);
                    }
                    catch (VeltalinSqlException e1)
                    {
                        ShowException(e1);
                    }
                    finally
                    {
                        // The finally block restores the cursor whether or not the call failed.
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }
        /// <summary>
        /// After a Yes/No confirmation, reads admin.systables rows of type T, V and C. It first
        /// drops every foreign-key constraint of the T rows, then those tables, and then runs drop
        /// view for every V and C row. Removing the constraints first lets the tables be dropped in
        /// whatever order they were read.
        /// </summary>
        private void PurgeDatabase(object sender, EventArgs e)
        {
            List<TableSchema> tables = new List<TableSchema>();
            ArrayList views = new ArrayList();
            VeltalinSqlCommand cmd = conn.CreateCommand();
            // Two commands are kept because cmd's reader stays open while cmd2 runs each
            // constraint drop for the row being read.
            VeltalinSqlCommand cmd2 = conn.CreateCommand();
            VeltalinSqlDataReader rdr = null;
            // DoEvents lets pending window messages run before the confirmation box, and again
            // before the long work, so the wait cursor can show.
            Application.DoEvents();
            DialogResult yesNoResult = MessageBox.Show("This action will delete all user tables, views and triggers \n from current database.\n\nDo you want to continue ?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (yesNoResult == DialogResult.No)
                return;
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();
            Cursor.Current = Cursors.WaitCursor;
            string sqlCmd = "select tbl, tbltype, owner from admin.systables where tbltype in ('T','V','C')";
            cmd.CommandText = sqlCmd;
            try
            {
                rdr = cmd.ExecuteReader();
            }
            catch (VeltalinSqlException e1)
            {
                ShowException(e1);
                // A failed read jumps straight to DoneErr, which skips every drop but still resets
                // the cursor, clears the grid and refreshes.
                goto DoneErr;
            }
            if (rdr != null)
            {
                while (rdr.Read())
                {
                    TableSchema tblSchema = new TableSchema();
                    tblSchema.TableName = rdr.GetString(0);
                    tblSchema.Type = rdr.GetString(1);
                    tblSchema.TableOwner = rdr.GetString(2);
                    // Type T goes to the table list. Every other type the filter returns, V or C,
                    // goes to the list dropped with drop view.
                    if (tblSchema.Type == "T")
                        tables.Add(tblSchema);
                    else
                        views.Add(tblSchema);
                }
                rdr.Close();
            }
            // for each table that is the child of another we must first drop the constraint
            foreach (TableSchema tableSchema in tables)
            {
                // For each table, only constraints of type F are collected, matched by table name
                // and owner passed as escaped literals.
                sqlCmd = "select cnstrname from admin.sys_tbl_constrs where "
                                + "tblname = '" + EscapeSqlLiteral(tableSchema.TableName) + "' " +
                                "and owner = '" + EscapeSqlLiteral(tableSchema.TableOwner) + "' " +
                                "and cnstrtype = 'F'";
                cmd.CommandText = sqlCmd;
                try
                {
                    rdr = cmd.ExecuteReader();
                }
                catch (VeltalinSqlException e1)
                {
                    ShowException(e1);
                    goto DoneErr;
                }
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        String cnstrName = rdr.GetString(0);
                        String dropConstr = "alter table \"" + EscapeSqlIdentifier(tableSchema.TableOwner) + "\".\"" + EscapeSqlIdentifier(tableSchema.TableName) +
                                                "\" drop constraint \"" + EscapeSqlIdentifier(cnstrName) + "\"";
                        cmd2.CommandText = dropConstr;
                        try
                        {
                            cmd2.ExecuteNonQuery();
                        }
                        catch (VeltalinSqlException e1)
                        {
                            // Error -20005 on a constraint drop is passed over silently. Other
                            // errors are shown with the table and constraint name, and the loop
                            // continues with the next constraint.
                            if (e1.ErrorNumber != -20005)
                            {
                                ShowExceptionWithObject(e1, tableSchema.TableName + " - " + cnstrName);
                                Application.DoEvents();
                                // The wait cursor is set again after the error box, so it stays
                                // shown for the rest of the purge.
                                Cursor.Current = Cursors.WaitCursor;
                            }
                        }
                    }
                    rdr.Close();
                }
            }
            foreach (TableSchema tableSchema in tables)
            {
                // Each table is dropped by its owner-qualified, double-quoted name. A failure is
                // shown and the loop moves on to the next table.
                String dropTable = "drop table \"" + EscapeSqlIdentifier(tableSchema.TableOwner) + "\".\"" + EscapeSqlIdentifier(tableSchema.TableName) + "\"";
                cmd2.CommandText = dropTable;
                try
                {
                    cmd2.ExecuteNonQuery();
                }
                catch (VeltalinSqlException e1)
                {
                    ShowExceptionWithObject(e1, tableSchema.TableName);
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                }
            }
            foreach (TableSchema tableSchema in views)
            {
                // Views are dropped by owner-qualified name.
                String dropView = "drop view \"" + EscapeSqlIdentifier(tableSchema.TableOwner) + "\".\"" + EscapeSqlIdentifier(tableSchema.TableName) + "\"";
                cmd2.CommandText = dropView;
                try
                {
                    cmd2.ExecuteNonQuery();
                }
                catch (VeltalinSqlException e1)
                {
                    ShowExceptionWithObject(e1, tableSchema.TableName);
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                }
            }
        // The normal path and both error jumps meet here. The cursor is reset, the item grid is
        // emptied and the tree is refreshed.
        DoneErr:;
            Cursor.Current = Cursors.Default;
            itemsDataGridView.Rows.Clear();
            RefreshItem(sender, e);
        }

        /// <summary>
        /// Function for showing dialog add database
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void AddDatabase(object sender, EventArgs e)
        {
            ChangeDb dlg = new ChangeDb();
            dlg.Text = "Add Existing Database";
            if (DialogResult.OK == dlg.ShowDialog(conn, true))
            {
                if (dlg.DbTB.Text.Length > 0)
                {
                    // Mirrors NewDatabase, but calls fc_add_db with the escaped name to register
                    // an existing database, then reloads the database combo on success.
                    string statement = "call fc_add_db('" + EscapeSqlLiteral(dlg.DbTB.Text) + "')";
                    VeltalinSqlCommand cmd = conn.CreateCommand(statement);
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        cmd.ExecuteNonQuery();
                        List<String> existentDbs = conn.ReadDatabases();
                        SetDatabaseCombo(existentDbs);
                    }
                    catch (VeltalinSqlException e1)
                    {
                        ShowException(e1);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Function for showing dialog check bad records
        /// </summary>
        /// <param name="sender">The object associated with this event</param>
        /// <param name="e">The event arguments associated with this event</param>
        private void CheckBadRecords(object sender, EventArgs e)
        {
            tabControl1.SelectedTab = recordsPage;
            // Switches to the records tab first, then reselects the current node through
            // SelectNode with argument 1.
            treeView1.SelectNode(treeView1.CurrentTreeNode, 1);
        }
        #endregion Event Handlers

        #region Security Methods
        /// <summary>
        /// Function for reading the privileges of the logged user on an object
        /// </summary>
        /// <param name="ObjectType">an object type</param>
        /// <param name="ObjectName">an object name</param>
        public ObjectPrivileges GetPrivileges(OBJECT ObjectType, String ObjectName)
        {
            // A fresh result is returned with only the flags the queries set. A missing row, a
            // failed query or an unhandled kind returns it as constructed.
            ObjectPrivileges result = new ObjectPrivileges();
            VeltalinSqlCommand cmd = conn.CreateCommand();
            VeltalinSqlDataReader rdr = null;
            String sqlCmd = "";
            switch (ObjectType)
            {

                case OBJECT.TABLE:
                case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
                    // For tables, the logged user's grant row in admin.systabauth is read by
                    // grantee and table name. Only the first row returned is used.
                    sqlCmd = "select ins, del, upd, sel, exe, ndx, alt, tblowner from admin.systabauth where grantee = '" +
                        EscapeSqlLiteral(loggedUser) + "' and tbl = '" + EscapeSqlLiteral(ObjectName) + "'";
                    cmd.CommandText = sqlCmd;
                    try
                    {
                        rdr = cmd.ExecuteReader();
                    }
                    catch (VeltalinSqlException e1)
                    {
                        ShowException(e1);
                        return result;
                    }
                    if (rdr != null && rdr.Read())
                    {
                        String priv;
                        priv = rdr.GetString(0);
                        // Each privilege column counts as granted when its text is non-empty and
                        // as not granted when it is an empty string.
                        result.hasInsert = priv.Length > 0 ? true : false;
                        priv = rdr.GetString(1);
                        result.hasDelete = priv.Length > 0 ? true : false;
                        priv = rdr.GetString(2);
                        result.hasUpdate = priv.Length > 0 ? true : false;
                        priv = rdr.GetString(3);
                        result.hasSelect = priv.Length > 0 ? true : false;
                        priv = rdr.GetString(4);
                        if (priv != null)
                            result.hasExecute = priv.Length > 0 ? true : false;
                        priv = rdr.GetString(5);
                        result.hasIndex = priv.Length > 0 ? true : false;
                        priv = rdr.GetString(6);
                        result.hasAlter = priv.Length > 0 ? true : false;
                        priv = rdr.GetString(7);
                        // Table ownership is a case-insensitive match of tblowner against
                        // conn.CurrentUser, so "Admin" and "ADMIN" match. The index, synonym and
                        // trigger branch compares with loggedUser instead.
                        if (priv.ToLower() == conn.CurrentUser.ToLower())
                            result.isOwner = true;
                    }
                    if (rdr != null)
                    {
                        rdr.Close();
                    }
                    break;
                case OBJECT.INDEX:
                case OBJECT.SYNONYM:
                case OBJECT.TRIGGER:
                    if (ObjectType == OBJECT.INDEX)
                    {
                        // The idxseq = 0 filter keeps only the sequence-0 rows for that index
                        // name, and only the owner column is read.
                        sqlCmd = "select idxowner from admin.sysindexes where idxname = '" + EscapeSqlLiteral(ObjectName) + "' and idxseq = 0";
                    }
                    else if (ObjectType == OBJECT.SYNONYM)
                    {
                        sqlCmd = "select sowner from admin.syssynonyms where sname = '" + EscapeSqlLiteral(ObjectName) + "'";
                    }
                    else if (ObjectType == OBJECT.TRIGGER)
                    {
                        sqlCmd = "select owner from admin.systrigger where triggername = '" + EscapeSqlLiteral(ObjectName) + "'";
                    }
                    cmd.CommandText = sqlCmd;
                    try
                    {
                        rdr = cmd.ExecuteReader();
                    }
                    catch (VeltalinSqlException e1)
                    {
                        ShowException(e1);
                        return result;
                    }
                    // For these kinds only isOwner can be set; the grant flags are left as
                    // constructed.
                    if (rdr != null && rdr.Read())
                    {
                        String priv;
                        priv = rdr.GetString(0);
                        if (priv.ToLower() == loggedUser.ToLower())
                            result.isOwner = true;
                    }
                    if (rdr != null)
                    {
                        rdr.Close();
                    }
                    break;
                // Trigger folders and every other kind run no query and return the result as
                // constructed.
                case OBJECT.TRIGGERS:
                default:
                    break;
            }
            return result;
        }
        #endregion Security Methods

        #region Helper Methods
        /// <summary>
        /// Function for adding a statement to the statement history
        /// </summary>
        /// <param name="s">a statement</param>
        private void AddStatement(String s)
        {
            // A statement already in the history is neither added again nor moved. New ones are
            // inserted at the top, so the list runs from newest to oldest first use.
            if (!statementCombo.Items.Contains(s))
                statementCombo.Items.Insert(0, s);
        }

        /// <summary>
        /// Function for doubling the single quotes of a value used inside a string literal
        /// </summary>
        /// <param name="value">a value</param>
        private static String EscapeSqlLiteral(String value)
        {
            // Doubling single quotes keeps a value inside one SQL string literal, so it's becomes
            // it''s. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Function for doubling the double quotes of a value used inside a quoted identifier
        /// </summary>
        /// <param name="value">a value</param>
        private static String EscapeSqlIdentifier(String value)
        {
            // Doubling double quotes keeps a value inside one quoted identifier, so a"b becomes
            // a""b, which callers then wrap in quotes. A null value is returned as null.
            return value == null ? null : value.Replace("\"", "\"\"");
        }
        #endregion Helper Methods

    }
}
