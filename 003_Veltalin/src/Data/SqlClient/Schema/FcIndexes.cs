using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for Indexes Schema Collection
	/// </summary>
	class FcIndexes : FcSchema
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
		/// </list>
		/// <para>Return Columns:</para>
		/// <list type="table">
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
		/// <term>INDEX_NAME</term><description>Name of the index</description>
		/// </item>
		/// <item>
		/// <term>IS_UNIQUE</term><description>Index is unique</description>
		/// </item>
		/// <item>
		/// <term>IS_PRIMARY</term><description>Index is the primary (clustered) index for the table</description>
		/// </item>
		/// </list>
		/// </remarks>
		/// <param name="restrictions">Restriction values to be used</param>
		/// <returns>The SQL query</returns>
		protected override StringBuilder GetCommandText( string[] restrictions )
		{
			// The first restriction present opens the clause and later ones add " AND ";
			// placeholders count only the non-null owner, table and index values.
			StringBuilder cmdText = new StringBuilder();
			StringBuilder whereClause = new StringBuilder();


			// The LEFT join keeps indexes that have no constraint, and for those cstrntype is
			// null, so both case expressions yield 0. DISTINCT merges repeated rows when an index
			// has several columns. IS_UNIQUE and IS_INACTIVE are selected as null here and filled
			// in by ProcessResult.
			cmdText.Append( "SELECT DISTINCT null AS TABLE_CATALOG, idx.idxowner AS TABLE_SCHEMA, idx.tbl AS TABLE_NAME, idx.idxname AS INDEX_NAME, null AS IS_INACTIVE, null AS IS_UNIQUE, case when cstr.cnstrtype='P' THEN 1 ELSE 0 END as PRIMARY_KEY, case when cstr.cnstrtype='U' THEN 1 ELSE 0 END as UNIQUE_KEY, null AS IS_SYSTEM_INDEX, 0 AS INDEX_TYPE, null AS DESCRIPTION FROM admin.sysindexes idx LEFT OUTER JOIN admin.sys_tbl_constrs cstr ON (idx.tbl= cstr.tblname AND idx.idxname=cstr.idxname) " );


			// 
			// Set the where clause
			//
			if ( restrictions != null )
			{
				int paramCount = 0;
				// Process the catalog name restriction, not supported

				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
					// The owner filter uses the unqualified column name. It resolves to sysindexes
					// only if the joined constraint table has no column with the same name.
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
					whereClause.AppendFormat( CultureInfo.CurrentCulture, "idx.idxname = :p{0}", paramCount++ );


				}
			}

			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentCulture, " WHERE {0} ", whereClause.ToString() );
			}
			cmdText.Append( " ORDER BY tbl, idx.idxname" );

			return cmdText;
		}

		/// <summary>
		/// Format the result table to the correct schema
		/// </summary>
		/// <param name="schema">Working schema table to process</param>
		protected override DataTable ProcessResult( DataTable schema )
		{
			// IS_PRIMARY is added here because the query does not return it. It is derived from
			// PRIMARY_KEY, which is dropped at the end of this method.
			schema.BeginLoadData();
			schema.Columns.Add( "IS_PRIMARY", typeof( System.Boolean ) );

			foreach ( DataRow row in schema.Rows )
			{
				// IS_UNIQUE
				if ( row[ "UNIQUE_KEY" ] == DBNull.Value || Convert.ToInt32( row[ "UNIQUE_KEY" ], CultureInfo.InvariantCulture ) == 0 )
				{
					row[ "IS_UNIQUE" ] = false;
				}
				else
				{
					row[ "IS_UNIQUE" ] = true;
				}

				// IS_PRIMARY
				if ( row[ "PRIMARY_KEY" ] == DBNull.Value || Convert.ToInt32( row[ "PRIMARY_KEY" ], CultureInfo.InvariantCulture ) != 0)
				{
					row[ "IS_PRIMARY" ] = true;
					row[ "IS_UNIQUE" ] = true;
				}
				else
				{
					row[ "IS_PRIMARY" ] = false;
				}

				// IS_INACTIVE
				if ( row[ "IS_INACTIVE" ] == DBNull.Value || Convert.ToInt32( row[ "IS_INACTIVE" ], CultureInfo.InvariantCulture ) == 0 )
				{
					row[ "IS_INACTIVE" ] = false;
				}
				else
				{
					row[ "IS_INACTIVE" ] = true;
				}

				// IS_SYSTEM_INDEX
				if ( row[ "IS_SYSTEM_INDEX" ] == DBNull.Value || Convert.ToInt32( row[ "IS_SYSTEM_INDEX" ], CultureInfo.InvariantCulture ) == 0 )
				{
					row[ "IS_SYSTEM_INDEX" ] = false;
				}
				else
				{
					row[ "IS_SYSTEM_INDEX" ] = true;
				}

			}

			schema.EndLoadData();
			// AcceptChanges comes before the column removal, so the table is handed back with no
			// pending row changes.
			schema.AcceptChanges();

			schema.Columns.Remove( "PRIMARY_KEY" );

			return schema;
		}
	}
}
