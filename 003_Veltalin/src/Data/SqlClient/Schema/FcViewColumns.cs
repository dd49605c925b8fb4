using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;

namespace Veltalin.Data.SqlClient.Schema
{
    /// <summary>
    /// Schema utility class for retrieving information about
    /// View columns. 
    /// </summary>
    /// <remarks>
    /// The columns 
    /// table contains the following columns.
    /// <list type="table">
    /// <listheader><term>Name</term><description>Description</description>
    /// </listheader>
    /// <item><term> VIEW_CATALOG </term><description>Name of the Database
    /// that contains the View; always a null value.</description></item>
    /// <item><term> VIEW_SCHEMA </term><description>Name of the schema
    /// that contains the View.</description></item>
    /// <item><term> VIEW_NAME </term><description>Name of the view.
    /// </description></item>
    /// <item><term> COLUMN_NAME </term><description>Name of the column; can be
    /// NULL if no name exists.</description></item>
    /// <item><term> COLUMN_DATA_TYPE </term><description>Name of the column
    /// data type.</description></item>
    /// <item><term> COLUMN_SIZE </term><description>If the column data type is
    /// a character type, size of the column in Unicode characters.
    /// </description></item>
    /// <item><term> NUMERIC_PRECISION </term><description>If the column data
    /// type is a numeric type, approximate numeric data, exact numeric data,
    /// integer data or monetary data; precision of the column.</description>
    /// </item>
    /// <item><term> NUMERIC_SCALE </term><description>If the column data type
    /// is a numeric type, approximate numeric data, exact numeric data,
    /// integer data or monetary data; number of digits to the right of the
    /// decimal point.</description></item>
    /// <item><term> CHARACTER_OCTET_LENGTH </term><description>For character
    /// types, length of the COLUMN_DATA_TYPE in (multibyte) characters.
    /// </description></item>
    /// <item><term> ORDINAL_POSITION </term><description>Ordinal position of
    /// the column data type.</description></item>
    /// <item><term> COLUMN_DEFAULT </term><description>Default value of the
    /// <c>COLUMN_NAME</c> column, best evaluated within the scope of a
    /// SQL Statement; a NULL value indicates that the default value
    /// is <c>NULL</c>.</description></item>
    /// <item><term> IS_NULLABLE </term><description> Indicates whether NULL
    /// values are allowed in the <c>COLUMN_NAME</c> column, takes the values
    /// <c>YES</c> or <c>NO</c>.</description></item>
    /// <item><term> IS_ARRAY </term><description> Indicates whether the column
    /// is an array type.</description></item>
    /// <item><term> CHARACTER_SET_CATALOG</term><description>Catalog of the
    /// character set in the collation of the character columns.</description>
    /// </item>
    /// <item><term> CHARACTER_SET_SCHEMA</term><description>Schema of the
    /// character set in the collation of the character columns.</description>
    /// </item>
    /// <item><term>CHARACTER_SET_NAME</term><description>Name of the character
    /// set in the collation of the character columns.</description></item>
    /// <item><term>COLLATION_CATALOG</term><description>Catalog that contains
    /// the collation for the column; always NULL, because COLUMN_COLLATION
    /// exists in the default catalog.</description></item>
    /// <item><term>COLLATION_SCHEMA</term><description>Schema that contains
    /// the collation for the column.</description></item>
    /// <item><term>COLLATION_NAME</term><description>Collation name, if the
    /// column is a character or string type.</description></item>
    /// <item><term>DESCRIPTION</term><description>Description of the column.
    /// </description></item>
    /// </list>
    /// <para>One of the options used with this SchemaClass is a
    /// restriction mask.  This mask defines what portion of the schema should
    /// be returned.</para>
    /// </remarks>
    /// <value><code>COLUMN_NAME, VIEW_CATALOG, VIEW_SCHEMA, VIEW_NAME
    /// </code></value>
    internal class FcViewColumns : FcSchema
    {
        /// <summary>
        /// See base class for Summary
        /// </summary>
        protected override StringBuilder GetCommandText(
            string[] restrictions)
        {
            // The query is built in two buffers so that WHERE is added only when at least one
            // restriction applies.
            StringBuilder command = new StringBuilder();
            StringBuilder criteria = new StringBuilder();
            command.Append("SELECT null AS VIEW_CATALOG, ");
            command.Append("owner AS VIEW_SCHEMA, ");
            command.Append("tbl AS VIEW_NAME, ");
            command.Append("col AS COLUMN_NAME, ");
            // COLUMN_DATA_TYPE is an empty placeholder here, so the result has a string column
            // that ProcessResult fills from FIELD_TYPE.
            command.Append("'' AS COLUMN_DATA_TYPE, ");
            command.Append("null AS COLUMN_SUB_TYPE, ");
            // COLUMN_SIZE and CHARACTER_MAX_LENGTH both come from width; ProcessResult copies one
            // into the other for character types and then drops CHARACTER_MAX_LENGTH.
            command.Append("cast(width AS integer) AS COLUMN_SIZE, ");
            command.Append("null AS NUMERIC_PRECISION, ");
            command.Append("cast(scale AS integer) AS NUMERIC_SCALE, ");
            command.Append("cast(width AS integer) AS CHARACTER_MAX_LENGTH, ");
            command.Append("null AS CHARACTER_OCTET_LENGTH, ");
            command.Append("id AS ORDINAL_POSITION, ");
            command.Append("dflt_value AS COLUMN_DEFAULT, ");
            command.Append("nullflag AS IS_NULLABLE, ");
            command.Append("null AS IS_ARRAY, ");
            command.Append("0 AS IS_READONLY, ");
            // FIELD_TYPE carries the server type name for ProcessResult and is removed from the
            // result afterwards.
            command.Append("coltype AS FIELD_TYPE, ");
            command.Append("null AS CHARACTER_SET_CATALOG, ");
            command.Append("null AS CHARACTER_SET_SCHEMA, ");
            command.Append("charset AS CHARACTER_SET_NAME, ");
            command.Append("null AS COLLATION_CATALOG, ");
            command.Append("null AS COLLATION_SCHEMA, ");
            command.Append("null AS COLLATION_NAME, ");
            command.Append("null AS DESCRIPTION ");
            command.Append("FROM admin.syscolumns ");

            // A null restrictions array returns every column of every view. Restriction 0
            // (catalog) is never used.
            if (restrictions != null)
            {
                // Parameter numbers count only the restrictions actually present, so the values
                // bound to them must follow the same order. For example, owner and col given with
                // tbl null yield "owner = :p0 AND col = :p1".
                int i = 0;

                // The length check lets callers pass shorter arrays; a missing or null entry adds
                // no condition.
                if (restrictions.Length >= 2 && restrictions[1] != null)
                {
                    criteria.AppendFormat(CultureInfo.CurrentUICulture,
                        " owner = :p{0}", i++);
                }

                if (restrictions.Length >= 3 && restrictions[2] != null)
                {
                    if (criteria.Length > 0)
                    {
                        criteria.Append(" AND ");
                    }

                    criteria.AppendFormat(CultureInfo.CurrentUICulture,
                        " tbl = :p{0}", i++);
                }


                if (restrictions.Length >= 4 && restrictions[3] != null)
                {
                    if (criteria.Length > 0)
                    {
                        criteria.Append(" AND ");
                    }

                    criteria.AppendFormat(CultureInfo.CurrentUICulture,
                        " col = :p{0}", i++);
                }
            }

            // With no criteria the query has no WHERE clause at all.
            if (criteria.Length > 0)
            {
                command.AppendFormat(CultureInfo.CurrentUICulture,
                    " WHERE {0} ", criteria.ToString());
            }

            // Rows come back in ordinal order.
            command.Append(" ORDER BY id");

            return command;
        }

        /// <summary>
        /// See base class for Summary
        /// </summary>
        protected override DataTable ProcessResult(DataTable schema)
        {
            // BeginLoadData suspends notifications and constraint checks while every row is
            // rewritten in place.
            schema.BeginLoadData();

            int scale;

            foreach (DataRow row in schema.Rows)
            {
                // Scale is reset for each row, so a NULL NUMERIC_SCALE becomes 0 rather than
                // keeping the previous row's value.
                scale = 0;

                if (row["NUMERIC_SCALE"] != DBNull.Value)
                {
                    scale = Convert.ToInt32(row["NUMERIC_SCALE"],
                        CultureInfo.InvariantCulture);
                }

                if (row["IS_NULLABLE"] != DBNull.Value)
                {
                    if ((string)row["IS_NULLABLE"] == "Y")
                    {
                        row["IS_NULLABLE"] = true;
                    }
                    else
                    {
                        row["IS_NULLABLE"] = false;
                    }
                }

                // A NULL IS_ARRAY counts as false; any nonzero number counts as true.
                if (row["IS_ARRAY"] == DBNull.Value ||
                    Convert.ToInt32(row["IS_ARRAY"],
                    CultureInfo.InvariantCulture) == 0)
                {
                    row["IS_ARRAY"] = false;
                }
                else
                {
                    row["IS_ARRAY"] = true;
                }

                // An unknown or null type name makes GetDbDataType throw ArgumentException, which
                // aborts the whole schema table, not just this row.
                string type = row["FIELD_TYPE"].ToString();

                VeltalinSqlDbType dataType = TypeHelper.GetDbDataType(type, scale);

                // Every type GetDbDataType can return has a name in GetDataTypeName, so the null
                // result that ToLower could not handle is not reached here. "NUMERIC" becomes
                // "numeric".
                row["COLUMN_DATA_TYPE"] =
                    TypeHelper.GetDataTypeName(dataType).ToLower(
                    CultureInfo.InvariantCulture);

                // Only character columns keep a size; CHARACTER_MAX_LENGTH is read here before the
                // column is removed further down.
                if (dataType == VeltalinSqlDbType.Char ||
                    dataType == VeltalinSqlDbType.VarChar)
                {
                    if (!row.IsNull("CHARACTER_MAX_LENGTH"))
                    {
                        row["COLUMN_SIZE"] = row["CHARACTER_MAX_LENGTH"];
                    }
                }
                else
                {
                    // Non-character columns report an octet length of 0 instead of NULL.
                    row["CHARACTER_OCTET_LENGTH"] = 0;
                }

                // Binary columns report int.MaxValue whatever width the server gave.
                if ((dataType == VeltalinSqlDbType.Binary) ||
                   (dataType == VeltalinSqlDbType.VarBinary))
                {
                    row["COLUMN_SIZE"] = int.MaxValue;
                }

                // A NULL precision becomes 0 so the column never holds DBNull for consumers.
                if (row["NUMERIC_PRECISION"] == DBNull.Value)
                {
                    row["NUMERIC_PRECISION"] = 0;
                }

                // For numeric columns the precision is the column width, for example width 10 and
                // scale 2 give NUMERIC_PRECISION 10 and NUMERIC_SCALE 2.
                if (dataType == VeltalinSqlDbType.Numeric)
                {
                    row["NUMERIC_PRECISION"] = row["COLUMN_SIZE"];
                }

                // Writes back the normalized scale, turning a NULL into 0.
                row["NUMERIC_SCALE"] = scale;
            }

            schema.EndLoadData();

            // AcceptChanges makes the rewritten rows look unmodified to anyone inspecting row
            // state.
            schema.AcceptChanges();

            // The helper columns are removed only after the loop, because the loop reads both of
            // them.
            schema.Columns.Remove("FIELD_TYPE");
            schema.Columns.Remove("CHARACTER_MAX_LENGTH");

            return schema;
        }
    }
}
