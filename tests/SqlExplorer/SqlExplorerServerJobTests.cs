/*
 * Drives the SQL explorer's main window, Form1, against the server on the fixture's port, to check
 * jobs that depend on the server's own SQL: schema export, row dumps and rerunning them, column
 * changes, synonyms, triggers, record editing, logon, explain plan, users, permissions and
 * databases. Each test builds a connected form with Connected, names its objects with Name so runs
 * don't collide, and reaches tree nodes through Folder and Child. Modal windows are answered from
 * outside the blocking call: Click and Answer hook Application.Idle, and Dialogs uses a WinForms
 * timer. Both fire inside the modal loop that PerformClick or ShowDialog starts. Private members
 * are reached through the Private helpers or reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Tests.SqlClient;
using Veltalin.Data.SqlClient;
using veltalinSqlExplorer;
using RichTextBox = veltalinSqlExplorer.RichTextBox;
using Xunit;

namespace Tests.SqlExplorer
{
    /// <summary>
    /// 016's jobs that rest on the server's own SQL (rowid, count, explain plan, users,
    /// databases, export, modify column, synonyms, triggers), through the main window's code
    /// against the SQL server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlExplorerServerJobTests
    {
        /// <summary>
        /// The shared server fixture; only its Port is read, to build each connection.
        /// </summary>
        private readonly SqlServerFixture m_server;

        /// <summary>
        /// xUnit supplies the fixture through this constructor, and every test reads the port from
        /// it.
        /// </summary>
        public SqlExplorerServerJobTests(SqlServerFixture server)
        {
            m_server = server;
        }

        private ServerConnection Connect(Form1 form, string database)
        {
            // Connects as admin to the given database on the fixture's port. The remaining
            // arguments are passed empty or zero as they stand.
            ServerConnection conn = new ServerConnection(form, "127.0.0.1", m_server.Port.ToString(), database, "admin", "ADMIN", "", 0, 0, "");
            // Connect(false) must return 0, so a failed connection stops the test here rather than
            // at its first query.
            Assert.Equal(0, conn.Connect(false));
            return conn;
        }

        /// <summary>
        /// Builds a main window wired as it would be after a logon to "veltalin". The form, its
        /// connection list and the tree all get the same connection, and the tree also gets the
        /// form, since Folder and Click work through the tree.
        /// </summary>
        private Form1 Connected()
        {
            Form1 form = new Form1(new string[0]);
            ServerConnection conn = Connect(form, "veltalin");
            form.conn = conn;
            form.Connections.Add(conn);
            form.treeView1.SqlConn = conn;
            form.treeView1.TheForm = form;
            // CurrentUser is set by hand because no logon dialog runs.
            conn.CurrentUser = "admin";
            return form;
        }

        private static string Name(string prefix)
        {
            // Appends the first ten hex digits of a new GUID, e.g. "u" + "3f2a9c0b1d". The "N"
            // format gives 32 digits with no dashes, so Substring(0, 10) is always in range.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// The folder of the user's node in the main tree, read as the tree reads it.
        /// </summary>
        private static TreeNode Folder(Form1 form, string user, string folder)
        {
            // Rebuilds the tree from the server first, so objects made by SQL since the last read
            // appear. Nodes taken before this call are stale, which is why tests call Folder again
            // after each change.
            form.treeView1.UpdateMainTree();
            // Walks each database node under the root and its user nodes, matching only the
            // "veltalin" database and the given user name.
            foreach (TreeNode db in form.treeView1.Nodes[0].Nodes)
                foreach (TreeNode u in db.Nodes)
                    if (db.Text == "veltalin" && u.Text == user)
                    {
                        // A user node gets its folders only from this ReadTreeItems call, so the
                        // folder search below depends on it.
                        form.treeView1.ReadTreeItems(u, OBJECT.USER, user);
                        foreach (TreeNode f in u.Nodes)
                            if (f.Text == folder)
                            {
                                // The folder's ImageIndex is cast to its OBJECT kind for
                                // ReadTreeItems, which fills the folder with its objects before
                                // the folder is returned. Null means the user or folder was not
                                // found.
                                form.treeView1.ReadTreeItems(f, (OBJECT)f.ImageIndex, f.Text);
                                return f;
                            }
                    }
            return null;
        }

        private static TreeNode Child(TreeNode node, string text)
        {
            // Searches direct children only and takes the first exact text match. A null result is
            // how tests check that a drop took effect.
            foreach (TreeNode child in node.Nodes)
                if (child.Text == text)
                    return child;
            return null;
        }

        /// <summary>
        /// Selects the node and clicks its menu's entry; the dialog it opens gets answer (and is
        /// closed if still open after it), each message box Yes. Returns the message boxes' titles.
        /// </summary>
        private static string Click(Form1 form, TreeNode node, string entry, Action<Form> answer)
        {
            // Each message box title is followed by ';', so one box titled "Drop Object" gives
            // "Drop Object;" and no box gives "".
            StringBuilder titles = new StringBuilder();
            // answered limits answer to one call. done is set once answer has returned, after
            // which a dialog still open is closed so PerformClick can return.
            bool answered = false, done = false;
            // Runs at each idle of the message loop, including the modal loop of whatever the
            // click opens. A visible message box, found by its class name, is answered Yes, and
            // the pass ends there, so boxes are handled before the dialog. Any other visible form
            // except the main one counts as the dialog; with several, the last one enumerated is
            // used.
            EventHandler idle = delegate
            {
                Form dialog = null;
                foreach (Form f in Application.OpenForms)
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        titles.Append(f.Text).Append(';');
                        f.DialogResult = DialogResult.Yes;
                        return;
                    }
                    else if (f != form && f.Visible)
                        dialog = f;
                if (dialog != null && !answered)
                {
                    answered = true;
                    answer(dialog);
                    done = true;
                }
                else if (dialog != null && done)
                    dialog.Close();
            };
            // The node is selected first so the tree's ContextMenuStrip holds the entries for this
            // node's kind before they are searched. If several entries share the text, the last
            // one is clicked.
            form.treeView1.SelectNode(node);
            ToolStripItem clicked = null;
            foreach (ToolStripItem item in form.treeView1.ContextMenuStrip.Items)
                if (item.Text == entry)
                    clicked = item;
            // The handler is attached only while PerformClick blocks. It is removed in finally
            // even when the click throws, so it cannot fire in later tests.
            Application.Idle += idle;
            try
            {
                clicked.PerformClick();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return titles.ToString();
        }

        [Fact]
        public void ExportOfAllTablesWritesEachInItsOrder()
        {
            using (Form1 form = Connected())
            {
                string user = Name("e");
                // GetTempFileName creates an empty file. The export and the dump both write to it,
                // and it is deleted in finally.
                string file = Path.GetTempFileName();
                form.conn.CreateCommand("create schema " + user).ExecuteNonQuery();
                try
                {
                    // The doubled quote makes the default the text it's, so quoting has to survive
                    // both the export and the rerun.
                    form.conn.CreateCommand("create table " + user + ".b (id integer, data lvarbinary, small tinyint, " +
                        "name varchar(10) default 'none', at timestamp default systimestamp, note varchar(10) default 'it''s')").ExecuteNonQuery();
                    form.conn.CreateCommand("create index " + user + ".bi on " + user + ".b (id)").ExecuteNonQuery();
                    form.conn.CreateCommand("create table " + user + ".a (id integer)").ExecuteNonQuery();
                    // An empty result means the export raised no message box.
                    Assert.Equal("", Click(form, Folder(form, user, "Tables"), "&Export Schema (All Tables)", delegate(Form f)
                    {
                        f.Controls.Find("fileNameTB", true)[0].Text = file;
                        f.AcceptButton.PerformClick();
                    }));
                    string script = File.ReadAllText(file);
                    int b = script.IndexOf("create table \"" + user + "\".\"b\"");
                    // b's create statement must appear, and before a's. If b is missing, IndexOf
                    // gives -1 and the first condition fails; if a is missing, b < -1 fails.
                    Assert.True(b >= 0 && b < script.IndexOf("create table \"" + user + "\".\"a\""));
                    Assert.Contains("\"data\" lvarbinary", script);
                    Assert.Contains("\"small\" tinyint", script);

                    // Dump Rows (All Tables) to one file holds every table's rows.
                    form.conn.CreateCommand("insert into " + user + ".b (id) values (7)").ExecuteNonQuery();
                    form.conn.CreateCommand("insert into " + user + ".a values (4321)").ExecuteNonQuery();
                    // The dump overwrites the same file. The schema text was already read into
                    // script, so it is kept for the rerun.
                    Assert.Equal("", Click(form, Folder(form, user, "Tables"), "D&ump Rows (All Tables)", delegate(Form f)
                    {
                        f.Controls.Find("fileNameTB", true)[0].Text = file;
                        f.AcceptButton.PerformClick();
                    }));
                    string rows = File.ReadAllText(file);
                    Assert.Contains("# Rows dumped from table \"" + user + "\".\"b\"", rows);
                    // 4321 must appear after the first mention of a's quoted name, which ties the
                    // value to table a rather than to b's rows.
                    Assert.Contains("4321", rows.Substring(rows.IndexOf("\"" + user + "\".\"a\"")));

                    // Run back from the Script tab into another owner's tables, with their index
                    // and defaults.
                    form.conn.CreateCommand("create schema " + user + "o").ExecuteNonQuery();
                    // The Script tab's run handler needs a ScriptSupport bound to the result box
                    // and the script box. It is stored in the private field ss before runB_Click
                    // is called directly.
                    RichTextBox result = Private.Get<RichTextBox>(form, "resultTB");
                    Private.Set(form, "ss", new ScriptSupport(form, result, form.scriptTB));
                    // Every quoted owner name becomes user + "o", so the script recreates b (with
                    // its index and defaults) and a under the new schema.
                    form.scriptTB.Text = script.Replace("\"" + user + "\"", "\"" + user + "o\"");
                    Private.Call(form, "runB_Click", null, EventArgs.Empty);
                    Assert.DoesNotContain("Error", result.Text);
                    // For the new owner's b, max(idxname) gives the index bi. Of b's defaults
                    // (none, systimestamp, it's), max gives systimestamp and min gives it's; null
                    // defaults are ignored. The quoted default has therefore kept its single
                    // quote.
                    Assert.Equal("bi systimestamp it's", form.conn.CreateCommand("select max(idxname) || ' ' || max(dflt_value) || ' ' || min(dflt_value) " +
                        "from admin.sysindexes i, admin.syscolumns c where i.tblowner = '" + user + "o' and c.owner = i.tblowner and c.tbl = 'b'").ExecuteScalar());
                }
                finally
                {
                    // The copy is dropped with if exists because the test can fail before creating
                    // it. cascade then removes each schema's tables and index.
                    form.conn.CreateCommand("drop schema if exists " + user + "o cascade").ExecuteNonQuery();
                    form.conn.CreateCommand("drop schema " + user + " cascade").ExecuteNonQuery();
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void AlterTableModifiesAColumn()
        {
            using (Form1 form = Connected())
            {
                string table = Name("m");
                form.conn.CreateCommand("create table " + table + " (id integer, name varchar(20))").ExecuteNonQuery();
                Assert.Equal("", Click(form, Child(Folder(form, "admin", "Tables"), table), "&Alter Table", delegate(Form f)
                {
                    DataGridView grid = (DataGridView)f.Controls.Find("alterTableDG", true)[0];
                    // The later checks show that cell 4 carries the width and cell 6 the default.
                    // Cell 10 is set true before the click on column 1 of the same row.
                    grid.Rows[1].Cells[4].Value = 40;
                    grid.Rows[1].Cells[10].Value = true;
                    grid.Rows[1].Cells[6].Value = "it's";
                    Private.Call(f, "columnsDG_CellContentClick", grid, new DataGridViewCellEventArgs(1, 1));
                    // With a synonym (a view) reading the table, a column whose type stays changes too.
                    form.conn.CreateCommand("create synonym " + table + "s for " + table).ExecuteNonQuery();
                    grid.Rows[0].Cells[10].Value = true;
                    // The click on row 0 runs with the synonym present. The catalog check below
                    // shows id still integer, width 4 and nullable.
                    Private.Call(f, "columnsDG_CellContentClick", grid, new DataGridViewCellEventArgs(1, 0));
                    f.Close();
                }));
                // Reads each column's name, width and null flag in column order, giving "id 4
                // N;name 40 N;" once the change has taken.
                VeltalinSqlCommand cmd = form.conn.CreateCommand("select col, width, nullflag from admin.syscolumns where tbl = ? order by id");
                cmd.Parameters.Add("t", table);
                VeltalinSqlDataReader reader = cmd.ExecuteReader();
                string columns = "";
                while (reader.Read())
                    columns += reader.GetString(0) + " " + reader.GetString(1) + " " + reader.GetString(2) + ";";
                reader.Close();
                Assert.Equal("id 4 N;name 40 N;", columns);
                // Inserting only id makes name take its new default. Reading it through the
                // synonym shows the synonym still resolves after the alter.
                form.conn.CreateCommand("insert into " + table + " (id) values (1)").ExecuteNonQuery();
                Assert.Equal("it's", form.conn.CreateCommand("select name from " + table + "s").ExecuteScalar());
            }
        }

        [Fact]
        public void SynonymAndTriggerAreMadeListedAndDropped()
        {
            using (Form1 form = Connected())
            {
                string table = Name("s");
                string synonym = Name("y");
                string trigger = Name("g");
                form.conn.CreateCommand("create table " + table + " (id integer)").ExecuteNonQuery();
                form.conn.CreateCommand("insert into " + table + " values (4)").ExecuteNonQuery();
                form.conn.CreateCommand("create trigger " + trigger + " before insert on " + table +
                    " for each row execute function suppress_redundant_updates_trigger()").ExecuteNonQuery();

                TreeNode synonyms = Folder(form, "admin", "Synonyms");
                // The Create dialog gets the new name and the table, and is confirmed with its
                // accept button. Reading 4 through the synonym proves it points at the table.
                Click(form, synonyms, "&Create", delegate(Form f)
                {
                    f.Controls.Find("nameTB", true)[0].Text = synonym;
                    f.Controls.Find("tableCB", true)[0].Text = table;
                    f.AcceptButton.PerformClick();
                });
                Assert.Equal(4, Convert.ToInt32(form.conn.CreateCommand("select id from " + synonym).ExecuteScalar()));
                // The result "Drop Object;" shows exactly one confirmation box, which was answered
                // Yes. answer is null because only that box opens.
                Assert.Equal("Drop Object;", Click(form, Child(synonyms, synonym), "&Drop", null));
                Assert.Null(Child(Folder(form, "admin", "Synonyms"), synonym));
                // A public synonym of the same name is listed in the same folder and is dropped
                // through the same entry.
                form.conn.CreateCommand("create public synonym " + synonym + " for " + table).ExecuteNonQuery();
                Assert.Equal("Drop Object;", Click(form, Child(Folder(form, "admin", "Synonyms"), synonym), "&Drop", null));
                Assert.Null(Child(Folder(form, "admin", "Synonyms"), synonym));
                // Checked, a public and then a private synonym are dropped together.
                form.treeView1.CheckBoxes = true;
                form.conn.CreateCommand("create public synonym " + synonym + " for " + table).ExecuteNonQuery();
                form.conn.CreateCommand("create synonym " + synonym + "p for " + table).ExecuteNonQuery();
                synonyms = Folder(form, "admin", "Synonyms");
                // The chained assignment checks both nodes in a single statement.
                Child(synonyms, synonym).Checked = Child(synonyms, synonym + "p").Checked = true;
                // A single "Drop Object;" title means both checked synonyms were dropped after one
                // confirmation.
                Assert.Equal("Drop Object;", Click(form, synonyms, "&Drop (All Checked Synonyms)", null));
                synonyms = Folder(form, "admin", "Synonyms");
                // The ?? makes the assertion fail if either synonym is still listed.
                Assert.Null(Child(synonyms, synonym) ?? Child(synonyms, synonym + "p"));
                // Check boxes are turned off again, so the trigger steps below see the usual tree.
                form.treeView1.CheckBoxes = false;

                TreeNode triggers = Folder(form, "admin", "Triggers");
                string file = Path.GetTempFileName();
                // The export dialog gets the temp file name. The check only asks that the file
                // contains BEGIN somewhere.
                Assert.Equal("", Click(form, Child(triggers, trigger), "&Export Trigger Schema", delegate(Form f)
                {
                    f.Controls.Find("fileNameTB", true)[0].Text = file;
                    f.AcceptButton.PerformClick();
                }));
                Assert.Contains("BEGIN", File.ReadAllText(file));
                File.Delete(file);
                Assert.Equal("Drop Object;", Click(form, Child(triggers, trigger), "&Drop", null));
                Assert.Null(Child(Folder(form, "admin", "Triggers"), trigger));
            }
        }

        private static TreeNode FindNode(TreeNode parent, string text)
        {
            foreach (TreeNode node in parent.Nodes)
                if (node.Text == text)
                    return node;
            return null;
        }

        /// <summary>
        /// Calls the tree's protected OnMouseDown through reflection with a right-button press two
        /// pixels inside the node's bounds, so the tree's own handling finds the node. Bounds hold
        /// real values only once the tree has a handle and a size, which is why the caller sets
        /// both first.
        /// </summary>
        private static void RightClick(Form1 form, TreeNode node)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Right, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0);
            typeof(ServersTree).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.treeView1, new object[] { e });
        }

        /// <summary>
        /// Runs act, closing each window it opens as a user would, and gives the windows' texts.
        /// </summary>
        private static List<string> Dialogs(Form main, Action act)
        {
            // A WinForms Timer ticks on the UI thread, also inside any modal loop that act starts.
            // Every 50 ms it records and closes the first visible window other than main, at most
            // one per tick. The text taken is, by preference, a messageLabel control, then a
            // private msgbox_text field, then the window title. Disposing the timer when act
            // returns means later windows are not seen, and an act that opens nothing gives an
            // empty list.
            List<string> shown = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != main && f.Visible)
                        {
                            Control[] label = f.Controls.Find("messageLabel", true);
                            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            shown.Add(label.Length > 0 ? label[0].Text : text != null ? (string)text.GetValue(f) : f.Text);
                            f.Close();
                            return;
                        }
                };
                timer.Start();
                act();
            }
            return shown;
        }

        private static void Edit(DataGridView grid, string column, int row, string text)
        {
            // Makes the cell current and starts editing with its text selected. A
            // CalendarEditingControl gets a DateTime parsed with the invariant culture, e.g.
            // "2024-01-03"; any other editor gets the text. Nothing is committed here: the caller
            // commits by moving CurrentCell.
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            if (grid.EditingControl is CalendarEditingControl)
                ((CalendarEditingControl)grid.EditingControl).Value = DateTime.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
            else
                grid.EditingControl.Text = text;
        }

        [Fact]
        public void LogOnToTheDefaultDatabaseAndWithAWrongPassword()
        {
            using (Form1 form = new Form1(new string[0]))
            {
                Private.Set(form, "defaultServer", "127.0.0.1");
                Private.Set(form, "defaultServerPort", m_server.Port.ToString());
                Private.Set(form, "defaultPassword", "wrong");
                bool connected = true;
                // The parameter types select the Connect overload that takes one bool. connected
                // starts true, so the later assertion proves a false return.
                Action connect = () => connected = (bool)typeof(Form1).GetMethod("Connect", BindingFlags.NonPublic | BindingFlags.Instance,
                    null, new[] { typeof(bool) }, null).Invoke(form, new object[] { false });
                // Exactly one window must appear, carrying error 451 and its text.
                Assert.Equal(new[] { "Error : 451\n\nInvalid password." }, Dialogs(form, connect));
                Assert.False(connected);
                Private.Set(form, "defaultPassword", "ADMIN");
                Assert.StartsWith("You are connected to", Assert.Single(Dialogs(form, connect)));
                Assert.Equal("veltalinSQL", form.conn.Database);
            }
        }

        [Fact]
        public void RecordsTabShowsUpdatesAndInsertsRows()
        {
            using (Form1 form = Connected())
            {
                string table = Name("r");
                form.conn.CreateCommand("create table " + table + " (id integer, name varchar(20), amount numeric(10,2), day date, data bytea)").ExecuteNonQuery();
                form.conn.CreateCommand("insert into " + table + " (id, name, day) values (1, 'one', '2024-01-02')").ExecuteNonQuery();
                form.conn.CreateCommand("insert into " + table + " (id, name) values (2, 'two')").ExecuteNonQuery();

                // A bare root node with the table's name and the TABLE image index is the current
                // node ShowRecords reads from.
                TreeNode node = form.treeView1.Nodes.Add(table);
                node.ImageIndex = (int)OBJECT.TABLE;
                form.treeView1.CurrentTreeNode = node;
                form.ShowRecords(1);
                DataGridView grid = (DataGridView)Private.Get(form, "dataGridView1");
                Assert.Equal("one", grid.Rows[0].Cells["name"].Value);
                Assert.Equal("two", grid.Rows[1].Cells["name"].Value);

                // A binary cell (the stand-in gives bytea as lvarbinary) has its menu: the
                // large-value viewer, load and save.
                Private.Set(form, "clickedCell", grid["data", 0]);
                System.ComponentModel.CancelEventArgs opening = new System.ComponentModel.CancelEventArgs();
                // The opening handler runs with the binary cell as the clicked cell. Cancel
                // staying false means the menu is allowed to show.
                Private.Call(form, "LVBrecordsContextMenuStrip_Opening", null, opening);
                Assert.False(opening.Cancel);

                // A row edited in the grid is written back by its rowid when the user moves to
                // another row; a row added through the navigator's binding source is inserted
                // once, with every value typed, and the navigator counts it once.
                Edit(grid, "name", 0, "deux");
                Edit(grid, "day", 0, "2024-01-03");
                // Leaving row 0 for row 1 writes the name and day edits. The check further down
                // confirms both arrived together.
                grid.CurrentCell = grid["name", 1];
                BindingSource rows = (BindingSource)Private.Get(form, "bindingSource1");
                // AddNew appends a new row at index 2 through the binding source, which is the row
                // the edits below fill.
                rows.AddNew();
                Edit(grid, "id", 2, "4");
                Edit(grid, "name", 2, "quatre");
                Edit(grid, "amount", 2, "4.5");
                Edit(grid, "day", 2, "2024-05-06");
                // Leaving the new row inserts it. The binding source and the table then both hold
                // three rows, so it was inserted and counted once.
                grid.CurrentCell = grid["name", 0];
                Assert.Equal(3, rows.Count);
                Assert.Equal(3, (int)form.conn.CreateCommand("select count(*) from " + table).ExecuteScalar());
                Assert.Equal(1, (int)form.conn.CreateCommand("select count(*) from " + table +
                    " where id = 4 and name = 'quatre' and amount = 4.5 and day = '2024-05-06'").ExecuteScalar());
                // Deleting it asks nothing.
                rows.Position = 2;
                // Deleting the inserted row opens no window and brings the table back to two rows.
                Assert.Empty(Dialogs(form, () => Private.Call(form, "bindingNavigatorDeleteItem2_Click", null, EventArgs.Empty)));
                Assert.Equal(2, (int)form.conn.CreateCommand("select count(*) from " + table).ExecuteScalar());
                form.conn.CreateCommand("INSERT INTO \"admin\".\"" + table + "\" (\"id\", \"name\") VALUES (3, 'three')").ExecuteNonQuery();
                // A row inserted by plain SQL with quoted names is found again through the rowid
                // that last_rowid() returns.
                object rowid = form.conn.CreateCommand("select last_rowid()").ExecuteScalar();
                VeltalinSqlCommand cmd = form.conn.CreateCommand("select name from " + table + " where rowid = ?");
                cmd.Parameters.Add("r", rowid);
                Assert.Equal("three", cmd.ExecuteScalar());
                Assert.Equal(1, (int)form.conn.CreateCommand("select count(*) from " + table + " where name = 'deux' and day = '2024-01-03'").ExecuteScalar());
                // A row whose insert failed (name too long) has no rowid: deleting it deletes nothing.
                rows.AddNew();
                // 30 characters exceed varchar(20), so the insert fails when the row is left, but
                // the grid still holds the row at position 2.
                Edit(grid, "name", 2, new string('n', 30));
                grid.CurrentCell = grid["name", 0];
                rows.Position = 2;
                // Exactly one window must appear, saying the record cannot be deleted, and the
                // table keeps its three rows.
                Assert.StartsWith("This record cannot currently be deleted", Assert.Single(Dialogs(form, () => Private.Call(form, "bindingNavigatorDeleteItem2_Click", null, EventArgs.Empty))));
                Assert.Equal(3, (int)form.conn.CreateCommand("select count(*) from " + table).ExecuteScalar());
            }
        }

        [Fact]
        public void ExplainPlanWritesThePlanAndItsGraph()
        {
            using (Form1 form = Connected())
            {
                string table = Name("p");
                form.conn.CreateCommand("create table " + table + " (id integer primary key, name varchar(20))").ExecuteNonQuery();
                // Right after connecting, the user's Tables folder never opened.
                form.treeView1.UpdateMainTree();
                // Reading Handle forces the tree's window to be created before ExecPlan runs.
                IntPtr handle = form.treeView1.Handle;
                // A self-join ordered by name should give more than three plan rows. The first
                // row's cell 2 must read "project", and the private plan field must be set.
                Private.Call(form, "ExecPlan", "select a.name from " + table + " a, " + table + " b where a.id = b.id order by a.name;");
                DataGridView grid = (DataGridView)Private.Get(form, "planDataGridView");
                Assert.True(grid.Rows.Count > 3);
                Assert.Equal("project", grid.Rows[0].Cells[2].Value);
                Assert.NotNull(Private.Get(form, "plan"));
            }
        }

        /// <summary>
        /// Fills the named dialog when it shows and clicks its OK button.
        /// </summary>
        private static void Answer(string dialogName, params string[] controlsAndValues)
        {
            // Registers a handler ahead of a ShowDialog. idle starts as null so the delegate can
            // refer to itself and unsubscribe.
            EventHandler idle = null;
            idle = delegate
            {
                // OpenForms is looked up by the form's Name. Until that form is open and visible,
                // each idle pass returns without doing anything.
                Form dialog = Application.OpenForms[dialogName];
                if (dialog == null || !dialog.Visible)
                    return;
                // Unsubscribes first, so filling the controls and clicking OK happen only once.
                Application.Idle -= idle;
                // The arguments come in pairs of control name and value, e.g. ("DbTB", name). A
                // CheckBox gets bool.Parse of its value, and any other control gets Text; a
                // trailing unpaired name would index past the end.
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
                // The password contains a quote and the DBA box is checked. The user list is
                // expected to show "Yes No" in its second and third columns for the new user.
                Answer("CreateUserDlg", "nameTB", user, "pwdTB", "it's", "pwd2TB", "it's", "dbaCB", "true");
                // The dialog runs modally here; Answer's handler fills it and clicks OK, and OK
                // must come back.
                Assert.Equal(DialogResult.OK, new CreateUserDlg().ShowDialog(form.conn, form));
                string rights = null;
                VeltalinSqlDataReader reader = form.conn.CreateCommand("call admin.fc_get_userlist()").ExecuteReader();
                while (reader.Read())
                    if (reader.GetString(0) == user)
                        rights = reader.GetString(1) + " " + reader.GetString(2);
                reader.Close();
                // The schema and role are dropped before the assertion, so they are removed even
                // when the rights differ.
                form.conn.CreateCommand("drop schema \"" + user + "\"").ExecuteNonQuery();
                form.conn.CreateCommand("drop role \"" + user + "\"").ExecuteNonQuery();
                Assert.Equal("Yes No", rights);
            }
        }

        [Fact]
        public void PermissionsSetToYesFromWithGrantTakeBackTheGrantOption()
        {
            using (Form1 form = Connected())
            {
                string user = Name("u");
                string table = Name("p");
                form.conn.CreateCommand("create user " + user + " identified by 'pw'").ExecuteNonQuery();
                form.conn.CreateCommand("create table " + table + " (id integer)").ExecuteNonQuery();
                form.conn.CreateCommand("grant select on " + table + " to " + user + " with grant option").ExecuteNonQuery();
                try
                {
                    string shown = null;
                    Click(form, Child(Folder(form, "admin", "Tables"), table), "&Permissions", delegate(Form f)
                    {
                        foreach (System.Data.DataRow row in Private.Get<System.Data.DataTable>(f, "dataTable1").Rows)
                            if ((string)row["user"] == user)
                            {
                                // A grant made with grant option is shown as "WithGrant". The cell
                                // is then set to Yes before the dialog is accepted.
                                shown = (string)row["hasSelect"];
                                row["hasSelect"] = "Yes";
                            }
                        f.AcceptButton.PerformClick();
                    });
                    Assert.Equal("WithGrant", shown);
                    VeltalinSqlCommand cmd = form.conn.CreateCommand("select sel from admin.systabauth where tbl = ? and grantee = ?");
                    cmd.Parameters.Add("t", table);
                    cmd.Parameters.Add("u", user);
                    // After accepting, the catalog must hold sel as "y" for this table and
                    // grantee.
                    Assert.Equal("y", cmd.ExecuteScalar());
                }
                finally
                {
                    form.conn.CreateCommand("drop table " + table).ExecuteNonQuery();
                    form.conn.CreateCommand("drop schema \"" + user + "\"").ExecuteNonQuery();
                    form.conn.CreateCommand("drop role \"" + user + "\"").ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void CreatedDatabaseKeepsItsOwnTables()
        {
            string database = Name("db");
            string table = Name("d");
            using (Form1 form = Connected())
            {
                // NewDatabase opens the ChangeDb dialog; Answer fills DbTB with the new name and
                // confirms it.
                Answer("ChangeDb", "DbTB", database);
                Private.Call(form, "NewDatabase", null, EventArgs.Empty);
                Assert.Contains(database, form.conn.ReadDatabases());
                try
                {
                    ServerConnection other = Connect(form, database);
                    other.CreateCommand("create table " + table + " (id integer)").ExecuteNonQuery();
                    other.CreateCommand("select id from " + table).ExecuteReader().Close();
                    other.Close();
                    // The table exists only in the new database, so the same select on the
                    // veltalin connection must throw.
                    Assert.Throws<VeltalinSqlException>(() => form.conn.CreateCommand("select id from " + table).ExecuteReader());

                    // A right click on a database node selects it as a left click does: the
                    // connection moves to it and the menu shown is the database's.
                    form.treeView1.UpdateMainTree();
                    // The tree is given a size and a handle so its nodes have real bounds for
                    // RightClick.
                    form.treeView1.Size = new System.Drawing.Size(300, 600);
                    IntPtr handle = form.treeView1.Handle;
                    RightClick(form, FindNode(FindNode(form.treeView1.Nodes[0], "veltalin"), "admin"));
                    // A right click on a user node leaves the user menu, whose first entry is Set
                    // Privileges.
                    Assert.Equal("&Set Privileges", ((ContextMenuStrip)Private.Get(form, "contextMenuStrip")).Items[0].Text);
                    RightClick(form, FindNode(form.treeView1.Nodes[0], database));
                    Assert.Equal(database, form.conn.Database);
                    Assert.Equal("&Clear Database", ((ContextMenuStrip)Private.Get(form, "contextMenuStrip")).Items[0].Text);
                    RightClick(form, FindNode(form.treeView1.Nodes[0], "veltalin"));
                    Assert.Equal("veltalin", form.conn.Database);
                }
                finally
                {
                    // The drop runs through admin.dblink_exec on its own connection string. WITH
                    // (FORCE) ends any sessions still open on the new database.
                    form.conn.CreateCommand("select admin.dblink_exec('dbname=postgres user=postgres', 'DROP DATABASE \"" + database + "\" WITH (FORCE)')").ExecuteReader().Close();
                }
            }
        }
    }
}
