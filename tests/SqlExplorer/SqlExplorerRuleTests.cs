/*
 * Checks, without a database, the text rules the script and import jobs depend on: ScriptSupport
 * splitting one command into words and a whole script into typed rows, the import destination
 * writing CREATE TABLE and primary-key SQL to a stream, and ServerDiscovery adding a tree node
 * when a UDP answer comes back. Each test builds its own Form1, because ScriptSupport and
 * ServerDiscovery both take the form, and disposes it at the end.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using veltalinSqlExplorer;
using Xunit;

namespace Tests.SqlExplorer
{
    /// <summary>
    /// The rules the script and import jobs rest on: splitting a script into statements and
    /// commands, splitting a command into words, and the SQL the import destination writes.
    /// </summary>
    public class SqlExplorerRuleTests
    {
        /// <summary>
        /// Builds a ScriptSupport over two new RichTextBox controls, so its parsing methods can run
        /// without the form's own editor and result boxes.
        /// </summary>
        private static ScriptSupport Script(Form1 form)
        {
            return new ScriptSupport(form, new veltalinSqlExplorer.RichTextBox(), new veltalinSqlExplorer.RichTextBox());
        }

        /// <summary>
        /// Builds the table ParseScript fills, one row per script line with its type, start offset,
        /// length, text and breakpoint flag. The test reads only the Type column.
        /// </summary>
        private static DataTable Statements()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Type");
            table.Columns.Add("Start", typeof(int));
            table.Columns.Add("Length", typeof(int));
            table.Columns.Add("Statement");
            table.Columns.Add("BreakP", typeof(bool));
            return table;
        }

        [Fact]
        public void CommandWordsKeepQuotedText()
        {
            using (Form1 form = new Form1(new string[0]))
            {
                // The trailing semicolon is dropped, and each double-quoted run stays a single
                // word with its quotes kept, even with commas or spaces inside, as in "Unit
                // Price".
                string[] words = Script(form).Split("column price format \"9,999.99\" heading \"Unit Price\";");
                Assert.Equal(new[] { "column", "price", "format", "\"9,999.99\"", "heading", "\"Unit Price\"" }, words);
            }
        }

        [Fact]
        public void ScriptSplitsIntoStatementsAndCommands()
        {
            using (Form1 form = new Form1(new string[0]))
            {
                DataTable statements = Statements();
                // Six lines: set, a comment, a select spread over two lines, spool and insert.
                // Rows typed Null are left out of the expected string.
                string script = "set echo on;\n-- a comment\nselect *\n  from t1;\nspool out.txt;\ninsert into t1 values (1);\n";
                Script(form).ParseScript(statements, script, false);
                string types = "";
                foreach (DataRow row in statements.Rows)
                    if ((string)row["Type"] != "Null")
                        types += row["Type"] + " ";
                // One row a line: the statement over two lines gives two rows, run as one.
                Assert.Equal("Set Comment Statement Statement Spool Statement ", types);
            }
        }

        [Fact]
        public void ImportScriptHoldsTheTableAndItsKey()
        {
            // GetTempFileName creates an empty file, and the finally block deletes it even when an
            // assertion fails.
            string file = Path.GetTempFileName();
            try
            {
                TableSchema schema = new TableSchema();
                schema.TableName = "Orders";
                schema.Columns = new System.Collections.Generic.List<ColumnSchema>();
                ColumnSchema id = new ColumnSchema();
                id.ColumnName = "Id"; id.ColumnType = "INTEGER";
                schema.Columns.Add(id);
                ColumnSchema name = new ColumnSchema();
                name.ColumnName = "Name"; name.ColumnType = "VARCHAR"; name.Length = 30; name.IsNullable = true;
                schema.Columns.Add(name);
                schema.PrimaryKey = new System.Collections.Generic.List<string> { "Id" };
                schema.PrimaryKeyConstraintName = "pk_orders";
                // The writer is closed by the using block before the file is read back, so every
                // line the destination wrote has been flushed.
                using (StreamWriter sw = new StreamWriter(file))
                {
                    // The destination writes into sw. The asserted lines show every name
                    // lower-cased, double-quoted and qualified with the schema name passed here.
                    veltalinACEDestServer dest = new veltalinACEDestServer(delegate { }, "sales", true, true, true, sw);
                    Assert.True(dest.AddVeltalinACETable(null, schema));
                    Assert.True(dest.CreatePK(null, schema, new System.Text.StringBuilder()));
                    // MySQL's key name PRIMARY, the same for every table, is left out.
                    schema.PrimaryKeyConstraintName = "PRIMARY";
                    // The same schema, now with the key name PRIMARY, must produce a third line
                    // with no constraint clause.
                    Assert.True(dest.CreatePK(null, schema, new System.Text.StringBuilder()));
                }
                string[] lines = File.ReadAllLines(file);
                // Id never sets IsNullable, so it gets NOT NULL. Name is nullable with Length 30,
                // so it becomes VARCHAR(30) with no null clause.
                Assert.Equal("CREATE TABLE \"sales\".\"orders\" (\"id\" INTEGER NOT NULL, \"name\" VARCHAR(30));", lines[0]);
                Assert.Equal("ALTER TABLE \"sales\".\"orders\" ADD CONSTRAINT \"pk_orders\" PRIMARY KEY (\"id\");", lines[1]);
                Assert.Equal("ALTER TABLE \"sales\".\"orders\" ADD PRIMARY KEY (\"id\");", lines[2]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DiscoveryAddsTheServerThatAnswers()
        {
            // Binding to port 0 on loopback lets the system choose a free port, which is read back
            // from LocalEndPoint.
            using (UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            using (Form1 form = new Form1(new string[0]))
            {
                // Reading Handle forces the form's window to exist before discovery starts.
                IntPtr handle = form.Handle;
                int port = ((IPEndPoint)server.Client.LocalEndPoint).Port;
                ServerDiscovery discovery = new ServerDiscovery(form, form.treeView1);
                discovery.Discover(port.ToString());

                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                // Receive waits at most five seconds, so a request that never arrives fails the
                // test instead of hanging it.
                server.Client.ReceiveTimeout = 5000;
                byte[] request = server.Receive(ref from);
                Assert.Equal(IPAddress.Loopback, from.Address);
                byte[] answer = Encoding.ASCII.GetBytes("6611@127.0.0.1");
                // The answer goes back to the endpoint the request came from.
                server.Send(answer, answer.Length, from);

                // The message loop is pumped for up to five seconds, so the node the answer adds
                // can appear before the asserts run.
                DateTime until = DateTime.Now.AddSeconds(5);
                while (form.treeView1.Nodes.Count == 0 && DateTime.Now < until)
                    Application.DoEvents();
                // Discovery is stopped before asserting, so it listens no longer than the test
                // needs.
                discovery.StopDiscover();
                Assert.Equal("6611@127.0.0.1", form.treeView1.Nodes[0].Text);
                Assert.True(form.treeView1.Servers[0].IsBroadcastServer);
            }
        }
    }
}
