using System;
using System.Data;
using System.Text;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for Procedures Schema Collection
	/// </summary>
	class FcProcedures : FcSchema
	{
		/// <summary>
		/// Generates the SQL query to get the collection data
		/// </summary>
		/// <remarks>
		/// <para>Restrictions:</para>
		/// <list type="table">
		/// <item>
		/// <description>0 - Catalog (Not Supported)</description>
		/// </item>
		/// <item>
		/// <description>1 - Schema</description>
		/// </item>
		/// <item>
		/// <description>2 - Procedure Name</description>
		/// </item>
		/// </list>
		/// <para>Return Columns:</para>
		/// <list type="table">
		/// <item>
		/// <term>PROCEDURE_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>PROCEDURE_SCHEMA</term><description>Schema name of the procedure</description>
		/// </item>
		/// <item>
		/// <term>PROCEDURE_NAME</term><description>Name of the procedure</description>
		/// </item>
		/// <item>
		/// <term>INPUTS</term><description>Number of input parameters</description>
		/// </item>
		/// <item>
		/// <term>OUTPUTS</term><description>Number of output parameters</description>
		/// </item>
		/// <item>
		/// <term>SOURCE</term><description>Source code of the procedure</description>
		/// </item>
		/// <item>
		/// <term>DESCRIPTION</term><description>User comment</description>
		/// </item>
		/// </list>
		/// </remarks>
		/// <param name="restrictions">Restriction values to be used</param>
		/// <returns>The SQL query</returns>
		protected override StringBuilder GetCommandText( string[] restrictions )
		{
			StringBuilder cmdText = new StringBuilder();
			StringBuilder whereClause = new StringBuilder();

			// The join with the grant table can give one row per grant, and DISTINCT collapses
			// those into one row per procedure. INPUTS and OUTPUTS are selected as null and set to
			// 0 later.
			cmdText.Append( "SELECT DISTINCT null AS PROCEDURE_CATALOG, t.owner AS PROCEDURE_SCHEMA, t.proc_name AS PROCEDURE_NAME, null AS INPUTS, null AS OUTPUTS, null AS SOURCE, null AS DESCRIPTION FROM admin.sysprocedures t join admin.systabauth p on t.proc_name = p.tbl and t.owner = p.tblowner " );


			// 
			// Set the where clause
			//
			whereClause.Append( "proc_type = 'stored'" );

			// No :p placeholders are produced here; paramCount is not used.
			if ( restrictions != null )
			{
				// Process the catalog name restriction, not supported

				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
					// The owner restriction is treated as a user name that is inlined as a literal
					// with its quotes doubled, rather than bound as a parameter. It then filters
					// to procedures granted to that user, to public, or to everything when that
					// user has DBA rights.
					string userName = restrictions[ 1 ].Replace( "'", "''" );
					// The fixed filter ends without a space, so the appended text directly follows
					// 'stored' with no separator before AND.
					whereClause.Append("AND (p.grantee = '"+userName+"' ");
					whereClause.Append("or p.grantee = 'public' ");
					whereClause.Append("or '" + userName + "' ");
					whereClause.Append("in (select db.grantee from admin.sysdbauth db where db.dba_acc = 'y')) ");
					// Clearing the caller's restriction entry changes the caller's array, so this
					// value is not bound as a parameter afterwards.
					restrictions[1] = null;
				}

				// Process the procedure name restriction
				if ( restrictions.Length >= 3 && restrictions[ 2 ] != null )
				{
					string procName = restrictions[ 2 ].Replace( "'", "''" );
					whereClause.Append( " AND t.proc_name = '" + procName + "' " );
					restrictions[ 2 ] = null;
				}
			}

			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentUICulture, " WHERE {0} ", whereClause.ToString() );
			}
			cmdText.Append( " ORDER BY t.proc_name" );

			return cmdText;
		}

		/// <summary>
		/// Format the result table to the correct schema
		/// </summary>
		/// <param name="schema">Working schema table to process</param>
		protected override DataTable ProcessResult( DataTable schema )
		{
			schema.BeginLoadData();


			foreach ( DataRow row in schema.Rows )
			{
				if ( row[ "INPUTS" ] == DBNull.Value )
				{
					row[ "INPUTS" ] = 0;
				}
				if ( row[ "OUTPUTS" ] == DBNull.Value )
				{
					row[ "OUTPUTS" ] = 0;
				}
			}

			schema.EndLoadData();
			schema.AcceptChanges();

			return schema;
		}
	}
}
