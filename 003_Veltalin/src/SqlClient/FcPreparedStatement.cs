namespace Veltalin.SqlClient
{
    using System;

    using Veltalin.SqlClient.Common;

    /// <summary>
    /// Statement prepared on the server at construction, with a parameter descriptor that records
    /// each bound value, its host type and whether it must be streamed after execution.
    /// </summary>
    internal class FcPreparedStatement : FcStatement
    {
        protected FcSqlDA m_paramDA = null;
        private FcSqlCA m_prepstsqlca;            /* SqlCA for this statement */
        /// <summary>
        /// One flag per parameter; a non-OTHER statement runs only when every flag is set.
        /// </summary>
        private bool[] m_bound_flags;     /* boolean array to check all parameters */
        /// <summary>
        /// Marks long text or binary parameters whose values are sent by PutData after Execute.
        /// </summary>
        private bool[] m_need_data;      /* boolean array to check all parameters */
        /// <summary>
        /// Every setter writes into this row of the host buffers; nothing here changes it from 0.
        /// </summary>
        private int m_rowIndex = 0;               /* current row index in host buffers */
        private bool m_isBatchActivated = false;  /* is AddBatch method call? */

        private bool m_prepared = false;

        /*
        * Registers the OUT parameter in position parameterIndex to the
        * sqlType.
        *
        * @param parameterIndex The first parameter is 1, the second is 2,...
        * @param sqlType SQL type.
        * @eParam SQLException Catch if something wrong happen!
        */
        public void RegisterOutParameter(int parameterIndex, FcSqlType sqlType)
        {
            // Registering an OUT parameter also counts as binding it, so output-only positions
            // pass the bound check.
            this.m_paramDA.SetOutFlag(parameterIndex);
            this.m_paramDA.SetHostType(parameterIndex, sqlType);
            SetBoundFlag(parameterIndex);
        }

        /*
        * Registers the parameter in position parameterIndex to the
        * sqlType. This method must be called specially when the OUT parameter is
        * DECIMAL or NUMERIC.
        *
        * @param parameterIndex The first parameter is 1, the second is 2,...
        * @param sqlType SQL type.
        * @param scale is the number of digits after the decimal point.
        * @eParam SQLException Catch if type isn't DECIMAL neither NUMERIC or
        * another exception.
        */
        public void RegisterOutParameter(int parameterIndex, FcSqlType sqlType, int scale)
        {
            m_paramDA.SetOutFlag(parameterIndex);
            m_paramDA.SetHostType(parameterIndex, sqlType);
            m_paramDA.SetScale(parameterIndex, scale);
            SetBoundFlag(parameterIndex);
        }

        public bool IsNull(int parameterIndex)
        {
            return m_paramDA.WasNull(parameterIndex, 0);
        }

        public String GetString(int parameterIndex)
        {
            // Each getter accepts only positions registered as output and returns a type default
            // such as null, false, 0 or an empty date when the value was null.
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0)) 
            {
                return null;
            }
            return m_paramDA.GetString(parameterIndex, 0);
        }

        public bool GetBoolean(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return false;
            }
            return m_paramDA.GetBoolean(parameterIndex, 0);
        }

        public sbyte GetByte(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return 0;
            }
            return m_paramDA.GetByte(parameterIndex, 0);
        }

        public Int16 GetShort(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return 0;
            }
            return m_paramDA.GetShort(parameterIndex, 0);
        }

        public int GetInt(int parameterIndex)
        {
           
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return 0;
            }
            return m_paramDA.GetInteger(parameterIndex, 0);
        }

        public long GetLong(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return 0;
            }
            return m_paramDA.GetLong(parameterIndex, 0);
        }

        public float GetFloat(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return 0;
            }
            return m_paramDA.GetFloat(parameterIndex, 0);
        }

        public double GetDouble(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return 0;
            }
            return m_paramDA.GetDouble(parameterIndex, 0);
        }

        public decimal GetDecimal(int parameterIndex, int scale)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return new Decimal(0);
            }
            return m_paramDA.GetDecimal(parameterIndex, 0);
        }

        public byte[] GetBytes(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return null;
            }
            return m_paramDA.GetBytes(parameterIndex, 0);
        }

        public DateTime GetDate(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return new DateTime();
            }
            return m_paramDA.GetDate(parameterIndex, 0);
        }

        public TimeSpan GetTime(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return new TimeSpan();
            }
            return m_paramDA.GetTime(parameterIndex, 0);
        }

        public DateTime GetTimeStamp(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                return new DateTime();
            }
            return m_paramDA.GetTimeStamp(parameterIndex, 0);
        }

        public Object GetObject(int parameterIndex)
        {
            if (!m_paramDA.IsOutParam(parameterIndex))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }
            if (m_paramDA.WasNull(parameterIndex, 0))
            {
                // A null output value is returned as null.
                return null;
            }
            return m_paramDA.GetObject(parameterIndex, 0);
        }

        // only for internal use purposes
        public decimal GetDecimal(int parameterIndex)
        {
            // The scale argument is not used by the two-argument overload, so the value passed
            // here has no effect.
            return GetDecimal(parameterIndex, -475);
        }

        public void RegisterOutParameter(int paramIndex, FcSqlType sqlType, String typeName)
        {
            RegisterOutParameter(paramIndex, sqlType);
        }

        public void SetNull(String parameterName, int sqlType)
        {
            throw new FcSqlException(FcError.JDBC_ERR_NOTSUP);
        }

        public bool Prepared { get { return m_prepared; } set { m_prepared = value; } }

        /// <summary>
        /// Prepares on the server at once: the server may fill the parameter descriptor and the
        /// result set's output descriptor. If it did not describe parameters, a new descriptor is
        /// sized by counting markers in the SQL text.
        /// </summary>
        public FcPreparedStatement(FcConnection connexion, string sql, int fetchSize, int timeout)
            : base(connexion, sql, fetchSize, timeout)
        {
            StatementID.QueryTimeout = timeout;
            m_paramDA = new FcSqlDA(0, 1);
            m_paramDA.SetParameterCount(sql);
            m_prepstsqlca = new FcSqlCA();
            // The result set must exist before Prepare, because Prepare fills its output
            // descriptor.
            SetResultSet(CreateFcResultSet());
            Connection.Prepare(this, m_paramDA, GetCurrentResultSet().GetOutputDA(),
                                  fetchSize);

            if (!m_paramDA.IsDescribeParamCalled)
            {
                m_paramDA = new FcSqlDA(0, 0);
                m_paramDA.SetParameterCount(sql);
            }

            FcResultSet currentRs = GetCurrentResultSet();
            currentRs.SetMaxFieldSize(MaxFieldSize);
            currentRs.SetMaxRows(MaxRows);
            // Bound flags are sized after the final parameter descriptor is chosen, so their count
            // matches NColumns.
            ResetBoundFlags();
            m_prepared = true;
        }

        /*
         * Execute a prepared statement ...
         */
        public FcResultSet ExecuteQuery()
        {
            CheckConnection();
            /* Check if last cursor hasn't been closed to close it now... */
            CheckStatement();

            if (m_isBatchActivated)
                throw new FcSqlException(FcError.JDBC_ERR_BATCH_ACTIVE);

            // Statements of type OTHER skip the bound check because they are not expected to take
            // parameters.
            if (GetStatementType() != FcStatementType.SQL_OTHER)
            {
                /* check all bound flags */
                if (!GotAllBoundFlags())
                    throw new FcSqlException(FcError.JDBC_ERR_NOINS);
            }

            // A result set still open from the last run is closed before executing again.
            if (Connection.HasResultSet(this))
                GetCurrentResultSet().Close();
            bool putData = false;
            // Execute returns true when the server wants long values streamed; they must be sent
            // before the result set is read.
            putData = Connection.Execute(this, m_paramDA, m_prepstsqlca);
            if (putData)
                PutData();

            StatementID.CursorName = CursorName;

            /* Now, we can build a ResultSet */
            /* Problem, the connection can close the ResultSet */
            if (Connection.HasResultSet(this))
            {
                FcResultSet currentRs = GetCurrentResultSet();
                currentRs.SetMaxFieldSize(MaxFieldSize);
                currentRs.SetMaxRows(MaxRows);
                currentRs.ResizeResultDA();
                currentRs.InitResultSet();
                return currentRs;
            }
            throw new FcSqlException(FcError.JDBC_ERR_NORESULT);
        }

        /// <summary>
        /// Runs the statement, streams long values if asked, and returns the server's row count;
        /// the cursor is closed afterwards so the statement can run again.
        /// </summary>
        public int ExecuteNonQuery()
        {
            CheckConnection();
            /* Check if last cursor hasn't been closed to close it now... */
            CheckStatement();

            if (m_isBatchActivated)
                throw new FcSqlException(FcError.JDBC_ERR_BATCH_ACTIVE);

            if (GetStatementType() != FcStatementType.SQL_OTHER)
            {
                /* check all bound flags */
                if (!GotAllBoundFlags())
                    throw new FcSqlException(FcError.JDBC_ERR_NOINS);
            }

            bool putData;
            try
            {
                putData = false;
                putData = Connection.Execute(this, m_paramDA, m_prepstsqlca);
                if (putData)
                    PutData();
            }
            catch (FcSqlException e)
            {
                throw e;
            }
            // The count is read before the cursor closes, since closing may drop it.
            int returnedCnt = Connection.GetRowCount(this);
            CloseCursor(this);
            return returnedCnt;
        }

        public void SetNull(int parameterIndex, FcSqlType sqlType)
        {
            // Null is written into the current row with the given type, and the position counts as
            // bound.
            m_paramDA.MakeNull(parameterIndex, m_rowIndex, sqlType);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a boolean value. The driver converts
         * this to an SQL BIT value when it sends it to the database.
         * 
         * <LI> SQL BIT or
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetBoolean(int parameterIndex, bool x)
        {
            // set host type if message is PREPARE
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Unknown); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a byte value. The driver converts
         * this to an SQL TINYINT value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * byte
         * SQL TINYINT
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetByte(int parameterIndex, byte x)
        {
            // set host type if message is PREPARE
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.TinyInt); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a short value. The driver converts
         * this to an SQL SMALLINT value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * short
         * SQL SMALLINT
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetShort(int parameterIndex, short x)
        {
            // set host type if message is PREPARE
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.SmallInt); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to an int value. The driver converts
         * this to an SQL INTEGER value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * int
         * SQL INTEGER
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetInt(int parameterIndex, int x)
        {
            // set host type if message is PREPARE
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Integer); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        public void SetLong(int parameterIndex, long x)
        {
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.BigInt);
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        public void SetBigDecimal(int parameterIndex, decimal x)
        {
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Numeric); // PTS 1129583
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex); // PTS 1131512
        }

        /*
         * Sets the designated parameter to a float value. The driver converts
         * this to an SQL FLOAT value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * float
         * SQL FLOAT
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetFloat(int parameterIndex, float x)
        {
            // set host type if message is PREPARE
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Float); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a double value. The driver converts
         * this to an SQL FLOAT value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * double
         * SQL FLOAT
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetDouble(int parameterIndex, double x)
        {
            // set host type if message is PREPARE
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Float); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a String value. The driver converts
         * this to an SQL VARCHAR or LONGVARCHAR value (depending on the arguments
         * size relative to the driver's limits on VARCHARs) when it sends it to the
         * database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * String
         * SQL VARCHAR or LONGVARCHAR
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetString(int parameterIndex, String x)
        {
            // The host type is read before binding so a long or large object column is known to
            // need streaming; a null string is bound as null of that type.
            FcSqlType hostType = m_paramDA.GetHostType(parameterIndex);
            if (x != null)
            {
                m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Unknown); // PTS 1132996
                m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
                if (hostType == FcSqlType.LVarBinary || hostType == FcSqlType.LVarChar || // PTS 1133422
                        hostType == FcSqlType.Clob || hostType == FcSqlType.Blob) //PTS 1131324
                    SetNeedDataFlag(parameterIndex);
            }
            else
            {
                SetNull(parameterIndex, hostType);
            }
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to an array of bytes. The driver
         * converts this to an SQL VARBINARY or LONGVARBINARY (depending on the
         * argument's size relative to the driver's limits on VARBINARYs) when it
         * sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * byte[]
         * SQL VARBINARY or LONGVARBINARY
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetBytes(int parameterIndex, byte[] x)
        {
            FcSqlType hostType = m_paramDA.GetHostType(parameterIndex);
            if (x != null)
            {
                // Unlike SetString, this does not set the host type from the value, so the
                // prepared type is kept.
                m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
                if (hostType == FcSqlType.LVarBinary || hostType == FcSqlType.LVarChar || // PTS 1133422
                        hostType == FcSqlType.Clob || hostType == FcSqlType.Blob) //PTS 1131324
                    SetNeedDataFlag(parameterIndex);
            }
            else
            {
                SetNull(parameterIndex, hostType);
            }
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a date value. The driver
         * converts this to an SQL DATE value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * DateTime
         * SQL DATE
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */

        public void SetDate(int parameterIndex, DateTime x)
        {
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Date); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a time value. The driver
         * converts this to an SQL TIME value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * DateTime
         * SQL TIME
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetTime(int parameterIndex, DateTime x)
        {
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Time); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Sets the designated parameter to a timestamp value. The driver
         * converts this to an SQL TIMESTAMP value when it sends it to the database.
         * 
         * <P>
         * If the arguments are not type or SQL type compatible, this method or
         * some later method will throw SQLException at execution time.
         * </P>
         * 
         * <PRE>
         * Type Passed As
         * Argument Converted To
         * 
         * DateTime
         * SQL TIMESTAMP
         * 
         * @param parameterIndex
         *            the first parameter is 1, the second is 2, ...
         * @param x
         *            the parameter value
         * @exception SQLException
         *                if a database access error occurs
         */
        public void SetTimeStamp(int parameterIndex, DateTime x)
        {
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.TimeStamp); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        public void SetTimeSpan(int parameterIndex, TimeSpan x)
        {
            m_paramDA.SetHostTypes(parameterIndex, x, FcSqlType.Time); // PTS 1132996
            m_paramDA.SetValue(parameterIndex, m_rowIndex, x);
            SetBoundFlag(parameterIndex);
        }

        /*
         * Clears the current parameter values immediately.
         * <P>
         * In general, parameter values remain in force for repeated use of a
         * Statement. Setting a parameter value automatically clears its previous
         * value. However, in some cases it is useful to immediately release the
         * resources used by the current parameter values; this can be done by
         * calling clearParameters.
         *
         * @exception SQLException if a database error occurs
         */
        public void ClearParameters()
        {
            // Only the bound and need-data flags are reset; the stored values stay in the
            // descriptor until overwritten.
            ResetBoundFlags();
        }

        /*
        * Returns number of input parameters in the statement.
        *
        * @return number of input parameters in the statement.
        * @eParam FcSqlException Catch if estimation error occured.
        */
        public int GetNparams()
        {
            int retCode = 0;
            if (GetStatementType() != FcStatementType.SQL_OTHER)
            {
                retCode = m_paramDA.NColumns;
            }
            return retCode;
        }

        /// <summary>
        /// With no parameters both arrays become null; the other flag methods read NColumns first
        /// and never index them in that case.
        /// </summary>
        private void ResetBoundFlags()
        {
            int total_flags = m_paramDA.NColumns;

            if (total_flags != 0)
            {
                m_bound_flags = new bool[total_flags];
                m_need_data = new bool[total_flags];
                for (int i = 0; i < total_flags; i++)
                {
                    m_bound_flags[i] = false;
                    m_need_data[i] = false;
                }
            }
            else
            {
                m_bound_flags = null;
                m_need_data = null;
            }
        }

        /// <summary>
        /// Positions outside 0..NColumns-1 are ignored silently, so binding with a 1-based index
        /// equal to NColumns leaves no flag set.
        /// </summary>
        protected void SetBoundFlag(int paramIndex)
        {
            int total_flags = m_paramDA.NColumns;

            if (paramIndex >= 0 && paramIndex < total_flags)
            {
                m_bound_flags[paramIndex] = true;
            }
        }

        protected void SetNeedDataFlag(int paramIndex)
        {
            int total_flags = m_paramDA.NColumns;

            if (paramIndex >= 0 && paramIndex < total_flags)
            {
                m_need_data[paramIndex] = true;
            }
        }

        /// <summary>
        /// Zero parameters always counts as fully bound.
        /// </summary>
        private bool GotAllBoundFlags()
        {
            int total_flags = m_paramDA.NColumns;

            if (total_flags != 0)
            {
                for (int i = 0; i < total_flags; i++)
                {
                    if (!m_bound_flags[i]) return false;
                }
            }
            return true;
        }

        /**
        * Put Data BLOB or CLOB by access path.
        * Note: It substitutes ESQL PUT statement.
        */
        protected void PutData()
        {
            FcConnection conn = Connection;
            int putDataType; // just for sure
            for (int i = m_paramDA.NColumns - 1; i >= 0; i--)
            {
                if (m_need_data[i])
                {
                    switch (m_paramDA.GetHostType(i))
                    {
                        case FcSqlType.LVarBinary:  // PTS 1133422
                        case FcSqlType.Blob:    //PTS 1131324
                            //PTS-28-July-05
                            //1135458-cannot insert values in BLOB/CLOB bigger than 255 with PreparedStatements
                            if (conn.ServerMajorVersion > 9 || conn.BuildNumber > 13600)
                            {
                                putDataType = 15;
                            }
                            else
                            {
                                putDataType = 12;
                            }

                            break;
                        case FcSqlType.LVarChar:    // PTS 1133422
                        case FcSqlType.Clob:    //PTS 1131324
                            putDataType = 1;
                            break;
                        default:      // issue error message
                            throw new FcSqlException(FcError.JDBC_ERR_INTYPES);
                    }
                    // Both the stream and the string form of the value are handed over; which one
                    // is used is decided by the connection.
                    conn.PutData(this, m_paramDA.GetInputStream(i, 0), putDataType, m_paramDA.GetString(i, 0), 0);

                }
            }
        }

        public void SetNull(int paramIndex, FcSqlType sqlType, String typeName)
        {
            SetNull(paramIndex, sqlType);
        }


        public FcResultSetMetaData GetMetaData()
        {
            FcResultSet rset = GetResultSet();
            if (rset != null)
            {
                return rset.GetMetaData();
            }
            return null;
        }

        /// <summary>
        /// When parameters are not all bound, the server is asked to describe them first, so the
        /// metadata reflects server types.
        /// </summary>
        public FcParameterMetaData GetParameterMetaData()
        {
            if (!GotAllBoundFlags())
            {
                Connection.DescribeParam(this, m_paramDA, m_prepstsqlca);
            }
            return new FcParameterMetaData(m_paramDA);
        }
    }
}
