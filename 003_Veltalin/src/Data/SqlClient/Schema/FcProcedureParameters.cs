using System;
using System.Data;
using System.Text;
using System.Globalization;

namespace Veltalin.Data.SqlClient.Schema
{
	/// <summary>
	/// Implementation for ProcedureParameters Schema Collection
	/// </summary>
	class FcProcedureParameters : FcSchema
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
		/// <item>
		/// <description>3 - Parameter Name</description>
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
		/// <term>PARAMETER_NAME</term><description>Name of the parameter</description>
		/// </item>
		/// <item>
		/// <term>PARAMETER_DATA_TYPE</term><description>Data type of the parameter</description>
		/// </item>
		/// <item>
		/// <term>ORDINAL_POSITION</term><description>Position where the parameter appears in the procedure definition</description>
		/// </item>
		/// <item>
		/// <term>PARAMETER_DIRECTION</term><description>Parameter direction: in,out,inout,return,result</description>
		/// </item>
		/// <item>
		/// <term>PARAMETER_SIZE</term><description>Parameter size</description>
		/// </item>
		/// <item>
		/// <term>NUMERIC_PRECISION</term><description>Parameter numeric precision</description>
		/// </item>
		/// <item>
		/// <term>NUMERIC_SCALE</term><description>Parameter numeric scale</description>
		/// </item>
		/// <item>
		/// <term>CHARACTER_MAX_LENGTH</term><description>Parameter character maximum length</description>
		/// </item>
		/// <item>
		/// <term>CHARACTER_OCTET_LENGTH</term><description>Parameter character octet length</description>
		/// </item>
		/// <item>
		/// <term>CHARACTER_SET_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>CHARACTER_SET_SCHEMA</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>CHARACTER_SET_NAME</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>COLLATION_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>COLLATION_SCHEMA</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>COLLATION_NAME</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>COLLATION_CATALOG</term><description>NULL</description>
		/// </item>
		/// <item>
		/// <term>COLLATION_SCHEMA</term><description>NULL</description>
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
			// Restriction 0 is ignored. Schema, procedure and parameter names bind to :p0 upward,
			// counting only the non-null values.
			StringBuilder cmdText = new StringBuilder();
			StringBuilder whereClause = new StringBuilder();


			// PARAMETER_DATA_TYPE starts empty and PARAMETER_DIRECTION starts at 0; ProcessResult
			// fills both. TMP_PARAMETER_DIRECTION, FIELD_TYPE and CHARACTER_MAX_LENGTH are helper
			// columns that are removed after processing. The width column feeds size, precision
			// and maximum length alike.
			cmdText.Append( "SELECT null AS PROCEDURE_CATALOG, proc.owner AS PROCEDURE_SCHEMA, proc.proc_name AS PROCEDURE_NAME, col.col AS PARAMETER_NAME, '' AS PARAMETER_DATA_TYPE, null AS PARAMETER_SUB_TYPE, col.id AS ORDINAL_POSITION, 0 AS PARAMETER_DIRECTION, col.argtype AS TMP_PARAMETER_DIRECTION, col.width AS PARAMETER_SIZE, col.width AS NUMERIC_PRECISION, col.scale AS NUMERIC_SCALE, col.width AS CHARACTER_MAX_LENGTH, null AS CHARACTER_OCTET_LENGTH, null AS CHARACTER_SET_CATALOG, null AS CHARACTER_SET_SCHEMA, null AS CHARACTER_SET_NAME, null AS COLLATION_CATALOG, null AS COLLATION_SCHEMA, null AS COLLATION_NAME, null AS COLLATION_CATALOG, null AS COLLATION_SCHEMA, null AS DESCRIPTION, col.datatype AS FIELD_TYPE FROM admin.sysprocedures proc, admin.sysproccolumns col " );


			// 
			// Set the where clause
			//
			whereClause.Append( "col.proc_id = proc.proc_id" );
			if ( restrictions != null )
			{
				int paramCount = 0;
				// Process the catalog name restriction, not supported

				// Process the owner name restriction
				if ( restrictions.Length >= 2 && restrictions[ 1 ] != null )
				{
					whereClause.AppendFormat( CultureInfo.CurrentCulture, " AND proc.owner = :p{0}", paramCount++ );
				}

				// Process the Procedure Name Restriction
				if ( restrictions.Length >= 3 && restrictions[ 2 ] != null )
				{
					whereClause.AppendFormat( CultureInfo.CurrentCulture, " AND proc.proc_name = :p{0}", paramCount++ );
				}

				// Process the Parameter Name Restriction
				if ( restrictions.Length >= 4 && restrictions[ 3 ] != null )
				{
					// The join condition is always present, so the clause is never empty and this
					// check always adds " AND ".
					if ( whereClause.Length > 0 )
					{
						whereClause.Append( " AND " );
					}
					whereClause.AppendFormat( CultureInfo.CurrentCulture, "col.col = :p{0}", paramCount++ );
				}
			}

			if ( whereClause.Length > 0 )
			{
				cmdText.AppendFormat( CultureInfo.CurrentCulture, " WHERE {0} ", whereClause.ToString() );
			}
			cmdText.Append( " ORDER BY proc.proc_name, col.id" );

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
				// A null scale is treated as 0. The value is used for type lookup and is then
				// written back so the column is never null.
				int scale = 0;
				if ( row[ "NUMERIC_SCALE" ] != DBNull.Value )
				{
					scale = Convert.ToInt32( row[ "NUMERIC_SCALE" ], CultureInfo.InvariantCulture );
				}

				// get data type
				string fieldType = row[ "FIELD_TYPE" ].ToString();
				// The type is resolved from the catalog type string together with the scale, so
				// the same type string can map to different types depending on scale.
				VeltalinSqlDbType dbDataType = TypeHelper.GetDbDataType( fieldType, scale );

				row[ "PARAMETER_DATA_TYPE" ] = TypeHelper.GetDataTypeName( dbDataType ).ToLower(CultureInfo.InvariantCulture);

				// if data type is character, size should be CHARACTER_MAX_LENGTH
				// if data type is numeric, calculate precison from size
				if ( dbDataType == VeltalinSqlDbType.Char ||
					dbDataType == VeltalinSqlDbType.VarChar )
				{
					// For Char and VarChar the size is copied from the character length, which
					// comes from the same width column. Every other type gets an octet length of
					// 0.
					row[ "PARAMETER_SIZE" ] = row[ "CHARACTER_MAX_LENGTH" ];
				}
				else
				{
					row[ "CHARACTER_OCTET_LENGTH" ] = 0;
				}
				// Binary and VarBinary report Int32.MaxValue as their size, whatever width the
				// catalog gives.
				if ( dbDataType == VeltalinSqlDbType.Binary ||
					dbDataType == VeltalinSqlDbType.VarBinary )
				{
					row[ "PARAMETER_SIZE" ] = Int32.MaxValue;
				}
				if ( row[ "NUMERIC_PRECISION" ] == DBNull.Value )
				{
					row[ "NUMERIC_PRECISION" ] = 0;
				}
				// Numeric takes its precision from the size. This runs after the binary override,
				// but Numeric is never binary, so the size here is still the width.
				if ( dbDataType == VeltalinSqlDbType.Numeric )
				{
					row[ "NUMERIC_PRECISION" ] = row[ "PARAMETER_SIZE" ];
				}
				row[ "NUMERIC_SCALE" ] = scale;

				// calculate direction
				string direction = row[ "TMP_PARAMETER_DIRECTION" ].ToString();
				// Any argtype other than these four keeps the 0 set in the query.
				switch ( direction )
				{
					case "in":
						row[ "PARAMETER_DIRECTION" ] = System.Data.ParameterDirection.Input;
						break;
					case "out":
						row[ "PARAMETER_DIRECTION" ] = System.Data.ParameterDirection.Output;
						break;
					case "inout":
						row[ "PARAMETER_DIRECTION" ] = System.Data.ParameterDirection.InputOutput;
						break;
					case "result":
						row[ "PARAMETER_DIRECTION" ] = System.Data.ParameterDirection.ReturnValue;
						break;
				}

			}

			schema.EndLoadData();
			schema.AcceptChanges();

			// These helper columns are removed only after the loop, because the loop reads them.
			schema.Columns.Remove( "FIELD_TYPE" );
			schema.Columns.Remove( "CHARACTER_MAX_LENGTH" );
			schema.Columns.Remove( "TMP_PARAMETER_DIRECTION" );

			return schema;
		}
	}
}
