using System;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    /// <summary>
    /// A object that contains information on the result set objects.
    /// Is aware of the meta data associated with a result set which
    /// is stored in a FcSqlDA.
    /// </summary>
    internal sealed class FcResultSetMetaData
    {
        /// <summary>
        /// Wraps the same data area as the result set, so every answer follows whatever the data
        /// area currently holds.
        /// </summary>
        private FcSqlDA m_meta;

        public FcResultSetMetaData(FcSqlDA in_meta)
        {
            m_meta = in_meta;
        }

        /// <summary>
        /// Determines if this column  allows NULL values.
        /// </summary>
        /// <param name="column">the first column is 1, the second 2,...</param>
        /// <returns>the nullability flag of the column.</returns>
        public int IsNullable(int column)
        {
            // Returns the data area's raw flag value, not a boolean.
            return m_meta.GetFlag(column);
        }

        /// <summary>
        /// Gets the number of columns in the resultset.
        /// </summary>
        /// <returns>total resultset columns</returns>
        public int GetColumnCount()
        {
            return m_meta.NColumns;
        }

        public int GetLength(int column)
        {
            return m_meta.GetLength(column);
        }

        public int GetPrecision(int column)
        {
            return m_meta.GetPrecision(column);
        }

        public int GetScale(int column)
        {
            return m_meta.GetScale(column);
        }

        public FcSqlType GetColumnHostType(int column)
        {
            return m_meta.GetHostType(column);
        }

        /// <summary>
        /// Determines if this column is auto increment. Always returns false.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, ...</param>
        /// <returns>always false.</returns>
        public bool IsAutoIncrement(int column)
        {
            return false;
        }

        /// <summary>
        /// Determines if the column can be used in a WHERE clause. Always
        /// returns true.
        /// </summary>
        /// <param name="column">the column to check</param>
        /// <returns>always true.</returns>
        public bool IsSearchable(int column)
        {
            return true;
        }

        /// <summary>
        /// Determines if the column is for for a currency object. It is
        /// based on the database type name only.
        /// </summary>
        /// <param name="column">column to check</param>
        /// <returns>true if we are using MONEY(), else false.</returns>
        public bool IsCurrency(int column)
        {
            // Exact, case-sensitive match, so "MONEY" returns false. A null type name throws
            // NullReferenceException.
            if (m_meta.GetTypeName(column).Equals("money"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines if the column is a signed number.
        /// </summary>
        /// <param name="column">the column index to check</param>
        /// <returns>true if it is a signed number. else false.</returns>
        public bool IsSigned(int column)
        {
            return m_meta.IsSigned(column);
        }

        /// <summary>
        /// Determines if a column is read only.  All return false.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>always false.</returns>
        public bool IsReadOnly(int column)
        {
            return false;
        }

        /// <summary>
        /// determines if a column can be written to.  All return true.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>true if the column is a writable.</returns>
        public bool IsWritable(int column)
        {
            return true;
        }

        /// <summary>
        /// Tells of the column is definetly writable! All return true.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>return true.</returns>
        public bool IsDefinitelyWritable(int column)
        {
            return true;
        }

        /// <summary>
        /// Gets the schema for this resultset. Not supported.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>null always</returns>
        public String GetSchemaName(int column)
        {
            // Always null, so callers must handle a missing schema and catalog.
            return null;
        }

        /// <summary>
        /// Gets the catalog for this resultset. Not supported.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>null always</returns>
        public String GetCatalogName(int column)
        {
            return null;
        }

        /// <summary>
        /// Gets the table name for this resultset.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>the table name of the column.</returns>
        public string GetTableName(int column)
        {
            return m_meta.GetTableName(column);
        }

        /// <summary>
        /// Gets the label for the column specified with this resultset.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>name of the column</returns>
        public string GetColumnLabel(int column)
        {
            // Label and name come from the same variable name, so GetColumnLabel and GetColumnName
            // always return the same string.
            return m_meta.GetVarName(column);
        }

        /// <summary>
        /// Gets the column name for this resultset.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, etc.</param>
        /// <returns>the column name of the resultset.</returns>
        public string GetColumnName(int column)
        {
            return m_meta.GetVarName(column);
        }

        /// <summary>
        /// Gets the database type name of the column.
        /// </summary>
        /// <param name="column">the first column is 1, the second is 2, ... colomn id</param>
        /// <returns>the database type name of the column.</returns>
        public string GetColumnTypeName(int column)
        {
            return m_meta.GetTypeName(column);
        }

        /// <summary>
        /// return column index given name.
        /// </summary>
        /// <param name="name">name of the column as passed by the user.</param>
        /// <returns>column index</returns>
        public int GetColumnIndex(string name)
        {
            // Returns the data area's index unchanged. FcResultSet.FindColumn adds 1 to it,
            // treating it as 0-based.
            return m_meta.GetFieldIndex(name);
        }

        /// <summary>
        /// Gets the class name that corresponds to the column type, as
        /// held in the FcSqlDA.
        /// </summary>
        /// <param name="column">the first is 1, the second is 2, ...</param>
        /// <returns>the class name of the column.</returns>
        public string GetColumnClassName(int column)
        {
            return m_meta.GetColumnClassName(column);
        }
    }

}
