/*
 * Acts as a forward-only cursor over rows that a statement fetches in batches into a data area
 * (FcSqlDA). Next steps through the current batch. When the batch is used up, it asks the
 * statement to Fetch the next one into the same data area and status block (m_ressqlca). The typed
 * getters read one column of the current row, return a default value for null, and record that in
 * m_lastNull. Long types (LVarBinary, LVarChar, Blob, Clob) hold only a key in the data area;
 * their content is pulled through the statement's GetData in chunks. Getters are meaningful only
 * after Next has returned true.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    /// <summary>
    /// Summary description for FcResultSet
    /// </summary>
    internal class FcResultSet
	{
		/// <summary>
		/// Holds the current batch of fetched rows along with the column descriptions. It is shared
		/// with the metadata object built from it.
		/// </summary>
		FcSqlDA	m_resultDA;
		private FcResultSetMetaData m_metaData;
		private FcStatement			m_statement = null;
		private FcSqlWarning		m_warnings	= null;
		private FcSqlCA				m_ressqlca	= null;
		/// <summary>
		/// This is the row index inside the current batch. It is -1 before the first row and right
		/// after a refill.
		/// </summary>
		private int					m_currentRowIndex;
		private bool				m_lastNull;
		/// <summary>
		/// This is a 1-based count of rows returned across all batches. It is 0 before the first
		/// row and -1 once the end is reached.
		/// </summary>
		private int					m_current_row_no;

		/// <summary>
		/// Counts down once per Next call when a row limit is set.
		/// </summary>
		private int					m_maxrows_to_be_fetched;
		/// <summary>
		/// True means no row limit, which corresponds to MaxRows equal to 0.
		/// </summary>
		private bool				m_is_MaxRows_are_zero		= true;
		private bool				m_found						= true;
		/// <summary>
		/// Stays true until a fetch first returns rows.
		/// </summary>
		private bool				m_isEmpty;
		/// <summary>
		/// Cleared by Close. CheckResultDA refuses any access after that.
		/// </summary>
		private bool				m_isResultSetOpen;

		//Constructor
		public FcResultSet(FcStatement	stmt)
		{		
            m_currentRowIndex	= -1;
            m_lastNull			= true;
			m_statement			= stmt;
			m_ressqlca			= new FcSqlCA();
			m_isEmpty			= true;

			// get max rows to fetch
			m_maxrows_to_be_fetched = stmt.MaxRows;

			// A nonzero MaxRows switches Next into counting mode.
			if(m_maxrows_to_be_fetched != 0)
			{
				m_is_MaxRows_are_zero = false;
			}					
			
			// create the aray data
			m_resultDA = new FcSqlDA(10, 1);
			// The data area inherits the statement's field size limit.
			m_resultDA.MaxFieldSize	= stmt.MaxFieldSize;

			if (m_statement == null)	// ResultSet can only be created from a statement
			{
				throw new FcSqlException(FcError.JDBC_ERR_BADSTMT); 
			}

			m_isResultSetOpen	= true;
		}

		/*Additional workaround to close the result set during Garbage collection.
		if the application does not close the result set explisitely,the garbage
		collector closes it.*/
		~FcResultSet() 
		{
			// The finalizer drops its references and closes the data area if Close was never
			// called. It does not close the server cursor.
			m_statement = null;

			if(m_resultDA != null)
			{
				m_resultDA.Close();
				m_resultDA = null;
			}
			m_metaData = null;
		}

		public bool IsEmpty
		{
			get
			{
				return m_isEmpty;
			}
		}

		#region helper methods
		/// <summary>
		/// A null statement means the result set is detached, either by the finalizer or because it
		/// was never set.
		/// </summary>
		private void  CheckConnection()
		{
			if(m_statement == null)
			{
				throw new FcSqlException(FcError.JDBC_ERR_NOCONN); 
			}
		}
		/// <summary>
		/// Every getter and Next go through this check, so all of them fail once the result set is
		/// closed or the data area is gone.
		/// </summary>
		private void CheckResultDA()
		{
			if (m_resultDA == null || !m_isResultSetOpen)
			{
				throw new FcSqlException(FcError.JDBC_ERR_NORESULT);
			}
		}
		#endregion helper methods

		#region load methods
		/// <summary>
		/// Clearing ErrorCode matters: a NOT_FOUND or error left from an earlier run would
		/// otherwise end the next Next call at once.
		/// </summary>
		public void InitResultSet()
		{
			m_isResultSetOpen	= true;
			m_currentRowIndex	= -1;
			m_current_row_no	= 0;
			m_ressqlca.ErrorCode = 0;
		}
		/// <summary>
		/// If the data area is null, a new one is made with the constructor's dimensions. The
		/// caller fills this object directly.
		/// </summary>
		public FcSqlDA GetOutputDA()
		{
			if (m_resultDA == null)
			{
				m_resultDA = new FcSqlDA(10, 1);
			}
			return m_resultDA;
		}
		#endregion load methods



		#region Methods for getting info back from the DA
		/// <summary>Moves the cursor forward one row from its current position.</summary>
		/// <returns>True if the new current row is valid; false if there are no more rows.</returns>
        public bool Next()
        {
            CheckConnection();
            CheckResultDA();

            if (!m_is_MaxRows_are_zero)
            {
                // Post-decrement: with a limit of 2, the first two calls continue and the third
                // returns false.
                if ((this.m_maxrows_to_be_fetched)-- == 0)
                {
                    /* Don't look for warnings (the below GetWarnings). If you did, the */
                    /* driver would then make the next call through the driver (which may */
                    /* be a message) to check if a warning was set, and it would get back */
                    /* a random compilation warning.  Look for user warnings. */
                    return false;
                }
            }

            GetWarnings();

            // A refill happens before the first row and after the last row of a batch. Otherwise
            // Next only advances the index.
            if ((m_currentRowIndex == -1) ||
                (m_currentRowIndex == m_resultDA.NRows - 1))
            {
                /* We are at the end of our fetched data.  Get more from the server.  */
                /* If we are at the end of all of the data, then just quit. This is   */
                /* where I break compatibility w/IBM. */
                if (m_ressqlca.ErrorCode == TDH_Constants.NOT_FOUND)
                {
                    this.m_current_row_no = -1;
                    this.m_currentRowIndex = -1;
                    return false;
                }

                /* If we tried to fetch data and an error (other than IBM's no data  */
                /* found error) occurred, then just quit.                             */
                if (m_ressqlca.ErrorCode != 0)
                {
                    FcSqlException ex = new FcSqlException(m_ressqlca);
                    throw ex;
                }

                try
                {
                    // The fetch overwrites the data area and m_ressqlca. The code it leaves is
                    // examined on the next refill.
                    m_found = this.m_statement.Fetch(m_statement, m_resultDA, m_ressqlca);
                }
                catch (FcSqlException e)
                {
                    throw e;
                }

                // The index is reset to -1 so the increment below lands on row 0 of the new batch.
                m_currentRowIndex = -1;
                if (!m_found)
                {
                    this.m_current_row_no = -1;
                    return false;
                }
                m_isEmpty = false;
            }

            // If a fetch reports found but holds no rows, this returns false without marking the
            // end.
            if (m_currentRowIndex < m_resultDA.NRows - 1)
            {
                this.m_current_row_no++;
                m_currentRowIndex++;
                return true;
            }
            else
            {
                return false;
            }
	    }



		/// <summary>Closes the resultset.</summary>
		/// <remarks>Resultsets are automatically closed when a new execution occurs on the statement that created this resultset.</remarks>
		public void Close()
		{
			// Closes the server cursor through the statement before marking this object closed.
			if (m_statement != null)
			{
				m_statement.CloseCursor(m_statement);
			}
			ClearWarnings();
			m_isResultSetOpen = false;
		}

		#region Type API

		/// <summary>Gets the value of the designated column in the current row of this ResultSet as a string.</summary>
		/// <param name="columnIndex">the first column is 1, the second is 2, ...</param>
        public String GetString(int columnIndex)
        {
            CheckResultDA();
            // m_lastNull is updated by every typed getter, so it reflects only the most recent
            // column read.
            m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
            if (m_lastNull)
            {
                return null;
            }

            /* If either field is binary or varbinary, convert the array of bytes */
            /* to a series of character pairs and return that string */
            FcSqlType type = m_resultDA.GetHostType(columnIndex);

            // Binary values are returned as lowercase hex with two characters per byte, not as
            // text.
            if (type == FcSqlType.Binary ||
                type == FcSqlType.VarBinary)
            {
                byte[] b = m_resultDA.GetBytes(columnIndex, this.m_currentRowIndex) ;               
                return LongFieldToString(b);
            }
            else if (type == FcSqlType.LVarBinary || type == FcSqlType.Blob)
            {
                // if LVB or blob types , use getBytes to retrieve the data. 
                return LongFieldToString(this.GetBytes(columnIndex));
            }
            else if (type == FcSqlType.LVarChar || type == FcSqlType.Clob)
            {
                // Long character data is fetched in full and decoded with the default charset.
                FcCharset cs = FcCharset.DefaultCharset;
                byte[] b = this.GetBytes(columnIndex);
                if (b != null)
                {
                    return cs.GetString(b);
                }
                else
                {
                    return null;
                }
            }
            return m_resultDA.GetString(columnIndex, this.m_currentRowIndex);
        }

        /// <summary>
        /// Each typed getter returns its type's zero value for SQL null, here false. m_lastNull is
        /// the only way to tell that apart from a real zero.
        /// </summary>
        public bool GetBoolean(int columnIndex)
        {
            CheckResultDA();
            m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
            if (m_lastNull)
            {
                return false;
            }
            return m_resultDA.GetBoolean(columnIndex, this.m_currentRowIndex);
        }

        /// <summary>
        /// Null returns 0. This follows the same WasNull-then-read pattern as the other getters.
        /// </summary>
        public sbyte GetByte(int columnIndex)
        {
            CheckResultDA();
            m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
            if (m_lastNull)
            {
                return 0;
            }
            return  m_resultDA.GetByte(columnIndex, this.m_currentRowIndex);
        }

		public short GetShort(int columnIndex) 
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return 0;
			}
			return  m_resultDA.GetShort(columnIndex, this.m_currentRowIndex);
		}

		/// <summary>
		/// Null returns 0. Otherwise the value comes from the data area's integer reader.
		/// </summary>
		public int GetInt(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return 0;
			}
			return m_resultDA.GetInteger(columnIndex, this.m_currentRowIndex);
		}

		public long GetLong(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return 0L;
			}
			return m_resultDA.GetLong(columnIndex, this.m_currentRowIndex);
		}

		public float GetFloat(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return 0.0f;
			}
			return m_resultDA.GetFloat(columnIndex, this.m_currentRowIndex);
		}

		public double GetDouble(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return 0.0;
			}
			return m_resultDA.GetDouble(columnIndex, this.m_currentRowIndex);
		}

		/// <summary>
		/// Null returns decimal zero.
		/// </summary>
		public decimal GetBigDecimal(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return new decimal(0);
			}
			return m_resultDA.GetDecimal(columnIndex, this.m_currentRowIndex);
		}

        /// <summary>
        /// Long types are read whole: GetLength gives the size, then the ranged overload fetches
        /// from offset 0. A negative length yields null.
        /// </summary>
        public byte[] GetBytes(int columnIndex)
        {
            CheckResultDA();
            m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
            byte[] b = null;
            if (m_lastNull)
            {
                return null;
            }

            FcSqlType type = m_resultDA.GetHostType(columnIndex);
            if (type == FcSqlType.LVarBinary ||
                type == FcSqlType.LVarChar ||
                type == FcSqlType.Clob ||
                type == FcSqlType.Blob)
            {
                int len = this.GetLength(columnIndex);
                if (len >= 0)
                {
                    b = this.GetBytes(columnIndex, 0, len);
                }
            }
            else
            {
                b = m_resultDA.GetBytes(columnIndex, this.m_currentRowIndex);
            }
            return b;
        }

		/// <summary>
		/// Long types use the key stored in the data area to fetch the requested range. Char and
		/// binary types slice the in-memory value. Any other type throws.
		/// </summary>
		public byte[] GetBytes(int columnIndex, int pos, int length)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return null;
			}
            FcSqlType type = m_resultDA.GetHostType(columnIndex);
			if (type == FcSqlType.LVarBinary ||
				type == FcSqlType.LVarChar ||
				type == FcSqlType.Blob ||
				type == FcSqlType.Clob)
			{
				String key = m_resultDA.GetString(columnIndex, this.m_currentRowIndex);
				return this.GetLongFieldBytes(key,type, pos,length);
			}		
			else if (type == FcSqlType.Char ||
					type == FcSqlType.VarChar)
			{
				// Character data is encoded as ASCII here, so non-ASCII characters do not survive
				// as their original bytes.
				String val = GetString(columnIndex);
				byte[] b = System.Text.Encoding.ASCII.GetBytes(val);
				// length is clamped to the bytes left after pos: a 3-byte value asked for 10 bytes
				// from 0 gives 3.
				if (length > b.Length - pos)
				{
					length = b.Length - pos;
				}
				byte[] res = new byte[length];
				Array.Copy(b,pos,res,0,length);
				return res;
			}
			else if (type == FcSqlType.Binary ||
					type == FcSqlType.VarBinary)
			{
				byte[] b = this.GetBytes(columnIndex);
				if (length > b.Length - pos)
				{
					length = b.Length - pos;
				}
				byte[] res = new byte[length];
				Array.Copy(b,pos,res,0,length);
				return res;
			}
			else 
			{
				throw new FcSqlException("in getBytes : only supported for BLOB,CLOB,LVC & LVB host types.",FcError.JDBC_ERR_BADARG); 
			}
		}

        /// <summary>
        /// Returns the raw value in the data area, which for long columns is the key that GetData
        /// needs.
        /// </summary>
        public string GetLongFieldKey(int i)
        {
            return m_resultDA.GetString(i, m_currentRowIndex);
        }

        /// <summary>
        /// Decodes the fetched bytes with the default charset, as GetString does for long character
        /// columns.
        /// </summary>
        public String GetLongFieldAsString(String key,FcSqlType hostType, int pos, int length)
        {
            byte[] b = GetLongFieldBytes(key, hostType, pos, length);
            FcCharset cs = FcCharset.DefaultCharset;
            return cs.GetString(b);
        }

        /// <summary>
        /// Reads length bytes of a long field starting at pos. The request code and size depend on
        /// the host type. The server's major version or build number selects the code for binary
        /// types. Character requests ask for one more byte than wanted.
        /// </summary>
        public byte[] GetLongFieldBytes(String key, FcSqlType hostType, int pos, int length)
        {
            FcData data;
            int incval = length;
            byte[] longData = new byte[incval];

            if (hostType == FcSqlType.LVarBinary || hostType == FcSqlType.Blob)
            {
                if (m_statement.Connection.ServerMajorVersion > 9 ||
                    m_statement.Connection.BuildNumber > 13600)
                {
                    data = new FcData(longData, pos, length, 15, key);
                }
                else
                {
                    data = new FcData(longData, pos, length, 12, key);
                }
            }
            else if(FcSqlControlPacket.UnicodeCompatibility == 1)
            {
                data = new FcData(longData, pos, length + 1, 17, key);
            }
            else
            {
                data = new FcData(longData, pos, length + 1, 1, key);
            }

            // The first call fills longData and reports how many bytes arrived (Length) and a
            // Position. The loop treats Position minus the bytes received as the amount still to
            // read, because GetLength also uses Position as the field size.
            GetData(data);
            int cnt = data.Length;
            byte[] b = new byte[length];
            Array.Copy(longData, 0, b, 0, cnt);
            int position = data.Position;

            int bytesRead = position - cnt;
            int start = pos;
            // Worked example: with length 10, suppose the first call yields 4 bytes and Position
            // 10, leaving 6. The next call yields 4 more, copied to offset 4, leaving 2. The last
            // yields 2, copied to offset 8. The loop also stops when a call returns 0 bytes.
            while (bytesRead > 0 && cnt > 0)
            {
                pos += cnt;
                data.Position = pos;
                this.GetData(data);
                cnt    = data.Length;
                bytesRead   -= cnt;          
                int count  = cnt;
                
                /* if len to read exceeds the remaining length, return only the remaining length of data */
                if (pos - start + count > length)
                {
                    count = length - (pos - start);
                    bytesRead = -1; /* break the while loop */
                }
                // Each chunk is copied from the start of longData to offset pos - start in the result.
                Array.Copy(longData, 0, b, pos - start, count);
            }
            return b;
        }

		/// <summary>
		/// Null returns default(DateTime).
		/// </summary>
		public DateTime GetDate(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return new DateTime();
			}
			return m_resultDA.GetDate(columnIndex, this.m_currentRowIndex);
		}

		/// <summary>
		/// Null returns a zero TimeSpan.
		/// </summary>
		public TimeSpan GetTimeSpan(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return new TimeSpan();
			}
			return m_resultDA.GetTime(columnIndex, this.m_currentRowIndex);
		}

		/// <summary>
		/// Null returns default(DateTime), the same as GetDate.
		/// </summary>
		public DateTime GetTimestamp(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return new DateTime();
			}
			return m_resultDA.GetTimeStamp(columnIndex, this.m_currentRowIndex);
		}

		#endregion Type API

		#region Type util API

		/// <summary>Get the value of a column in the current row as a string.</summary>
		/// <param name="columnName">column name </param>
		public String GetString(String columnName)
		{			
			// The name-based getters resolve the name through FindColumn, then call the 1-based
			// index overloads.
			return GetString(FindColumn(columnName));
		}

		public bool GetBoolean(String columnName)
		{
			return GetBoolean(FindColumn(columnName));
		}

		public sbyte GetByte(String columnName)
		{
			return GetByte(FindColumn(columnName));			
		}

		public short  GetShort(String columnName)
		{
			return GetShort(FindColumn(columnName));
		}
		
		public int GetInt(String columnName)
		{
			return GetInt(FindColumn(columnName));
		}

		public long GetLong(String columnName)
		{
			return GetLong(FindColumn(columnName));
		}

		public float GetFloat(String columnName)
		{
			return GetFloat(FindColumn(columnName));
		}

		public double GetDouble(String columnName)
		{
			return GetDouble(FindColumn(columnName));
		}

		public decimal GetBigDecimal(String columnName)
		{
			return GetBigDecimal(FindColumn(columnName));
		}

		public Byte[] GetBytes(String columnName)
		{
			return GetBytes(FindColumn(columnName));
		}

		public DateTime GetDate(String columnName)
		{
			return GetDate(FindColumn(columnName));
		}

		public TimeSpan GetTime(String columnName)
		{
			return GetTimeSpan(FindColumn(columnName));
		}

		public DateTime GetTimestamp(String columnName)
		{
			return GetTimestamp(FindColumn(columnName));
		}

        /// <summary>
        /// Unlike the typed getters, null comes back as DBNull.Value. Long values are fetched
        /// whole: binary kinds as bytes and character kinds as decoded strings.
        /// </summary>
        public object GetObject(int columnIndex)
        {
            CheckResultDA();
            m_lastNull = IsColumnNull(columnIndex);
            if (m_lastNull)
            {
                return DBNull.Value;
            }

            FcSqlType type = m_resultDA.GetHostType(columnIndex);
            if (type == FcSqlType.LVarBinary ||
                type == FcSqlType.LVarChar ||
                type == FcSqlType.Clob ||
                type == FcSqlType.Blob)
            {
                int len = this.GetLength(columnIndex);
                if (len >= 0)
                {
                    String key = m_resultDA.GetString(columnIndex, this.m_currentRowIndex);
                    if (type == FcSqlType.LVarBinary ||
                        type == FcSqlType.Blob)
                    {
                        return this.GetLongFieldBytes(key, type, 0, len);
                    }
                    else 
                    {
                        return this.GetLongFieldAsString(key, type, 0, len);
                    }
                }
                return null;
            }
            return m_resultDA.GetObject(columnIndex, m_currentRowIndex);
        }

        /// <summary>
        /// Long types count as null when the data area's null flag is set or GetLength reports a
        /// negative length. Other types use the data area's null flag.
        /// </summary>
        public bool IsColumnNull(int columnIndex)
        {
            if (m_resultDA.WasNull(columnIndex, m_currentRowIndex))
            {
                return true;
            }
            FcSqlType type = m_resultDA.GetHostType(columnIndex);
            if (type == FcSqlType.LVarChar || type == FcSqlType.Clob)
            {
                int len = this.GetLength(columnIndex);
                if (len >= 0)
                {
                    return false;
                }
                return true;
            }
            else if(type == FcSqlType.LVarBinary || type == FcSqlType.Blob)
            {
                int len = this.GetLength(columnIndex);
                if (len >= 0)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return m_resultDA.WasNull(columnIndex, m_currentRowIndex);
            }
        }
	
		/// <summary>
		/// Setting maxRows to 0 turns the limit off. Any other value restarts the countdown that
		/// Next uses.
		/// </summary>
		public void SetMaxRows(int maxRows)
		{
			m_maxrows_to_be_fetched = maxRows;
			m_is_MaxRows_are_zero = (m_maxrows_to_be_fetched == 0);
		}
		
		/// <summary>
		/// Applies to the shared data area, so it affects later fetches into it.
		/// </summary>
		public void SetMaxFieldSize(int maxFieldSize)
		{
			m_resultDA.MaxFieldSize = maxFieldSize;
		}

		/// <summary>
		/// Resizes the data area using its own current column count and array size.
		/// </summary>
		public void ResizeResultDA()
		{
			m_resultDA.Resize(m_resultDA.NColumns,m_resultDA.ArraySize);
		}

		public Object GetObject(String columnName)
		{
			return GetObject(FindColumn(columnName));
		}

		#endregion Type util API

		/// <summary>
		/// Reads flag positions 1, 2, 3, 4 and 6 of SqlWarn, so SqlWarn must be at least 7
		/// characters long when it is set. Only the first position holding 'W' produces a warning,
		/// and later positions are ignored.
		/// </summary>
		public FcSqlWarning GetWarnings()
		{
			FcSqlWarning w = null;
			String warnings = m_ressqlca.SqlWarn;
			if (warnings != null)
			{
				if (warnings[1] == 'W' && w == null) 
				{				
					w = new FcSqlWarning(FcError.JDBC_WAR_DATATRUN);
				}
				if (warnings[2] == 'W' && w == null) 
				{
					w = new FcSqlWarning(FcError.JDBC_WAR_COMPUTE);
				}
				if (warnings[3] == 'W' && w == null) 
				{
					w = new FcSqlWarning(FcError.JDBC_WAR_PARAMISMAT);
				}
				if (warnings[4] == 'W' && w == null) 
				{
					w = new FcSqlWarning(FcError.JDBC_WAR_NOWHERECL);
				}
				if (warnings[6] == 'W' && w == null) 
				{
					w = new FcSqlWarning(FcError.JDBC_WAR_DEADLOCK);
				}
			}
			return w;
		}

		public void ClearWarnings()
		{
		}
		
		public String GetCursorName()
		{
			return m_statement.CursorName;
		}

		/// <summary>
		/// The metadata object is created once and wraps the same data area, so it reflects
		/// whatever batch is loaded.
		/// </summary>
		public FcResultSetMetaData GetMetaData()
		{
			CheckResultDA();
			if (m_metaData == null)
			{
				m_metaData = new FcResultSetMetaData(m_resultDA);
			}
			return m_metaData;
		}

        /// <summary>
        /// Adds 1 to the metadata index so the result fits the 1-based indexes the getters take.
        /// </summary>
        public int FindColumn(String columnName)
        {
            if (columnName == null)
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_metaData == null)
            {
                m_metaData = new FcResultSetMetaData(m_resultDA);
            }
            return (m_metaData.GetColumnIndex(columnName) + 1);
        }

        /// <summary>
        /// Long-field reads go through the statement, so they need the statement reference but not
        /// an open data area.
        /// </summary>
        public bool GetData(FcData data)
        {
            CheckConnection();
            bool ret = m_statement.GetData(data);
            return ret;
        }

		public void SetStatementID(FcStatementUid stmtID)
		{
			this.m_statement.StatementID = stmtID;
		}

		public FcStatementUid GetStatementID()
		{
			return this.m_statement.StatementID;
		}

		/// <summary>
		/// The -1 after-end marker is reported as 0.
		/// </summary>
		public int GetRow()
		{
			if (m_current_row_no >= 0)
			{
				return m_current_row_no;
			}
			return 0;
		}

		public bool RowUpdated()
		{
			return false;
		}

		public bool RowInserted()
		{
			return false;
		}

		public bool RowDeleted()
		{
			return false;
		}

		public FcStatement GetStatement()
		{
			return m_statement;
		}

		/// <summary>
		/// First means the row counter is exactly 1, meaning the first row returned.
		/// </summary>
		public bool IsFirst()
		{
			if (m_current_row_no == 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A counter of 0 means Next has not yet returned a row, or InitResultSet has just run.
		/// </summary>
		public bool IsBeforeFirst()
		{
			if (m_current_row_no == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only the end markers set in Next make the counter negative.
		/// </summary>
		public bool IsAfterLast()
		{
			if (m_current_row_no < 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Null returns 0. For long types this probes the server using the stored key and an empty
		/// request. The returned Position is the field length. An RC_SQL_NODATA error counts as
		/// length 0, and other errors are rethrown.
		/// </summary>
		public int GetLength(int columnIndex)
		{
			CheckResultDA();
			m_lastNull = m_resultDA.WasNull(columnIndex, m_currentRowIndex);
			if (m_lastNull)
			{
				return 0;
			}
			FcSqlType hosttype = m_resultDA.GetHostType(columnIndex);
			
			if (hosttype == FcSqlType.LVarBinary ||
				hosttype == FcSqlType.LVarChar ||
				hosttype == FcSqlType.Clob ||
				hosttype == FcSqlType.Blob)
			{
				String key = m_resultDA.GetString(columnIndex, this.m_currentRowIndex);
                FcData data;
				if (hosttype == FcSqlType.LVarBinary ||
					hosttype == FcSqlType.Blob)
				{
					data = new FcData(null, 0, 0, 12, key);
				}
				else if (FcSqlControlPacket.UnicodeCompatibility == 1)
				{
					data = new FcData(null, 0, 0, 17, key);
				}
				else
				{
					data = new FcData(null, 0, 0, 1, key);
				}
                int position;
                try
                {
                    this.GetData(data);
                    position = data.Position;
                }
                catch (FcSqlException e)
                {
                    if (e.Error == FcError.RC_SQL_NODATA)
                    {
                        position = 0;
                    }
                    else
                    {
                        throw;
                    }
                }
                return position;
			}
			else if (hosttype == FcSqlType.Char ||
				hosttype == FcSqlType.VarChar)
			{
				// Character columns report one less than the data area's stored length.
				return m_resultDA.GetLength(columnIndex)-1;
			}
			return m_resultDA.GetLength(columnIndex);
		}

		#endregion Methods for getting info back from the DA

		// ----------------------------------------------------------------------
		// helpers
		// ----------------------------------------------------------------------

        private String LongFieldToString(byte[] b)
        {
            // Each byte becomes two lowercase hex digits, high nibble first. For example, 0x3F
            // becomes "3f". A null array returns null.
            if (b != null)
            {
                int num = b.Length;
                char[] hexChar = { '0','1','2','3','4','5','6','7','8','9','a','b','c','d','e','f'};

                char[] c = new char[num * 2];
                for (int i = 0; i < num; i++)
                {
                    byte element = b[i];
                    c[2 * i] = hexChar[(element >> 4) & 0x0f];
                    c[2 * i + 1] = hexChar[element & 0x0f];
                }
                return new string(c);
            }
            return null;
        }
    }
}
