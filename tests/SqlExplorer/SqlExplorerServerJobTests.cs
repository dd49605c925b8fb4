using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Tests.SqlClient;
using Veltalin.Data.SqlClient;
using veltalinSqlExplorer;
using Xunit;

namespace Tests.SqlExplorer
{
    /// <summary>
    /// 016's jobs that rest on the server's own SQL (rowid, count, explain plan, users,
    /// databases), through the main window's code against the SQL server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlExplorerServerJobTests
    {
        private readonly SqlServerFixture m_server;

        public SqlExplorerServerJobTests(SqlServerFixture server)
        {
            m_server = server;
        }

        private ServerConnection Connect(Form1 form, string database)
        {
            ServerConnection conn = new ServerConnection(form, "127.0.0.1", m_server.Port.ToString(), database, "admin", "ADMIN", "", 0, 0, "");
            Assert.Equal(0, conn.Connect(false));
            return conn;
        }

        private Form1 Connected()
        {
            Form1 form = new Form1(new string[0]);
            ServerConnection conn = Connect(form, "veltalin");
            form.conn = conn;
            form.Connections.Add(conn);
            form.treeView1.SqlConn = conn;
            form.treeView1.TheForm = form;
            conn.CurrentUser = "admin";
            return form;
        }

        private static string Name(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        private static object Field(Form1 form, string name)
        {
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Call(Form1 form, string method, params object[] args)
        {
            typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        [Fact]
        public void RecordsTabShowsUpdatesAndInsertsRows()
        {
            using (Form1 form = Connected())
            {
                string table = Name("r");
                form.conn.CreateCommand("create table " + table + " (id integer, name varchar(20))").ExecuteNonQuery();
                form.conn.CreateCommand("insert into " + table + " values (1, 'one')").ExecuteNonQuery();
                form.conn.CreateCommand("insert into " + table + " values (2, 'two')").ExecuteNonQuery();

                TreeNode node = form.treeView1.Nodes.Add(table);
                node.ImageIndex = (int)OBJECT.TABLE;
                form.treeView1.CurrentTreeNode = node;
                form.ShowRecords(1);
                DataGridView grid = (DataGridView)Field(form, "dataGridView1");
                Assert.Equal("one", grid.Rows[0].Cells["name"].Value);
                Assert.Equal("two", grid.Rows[1].Cells["name"].Value);

                // A row edited in the grid is written back by its rowid when the user moves to
                // another row; a row added through the navigator's binding source is inserted.
                grid.CurrentCell = grid["name", 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "deux";
                grid.CurrentCell = grid["name", 1];
                ((BindingSource)Field(form, "bindingSource1")).AddNew();
                grid.CurrentCell = grid["name", 2];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "quatre";
                grid.CurrentCell = grid["name", 0];
                Assert.Equal(1, (int)form.conn.CreateCommand("select count(*) from " + table + " where name = 'quatre'").ExecuteScalar());
                form.conn.CreateCommand("INSERT INTO \"admin\".\"" + table + "\" (\"id\", \"name\") VALUES (3, 'three')").ExecuteNonQuery();
                object rowid = form.conn.CreateCommand("select last_rowid()").ExecuteScalar();
                VeltalinSqlCommand cmd = form.conn.CreateCommand("select name from " + table + " where rowid = ?");
                cmd.Parameters.Add("r", rowid);
                Assert.Equal("three", cmd.ExecuteScalar());
                Assert.Equal(1, (int)form.conn.CreateCommand("select count(*) from " + table + " where name = 'deux'").ExecuteScalar());
            }
        }

        [Fact]
        public void ExplainPlanWritesThePlanAndItsGraph()
        {
            using (Form1 form = Connected())
            {
                string table = Name("p");
                form.conn.CreateCommand("create table " + table + " (id integer primary key, name varchar(20))").ExecuteNonQuery();
                form.conn.CreateCommand("explain plan into admin.qep_tbl set statement_id = '" + table + "' for select a.name from " +
                    table + " a, " + table + " b where a.id = b.id order by a.name;").ExecuteNonQuery();

                Call(form, "ExecutePlanQuery", "qep_tbl", table);
                DataGridView grid = (DataGridView)Field(form, "planDataGridView");
                Assert.True(grid.Rows.Count > 3);
                Assert.Equal("project", grid.Rows[0].Cells[2].Value);
                Assert.NotNull(Field(form, "plan"));
            }
        }

        /// <summary>
        /// Fills the named dialog when it shows and clicks its OK button.
        /// </summary>
        private static void Answer(string dialogName, params string[] controlsAndValues)
        {
            EventHandler idle = null;
            idle = delegate
            {
                Form dialog = Application.OpenForms[dialogName];
                if (dialog == null || !dialog.Visible)
                    return;
                Application.Idle -= idle;
                for (int i = 0; i < controlsAndValues.Length; i += 2)
                {
                    Control c = dialog.Controls.Find(controlsAndValues[i], true)[0];
                    if (c is CheckBox)
                        ((CheckBox)c).Checked = bool.Parse(controlsAndValues[i + 1]);
                    else
                        c.Text = controlsAndValues[i + 1];
                }
                ((Button)dialog.Controls.Find("okButton", true)[0]).PerformClick();
            };
            Application.Idle += idle;
        }

        [Fact]
        public void CreatedUserGetsItsRights()
        {
            using (Form1 form = Connected())
            {
                string user = Name("u");
                Answer("CreateUserDlg", "nameTB", user, "pwdTB", "it's", "pwd2TB", "it's", "dbaCB", "true");
                Assert.Equal(DialogResult.OK, new CreateUserDlg().ShowDialog(form.conn, form));
                string rights = null;
                VeltalinSqlDataReader reader = form.conn.CreateCommand("call admin.fc_get_userlist()").ExecuteReader();
                while (reader.Read())
                    if (reader.GetString(0) == user)
                        rights = reader.GetString(1) + " " + reader.GetString(2);
                reader.Close();
                form.conn.CreateCommand("drop schema \"" + user + "\"").ExecuteNonQuery();
                form.conn.CreateCommand("drop role \"" + user + "\"").ExecuteNonQuery();
                Assert.Equal("Yes No", rights);
            }
        }

        [Fact]
        public void CreatedDatabaseKeepsItsOwnTables()
        {
            string database = Name("db");
            string table = Name("d");
            using (Form1 form = Connected())
            {
                Answer("ChangeDb", "DbTB", database);
                Call(form, "NewDatabase", null, EventArgs.Empty);
                Assert.Contains(database, form.conn.ReadDatabases());
                try
                {
                    ServerConnection other = Connect(form, database);
                    other.CreateCommand("create table " + table + " (id integer)").ExecuteNonQuery();
                    other.CreateCommand("select id from " + table).ExecuteReader().Close();
                    other.Close();
                    Assert.Throws<VeltalinSqlException>(() => form.conn.CreateCommand("select id from " + table).ExecuteReader());
                }
                finally
                {
                    form.conn.CreateCommand("select admin.dblink_exec('dbname=postgres user=postgres', 'DROP DATABASE \"" + database + "\" WITH (FORCE)')").ExecuteReader().Close();
                }
            }
        }
    }
}
