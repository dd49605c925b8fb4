// Stand-in for the SQL server of 003_Veltalin: one statement of a session. It rewrites the
// client's SQL for PostgreSQL (all rewriting is in Rewrite), describes its parameters and result
// columns in the server's types, runs it with the client's parameter values, and hands the rows
// out in fetch batches, long binary values through GetData handles.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Npgsql;
using NpgsqlTypes;
using Veltalin.SqlClient;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlServer
{
    internal sealed class Statement
    {
        private sealed class Column
        {
            public string Name = "";
            public FcSqlType Type = FcSqlType.VarChar;
            public int Length;
            public int Precision;
            public int Scale;
            public bool Nullable = true;
            public string BaseTable = "";
            public string BaseColumn = "";
        }

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private readonly NpgsqlConnection m_pg;
        private readonly string m_pgSql;        // markers as @p1, @p2, ... (Npgsql parameters)
        private readonly string m_dollarSql;    // markers as $1, $2, ... (for PREPARE)
        private readonly List<string> m_markerNames = new List<string>();
        private readonly bool m_isQuery;
        private readonly bool m_describable;
        private List<Column> m_params;
        private List<Column> m_columns;
        private List<object[]> m_rows;
        private int m_next;
        private readonly Dictionary<string, byte[]> m_long = new Dictionary<string, byte[]>();

        public NpgsqlTransaction Transaction;

        public Statement(NpgsqlConnection pg, string sql)
        {
            m_pg = pg;
            string text = Rewrite(sql, "@p", m_markerNames);
            m_pgSql = text;
            m_dollarSql = Rewrite(sql, "$", new List<string>());
            string first = FirstWord(text);
            m_isQuery = first == "select" || first == "with" || first == "values";
            m_describable = m_isQuery || first == "insert" || first == "update" || first == "delete";
        }

        public bool IsOpen
        {
            get { return m_rows != null; }
        }

        private static string FirstWord(string sql)
        {
            string s = sql.TrimStart(' ', '\t', '\r', '\n', '(');
            int end = 0;
            while (end < s.Length && char.IsLetter(s[end]))
                end++;
            return s.Substring(0, end).ToLowerInvariant();
        }

        /// <summary>
        /// The client's SQL in PostgreSQL's form: "call name(...)" becomes a select from the
        /// function, each parameter marker ('?' or ':name', outside quotes) becomes prefix + its
        /// number (the marker names, empty for '?', go to names), and a select's "TOP n SKIP m"
        /// becomes "LIMIT n OFFSET m" at the select's end.
        /// </summary>
        internal static string Rewrite(string sql, string prefix, List<string> names)
        {
            string s = sql.Trim();
            if (s.StartsWith("call ", StringComparison.OrdinalIgnoreCase))
                s = "select * from " + s.Substring(5);
            StringBuilder result = new StringBuilder();
            int i = 0;
            while (i < s.Length)
            {
                char ch = s[i];
                if (ch == '\'' || ch == '"')
                {
                    int end = s.IndexOf(ch, i + 1);
                    end = end < 0 ? s.Length : end + 1;
                    result.Append(s, i, end - i);
                    i = end;
                }
                else if (ch == '?' || ch == ':')
                {
                    int end = i + 1;
                    if (ch == ':')
                        while (end < s.Length && (char.IsLetterOrDigit(s[end]) || s[end] == '_'))
                            end++;
                    names.Add(s.Substring(i + 1, end - i - 1));
                    result.Append(prefix).Append(names.Count.ToString(Inv));
                    i = end;
                }
                else
                {
                    result.Append(ch);
                    i++;
                }
            }
            return MoveTop(result.ToString());
        }

        private static readonly System.Text.RegularExpressions.Regex TopSkip = new System.Text.RegularExpressions.Regex(
            @"\Gselect(\s+distinct)?\s+(top\s+(\S+)\s+)?(skip\s+(\S+)\s+)?", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        /// <summary>
        /// Moves each select's TOP and SKIP (outside quotes) to LIMIT and OFFSET before the
        /// parenthesis that closes the select, or at the end.
        /// </summary>
        private static string MoveTop(string s)
        {
            StringBuilder result = new StringBuilder();
            Dictionary<int, string> pending = new Dictionary<int, string>();
            int depth = 0;
            int i = 0;
            while (i < s.Length)
            {
                char ch = s[i];
                System.Text.RegularExpressions.Match m;
                if (ch == '\'' || ch == '"')
                {
                    int end = s.IndexOf(ch, i + 1);
                    end = end < 0 ? s.Length : end + 1;
                    result.Append(s, i, end - i);
                    i = end;
                    continue;
                }
                if ((ch == 's' || ch == 'S') && (i == 0 || !char.IsLetterOrDigit(s[i - 1])) &&
                    (m = TopSkip.Match(s, i)).Success && (m.Groups[2].Success || m.Groups[4].Success))
                {
                    result.Append("select").Append(m.Groups[1].Value).Append(" ");
                    pending[depth] = (m.Groups[2].Success ? " LIMIT " + m.Groups[3].Value : "") +
                        (m.Groups[4].Success ? " OFFSET " + m.Groups[5].Value : "");
                    i += m.Length;
                    continue;
                }
                if (ch == '(')
                    depth++;
                else if (ch == ')')
                {
                    string limit;
                    if (pending.TryGetValue(depth, out limit))
                    {
                        result.Append(limit);
                        pending.Remove(depth);
                    }
                    depth--;
                }
                result.Append(ch);
                i++;
            }
            string last;
            if (pending.TryGetValue(0, out last))
                result.Append(last);
            return result.ToString();
        }

        /// <summary>
        /// Learns the parameter types (from PostgreSQL's prepared statement) and the result
        /// columns (from the statement described without running it).
        /// </summary>
        public void Prepare()
        {
            m_params = new List<Column>();
            List<string> types = new List<string>();
            if (m_describable && m_markerNames.Count > 0)
            {
                using (NpgsqlCommand cmd = new NpgsqlCommand("PREPARE fc_describe AS " + m_dollarSql, m_pg, Transaction))
                    cmd.ExecuteNonQuery();
                try
                {
                    using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT t.typname::text FROM pg_prepared_statements p, " +
                        "unnest(p.parameter_types) WITH ORDINALITY AS u(oid, i) JOIN pg_type t ON t.oid = u.oid " +
                        "WHERE p.name = 'fc_describe' ORDER BY u.i", m_pg, Transaction))
                    using (NpgsqlDataReader reader = cmd.ExecuteReader())
                        while (reader.Read())
                            types.Add(reader.GetString(0));
                }
                finally
                {
                    using (NpgsqlCommand cmd = new NpgsqlCommand("DEALLOCATE fc_describe", m_pg, Transaction))
                        cmd.ExecuteNonQuery();
                }
            }
            for (int i = 0; i < m_markerNames.Count; i++)
            {
                Column p = Describe(i < types.Count ? types[i] : "varchar", 0, 0, 0, true);
                if (p.Type == FcSqlType.LVarBinary)
                    p.Type = FcSqlType.VarBinary;   // parameter values travel inline
                p.Name = m_markerNames[i];
                m_params.Add(p);
            }
            if (m_isQuery)
            {
                using (NpgsqlCommand cmd = NewCommand(null))
                using (NpgsqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                    m_columns = Columns(reader);
            }
        }

        private NpgsqlCommand NewCommand(List<string> values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(m_pgSql, m_pg, Transaction);
            for (int i = 0; i < m_markerNames.Count; i++)
            {
                NpgsqlParameter p = new NpgsqlParameter("p" + (i + 1).ToString(Inv), NpgsqlDbType.Unknown);
                p.Value = values != null && i < values.Count && values[i] != null ? (object)values[i] : DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        private static List<Column> Columns(NpgsqlDataReader reader)
        {
            List<Column> columns = new List<Column>();
            foreach (Npgsql.Schema.NpgsqlDbColumn c in reader.GetColumnSchema())
            {
                Column col = Describe(c.PostgresType.InternalName, c.ColumnSize ?? 0, c.NumericPrecision ?? 0,
                    c.NumericScale ?? 0, c.AllowDBNull ?? true);
                col.Name = c.ColumnName ?? "";
                col.BaseTable = c.BaseTableName ?? "";
                col.BaseColumn = c.BaseColumnName ?? "";
                columns.Add(col);
            }
            return columns;
        }

        /// <summary>
        /// A PostgreSQL type (internal name) as the server's type, with its length, precision and
        /// scale.
        /// </summary>
        private static Column Describe(string pgType, int size, int precision, int scale, bool nullable)
        {
            Column c = new Column();
            c.Nullable = nullable;
            switch (pgType)
            {
                case "int2": c.Type = FcSqlType.SmallInt; c.Length = 4; c.Precision = 5; break;
                case "int4": c.Type = FcSqlType.Integer; c.Length = 4; c.Precision = 10; break;
                case "int8": c.Type = FcSqlType.BigInt; c.Length = 8; c.Precision = 19; break;
                case "float4": c.Type = FcSqlType.SmallFloat; c.Length = 4; c.Precision = 7; break;
                case "float8": c.Type = FcSqlType.Float; c.Length = 8; c.Precision = 15; break;
                case "numeric":
                    c.Type = FcSqlType.Numeric;
                    c.Precision = precision > 0 ? precision : 32;
                    c.Scale = precision > 0 ? scale : 0;
                    c.Length = c.Precision + 2;
                    break;
                case "bool": c.Type = FcSqlType.Bit; c.Length = 1; c.Precision = 1; break;
                case "date": c.Type = FcSqlType.Date; c.Length = 4; c.Precision = 10; break;
                case "time": c.Type = FcSqlType.Time; c.Length = 8; c.Precision = 12; break;
                case "timestamp":
                case "timestamptz": c.Type = FcSqlType.TimeStamp; c.Length = 12; c.Precision = 23; break;
                case "bytea": c.Type = FcSqlType.LVarBinary; c.Length = 2000; c.Precision = int.MaxValue; break;
                case "bpchar":
                case "char":
                    c.Type = FcSqlType.Char;
                    c.Precision = size > 0 ? size : 1;
                    c.Length = c.Precision + 1;
                    break;
                default:
                    c.Type = FcSqlType.VarChar;
                    c.Precision = size > 0 ? size : 2000;
                    c.Length = c.Precision + 1;
                    break;
            }
            return c;
        }

        /// <summary>
        /// The describe reply: parameters (forParams) or result columns. More than the client's
        /// capacity sends the count negated, so the client grows and asks again.
        /// </summary>
        public void Describe(FcStream output, bool forParams, int capacity)
        {
            List<Column> cols = forParams ? m_params : (m_columns ?? new List<Column>());
            int n = cols.Count;
            if (n > capacity)
            {
                output.Write(0);
                output.Write(-n);
                output.Write(0);
                return;
            }
            output.Write(n);
            output.Write(n);
            foreach (Column c in cols) output.Write((int)c.Type);
            foreach (Column c in cols) output.Write(c.Precision);
            foreach (Column c in cols) output.Write(c.Scale);
            foreach (Column c in cols) output.Write(c.Nullable ? 1 : 0);
            foreach (Column c in cols) output.Write(c.Length);
            output.Write(1);
            foreach (Column c in cols) output.Write(c.Name);
            foreach (Column c in cols) output.Write(c.Length);   // clength
            foreach (Column c in cols) output.Write(c.Length);   // rlength
            for (int k = 0; k < 5; k++)                          // odbc flag and four unused
                foreach (Column c in cols) output.Write(0);
            foreach (Column c in cols) output.Write(forParams ? 1 : 0);   // parameter mode: input
            foreach (Column c in cols) output.Write(0);          // collation
            for (int k = 0; k < 2; k++)
                foreach (Column c in cols) output.Write("");
            foreach (Column c in cols) output.Write(c.BaseTable);
            foreach (Column c in cols) output.Write(c.BaseColumn);
            foreach (Column c in cols) output.Write(c.BaseTable);
        }

        /// <summary>
        /// The parameter values of an exec request (FcSnIoSqlda), as the text PostgreSQL reads
        /// for their type; null for a null value.
        /// </summary>
        public static List<object> ReadParameters(FcStream input)
        {
            List<object> values = new List<object>();
            input.ReadInt32();  // status
            input.ReadInt32();  // host type
            int n = input.ReadInt32();
            if (n == 0)
                return values;
            input.ReadInt32();  // nVars
            FcSqlType[] types = new FcSqlType[n];
            for (int i = 0; i < n; i++)
                types[i] = (FcSqlType)input.ReadInt32();
            for (int k = 0; k < 2; k++)     // precision, scale
                if (input.ReadInt32() == 1)
                    for (int i = 0; i < n; i++)
                        input.ReadInt32();
            int rows = input.ReadInt32();
            for (int i = 0; i < n; i++)
                input.ReadInt32();          // lengths
            int[] indicators = new int[n];
            for (int i = 0; i < n; i++)
                for (int r = 0; r < rows; r++)
                {
                    int ind = input.ReadInt32();
                    if (r == 0)
                        indicators[i] = ind;
                }
            for (int i = 0; i < n; i++)
            {
                values.Add(indicators[i] == -1 ? null : ReadValue(input, types[i]));
                for (int r = 1; r < rows; r++)
                    ReadValue(input, types[i]);
            }
            return values;
        }

        private static string ReadValue(FcStream input, FcSqlType type)
        {
            switch (type)
            {
                case FcSqlType.Char:
                case FcSqlType.VarChar:
                case FcSqlType.LVarChar:
                case FcSqlType.Clob:
                    return Encoding.UTF8.GetString(FcSqlPacket.ReadStringAsBytes(input));
            }
            FcValue v = new FcValue();
            v.Read(input, type);
            switch (type)
            {
                case FcSqlType.Bit:
                    return v.GetBoolean() ? "true" : "false";
                case FcSqlType.TinyInt:
                case FcSqlType.SmallInt:
                case FcSqlType.Integer:
                case FcSqlType.BigInt:
                    return v.GetLong().ToString(Inv);
                case FcSqlType.SmallFloat:
                    return v.GetFloat().ToString("R", Inv);
                case FcSqlType.Float:
                    return v.GetDouble().ToString("R", Inv);
                case FcSqlType.Binary:
                case FcSqlType.VarBinary:
                    return "\\x" + v.GetString(0);
                case FcSqlType.Date:
                    return v.GetDate().ToString("yyyy-MM-dd", Inv);
                case FcSqlType.Time:
                    return v.GetTime().ToString("hh\\:mm\\:ss\\.fff", Inv);
                case FcSqlType.TimeStamp:
                    return v.GetTimeStamp().ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                default:
                    return v.GetString(-1);
            }
        }

        /// <summary>
        /// Runs the statement with the given values; a query's rows are kept for the fetches.
        /// Returns the rows changed (0 for a query).
        /// </summary>
        public int Run(List<object> values)
        {
            List<string> texts = values.ConvertAll(v => (string)v);
            m_rows = null;
            m_long.Clear();
            using (NpgsqlCommand cmd = NewCommand(texts))
            {
                if (!m_isQuery)
                {
                    int n = cmd.ExecuteNonQuery();
                    return n < 0 ? 0 : n;
                }
                using (NpgsqlDataReader reader = cmd.ExecuteReader(m_columns == null ? CommandBehavior.KeyInfo : CommandBehavior.Default))
                {
                    if (m_columns == null)
                        m_columns = Columns(reader);
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    m_rows = rows;
                    m_next = 0;
                }
            }
            return 0;
        }

        public void Close()
        {
            m_rows = null;
            m_long.Clear();
        }

        /// <summary>
        /// The next batch of rows, column by column: null indicators, then the values. The SQLCA
        /// counts the batch ([3]) and the rows fetched so far ([2]); 100 marks the end. A null long
        /// value is sent as the empty handle, whose length GetData gives as -1.
        /// </summary>
        public void Fetch(FcStream output, int wanted, SqlCA sqlca)
        {
            int count = Math.Min(Math.Max(wanted, 1), m_rows.Count - m_next);
            int nCols = m_columns.Count;
            output.Write(count);
            output.Write(nCols);
            if (count > 0)
            {
                for (int c = 0; c < nCols; c++)
                    for (int r = 0; r < count; r++)
                        output.Write(m_rows[m_next + r][c] is DBNull && m_columns[c].Type != FcSqlType.LVarBinary ? -1 : 0);
                for (int c = 0; c < nCols; c++)
                    for (int r = 0; r < count; r++)
                    {
                        object value = m_rows[m_next + r][c];
                        if (!(value is DBNull))
                            WriteValue(output, m_columns[c].Type, value);
                        else if (m_columns[c].Type == FcSqlType.LVarBinary)
                            output.Write("");   // the client learns a long null from GetData

                    }
            }
            m_next += count;
            sqlca.SetErrd(3, count);
            sqlca.SetErrd(2, m_next);
            if (m_next >= m_rows.Count)
                sqlca.Code = 100;
        }

        private void WriteValue(FcStream output, FcSqlType type, object value)
        {
            switch (type)
            {
                case FcSqlType.Char:
                case FcSqlType.VarChar:
                    output.Write(Convert.ToString(value, Inv));
                    break;
                case FcSqlType.LVarBinary:
                    string handle = "lv" + m_long.Count.ToString(Inv);
                    m_long[handle] = (byte[])value;
                    output.Write(handle);
                    break;
                case FcSqlType.Numeric:
                    FcSqlPacket.WriteNum(Convert.ToString(value, Inv), output);
                    break;
                default:
                    new FcValue(value, type).Write(output);
                    break;
            }
        }

        /// <summary>
        /// The long value behind a handle of the current rows, or null.
        /// </summary>
        public byte[] LongValue(string handle)
        {
            byte[] data;
            return m_long.TryGetValue(handle, out data) ? data : null;
        }
    }
}
