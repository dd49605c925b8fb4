using System;
using System.Text;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for IndexColumns Schema Collection
	/// </summary>
	class FcIndexColumns : FcSchema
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
		/// <description>3 - Index Name</description>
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
		/// <term>CONSTRAINT_SCHEMA</term><description>Schema name for the index</description>
		/// </item>
		/// <item>
		/// <term>CONSTRAINT_NAME</term><description>Name of the index</description>
		/// </item>
		/// <item>
		/// <term>TABLE_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>TABLE_SCHEMA</term><description>Schema name for the table on which the index is defined</description>
		/// </item>
		/// <item>
		/// <term>TABLE_NAME</term><description>Name of the table on which the index is defined</description>
		/// </item>
		/// <item>
		/// <term>COLUMN_NAME</term><description>Name of the column on which the index is defined</description>
		/// </item>
		/// <item>
		/// <term>ORDINAL_POSITION</term><description>Position of the column within the index</description>
		/// </item>
		/// <item>
		/// <term>INDEX_NAME</term><description>Name of the index</description>
		/// </item>
		/// </list>
		/// </remarks>
		/// <param name="restrictions">Restriction values to be used</param>
		/// <returns>The SQL query</returns>
		protected override StringBuilder GetCommandText( string[] restrictions )
		{
			// This query has no fixed filter, so the first restriction present must not be
			// preceded by " AND ". Each later one checks the builder's length to decide.
			StringBuilder cmdText = new StringBuilder();
			StringBuilder whereClause = new StringBuilder();

			cmdText.Append( "SELECT null AS CONSTRAINT_CATALOG, idxowner AS CONSTRAINT_SCHEMA, idxname AS CONSTRAINT_NAME, null AS TABLE_CATALOG, tblowner AS TABLE_SCHEMA, tbl AS TABLE_NAME, colname AS COLUMN_NAME, idxseq AS ORDINAL_POSITION, idxname AS INDEX_NAME FROM admin.sysindexes" );


			// 
			// Set the where clause
			//
			if ( restrictions != null )
			{
				// Placeholders are numbered in the order owner, table, index, column, counting
				// only the non-null restrictions.
				int paramCount = 0;
				// Process the catalog name restriction, not supported

				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
					// Owner is always the first condition when present, so it needs no separator
					// check.
					whereClause.AppendFormat( CultureInfo.CurrentCulture, "idxowner = :p{0}", paramCount++ );
				}

				// Process the table name restriction
				if ( restrictions.Length >= 3 && restrictions[ 2 ] != null )
				{
					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					whereClause.AppendFormat( CultureInfo.CurrentCulture, "tbl = :p{0}", paramCount++ );


				}

				// Process the Index Name Restriction
				if ( restrictions.Length >= 4 && restrictions[ 3 ] != null )
				{

					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					whereClause.AppendFormat( CultureInfo.CurrentCulture, "idxname = :p{0}", paramCount++ );


				}

				// Process the Column Name Restriction
				if ( restrictions.Length >= 5 && restrictions[ 4 ] != null )
				{
					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					whereClause.AppendFormat( CultureInfo.CurrentCulture, "colname = :p{0}", paramCount++ );
				}
			}

			// With no restrictions, or all of them null, the query has no WHERE clause and returns
			// every index column.
			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentCulture, " WHERE {0} ", whereClause.ToString() );
			}
			// Ordering by idxseq inside each index keeps the columns in their key order.
			cmdText.Append( " ORDER BY tbl, idxname, idxseq" );

			return cmdText;
		}
	}
}
