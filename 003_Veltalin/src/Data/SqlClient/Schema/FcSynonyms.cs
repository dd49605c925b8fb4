using System;
using System.Text;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for Synonyms Schema Collection
	/// </summary>
	class FcSynonyms : FcSchema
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
		/// <description>1 - Owner Name</description>
		/// </item>
		/// <item>
		/// <description>2 - Synonym Name</description>
		/// </item>
		/// </list>
		/// <para>Return Columns:</para>
		/// <list type="table">
		/// <item>
		/// <term>SYNONYM_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>SYNONYM_SCHEMA</term><description>Owner name of the synonym</description>
		/// </item>
		/// <item>
		/// <term>SYNONYM_NAME</term><description>Name of the synonym</description>
		/// </item>
		/// <item>
		/// <term>DEFINITION</term><description>Single field added for each part (table) of the synonym</description>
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

			// The row is read only from the synonym catalog, and DEFINITION is selected as null
			// under the name _DEFINITION.
			cmdText.Append( "SELECT DISTINCT null AS SYNONYM_CATALOG, t.sowner AS SYNONYM_SCHEMA, t.sname AS SYNONYM_NAME, null AS _DEFINITION, null AS DESCRIPTION FROM admin.syssynonyms t" );


			// 
			// Set the where clause
			//
			whereClause.Append("t.ispublic = 1");
		
			if ( restrictions != null )
			{
				
				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
					// The owner is inlined as a quoted literal with its quotes doubled. Because it
					// is joined with OR, it widens the result to that owner's synonyms, or to all
					// synonyms when that user has DBA rights.
					string userName = restrictions[ 1 ].Replace( "'", "''" );
					whereClause.Append(" or t.sowner = '"+userName+"' ");
					whereClause.Append("or '"+ userName +"' ");
					whereClause.Append("in (select db.grantee from admin.sysdbauth db where db.dba_acc = 'y') ");
					// The caller's entry is set to null so that it is not bound as a parameter
					// afterwards.
					restrictions[1] = null;
				}

				// Process the synonym name restriction
				if ( restrictions.Length >= 3 && restrictions[ 2 ] != null )
				{
					string synonymName = restrictions[ 2 ].Replace( "'", "''" );
					whereClause.Insert( 0, "(" ).Append( ") and t.sname = '" + synonymName + "' " );
					restrictions[2] = null;
				}

			}

			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentUICulture, " WHERE {0} ", whereClause.ToString() );
			}

			cmdText.Append( " ORDER BY t.sname" );

			return cmdText;
		}
	}
}
