/*
 * Drives the explorer's main window, Form1, through its own methods against the fixture's server,
 * without showing dialogs. Connected builds a ServerConnection the way the program does and wires
 * it into the form and its tree view. NewTable gives each test its own two-row table. The tests
 * cover the connection tree, logging on as a plug-in with values from the host, running a script
 * with row counts and spool files, and filling a grid from a reader. Private members are reached
 * by reflection or through the Private helper.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Tests.SqlClient;
using TorraTra.Helper;
using Veltalin.Data.SqlClient;
using veltalinSqlExplorer;
using RichTextBox = veltalinSqlExplorer.RichTextBox;
using Xunit;

namespace Tests.SqlExplorer
{
    /// <summary>
    /// 016's jobs through the main window's own code, against the SQL server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlExplorerJobTests
    {
        private readonly SqlServerFixture m_server;

        public SqlExplorerJobTests(SqlServerFixture server)
        {
            m_server = server;
        }

        /// <summary>
        /// A main window connected as the program connects (no dialog), its tree on the connection.
        /// </summary>
        private Form1 Connected()
        {
            // The ServerConnection takes host, port, database, user and credentials directly.
            // Connect(false) returns 0 on success.
            Form1 form = new Form1(new string[0]);
            ServerConnection conn = new ServerConnection(form, "127.0.0.1", m_server.Port.ToString(), "veltalin", "admin", "ADMIN", "", 0, 0, "");
            Assert.Equal(0, conn.Connect(false));
            // The form, its connection list and the tree view all receive the connection, and the
            // tree also gets the form. Tree reads go through them.
            form.conn = conn;
            form.Connections.Add(conn);
            form.treeView1.SqlConn = conn;
            form.treeView1.TheForm = form;
            return form;
        }

        private static string NewTable(ServerConnection conn)
        {
            // Ten hex digits of a new GUID after "x" give a name that starts with a letter and
            // differs between tests.
            string name = "x" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // Rows 1 'one' and 2 'two' are inserted, so scripts and queries on the table have
            // known counts.
            conn.CreateCommand("create table " + name + " (id integer primary key, name varchar(20))").ExecuteNonQuery();
            conn.CreateCommand("insert into " + name + " values (1, 'one')").ExecuteNonQuery();
            conn.CreateCommand("insert into " + name + " values (2, 'two')").ExecuteNonQuery();
            return name;
        }

        [Fact]
        public void ConnectShowsServerDatabasesUsersAndTables()
        {
            using (Form1 form = Connected())
            {
                string table = NewTable(form.conn);
                form.treeView1.UpdateMainTree();

                TreeNode server = form.treeView1.Nodes[0];
                // The server node's text is the port, "@" and then the host.
                Assert.Equal(m_server.Port + "@127.0.0.1", server.Text);
                TreeNode db = null;
                foreach (TreeNode node in server.Nodes)
                    if (node.Text == "veltalin")
                        db = node;
                Assert.NotNull(db);
                TreeNode user = null;
                foreach (TreeNode node in db.Nodes)
                    if (node.Text == "admin")
                        user = node;
                Assert.NotNull(user);
                Assert.Equal((int)OBJECT.USER, user.ImageIndex);

                // Child nodes are read only on request: first the user's children, then the Tables
                // node's children.
                form.treeView1.ReadTreeItems(user, OBJECT.USER, user.Text);
                TreeNode tables = user.Nodes[0];
                Assert.Equal("Tables", tables.Text);
                form.treeView1.ReadTreeItems(tables, OBJECT.TABLES, tables.Text);
                TreeNode tableNode = null;
                foreach (TreeNode node in tables.Nodes)
                    if (node.Text == table)
                        tableNode = node;
                Assert.NotNull(tableNode);
                Assert.Equal((int)OBJECT.TABLE, tableNode.ImageIndex);

                // The items grid lists the columns of a selected table.
                form.treeView1.CurrentTreeNode = tableNode;
                // The table node is made current before ReadTableInfo, matching a selection in the
                // tree. The grid then holds one row per column, id and name.
                form.treeView1.ReadTableInfo(OBJECT.TABLE, table);
                Assert.Equal(2, form.itemsDataGridView.Rows.Count);
                Assert.Equal("id", form.itemsDataGridView.Rows[0].Cells[0].Value);
            }
        }

        /// <summary>
        /// As a plug-in, first activated, the window logs on with the values its host answers and
        /// hides its own Connect controls.
        /// </summary>
        [Fact]
        public void PluginConnectsWithTheHostsValues()
        {
            using (Form1 form = new Form1(new string[0]))
            {
                IPlugin plugin = form;
                // The host's handler supplies the logon values the window asks for when it is
                // first activated.
                plugin.BeforeConnection += delegate
                {
                    ConnectValues values = new ConnectValues();
                    values.CommonConnect = true;
                    values.MachineName = "127.0.0.1";
                    values.SqlPort = m_server.Port.ToString();
                    values.DatabaseName = "veltalin";
                    values.UserName = "admin";
                    values.UserPassword = "ADMIN";
                    return values;
                };
                plugin.SetIsPlugin();
                form.Show();
                // The private Activated handler is called directly after Show, so the first
                // activation, which logs on, happens inside the test.
                Private.Call(form, "Form1_Activated", form, EventArgs.Empty);

                Assert.True(plugin.IsLogged);
                Assert.Equal(m_server.Port + "@127.0.0.1", form.treeView1.Nodes[0].Text);
                // In plug-in mode the host owns the connection, so these Connect and Disconnect
                // items must not be available.
                foreach (string name in new string[] { "connectMI", "connectTSB", "disconnectTSB" })
                    Assert.False(Private.Get<ToolStripItem>(form, name).Available);
            }
        }

        [Fact]
        public void ScriptPrintsTheRowCountsAndKeepsItsLines()
        {
            using (Form1 form = Connected())
            {
                string table = NewTable(form.conn);
                RichTextBox result = (RichTextBox)typeof(Form1).GetField("resultTB", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                // The script runner is created over the form's result and script boxes and stored
                // in the private ss field before runB_Click uses it.
                typeof(Form1).GetField("ss", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new ScriptSupport(form, result, form.scriptTB));
                form.scriptTB.Text = "insert into " + table + " values (3, 'three');\nupdate " + table +
                    " set name = 'x' where id > 1;\ndelete from " + table + " where id = 1;\ncreate table " + table +
                    "c (id integer);\ninsert into " + table + "c values (1);\ndrop table " + table + "c;\n";
                typeof(Form1).GetMethod("runB_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                // Worked counts: the insert adds id 3, the update matches ids 2 and 3, giving 2,
                // and the delete removes id 1, giving 1.
                Assert.Contains("1 record(s) inserted", result.Text);
                Assert.Contains("2 record(s) updated", result.Text);
                Assert.Contains("1 record(s) deleted", result.Text);
                Assert.DoesNotContain("Error", result.Text);
                // Running the script leaves its text unchanged, so its second line is still the
                // update statement.
                Assert.Equal("update " + table + " set name = 'x' where id > 1;", form.scriptTB.Lines[1]);

                // A spool to another file keeps the first one's rows (edit and read-only runs).
                string first = Path.Combine(Path.GetTempPath(), table + "a.txt"), second = Path.Combine(Path.GetTempPath(), table + "b.txt");
                string spools = "spool " + first + ";\nselect name from " + table + ";\nspool " + second + ";\nselect id from " + table + ";\nspool off;\n";
                foreach (bool readOnly in new[] { false, true })
                {
                    Private.Get<ToolStripButton>(form, "roTSB").Checked = readOnly;
                    form.scriptTB.Text = (readOnly ? "set transaction isolation level serializable;\n" : "") + spools;
                    Private.Call(form, "runB_Click", null, EventArgs.Empty);
                    // After the delete, ids 2 and 3 are left, so the first spool file records 2
                    // selected rows even after spooling moved on to the second file.
                    Assert.Contains("2 record(s) selected", File.ReadAllText(first));
                    // Both files are deleted in each round, so the read-only round reads a file it
                    // wrote itself.
                    File.Delete(first);
                    File.Delete(second);
                }
                // The read-only round starts its script with the isolation-level statement, and
                // its confirmation appears in the result box.
                Assert.Contains("Transaction Isolation Level = Serializable", result.Text);
            }
        }

        [Fact]
        public void StatementResultFillsTheGrid()
        {
            using (Form1 form = Connected())
            {
                string table = NewTable(form.conn);
                VeltalinSqlCommand cmd = form.conn.CreateCommand("select id, name from " + table + " order by id");
                VeltalinSqlDataReader rdr = cmd.ExecuteReader();
                DataGridView grid = new DataGridView();
                grid.VirtualMode = false;
                DataTable dt = new DataTable();
                // FillTable reads the open reader into the DataTable and sets the grid's columns
                // from it. The reader is closed only afterwards.
                form.FillTable(cmd, rdr, grid, dt);
                rdr.Close();
                Assert.Equal(2, dt.Rows.Count);
                Assert.Equal("two", dt.Rows[1][1]);
                Assert.Equal("name", grid.Columns[1].Name);
            }
        }
    }
}
