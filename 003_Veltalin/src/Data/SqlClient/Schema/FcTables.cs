using System;
using System.Data;
using System.Text;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for Tables Schema Collection
	/// </summary>
	class FcTables : FcSchema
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
		/// <description>3 - Table Type</description>
		/// </item>
		/// </list>
		/// <para>Return Columns:</para>
		/// <list type="table">
		/// <item>
		/// <term>TABLE_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>TABLE_SCHEMA</term><description>Name of the schema in which the table is defined</description>
		/// </item>
		/// <item>
		/// <term>TABLE_NAME</term><description>Name of the table</description>
		/// </item>
		/// <item>
		/// <term>TABLE_TYPE</term><description>Type of table: SYSTEM TABLE or TABLE</description>
		/// </item>
		/// <item>
		/// <term>IS_SYSTEM_TABLE</term><description>If the TABLE_TYPE is SYSTEM TABLE this flag is true; otherwise it is false.</description>
		/// </item>
		/// <item>
		/// <term>OWNER_NAME</term><description>Owner of the schema in which the table is defined</description>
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

			cmdText.Append( "SELECT DISTINCT null AS TABLE_CATALOG, t.owner AS TABLE_SCHEMA, t.tbl AS TABLE_NAME, t.tbltype AS TABLE_TYPE, null AS IS_SYSTEM_TABLE, t.owner AS OWNER_NAME, null AS DESCRIPTION FROM admin.systables t join admin.systabauth p on t.tbl = p.tbl and t.owner = p.tblowner " );

			// 
			// Set the where clause
			//
			if ( restrictions != null )
			{
				// Here restriction 0 is used as the owner, unlike the other collections. Only the
				// owner, table-name and type restrictions add placeholders to the count.
				int paramCount = 0;

				// Process the owner name restriction
				if ( restrictions.Length >= 1 && restrictions[ 0 ] != null )
				{
					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					whereClause.AppendFormat( CultureInfo.CurrentUICulture, "owner = :p{0}", paramCount++ );
				}

				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					// Restriction 1 is treated as a user name and inlined with its quotes doubled.
					// It limits the tables to those granted to that user or to public, or to all
					// tables when that user has DBA rights. The entry is then cleared so it is not
					// bound.
					string userName = restrictions[ 1 ].Replace( "'", "''" );
					whereClause.Append("(p.grantee = '"+userName+"' ");
					whereClause.Append("or p.grantee = 'public' ");
					whereClause.Append("or '" + userName + "' ");
					whereClause.Append("in (select db.grantee from admin.sysdbauth db where db.dba_acc = 'y')) ");
					restrictions[1] = null;
				}

				// Process the table name restriction
				if ( restrictions.Length >= 3 && restrictions[ 2 ] != null )
				{
					// Add WHERE clause restriction (optional)			
					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					whereClause.AppendFormat( CultureInfo.CurrentUICulture, "t.tbl = :p{0}", paramCount++ );

				}

				// Process the type restriction
				if ( restrictions.Length >= 4 && restrictions[ 3 ] != null )
				{
					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					// An unrecognised type string falls back to ordinary tables ('T') rather than
					// returning every type.
					switch ( ( string ) restrictions[ 3 ] )
					{
						case "TABLE":
							whereClause.Append( "t.tbltype = 'T'" );
							break;

						case "SYSTEM_TABLE":
							whereClause.Append( "t.tbltype = 'S'" );
							break;

						case "VIEW":
							whereClause.Append( "t.tbltype = 'V'" );
							break;

						default:
							whereClause.Append( "t.tbltype = 'T'" );
							break;
					}
				}
			}

			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentUICulture, " WHERE {0} ", whereClause.ToString() );
			}
			cmdText.Append( " ORDER BY t.tbl" );

			return cmdText;
		}

		/// <summary>
		/// Format the result table to the correct schema
		/// </summary>
		/// <param name="schema">Working schema table to process</param>
		protected override DataTable ProcessResult( DataTable schema )
		{
			// Type codes S, T and V are mapped to names. Any other code keeps its raw value and
			// leaves IS_SYSTEM_TABLE null.
			schema.BeginLoadData();

			foreach ( DataRow row in schema.Rows )
			{
				// table type
				if ( ( string ) row[ "TABLE_TYPE" ] == "S" )
				{
					row[ "IS_SYSTEM_TABLE" ] = true;
					row[ "TABLE_TYPE" ] = "SYSTEM_TABLE";
				}
				else
					if ( ( string ) row[ "TABLE_TYPE" ] == "T" )
				{
					row[ "IS_SYSTEM_TABLE" ] = false;
					row[ "TABLE_TYPE" ] = "TABLE";
				}
					else
				if ((string)row["TABLE_TYPE"] == "V")
				{
					row["IS_SYSTEM_TABLE"] = false;
					row["TABLE_TYPE"] = "VIEW";
				}
			}

			schema.EndLoadData();
			schema.AcceptChanges();

			return schema;
		}
	}
}
