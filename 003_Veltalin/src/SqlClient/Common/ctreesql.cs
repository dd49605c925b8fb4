using System;
using System.IO;

namespace Veltalin.SqlClient.Common
{
	/// <summary>
	/// This is a control packet which is sent by client to Server before sending any packet of wire protocol
	/// </summary>
	internal sealed class FcSqlControlPacket
	{
		/// <summary>
		/// this constructor creates the control packet which is to be sent to server.
		/// </summary>
		public FcSqlControlPacket()
		{
			// Both machine codes start at 0. Read overwrites only the remote code, so Write always
			// sends 0 for the local code.
			m_localmachineCode = 0;
			// the code for the local machine. this is currently not used. we may use it in the
			// future. This will tell the sql engine the architecture of the local machine. So that the
			// binary information can be adjusted accordingly .
			m_remotemachineCode = 0;
			// the code for the remote machine. this is currently not used. we may use in the future.
			// This will tell the sql engine the architecture of the remote machine. So that the
			// binary information can be adjusted accordingly
			m_marshalStatus = 1;
			// currently we always marshal the data before sending the packet
		}

		public static byte UnicodeCompatibility
		{
			get
			{
				return m_unicodeCompatibility;
			}
			set
			{
				m_unicodeCompatibility = value;
			}
		}

		/// <summary>
		/// this routine writes the control packet to the net work through byteArrayOutPutStream.
		/// </summary>
		/// <param name="bw">an instance of FcStreamOut class</param>
		/// <exception cref="IOException">if IOException occurs during writing to the OutPut Stream</exception>
		public void Write(FcStream bw)
		{
			// The byte order here is the wire layout and must match Read: marshal status, local
			// machine code, Unicode flag, then one padding byte.
			bw.WriteByte(m_marshalStatus); // send the info of Marshalling
			bw.WriteByte(m_localmachineCode); // send the architecture of the local machine.
			bw.WriteByte(m_unicodeCompatibility); // send the UNICODE compatibility flag.
			bw.WriteByte(m_unusedByte); // not used byte
		}

		/// <summary>
		/// this routine reads the control packet from the network throigh byteArrayInPutStream.
		/// </summary>
		/// <param name="br">an instance of ds class</param>
		/// <exception cref="IOException">between client and server if  IOException occurs during reading from  the Stream</exception>
		public void Read(FcStream br)
		{
			// Reads in the same four-byte order Write sends: marshal status, machine code, Unicode
			// flag, unused byte. The second byte is stored as the remote machine code, not the
			// local one.
			m_marshalStatus = (byte)br.ReadByte(); // read the info of Marshalling
			m_remotemachineCode = (byte)br.ReadByte(); // the remote machine code.
			m_unicodeCompatibility = (byte)br.ReadByte(); // unicode compatibility flag.
			m_unusedByte = (byte)br.ReadByte(); // not used byte.
			// A peer reporting Unicode compatibility switches the shared character size to 2 bytes
			// for every later length calculation. Nothing here resets it to 1, so it stays at 2
			// for the rest of the process.
			if (m_unicodeCompatibility == 1)
			{
				FcSqlPacket.c_CHAR_SZ = 2;
			}
		}

		/// <summary>
		/// Static, so the Unicode flag read on one connection is what every control packet and
		/// every FcSqlDA in the process sees through UnicodeCompatibility.
		/// </summary>
		static byte m_unicodeCompatibility;
		byte m_remotemachineCode;
		byte m_localmachineCode;
		byte m_marshalStatus;
		byte m_unusedByte;
	}
}

namespace Veltalin.SqlClient.Common
{
	/// <summary>
	/// Describes the columns or parameters of a statement, one slot per column, with per-cell
	/// values kept in a column-by-row grid. Column and row counts are stored as short, so counts
	/// above 32767 wrap when cast.
	/// </summary>
	internal sealed class FcSqlDA
	{
		public int ArraySize
		{
			get
			{
				return this.m_arraySize;
			}
			set
			{
				this.m_arraySize = value;
			}
		}

		public bool IsDescribeParamCalled
		{
			get
			{
				return this.m_isDescribeParamCalled;
			}
			set
			{
				this.m_isDescribeParamCalled = value;
			}
		}

		public string[] BaseTableNameArray
		{
			get
			{
				return this.m_baseTableNames;
			}
		}
		public string[] BaseColumnNameArray
		{
			get
			{
                return this.m_baseColumnNames;
			}
		}
		public short NRows
		{
			get
			{
				return this.m_nRows;
			}
		}
		
      
      /**
       *  the maximum field size.
       */
		public int MaxFieldSize
		{
			get
			{
				return m_maxFieldSize;
			}
			set
			{
				this.m_maxFieldSize = value;
			}
		}
		
     
		public short NColumns
		{
			get
			{
				return this.m_nColumns;
			}
			set
			{
				this.m_nColumns = value;
			}
		}
		
		public short NVars
		{
			get
			{
				return this.m_nVars;
			}
			set
			{
				this.m_nVars = value;
			}
		}
		
		public short VarnmSize
		{
			get
			{
				return this.m_varnmSize;
			}
			set
			{
				this.m_varnmSize = value;
			}
		}
		
    /**
     *  Returns the field user-defined names.
     *
     *  @return  the names of each field.
     *  @see     #setParameterNames
     */
		public string[] VarNameArray
		{
			get
			{
				return this.m_varNames;
			}
		}
		
    /**
     *  Returns the field table-name. 
     *
     *  @return  the table names of each field.
     *  
     */
		public string[] TableNameArray
		{
			get
			{
				return this.m_tableNames;
			}
		}
		
      
		/**
       *  Returns the field scales.
       *
       *  @return  the scale of each field.
       *  @see     #setScales
       */
		public short[] ScaleArray
		{
			get
			{
				return this.m_scales;
			}
		}
		
		/**  Returns the field precisions.
       *
       *  @return  the precision of each field.
       *  @see     #setScales
       */
		public short[] PrecisionArray
		{
			get
			{
				return this.m_precisions;
			}
		}
		const  short PRECISION_OF_BIGINT     = 19;
		const  short PRECISION_OF_DATE         = 10; 
		const  short PRECISION_OF_FLOAT         = 7;
		const  short PRECISION_OF_DOUBLE         = 15;  
		const  short PRECISION_OF_INTEGER      = 10;
		const  short PRECISION_OF_SMALLINT     = 5;
		const  short PRECISION_OF_TID         = 1;  
		const  short PRECISION_OF_TIME         = 8; 
		const  short PRECISION_OF_TINYINT     = 3;
		const  short PRECISION_OF_TIMESTAMP = 23;
		const  short PRECISION_OF_VARBINARY = 1;  
		const  short SCALE_OF_TIMESTAMP        = 3; 
		const  short SIZE_OF_DATE             = 4;
		const  short SIZE_OF_TIME             = 6;
		const  short SIZE_OF_TIMESTAMP         = 10; 
		const short  MAX_PRECISION             = 32;
		const short  MAX_SCALE                = 127;
		const  short c_item_varchar = 16;
		const  short c_item_varbinary = 32;
		const  short c_item_money = 64;
		bool m_isDescribeParamCalled;
		int m_maxFieldSize;

		/*
		 * The constructor for this member object.
		 *
		 * @param cols        The number of columns.
		 * @param rows        The number of rows.
		 */
		public FcSqlDA(int cols, int rows)
		{
			// Counts are narrowed to short. AllocateInnerArrays still receives the original int
			// values, so the grid can end up larger than the recorded counts.
			m_nColumns = (short)cols;
			m_nRows = (short)rows;
			m_arraySize = 0;
			AllocateInnerArrays(cols, rows);
			AllocateArrays(cols, rows);
		}
		// for preStatement
		public FcSqlDA()
		{
			// With zero columns no per-column arrays are created. Any Set or Get call is therefore
			// rejected by CheckFieldRange until SetParameterCount or Resize grows the object.
			AllocateArrays(0, 0);
		}

		void AllocateInnerArrays(int cols, int rows)
		{
			// If either dimension is zero the value grid is left as it was. That can be null,
			// which makes later cell access throw.
			if (cols != 0 && rows != 0)
			{
				m_values = new FcValue[cols,rows];
				m_ivalues = new sbyte[cols,rows];
            
         for (int i = 0; i < cols; i++)
			{
               for(int j = 0; j < rows; j++)
				{
                  // An indicator of -1 marks a cell as having no inline value. The static Write
                  // skips the value bytes for such cells.
                  this.m_ivalues[i, j] = -1;
               }
            }
			}
		}
   
      
		/// <summary>
		/// This replaces every per-column array, so descriptions set before a growing Resize are
		/// lost. The defaults below are applied even when cols is 0.
		/// </summary>
		void AllocateArrays(int cols, int rows)
		{
			if (cols != 0)
			{
				m_hostTypes = new FcSqlType[cols];
				m_scales = new short[cols];
				m_precisions = new short[cols];
				m_lengths = new int[cols];
				m_flags = new short[cols];
				m_outFlags = new bool[cols];
            
            
				m_varNames = new String[cols];
				m_rlengths = new int[cols];
            
				m_baseColumnNames = new String[cols];
				m_baseTableNames = new String[cols];
            
				m_paramTypes = new short[cols];
				// Desc-Param
				//for describe param
				m_tableNames = new String[cols];//for odbc
				m_odbcFlags = new short[cols];//for odbc
				m_dateIntPrecs = new short[cols];//for odbc
		}
			// The default name size and maximum field size are restored on every allocation,
			// including on a Resize that grows columns.
			m_varnmSize = 65;// MAX_VARNM_SZ
			m_maxFieldSize = 2000;
		}
   
   
		/**
       *  reset the DA. This is usually called when close() is called, 
       *  into free to free up the members of this object.
       * 
       *  @see    FcSqlStatement#close
       */
		public void Close()
		{
			// do nothing for now since we are pretty small.
		}

      /**
		*  Resize the members.
		*
		*  @param cols       The new number of columns.
		*  @param rows       The new number of rows.
		*/
		
		public void Resize(int cols, int rows)
		{
			// Column arrays are rebuilt only when columns grow. Shrinking keeps the larger arrays,
			// and the new count limits what CheckFieldRange allows.
			if (cols > m_nColumns)
			{
				AllocateArrays(cols, rows);
			}
			// The value grid is rebuilt whenever either dimension grows, which discards all stored
			// values and resets every indicator to -1.
			if (rows > m_nRows || cols > m_nColumns)
			{
				AllocateInnerArrays(cols, rows);
			}
			m_nColumns = (short)cols;
			m_nRows = (short)rows;
		}
      /**
       *  find the number of paraemeters in the sql string. The number of paramters
       *  is number of '?' and ':'. If this is greater than m_nColumns, call
       *  resize() to resize the DA appropriately. Then set m_nColumns and
       *  m_nVars to the number of parameters.
       *
       *  @param   sql       The sql.
       *  @see     #resize
       */
      
		public void SetParameterCount(String sql)
		{
			// Counts each ':' and '?' outside quotes as a placeholder. For example, "select * from
			// t where a = ? and b = ':x'" gives 1. An unterminated quote runs to the end of the
			// string, and the extra increment after the loop only moves i past len, which ends the
			// scan.
			int len = sql.Length;
			int i = 0;
			short nparams = 0;
			char ch;
			while (i < len)
			{
            ch = sql[i];
            switch (ch)
            {
               case ':':
               case '?':
                  nparams++;
                  i++;
                  break;
               case '"':
                  i++; // skip double quote
                  while (i < len && sql[i] != '"')
                     i++;
						i++;
                  break;
               case '\'':
                  i++; // skip single quote
                  while (i < len && sql[i] != '\'')
                     i++;
						i++;
                  break;
               default:
						i++;
                  break;
            }
			}
			// The object only grows here. A statement with fewer placeholders keeps its arrays but
			// has its count lowered, so indexes past the new count are rejected.
			if (nparams > m_nColumns)
			{
				Resize(nparams, m_nRows);
			}
			m_nVars = nparams;
			m_nColumns = nparams;
		}

		void NullError()
		{
			throw new FcSqlException(FcError.JDBC_ERR_BADARG);
		}
		
		public void CheckFieldRange(int fieldIndex)
		{
			if (fieldIndex < 0 || fieldIndex >= m_nColumns)
			{
				throw new FcSqlException(FcError.JDBC_ERR_INVCOL);
			}
		}
		
		public void SetType(int fieldIndex, FcSqlType type)
		{
         // Only acts when Unicode compatibility is on: Char and VarChar become NVarChar, and the
         // stored length is scaled by the character size. For example, a length of 10 becomes 20
         // when the size is 2. Other types, and any call with the flag off, leave the column
         // unchanged.
         if (FcSqlControlPacket.UnicodeCompatibility == 1)
         {
            CheckFieldRange(fieldIndex);
            switch (type)
            {
               case FcSqlType.VarChar:
               {
                  this.m_hostTypes[fieldIndex] = FcSqlType.NVarChar;
                  // The length is multiplied in place, so calling this twice on the same column
                  // doubles it again. Call it once, after the length is set.
                  this.m_lengths[fieldIndex] = this.m_lengths[fieldIndex] * FcSqlPacket.c_CHAR_SZ;
                  break;
				}
               case FcSqlType.Char:
               {
                  this.m_hostTypes[fieldIndex] = FcSqlType.NVarChar;
                  this.m_lengths[fieldIndex] = this.m_lengths[fieldIndex] * FcSqlPacket.c_CHAR_SZ;
                  break;
				}
            }
         }
		}
		
		
		public void SetLength(int fieldIndex, int length)
		{
			CheckFieldRange(fieldIndex);
			m_lengths[fieldIndex] = length;
		}

		public void SetPrecision(int fieldIndex, short precision)
		{
			CheckFieldRange(fieldIndex);
			m_precisions[fieldIndex] = precision;
		}

		public void SetScale(int fieldIndex, short scale)
		{
			CheckFieldRange(fieldIndex);
			m_scales[fieldIndex] = scale;
		}
		
		public void SetScale(int fieldIndex, int scale)
		{
			CheckFieldRange(fieldIndex);
			m_scales[fieldIndex] = (short)scale;
		}

		public void SetVarName(int fieldIndex, String VarName)
		{
			CheckFieldRange(fieldIndex);
			m_varNames[fieldIndex] = VarName;
		}
		
	
		public void SetRlength(int fieldIndex, int rlength)
		{
			CheckFieldRange(fieldIndex);
			m_rlengths[fieldIndex] = rlength;
		}

		public void SetBaseColumnName(int fieldIndex, String baseColumnName)
		{
			CheckFieldRange(fieldIndex);
			m_baseColumnNames[fieldIndex] = baseColumnName;
		}
		
	
		public void SetBaseTableName(int fieldIndex, String baseTableName)
		{
			CheckFieldRange(fieldIndex);
			m_baseTableNames[fieldIndex] = baseTableName;
		}

		// Desc-Param
		public void SetParamType(int fieldIndex, short paramType)
		{
			CheckFieldRange(fieldIndex);
			m_paramTypes[fieldIndex] = paramType;
		}
		// Desc-Param
		// for odbc
		public void SetTableName(int fieldIndex, String tableName)
		{
			CheckFieldRange(fieldIndex);
			m_tableNames[fieldIndex] = tableName;
		}
		//for odbc
		public void SetOdbcFlag(int fieldIndex, short odbcFlag)
		{
			CheckFieldRange(fieldIndex);
			m_odbcFlags[fieldIndex] = odbcFlag;
		}

		public void SetFlag(int fieldIndex, short flag)
		{
			CheckFieldRange(fieldIndex);
			m_flags[fieldIndex] = flag;
		}
		
	
		public void SetClength(int fieldIndex, int clength)
		{
			// do nothing currently
		}
		
      /**
       *  set the field type.
       *
       *  @param  fieldIndex  the field  index.
       *  @param  hostType    the type.
       *  @see    #getHostType
       */
		public void SetHostType(int fieldIndex, FcSqlType hostType)
		{
			CheckFieldRange(fieldIndex);
			m_hostTypes[fieldIndex] = hostType;
		}
		/// <summary>
		/// The first matching branch wins, and the CLR type of the value is tested before the
		/// requested SQL type. An int value is therefore always sent as Integer, even if sqlType
		/// asks for something else. No range check is made on columnIndex.
		/// </summary>
		public void SetHostTypes(int columnIndex, Object o, FcSqlType sqlType)
		{
			if (o is int || sqlType == FcSqlType.Integer)
			{
				m_hostTypes[columnIndex] = FcSqlType.Integer;
				m_lengths[columnIndex] = 4;
				// Precisions reported by describe-param are kept. Only when no description exists
				// is the default precision for the type filled in.
				if (!m_isDescribeParamCalled)
				{
					m_precisions[columnIndex] = PRECISION_OF_INTEGER;
				}
			}
			else if (o is long || sqlType == FcSqlType.BigInt)
			{
				m_hostTypes[columnIndex] = FcSqlType.BigInt;
				m_lengths[columnIndex] = 8;
				if (!m_isDescribeParamCalled)
				{
					m_precisions[columnIndex] = PRECISION_OF_BIGINT;
				}
			}
			else if (o is short || sqlType == FcSqlType.SmallInt)
			{
				m_hostTypes[columnIndex] = FcSqlType.SmallInt;
				// SmallInt is given a 4-byte length here, not 2.
				m_lengths[columnIndex] = 4;
				if (!m_isDescribeParamCalled)
				{
					m_precisions[columnIndex] = PRECISION_OF_SMALLINT;
				}
			}
			else if (o is sbyte || sqlType == FcSqlType.TinyInt)
			{
				m_hostTypes[columnIndex] = FcSqlType.TinyInt;
				m_lengths[columnIndex] = 1;
				if (!m_isDescribeParamCalled)
				{
					m_precisions[columnIndex] = PRECISION_OF_TINYINT;
				}
			}
			else if (o is bool || sqlType == FcSqlType.Bit)
			{
				m_hostTypes[columnIndex] = FcSqlType.Bit;
				m_lengths[columnIndex] = 1;
			}
			else if (o is decimal || sqlType == FcSqlType.Numeric)
			{
				m_hostTypes[columnIndex] = FcSqlType.Numeric;
				m_lengths[columnIndex] = 19;
				if (!m_isDescribeParamCalled)
				{
					m_precisions[columnIndex] = MAX_PRECISION;
				}
			}
			else if (o is float || sqlType == FcSqlType.SmallFloat)
			{
				m_hostTypes[columnIndex] = FcSqlType.SmallFloat;
				m_lengths[columnIndex] = 4;
				if (!m_isDescribeParamCalled)
				{
					m_precisions[columnIndex] = PRECISION_OF_FLOAT;
				}
			}
			else if ((((o is double || sqlType == FcSqlType.Float) || (sqlType == FcSqlType.SmallFloat))))
			{
				if (sqlType == FcSqlType.Unknown)
				{
					m_hostTypes[columnIndex] = FcSqlType.Float;
				}
				else
				{
					m_hostTypes[columnIndex] = sqlType;
				}
				m_lengths[columnIndex] = 8;
				if (!m_isDescribeParamCalled)
				{
					m_precisions[columnIndex] = PRECISION_OF_DOUBLE;
				}
			}
			else if (sqlType == FcSqlType.Date)
			{
				m_hostTypes[columnIndex] = sqlType;
				if (!m_isDescribeParamCalled)
				{
					m_lengths[columnIndex] = SIZE_OF_DATE;
					m_precisions[columnIndex] = PRECISION_OF_DATE;
				}
			}
			else if (sqlType == FcSqlType.Time)
			{
				m_hostTypes[columnIndex] = sqlType;
				if (!m_isDescribeParamCalled)
				{
					m_lengths[columnIndex] = SIZE_OF_TIME;
					m_precisions[columnIndex] = PRECISION_OF_TIME;
				}
			}
			else if (sqlType == FcSqlType.TimeStamp)
			{
				m_hostTypes[columnIndex] = sqlType;
				if (!m_isDescribeParamCalled)
				{
					m_lengths[columnIndex] = SIZE_OF_TIMESTAMP;
					m_precisions[columnIndex] = PRECISION_OF_TIMESTAMP;
					m_scales[columnIndex] = SCALE_OF_TIMESTAMP;
				}
			}
			else if (o is String)
			{
				// For binary columns the length is the character bytes plus one terminator plus 4.
				// For example, "abc" with a character size of 2 gives 3*2+2+4 = 12.
				if (m_hostTypes[columnIndex] == FcSqlType.Binary || m_hostTypes[columnIndex] == FcSqlType.VarBinary)
				{
					// for the null terminating char
					m_lengths[columnIndex] = ((String)o).Length * FcSqlPacket.c_CHAR_SZ + FcSqlPacket.c_CHAR_SZ + 4;
				}
				else
				{
					// Character bytes plus one terminator. For example, "abc" with a character
					// size of 1 gives 4. The length only grows, so a described or earlier larger
					// length is kept.
					int len = ((String)o).Length * FcSqlPacket.c_CHAR_SZ + FcSqlPacket.c_CHAR_SZ;
					// we should set the length to the larger of the two. Setting it to <= the max length
					// was causing an assert failure.
					if (len > m_lengths[columnIndex])
					{
						m_lengths[columnIndex] = len;
					}
				}
			}
			else if (o is System.IO.Stream || sqlType == FcSqlType.VarBinary)
			{
				m_hostTypes[columnIndex] = FcSqlType.VarBinary;
			}
			else if (sqlType == FcSqlType.Binary)
			{
				m_hostTypes[columnIndex] = FcSqlType.Binary;
			}
			else if (o is sbyte[])
			{
				//This is done because we are now using ArrayLists and in it the type is Object by default so we have to
				//make a provision to get the correct type.
				m_hostTypes[columnIndex] = FcSqlType.Binary;
				// binary data
				int i = ((sbyte[])o).Length + 4;
				if (i > m_lengths[columnIndex])
				{
					m_lengths[columnIndex] = i;
				}
			}
			else if (((sqlType == FcSqlType.LVarBinary) || (sqlType == FcSqlType.Blob) || (sqlType == FcSqlType.Char) || (sqlType == FcSqlType.VarChar)))
			{
				if (!m_isDescribeParamCalled)
				{
					m_hostTypes[columnIndex] = sqlType;
				}
			}
		}
		
		public FcSqlType GetHostType(int fieldIndex)
		{
			return m_hostTypes[fieldIndex];
		}
		
		/*
       * required for SqlDA interface.
       */
		public int GetLength(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_lengths[fieldIndex];
		}
		
		public short GetPrecision(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_precisions[fieldIndex];
		}
		
		
		public short GetScale(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_scales[fieldIndex];
		}
		
		public String GetVarName(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_varNames[fieldIndex];
		}
		
		public int GetClength(int fieldIndex)
		{
			return 0;
		}
		
		public int GetRlength(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_rlengths[fieldIndex];
		}
		// for odbc
		public String GetBaseColumnName(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_baseColumnNames[fieldIndex];
		}
		
		public String GetBaseTableName(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_baseTableNames[fieldIndex];
		}
		//Desc-Param
		public short GetParamType(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_paramTypes[fieldIndex];
		}
		
		public String GetParamName(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			String s = m_varNames[fieldIndex];
			if (s == null)
			{
				s = "";
			}
			return s;
		}
		//Desc-Param
		// for odbc
		public String GetTableName(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_tableNames[fieldIndex];
		}
		// for odbc
		public short GetOdbcFlag(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_odbcFlags[fieldIndex];
		}

		public short GetFlag(int fieldIndex)
		{
			CheckFieldRange(fieldIndex);
			return m_flags[fieldIndex];
		}
		
		public String GetTypeName(int fieldIndex)
		{
			FcSqlType t = GetHostType(fieldIndex);
			switch (t)
			{
				case FcSqlType.TinyInt: 
					return "tinyint";
				
				case FcSqlType.SmallInt: 
					return "smallint";
				
				case FcSqlType.Integer: 
					return "integer";
				
				case FcSqlType.BigInt: 
					return "bigint";
				
				case FcSqlType.SmallFloat: 
					return "real";
				
				case FcSqlType.Float: 
					return "double";
				
				case FcSqlType.Numeric: 
					return "decimal";
				
				case FcSqlType.Bit: 
					return "bit";
				
				case FcSqlType.Char: 
					return "char";
				
				case FcSqlType.VarChar: 
					return "varchar";
				
				case FcSqlType.NVarChar: 
					return "nvarchar";
				
				case FcSqlType.LVarChar: 
					return "lvarchar";
				
				case FcSqlType.Clob: 
					return "clob";
				
				case FcSqlType.Binary: 
					return "binary";
				
				case FcSqlType.VarBinary: 
					return "varbinary";
				
				case FcSqlType.LVarBinary: 
					return "lvarbinary";
				
				case FcSqlType.Blob: 
					return "blob";
				
				case FcSqlType.Date: 
					return "date";
				
				case FcSqlType.Time: 
					return "time";
				
				case FcSqlType.TimeStamp: 
					return "datetime";
			}
			throw new FcSqlException("Unknown type error " + t);
		}
		/**
       *  return the field index given the name of the column.
       *
       *  @param   name       the name of the column.
       *  @return  the field index.
       *  @throws  FcSqlException.
       *  @see     #setFields
       */
		public int GetFieldIndex(String name)
		{
			for (int i = 0; i < this.m_nColumns; i++)
			{
				// The name comparison ignores case. The first match wins, so duplicate names
				// always resolve to the lowest index.
				if (String.Compare(name, this.m_varNames[i], true) == 0)
				{
					return i;
				}
			}
			throw new FcSqlException(FcError.JDBC_ERR_INVCOL);
		}

      
   
      
		public void CheckRange(int columnIndex, int rowIndex)
		{
         if (columnIndex < 0 || columnIndex >= m_nColumns)
			{
				throw new FcSqlException(FcError.JDBC_ERR_INVCOL);
			}
         if (rowIndex < 0 || rowIndex >= m_nRows)
			{
				throw new FcSqlException(FcError.JDBC_ERR_INVROW);
			}
		}
      
      /**
       *  Returns true or false depending on if the value was null or not.
       *
       *  @param    columnIndex   the column index.
       *  @param    rowIndex      the row index.
       *  @return   true or false depending on if the value was null or not.
       *  @throws   FcSqlException
       */
		public bool WasNull(int columnIndex, int rowIndex)
		{
			CheckRange(columnIndex, rowIndex);
			if (m_values[columnIndex, rowIndex] == null || m_values[columnIndex, rowIndex].IsNull())
				return true;
			return false;
      }
      
      /**
       *  Set the value to be null for the given column and row index.
       *
       *  @param  columnIndex       the column index.
       *  @param  rowIndex          the row index.
       *  @param  sqlType            the sql type.
       *  @throws FcSqlException.
       */
		public void MakeNull(int columnIndex, int rowIndex, FcSqlType sqlType)
		{
			CheckRange(columnIndex, rowIndex);
			// A bare object matches none of the value-type tests, so the column's host type comes
			// only from sqlType.
			Object dummy = new Object();
			// A NULL can be any value. 
			SetHostTypes(columnIndex, dummy, sqlType);
			if (this.m_values[columnIndex, rowIndex] == null)
			{
				this.m_values[columnIndex, rowIndex] = new FcValue();
			}
			this.m_values[columnIndex, rowIndex].MakeNull();
			// The -1 indicator makes the static Write send no value bytes for this cell.
			this.m_ivalues[columnIndex, rowIndex] =-1;
		}

		public String GetString(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetString((int)GetScale(columnIndex));
		}
		
		public bool GetBoolean(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetBoolean();
		}
		
		public sbyte GetByte(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetByte();
		}

		public short GetShort(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetShort();
		}

		public int GetInteger(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetInteger();
		}

		public long GetLong(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetLong();
		}

		public float GetFloat(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetFloat();
		}

		public double GetDouble(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetDouble();
		}

		public Decimal GetDecimal(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetDecimal();
		}
		
		public byte[] GetBytes(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetBytes();
		}
		
		public DateTime GetDate(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetDate();
		}
		
		public TimeSpan GetTime(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetTime();
		}

		public DateTime GetTimeStamp(int columnIndex, int rowIndex)
		{
			FcValue v = GetNonNULLValue(columnIndex, rowIndex);
			return v.GetTimeStamp();
		}
		
		public FcValue GetValue(int columnIndex, int rowIndex)
		{
			// Creates an empty value on first access. Because of this, GetNonNULLValue never sees
			// null, and the typed getters do not raise NullError for a cell that was never set.
			if (this.m_values[columnIndex, rowIndex] == null)
			{
				this.m_values[columnIndex, rowIndex] = new FcValue();
			}
			return this.m_values[columnIndex, rowIndex];
		}

		public sbyte GetIValue(int columnIndex, int rowIndex)
		{
			return this.m_ivalues[columnIndex, rowIndex];
		}		
		
		private FcValue GetNonNULLValue(int columnIndex, int rowIndex)
		{
			FcValue v = GetValue(columnIndex, rowIndex);
			if (v == null)
			{
				NullError();
			}
			return v;
		}


      /**
       *  Set the value for the given column and row index. The value is
       *  stored with the host type of the column.
       *
       *  @param   columnIndex     the index for the column.
       *  @param  rowIndex        The index of the row.
       *  @param value object t value.
       */
		public void SetValue(int columnIndex, int rowIndex, Object value)
		{
			// The host type is read before CheckRange, so a column index outside the arrays throws
			// an index error instead of the invalid-column error.
			FcSqlType ht = this.m_hostTypes[columnIndex];
			CheckRange(columnIndex, rowIndex);
			if (value == null)
			{
				throw new FcSqlException("NULL value");
			}
			if (this.m_values[columnIndex, rowIndex] == null)
			{
				this.m_values[columnIndex, rowIndex] = new FcValue(value, 
				this.m_hostTypes[columnIndex]);
			}
			else
			{
				if (ht == FcSqlType.LVarBinary || ht == FcSqlType.LVarChar || ht == FcSqlType.Clob || ht == FcSqlType.Blob)
				{
					this.m_values[columnIndex, rowIndex].LongData = value;
				}
				else
				{
					this.m_values[columnIndex, rowIndex].Data = value;
				}
				this.m_values[columnIndex, rowIndex].HostType = ht;
			}
			// Long types (LVarBinary, LVarChar, Clob, Blob) get indicator -1, so the static Write
			// sends no inline value for them. All other types get 0 and are written inline.
			if (ht == FcSqlType.LVarBinary || ht == FcSqlType.LVarChar || ht == FcSqlType.Clob || ht == FcSqlType.Blob)
			{
				this.m_ivalues[columnIndex, rowIndex] =-1;
			}
			else
			{
				this.m_ivalues[columnIndex, rowIndex] = 0;
			}
		}
		
		public void SetIValue(int columnIndex, int rowIndex, sbyte ivalue)
		{
			CheckRange(columnIndex, rowIndex);
			this.m_ivalues[columnIndex, rowIndex] = ivalue;
		}

		/* 
		 * This is used in resultsets.
		 */
		internal Object GetObject(int columnIndex, int rowIndex)
		{
			CheckRange(columnIndex, rowIndex);
			if (m_values[columnIndex, rowIndex] != null)
			{
				// LVarBinary and Blob are returned as bytes. Every other type returns the raw
				// stored object.
				if (m_hostTypes[columnIndex] == FcSqlType.LVarBinary ||
					m_hostTypes[columnIndex] == FcSqlType.Blob)
				{
					return m_values[columnIndex, rowIndex].GetBytes();
				}
				else
				{
					return m_values[columnIndex, rowIndex].Data;
				}
			}
			return null;
		}
		/**
		 *  Marks the parameter as an output parameter.
		 */
		public void SetOutFlag(int paramIndex)
		{
			CheckFieldRange(paramIndex);
			m_outFlags[paramIndex] = true;
		}
		
      /**
       *  Return a flag to indicate if this is an inout parameter.
       *
       *  @param    paramIndex    the index of the parameter.
       *  @return   returns a boolean value.
       */
		public bool IsOutParam(int paramIndex)
		{
			CheckFieldRange(paramIndex);
			return m_outFlags[paramIndex];
		}

      /**
       *  Returns the FcStreamIn for the given index.
       *
       *  @  param   columnIndex    the column number.
       *  @  param   rowIndex       the row number.
       *  @  return  the FcStreamIn for the given index.
       */
		public FcStream GetInputStream(int columnIndex, int rowIndex)
		{
			CheckRange(columnIndex, rowIndex);
			return m_values[columnIndex, rowIndex].GetInputStream();
		}
		/**
		 *   Write the contents of this object on to the OutputStream.
		 *
		 *   @param   os      the output stream.
		 *   @throws   IOException
		 */
		public void Write(System.IO.Stream os)
		{
			// do nothing for now
		}
		
		/**
		 *  Read the contents of this object off the given stream.
		 *
		 *  @param  ist    the input stream.
		 *  @throws IOException
		 */
		public void Read(System.IO.Stream ist)
		{
			// do nothing. No one should call this method.
		}

  /**
    * Write the contents of this object on to the OutputStream.
    *
    * @param outSt    the FcStreamIn Object
    * @param DA  Data stored in SqlDA
    * @exception IOException
    */
	public static void Write(FcStream outSt, FcSqlDA DA)
{
	  // The column count is written as an int, while the row count is written with the short
	  // overload.
	  if(DA!=null)// If only data is passed.
      {
      int ncols = DA.NColumns;
      outSt.Write(ncols);
      for(int i = 0; i < ncols; i++)
      outSt.Write((int)(short)(DA.GetHostType(i)));
      outSt.Write(DA.NRows);
      for(int i = 0; i < ncols; i++)
      outSt.Write(DA.GetLength(i));
	  for (int i = 0; i < ncols; i++)
		outSt.Write((short) DA.GetIValue(i,0));
      for(int i = 0; i < ncols; i++)
      if(DA.GetIValue(i,0)!=-1)
      DA.GetValue(i,0).Write(outSt);
      }
      else
      outSt.Write(0);
}
		

		
		/**
       *  Is the given type a signed type?
       *
       *  @param   column     the sqlda column index.
       *  @return  true for signed numeric types.
       *  @throws  FcSqlException
       */
		public bool IsSigned(int column)
		{
         CheckFieldRange(column);
         FcSqlType t = GetHostType(column);
			switch (t)
			{
				case FcSqlType.Numeric: 
				case FcSqlType.SmallInt: 
				case FcSqlType.Integer: 
				case FcSqlType.BigInt: 
				case FcSqlType.SmallFloat: 
				case FcSqlType.Float: 
				case FcSqlType.TinyInt: 
					return true;
			}
			return false;
      }

      /**
       *  given the column's host type, return the .NET type name.
       *  Thus we return "String" for a char, "Int16" for a smallint, etc.
       *
       *  @param   column     the column index.
       *  @return  the .NET type name.
       */
		public String GetColumnClassName(int column)
		{
         FcSqlType hostType = GetHostType(column);
			switch (hostType)
			{
				case FcSqlType.TinyInt: 
					return "SByte";
				
				case FcSqlType.SmallInt: 
					return "Int16";
				
				case FcSqlType.Integer: 
					return "Int32";
				
				case FcSqlType.BigInt: 
					return "Int64";
				
				case FcSqlType.SmallFloat: 
					return "Float";
				
				case FcSqlType.Float: 
					return "Double";
				
				case FcSqlType.Numeric: 
					return "Decimal";
				
				case FcSqlType.Bit: 
					return "Boolean";
				
				case FcSqlType.Char: 
				case FcSqlType.LVarChar: 
				case FcSqlType.NChar: 
				case FcSqlType.NVarChar: 
				case FcSqlType.NCharCS: 
				case FcSqlType.NVarCharCS: 
				case FcSqlType.VarChar: 
				case FcSqlType.Clob: 
					return "String";
				
				case FcSqlType.Binary: 
				case FcSqlType.LVarBinary: 
				case FcSqlType.Blob: 
				case FcSqlType.VarBinary: 
					return "byte[]";
				
				case FcSqlType.Time: 
					return "TimeSpan";
				
				case FcSqlType.Date: 
				case FcSqlType.TimeStamp: 
					return "DateTime";
				
				default: 
					break;
				
			}
			return null;
		}

		short m_nVars;
		short m_nColumns;
		short m_nRows;
		FcValue[,] m_values;
		sbyte[,] m_ivalues;
		short[] m_precisions;
		short[] m_scales;
		FcSqlType[] m_hostTypes;
		int[] m_lengths;
		short[] m_flags;
		short m_varnmSize;
		String[] m_varNames;
		int[] m_rlengths;

		String[] m_baseColumnNames;
		String[] m_baseTableNames;
		//Desc-Param
		short[] m_paramTypes;

		String[] m_tableNames; //for odbc
		short[] m_odbcFlags;//for odbc
		short[] m_dateIntPrecs;
		int m_arraySize = 0;
		bool[] m_outFlags;
	}
}
