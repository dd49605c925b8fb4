/*
 * Supplies the server-specific parts that the CatalogSourceServer base asks for: a
 * VeltalinSqlConnection, a connection string, commands with positional parameters, name quoting,
 * and the catalog query texts. The query texts mark values as @db and @name. Command rewrites each
 * marker into a ? and binds its value in order of appearance, so these are the only markers a
 * query here can use.
 */
using System.Data.Common;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Import source: another server of this product, read through its admin catalog. The
    /// address is host or port@host; a database's objects are those of all its owners.
    /// </summary>
    public class veltalinACESourceServer : CatalogSourceServer
    {
        public veltalinACESourceServer(SqlConversionHandler SqlConversionHandlerMethod)
            : base(SqlConversionHandlerMethod)
        {
        }

        protected override DbConnection NewConnection(string connectionString)
        {
            return new VeltalinSqlConnection(connectionString);
        }

        protected override string ConnectionString(string address, string db)
        {
            // Default port, used when the address has no port@ prefix.
            string port = "6597";
            int at = address.IndexOf('@');
            // "7000@dbhost" gives Port=7000 and Server=dbhost. An address that starts with @ (at
            // is 0) is passed whole as the server.
            if (at > 0)
            {
                port = address.Substring(0, at);
                address = address.Substring(at + 1);
            }
            // userName, userPassword and the address are appended to the string as they stand.
            return "Port=" + port + ";Server=" + address + ";Database=" + db + ";User ID=" + userName + ";Password=" + userPassword;
        }

        /// <summary>
        /// Markers are positional here: each @db or @name becomes a ? with its value in order.
        /// </summary>
        protected override DbCommand Command(DbConnection conn, string text, string name)
        {
            VeltalinSqlCommand cmd = ((VeltalinSqlConnection)conn).CreateCommand();
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            // Scans the text once, copying characters and replacing markers. For example, "tbl =
            // @name and owner = @db" becomes "tbl = ? and owner = ?", with p0 = name and p1 =
            // currentDb.
            int i = 0;
            while (i < text.Length)
            {
                // This is a plain prefix test, so any text that begins with @db or @name is
                // rewritten, and the rest of that word is copied after the ?.
                if (string.CompareOrdinal(text, i, "@db", 0, 3) == 0)
                {
                    sql.Append('?');
                    // The names p0, p1 and so on only need to be distinct. The position of each ?
                    // decides which value it takes.
                    cmd.Parameters.Add("p" + cmd.Parameters.Count, currentDb);
                    i += 3;
                }
                else if (string.CompareOrdinal(text, i, "@name", 0, 5) == 0)
                {
                    sql.Append('?');
                    cmd.Parameters.Add("p" + cmd.Parameters.Count, name);
                    i += 5;
                }
                else
                    sql.Append(text[i++]);
            }
            cmd.CommandText = sql.ToString();
            return cmd;
        }

        protected override string MasterDb
        {
            get { return "veltalinSQL"; }
        }

        protected override string DbColumn
        {
            get { return "owner"; }
        }

        protected override string QuoteName(string name)
        {
            // Wraps the name in double quotes and doubles any inner ones, so a"b becomes "a""b".
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        protected override string DatabasesQuery
        {
            get { return "call fc_get_dbList()"; }
        }

        protected override string TablesQuery
        {
            get { return "select tbl from admin.systables where tbltype = 'T' order by tbl"; }
        }

        protected override string ViewsQuery
        {
            get { return "select tbl from admin.systables where tbltype = 'V' order by tbl"; }
        }

        protected override string SynonymsQuery
        {
            get { return "select sname from admin.syssynonyms order by sname"; }
        }

        protected override string ColumnsQuery
        {
            get
            {
                // A null flag of 'Y' reads YES and anything else reads NO. Width appears twice to
                // fill two result positions. The last column is 1 when a sysidentity row matches
                // the column id, and 0 otherwise.
                return "select col, dflt_value, case when nullflag = 'Y' then 'YES' else 'NO' end, coltype, width, width, scale, " +
                       "case when ids.colid is null then 0 else 1 end from admin.syscolumns cols left join admin.sysidentity ids " +
                       "on cols.owner = ids.owner and cols.tbl = ids.tbl and cols.id = ids.colid where cols.tbl = @name order by cols.id";
            }
        }

        protected override string KeysQuery
        {
            get
            {
                // The quoted {0} is a format placeholder. The value 'PRIMARY KEY' selects
                // constraints of type 'P', and any other value selects type 'U'. Rows come out
                // grouped by constraint and in key-column order.
                return "select k.colname, c.cnstrname from admin.sys_tbl_constrs c, admin.sys_keycol_usage k where c.tblname = @name " +
                       "and c.cnstrtype = case '{0}' when 'PRIMARY KEY' then 'P' else 'U' end and k.cnstrname = c.cnstrname and k.owner = c.owner " +
                       "order by c.cnstrname, k.colposition";
            }
        }

        protected override string ForeignKeysQuery
        {
            get
            {
                // Each foreign-key column is paired with the referenced constraint's column at the
                // same position, so the columns of a multi-column key line up in pairs.
                return "select c.cnstrname, k.colname, rc.tblname, rk.colname from admin.sys_tbl_constrs c, admin.sys_keycol_usage k, admin.sys_ref_constrs r, " +
                       "admin.sys_tbl_constrs rc, admin.sys_keycol_usage rk where c.tblname = @name and c.cnstrtype = 'F' and k.cnstrname = c.cnstrname " +
                       "and r.cnstrname = c.cnstrname and rc.cnstrname = r.refcnstrname and rk.cnstrname = rc.cnstrname and rk.colposition = k.colposition " +
                       "order by c.cnstrname, k.colposition";
            }
        }

        protected override string ChecksQuery
        {
            get { return "select c.cnstrname, ch.chkclause from admin.sys_tbl_constrs c, admin.sys_chk_constrs ch where c.tblname = @name and c.cnstrtype = 'C' and ch.cnstrname = c.cnstrname"; }
        }

        protected override string IndexesQuery
        {
            get
            {
                // The third column is 1 for a descending index column, and the fourth is 1 for a
                // unique index. Rows are ordered by index, then by column sequence.
                return "select idxname, colname, case when idxorder = 'D' then 1 else 0 end, case when idxtype = 'U' then 1 else 0 end " +
                       "from admin.sysindexes where tbl = @name order by idxname, idxseq";
            }
        }

        protected override string ViewQuery
        {
            // The second column is always the constant 'NO'.
            get { return "select viewtext, 'NO' from admin.sysviews where viewname = @name"; }
        }

        protected override string SynonymQuery
        {
            get { return "select stbl from admin.syssynonyms where sname = @name"; }
        }
    }
}
