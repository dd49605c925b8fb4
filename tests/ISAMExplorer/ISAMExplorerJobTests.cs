/*
 * Drives the main window of the ISAM explorer through its own handlers and menu items. Private
 * members are reached by name with Get and Call, or by reflection. The constructor points the
 * application-data folder at a temporary folder and writes two servers there, a plain one and a
 * preferred one that uses a port. Each Form1 therefore starts with that preferred server selected.
 * Dialogs and message boxes that the window opens are answered by Application.Idle handlers. These
 * run inside the modal loop and must be detached afterwards. Dispose restores the environment and
 * removes everything created next to the temporary folder.
 */
extern alias ISAMExplorer;

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TorraTra.Helper;
using ISAMExplorer::veltalinISAMExplorer;
using Xunit;
using static Tests.Private;

namespace Tests.ISAMExplorer
{
    /// <summary>
    /// 001's jobs through its main window's own code and the engine stand-in. The servers file is
    /// read from a temporary ApplicationData folder (XDG_CONFIG_HOME under Mono).
    /// </summary>
    public class ISAMExplorerJobTests : IDisposable
    {
        /// <summary>
        /// A fresh random folder for each test instance; it serves as the configuration home and
        /// the export target.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Saved so that Dispose can restore the variable, or clear it if it was unset.
        /// </summary>
        private readonly string savedConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ISAMExplorerJobTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            veltalinACEServers list = new veltalinACEServers();
            list.Items.Add(new ACEServer { FriendlyName = "first", ServerName = "FIRSTS", HostOrIP = "127.0.0.1" });
            // The preferred server connects by port 5597, so its engine string is the
            // port-prefixed form that the tests expect.
            list.Items.Add(new ACEServer { FriendlyName = "local", HostOrIP = "127.0.0.1", UsePort = true, IsamPortNumber = "5597", IsPreferred = true, UserName = "admin" });
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The servers file goes in the Tools subfolder of application data, which is where the
            // window reads it.
            Directory.CreateDirectory(appData + @"\TorraTra\Tools\");
            ACEServers.Save(list, appData + @"\TorraTra\Tools\" + "ACEServers.xml");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", savedConfigHome);
            // Without MONO_IOMAP the backslash paths the program builds are names beside the folder.
            foreach (string entry in Directory.GetFileSystemEntries(Path.GetDirectoryName(dir), Path.GetFileName(dir) + "*"))
            {
                if (Directory.Exists(entry))
                    Directory.Delete(entry, true);
                else
                    File.Delete(entry);
            }
        }

        /// <summary>
        /// Runs action while closing the message boxes it shows; returns their captions.
        /// </summary>
        internal static string CloseMessages(Action action)
        {
            StringBuilder captions = new StringBuilder();
            EventHandler idle = delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // A visible form whose type is named MessageBoxForm is taken as a message box.
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        captions.Append(f.Text).Append(';');
                        f.Close();
                        // Closing a form changes Application.OpenForms, so the loop stops before
                        // the enumeration could go on over a changed collection.
                        break;
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                action();
            }
            finally
            {
                // Detached in finally so that a failing action does not leave the handler closing
                // forms in later tests.
                Application.Idle -= idle;
            }
            // Captions come in the order the boxes appeared, each followed by a semicolon.
            return captions.ToString();
        }

        [Fact]
        public void StartConnectsToThePreferredServerAndDisconnects()
        {
            using (Form1 form = new Form1())
            {
                // Listed as a tool and as a plug-in by its icon.
                Assert.NotNull(new Icons().GetImages());
                Assert.NotNull(form.GetImages());
                Assert.Equal("local", Get<ToolStripComboBox>(form, "serversCB").Text);
                Connection conn = Get<Connection>(form, "CurrentConnection");
                // A server that uses a port gets the port number, prefixed with '#', as its engine
                // name.
                Assert.Equal("#5597@127.0.0.1", conn.DbEngine);

                form.Show();
                // AutoLogin returns true once connected, and the session appears as the tree's
                // root node.
                Assert.True((bool)Call(form, "AutoLogin", false));
                TreeView tree = Get<TreeView>(form, "treeView1");
                Assert.Equal("#5597@127.0.0.1", tree.Nodes[0].Text);
                Assert.Equal("#5597@127.0.0.1", form.ConnectionString);
                Assert.Contains("admin", Get<ToolStripStatusLabel>(form, "statusLabel").Text);
                // The session's databases were asked for: its page shows their columns.
                DataGridView props = Get<DataGridView>(form, "sessionDataGridView");
                Assert.Equal("Database Name", props.Columns[0].HeaderText);
                // Connected already: a second connect adds no second session.
                Assert.True((bool)Call(form, "AutoLogin", false));
                Assert.Single(tree.Nodes);

                // A file dropped on the connected database opens the Add Table dialog.
                Call(form, "SetCurrentDb", "shop");
                string dialog = null;
                // Records the caption of the Add Table dialog and closes it, so the drag-drop call
                // can return.
                EventHandler idle = delegate
                {
                    Form f = Application.OpenForms["AddTable"];
                    if (f == null || !f.Visible)
                        return;
                    dialog = f.Text;
                    f.Close();
                };
                Application.Idle += idle;
                // The dropped path does not need to exist; the dialog opens anyway.
                Call(form, "treeView1_DragDrop", tree, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.Combine(dir, "orders.dat") }), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                Application.Idle -= idle;
                Assert.StartsWith("Add Table to ", dialog);

                // Disconnect closes both the connection and its database and empties the tree.
                Call(form, "Disconnect");
                Assert.False(conn.IsActive());
                Assert.False(conn.Database.IsActive());
                Assert.Empty(tree.Nodes);
                Assert.Equal("", form.ConnectionString);
                Assert.Equal("Disconnected", Get<ToolStripStatusLabel>(form, "statusLabel").Text);
            }
        }

        [Fact]
        public void ChoosingAnotherServerBuildsItsConnection()
        {
            using (Form1 form = new Form1())
            {
                Connection before = Get<Connection>(form, "CurrentConnection");
                // Choosing another server in the list builds a new Connection object instead of
                // changing the old one.
                Get<ToolStripComboBox>(form, "serversCB").SelectedIndex = 0;
                Connection conn = Get<Connection>(form, "CurrentConnection");
                Assert.NotSame(before, conn);
                // The first server has no port, so its engine name is its server name plus host.
                Assert.Equal("FIRSTS@127.0.0.1", conn.DbEngine);
                // The first server was saved without a password and ends up with ADMIN.
                Assert.Equal("ADMIN", conn.UserPassword.ToString());
            }
        }

        [Fact]
        public void RemovingTheConnectedServerInTheManagerConnectsToTheDefault()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Assert.True((bool)Call(form, "AutoLogin", false));
                EventHandler idle = null;
                // Selects the connected preferred server, which is at index 1, removes it and
                // confirms with OK.
                idle = delegate
                {
                    Form f = Application.OpenForms["ServerManager"];
                    if (f == null || !f.Visible)
                        return;
                    Application.Idle -= idle;
                    ((ListBox)f.Controls.Find("serversLB", true)[0]).SelectedIndex = 1;
                    ((Button)f.Controls.Find("removeButton", true)[0]).PerformClick();
                    ((Button)f.Controls.Find("okButton", true)[0]).PerformClick();
                };
                Application.Idle += idle;
                Get<ToolStripMenuItem>(form, "serversManagerToolStripMenuItem").PerformClick();
                Application.Idle -= idle;
                Connection conn = Get<Connection>(form, "CurrentConnection");
                // With the connected server gone, the window connects to the remaining server and
                // the connection is active.
                Assert.Equal("FIRSTS@127.0.0.1", conn.DbEngine);
                Assert.True(conn.IsActive());
            }
        }

        [Fact]
        public void PluginLogsOnToTheHostsServerName()
        {
            using (Form1 form = new Form1())
            {
                // The preferred server uses its port; the host gives a server name and no port.
                form.BeforeConnection += delegate
                {
                    return new ConnectValues { CommonConnect = true, ServerName = "VELTALIN", MachineName = "127.0.0.1", IsamPort = "", UserName = "admin", UserPassword = "ADMIN" };
                };
                form.SetIsPlugin();
                form.Show();
                Assert.True((bool)Call(form, "AutoLogin", false));
                // The connection string is built from the host's server name, not from the port.
                Assert.Equal("VELTALIN@127.0.0.1", form.ConnectionString);
            }
        }

        /// <summary>
        /// Opens the External Table dialog, fills it and clicks OK; then selects the table.
        /// </summary>
        private static TreeNode OpenExternal(Form1 form, string name, string path)
        {
            EventHandler idle = null;
            // Fills the name and path fields of the external-table dialog and presses OK; it
            // detaches itself on the first visible pass.
            idle = delegate
            {
                Form dialog = Application.OpenForms["DbForm"];
                if (dialog == null || !dialog.Visible)
                    return;
                Application.Idle -= idle;
                dialog.Controls["nameTB"].Text = name;
                dialog.Controls["pathTB"].Text = path;
                ((Button)dialog.Controls["okButton"]).PerformClick();
            };
            Application.Idle += idle;
            Get<ToolStripMenuItem>(form, "openExternalMenuItem").PerformClick();
            TreeView tree = Get<TreeView>(form, "treeView1");
            // The external-tables root is the last top-level node, and the opened table is its
            // last child.
            TreeNode root = tree.Nodes[tree.Nodes.Count - 1];
            Assert.Equal("External Tables", root.Text);
            TreeNode table = root.Nodes[root.Nodes.Count - 1];
            // Selecting the node makes this table current, which the tests then check.
            tree.SelectedNode = table;
            return table;
        }

        [Fact]
        public void ExternalTableOpensWithItsPages()
        {
            using (Form1 form = new Form1())
            {
                TreeNode table = OpenExternal(form, "custmast", dir);
                Assert.Equal("custmast", table.Text);
                Assert.Equal(dir, table.ToolTipText);

                Connection conn = Get<Connection>(form, "CurrentConnection");
                Assert.Equal("custmast", conn.Table.TableName);
                TabControl tabs = Get<TabControl>(form, "tabControl1");
                // An open table shows four tab pages.
                Assert.Equal(4, tabs.TabPages.Count);
                Assert.Contains(dir, Get<Label>(form, "tableGridCaption").Text);
                DataGridView props = Get<DataGridView>(form, "sessionDataGridView");
                Assert.Equal("Number of Records", props.Rows[0].Cells[0].Value);
                // The properties grid starts with the record count and ends with the NONULFLD row.
                Assert.Equal("NONULFLD", props.Rows[props.Rows.Count - 1].Cells[0].Value);
            }
        }

        [Fact]
        public void RawOpenShowsTheRecordBufferWithItsOffset()
        {
            using (Form1 form = new Form1())
            {
                TreeNode table = OpenExternal(form, "custmast", dir);
                TabControl tabs = Get<TabControl>(form, "tabControl1");
                tabs.SelectedTab = Get<TabPage>(form, "recordsTabPage");
                Get<ToolStripMenuItem>(form, "dataOnlyToolStripMenuItem").PerformClick();
                // Each open mode has its own tree colour: green for data only, purple for raw.
                Assert.Equal(System.Drawing.Color.Green, Get<TreeView>(form, "treeView1").ForeColor);

                Get<ToolStripMenuItem>(form, "rawToolStripMenuItem").PerformClick();
                // Raw and data-only exclude each other, so choosing raw unchecks data only.
                Assert.False(Get<ToolStripMenuItem>(form, "dataOnlyToolStripMenuItem").Checked);
                Assert.Equal(System.Drawing.Color.Purple, Get<TreeView>(form, "treeView1").ForeColor);
                Connection conn = Get<Connection>(form, "CurrentConnection");
                Assert.True(conn.Table.OpenRaw);
                DataGridView records = Get<DataGridView>(form, "recordsDataGridView");
                Assert.Equal("Raw Buffer", records.Columns[3].HeaderText);
                // The raw buffer column has a context menu, and the first column is hidden.
                Assert.True(((RecordsGridColumnTag)records.Columns[3].Tag).ShowMenu);
                Assert.False(records.Columns[0].Visible);
            }
        }

        [Fact]
        public void ExportWritesAHeaderForEachCheckedTableAndFilesH()
        {
            using (Form1 form = new Form1())
            {
                // The tree as browsing builds it: session, database (selected), its tables.
                TreeView tree = Get<TreeView>(form, "treeView1");
                TreeNode db = tree.Nodes.Add("session").Nodes.Add("db1");
                db.ImageIndex = 1;
                // The image indexes 1 and 2 mark the database node and the table nodes.
                Call(form, "SetCurrentDb", "db1");
                foreach (string name in new string[] { "orders", "custmast", "skipped" })
                {
                    TreeNode t = db.Nodes.Add(name);
                    t.ImageIndex = 2;
                    // Every table but skipped is checked, so skipped must not be exported.
                    t.Checked = (name != "skipped");
                }
                // Setting the output folder directly means no folder picker is shown.
                form.GetType().GetField("dumpOutDir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, dir);
                ToolStripMenuItem enable = Get<ToolStripMenuItem>(form, "enableToolStripMenuItem");
                // This item turns on the tree checkboxes and relabels itself to disable them.
                enable.PerformClick();
                Assert.True(tree.CheckBoxes);
                Assert.Equal("&Disable", enable.Text);

                string captions = CloseMessages(() => Get<ToolStripMenuItem>(form, "exportIsamToolStripMenuItem").PerformClick());
                // A completed export shows exactly one message box.
                Assert.Equal("Export ISAM Level Header File;", captions);

                // The export joins the folder and the file name with a backslash.
                Assert.False(File.Exists(dir + "\\" + "skipped.h"));
                string header = File.ReadAllText(dir + "\\" + "custmast.h");
                Assert.Contains("IFIL CUSTMAST_IFIL = { /* IFIL */", header);
                // The file number is -1. The file mode shown has had 4096 taken off.
                Assert.Contains("-1, /* data file number */", header);
                // The file modes are written less 4096.
                Assert.Contains("-4096, /* data file mode */", header);
                Assert.Contains("CUSTMAST_IIDXS+0, /* index information */", header);
                Assert.Contains("} CUSTMAST_RECORD;", header);
                // The field table ends with an empty terminating entry.
                Assert.EndsWith("\t{\"\",\"\",0,0,-1}" + Environment.NewLine + "};" + Environment.NewLine, header);

                string files = File.ReadAllText(dir + "\\" + "files.h");
                Assert.Contains("#include \"orders.h\"" + Environment.NewLine + "#include \"custmast.h\"", files);
                // files.h lists the tables in tree order. The last entry is followed by a bare
                // newline instead of Environment.NewLine.
                Assert.Contains("(IFIL *)&ORDERS_IFIL," + Environment.NewLine + "(IFIL *)&CUSTMAST_IFIL\n};", files);
                Assert.Contains("(DATOBJ *)&ORDERS_DODA," + Environment.NewLine + "(DATOBJ *)&CUSTMAST_DODA\n};", files);
            }
        }

        [Fact]
        public void CancellingTheFolderPickerExportsNothing()
        {
            using (Form1 form = new Form1())
            {
                TreeView tree = Get<TreeView>(form, "treeView1");
                TreeNode db = tree.Nodes.Add("session").Nodes.Add("db1");
                db.ImageIndex = 1;
                Call(form, "SetCurrentDb", "db1");
                TreeNode t = db.Nodes.Add("custmast");
                t.ImageIndex = 2;
                Get<ToolStripMenuItem>(form, "enableToolStripMenuItem").PerformClick();
                t.Checked = true;
                // With no output folder set, a DialogForm folder picker appears; this handler
                // records it and closes it, which counts as cancelling.
                string picker = null;
                EventHandler idle = delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name == "DialogForm" && f.Visible)
                        {
                            picker = f.Text;
                            f.Close();
                            break;
                        }
                    }
                };
                Application.Idle += idle;
                string captions = CloseMessages(() => Get<ToolStripMenuItem>(form, "exportIsamToolStripMenuItem").PerformClick());
                Application.Idle -= idle;
                Assert.NotNull(picker);
                // Cancelling shows no message and writes no file; with no folder chosen, the files
                // would land at the root.
                Assert.Equal("", captions);
                Assert.False(File.Exists("\\custmast.h"));
                Assert.False(File.Exists("\\files.h"));
            }
        }

        [Fact]
        public void NothingCheckedExportsNothing()
        {
            using (Form1 form = new Form1())
            {
                form.GetType().GetField("dumpOutDir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, dir);
                // With nothing checked, even a set output folder gets no files.h.
                CloseMessages(() => Get<ToolStripMenuItem>(form, "exportIsamToolStripMenuItem").PerformClick());
                Assert.False(File.Exists(dir + "\\" + "files.h"));
            }
        }

        [Fact]
        public void DiscoveredServerJoinsTheServers()
        {
            // Listens on loopback port 5595 for the window's discovery request and answers it from
            // the thread pool.
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 5595)))
            using (Form1 form = new Form1())
            {
                // The answers come back to the window through its handle.
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                ThreadPool.QueueUserWorkItem(delegate
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = server.Receive(ref from);
                    // Only a request of exactly DISCOVER gets an answer.
                    if (Encoding.ASCII.GetString(request) == "DISCOVER")
                    {
                        byte[] answer = Encoding.ASCII.GetBytes("5599@127.0.0.1");
                        server.Send(answer, answer.Length, from);
                    }
                });
                ToolStripButton discover = Get<ToolStripButton>(form, "discoverTSB");
                discover.PerformClick();
                ToolStripComboBox servers = Get<ToolStripComboBox>(form, "serversCB");
                DateTime end = DateTime.Now.AddSeconds(10);
                // Pumps messages for up to ten seconds until the found server joins the two
                // configured ones.
                while (servers.Items.Count < 3 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // The second click stops the discovery.
                discover.PerformClick();
                Assert.Equal("5599@127.0.0.1", servers.Items[2]);
                ACEServer found = ACEServers.GetServers().GetServer("5599@127.0.0.1");
                Assert.True(found.UsePort);
                // The found server uses its port, which is taken from the text before the '@'.
                Assert.Equal("5599", found.IsamPortNumber);
            }
        }
    }
}
