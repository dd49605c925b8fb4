using System.Collections.Generic;

namespace Veltalin.Data.SqlClient.Entity
{
    /// <summary>
    /// A run of SQL text and fragments, written in order.
    /// </summary>
    internal sealed class SqlBuilder : ISqlFragment
    {
        private readonly List<object> parts = new List<object>();

        public SqlBuilder Append(object part)
        {
            parts.Add(part);
            return this;
        }

        public bool IsEmpty
        {
            get { return parts.Count == 0; }
        }

        public void WriteSql(SqlWriter writer, SqlGenerator sqlGenerator)
        {
            foreach (object part in parts)
            {
                ISqlFragment fragment = part as ISqlFragment;
                if (fragment != null)
                {
                    fragment.WriteSql(writer, sqlGenerator);
                }
                else
                {
                    writer.Write((string)part);
                }
            }
        }
    }

    /// <summary>
    /// One output column of a select statement: its place in the result type (the property names
    /// from the row down to the column), the value it selects and the name it is selected as.
    /// </summary>
    internal sealed class SqlColumn
    {
        public SqlColumn(string[] path, ISqlFragment value, Symbol alias)
        {
            Path = path;
            Value = value;
            Alias = alias;
        }

        public readonly string[] Path;
        public readonly ISqlFragment Value;
        public readonly Symbol Alias;
    }

    /// <summary>
    /// SELECT [DISTINCT] [TOP n] [SKIP m] columns FROM ... [WHERE] [GROUP BY] [ORDER BY]. The
    /// generator adds the clauses of one command tree node after another as long as the result
    /// stays the same, else it selects from this statement as a derived table.
    /// </summary>
    internal sealed class SqlSelectStatement : ISqlFragment
    {
        internal List<SqlColumn> Columns = new List<SqlColumn>();
        internal readonly SqlBuilder From = new SqlBuilder();
        internal SqlBuilder Where;
        internal SqlBuilder GroupBy;
        internal SqlBuilder OrderBy;
        internal ISqlFragment Top;
        internal ISqlFragment Skip;
        internal bool IsDistinct;
        // The column list is fixed: a projection, distinct or grouping made it.
        internal bool IsProjected;
        internal bool IsAggregated;

        /// <summary>
        /// Only a source (tables and joins) with its columns: it can be joined as it is.
        /// </summary>
        internal bool IsPlain
        {
            get
            {
                return !IsProjected && !IsDistinct && !IsAggregated && Where == null && GroupBy == null &&
                    OrderBy == null && Top == null && Skip == null;
            }
        }

        public void WriteSql(SqlWriter writer, SqlGenerator sqlGenerator)
        {
            writer.Write("SELECT ");
            if (IsDistinct)
            {
                writer.Write("DISTINCT ");
            }
            if (Top != null)
            {
                writer.Write("TOP ");
                Top.WriteSql(writer, sqlGenerator);
                writer.Write(" ");
            }
            if (Skip != null)
            {
                writer.Write("SKIP ");
                Skip.WriteSql(writer, sqlGenerator);
                writer.Write(" ");
            }
            if (Columns.Count == 0)
            {
                writer.Write("1");
            }
            for (int i = 0; i < Columns.Count; i++)
            {
                if (i > 0)
                {
                    writer.Write(", ");
                }
                Columns[i].Value.WriteSql(writer, sqlGenerator);
                writer.Write(" AS ");
                Columns[i].Alias.WriteSql(writer, sqlGenerator);
            }
            if (!From.IsEmpty)
            {
                writer.Write(" FROM ");
                From.WriteSql(writer, sqlGenerator);
            }
            WriteClause(writer, sqlGenerator, " WHERE ", Where);
            WriteClause(writer, sqlGenerator, " GROUP BY ", GroupBy);
            WriteClause(writer, sqlGenerator, " ORDER BY ", OrderBy);
        }

        private static void WriteClause(SqlWriter writer, SqlGenerator sqlGenerator, string keyword, SqlBuilder clause)
        {
            if (clause != null)
            {
                writer.Write(keyword);
                clause.WriteSql(writer, sqlGenerator);
            }
        }
    }
}
