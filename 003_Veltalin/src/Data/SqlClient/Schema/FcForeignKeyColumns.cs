using System.Data;
using System.Text;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for ForeignKeyColumns Schema Collection
	/// </summary>
	class FcForeignKeyColumns : FcSchema
	{
		/// <summary>
		/// Generates the SQL query to get the collection data
		/// </summary>
		/// <remarks>
		/// <para>Restrictions:</para>
		/// <list type="table">
		/// <item>
		/// <description>0 - Catalog (Not Used)</description>
		/// </item>
		/// <item>
		/// <description>1 - Owner Name</description>
		/// </item>
		/// <item>
		/// <description>2 - Table Name</description>
		/// </item>
		/// <item>
		/// <description>3 - Constraint Name</description>
		/// </item>
		/// <item>
		/// <description>4 - Column Name</description>
		/// </item>
		/// </list>
		/// <para>Return Columns:</para>
		/// <list type="table">
		/// <item>
		/// <term>CONSTRAINT_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>CONSTRAINT_SCHEMA</term><description>The schema for the foreign key constraint</description>
		/// </item>
		/// <item>
		/// <term>CONSTRAINT_NAME</term><description>The name of the foreign key constraint</description>
		/// </item>
		/// <item>
		/// <term>TABLE_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>TABLE_SCHEMA</term><description>The schema for the table on which the foreign key constraint is defined</description>
		/// </item>
		/// <item>
		/// <term>TABLE_NAME</term><description>The name of the table on which the foreign key constraint is defined</description>
		/// </item>
		/// <item>
		/// <term>COLUMN_NAME</term><description>The name of the column on which the foreign key constraint is defined</description>
		/// </item>
		/// <item>
		/// <term>REFERENCED_TABLE_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>REFERENCED_TABLE_SCHEMA</term><description>The schema for the table to which the foreign key constraint refers</description>
		/// </item>
		/// <item>
		/// <term>REFERENCED_TABLE_NAME</term><description>The name of the table to which the foreign key constraint refers</description>
		/// </item>
		/// <item>
		/// <term>REFERENCED_COLUMN_NAME</term><description>The name of the column to which the foreign key constraint refers</description>
		/// </item>
		/// <item>
		/// <term>ORDINAL_POSITION</term><description>The position of the column within the foreign key</description>
		/// </item>
		/// </list>
		/// </remarks>
		/// <param name="restrictions">Restriction values to be used</param>
		/// <returns>The SQL query</returns>
		protected override StringBuilder GetCommandText( string[] restrictions )
		{
			// Restriction 0 (catalog) is never read, so owner, table, constraint and column take
			// placeholders :p0 upward in that fixed order, skipping any null restriction; the
			// bound values must follow the same order.
			StringBuilder cmdText = new StringBuilder();
			StringBuilder whereClause = new StringBuilder();


			// Joins the constraint's key columns to the referenced key's columns by matching
			// colposition, so each row pairs one referencing column with its referenced column.
			// For a two-column key this gives two rows, positions 1 and 2.
			cmdText.Append( "SELECT null AS CONSTRAINT_CATALOG, co.owner AS CONSTRAINT_SCHEMA, co.cnstrname AS CONSTRAINT_NAME, null AS TABLE_CATALOG, co.owner AS TABLE_SCHEMA, co.tblname AS TABLE_NAME, keycol.colname AS COLUMN_NAME, null as REFERENCED_TABLE_CATALOG, ref.refowner as REFERENCED_TABLE_SCHEMA, ref.reftblname as REFERENCED_TABLE_NAME, keycol2.colname AS REFERENCED_COLUMN_NAME, keycol.colposition as ORDINAL_POSITION FROM admin.sys_tbl_constrs co INNER JOIN admin.sys_keycol_usage keycol ON (keycol.owner = co.owner and keycol.tblname = co.tblname and keycol.cnstrname = co.cnstrname) INNER JOIN admin.sys_ref_constrs ref ON (ref.tblname = co.tblname and ref.cnstrname = co.cnstrname) INNER JOIN admin.sys_keycol_usage keycol2 ON (keycol2.owner = ref.refowner and keycol2.tblname = ref.reftblname " +
				"\tand keycol2.cnstrname = ref.refcnstrname and keycol2.colposition = keycol.colposition)" );


			// 
			// Set the where clause
			//
			whereClause.Append( "co.cnstrtype = 'F' " );
			// The fixed 'F' filter is always present, so every later condition starts with " and "
			// and the WHERE clause is never empty.
			if ( restrictions != null )
			{
				int paramCount = 0;
				// Process the catalog name restriction, not supported

				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
					// The placeholder number comes from paramCount, not the restriction index.
					// With only table and column set, table binds to :p0 and column to :p1.
					whereClause.AppendFormat( CultureInfo.CurrentCulture, " and co.owner = :p{0}", paramCount++ );
				}

				// Process the table name restriction
				if ( restrictions.Length >= 3 && restrictions[ 2 ] != null )
				{
					whereClause.AppendFormat( CultureInfo.CurrentCulture, " and co.tblname = :p{0}", paramCount++ );
				}

				// Process the constraint name restriction
				if ( restrictions.Length >= 4 && restrictions[ 3 ] != null )
				{
					whereClause.AppendFormat( CultureInfo.CurrentCulture, " and co.cnstrname = :p{0}", paramCount++ );
				}

				// Process the column name restriction
				if ( restrictions.Length >= 5 && restrictions[ 4 ] != null )
				{
					whereClause.AppendFormat( CultureInfo.CurrentCulture, " and keycol.colname = :p{0}", paramCount++ );
				}
			}

			// This is always true because the constraint-type filter was appended first; the check
			// only matters if that line is removed.
			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentCulture, " WHERE {0} ", whereClause.ToString() );
			}


			// Ordering by constraint and then position keeps each key's columns together and in
			// key order.
			cmdText.Append( " ORDER BY co.cnstrname, keycol.colposition" );

			return cmdText;
		}
	}
}
