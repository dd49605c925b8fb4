using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The main window's tree: servers, their databases, the users of the connected database, each
    /// user's object folders (tables, system tables, views, procedures, functions, indexes,
    /// synonyms, triggers), the objects, and below a table its indexes (or, for a plan table, its
    /// explained statements). A node's ImageIndex is its OBJECT kind. Children are read from the
    /// server when a node is first expanded, through the connection in SqlConn.
    /// </summary>
    public class ServersTree : TreeView
    {
        /// <summary>
        /// Text of the placeholder child that makes a node not read yet expandable.
        /// </summary>
        private const string NOT_READ = "...";

        private Form1 theForm;
        private ServerConnection sqlConn;
        private List<Server> servers = new List<Server>();
        private List<string> users = new List<string>();
        private TreeNode currentTreeNode;

        public Form1 TheForm
        {
            set { theForm = value; }
            get { return theForm; }
        }

        /// <summary>
        /// The connection the tree reads through; set to the connection of the node worked on.
        /// </summary>
        public ServerConnection SqlConn
        {
            set { sqlConn = value; }
            get { return sqlConn; }
        }

        internal List<Server> Servers
        {
            get { return servers; }
        }

        /// <summary>
        /// The users of the database last read.
        /// </summary>
        public List<string> Users
        {
            get { return users; }
        }

        /// <summary>
        /// The node last selected (it stays set while the selection is cleared for a reconnect).
        /// </summary>
        public TreeNode CurrentTreeNode
        {
            set { currentTreeNode = value; }
            get { return currentTreeNode; }
        }

        /// <summary>
        /// Rebuilds the tree for the connection in SqlConn: its server, the server's databases,
        /// and the users of the connected database, which is selected.
        /// </summary>
        public void UpdateMainTree()
        {
            BeginUpdate();
            try
            {
                Nodes.Clear();
                servers.Clear();
                TreeNode serverNode = AddServerNode(sqlConn);
                AddDatabases(sqlConn, serverNode);
                serverNode.Expand();
                foreach (TreeNode dbNode in serverNode.Nodes)
                {
                    if (dbNode.Text.ToLower() == sqlConn.Database.ToLower())
                    {
                        AddUsers(sqlConn, dbNode);
                        dbNode.Expand();
                        SelectNode(dbNode);
                        break;
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// The server node of a connection, named port@host, is added with its Server entry.
        /// </summary>
        private TreeNode AddServerNode(ServerConnection conn)
        {
            string id = conn.ServerPort + "@" + conn.ServerName;
            conn.ServerID = id;
            TreeNode serverNode = Nodes.Add(id);
            serverNode.ImageIndex = serverNode.SelectedImageIndex = (int)OBJECT.SERVER;
            Server server = new Server(serverNode, conn.ServerName, conn.ServerPort, conn.LoggedUser, conn.Password, id, conn.Charset);
            server.IsConnected = true;
            servers.Add(server);
            return serverNode;
        }

        /// <summary>
        /// Connects to one more server through the connect dialog and adds it to the tree, its
        /// connection joining the form's connections. The form's settings are the dialog's
        /// defaults.
        /// </summary>
        public void AddServer()
        {
            ServerConnection conn = new ServerConnection(theForm, sqlConn.ServerName, sqlConn.ServerPort, sqlConn.Database,
                                                         sqlConn.LoggedUser, "", sqlConn.Charset, sqlConn.QueryTimeOut, 0, "");
            if (conn.Connect(true) != 0)
                return;
            foreach (Server s in servers)
            {
                if (s.ServerID == conn.ServerPort + "@" + conn.ServerName)
                {
                    conn.Close();
                    MessageBox.Show("Already connected to " + s.ServerID, "Connect");
                    return;
                }
            }
            theForm.Connections.Add(conn);
            theForm.conn = conn;
            sqlConn = conn;
            TreeNode serverNode = AddServerNode(conn);
            AddDatabases(conn, serverNode);
            serverNode.Expand();
            foreach (TreeNode dbNode in serverNode.Nodes)
            {
                if (dbNode.Text.ToLower() == conn.Database.ToLower())
                {
                    AddUsers(conn, dbNode);
                    dbNode.Expand();
                    SelectNode(dbNode);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the server node of a connection, with its Server entry.
        /// </summary>
        public void Remove(ServerConnection conn)
        {
            foreach (TreeNode serverNode in Nodes)
            {
                if (serverNode.Text == conn.ServerID)
                {
                    serverNode.Remove();
                    break;
                }
            }
            servers.RemoveAll(delegate(Server s) { return s.ServerID == conn.ServerID; });
            conn.Close();
        }

        /// <summary>
        /// Lists the server's databases under its node. The connected database's node gets the
        /// database version in its Tag. A server that lists no database shows the connected one.
        /// </summary>
        public void AddDatabases(ServerConnection conn, TreeNode serverNode)
        {
            serverNode.Nodes.Clear();
            List<string> dbs = conn.ReadDatabases();
            if (dbs.Count == 0 && conn.Database.Length > 0)
                dbs.Add(conn.Database);
            foreach (string db in dbs)
            {
                TreeNode dbNode = serverNode.Nodes.Add(db);
                dbNode.ImageIndex = dbNode.SelectedImageIndex = (int)OBJECT.DATABASE;
                dbNode.Nodes.Add(NOT_READ);
            }
        }

        /// <summary>
        /// Lists the users of the database under its node, each with its object folders not read
        /// yet. The node's Tag becomes the database version.
        /// </summary>
        public void AddUsers(ServerConnection conn, TreeNode dbNode)
        {
            dbNode.Nodes.Clear();
            dbNode.Tag = conn.GetDatabaseVersion();
            users = conn.ReadUsers();
            foreach (string user in users)
            {
                TreeNode userNode = dbNode.Nodes.Add(user);
                userNode.ImageIndex = userNode.SelectedImageIndex = (int)OBJECT.USER;
                userNode.Nodes.Add(NOT_READ);
            }
        }

        private TreeNode AddNode(TreeNode parent, string text, OBJECT kind, bool expandable)
        {
            TreeNode node = parent.Nodes.Add(text);
            node.ImageIndex = node.SelectedImageIndex = (int)kind;
            if (expandable)
                node.Nodes.Add(NOT_READ);
            return node;
        }

        /// <summary>
        /// The owner of the objects under node: the text of its user node.
        /// </summary>
        private string OwnerOf(TreeNode node)
        {
            while (node != null && node.ImageIndex != (int)OBJECT.USER)
                node = node.Parent;
            return node == null ? sqlConn.CurrentUser : node.Text;
        }

        private VeltalinSqlCommand Command(string text, params string[] values)
        {
            VeltalinSqlCommand cmd = sqlConn.CreateCommand(text);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add("p" + i, values[i]);
            return cmd;
        }

        /// <summary>
        /// Runs the query and returns the first column of each row (the second, when asked, goes
        /// to second).
        /// </summary>
        private List<string> ReadNames(VeltalinSqlCommand cmd, List<string> second)
        {
            List<string> names = new List<string>();
            VeltalinSqlDataReader reader = null;
            try
            {
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    names.Add(reader.GetString(0).Trim());
                    if (second != null)
                        second.Add(reader.IsDBNull(1) ? "" : reader.GetString(1).Trim());
                }
            }
            catch (VeltalinSqlException ex)
            {
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return names;
        }

        /// <summary>
        /// Reads the children of node, whose kind is type and whose text is name, from the server
        /// and adds them. For a table, the children are its index folder, or for a plan table the
        /// statements explained into it (their text in the Tag).
        /// </summary>
        public void ReadTreeItems(TreeNode node, OBJECT type, string name)
        {
            string owner = OwnerOf(node);
            List<string> names;
            List<string> second;
            Cursor = Cursors.WaitCursor;
            BeginUpdate();
            try
            {
                node.Nodes.Clear();
                switch (type)
                {
                    case OBJECT.SERVER:
                        AddDatabases(sqlConn, node);
                        break;
                    case OBJECT.DATABASE:
                        AddUsers(sqlConn, node);
                        break;
                    case OBJECT.USER:
                        sqlConn.CurrentUser = name;
                        AddNode(node, "Tables", OBJECT.TABLES, true);
                        AddNode(node, "System Tables", OBJECT.SYSTABLES, true);
                        AddNode(node, "Views", OBJECT.VIEWS, true);
                        AddNode(node, "Built-in Procedures", OBJECT.BPROCEDURES, true);
                        AddNode(node, "Procedures", OBJECT.UPROCEDURES, true);
                        AddNode(node, "User Defined Functions", OBJECT.UDFS, true);
                        AddNode(node, "Indexes", OBJECT.INDEXES, true);
                        AddNode(node, "Synonyms", OBJECT.SYNONYMS, true);
                        AddNode(node, "Triggers", OBJECT.TRIGGERS, true);
                        break;
                    case OBJECT.TABLES:
                        List<string> planTables = ReadNames(Command("select tbl from admin.syscolumns where owner = ? and col = 'query_stmt'", owner), null);
                        foreach (string tbl in ReadNames(Command("select tbl from admin.systables where owner = ? and tbltype = 'T' order by tbl", owner), null))
                            AddNode(node, tbl, planTables.Contains(tbl) ? OBJECT.PLAN_TABLE : OBJECT.TABLE, true);
                        break;
                    case OBJECT.SYSTABLES:
                        foreach (string tbl in ReadNames(Command("select tbl from admin.systables where owner = ? and tbltype = 'S' order by tbl", owner), null))
                            AddNode(node, tbl, OBJECT.SYSTABLE, false);
                        break;
                    case OBJECT.VIEWS:
                        foreach (string view in ReadNames(Command("select tbl from admin.systables where owner = ? and (tbltype = 'V' or tbltype = 'C') order by tbl", owner), null))
                            AddNode(node, view, OBJECT.VIEW, false);
                        break;
                    case OBJECT.BPROCEDURES:
                        foreach (string proc in ReadNames(Command("select proc_name from admin.sysprocedures where proc_type = 'builtin' and owner = ? order by proc_name", owner), null))
                            AddNode(node, proc, OBJECT.BPROCEDURE, false);
                        break;
                    case OBJECT.UPROCEDURES:
                        foreach (string proc in ReadNames(Command("select proc_name from admin.sysprocedures where proc_type = 'stored' and owner = ? order by proc_name", owner), null))
                            AddNode(node, proc, OBJECT.UPROCEDURE, false);
                        break;
                    case OBJECT.UDFS:
                        foreach (string proc in ReadNames(Command("select proc_name from admin.sysprocedures where proc_type = 'udf' and owner = ? order by proc_name", owner), null))
                            AddNode(node, proc, OBJECT.UDF, false);
                        break;
                    case OBJECT.INDEXES:
                        foreach (string idx in ReadNames(Command("select distinct idxname from admin.sysindexes where idxowner = ? order by idxname", owner), null))
                            AddNode(node, idx, OBJECT.INDEX, false);
                        break;
                    case OBJECT.SYNONYMS:
                        second = new List<string>();   // "1" tags a public synonym
                        names = ReadNames(Command("select sname, ispublic from admin.syssynonyms where sowner = ? order by sname", owner), second);
                        for (int i = 0; i < names.Count; i++)
                            AddNode(node, names[i], OBJECT.SYNONYM, false).Tag = second[i];
                        break;
                    case OBJECT.TRIGGERS:
                        foreach (string trg in ReadNames(Command("select triggername from admin.systrigger where owner = ? order by triggername", owner), null))
                            AddNode(node, trg, OBJECT.TRIGGER, false);
                        break;
                    case OBJECT.TABLE:
                    case OBJECT.TABLE_RTG:
                    case OBJECT.TABLE_LINKED:
                        AddNode(node, "Indexes", OBJECT.TBLINDEXES, true);
                        break;
                    case OBJECT.TBLINDEXES:
                        // Indexes that carry a constraint are shown as such; they are dropped with
                        // the constraint.
                        List<string> constraintIndexes = new List<string>();
                        ReadNames(Command("select cnstrname, idxname from admin.sys_tbl_constrs where owner = ? and tblname = ?", owner, node.Parent.Text), constraintIndexes);
                        foreach (string idx in ReadNames(Command("select distinct idxname from admin.sysindexes where tblowner = ? and tbl = ? order by idxname", owner, node.Parent.Text), null))
                            AddNode(node, idx, constraintIndexes.Contains(idx) ? OBJECT.TBLINDEXCON : OBJECT.TBLINDEX, false);
                        break;
                    case OBJECT.PLAN_TABLE:
                        second = new List<string>();
                        names = ReadNames(Command("select distinct stmt_id, query_stmt from \"" + owner.Replace("\"", "\"\"") + "\".\"" + name.Replace("\"", "\"\"") + "\" where stmt_id is not null order by stmt_id"), second);
                        for (int i = 0; i < names.Count; i++)
                            AddNode(node, names[i], OBJECT.STATEMENT, false).Tag = second[i];
                        break;
                }
            }
            finally
            {
                EndUpdate();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// True when name is the index of a table constraint of the current user.
        /// </summary>
        public bool IsConstraint(string name)
        {
            List<string> indexes = new List<string>();
            ReadNames(Command("select cnstrname, idxname from admin.sys_tbl_constrs where owner = ?", sqlConn.CurrentUser), indexes);
            return indexes.Contains(name);
        }

        /// <summary>
        /// Fills the items grid with what the selected node holds: for a folder its objects (for
        /// the tables folder with the number of rows when asked), for a table or view its
        /// columns.
        /// </summary>
        public void ReadTableInfo(OBJECT type, string name)
        {
            DataGridView grid = theForm.itemsDataGridView;
            grid.Rows.Clear();
            grid.Columns.Clear();
            TreeNode node = currentTreeNode;
            if (node == null)
                return;
            string owner = OwnerOf(node);
            switch (type)
            {
                case OBJECT.TABLE:
                case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
                case OBJECT.SYSTABLE:
                case OBJECT.PLAN_TABLE:
                case OBJECT.VIEW:
                    grid.Columns.Add("Column", "Column");
                    grid.Columns.Add("Type", "Type");
                    grid.Columns.Add("Width", "Width");
                    grid.Columns.Add("Scale", "Scale");
                    grid.Columns.Add("Nullable", "Nullable");
                    grid.Columns.Add("Default", "Default");
                    VeltalinSqlDataReader reader = null;
                    try
                    {
                        reader = Command("select col, coltype, width, scale, nullflag, dflt_value from admin.syscolumns where owner = ? and tbl = ? order by id", owner, name).ExecuteReader();
                        while (reader.Read())
                        {
                            object[] row = new object[6];
                            for (int i = 0; i < 6; i++)
                                row[i] = reader.IsDBNull(i) ? "" : reader.GetValue(i).ToString().Trim();
                            grid.Rows.Add(row);
                        }
                    }
                    catch (VeltalinSqlException ex)
                    {
                        MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
                    }
                    finally
                    {
                        if (reader != null)
                            reader.Close();
                    }
                    break;
                default:
                    if (node.ImageIndex == (int)OBJECT.TABLES && type == OBJECT.TABLES || node.Nodes.Count > 0)
                    {
                        if (node.Nodes.Count == 1 && node.Nodes[0].Text == NOT_READ)
                            ReadTreeItems(node, (OBJECT)node.ImageIndex, node.Text);
                        bool rows = node.ImageIndex == (int)OBJECT.TABLES && theForm.showRowNum.Checked;
                        grid.Columns.Add("Name", node.Text);
                        if (rows)
                            grid.Columns.Add("Rows", "Rows");
                        foreach (TreeNode child in node.Nodes)
                        {
                            if (rows)
                            {
                                string count = "";
                                try
                                {
                                    object n = sqlConn.CreateCommand("select count(*) from \"" + owner.Replace("\"", "\"\"") + "\".\"" + child.Text.Replace("\"", "\"\"") + "\"").ExecuteScalar();
                                    count = Convert.ToString(n);
                                }
                                catch (VeltalinSqlException)
                                {
                                }
                                grid.Rows.Add(child.Text, count);
                            }
                            else
                                grid.Rows.Add(child.Text);
                        }
                    }
                    break;
            }
        }

        public void SelectNode(TreeNode node)
        {
            SelectNode(node, 0);
        }

        /// <summary>
        /// Makes node the current one: the form's menus, help and items follow it. With mode 1
        /// the records tab reloads even when the node did not change.
        /// </summary>
        public void SelectNode(TreeNode node, int mode)
        {
            if (node == null)
                return;
            currentTreeNode = node;
            if (SelectedNode != node)
                SelectedNode = node;
            if (theForm == null)
                return;
            OBJECT kind = (OBJECT)node.ImageIndex;
            if (kind != OBJECT.SERVER && kind != OBJECT.DATABASE && node.Level >= 2)
                sqlConn.CurrentUser = OwnerOf(node);
            theForm.SetContextMenu(node);
            theForm.setTreeHelp();
            ReadTableInfo(kind, node.Text);
            if (kind == OBJECT.STATEMENT)
            {
                theForm.currentPlanTable = node.Parent.Text;
                theForm.ExecutePlanQuery(node.Parent.Text, node.Text);
            }
            if (theForm.tabControl1.SelectedTab == theForm.recordsPage)
                theForm.ShowRecords(mode);
        }

        /// <summary>
        /// A node not read yet is read when it opens. A database node other than the connected
        /// one first connects to it (through the form's change of database).
        /// </summary>
        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            TreeNode node = e.Node;
            if (node.Nodes.Count == 1 && node.Nodes[0].Text == NOT_READ)
            {
                OBJECT kind = (OBJECT)node.ImageIndex;
                if (kind == OBJECT.DATABASE && theForm != null && !IsConnectedDatabase(node))
                {
                    node.Nodes.Clear();
                    if (!theForm.ChangeDb(node, false))
                    {
                        node.Nodes.Add(NOT_READ);
                        e.Cancel = true;
                    }
                }
                else
                {
                    ReadTreeItems(node, kind, node.Text);
                }
            }
            base.OnBeforeExpand(e);
        }

        private bool IsConnectedDatabase(TreeNode dbNode)
        {
            return sqlConn != null && sqlConn.Connected && dbNode.Parent != null &&
                   sqlConn.ServerID == dbNode.Parent.Text && sqlConn.Database.ToLower() == dbNode.Text.ToLower();
        }

        /// <summary>
        /// A node the user selects becomes the current one, and so does the current node when the
        /// code selects it again. Another selection the tree makes itself (when the selected node
        /// is removed) is left alone: the code that removed it selects what follows.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (e.Node != null && (e.Action != TreeViewAction.Unknown || e.Node == currentTreeNode))
            {
                if (e.Node.ImageIndex == (int)OBJECT.DATABASE && theForm != null && !IsConnectedDatabase(e.Node) && !theForm.ChangeDb(e.Node, false))
                    return;
                SelectNode(e.Node, 0);
            }
        }

        /// <summary>
        /// A right click selects the node under the mouse as a left click does, so its menu is the
        /// one shown. The tree reports a selection set from code as TreeViewAction.Unknown.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeNode node = GetNodeAt(e.X, e.Y);
                if (node != null)
                {
                    SelectedNode = node;
                    OnAfterSelect(new TreeViewEventArgs(node, TreeViewAction.ByMouse));
                }
            }
            base.OnMouseDown(e);
        }
    }
}
