using System.Collections.Generic;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Progress callback of an import: a label text, the start of a progress bar of percent steps,
    /// or one step.
    /// </summary>
    public delegate void SqlConversionHandler(HandlerType type, int percent, string msg);

    /// <summary>
    /// Asks the source server to stop (true) or go on (false) with the running conversion.
    /// </summary>
    public delegate void StopConversion(bool stop);

    /// <summary>
    /// A table as read from a source server, and as created on the destination.
    /// </summary>
    public class TableSchema
    {
        public string TableName;
        public string TableOwner;
        /// <summary>
        /// "T" for a table, any other value for a view (as sys_tables.tbltype).
        /// </summary>
        public string Type;
        public List<ColumnSchema> Columns;
        public List<string> PrimaryKey;
        public string PrimaryKeyConstraintName;
        public List<UniqueConstraint> UniqueKeys;
        public List<ForeignKey> ForeignKeys;
        public List<CheckConstraint> CheckConstraints;
        public List<IndexSchema> Indexes;
        /// <summary>
        /// Set when the table could not be created on the destination; the later steps skip it.
        /// </summary>
        public bool CreationFailed;
    }

    public class ColumnSchema
    {
        public string ColumnName;
        public string ColumnType;
        public VeltalinSqlDbType DbType;
        public int Length;
        public int Precision;
        public int Scale;
        public bool IsNullable;
        public bool IsIdentity;
        public int IdentitySeed;
        public int IdentityIncrement;
        public string DefaultValue;
    }

    public class IndexSchema
    {
        public string IndexName;
        public bool IsUnique;
        public List<IndexColumn> Columns;
    }

    public class IndexColumn
    {
        public string ColumnName;
        public bool IsAscending;
    }

    public class ForeignKey
    {
        public string ForeignConstraintName;
        public string Table;
        public List<string> Columns;
        public string RefTable;
        public List<string> RefColumns;
    }

    public class CheckConstraint
    {
        public string ConstraintName;
        public string ColumnName;
        public string CheckClause;
    }

    public class UniqueConstraint
    {
        public string UniqueConstraintName;
        public List<string> UniqueConstraintColumns;
    }

    public class ViewSchema
    {
        public string ViewName;
        public string ViewDefinition;
        public List<string> ViewColumns;
        public bool IsUpdatable;
    }

    public class SynonymSchema
    {
        public string SynonymName;
        public string ReferredObject;
    }
}
