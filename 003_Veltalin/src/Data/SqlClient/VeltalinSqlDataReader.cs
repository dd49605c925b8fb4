using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;
using System.Globalization;
using Veltalin.SqlClient;
using Veltalin.SqlClient.Common;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// .NET Data Provider - VeltalinSqlDataReader Class
    /// </summary>
    public sealed class VeltalinSqlDataReader: DbDataReader
    {
        /// <summary>
        /// Reader state: m_position stays -1 until Read has fetched a row, and CheckPosition
        /// refuses typed getters until then.
        /// </summary>
        bool m_isClosed;
        VeltalinSqlConnection m_connection;
        VeltalinSqlCommand m_command = null;
        FcResultSet m_resultset;
        FcResultSetMetaData m_metaData;
        DataTable m_schemaTable = null;
        CommandBehavior m_commandBehavior = CommandBehavior.Default;
        int m_position;
        string m_userName;
        int m_recordsAffected = -1;

        #region constructors

        // Nobody can create a blank SqlDataReader
        internal VeltalinSqlDataReader()
        {   
        }

        /// <summary>
        /// Taking the reader marks the connection as having an active reader; Close clears that
        /// flag again.
        /// </summary>
        internal VeltalinSqlDataReader(VeltalinSqlCommand command, VeltalinSqlConnection connection, 
                                      FcPreparedStatement stmt, CommandBehavior commandBehavior)
        {
            m_command = command;
            m_connection = connection;
            m_commandBehavior = commandBehavior;
            if (stmt != null)
                m_resultset = stmt.GetResultSet();
            // With no statement or no result set, m_metaData stays null, so FieldCount reports 0
            // and Read returns false.
            if (m_resultset != null)
                m_metaData = m_resultset.GetMetaData();
            // m_position = -1; when the reader is open, but Read wans't used.
            m_position = -1; 

            // The flag is set even when there is no result set, so Close must still run to release
            // the connection.
            connection.IsActiveDataReader = true;
        }

        #endregion

        /// <summary>
        /// The finalizer does not call Close, so a reader must be closed explicitly to close its
        /// cursor and commit.
        /// </summary>
        ~VeltalinSqlDataReader() {
		  // managed members may already be finalized, so Close is not called here.

		  // call md::IDisposable::Dispose to free managed and unmanaged resources.
		  Dispose(false);
        }

        #region properties
        public override int Depth
        {
            get 
            {
                 return 0;
            }
        }
        public override bool IsClosed
        {
            get 
            {
                return m_isClosed;
            }
        }

        public override int RecordsAffected
        {
            get 
            {
                // After Close, the count saved before m_command was dropped is returned.
                if(m_command != null)
                    return m_command.RecordsAffected;
                return m_recordsAffected;
            }
        }

        public override int VisibleFieldCount
	    { 
		    get
		    {
                // Same as FieldCount, so it reports 0 when there is no result set.
                return FieldCount;
            }
	    }
        public override void Close()
        {
            // Repeated Close calls do nothing, because m_isClosed guards the whole body.
            if(!m_isClosed)
            {
                m_position = -1;
                m_isClosed = true;
                if(m_connection != null)
                    m_connection.IsActiveDataReader = false;

                // CloseCursor must be invoked in order to clean the data 
                // referenced in the io (error on second opening of the same cursor)
                // commit implicit also that open a new transaction.
                // Others wise. update .. fails with the error "Cannot update the current row twice in a cursor."
                if(m_command != null)
                {
                    // The cursor is closed before the implicit commit, and the command is dropped
                    // afterwards so that later calls skip both steps.
                    m_command.CloseCursor();
                    m_command.CommitImplicit(); 
                    m_recordsAffected = m_command.RecordsAffected;
                    m_command = null;
                }

                if(m_connection != null)
                {
                    // The closing of the connection and the reader is to be performed ? connection may be used later on
                    if((m_commandBehavior & CommandBehavior.CloseConnection) == CommandBehavior.CloseConnection)
                    {
                        m_connection.Close();
                    }
                    // The reference is dropped in both cases, so the reader never touches the
                    // connection again after Close.
                    m_connection = null;
                }
            }
        }

        public override bool HasRows
        {
            get 
            {
                // Reflects only what the result set reports as empty; it does not move the cursor.
                if(m_resultset != null && !m_resultset.IsEmpty)
                    return true;
                return false;
            }
        }
        #endregion

        public override bool NextResult()
        {
            // Only one result set per command is exposed, so there is never a next one.
            return false;
        }
            
        /// <summary>
        /// 
        /// Advances the IAdoNetDataReader to the next record.
        /// 
        /// The default position of the IAdoNetDataReader is prior to the first record. Therefore, you must call Read to begin accessing any data. 
        /// 
        /// Parameters  
        /// None.
        /// 
        /// </summary>
        /// <returns>True if there are more rows remaining; otherwise, false.</returns>
        public override bool Read()
        {
            bool hasMoreRows = false;

            // if no resultset to read, no row to read
            if(m_resultset == null)
                return false;

            // Under SingleRow only the first call fetches; later calls return false without moving
            // the cursor.
            if(!IsCommandBehavior(CommandBehavior.SingleRow) || m_position == -1)
            {
                // SchemaOnly -> do not fetch any row
                if (!IsCommandBehavior(CommandBehavior.SchemaOnly))
                {
                    try
                    {
                        hasMoreRows = m_resultset.Next();
                    }
                    catch(FcSqlException ex)
                    {
                        // Native errors are wrapped so that callers see VeltalinSqlException with the
                        // error number and position copied from the inner exception.
                        throw new VeltalinSqlException(ex.Message, ex);
                    }
                    
                    if(hasMoreRows)
                    {
                        // m_position counts the rows fetched from 0 upward, so any value other
                        // than -1 means a current row exists.
                        m_position++;
                    }
                }
            }
            return hasMoreRows; 
        }

        // see http://blogs.msdn.com/adonet/archive/2006/04/25/583199.aspx
        public override DataTable GetSchemaTable()
        {
            // The table is built once and cached; later calls return the same instance, even after
            // more rows have been read.
            if(m_schemaTable != null)
                return m_schemaTable;

            m_schemaTable = new DataTable("SchemaTable");
            SetSchemaTableSchema();

            // store the userName of the first table  (given that we already know, there is only one table.)
            m_userName = null;

            String the_SQL_statement;
            // extract table name.
            the_SQL_statement = m_resultset.GetStatement().Statement;
            // The owner is taken as the text between the first " from " and the next '.', with
            // quotes removed. Example: "select a from \"admin\".t" gives admin.
            int index = the_SQL_statement.ToLower().IndexOf(" from ");

            if(index > -1)
            {
                int endIndex = the_SQL_statement.IndexOf('.',index);
                if(endIndex > -1)
                {
                    // The 6 is the length of " from ", so the substring begins just after it.
                    int names_length = endIndex - index  - 6  ;
                    m_userName = the_SQL_statement.Substring(index+6,names_length);
                    m_userName = m_userName.Replace('\"', ' ');
                    m_userName = m_userName.Trim();
                }
            }

            // Use an helper prepared statement to extract some information used within the 
            // schema table not provided by the typed metadata.

            // for each column posed a join query to determine the schema_name
            FcPreparedStatement schema_stmt = new FcPreparedStatement(this.m_command.Connection.Connection, GetSchemaCommandText(), 0, 0);
            FcResultSetMetaData rsMetaData = m_metaData;

            // BeginLoadData and EndLoadData bracket the row adds to suspend notifications and
            // index upkeep while the table fills.
            m_schemaTable.BeginLoadData();
            
            for(int i = 0; i < FieldCount; i++)
            {                
                bool isPrimaryKey = false;
                bool isUnique = false;
                bool isReadOnly = false;
                int decimalPrecision = 0;

                // inlined the parameters of the helper prepared statement.
                // It works out because the ome is valid for all iterations.
                if(m_userName != null)
                {
                    schema_stmt.SetString(0, m_userName);
                }
                else
                {
                    // When the statement names no owner, an empty string is bound for the owner
                    // parameter instead of null.
                    schema_stmt.SetString(0, "");
                }

                String tableName = rsMetaData.GetTableName(i);              
                if(tableName == null)
                {
                    tableName = "";
                }
                schema_stmt.SetString(1, tableName);

                String columnName = rsMetaData.GetColumnName(i);
                if(columnName == null)
                {
                    columnName = "";
                }
                schema_stmt.SetString(2, columnName);

                FcResultSet rs;
                object cnstrtype_offObject;
                char cnstrtype_off;
                try
                {
                    rs = schema_stmt.ExecuteQuery();
                    // Only the first constraint row is read. P marks a key and also implies
                    // unique; U marks unique only.
                    if(rs.Next())
                    {
                        isReadOnly = false;
                        cnstrtype_offObject = rs.GetObject(0);
                        cnstrtype_off = Convert.ToChar(cnstrtype_offObject, CultureInfo.InvariantCulture);
                        if (cnstrtype_off == 'P')
                        {
                            isPrimaryKey = true;
                            isUnique = true;
                        }
                        else if (cnstrtype_off == 'U')
                        {
                            isUnique = true;
                        }
                    }
                    rs.Close();
                }
                catch(FcSqlException ex)
                {
                    throw new VeltalinSqlException(ex.Message, ex);
                }
                
                DataRow row = m_schemaTable.NewRow();
                row["ColumnName"] = GetName(i);
                row["ColumnOrdinal"] = i;
                row["ColumnSize"] = rsMetaData.GetPrecision(i);
                // NumericPrecision and NumericScale are filled only for Numeric columns and stay
                // DBNull for all others.
                if(rsMetaData.GetColumnHostType(i) == FcSqlType.Numeric)
                {
                    row["NumericPrecision"] = row["ColumnSize"];
                    if( decimalPrecision > 0)
                        row["NumericPrecision"] = decimalPrecision;
                    row["NumericScale"] = rsMetaData.GetScale(i);
                }
                row["DataType"] = GetFieldType(i);
                FcSqlType sqlType = rsMetaData.GetColumnHostType(i);
                row["ProviderType"] = sqlType;

				// Long binary and blob columns are always reported as read-only.
				if(sqlType == FcSqlType.LVarBinary || sqlType == FcSqlType.Blob)
				{
                    isReadOnly = true;
				}

                row["IsLong"] = false;
                row["AllowDBNull"] = (rsMetaData.IsNullable(i));
                row["IsRowVersion"] = false;
                row["IsAutoIncrement"] = false;
                row["IsReadOnly"] = isReadOnly; 
                row["IsKey"] = isPrimaryKey;
                row["IsUnique"] = isUnique;
                row["IsAliased"] = false; //BaseColumnName is different
                row["IsExpression"] = false; //BaseColumnName is empty.

                // Schema Only operation might generate nulls for these columns.
                row["BaseSchemaName"] = DBNull.Value; // Don't know how to find actual owner name (pid has owner.tablename)
                row["BaseCatalogName"] = DBNull.Value;

                // These are the raw metadata values and may be null, while the values passed to
                // the helper query were replaced with empty strings.
                row["BaseTableName"] = rsMetaData.GetTableName(i); 
                row["BaseColumnName"] = rsMetaData.GetColumnName(i);

                m_schemaTable.Rows.Add(row);
            }

            m_schemaTable.EndLoadData();
            return m_schemaTable;
        }

        #region metaData
        public override int FieldCount
        {
            get 
            {
                if(m_metaData != null)
                    return m_metaData.GetColumnCount(); 
                return 0;
            }
        }

        /// <summary>
        /// Returns an IEnumerator that can be used to 
        /// iterate through rows in the data reader
        /// 
        /// Parameters  
        /// None.
        /// 
        /// </summary>        
        /// <returns>IEnumerator to object</returns>
        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }
        
        #endregion

        #region Object Metadata Method
        
        /// <summary>
        /// Returns the name of the specified field from the metadata.
        /// The name is determined by the alias or exposed column name from the query.
        /// 
        /// Parameters
        ///     OrdinalPosition -   zero-based column ordinal
        /// </summary>
        /// <param name="i">zero-based column ordinal</param>
        /// <returns>the name of the field or column</returns> 
        public override String GetName(int i)
        {
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
                throw new System.IndexOutOfRangeException("Invalid field number");

            return m_metaData.GetColumnName(i);
        }

        /// <summary>
        /// Returns the length (precision) of the specified field.
        /// 
        /// Parameters
        ///     OrdinalPosition -   zero-based column ordinal
        /// </summary>
        /// <param name="i">zero-based column ordinal</param>
        /// <returns>the length  of the field or column</returns> 
        public int GetLength(int i)
        {
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
                throw new System.IndexOutOfRangeException("Invalid field number");

            int length = m_resultset.GetLength(i);
            if (length < 0)
            {
	            length = 0;
            }
            return length;
        }
        /// <summary>
        /// Returns SQL name of the database data type.
        /// 
        /// Parameters
        ///     i -   zero-based column ordinal
        /// </summary>
        /// <param name="i">zero-based column ordinal</param>
        /// <returns> the database type name of the field or column</returns> 
        public override String GetDataTypeName(int i)
        {
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
                throw new System.IndexOutOfRangeException("Invalid field number");

            return m_metaData.GetColumnTypeName(i);
        }

        /// <summary>
        /// Returns the database data type of the field from the metadata.
        /// 
        /// Parameters
        ///     OrdinalPosition -   zero-based column ordinal
        /// </summary>
        /// <param name="i">zero-based column ordinal</param>
        /// <returns>the type of the requested column</returns> 
        public VeltalinSqlDbType GetDataType(int i)
        {
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
                throw new System.IndexOutOfRangeException("Invalid field number");


            return (VeltalinSqlDbType)m_metaData.GetColumnHostType(i);
        }

        /// <summary>
        /// Returns decimal precision of the specified field from the metadata.
        /// 
        /// Parameters
        ///     OrdinalPosition -   zero-based column ordinal
        /// </summary>
        /// <param name="i">zero-based column ordinal</param>
        /// <returns>decimal precision of the specified field from the metadata.</returns> 
        public int GetScale(int i)
        {
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
                throw new System.IndexOutOfRangeException("Invalid field number");

            return m_metaData.GetScale(i);
        }

        /// <summary>
        /// Returns the data type in the .NET Framework language of the specified field, from the metadata.
        /// 
        /// Parameters
        ///     OrdinalPosition -   zero-based column ordinal
        /// </summary>
        /// <param name="i">zero-based column ordinal</param>
        /// <returns>the .NET data type of the specified field</returns> 
        public override System.Type GetFieldType(int i)
        {
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
                throw new System.IndexOutOfRangeException("Invalid field number");
    
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
	            throw new System.IndexOutOfRangeException("Invalid field number");

            // The mapping from host types to .NET types must agree with the typed getters; a type
            // that is not listed raises VeltalinSqlException.
            FcSqlType cType = m_metaData.GetColumnHostType(i);
            switch (cType)
            {
				 // Provide special case of a numeric column.
			    case FcSqlType.Numeric:
			    case FcSqlType.Money:		  
				    // Return either a managed decimal value
					return typeof(decimal);			       
    			
			    case FcSqlType.Char:
			    case FcSqlType.LVarChar:
			    case FcSqlType.NChar:
			    case FcSqlType.NVarChar:
			    case FcSqlType.NCharCS:
			    case FcSqlType.NVarCharCS:
			    case FcSqlType.VarChar:
			    case FcSqlType.Clob:
				    return typeof(string);

			    case FcSqlType.SmallInt:
				    return typeof(System.Int16);

			    case FcSqlType.TinyInt:
				    // TinyInt maps to signed sbyte, while GetByte casts its value to unsigned
				    // byte.
				    return typeof(sbyte);
 
			    case FcSqlType.Integer:
				    return typeof(int);

			    case FcSqlType.SmallFloat:
				    return typeof(float);

			    case FcSqlType.Float:
				    return typeof(double);			  
		            
			    case FcSqlType.Binary:
			    case FcSqlType.VarBinary:
			    case FcSqlType.Blob:
			    case FcSqlType.LVarBinary:
                    return typeof(System.Byte[]);
    	    
			    case FcSqlType.Bit:
				    return typeof(bool);

			    // TimeStamp falls through to Date, so both map to DateTime.
			    case FcSqlType.TimeStamp:			  
				    // Return a managed date time
			    case FcSqlType.Date:
				    return typeof(DateTime);

			    case FcSqlType.Time:
				    return typeof(TimeSpan);
									 
			    case FcSqlType.BigInt:
				    return typeof(long);

			    default:
				    throw new VeltalinSqlException("Invalid SQL type");
            }
        }

        #endregion

        #region Getters

        // non-typed value getter

        /// <summary>
        ///  By ordinal: reads the next field as its natural type.
        ///  Should be avoided!
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override object GetValue(int i)
        {
            // the column is supposed to be in the list but return with runtime exception
            // when the index is not valid.
            if(i < 0 || i >= FieldCount)
                throw new System.IndexOutOfRangeException("Invalid field number");

            // There is no position check here, unlike the typed getters.
            return m_resultset.GetObject(i);
        }

        /// <summary>
        /// fills values array by calling GetValue for each column.
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public override int GetValues(object[] values)
        {
            // Don't thrown exception on closed reader to avoid
            // error on close from the Veltalin.Data implementation
			// m_resultset works properly in this case (EOF).
			int i;
            int fieldCount = FieldCount;
           
            // Copies at most min(values.Length, FieldCount) entries. Example: an array of 3 with 5
            // columns returns 3.
            for(i = 0; i < values.Length && i < fieldCount ; i++)
            {
                values[i] = m_resultset.GetObject(i);
            }

            return i;
        }

        /// <summary>
        /// This a slow performance for Veltalin since cursor returns column in 
        /// the order in which they are defined.
        /// 
        /// Return the index corresponding to column_name
        ///
        /// Throws IndexOutOfRangeException if not found.
		/// </summary>
        /// <param name="name">name of the column/field</param>
        /// <returns>ordinal position of the requested column name</returns>
        public override int GetOrdinal(String name)
        {
            //Return the ordinal number of the column with the indicated name. No discussion of alias vs 
            // true column name. Given a column name return a number.
            // No guarantee that the result is unique.

            int index = FieldCount;
            int k;
            for(k = 0; k < index; k++)
            {
                // Columns are compared one by one, so the first match wins when two columns share
                // a name.
                if(FcGlobalizationHelper.CultureAwareCompare(name, GetName(k)))
                    return k;
            }
            throw new System.IndexOutOfRangeException("Column name not found");
        }

        public override System.Type GetProviderSpecificFieldType(int i)
        {
            return GetFieldType(i);
        }

        public override object GetProviderSpecificValue(int i)
        {
            return GetValue(i);
        }

        public override int GetProviderSpecificValues(object[] values)
        {
            return GetValues(values);
        }

        /// <summary>
        /// Downcasted native value of column data
        /// </summary>
        /// <param name="i">column number</param>
        /// <returns>value in column cast as System.Object</returns>
        public override object this[int i]
        {
            get
            {
                // The indexer does no index or position check.
                return m_resultset.GetObject(i);
            }
        }

        /// <summary>
        /// Downcasted native value of column data
        /// </summary>
        /// <param name="name">column name</param>
        /// <returns>value in column cast as System.Object</returns>
        public override object this[String name]
        {
            get
            {
                return this[GetOrdinal(name)];
            }
        }



        /// <summary>
        ///  By ordinal: reads the current field as a boolean.
        /// </summary>
        /// <param name="i">column to read from</param>
        /// <returns>value of column as boolean</returns>
        public override bool GetBoolean(int i) 
        {             
            CheckPosition();
            CheckIndex(i);

			return m_resultset.GetBoolean(i);
        }

        public override byte GetByte(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            return (byte)m_resultset.GetByte(i);
        }

        public byte[] GetBytes(int i)
        {
            // ok for blob without transaction

            CheckPosition();
            CheckIndex(i);

            return m_resultset.GetBytes(i);
        }

        public override long GetBytes(int i, long fieldoffset,
            byte[] buffer, int bufferoffset, int length) 
        {
            CheckPosition();
            CheckIndex(i);

            // Byte count to copy. It starts at the requested length and is cut to the bytes left
            // after fieldoffset.
            int dest_buffer_position = length;
            int n_bytes_read = 0;

            // Return length only.
			if (buffer == null)
			{
                // If the data value is NULL, GetBytes returns a length of 0.
                if(IsDBNull(i))
                    return 0;

				// A negative length from the result set is reported as 0.
				int length1 = m_resultset.GetLength(i);
				if (length1 < 0)
				{
					length1 = 0;
				}
				return length1;
			}

			// The whole field is fetched, and the returned array is then indexed from
			// fieldoffset.
			byte[] theBytes = m_resultset.GetBytes(i);

			if (length > theBytes.Length - fieldoffset)
			{
				dest_buffer_position = theBytes.Length - (int)fieldoffset;
			}
			System.Array.Copy(theBytes, (int)fieldoffset, buffer, bufferoffset, dest_buffer_position);

			// The return value equals the bytes copied. Example: 10 bytes at offset 4 with length
			// 8 returns 6.
			if (theBytes.Length - fieldoffset < length)
			{
				// here it is necessary to return number actually available to be read
				// excluding number of positions read from beyond end of the buffer
				n_bytes_read = theBytes.Length - (int)fieldoffset;
			}
			else
			{
				n_bytes_read = length;
			}

			return n_bytes_read;
        }

        public byte[] GetLongFieldBytes(String key, int  pos, int length) 
        {
            FcSqlType cType = FcSqlType.Unknown;
            // The long-field type is taken from the prefix of the key text; any other prefix is
            // rejected.
            if(key.StartsWith("lvarbinary") || key.StartsWith("blob"))
            {
                cType = FcSqlType.LVarBinary;
            }
            else if(key.StartsWith("lvarchar") || key.StartsWith("clob"))
            {
                cType = FcSqlType.LVarChar;
            }
            else
            {
                throw new VeltalinSqlException("Invalid field type");
            }

            return m_resultset.GetLongFieldBytes(key, cType, pos, length);
        }

        public String GetLongFieldKey(int i)
        {
            CheckPosition();
            CheckIndex(i);

            return m_resultset.GetLongFieldKey(i);
        }

        public override char GetChar(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            object theObject = m_resultset.GetObject(i);

            // in ADO.NET first char of a string is returned
            // (instead of exception)
            if(theObject is String)
            {
                // A string value yields its first character; an empty string throws
                // ArgumentOutOfRangeException from Substring.
                theObject = ((string)theObject).Substring(0, 1);
            }

            return Convert.ToChar(theObject, CultureInfo.InvariantCulture);
        }

        public override long GetChars(int i, long fieldoffset,
            char[] buffer, int bufferoffset, int length) 
        {
            CheckPosition();
            CheckIndex(i);

            int dest_buffer_position = length;
            int n_bytes_read = 0;

            // Return length only.
            if(buffer == null)
            {
                // If the data value is NULL, GetBytes returns a length of 0.
                if(IsDBNull(i))
                    return 0;

                int length1 = m_resultset.GetLength(i);            
                if(length1 < 0)
                {
                    length1 = 0;
                }
                return length1;
            }
            
            byte[] bytes = m_resultset.GetBytes(i);
            // Bytes are decoded with the provider's default charset before the char offsets are
            // applied, so offsets count chars, not bytes.
            char[] thedata = FcCharset.DefaultCharset.GetChars(bytes);

            if (length > thedata.Length - fieldoffset)
            {
                dest_buffer_position = thedata.Length - (int)fieldoffset;
            }
            
			System.Array.Copy(thedata, (int)fieldoffset, buffer, bufferoffset, dest_buffer_position);
			
			if (thedata.Length - fieldoffset < length)
			{
				// here it is necessary to return number actually available to be read
				// excluding number of positions read from beyond end of the buffer
				n_bytes_read = thedata.Length - (int)fieldoffset;
			}
			else
			{
				n_bytes_read = length;
			}

			return n_bytes_read;
        }

        public override Guid GetGuid(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            // The position and index are still checked first, so those errors take precedence over
            // NotSupportedException.
            throw new NotSupportedException("Guid not supported.");
        }

        public override short GetInt16(int i) 
        {
            CheckPosition();
            CheckIndex(i);
            
            return m_resultset.GetShort(i);
        }

        public override int GetInt32(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            return m_resultset.GetInt(i);
        }

        public override long GetInt64(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            return m_resultset.GetLong(i);
        }

        public override float GetFloat(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            return m_resultset.GetFloat(i);
        }

        public override double GetDouble(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            return m_resultset.GetDouble(i);
        }

        public override String GetString(int i)
        {
            CheckPosition();
            CheckIndex(i);

			try
			{
				return m_resultset.GetString(i);
			}
			catch(FcSqlException ex)
			{
				throw new VeltalinSqlException( ex.Message, ex );
			}
        }

        public override Decimal GetDecimal(int i) 
        {
            CheckPosition();
            CheckIndex(i);

			try
			{
				return m_resultset.GetBigDecimal(i);
			}
			catch(FcSqlException ex)
			{
				throw new VeltalinSqlException( ex.Message, ex );
			}
        }

        public override DateTime GetDateTime(int i) 
        {
            CheckPosition();
            CheckIndex(i);

            VeltalinSqlDbType dbType = GetDataType(i);
            if((VeltalinSqlDbType.Date == dbType))
            {
                return m_resultset.GetDate(i);
            }
            else if((VeltalinSqlDbType.Time == dbType))
            {
                // A Time value is placed on date 0001-01-01, and days in the TimeSpan are dropped.
                TimeSpan time = m_resultset.GetTimeSpan(i);
                // performance hazard.
                return(new System.DateTime(1, 1, 1, time.Hours,time.Minutes, time.Seconds, time.Milliseconds));
            }
            else if((VeltalinSqlDbType.TimeStamp == dbType))
            {
                return m_resultset.GetTimestamp(i);
            }

            throw(new VeltalinSqlException("Invalid GetDateTime type"));
        }

        public override bool IsDBNull(int i) 
        {
            // There is no index or position check here.
            return m_resultset.IsColumnNull(i);
        }
        #endregion

        #region private methods


        private void SetSchemaTableSchema()
        {
            m_schemaTable.Columns.Add("ColumnName", Type.GetType("System.String"));
            m_schemaTable.Columns.Add("ColumnOrdinal", Type.GetType("System.Int32"));
            m_schemaTable.Columns.Add("ColumnSize", Type.GetType("System.Int32"));
            m_schemaTable.Columns.Add("NumericPrecision", Type.GetType("System.Int32"));
            m_schemaTable.Columns.Add("NumericScale", Type.GetType("System.Int32"));
            m_schemaTable.Columns.Add("DataType", Type.GetType("System.Type"));
            // ProviderType holds FcSqlType stored as Int32.
            m_schemaTable.Columns.Add("ProviderType", Type.GetType("System.Int32"));
            m_schemaTable.Columns.Add("IsLong", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("AllowDBNull", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("IsReadOnly", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("IsRowVersion", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("IsUnique", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("IsKey", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("IsAutoIncrement", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("IsAliased", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("IsExpression", Type.GetType("System.Boolean"));
            m_schemaTable.Columns.Add("BaseSchemaName", Type.GetType("System.String"));
            m_schemaTable.Columns.Add("BaseCatalogName", Type.GetType("System.String"));
            m_schemaTable.Columns.Add("BaseTableName", Type.GetType("System.String"));
            m_schemaTable.Columns.Add("BaseColumnName", Type.GetType("System.String"));
        }

        private string GetSchemaCommandText()
        {
            StringBuilder commandString = new StringBuilder();
            commandString.Append("SELECT cstr.cnstrtype FROM admin.sys_keycol_usage keycol left outer join admin.sys_tbl_constrs cstr on (keycol.owner= cstr.owner and keycol.tblname = cstr.tblname and keycol.cnstrname = cstr.cnstrname) where cstr.cnstrtype in ('P','U')");
            commandString.Append(" and keycol.owner = ?");
            commandString.Append(" and keycol.tblname = ?");
            commandString.Append(" and keycol.colname = ?");
            commandString.Append(" order by keycol.tblname, keycol.colposition");
            return commandString.ToString();
        }

        bool IsCommandBehavior(CommandBehavior behavior)
        {
            // True only when every bit of the given flag is set in the reader's behavior.
            return (behavior & m_commandBehavior) == behavior;
        }

        void  CheckPosition()
        {
            // This situation will raise an invalid cursor error from the native API
            // in most of the cases. Add this check
            if(m_position == -1)
                throw new InvalidOperationException("There are no data to read.");
        }
        /// <summary>
        /// Both the lower and the upper bound of the column index are checked.
        /// </summary>
        void  CheckIndex(int i)
        {
            if(i < 0 || i >= FieldCount)
                // We should check validity of the FieldCount to be in sync with 
                // all tables in the select list.
                throw new IndexOutOfRangeException("There is no column number " + i + "in results.");
        }
        #endregion
    }
}
