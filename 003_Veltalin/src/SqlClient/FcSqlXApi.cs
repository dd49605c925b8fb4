/*
 * Client-side connection object for a SQL server reached by TCP or shared memory: it parses a
 * connection string into port, host, database and SSL settings, opens a transport, attaches a
 * session, and then sends each statement request (execute, prepare, describe, open, fetch, close,
 * get and put data) as an RPC call through FcNetFnsCS. Connect must run first, because it builds
 * the transport, network, transaction and RPC handles that all later calls use; Disconnect drops
 * them again. Most statement methods go through SQLExec, which names the cursor, picks the RPC by
 * request type and turns FcSqlCA and FcStatus results into exceptions or an end-of-data code.
 * Cursor state (open flag, end-of-fetch flag, long-field flag) lives on the FcStatement and its
 * FcCursor, and ExecDirect, OpenCursor, Fetch and CloseCursor share it. Transactions are tracked
 * by a local flag plus the isolation level and abort bit on the transaction handle, and are ended
 * by a commit or abort request.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Veltalin.SqlClient;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    class FcSqlXApi
    {
        #region variables
        /// <summary>
        /// Transaction handle passed with every RPC; it carries the isolation level and the ABORT
        /// flag bit that EndXaction reads to choose between commit and abort.
        /// </summary>
        FcTmHdl m_transHandle;
        FcSqlNetworkImpl m_networkHandle;
        /// <summary>
        /// Either a socket transport (FcSqlTransportImpl) or a shared-memory one
        /// (FcSHMSSqlTransportImpl), depending on which path Connect took; Disconnect closes it.
        /// </summary>
        FcSqlTransport m_transportHandle;
        /// <summary>
        /// RPC function object used for attach, statement, get/put data and transaction requests;
        /// null until Connect and again after Disconnect, so those calls need an open connection.
        /// </summary>
        FcNetFnsCS m_RPCFnsHandle;
        FcNetInitCS m_RPCInitHandle;
        string m_dbName = "";
        /// <summary>
        /// Kept as a string from SetDB and converted on each read of Port.
        /// </summary>
        string m_portStr;
        /// <summary>
        /// When true, ExecDirect and Execute reject every statement type except SELECT and CALL.
        /// </summary>
        bool m_readOnlyFlag;
        string m_Host;
        string m_identification;
        string m_authentication;
        string m_dbOption;
        bool m_transactionActive;
        /// <summary>
        /// Counter handed out by GetStatementID; the first call returns 0.
        /// </summary>
        int m_statementID;
        /// <summary>
        /// Used as the socket receive and send buffer size in EstablishConnection.
        /// </summary>
        int m_packetSize = 8192;
        /// <summary>
        /// Connection-wide fetch size; Describe uses it only when its own fetchSize argument is 0.
        /// </summary>
        int m_fetchSize;
        /// <summary>
        /// Set by SetDB from an "ssl" prefix; Connect uses shared memory only for the no-SSL level,
        /// and FindSvr1 gets this level.
        /// </summary>
        int m_sslLevel;
        string m_ssltargetCN;
        bool m_autoCloseFlag;
        private bool m_xnOutstandingFlag;
        /// <summary>
        /// Replaced by the real major OS version in Connect; Describe lowers its fetch memory
        /// budget when this is below 6.
        /// </summary>
        private int m_osVersion = 6; // assuming windows vista or higher
        /// <summary>
        /// Timeout in seconds: EstablishConnection multiplies it by 1000 for the socket options,
        /// and ConnectSHM passes it as the login timeout.
        /// </summary>
        private int m_SOCKET_TIMEOUT;
        /// <summary>
        /// Holds the socket being built inside EstablishConnection; its finally block reads it
        /// together with m_connectException to decide whether to throw.
        /// </summary>
        private Socket m_clientSocket = null;
        private Exception m_connectException = null;
        private const string SUPER_USER = "admin";
        
        /// <summary>
        /// Both case settings are filled with fixed values by GetIDCase after a successful Connect.
        /// </summary>
        public string m_identifier_case;
        public string m_quoted_identifier_case;

        /// <summary>
        /// Revision part of the server version, read lazily: a VerMajor of 0 means the version has
        /// not been loaded, so GetVersion is run first.
        /// </summary>
        public int BuildNumber
        {
            get
            {
                // get server version
                if (m_serverVersion.VerMajor == 0)
                {
                    GetVersion();
                }
                return m_serverVersion.VerRevision;
            }
        }

        /// <summary>
        /// Lazily loads the version like BuildNumber; if GetVersion failed with an error other than
        /// "no function", VerMajor stays 0 and each read tries the server call again.
        /// </summary>
        public int ServerMajorVersion
        {
            get
            {
                // get server version
                if (m_serverVersion.VerMajor == 0)
                {
                    GetVersion();
                }
                return m_serverVersion.VerMajor;
            }
        }

        /// <summary>
        /// Formats as "V" + major + "." + minor, for example major 3 and minor 1 give "V3.1".
        /// </summary>
        public string ServerVersion
        {
            get
            {
                // get server version
                if (m_serverVersion.VerMajor == 0)
                {
                    GetVersion();
                }

                return "V" + m_serverVersion.VerMajor + "." + m_serverVersion.VerMinor;
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException when the port text from SetDB is not a number,
        /// and returns 0 when the text is null.
        /// </summary>
        public int Port
        {
            get { return Convert.ToInt32(m_portStr); }
        }

        public string DbName
        {
            get { return m_dbName; }
        }

        public string Host
        {
            get { return m_Host; }
        }

        public string UName
        {
            get { return m_identification; }
        }

        // set transaction outstanding flag
        // this flag is used by begin method to determine if there are changes
        // pending to be commited or rollbacked
        public bool XnOutstandingFlag
        {
            set { m_xnOutstandingFlag = value; }
        }

        /// <summary>
        /// True between Begin and the end of the transaction; Begin uses it to refuse a second,
        /// nested transaction.
        /// </summary>
        public bool TransactionActive
        {
            get
            {
                return m_transactionActive;
            }
        }

        /// <summary>
        /// Filled by GetVersion from the result row of the server version call: the text version,
        /// three numbers and a build date.
        /// </summary>
        protected struct p_ServerVersion
        {
            public string Version;
            public int VerMajor;
            public int VerMinor;
            public int VerRevision;
            public DateTime BuilDate;
        }

        // private data
        private bool m_connected = false;
        /// <summary>
        /// VerMajor == 0 is the "not loaded yet" marker that the version properties check before
        /// calling GetVersion.
        /// </summary>
        private p_ServerVersion m_serverVersion;
        /// <summary>
        /// Wrap-around counters advanced under lock by GetTimeHigh and GetTimeLow.
        /// </summary>
        private int m_time_high = 0;
        private short m_time_low = 0;
        #endregion
        // constructors
        public FcSqlXApi()
        {
        }

        #region constructors
        /// <summary>
        /// Uses the default 8192-byte packet size, a fetch size of 0 (let Describe compute it) and
        /// a 5 second socket timeout.
        /// </summary>
        public FcSqlXApi(string dbName, string userId, string passWd, string dbOption)
        {
            Int_SQLXApi(8192, 0, 5, dbName, userId, passWd, dbOption);
        }

        public FcSqlXApi(int socktimeout, string dbName, string userId, string passWd, string dbOption)
        {
            Int_SQLXApi(8192, 0, socktimeout, dbName, userId, passWd, dbOption);
        }

        /// <summary>
        /// Stores the settings only; no network work happens until Connect. SetDB parses dbName
        /// into port, host, database and SSL options, so a bad string fails here.
        /// </summary>
        protected void Int_SQLXApi(int packetSize, int fecthSize, int socktimeout, string dbName, string userId, string passWd, string dbOption)
        {
            m_SOCKET_TIMEOUT = socktimeout;
            SetDB(dbName);
            m_identification = userId;
            m_authentication = passWd;
            m_dbOption = dbOption;

            // All handles start as null and are created by Connect through ConnectSocket or
            // ConnectSHM.
            m_networkHandle = null;
            m_transHandle = null;
            m_transportHandle = null;
            m_packetSize = packetSize;
            m_fetchSize = fecthSize;
            m_time_high = 0;
            m_time_low = 0;
            m_xnOutstandingFlag = false;
            // Auto-close starts on and read-write mode starts on; SetConnectOption can change
            // both.
            m_autoCloseFlag = true;
            m_readOnlyFlag = false;
            m_transactionActive = false;
        }
        #endregion
        /// <summary>
        /// Probes the session by running "select 1" directly; any FcSqlException from the round
        /// trip reports the connection as unusable. The cast needs this instance to be an
        /// FcConnection.
        /// </summary>
        internal bool IsConnectionValid()
        {
            try
            {
                FcStatement stmt = new FcStatement((FcConnection)this, "", 0, 0);
                // One column and one row are enough to describe the single value the probe
                // returns.
                FcSqlDA output_sqlda = new FcSqlDA(1, (int)1); // the result set of select 1 is "1"
                FcSqlCA sqlca = new FcSqlCA();
                stmt.Statement = "select 1";
                // 2 is the query API mode, so ExecDirect does not reject the SELECT as it would in
                // execute-update mode.
                ExecDirect(stmt, output_sqlda, sqlca, 2/*query*/);
                
            }
            catch (FcSqlException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fixed values, set once per successful Connect.
        /// </summary>
        private void GetIDCase()
        {
            m_identifier_case = "IC_LOWER";
            m_quoted_identifier_case = "IC_SENSITIVE";
        }

        private void GetOsVersion()
        {
            // get client os version
            OperatingSystem osInfo = Environment.OSVersion;
            // Only the major number is kept; Describe compares it with 6.
            m_osVersion = osInfo.Version.Major;
        }

        /// <summary>
        /// Runs the server version procedure, fetches its single row and stores the text version,
        /// major, minor, revision and build date in m_serverVersion.
        /// </summary>
        private void GetVersion()
        {
            try
            {
                FcStatement stmt = new FcStatement((FcConnection)this, "", 0, 0);
                // A fetch size of 1 keeps Describe from sizing the result array for many rows,
                // since only one row comes back.
                stmt.FetchSize = 1;
                // Five columns: text version, major, minor, revision and build date text, read by
                // column index below.
                FcSqlDA output_sqlda = new FcSqlDA(5, 1);
                FcSqlCA sqlca = new FcSqlCA();

                stmt.Statement = "call fc_get_server_version()";
                ExecDirect(stmt, output_sqlda, sqlca,  2/*query*/);
                Fetch(stmt, output_sqlda, sqlca);

                // get version string
                m_serverVersion.Version = output_sqlda.GetString(0, 0);

                // get version number
                m_serverVersion.VerMajor = output_sqlda.GetInteger(1, 0);
                m_serverVersion.VerMinor = output_sqlda.GetInteger(2, 0);
                m_serverVersion.VerRevision = output_sqlda.GetInteger(3, 0);
                
                string strBuildDate = output_sqlda.GetString(4, 0);

                // The cursor is closed before the date is parsed, so a badly formed date does not
                // leave it open; that parse error is caught below and the numbers already read
                // stay set.
                CloseCursor(stmt, sqlca);

                // get build date
                m_serverVersion.BuilDate = DateTime.ParseExact(strBuildDate, "yyMMdd", CultureInfo.InvariantCulture);
            }
            catch (FcSqlException e)
            {
                // When the server lacks the version function, the major version is pinned to 9 so
                // the properties stop retrying; revision and minor stay 0, which PutData treats as
                // an old server.
                if (e.Error == FcError.DSN_SQL_ERR_NOFN)
                { 
                    m_serverVersion.VerMajor = 9;
                }
            }
            catch (System.Exception)
            {
                // do nothing
                //the server not accepting this call
                //we need to support it because is has the fix for some clients
                //so we need to check in this, but there is not server version
            }
        }

        /// <summary>
        /// Gives the connection a fresh transaction handle with default flags and isolation level.
        /// </summary>
        internal void InitTransaction()
        {
            m_transHandle = new FcTmHdl();
        }

        /*
          Connect to a c-treeACE database
        */
        public int Connect()
        {
            // status and sqlca collect the result of the attach request below.
            FcStatus status = new FcStatus();
            FcSqlCA sqlca = new FcSqlCA();
            bool connectedShm = false;

            // try connecting by shm
            // ssl doesn't work by shared memory, so
            // connect by sockets if ssl enabled
            if (m_sslLevel == FcNetConstants.SSL_OPT_NOSSL && CheckLocalConn())
            {
                connectedShm = ConnectSHM(m_SOCKET_TIMEOUT);
            }

            if (!connectedShm)
            {
                // Throws FcSqlException when the host cannot be reached, so Connect never goes on
                // without a transport.
                ConnectSocket();
            }

            // this establishes a session with the Server, by Optionally attaching to user selected Database
            // and by authenticating the user
            m_RPCFnsHandle.RemAttach(DbName, m_identification, m_authentication, m_dbOption, sqlca, status);
            if (status.Value != FcNetConstants.RC_SUCCESS)
            {
                // On a refused attach the handles are dropped and the server error in sqlca is
                // thrown; the transport itself is left for Disconnect to close.
                m_networkHandle = null;
                m_transHandle = null;
                throw new FcSqlException(sqlca);
            }

            // Marks the connection as open for IsOpen, then loads the identifier case settings and
            // the client OS version that Describe uses.
            m_connected = true;
            GetIDCase();
            GetOsVersion();

            return 0;
        }

        /// <summary>
        /// Decides whether the server is on this machine: true when any resolved server address is
        /// a loopback address or equals one of this host's own addresses. Any DNS failure gives
        /// false, which sends Connect to the TCP path.
        /// </summary>
        private bool CheckLocalConn()
        {
            try
            {
                IPAddress[] serverAddressList = Dns.GetHostAddresses(m_Host);
                IPAddress[] clientAddressList = Dns.GetHostAddresses(Dns.GetHostName());

                foreach (IPAddress serverIp in serverAddressList)
                {
                    if (IPAddress.IsLoopback(serverIp))
                    {
                        return true;
                    }

                    foreach (IPAddress localIp in clientAddressList)
                    {
                        if (serverIp.Equals(localIp))
                            return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Opens a TCP connection to Host and Port, wraps it in transport and network objects,
        /// creates the RPC handles and sends FindSvr1 with database name, user, SSL target and SSL
        /// level.
        /// </summary>
        public void ConnectSocket()
        {
            Socket conn = null;
            try
            {
                conn = EstablishConnection(Host, Port); 
                m_transportHandle = new FcSqlTransportImpl(conn);
                m_networkHandle = new FcSqlNetworkImpl(m_transportHandle);
            }
            catch (SocketException e)
            {
                // Socket errors become an invalid host error, FcSqlException passes through
                // unchanged, and any other exception becomes a network error.
                throw new FcSqlException("Unknown host " + e.Message, FcError.JDBC_ERR_INVHOST);
            }
            catch (FcSqlException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw new FcSqlException(e.Message, FcError.JDBC_ERR_NW);
            }

            // The RPC handles are built on the network object made above; Connect uses
            // m_RPCFnsHandle right after this returns.
            m_transHandle = new FcTmHdl();
            m_RPCFnsHandle = new FcNetFnsCS(m_networkHandle);
            m_RPCInitHandle = new FcNetInitCS(m_networkHandle);
            
            try
            {
                /* Need to set the database name before connecting */
                m_RPCInitHandle.FindSvr1(DbName, UName, m_ssltargetCN, m_sslLevel);

                // After FindSvr1 both socket timeouts go back to 0, which means no limit for a
                // .NET Socket, so the configured timeout covers only the setup exchange.
                conn.ReceiveTimeout = 0;
                conn.SendTimeout = 0;
            }
            catch (FcSqlException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Tries the shared-memory transport. A network failure returns false so Connect can fall
        /// back to TCP, but an FcSqlException from FindSvr1 is thrown and ends the connect attempt.
        /// </summary>
        private bool ConnectSHM(int login_timeout)
        {
            FcSHMSSqlTransportImpl shmConn = new FcSHMSSqlTransportImpl();
            try
            {
                shmConn.Connect(Host, Port, login_timeout);
            }
            catch (FcSqlNetworkException)
            {
                return false;
            }

            // Same handle setup as ConnectSocket, built on the shared-memory transport instead of
            // a socket.
            m_transportHandle = shmConn;
            m_networkHandle = new FcSqlNetworkImpl(shmConn);
            m_transHandle = new FcTmHdl();
            m_RPCFnsHandle = new FcNetFnsCS(m_networkHandle);
            m_RPCInitHandle = new FcNetInitCS(m_networkHandle);

            try
            {
                /* Need to set the database name before connecting */
                m_RPCInitHandle.FindSvr1(DbName, UName, m_ssltargetCN, m_sslLevel);
            }
            catch (FcSqlException e)
            {
                throw e;
            }
            return true;
        }

        /// <summary>
        /// Creates and connects the TCP socket. Every failure is collected in the catch block, and
        /// the finally block turns any failed or unconnected state into one FcSqlException with the
        /// socket error code.
        /// </summary>
        private Socket EstablishConnection(string host, int port)
        {
            try
            {
                m_clientSocket = null;
                m_connectException = null;
                
                // InterNetwork asks for an IPv4 address; GetIPAddress falls back to the first
                // address of any family.
                IPAddress ip = GetIPAddress(host, AddressFamily.InterNetwork);
                IPEndPoint serverIpEnd = new IPEndPoint(ip, port);

                m_clientSocket = new Socket(serverIpEnd.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                m_clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, m_packetSize);
                m_clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, m_packetSize);
                m_clientSocket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.Debug, 1);
                // The timeout field is in seconds and the socket options are in milliseconds: the
                // default of 5 gives 5000 ms.
                m_clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, m_SOCKET_TIMEOUT * 1000);
                m_clientSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_SOCKET_TIMEOUT * 1000);
                m_clientSocket.Connect(serverIpEnd);
           }
            catch (Exception e)
            {
                m_connectException = e;
            }
            finally
            {
                if (m_clientSocket == null || m_connectException != null || !m_clientSocket.Connected)
                {
                    throw new FcSqlException(m_connectException.Message, FcError.DSN_SOC_ERR /*"SOCKET ERROR"*/);
                }
            }
            return m_clientSocket;
        }

        /// <summary>
        /// Resolves a host name and returns the first address of the wanted family, else the first
        /// address of any family. If resolution throws, the text is parsed as a literal IP; when
        /// that also fails, the original resolution exception is rethrown.
        /// </summary>
        private IPAddress GetIPAddress(string dataSource, AddressFamily addressFamily)
        {
            IPAddress ip;
            try
            {
                // resolving hostname against DNS/hosts, updates utl, generates new ip for every new thread
                IPAddress[] addr = Dns.GetHostAddresses(dataSource);
                foreach (IPAddress address in addr)
                {
                    if (address.AddressFamily == addressFamily)
                    {
                        ip = address;
                        return ip;
                    }
                }
                // for ipv4 if only ipv6 address are available, use first available address
                ip = addr[0];
            }
            catch (Exception e)
            {
                // Dns.GetHostAddresses will only resolve host names, not ip addreses. Attempting to resolve ip
                try
                {
                    // parse ip address
                    ip = IPAddress.Parse(dataSource);
                }
                catch
                {
                    throw e;
                }

            }
            return ip;
        }
        /// <summary>
        /// Closes the transport and releases every handle, along with the stored user id and
        /// password. It sends no detach request and is a no-op for the transport when none exists.
        /// </summary>
        public int Disconnect()
        {
            // close socket
            if (m_transportHandle != null)
            {
                try
                {
                    m_transportHandle.Close();
                }
                catch (IOException e)
                {
                    // IO errors during close become a network error; the handles below are then
                    // left as they were, because the throw skips the rest of the method.
                    throw new FcSqlException(e.Message, FcError.JDBC_ERR_NW);
                }
            }

            // release resources
            m_transportHandle = null;
            m_networkHandle = null;
            m_transHandle = null;
            m_RPCFnsHandle = null;
            m_RPCInitHandle = null;            
            m_identification = null;
            m_authentication = null;

            m_transactionActive = false;
            m_connected = false;
            return 0;
        }

        /// <summary>
        /// Sends the pooled-close request; a failed request gives -1, otherwise the server status
        /// code is returned.
        /// </summary>
        public int DisconnectPooled()
        {
            FcStatus rc = new FcStatus();
            try
            {
                m_RPCFnsHandle.RemClosePooled(rc);
            }
            catch (FcSqlException)
            {
                return -1;
            }
            return rc.Value;
        }
        /*
          Dump the Server resident sp entries (fetch the entire set) to client memory
        */
        public int DumpSp(ref FcSQLProcInfo  PInfo)
        {
            FcStatus status = new FcStatus();
            try
            {
                m_RPCFnsHandle.RemStpDump(m_transHandle, ref PInfo, status);
            }
            catch (FcSqlException)
            {
                return -1;
            }
            return status.Value;
        }
        /*
          Deploy the entry on Server.
        */
        public int DeploySp(FcSQLProcInfo PInfo)
        {
            FcStatus status = new FcStatus();
            try
            {
                m_RPCFnsHandle.RemStpDeploy(m_transHandle, PInfo, status);
            }
            catch (FcSqlException e)
            {
                return (int)e.Error;
            }
            return status.Value;
        }
        /*
         Returns the internal attach ID, which pertains to this physical connection to the server.
        */
        public int GetAttachId()
        {
            return 0;
        }
		
        /*
         Implement IsOpen as the connection to the server can be closed in certain instances.
        */
        public bool IsOpen()
        {
            return m_connected;
        }
		
        #region unused methods
        /*
          Sets a Connection option, Auto-close, Access mode and Transaction level
        */
        protected int SetConnectOption(FcConnectOptions Option, int Value)
        {
            switch (Option)
            {
                case FcConnectOptions.CO_READONLY:
                    if (Value == (int)FcAccessMode.Readonly)
                    { 
                        m_readOnlyFlag = true;
                    }
                    else if (Value == (int)FcAccessMode.Readwrite)
                    {
                        m_readOnlyFlag = false;
                    }
                    break;
                case FcConnectOptions.CO_AUTOCLOSE:
                    if (Value == 1)
                    {
                        m_autoCloseFlag = true;
                    }
                    else if (Value == 0)
                    {
                        m_autoCloseFlag = false;
                    }
                    break;
                case FcConnectOptions.CO_TRANSACTIONLEVEL:
                    // The int is cast straight to FcIsolationLevel and stored on the transaction
                    // handle, which must already exist.
                    m_transHandle.IsolationLvl = new FcIsolationLvl((FcIsolationLevel)Value);
                    break;
                default:
                    throw new FcSqlException(FcError.JDBC_ERR_BADPARAM);
            }
            return 0;
        }
        /*
          Gets a Connection option, Auto-close, Access mode and Transaction level
        */
        protected int GetConnectOption(FcConnectOptions Option)
        {
            //return value is 1 for 'on' and 0 for 'off'
            switch (Option)
            {
                case FcConnectOptions.CO_READONLY:
                    if (m_readOnlyFlag)
                    { 
                        return 1;
                    }
                    return 0;
                case FcConnectOptions.CO_AUTOCLOSE:
                    if (m_autoCloseFlag)
                    { 
                        return 1;
                    }
                    return 0;
                case FcConnectOptions.CO_TRANSACTIONLEVEL:
                    return (int)(m_transHandle.IsolationLvl.IsolationLevel);
                default:
                    throw new FcSqlException(FcError.JDBC_ERR_BADPARAM);
            }
        }
        #endregion
        // NrRows returns the statement row count
        public int NrRows(FcStatement statement)
        {
            return statement.NRows;
        }

        // GetStatementType returns statetement type
        public FcStatementType GetStatementType(FcStatement statement)
        {
            return statement.GetStatementType();
        }

        // HasResultSet checks if the statement produces a result set
        public bool HasResultSet(FcStatement statement)
        {
            return statement.HasResultset;
        }

        /// <summary>
        /// Starts a transaction locally: no request is sent, only the active flag and the isolation
        /// level on the transaction handle change. The server work happens later through
        /// EndXaction.
        /// </summary>
        public int Begin(System.Data.IsolationLevel il)
        {
            if (m_transactionActive)
            {
                throw new FcSqlException("c-treeACE does not support nested transaction", FcError.JDBC_ERR_UNSUPOPERATION);
            }
            m_transactionActive = true;
            SetIsolationLevel(il);
            return 0;
        }

        /// <summary>
        /// Commit has no separate request: EndXaction sends an abort instead when MarkAbort has set
        /// the ABORT flag earlier.
        /// </summary>
        public int Commit(FcSqlCA sqlca)
        {
            EndXaction(sqlca);
            return 0;
        }

        /// <summary>
        /// Ends the transaction with one request, chosen by the ABORT bit of the handle's flags,
        /// then clears the active and outstanding flags. With no transaction handle (before Connect
        /// or after Disconnect) it does nothing and returns 0.
        /// </summary>
        public int EndXaction(FcSqlCA sqlca)
        {
            if (m_transHandle == null)
            {
                return 0;
            }

            if ((m_transHandle.m_transFlags & (int)FcTransFlags.ABORT) != 0)
            {
                TmExec(FcClRqTypes.SQLM_ABORT_TRANS, sqlca);
            }
            else
            {
                TmExec(FcClRqTypes.SQLM_COMMIT_TRANS, sqlca);
            }

            m_transactionActive = false;
            XnOutstandingFlag = false;

            return 0;
        }

        /// <summary>
        /// Rollback marks the transaction for abort on the server first, so the EndXaction call
        /// that follows sees the ABORT bit and sends the abort request.
        /// </summary>
        public int Rollback(FcSqlCA sqlca)
        {
            MarkAbort(sqlca);
            EndXaction(sqlca);
            return 0;
        }

        private int MarkAbort(FcSqlCA sqlca)
        {
            // The bit is set locally before the request, so EndXaction chooses abort even if this
            // mark request throws.
            m_transHandle.m_transFlags |= (int)FcTransFlags.ABORT;
            TmExec(FcClRqTypes.SQLM_MARK_ABORT, sqlca);
            return 0;
        }

        /// <summary>
        /// Runs a statement in one request, then describes its output when an output sqlda is given
        /// and marks the statement as holding an open result set for SELECT and for a CALL with
        /// columns. The body runs under a lock on this connection.
        /// </summary>
        public int ExecDirect(FcStatement stmt, FcSqlDA output_sqlda, FcSqlCA sqlca, int api_type)
        {
            lock (this)
            {
                // Check if queries are being executed in executeUpdate mode
                if ((api_type == FcApiType.EXECUTE_UPDATE_MODE) /*Execute Update*/
                    && (stmt.GetStatementType() == FcStatementType.SQL_SELECT))
                {
                    throw new FcSqlException("SELECT not supported for executeUpdate", FcError.JDBC_ERR_GEN);
                }

                // In read-only mode only SELECT and CALL may run; everything else is refused
                // before any request is sent.
                if ((stmt.GetStatementType() != FcStatementType.SQL_SELECT) &&
                    (stmt.GetStatementType() != FcStatementType.SQL_CALL) && m_readOnlyFlag)
                {
                    throw new FcSqlException("Statement execution cancelled as connection is in readonly mode", FcError.JDBC_ERR_GEN);
                }

                SQLExec(stmt, FcClRqTypes.SQLM_EXECDIRECT1, null, null, sqlca);

                // SqlErrd[2] holds the affected row count from the server; for result-producing
                // statements it is reset to 0 below so Fetch can count rows.
                stmt.NRows = sqlca.SqlErrd[2];
                if (output_sqlda != null)
                {
                    // stmt.MaxRows is passed as the fetch size, so Describe uses MaxRows when it
                    // is nonzero and computes an array size from the row width when it is 0.
                    Describe(stmt, output_sqlda, sqlca, stmt.MaxRows);
                }

                // CALL may contain result set
                if ((stmt.GetStatementType() == FcStatementType.SQL_SELECT) ||
                    ((stmt.GetStatementType() == FcStatementType.SQL_CALL) &&
                    (stmt.NColumns > 0)))
                {
                    // Row count used to be output by execDirect for Select,
                    // but this prevents the row count from being available on fetch calls.
                    stmt.SetOpen();
                    stmt.NRows = 0;
                    stmt.DoHaveResultSet();
                }

                // Marks pending changes, which EndXaction clears.
                m_xnOutstandingFlag = true;
                return 0;
            }

        }

        /// <summary>
        /// Prepares the statement on the server under the connection lock, describes its parameters
        /// and its output columns when the sqldas are given, and records pending changes. Errors
        /// are reported by exception; the local sqlca is not returned.
        /// </summary>
        public int Prepare(FcStatement stmt, FcSqlDA input_sqlda, FcSqlDA output_sqlda, int fetchSize)
        {
            lock (this)
            {
                FcSqlCA sqlca = new FcSqlCA();
                SQLExec(stmt, FcClRqTypes.SQLM_PREPARE, null, null, sqlca);

                if (input_sqlda != null)
                {
                    try
                    {
                        DescribeParam(stmt, input_sqlda, sqlca);
                        input_sqlda.IsDescribeParamCalled = true;
                        
                    }
                    catch (FcSqlException)
                    {
                        // IsDescribeParamCalled stays false when describing fails, so callers can
                        // tell the input sqlda has no valid shape; the exception is rethrown.
                        input_sqlda.IsDescribeParamCalled = false;
                        throw;
                    }
                }

                if (output_sqlda != null)
                {
                    Describe(stmt, output_sqlda, sqlca, fetchSize);
                }
                m_xnOutstandingFlag = true;
                return 0;
            }
        }

        /// <summary>
        /// Executes a prepared statement: SELECT opens a cursor, a CALL with bind variables runs
        /// and then opens a cursor when it has output columns, and other statements run with their
        /// bind variables and report the row count.
        /// </summary>
        public int Execute(FcStatement stmt, FcSqlDA input_sqlda, FcSqlCA sqlca)
        {
            if ((stmt.GetStatementType() != FcStatementType.SQL_SELECT) &&
                (stmt.GetStatementType() != FcStatementType.SQL_CALL) && m_readOnlyFlag)
            {
                throw new FcSqlException("Statement execution cancelled as connection is in readonly mode", FcError.JDBC_ERR_GEN);
            }

            // Everything but SELECT needs a cursor with a statement id and statement, set up by
            // Prepare.
            if (stmt.GetStatementType() != FcStatementType.SQL_SELECT)
            {
                // requires prepared statement
                FcCursor cursor = stmt.Cursor;

                // invalid cursor, internal error
                if ((cursor == null) || (cursor.StmtId == null) || (cursor.Stmt == null))
                {
                    throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
                }

                // only send bind variables if exists
                if (input_sqlda != null)
                {
                    // Both branches send the same execute request; for SQL_OTHER the statement
                    // text goes along with the variables, because DescribeParam skips it.
                    if (stmt.GetStatementType() != FcStatementType.SQL_OTHER)
                    {
                        int ret = 0;

                        ret = SQLExec(stmt, FcClRqTypes.SQLM_EXECUTE,
                            input_sqlda, null, sqlca);

                        if (ret != 0)
                        {
                            return ret;
                        }
                    }
                    else
                    {
                        // exec immediate
                        int ret = 0;

                        // send the statement string together with variables
                        ret = SQLExec(stmt, FcClRqTypes.SQLM_EXECUTE,
                            input_sqlda, null, sqlca);

                        if (ret != 0)
                        {
                            return ret;
                        }
                    }

                    // A CALL whose Describe found output columns is opened as a cursor, like a
                    // SELECT; a CALL without columns returns here, so its row count is not
                    // updated.
                    if (stmt.GetStatementType() == FcStatementType.SQL_CALL)
                    {
                        if (stmt.NColumns > 0)
                        {
                            OpenCursor(stmt, input_sqlda, sqlca);

                            stmt.DoHaveResultSet();
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
            else
            {
                OpenCursor(stmt, input_sqlda, sqlca);
            }

            // Non-query statements take their affected row count from sqlca; SELECT and CALL are
            // marked as having a result set instead.
            if (stmt.GetStatementType() != FcStatementType.SQL_SELECT &&
                (stmt.GetStatementType() != FcStatementType.SQL_CALL))
            {
                stmt.NRows = sqlca.SqlErrd[2];
            }
            else
            {
                stmt.DoHaveResultSet();
            }

            return 0;
        }

        /// <summary>
        /// Asks the server for the parameter layout of a prepared statement and records the
        /// parameter count on both the sqlda and the statement. SQL_OTHER statements are not
        /// described and get a count of 0.
        /// </summary>
        public int DescribeParam(FcStatement stmt, FcSqlDA input_sqlda, FcSqlCA sqlca)
        {
            //describe not available for immediate exec
            if (stmt.GetStatementType() != FcStatementType.SQL_OTHER)
            {
                FcCursor cursor = stmt.Cursor;

                // invalid cursor, internal error
                if ((cursor == null) || (cursor.StmtId == null) || (cursor.Stmt == null))
                {
                    throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
                }

                SQLExec(stmt, FcClRqTypes.SQLM_DESCRIBE_PARAM,
                    input_sqlda, null, sqlca);

                short vars = input_sqlda.NVars;
                // A negative NVars is read as the needed column count: a sqlda sized for 1
                // parameter that gets NVars -3 is resized to 3 columns and described again.
                if (vars < 0)
                {
                    input_sqlda.Resize((short)(-vars), input_sqlda.NRows);

                    SQLExec(stmt, FcClRqTypes.SQLM_DESCRIBE_PARAM,
                        input_sqlda, null, sqlca);
                }

                input_sqlda.NColumns = input_sqlda.NVars;
                stmt.NParams = input_sqlda.NColumns;
            }
            else
            {
                //describe not available, update array size to 0
                input_sqlda.NColumns = 0;
                stmt.NParams = 0;
            }
            return 0;
        }

        /// <summary>
        /// Describes the output columns of a SELECT or CALL, resizing the sqlda when it is too
        /// small, and sets the row array size used for block fetches. Other statement types are
        /// left untouched and return 0.
        /// </summary>
        public int Describe(FcStatement stmt, FcSqlDA output_sqlda, FcSqlCA sqlca, int fetchSize)
        {
            //if statement is select or exec proc
            if (stmt.GetStatementType() == FcStatementType.SQL_SELECT ||
                stmt.GetStatementType() == FcStatementType.SQL_CALL)
            {
                FcCursor cursor = stmt.Cursor;

                // invalid cursor, internal error
                if ((cursor == null) || (cursor.StmtId == null) || (cursor.Stmt == null))
                {
                    throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
                }

                SQLExec(stmt, FcClRqTypes.SQLM_DESCRIBE,
                    null, output_sqlda, sqlca);

                // check to see if output sqlda needs to be resized
                short vars = output_sqlda.NVars;
                int nrows = output_sqlda.NRows;

                // Same negative-count resize rule as DescribeParam: NVars -5 means 5 columns, so
                // the sqlda grows to 5 and the describe request is sent again.
                if (vars < 0)
                {
                    output_sqlda.Resize((short)(-vars), nrows);

                    SQLExec(stmt, FcClRqTypes.SQLM_DESCRIBE,
                        null, output_sqlda, sqlca);
                }

                output_sqlda.NColumns = output_sqlda.NVars;
                bool readForUpdate = false;
                int fetchMaxMemory = 64000;

                if (m_osVersion < 6)
                {
                    fetchMaxMemory = 6400;	// NT name limitation
                }

                // A SELECT FOR UPDATE is fetched one row at a time: array size 1 and the sqlda is
                // shrunk to one row, which also skips the fetch size computation below.
                if (sqlca.CommandFunction.Equals("SELECT FOR UPDATE") || sqlca.DynamicFunction.Equals("SELECT FOR UPDATE"))
                {
                    readForUpdate = true;
                    output_sqlda.ArraySize = 1;
                    output_sqlda.Resize((short)(output_sqlda.NColumns), 1);
                }

                //increase fetchSize to improve performance
                if (!readForUpdate)
                {
                    // The row width is the sum of the column lengths; with no width (0 columns or
                    // 0 lengths) the array keeps its current size.
                    int nColumns = output_sqlda.NColumns;
                    int rowsize = 0;
                    for (int i = 0; i < nColumns; i++)
                    {
                        rowsize += output_sqlda.GetLength(i);
                    }
                    if (rowsize > 0)
                    {
                        int fetchSizeL;
                        // Priority is the argument, then the connection's fetch size, then the
                        // memory budget divided by the row width: columns of length 4, 20 and 100
                        // give 124 bytes, so 64000 / 124 = 516 rows, or 6400 / 124 = 51 rows on an
                        // OS major version below 6.
                        if (fetchSize != 0)
                        {
                            fetchSizeL = fetchSize;
                        }
                        else if (m_fetchSize != 0)
                        {
                            fetchSizeL = m_fetchSize;
                        }
                        else
                        {
                            fetchSizeL = fetchMaxMemory / rowsize;
                        }

                        // Every choice is clamped to 1..16384: a 2-byte row gives 32000 and is cut
                        // to 16384, and a row wider than the budget gives 0 and becomes 1.
                        if (fetchSizeL > 16384)
                        {
                            fetchSizeL = 16384;
                        }
                        else if (fetchSizeL < 1)
                        {
                            fetchSizeL = 1;
                        }

                        output_sqlda.Resize(nColumns, fetchSizeL);
                        output_sqlda.ArraySize = fetchSizeL;
                    }
                }
                // ExecDirect and Execute read this count to tell whether a CALL returns a result
                // set.
                stmt.NColumns = output_sqlda.NColumns;
            }

            return 0;
        }

        // equivalent to the calls exec followed by open, but issues just one call to the server
        // the parameters sqlca and insqlda must be provided
        public int OpenCursor(FcStatement stmt, FcSqlDA input_sqlda, FcSqlCA sqlca)
        {
            // Sends one OPEN request and marks the statement open with a row count of 0. An
            // already open cursor is closed first, so calling this twice reopens rather than
            // fails.
            FcCursor cursor = stmt.Cursor;

            // cursor seems to be open, issue a close first
            if (stmt.IsOpen)
            {
                CloseCursor(stmt, sqlca);
            }

            // invalid cursor, internal error
            if ((cursor == null) || (cursor.StmtId == null) || (cursor.Stmt == null))
            {
                throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
            }

            // the check here on is_dynamic in well unnecessary
            // since input sqldas are inout and not null only if bind
            // variables are provided - however during the embedded
            // sql implementation we decided to pass the input sqlda
            // instead of NULL sqlda for non-bind variable case (bcos
            // it is sort of safer) and hence, use this check
            // hardcoded values work be cos a follow up exec will
            // already have check if they were needed or not
            if (!cursor.IsDynamic && input_sqlda == null)
            {
                SQLExec(stmt, FcClRqTypes.SQLM_OPEN1,
                    cursor.Insqlda, null, sqlca);
            }
            else
            {
                SQLExec(stmt, FcClRqTypes.SQLM_OPEN1,
                    input_sqlda, null, sqlca);
            }

            stmt.SetOpen();
            stmt.NRows = 0;

            return 0;
        }

        /// <summary>
        /// Closes an open cursor and marks the statement closed; a statement that is not open
        /// returns 0 with no request.
        /// </summary>
        public int CloseCursor(FcStatement stmt, FcSqlCA sqlca)
        {
            if (!stmt.IsOpen)
            {
                return 0;
            }

            FcCursor cursor = stmt.Cursor;
            // invalid cursor, internal error
            if ((cursor == null) || (cursor.StmtId == null) || (cursor.Stmt == null))
            {
                throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
            }

            // When the last fetch already hit end of data and there are no long fields, no close
            // request is sent: the end flag is reset and the sqlca error cleared so the statement
            // can be reused.
            if (cursor.Fetch_flag == TDH_Constants.NOT_FOUND && !cursor.Long_flds_exist)
            {
                // the only way to get here is if the fetchrid request is cancelled
                // by the fetch request
                cursor.Fetch_flag = 0;
                sqlca.ErrorCode = 0;
            }
            else 
                try
                {
                    SQLExec(stmt, FcClRqTypes.SQLM_CLOSE,
                        null, null, sqlca);
                }
                catch (FcSqlException e)
                {
                    //"Cannot Close FTypeCursor; cursor is not open" should be ignored here
                    if (e.Error != FcError.JDBC_ERR_CLOSENOTOPEN) throw;
                }

            stmt.SetClose();
            return 0;
        }

        // fetch one row
        public bool Fetch(FcStatement stmt, FcSqlDA inout_sqlda, FcSqlCA sqlca)
        {
              // one row at a time
            int vars = inout_sqlda.NColumns;

            if (vars > 0)
            {
                FcCursor cursor = stmt.Cursor;

                // invalid cursor, internal error
                if ((cursor == null) || (cursor.StmtId == null) || (cursor.Stmt == null))
                {
                    throw new FcSqlException(FcError.JDBC_ERR_INTERNAL);
                }

                //check if metadata has long fields
                if (cursor.First_fetch)
                {
                    int colCount = inout_sqlda.NVars;
                    for (int i = 0; i < colCount; i++)
                    {
                        FcSqlType hostType = inout_sqlda.GetHostType(i);
                        if ((hostType == FcSqlType.LVarBinary) ||
                            (hostType == FcSqlType.LVarChar) ||
                            (hostType == FcSqlType.Blob) ||
                            (hostType == FcSqlType.Clob))
                        {
                            cursor.Long_flds_exist = true;
                            break;
                        }
                    }
                }
                int result;
                if (cursor.Long_flds_exist)
                {
                    result = SQLExec(stmt, FcClRqTypes.SQLM_FETCH,
                            inout_sqlda, null, sqlca);
                } 
                else
                {
                    result = SQLExec(stmt, FcClRqTypes.SQLM_FETCH1,
                            inout_sqlda, null, sqlca);
                }

                if (cursor.First_fetch)
                {
                    // An empty result (end of data with zero rows) on the first fetch clears the
                    // long-field flag, so CloseCursor can skip its close request for this cursor.
                    if (sqlca.ErrorCode == TDH_Constants.NOT_FOUND && sqlca.SqlErrd[2] == 0)
                    {
                        cursor.Long_flds_exist = false;
                    }
                    cursor.First_fetch = false;
                }
                // After each fetch the statement row count follows SqlErrd[2] from the server.
                stmt.NRows = sqlca.SqlErrd[2];
                if (result == TDH_Constants.NOT_FOUND)
                {
                    return false;
                }
            }
            else if (vars == 0)
            {
                return false;
            }
            else
            {
             throw new FcSqlException(FcError.JDBC_ERR_INVCOL);
            }
            return true;
        }

        /// <summary>
        /// Reads long column data for the statement's cursor into getData through a dedicated RPC.
        /// Returns true while data comes back and false once the server reports end of data; other
        /// error codes in sqlca or the status are thrown.
        /// </summary>
        public bool GetData(FcStatement stmt, FcData getData)
        {
            FcSqlCA sqlca = new FcSqlCA();
            FcSnGetData snGetData = new FcSnGetData(FcHostType.SN_CLIENT, getData);
            string cursorName = stmt.Cursor.CursorName;

            // if there's no cursor name, make one
            if (string.IsNullOrEmpty(cursorName))
            {
                // A cursor without a name gets "cur" plus its current id, for example id 7 gives
                // "cur7", and the id is advanced; SQLExec and PutData use the same rule.
                cursorName = String.Concat("cur", stmt.Cursor.CursorID);
                stmt.Cursor.CursorName = cursorName;
                stmt.Cursor.IncCursorID();
            }

            bool dynamicFlag = stmt.IsDynamic;
            int dynamicVal = (dynamicFlag) ? 1 : 0;
            string statementStr = stmt.Statement;
            FcStatus rc = new FcStatus();

            m_RPCFnsHandle.RemSQLGetData(FcClRqTypes.SQLM_GETDATA,
                                   m_transHandle,
                                   stmt.Uid,
                                   cursorName,
                                   dynamicVal,
                                   statementStr,
                                   snGetData,
                                   sqlca,
                                   rc);

            if (sqlca.ErrorCode != 0 && sqlca.ErrorCode != TDH_Constants.NOT_FOUND)
            {
                throw new FcSqlException(sqlca);
            }
            else if (rc.Value != 0 && rc.Value != TDH_Constants.NOT_FOUND)
            {
                FcSqlException ex = new FcSqlException((FcError)rc.Value);
                throw ex;
            }
            else if (rc.Value != TDH_Constants.NOT_FOUND)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Streams inSt to the server for a long column in chunks, each sent with its start offset,
        /// then sends a final call with length 0 at the total position to end the transfer. A
        /// negative pos is rejected.
        /// </summary>
        public void PutData(FcStatement sqlStmt, FcStream inSt, int type, String handle, int pos)
        {
            String cursorName = sqlStmt.Cursor.CursorName;
            if (String.IsNullOrEmpty(cursorName)) // null or empty
            {
                FcCursor stmtcurr = sqlStmt.Cursor;
                cursorName = "cur" + stmtcurr.CursorID;
                stmtcurr.CursorName = cursorName;
                stmtcurr.IncCursorID();
            }

            String statementStr = sqlStmt.Statement;
            int flagIsGreater9 = 0;
            // The chunk size depends on the server version, which these properties may load with a
            // server call: 80000 bytes when the major version is above 9 or the build number above
            // 13600, else 2000.
            if (ServerMajorVersion > 9 || BuildNumber > 13600)
            {
                flagIsGreater9 = 1;// >9 SP4
            }

            int bufSize;
            if (flagIsGreater9 == 1)
            {
                bufSize = 80000;
            }
            else
            {
                bufSize = 2000;
            }
            byte[] b = new byte[bufSize];

            if (pos < 0)
            {
                throw new FcSqlException(FcError.JDBC_ERR_INVPOS);
            }
            int currentPos = pos;

            //build Data for call
            FcData data = new FcData(b, currentPos, bufSize, (short)type, handle);
            FcSnPutData putData = new FcSnPutData(FcHostType.SN_CLIENT, data);

            int nread = 0;
            int isdynamicVal = sqlStmt.IsDynamic ? 1 : 0;
            FcSqlCA sqlca = new FcSqlCA();
            FcStatus ex = new FcStatus();
            
            // To make data send to complete we must send length = 0 for the last remote call
            bool loopGate = true;
            // nread is never left below 0, so the loop ends only by the break or an exception.
            // Example: 5000 bytes in 2000-byte chunks are sent at pos, pos+2000 and pos+4000; the
            // next read returns 0 and ends the loop.
            while (nread >= 0)
            {
                //read from input in chunks. max limit = 2000 or 80000 bytes
                try
                {
                    nread = inSt.Read(b, 0, bufSize); //number of bytes actually read
                }
                catch (IOException e)
                {
                    throw new FcSqlException(e.Message, FcError.JDBC_ERR_BADARG);
                }
                if (nread <= 0 && !loopGate)
                {
                    // End of input, do send terminator-call
                    break;
                }
                // Stream.Read returns 0 at the end; this guard keeps a negative count out of the
                // chunk length and position.
                if (nread < 0) nread = 0;
                
                data.Length = nread;
                data.Position = currentPos;
                //call server with chunk
                m_RPCFnsHandle.RemSQLPutData(FcClRqTypes.SQLM_PUTDATA,
                                            m_transHandle,
                                            sqlStmt.StatementID,
                                            cursorName,
                                            isdynamicVal,
                                            statementStr,
                                            putData,
                                            sqlca,
                                            ex);
                // Any nonzero sqlca error, including end of data, is thrown here; after that a
                // nonzero RPC status is thrown as its error code.
                if (sqlca.ErrorCode != 0)
                {
                    FcSqlException fcSqlEx = new FcSqlException(sqlca);
                    throw fcSqlEx;
                }
                else if (ex.Value != 0)
                {
                    FcSqlException fcSqlEx = new FcSqlException((FcError)ex.Value);
                    throw fcSqlEx;
                }
                currentPos += nread; //update pos for next chunk
                loopGate = false;
            } // ends while read

            //send final terminator-call. pos must be total data length.
            data.Length = 0;
            // In the 5000-byte example the terminator goes with length 0 and position pos+5000.
            data.Position = currentPos;
            m_RPCFnsHandle.RemSQLPutData(FcClRqTypes.SQLM_PUTDATA,
                                            m_transHandle,
                                            sqlStmt.StatementID,
                                            cursorName,
                                            isdynamicVal,
                                            statementStr,
                                            putData,
                                            sqlca,
                                            ex);
            if (sqlca.ErrorCode != 0)
            {
                FcSqlException fcSqlEx = new FcSqlException(sqlca);
                throw fcSqlEx;
            }
            else if (ex.Value != 0)
            {
                FcSqlException fcSqlEx = new FcSqlException((FcError)ex.Value);
                throw fcSqlEx;
            }
        }

        /// <summary>
        /// Sends one statement-level request chosen by InStatementType, wrapping the sqldas in the
        /// matching transfer objects. It returns 0 on success or the end-of-data code, and throws
        /// on other errors in sqlca or the RPC status.
        /// </summary>
        public int SQLExec(FcStatement stmt, int InStatementType, FcSqlDA ida,
                           FcSqlDA oda, FcSqlCA sqlca)
        {
            FcSnFst fetchData = null;
            FcSnIoSqlda iDA = null;
            FcSnDesc oDA = null;

            //each statement gets assigned a unique cursor #
            //count increments--at 999 it reset to 1
            string cursorName = stmt.Cursor.CursorName;
            if (string.IsNullOrEmpty(cursorName))
            {
                cursorName = String.Concat("cur", stmt.Cursor.CursorID);
                stmt.Cursor.CursorName = cursorName;
                stmt.Cursor.IncCursorID();
            }

            FcUUid stmtId = stmt.Uid;
            int dynamicVal;
            // The dynamic flag goes over the wire as 1 or 0.
            if (stmt.IsDynamic)
            {
                dynamicVal = 1;
            }
            else
            {
                dynamicVal = 0;
            }

            string statementStr = stmt.Statement;
            FcStatus rc = new FcStatus();
            // Describe fills the output sqlda, while describe-param wraps the input sqlda in the
            // same descriptor type.
            if (InStatementType == FcClRqTypes.SQLM_DESCRIBE)
            {
                oDA = new FcSnDesc(FcHostType.SN_CLIENT, oda);
                m_RPCFnsHandle.RemSQLDescribe(InStatementType,
                                        m_transHandle,
                                        stmtId,
                                        cursorName,
                                        dynamicVal,
                                        statementStr,
                                        GetAttachId(),
                                        oDA,
                                        sqlca,
                                        rc);
            }
            else if (InStatementType == FcClRqTypes.SQLM_DESCRIBE_PARAM)
            {
                oDA = new FcSnDesc(FcHostType.SN_CLIENT, ida);
                m_RPCFnsHandle.RemSQLDescribeParam(InStatementType,
                                        m_transHandle,
                                        stmtId,
                                        dynamicVal,
                                        statementStr,
                                        oDA,
                                        sqlca,
                                        rc);
            }
            else if ((InStatementType == FcClRqTypes.SQLM_SELECT) ||
                     (InStatementType == FcClRqTypes.SQLM_FETCHRID))
            {
                fetchData = new FcSnFst(FcHostType.SN_CLIENT, oda);

                m_RPCFnsHandle.RemSQLSelect(InStatementType,
                                        m_transHandle,
                                        stmtId,
                                        cursorName,
                                        dynamicVal,
                                        statementStr,
                                        GetAttachId(),
                                        ida,
                                        fetchData,
                                        sqlca,
                                        rc);
            }
            else if (InStatementType == FcClRqTypes.SQLM_GETDATA)
            {
                // This is a stop gap arrangement. GetData called from PutData in the
                // same thread does not really work. The lock scenario prevents it.
                throw new FcSqlException(FcError.JDBC_ERR_NOTSUP);
            }
            else if (InStatementType == FcClRqTypes.SQLM_PUTDATA)
            {
                throw new FcSqlException(FcError.JDBC_ERR_NOTSUP);
            }
            else if (InStatementType == FcClRqTypes.SQLM_FETCH1 ||
                     InStatementType == FcClRqTypes.SQLM_FETCH)
            {
                fetchData = new FcSnFst(FcHostType.SN_CLIENT, ida);

                FcCursor cursor = stmt.Cursor;
                // Once a cursor has seen end of data, later fetches return the end code at once
                // without a server call.
                if (cursor.Fetch_flag == TDH_Constants.NOT_FOUND)
                {
                    sqlca.ErrorCode = TDH_Constants.NOT_FOUND;
                    // this allow the caller to check for last row already fetch before
                    // this is different from 85.BO08.c_2 where a dummy call is needed
                    return cursor.Fetch_flag;
                } 

                m_RPCFnsHandle.RemSQLFetch(InStatementType,
                                    m_transHandle,
                                    stmtId,
                                    cursorName,
                                    dynamicVal,
                                    "", /* statementStr*/
                                    GetAttachId(),
                                    fetchData,
                                    sqlca,
                                    rc);

                /* check for the fetch_eof condition */
                if (TDH_Constants.NOT_FOUND == sqlca.ErrorCode) // fetch result is 100
                {
                    cursor.Fetch_flag = TDH_Constants.NOT_FOUND; // saving last row got fetched
                }

                // fetch is a special case 100 is data and not an error or warning
                if (sqlca.SqlErrd[3] != 0) // got one row
                {
                    return 0; // SUCCESS
                }
                else if (sqlca.ErrorCode == TDH_Constants.NOT_FOUND)
                {
                    return TDH_Constants.NOT_FOUND;
                }

                // With no rows and no end code the fetch is an error, so the sqlca is thrown even
                // when its code is 0.
                FcSqlException sqlE = new FcSqlException(sqlca);
                throw sqlE; // error
            }
            else
            {
                iDA = new FcSnIoSqlda(FcHostType.SN_CLIENT, ida);

                m_RPCFnsHandle.RemSQLExec(InStatementType,
                                     m_transHandle,
                                     stmtId,
                                     cursorName,
                                     dynamicVal,
                                     statementStr,
                                     GetAttachId(),
                                     iDA,
                                     sqlca,
                                     rc);

                /* check for the fetch_eof condition */
                FcCursor cursor = stmt.Cursor;

                // After an execute-direct or open, end of data is remembered on the cursor and
                // cleared from sqlca, so this call returns 0 and the first Fetch returns false
                // without a server call. Any other result resets the flag for a fresh cursor.
                if (InStatementType == FcClRqTypes.SQLM_EXECDIRECT1)
                {
                    if (TDH_Constants.NOT_FOUND == sqlca.ErrorCode)
                    {
                        cursor.Fetch_flag = TDH_Constants.NOT_FOUND;
                        sqlca.ErrorCode = 0;
                    }
                    else
                    {
                        cursor.Fetch_flag = 0;
                    }
                }
                else if (InStatementType == FcClRqTypes.SQLM_OPEN1)
                {
                    if (TDH_Constants.NOT_FOUND == sqlca.ErrorCode)
                    {
                        cursor.Fetch_flag = TDH_Constants.NOT_FOUND;
                        sqlca.ErrorCode = 0;
                    }
                    else
                    {
                        cursor.Fetch_flag = 0;
                    }
                }
            }

            //handle errors
            if ((sqlca.ErrorCode != 0) && (sqlca.ErrorCode != TDH_Constants.NOT_FOUND))
            {
                FcSqlException ex = new FcSqlException(sqlca);
                throw ex;
            }

            // fetch a require caller to check eof
            if (TDH_Constants.NOT_FOUND == sqlca.ErrorCode)
            {
                return sqlca.ErrorCode; // WARNING
            }
            else if (rc.Value != 0)
            {
                FcSqlException ex = new FcSqlException((FcError)rc.Value);
                throw ex;
            }
            return 0; // SUCCESS
        }

        /// <summary>
        /// Sends a transaction control request (commit, abort or mark abort) with the transaction
        /// handle; a nonzero status throws, with the server details taken from sqlca.
        /// </summary>
        public int TmExec(int StmtType, FcSqlCA sqlca)
        {
            FcStatus rc = new FcStatus();
            m_RPCFnsHandle.RemTmExec(StmtType, m_transHandle, sqlca, rc);
            if (rc.Value != 0)
            {
                throw new FcSqlException(sqlca);
            }
            return 0;
        }

        /// <summary>
        /// Forwards the cancel to the network layer created by Connect.
        /// </summary>
        public void Cancel()
        {
            m_networkHandle.Cancel();
        }

        /// <summary>
        /// Parses the connection text split on '@' and ':' into port, host, database and SSL
        /// options. "6000@srv:sales" gives port 6000, host srv and database sales; "srv:sales"
        /// keeps the default port with host srv and database sales.
        /// </summary>
        public void SetDB(string Str)
        {
            string[] parts = Str.Split('@', ':');

            if (parts.Length > 3)
            {
                if (parts.Length == 4)
                {
                    //ssl -> if | ssl{ | ssl{[CN
                    if (parts[0].Length > 4 && parts[0].Substring(0, 4) == "ssl{")
                    {
                        m_ssltargetCN = parts[0].Substring(4, parts[0].Length - 5);
                        m_sslLevel = FcNetConstants.SSL_OPT_SSL;
                    }
                    else if (parts[0].Length == 3 && parts[0] == "ssl")
                    {
                        m_ssltargetCN = string.Empty;
                        m_sslLevel = FcNetConstants.SSL_OPT_IFSSL;
                    }
                    m_portStr = parts[1];
                    m_Host = parts[2];
                    m_dbName = parts[3];
                }
                // With five parts the braces held a ':' that the split broke apart:
                // "ssl{a:b}@6000@srv:sales" gives "ssl{a" and "b}", which are joined back into
                // "a:b" without the closing brace.
                if (parts.Length == 5)
                {
                    if (parts[0].Length > 4 && parts[0].Substring(0, 4) == "ssl{")
                    {
                        m_ssltargetCN = parts[0].Substring(4); //ssl{CN:PW}
                        m_ssltargetCN += ":";
                        m_ssltargetCN += parts[1].Substring(0, parts[1].Length - 1); //the password without the closing brace
                        m_sslLevel = FcNetConstants.SSL_OPT_SSL;
                    }
                    m_portStr = parts[2];
                    m_Host = parts[3];
                    m_dbName = parts[4];
                }
            }
            else if (parts.Length > 2)
            {
                m_portStr = parts[0];
                m_Host = parts[1];
                m_dbName = parts[2];
            }
            else
            {
                m_portStr = "6597";
                m_Host = parts[0];
                m_dbName = parts[1];
            }
        }

        //this id is the transaction ID for selects that get RID
        public int GetStatementID()
        {
            // Returns the current value and then increments it, so the first call returns 0.
            return m_statementID++;
        }

        /// <summary>
        /// Returns the next value under a lock; it wraps to 0 on reaching Int32.MaxValue, so
        /// MaxValue itself is never returned.
        /// </summary>
        public int GetTimeHigh()
        {
            lock (this)
            {
                m_time_high++;
                if (m_time_high >= Int32.MaxValue)
                    m_time_high = 0;
                return m_time_high;
            }
        }

        /// <summary>
        /// Same as GetTimeHigh for a short: after 32766 the value reaches 32767 (Int16.MaxValue)
        /// and is reset, so 0 is returned.
        /// </summary>
        public short GetTimeLow()
        {
            lock (this)
            {
                m_time_low++;
                if (m_time_low >= Int16.MaxValue)
                    m_time_low = 0;
                return m_time_low;
            }
        }

        /// <summary>
        /// Maps the handle's level to System.Data; any value outside the four known levels reads as
        /// Unspecified.
        /// </summary>
        public System.Data.IsolationLevel GetIsolationLevel()
        {
            switch (m_transHandle.IsolationLvl.IsolationLevel)
            {
                case FcIsolationLevel.READ_COMMITTED:
                    return System.Data.IsolationLevel.ReadCommitted;
                case FcIsolationLevel.READ_UNCOMMITTED:
                    return System.Data.IsolationLevel.ReadUncommitted;
                case FcIsolationLevel.REPEATABLE_READ:
                    return System.Data.IsolationLevel.RepeatableRead;
                case FcIsolationLevel.SERIALIZABLE:
                    return System.Data.IsolationLevel.Serializable;
                default:
                    return System.Data.IsolationLevel.Unspecified;
            }
        }

        /// <summary>
        /// Stores a new isolation level on the transaction handle; Unspecified maps to read
        /// committed, and Chaos, Snapshot or any other level throws InvalidOperationException.
        /// </summary>
        protected int SetIsolationLevel(System.Data.IsolationLevel il)
        {
            FcIsolationLevel fcIL;
            switch (il)
            {
                case System.Data.IsolationLevel.Unspecified:
                case System.Data.IsolationLevel.ReadCommitted:
                    fcIL = FcIsolationLevel.READ_COMMITTED;
                    break;
                case System.Data.IsolationLevel.ReadUncommitted:
                    fcIL = FcIsolationLevel.READ_UNCOMMITTED;
                    break;
                case System.Data.IsolationLevel.RepeatableRead:
                    fcIL = FcIsolationLevel.REPEATABLE_READ;
                    break;
                case System.Data.IsolationLevel.Serializable:
                    fcIL = FcIsolationLevel.SERIALIZABLE;
                    break;
                // The following two isolation levels are not supported
                case IsolationLevel.Chaos:
                case IsolationLevel.Snapshot:
                default:
                    throw new InvalidOperationException("Unsupported Isolation level");
            }
            m_transHandle.IsolationLvl = new FcIsolationLvl(fcIL);
            return 0;
        }
    }
}
