using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Provides metadata for the database
	/// </summary>
	sealed partial class FcSchemaFactory
	{
		private const string ResName = "Veltalin.Data.SqlClient.Schema.FcMetaData.xml";


		private FcSchemaFactory()
		{
		}

		/// <summary>
		/// Returns schema information for the requested collection
		/// </summary>
		/// <remarks>
		/// <para>Collections Available:</para>
		/// 
		/// <list type="table">
		/// <item>
		/// <description>MetaDataCollections</description>
		/// </item>
		/// <item>
		/// <description>DataSourceInformation</description>
		/// </item>
		/// <item>
		/// <description>DataTypes</description>
		/// </item>
		/// <item>
		/// <description>ReservedWords</description>
		/// </item>
		/// <item>
		/// <description>Restrictions</description>
		/// </item>
		/// 
		/// <item>
		/// <description>Columns</description>
		/// </item>
		/// <item>
		/// <description>ForeignKeyColumns</description>
		/// </item>
		/// <item>
		/// <description>ForeignKeys</description>
		/// </item>
		/// <item>
		/// <description>IndexColumns</description>
		/// </item>
		/// <item>
		/// <description>Indexes</description>
		/// </item>
		/// 
		/// <item>
		/// <description>Procedures</description>
		/// </item>
		/// <item>
		/// <description>ProcedureParameters</description>
		/// </item>
		/// <item>
		/// <description>Synonyms</description>
		/// </item>
		/// <item>
		/// <description>Tables</description>
		/// </item>
		/// 
		/// <item>
		/// <description>ViewColumns</description>
		/// </item>
		/// <item>
		/// <description>Views</description>
		/// </item>
		/// </list>
		/// </remarks>
		/// <param name="collectionName">Name of the collection</param>
		/// <param name="restrictions">Restrictions to be applied</param>
		/// <returns>A System.Data.DataTable that contains schema information.</returns>
		public static DataTable GetSchema( VeltalinSqlConnection connection, string collectionName, string[] restrictions )
		{
			// Retrieve schema information stored in the embedded metadata resource
			string action = string.Format( "CollectionName = '{0}'", collectionName );

			// The metadata XML is read again from the embedded resource on every call. An unknown
			// resource name gives a null stream.
			Stream xmlStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( ResName );
			DataSet metaDataCollection = new DataSet();
			metaDataCollection.ReadXml( xmlStream );
			// The collection name is placed into a DataTable.Select filter without escaping, so a
			// name containing a quote breaks the filter expression.
			DataRow[] requestedCollectionRow = metaDataCollection.Tables[ DbMetaDataCollectionNames.MetaDataCollections ].Select( action );

			// Zero matches and more than one match are both reported as an unsupported collection.
			if ( requestedCollectionRow.Length != 1 )
			{
				throw new NotSupportedException( "Unsupported collection name." );
			}

			// Passing fewer restrictions than the collection allows is accepted; only passing too
			// many is rejected.
			if ( restrictions != null && restrictions.Length > ( Int32 ) requestedCollectionRow[ 0 ][ "NumberOfRestrictions" ] )
			{
				throw new InvalidOperationException( "The number of specified restrictionValues is not valid." );
			}

			// This checks that the Restrictions table in the XML lists exactly as many rows for
			// the collection as NumberOfRestrictions declares.
			if ( metaDataCollection.Tables[ DbMetaDataCollectionNames.Restrictions ].Select( action ).Length !=
				 ( Int32 ) requestedCollectionRow[ 0 ][ "NumberOfRestrictions" ] )
			{
				throw new InvalidOperationException( "Incorrect restriction definition." );
			}

			// Process the population
			switch ( requestedCollectionRow[ 0 ][ "PopulationMechanism" ].ToString() )
			{
				case "PrepareCollection":
					return PrepareCollection( connection, collectionName, restrictions );
				case "DataTable":
					// A copy is returned so that callers cannot change the cached metadata table.
					return metaDataCollection.Tables[ requestedCollectionRow[ 0 ][ "PopulationString" ].ToString() ].Copy();
				case "SQLCommand":
					return SqlCommandSchema( connection, collectionName, restrictions );
				default:
					throw new NotSupportedException( "Unsupported population mechanism" );

			}
		}

		/// <summary>
		/// Simulate a schema collection and returns the result DataTable
		/// </summary>
		/// <param name="connection">Current DbConnection</param>
		/// <param name="collectionName">Name of the collection</param>
		/// <param name="restrictions">Restrictions defined for the collection</param>
		/// <returns>A System.Data.DataTable that contains schema information</returns>
		private static DataTable PrepareCollection( VeltalinSqlConnection connection, string collectionName, string[] restrictions )
		{
			FcSchema schema = null;
			// The collection is matched case-insensitively here, but the XML lookup above is
			// exact. The names must therefore match the resource in case before this point is
			// reached.
			switch ( collectionName.ToLower(CultureInfo.InvariantCulture) )
			{
				case "columns":
					schema = new FcColumns();
					break;

				case "foreignkeycolumns":
					schema = new FcForeignKeyColumns();
					break;

				case "foreignkeys":
					schema = new FcForeignKeys();
					break;

				case "indexcolumns":
					schema = new FcIndexColumns();
					break;

				case "indexes":
					schema = new FcIndexes();
					break;

				case "procedures":
					schema = new FcProcedures();
					break;

				case "procedureparameters":
					schema = new FcProcedureParameters();
					break;

				case "tables":
					schema = new FcTables();
					break;

				case "synonyms":
					schema = new FcSynonyms();
					break;

				case "viewcolumns":
					schema = new FcViewColumns();
					break;

				case "views":
					schema = new FcViews();
					break;
				default:
					throw new NotSupportedException( "The specified metadata collection is not supported." );
			}

			return schema.GetSchema( connection, collectionName, restrictions );
		}
	}
}
