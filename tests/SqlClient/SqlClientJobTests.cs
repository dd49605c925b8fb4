/*
 * Runs the provider's everyday jobs against a live test server: opening and closing, parameters,
 * reading each column type back, row counts, transactions, long binary data, errors, logons and
 * the schema collections. All tests share one server process through the SqlServer collection
 * fixture. Each test makes its own uniquely named tables, so no test sees another's rows. The
 * helpers open a fresh connection, run a statement whose result is ignored, and create a table.
 * Every connection is disposed through using, so its session ends even when an assertion fails.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Veltalin.Data.SqlClient;
using Veltalin.SqlClient.Common;
using Xunit;

namespace Tests.SqlClient
{
    /// <summary>
    /// The provider's jobs, as a program uses them, against the SQL server stand-in.
    /// </summary>
    [Collection("SqlServer")]
    public class SqlClientJobTests
    {
        /// <summary>
        /// The shared fixture, whose connection strings point at the port of the server process it
        /// started.
        /// </summary>
        private readonly SqlServerFixture m_server;

        /// <summary>
        /// xUnit passes the collection's single fixture instance to this class for every test.
        /// </summary>
        public SqlClientJobTests(SqlServerFixture server)
        {
            m_server = server;
        }

        /// <summary>
        /// Returns a new, already open connection with the admin logon; the caller must dispose it.
        /// </summary>
        private VeltalinSqlConnection Open()
        {
            VeltalinSqlConnection conn = new VeltalinSqlConnection(m_server.ConnectionString());
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Runs a statement without reading any result and disposes the command at once. A server
        /// error surfaces here as an exception.
        /// </summary>
        private static void Run(VeltalinSqlConnection conn, string sql)
        {
            using (VeltalinSqlCommand cmd = new VeltalinSqlCommand(sql, conn))
                cmd.ExecuteNonQuery();
        }

        private static string NewTable(VeltalinSqlConnection conn, string columns)
        {
            // The name is "t" plus 12 hex digits of a new GUID, so it starts with a letter and
            // does not clash with tables from other tests or earlier runs.
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Run(conn, "create table " + name + " (" + columns + ")");
            return name;
        }

        [Fact]
        public void OpenQueryAndClose()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                Assert.Equal(ConnectionState.Open, conn.State);
                // "?" is a positional placeholder bound to the first parameter, so the query is 1
                // + 41 = 42.
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select 1 + ?", conn))
                {
                    cmd.Parameters.Add(new VeltalinSqlParameter("p", 41));
                    Assert.Equal(42, Convert.ToInt32(cmd.ExecuteScalar()));
                    // A cancel gets no answer, so the next request still reads its own.
                    cmd.Cancel();
                    // Setting the value of the existing parameter rebinds it, so the same command
                    // must now return 1 + 1 = 2.
                    cmd.Parameters[0].Value = 1;
                    Assert.Equal(2, Convert.ToInt32(cmd.ExecuteScalar()));
                }
                conn.Close();
                Assert.Equal(ConnectionState.Closed, conn.State);
            }
        }
    
        [Fact]
        public void RowsOfEachTypeGroupComeBack()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                // One column per type group. The first row fills all eleven columns, the second
                // only i and v.
                string t = NewTable(conn, "i integer, b bigint, f float, n numeric(12,3), c char(4), v varchar(20), " +
                    "d date, tm time, ts timestamp, x boolean, bin bytea");
                using (VeltalinSqlCommand ins = new VeltalinSqlCommand("insert into " + t +
                    " values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", conn))
                {
                    ins.Parameters.Add(new VeltalinSqlParameter("i", -17));
                    // 1L << 40 is 1099511627776, outside the 32-bit range, so it needs the bigint
                    // column.
                    ins.Parameters.Add(new VeltalinSqlParameter("b", 1L << 40));
                    ins.Parameters.Add(new VeltalinSqlParameter("f", 2.5));
                    ins.Parameters.Add(new VeltalinSqlParameter("n", -1234.567m));
                    ins.Parameters.Add(new VeltalinSqlParameter("c", "ab"));
                    ins.Parameters.Add(new VeltalinSqlParameter("v", "h\u00e9llo"));
                    // Date and Time name their type explicitly, while the timestamp parameter is
                    // given only a DateTime value.
                    ins.Parameters.Add(new VeltalinSqlParameter("d", VeltalinSqlDbType.Date) { Value = new DateTime(2024, 2, 29) });
                    ins.Parameters.Add(new VeltalinSqlParameter("tm", VeltalinSqlDbType.Time) { Value = new TimeSpan(0, 13, 14, 15, 120) });
                    ins.Parameters.Add(new VeltalinSqlParameter("ts", new DateTime(2023, 12, 31, 23, 59, 58, 250)));
                    ins.Parameters.Add(new VeltalinSqlParameter("x", true));
                    ins.Parameters.Add(new VeltalinSqlParameter("bin", new byte[] { 1, 2, 250 }));
                    Assert.Equal(1, ins.ExecuteNonQuery());
                }
                using (VeltalinSqlCommand ins = new VeltalinSqlCommand("insert into " + t + " (i, v) values (5, ?)", conn))
                {
                    // A null value must be stored as SQL NULL. The columns this insert leaves out
                    // are null as well.
                    ins.Parameters.Add(new VeltalinSqlParameter("v", null));
                    ins.ExecuteNonQuery();
                }

                // This query uses the ":name" style instead of "?", so both placeholder styles
                // must bind. The limit of 100 keeps both rows, and "order by i" returns -17 before
                // 5.
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select * from " + t + " where i < :lim order by i", conn))
                {
                    cmd.Parameters.Add(new VeltalinSqlParameter("lim", 100));
                    using (VeltalinSqlDataReader r = cmd.ExecuteReader())
                    {
                        Assert.True(r.Read());
                        Assert.Equal(-17, r.GetInt32(0));
                        Assert.Equal(1L << 40, r.GetInt64(1));
                        Assert.Equal(2.5, r.GetDouble(2));
                        Assert.Equal(-1234.567m, r.GetDecimal(3));
                        // char(4) comes back padded: "ab" plus two spaces.
                        Assert.Equal("ab  ", r.GetString(4));
                        Assert.Equal("h\u00e9llo", r.GetString(5));
                        Assert.Equal(new DateTime(2024, 2, 29), r.GetDateTime(6));
                        // The time column comes back through GetValue as a TimeSpan that keeps its
                        // 120 milliseconds.
                        Assert.Equal(new TimeSpan(0, 13, 14, 15, 120), r.GetValue(7));
                        Assert.Equal(new DateTime(2023, 12, 31, 23, 59, 58, 250), r.GetDateTime(8));
                        Assert.True(r.GetBoolean(9));
                        Assert.Equal(new byte[] { 1, 2, 250 }, (byte[])r.GetValue(10));
                        Assert.True(r.Read());
                        Assert.Equal(5, r.GetInt32(0));
                        // Columns left out of the second insert read as DBNull, and so does v,
                        // which was bound to null.
                        Assert.True(r.IsDBNull(1));
                        Assert.True(r.IsDBNull(5));
                        Assert.True(r.IsDBNull(10));
                        Assert.False(r.Read());
                    }
                }
            }
        }

        [Fact]
        public void ServerOwnTypesKeepTheirValues()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                string t = NewTable(conn, "x bit, ti tinyint, b binary(4), vb varbinary(8), lvc lvarchar, lvb lvarbinary, m money(10)");
                byte[] data = new byte[5000];
                // The fixed seed gives the same bytes on every run, so a failure repeats.
                new Random(7).NextBytes(data);
                string text = new string('t', 3000);
                using (VeltalinSqlCommand ins = new VeltalinSqlCommand("insert into " + t + " values (?, ?, ?, ?, ?, ?, ?)", conn))
                {
                    ins.Parameters.Add(new VeltalinSqlParameter("x", true));
                    ins.Parameters.Add(new VeltalinSqlParameter("ti", -5));
                    ins.Parameters.Add(new VeltalinSqlParameter("b", new byte[] { 1, 2, 3, 4 }));
                    ins.Parameters.Add(new VeltalinSqlParameter("vb", new byte[] { 9, 8 }));
                    ins.Parameters.Add(new VeltalinSqlParameter("lvc", text));
                    ins.Parameters.Add(new VeltalinSqlParameter("lvb", data));
                    ins.Parameters.Add(new VeltalinSqlParameter("m", 12.25m));
                    Assert.Equal(1, ins.ExecuteNonQuery());
                }
                // The second row sets only ti, so its long columns must read back as null.
                // Ordering by ti puts it after the -5 row.
                Run(conn, "insert into " + t + " (ti) values (7)");

                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select * from " + t + " order by ti", conn))
                using (VeltalinSqlDataReader r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.True(r.GetBoolean(0));
                    // tinyint is signed: -5 must come back as an sbyte.
                    Assert.Equal((sbyte)-5, r.GetValue(1));
                    Assert.Equal(new byte[] { 1, 2, 3, 4 }, (byte[])r.GetValue(2));
                    Assert.Equal(new byte[] { 9, 8 }, (byte[])r.GetValue(3));
                    Assert.Equal("lvarchar", r.GetDataTypeName(4));
                    Assert.Equal(text, r.GetString(4));
                    Assert.Equal("lvarbinary", r.GetDataTypeName(5));
                    Assert.Equal(data, (byte[])r.GetValue(5));
                    Assert.Equal(12.25m, r.GetDecimal(6));
                    Assert.True(r.Read());
                    Assert.True(r.IsDBNull(4));
                    Assert.True(r.IsDBNull(5));
                }
                DataTable columns = conn.GetSchema("Columns", new string[] { null, null, t, null });
                // Row 1 of the columns schema is ti, the table's second column, and it must report
                // the server's own type name.
                Assert.Equal("tinyint", columns.Rows[1]["COLUMN_DATA_TYPE"]);
            }
        }

        [Fact]
        public void UpdateCountsItsRowsAndCommitAndRollbackHold()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                string t = NewTable(conn, "k integer, v varchar(10)");
                for (int k = 1; k <= 3; k++)
                    Run(conn, "insert into " + t + " values (" + k + ", 'a')");
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("update " + t + " set v = ? where k >= ?", conn))
                {
                    cmd.Parameters.Add(new VeltalinSqlParameter("v", "b"));
                    cmd.Parameters.Add(new VeltalinSqlParameter("k", 2));
                    // k >= 2 matches keys 2 and 3, so two rows change.
                    Assert.Equal(2, cmd.ExecuteNonQuery());
                    // As a reader: the update runs and its reader tells the rows it changed.
                    VeltalinSqlDataReader r = cmd.ExecuteReader();
                    Assert.Equal(2, r.RecordsAffected);
                    r.Close();
                    // RecordsAffected keeps its value after Close. An update gives the reader no
                    // visible columns.
                    Assert.Equal(2, r.RecordsAffected);
                    Assert.Equal(0, r.VisibleFieldCount);
                }

                // Run does not hand the transaction to its command, so these deletes rely on the
                // connection's open transaction. The rollback brings key 1 back, and the commit
                // removes key 2.
                VeltalinSqlTransaction tx = conn.BeginTransaction();
                Run(conn, "delete from " + t + " where k = 1");
                tx.Rollback();
                VeltalinSqlTransaction first = conn.BeginTransaction();
                Run(conn, "delete from " + t + " where k = 2");
                first.Commit();
                tx = conn.BeginTransaction();
                Run(conn, "delete from " + t + " where k = 3");
                // Disposing the committed transaction leaves the newer one alone.
                first.Dispose();
                // Committing the newer transaction removes key 3, which leaves only key 1.
                tx.Commit();

                // A second connection sees only committed rows, so a count of 1 shows the rollback
                // kept key 1 and both commits took effect.
                using (VeltalinSqlConnection other = Open())
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select count(*) from " + t, other))
                    Assert.Equal(1, Convert.ToInt32(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void LongDataIsReadBackWhole()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                string t = NewTable(conn, "data bytea, cut varbinary(40000)");
                // 100000 bytes go into both the unlimited bytea column and the varbinary(40000)
                // column.
                byte[] data = new byte[100000];
                new Random(5).NextBytes(data);
                using (VeltalinSqlCommand ins = new VeltalinSqlCommand("insert into " + t + " values (?, ?)", conn))
                {
                    ins.Parameters.Add(new VeltalinSqlParameter("data", data));
                    ins.Parameters.Add(new VeltalinSqlParameter("cut", data));
                    ins.ExecuteNonQuery();
                }
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select data, cut from " + t, conn))
                using (VeltalinSqlDataReader r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(data, (byte[])r.GetValue(0));
                    byte[] chunks = new byte[data.Length];
                    long off = 0, n;
                    // Reads the same value in chunks of up to 4096 bytes, with the field offset
                    // and the buffer offset both at off. 100000 bytes make 24 full chunks and one
                    // of 1696, and the loop stops once GetBytes returns 0.
                    while ((n = r.GetBytes(0, off, chunks, (int)off, (int)Math.Min(4096, data.Length - off))) > 0)
                        off += n;
                    Assert.Equal(data, chunks);
                    // A binary value over the field size comes back cut to it.
                    Assert.Equal(data.Take(32752).ToArray(), (byte[])r.GetValue(1));
                }
            }
        }

        [Fact]
        public void ServerVersionAndColumnsSchemaComeFromTheServer()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                Assert.False(string.IsNullOrEmpty(conn.ServerVersion));
                string t = NewTable(conn, "id integer not null, name varchar(30)");
                // Only the third restriction, the table name, is given, so exactly the new table's
                // two columns come back.
                DataTable columns = conn.GetSchema("Columns", new string[] { null, null, t, null });
                Assert.Equal(2, columns.Rows.Count);
                Assert.Equal("id", columns.Rows[0]["COLUMN_NAME"]);
                // Rows follow the declared column order, and the type name is reported as
                // declared.
                Assert.Equal("integer", columns.Rows[0]["COLUMN_DATA_TYPE"]);
                Assert.Equal("name", columns.Rows[1]["COLUMN_NAME"]);
                Assert.Equal(30, Convert.ToInt32(columns.Rows[1]["COLUMN_SIZE"]));
            }
        }

        [Fact]
        public void SqlErrorComesBackAsVeltalinSqlException()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                // A query on an unknown table must fail with the provider's own exception, whose
                // message names the table.
                VeltalinSqlException e = Assert.Throws<VeltalinSqlException>(() => Run(conn, "select * from no_such_table_here"));
                Assert.Contains("no_such_table_here", e.Message);
                // The failed statement leaves the session usable.
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select 3", conn))
                    Assert.Equal(3, Convert.ToInt32(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void UserMadeByCreateUserLogsOnAndAWrongPasswordIsRefused()
        {
            // A fresh user name, so repeated runs never meet an existing user.
            string user = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
            using (VeltalinSqlConnection conn = Open())
                Run(conn, "create user " + user + " identified by 'Pw1'");
            // ConnectionString takes the password first and the user second.
            using (VeltalinSqlConnection conn = new VeltalinSqlConnection(m_server.ConnectionString("Pw1", user)))
            {
                conn.Open();
                // A new user's current schema is its own name.
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select current_schema", conn))
                    Assert.Equal(user, cmd.ExecuteScalar());
            }
            // Three refusals: a wrong admin password, the right password in the wrong case, and a
            // user that does not exist. Each must give the same logon error number and leave the
            // connection closed.
            foreach (string connectionString in new[] { m_server.ConnectionString("wrong"), m_server.ConnectionString("pw1", user),
                m_server.ConnectionString("Pw1", "nosuchuser") })
            {
                VeltalinSqlConnection conn = new VeltalinSqlConnection(connectionString);
                VeltalinSqlException e = Assert.Throws<VeltalinSqlException>(() => conn.Open());
                Assert.Equal((int)FcError.VELTALIN_LPWD_ERR, e.ErrorNumber);
                Assert.Equal(ConnectionState.Closed, conn.State);
            }
        }
    
        [Fact]
        public void SchemaCollectionsDescribeTablesKeysAndProcedures()
        {
            using (VeltalinSqlConnection conn = Open())
            {
                string parent = NewTable(conn, "id integer primary key, name varchar(10)");
                string child = NewTable(conn, "id integer, parent_id integer references " + parent + " (id)");
                Run(conn, "create index " + child + "_p on " + child + " (parent_id)");

                // For Tables the fourth restriction is the table type. For Indexes it is the index
                // name, which the unique-index lookup below uses.
                DataTable tables = conn.GetSchema("Tables", new string[] { null, null, parent, "TABLE" });
                Assert.Equal(1, tables.Rows.Count);
                DataTable indexes = conn.GetSchema("Indexes", new string[] { null, null, parent, null });
                // The parent's first index is the one created for its primary key.
                Assert.True((bool)indexes.Rows[0]["IS_PRIMARY"]);
                DataTable indexColumns = conn.GetSchema("IndexColumns", new string[] { null, null, child, null, null });
                // The child's only index is the one on parent_id created just above.
                Assert.Equal("parent_id", indexColumns.Rows[0]["COLUMN_NAME"]);
                DataTable fkColumns = conn.GetSchema("ForeignKeyColumns", new string[] { null, null, child, null, null });
                Assert.Equal(parent, fkColumns.Rows[0]["REFERENCED_TABLE_NAME"]);
                Assert.Equal("id", fkColumns.Rows[0]["REFERENCED_COLUMN_NAME"]);
                Assert.Equal(1, conn.GetSchema("ForeignKeys", new string[] { null, null, child, null }).Rows.Count);

                string owner = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
                Run(conn, "create user " + owner + " identified by 'Pw1'");
                // A table in another user's schema, referenced from one in admin's, checks that
                // the referenced schema is reported and not assumed to be the caller's.
                Run(conn, "create table " + owner + ".p (id integer primary key)");
                string other = NewTable(conn, "pid integer references " + owner + ".p (id)");
                fkColumns = conn.GetSchema("ForeignKeyColumns", new string[] { null, null, other, null, null });
                Assert.Equal(1, fkColumns.Rows.Count);
                Assert.Equal(owner, fkColumns.Rows[0]["REFERENCED_TABLE_SCHEMA"]);
                Assert.Equal("id", fkColumns.Rows[0]["REFERENCED_COLUMN_NAME"]);

                string keyed = NewTable(conn, "code varchar(5) unique");
                DataRow unique = conn.GetSchema("Indexes", new string[] { null, null, keyed, null }).Rows[0];
                Assert.True(Convert.ToBoolean(unique["IS_UNIQUE"]));
                // Filtering on the index name the first query returned must find exactly that one
                // index.
                Assert.Equal(1, conn.GetSchema("Indexes", new string[] { null, null, keyed, (string)unique["INDEX_NAME"] }).Rows.Count);

                string synonym = "s" + keyed;
                Run(conn, "create public synonym " + synonym + "1 for " + keyed);
                Run(conn, "create public synonym " + synonym + "2 for " + keyed);
                // The two synonyms share a prefix. Asking for the first by name must return only
                // it, so the name restriction must be an exact match.
                Assert.Equal(1, conn.GetSchema("Synonyms", new string[] { null, null, synonym + "1" }).Rows.Count);

                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // Under Turkish culture "i" and "I" change case differently, and these lookups
                // must still find the same rows. The finally block restores the thread's culture
                // for the tests that follow.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                try
                {
                    Assert.Equal(1, conn.GetSchema("Indexes", new string[] { null, null, parent, null }).Rows.Count);
                    Assert.Equal("integer", conn.GetSchema("Columns", new string[] { null, null, parent, null }).Rows[0]["COLUMN_DATA_TYPE"]);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }

                // The table is named with its admin schema. GetSchemaTable must mark id, the
                // primary key, as a key and name as not.
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("select * from admin." + parent, conn))
                using (VeltalinSqlDataReader r = cmd.ExecuteReader())
                {
                    DataTable schema = r.GetSchemaTable();
                    Assert.True((bool)schema.Rows[0]["IsKey"]);
                    Assert.False((bool)schema.Rows[1]["IsKey"]);
                }
            }
        }
    }
}
