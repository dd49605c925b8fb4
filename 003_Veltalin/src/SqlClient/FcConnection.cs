using System;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    /// <summary>
    /// This class establishes a connection with veltaLinSQL server.
    /// An FcConnection object is normally retrived by using a 
    /// FcConnectionManager object so that a connection can be
    /// pooled and reused if allowed.
    /// The database is automatically opened while the connection
    /// is established.
    /// </summary>
    /// <seealso cref="FcConnectionManager"/>
    internal class FcConnection : FcSqlXApi
    {
        /// <summary>
        /// Of these constants only the two length limits are read in this file. Isolation levels go
        /// through the base as System.Data.IsolationLevel values.
        /// </summary>
        private const int TRANSACTIONLEVEL = 4;
        private const int DHXN_READ_UNCOMMITTED = 0;
        private const int DHXN_READ_COMMITTED = 1;
        private const int DHXN_REPEATABLE_READ = 2;
        private const int DHXN_SERIALIZABLE = 3;
        private const int DH_MAX_USERNAME_LEN = 64;
        private const int DH_DBOPTIONS_LEN = 100;

        private FcSqlCA m_consqlca;

        private bool m_isMidofTransaction;
        private bool m_isUnicodeServer;

        /// <summary>
        /// Create a connection with the default packet size and socket timeout.
        /// The connection is established when Open() is called.
        /// @param connectStr String : The server connection string.
        /// @param user      String : Server login name.
        /// @param passwd    String : Server password.
        /// </summary>
        public FcConnection(String connectStr, String userid, String passwd)
        {
            // Defaults are packet size 8192, fetch size 0, socket timeout 5 and empty database
            // options.
            Int_FcConnection(8192, 0,
                5, connectStr, userid, passwd, "");

        }
        /// <summary>
        /// Create a connection with the default packet size and socket timeout.
        /// The connection is established when Open() is called.
		/// @param connectStr String: The server connection string.
        /// @param user      String: Server login name.
        /// @param passwd    String : Server password.
        /// @param dbOptions String : Database options.  
        /// </summary>
        public FcConnection(String connectStr, String userid,
                            String passwd, String dbOptions)
        {
            Int_FcConnection(8192, 0,
                5, connectStr, userid,
                passwd, dbOptions);
        }
        public FcConnection(String connectStr, String userid,
                          String passwd, String dbOptions, int socktimeout)
        {
            Int_FcConnection(8192, 0,
                socktimeout, connectStr, userid, passwd, dbOptions);
        }
        public FcConnection(String connectStr, String userid,
                            String passwd, String dbOptions, int socktimeout, 
			    int packetSize, int fecthSize)
        {
            Int_FcConnection(packetSize, fecthSize, socktimeout,
            connectStr, userid, passwd, dbOptions);
        }
        /// <summary>
        /// Validates lengths before handing anything to Int_SQLXApi, so an over-long value is
        /// rejected before the base is set up.
        /// </summary>
        private void Int_FcConnection(int packetSize, int fecthSize, 
                                      int socktimeout, String connectStr,
                                      String userid, String passwd, String dbOptions)
        {
            m_consqlca = new FcSqlCA();
            // userid and passwd must not be null, because .Length is read on them directly. Only
            // dbOptions may be null.
            if (userid.Length > DH_MAX_USERNAME_LEN)
            {
                throw new FcSqlException(FcError.JDBC_ERR_BAD_USERNAME);
            }
            // The password shares the 64-character username limit.
            if (passwd.Length > DH_MAX_USERNAME_LEN)
            {
                throw new FcSqlException(FcError.JDBC_ERR_BAD_PASSWD);
            }
            // Database options may be at most 100 characters. Null skips the check.
            if (dbOptions != null && dbOptions.Length > DH_DBOPTIONS_LEN)
            {
                throw new FcSqlException(FcError.JDBC_ERR_BAD_DBOPTIONS);
            }

            Int_SQLXApi(packetSize, fecthSize, 
                        socktimeout, connectStr, userid, passwd, dbOptions);

        }
        /// <summary>
        /// Initialize a variable for transaction.
        /// </summary>
        internal new void InitTransaction()
        {
            base.InitTransaction();
        }
        /// <summary>
        /// Exceptions are swallowed because an exception escaping a finalizer terminates the
        /// process.
        /// </summary>
        ~FcConnection()
        {
            try
            {
                if (IsOpen())
                {
                    this.Close();
                }
            }catch(Exception)
            {
                
            }
        }
        /// <summary>
        /// Open a connection based on the data that was past
        /// in constructor.
        /// </summary>
        public void Open()
        {
            Connect();
            // Read only after Connect(), so IsUnicodeServer stays false until Open has run. A
            // compatibility value of 1 means Unicode.
            m_isUnicodeServer = (FcSqlControlPacket.UnicodeCompatibility ==
                                  1 ? true : false);
        }
        /// <summary>
        /// Close a connection. All resources used by the connection will be
	       /// freed. If a transaction is selected, which is neither committed
        /// nor rollbacked, an attempt for rollback will be made.
        /// </summary>
        public void Close()
        {
            // Every public operation locks on this object, so Disconnect cannot interleave with a
            // running call.
            lock(this)
            {
                Disconnect();
            }
        }
        /// <summary>
        /// This function returns true if the connection is already closed.
        /// </summary>
        /// <returns>True if the connection is closed otherwise false</returns>
        public bool IsClosed
        {
            get
            {
                // Monitor locks are re-entrant, so CheckConnection can use this property inside
                // methods already holding the lock.
                lock(this)
                {
                    return !IsOpen();
                }
            }
        }
        public bool IsUnicodeServer
        {
            get{return m_isUnicodeServer;}
        }

        /// <summary>
        /// Returns the first warning reported by calls on this Connection object.
        /// </summary>
        public FcSqlWarning GetWarnings()
        {
            // Only reflects calls that report into m_consqlca (Commit, Rollback, CloseCursor
            // here). ExecuteDirect and Execute report into the caller's SqlCA.
            String warning = m_consqlca.SqlWarn;
            FcSqlWarning warnings = null;
            // A non-null flag string must have at least 7 characters. Positions 0 and 5 are not
            // inspected.
            if (warning != null)
            {
                // The null checks keep only the first set flag, in this order: truncation,
                // compute, parameter mismatch, no WHERE clause, deadlock. For example, flags at
                // positions 2 and 6 yield only the compute warning.
                if (warning[1] == 'W' && warnings == null)
                {
                    warnings = new FcSqlWarning(FcError.JDBC_WAR_DATATRUN);
                }
                if (warning[2] == 'W' && warnings == null)
                {
                    warnings = new FcSqlWarning(FcError.JDBC_WAR_COMPUTE);
                }
                if (warning[3] == 'W' && warnings == null)
                {
                    warnings = new FcSqlWarning(FcError.JDBC_WAR_PARAMISMAT);
                }
                if (warning[4] == 'W' && warnings == null)
                {
                    warnings = new FcSqlWarning(FcError.JDBC_WAR_NOWHERECL);
                }
                if (warning[6] == 'W' && warnings == null)
                {
                    warnings = new FcSqlWarning(FcError.JDBC_WAR_DEADLOCK);
                }
            }
            // Null when SqlWarn is null or no checked position holds 'W'.
            return warnings;
        }

        /// <summary>
        /// Initialize transaction by using default transaction level
        /// which is ReadCommitted.
        /// </summary>
        public void Begin()
        {
            Begin(System.Data.IsolationLevel.ReadCommitted);
        }

        /// <summary>
        /// Initialize transaction by using specific isolation level.
        /// * @param il - the isolation level
        /// </summary>
        public void Begin(System.Data.IsolationLevel il)
        {
            lock(this)
            {
                CheckConnection();
                base.Begin(il);
                // Cleared so the isolation level can still be changed until the first statement
                // executes.
                m_isMidofTransaction = false;
            }
        }
        /// <summary>
        /// Commit the current transaction
        /// </summary>
        public void Commit()
        {
            lock(this)
            {
                CheckConnection();
                Commit(m_consqlca);
                m_isMidofTransaction = false; 
            }
        }
        /// <summary>
        /// Rollback the current transaction which is
        /// not committed.
        /// </summary>
        public void Rollback()
        {
            lock(this)
            {
                CheckConnection();
                Rollback(m_consqlca);
                m_isMidofTransaction = false;
            }
        }
        /// <summary>
        /// To set the transaction isolation level.
        /// * @param level - the isolation level.
        /// * @exception FcSqlException - if Transaction has been already started.
        /// </summary>
        public void SetTransactionIsolation(System.Data.IsolationLevel level)
        {
            lock(this)
            {
                // The flag is set by a successful Execute or any ExecuteDirect and cleared by
                // Begin, Commit and Rollback.
                if(!m_isMidofTransaction)
                {
                    CheckConnection();
                    SetIsolationLevel(level);
                }else
                {
                    throw new FcSqlException("Transaction isolation level cannot be set in the middle of Transaction", FcError.JDBC_ERR_GEN);
                }
            }
        }

        /// <summary>
        /// To get the transaction isolation level.
        /// </summary>
        public System.Data.IsolationLevel GetTransactionIsolation()
        {
            lock(this)
            {
                CheckConnection();
                return GetIsolationLevel();
            }
        }

        private void CheckConnection()
        {
            if (IsClosed)
                throw new FcSqlException(FcError.JDBC_ERR_NOCONN);
        }

        public int GetRowCount(FcStatement statement)
        {
            lock(this)
            {
                CheckConnection();

                int ret = -1;
                ret = NrRows(statement);

                // Zero rows is a valid count; only a negative result is an error.
                if (ret < 0)
                    throw new FcSqlException(FcError.JDBC_ERR_INVROW);
                return ret;
            }
        } 

        public bool HasResultSet(FcStatement statement)
        {
            lock(this)
            {
                CheckConnection();

                int ret = (int)GetStatementType(statement);
                // A negative statement type is rejected before the base is asked about result
                // sets.
                if (ret < 0)
                    throw new FcSqlException(FcError.JDBC_ERR_NORESULT);
                return base.HasResultSet(statement);
            }
        }
        public int ExecuteDirect(FcStatement statement, FcSqlDA outputDA,
                                 FcSqlCA l_sqlca, String cursorName, int api_type, int timeout)
        {
            lock(this)
            {
                // Timeout and cursor name are stored on the statement even if the connection check
                // below then throws.
                statement.StatementID.QueryTimeout = timeout;
                statement.CursorName = cursorName;
                CheckConnection();
                int ret = ExecDirect(statement, outputDA, l_sqlca, api_type);
                // From here on SetTransactionIsolation throws until Commit, Rollback or Begin.
                m_isMidofTransaction = true;
                return ret;
            }
        }
        public int Prepare(FcStatement statement,FcSqlDA inputDA,
                           FcSqlDA outputDA, int fetchSize)
        {
            lock(this)
            {
                CheckConnection();
                return base.Prepare(statement, inputDA, outputDA, fetchSize);
            }
        }
        public bool Execute(FcStatement statement, FcSqlDA inputDA, FcSqlCA l_sqlca)
        {
            lock(this)
            {
                CheckConnection();
                // A non-zero result returns false and leaves the transaction flag unchanged.
                if (base.Execute(statement, inputDA, l_sqlca) != 0)
                {
                    return false;
                }
                m_isMidofTransaction = true;
                return true;
            }
        }
        public void CloseCursor(FcStatement statement)
        {
            lock(this)
            {
                // Unlike the other operations, this silently does nothing on a closed connection
                // instead of throwing.
                if (!IsClosed)
                {
                    CloseCursor(statement, m_consqlca);
                }
            }
        }
    }
}
