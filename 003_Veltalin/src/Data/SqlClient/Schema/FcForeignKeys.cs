using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for ForeignKeys Schema Collection
	/// </summary>
	class FcForeignKeys : FcSchema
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
		/// </list>
		/// <para>Return Columns:</para>
		/// <list type="table">
		/// <item>
		/// <term>CONSTRAINT_CATALOG</term><description>Catalog name for the foreign key constraint (not supported)</description>
		/// </item>
		/// <item>
		/// <term>CONSTRAINT_SCHEMA</term><description>Schema name for the foreign key constraint</description>
		/// </item>
		/// <item>
		/// <term>CONSTRAINT_NAME</term><description>Name of the foreign key constraint</description>
		/// </item>
		/// <item>
		/// <term>TABLE_CATALOG</term><description>Catalog name for the table on which the foreign key constraint is defined(not supported)</description>
		/// </item>
		/// <item>
		/// <term>TABLE_SCHEMA</term><description>Schema name for the table on which the foreign key constraint is defined</description>
		/// </item>
		/// <item>
		/// <term>TABLE_NAME</term><description>Name of the table on which the foreign key constraint is defined</description>
		/// </item>
		/// <item>
		/// <term>REFERENCED_TABLE_CATALOG</term><description>Catalog name for the table to which the foreign key constraint refers(not supported)</description>
		/// </item>
		/// <item>
		/// <term>REFERENCED_TABLE_SCHEMA</term><description>Schema name for the table to which the foreign key constraint refers</description>
		/// </item>
		/// <item>
		/// <term>REFERENCED_TABLE_NAME</term><description>Name of the table to which the foreign key constraint refers</description>
		/// </item>
		/// <item>
		/// <term>IS_DEFERRABLE</term><description>The foreign key constraint is deferrable (Not Used)</description>
		/// </item>
		/// <item>
		/// <term>INITIALLY_DEFERRED</term><description>If IS_DEFERRED is FALSE initially (Not Used)</description>
		/// </item>
		/// <item>
		/// <term>MATCH_OPTION</term><description>Match rule for the foreign key constraint. (Not Used)</description>
		/// </item>
		/// <item>
		/// <term>UPDATE_RULE</term><description>Update rule for the foreign key constraint (Not Used)</description>
		/// </item>
		/// <item>
		/// <term>DELETE_RULE</term><description>Delete rule for the foreign key constraint</description>
		/// </item>
		/// <item>
		/// <term>INDEX_NAME</term><description>Name of index backing the foreign key constraint</description>
		/// </item>
		/// </list>
		/// </remarks>
		/// <param name="restrictions">Restriction values to be used</param>
		/// <returns>The SQL query</returns>
		protected override StringBuilder GetCommandText( string[] restrictions )
		{
			// Restriction 0 is ignored, and owner, table and constraint take :p0, :p1, :p2 in that
			// order, with null restrictions skipping a number.
			StringBuilder cmdText = new StringBuilder();
			StringBuilder whereClause = new StringBuilder();

			// The two catalog tables are joined through the WHERE clause rather than an ON clause,
			// so the join conditions below must stay in the where clause whatever restrictions are
			// given.
			cmdText.Append( "SELECT null AS CONSTRAINT_CATALOG, co.owner AS CONSTRAINT_SCHEMA, co.cnstrname AS CONSTRAINT_NAME, null AS TABLE_CATALOG, co.owner AS TABLE_SCHEMA, co.tblname AS TABLE_NAME, null as REFERENCED_TABLE_CATALOG, ref.refowner as REFERENCED_TABLE_SCHEMA, ref.reftblname as REFERENCED_TABLE_NAME, null AS IS_DEFERRABLE, null AS INITIALLY_DEFERRED, null AS MATCH_OPTION, null AS UPDATE_RULE, ref.deleterule AS DELETE_RULE, co.idxname as INDEX_NAME FROM "+
				"admin.sys_tbl_constrs co, admin.sys_ref_constrs ref " );


			// 
			// Set the where clause
			//
			whereClause.Append("co.tblname = ref.tblname and co.cnstrtype = 'F' and ref.cnstrname = co.cnstrname" );
			// The join and the 'F' type filter come first, so each restriction is appended with a
			// leading " and ".
			if ( restrictions != null )
			{
				int paramCount = 0;
				// Process the catalog name restriction, not supported

				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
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
					// For example, owner null, table "T", constraint "C" gives tblname = :p0 and
					// cnstrname = :p1.
					whereClause.AppendFormat( CultureInfo.CurrentCulture, " and co.cnstrname = :p{0}", paramCount++ );
				}
			}



			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentCulture, " WHERE {0} ", whereClause.ToString() );
			}


			cmdText.Append( " ORDER BY co.tblname, co.cnstrname" );

			return cmdText;
		}
	}
}
