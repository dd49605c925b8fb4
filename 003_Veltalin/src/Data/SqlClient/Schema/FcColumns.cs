/*
 * Builds the column-metadata query against admin.syscolumns and then reshapes its rows into the
 * driver's column schema table. GetCommandText emits a fixed SELECT, adds a WHERE clause with
 * numbered :p placeholders for each schema, table and column restriction that is present, and
 * orders rows by id. ProcessResult then fills in values the query leaves blank or only roughly
 * sets, such as the data type name, sizes, precision and the array flag. Last, it drops the two
 * helper columns that the row loop needs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
    internal class FcColumns : FcSchema
    {
        protected override StringBuilder GetCommandText(System.String[] restrictions)
        {
            StringBuilder sql = new StringBuilder();
            StringBuilder where = new StringBuilder();

            // The query fills many columns with null or empty strings so the table has the full
            // schema layout. ProcessResult later writes some of them, such as COLUMN_DATA_TYPE,
            // IS_ARRAY and NUMERIC_PRECISION. FIELD_TYPE and CHARACTER_MAX_LENGTH exist only so
            // that loop can read them.
            sql.Append("SELECT null AS TABLE_CATALOG, " +
                       "owner AS TABLE_SCHEMA, " +
                       "tbl AS TABLE_NAME, " +
                       "col AS COLUMN_NAME, " +
                       "'' AS COLUMN_DATA_TYPE, " +
                       "null AS COLUMN_SUB_TYPE, " +
                       "cast(width AS integer) AS COLUMN_SIZE, " +
                       "null AS NUMERIC_PRECISION, " +
                       "cast(scale AS integer) AS NUMERIC_SCALE, " +
                       "cast(width AS integer) AS CHARACTER_MAX_LENGTH, " +
                       "null AS CHARACTER_OCTET_LENGTH, " +
                       "id AS ORDINAL_POSITION, " +
                       "null AS DOMAIN_CATALOG, " +
                       "null AS DOMAIN_SCHEMA, " +
                       "null AS DOMAIN_NAME, " + 
                       "null as SYSTEM_DATA_TYPE, " + 
                       "dflt_value AS COLUMN_DEFAULT, " +
                       "null AS COMPUTED_SOURCE, " + 
                       "null AS IS_ARRAY, " +
                       "case when nullflag = 'Y' THEN 0 ELSE 1 END AS " +
                       "IS_NULLABLE, 0 AS IS_READONLY, " +
                       "coltype AS FIELD_TYPE, " +
                       "null AS CHARACTER_SET_CATALOG, " +
                       "null AS CHARACTER_SET_SCHEMA, " +
                       "charset AS CHARACTER_SET_NAME, " +
                       "null AS COLLATION_CATALOG, " +
                       "null AS COLLATION_SCHEMA, " +
                       "null AS COLLATION_NAME, " +
                       "null AS DESCRIPTION " +
                       "FROM admin.syscolumns ");

            // restrictions[0], the catalog, is never used. Each present restriction takes the next
            // placeholder number in order. For example, {null, "x", null, "y"} yields "owner = :p0
            // AND col= :p1".
            if (restrictions != null)
            {
                int n = 0;

                if (restrictions.Length >= 2 && restrictions[1] != null)
                    where.AppendFormat(CultureInfo.CurrentUICulture, "owner = :p{0}", n++);

                if (restrictions.Length >= 3 && restrictions[2] != null)
                {
                    // " AND " is added only when an earlier condition was written, so the clause
                    // never starts with it.
                    if (where.Length > 0)
                        where.Append(" AND ");

                    where.AppendFormat(CultureInfo.CurrentUICulture, "tbl = :p{0}", n++);
                }

                if (restrictions.Length >= 4 && restrictions[3] != null)
                {
                    if (where.Length > 0)
                        where.Append(" AND ");

                    where.AppendFormat(CultureInfo.CurrentUICulture, "col= :p{0}", n++);
                }
            }

            // With no non-null restrictions the WHERE clause is left out entirely.
            if (where.Length > 0)
                sql.AppendFormat(CultureInfo.CurrentUICulture, " WHERE {0} ", where.ToString());

            // Ordering by id keeps rows in ORDINAL_POSITION order.
            sql.Append(" ORDER BY id");

            return sql;
        }

        protected override DataTable ProcessResult(System.Data.DataTable schema)
        {
            // BeginLoadData and EndLoadData bracket the row edits.
            schema.BeginLoadData();

            foreach (DataRow row in schema.Rows)
            {
                Int32 scale = 0;

                // A null scale is treated as 0, both for the type lookup and for the value written
                // back later.
                if (row["NUMERIC_SCALE"] != DBNull.Value)
                    scale = Convert.ToInt32(row["NUMERIC_SCALE"], CultureInfo.InvariantCulture);

                // The query always selects null here, so every row ends up with false.
                if (row["IS_ARRAY"] == DBNull.Value)
                    row["IS_ARRAY"] = false;
                else
                    row["IS_ARRAY"] = true;

                String typeName = row["FIELD_TYPE"].ToString();
                // The driver type comes from the raw type name together with the scale, so one
                // type name can map to different types depending on scale.
                VeltalinSqlDbType colType = TypeHelper.GetDbDataType(typeName, scale);
                row["COLUMN_DATA_TYPE"] = TypeHelper.GetDataTypeName(colType).ToLower(CultureInfo.InvariantCulture);
                if (colType == VeltalinSqlDbType.Binary || colType == VeltalinSqlDbType.VarBinary)
                {
                    row["COLUMN_SIZE"] = Int32.MaxValue;
                }

                // Character columns take their size from CHARACTER_MAX_LENGTH. Every other type
                // gets 0 for CHARACTER_OCTET_LENGTH instead.
                if (colType == VeltalinSqlDbType.Char || colType == VeltalinSqlDbType.VarChar)
                    row["COLUMN_SIZE"] = row["CHARACTER_MAX_LENGTH"];
                else
                    row["CHARACTER_OCTET_LENGTH"] = 0;

                if (row["NUMERIC_PRECISION"] == DBNull.Value)
                    row["NUMERIC_PRECISION"] = 0;

                // Numeric columns report their COLUMN_SIZE, the width, as their precision. Every
                // other type keeps 0.
                if (colType == VeltalinSqlDbType.Numeric)
                    row["NUMERIC_PRECISION"] = row["COLUMN_SIZE"];

                row["NUMERIC_SCALE"] = scale;

                String domain_name = row["DOMAIN_NAME"].ToString();
                if (domain_name != null && domain_name.StartsWith("RDB$"))
                    row["DOMAIN_NAME"] = null;
            }

            schema.EndLoadData();
            // The changes are accepted before the helper columns are removed, so the table is
            // returned with no pending row edits.
            schema.AcceptChanges();

            // remove unwanted columns
            schema.Columns.Remove("FIELD_TYPE");
            schema.Columns.Remove("CHARACTER_MAX_LENGTH");

            return schema;
        }

    }

}
