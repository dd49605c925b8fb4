using	System;
using	System.Text;
using	System.Threading;
using	TorraTra.VeltalinDb;

namespace TorraTra.VeltalinDb
{	// Start of namespace TorraTra.VeltalinDb
	/// <summary>
	/// A CTSession object allows a program to maintain multiple c-tree Plus sessions concurrently
	/// connected to one or more database servers using a single shared connection.
	/// </summary>
	public class CTSession : CTBase
	{ // Start of class CTSession

		// member prototypes
		private static int		__FILE__ = 0;
		/// <summary>
		/// __FILE__ and __LINE__ stay zero here too, so exceptions from this class report file 0
		/// and line 0.
		/// </summary>
		private static int		__LINE__ = 0;

		/// <summary>
		/// Capacity given to GetPath's buffer; the engine is told this size and writes no more than
		/// it.
		/// </summary>
		private static int		_DICT_MAXPATH = 512;
		private static bool		NO = false;
		private static bool		YES = !NO;
		/// <summary>
		/// Database lookups treat this code as "no entry" and return false instead of throwing.
		/// </summary>
		private static int      INOT_ERR = 101;
		
		/// <summary>
		/// Engine name, user and password used by the parameterless Logon and Create.
		/// </summary>
		private static string	ctdbDEFAULT_dbengine = "TORRATRAS";
		private static string	ctdbDEFAULT_userid = "ADMIN";
		private static string	ctdbDEFAULT_userword = "ADMIN";

		// constructors
		private static Object	lockThis = new Object();

		/// <summary>Constructor for the CTSession class.</summary>
		public CTSession()
		{ // Start of constructor CTSession()
			int			derr;
			bool		lockTaken = false;
			
			try
			{
				// One static lock serialises thread attach, engine initialisation and session
				// allocation across all instances, so two threads never run ThrdInit together.
				Monitor.Enter(lockThis, ref lockTaken);
				derr = ctdb.ThrdAttach();
				// A thread with no engine context gets the library initialised as a server client
				// and then attaches again; the result of the second attach is not checked.
				if( derr == (int)CTDBRET.DBERR_NO_CONTEXT )
					{
					ctdb.ThrdInit( (int)LIB_TYPE.DBSRV, 0);
					derr = ctdb.ThrdAttach();
					}
					
				// The parameterless constructor always allocates a normal CTDB_SESSION.
				m_handle = ctdb.AllocSession( SESSION_TYPE.CTDB_SESSION );
				if( m_handle == System.IntPtr.Zero )
					{
					throw new CTException( Convert.ToInt32( CTDBRET.DBERR_GET_MEMORY ), "Not enough memory to " +
												"allocate a session handle.", __FILE__, __LINE__ );
					}
			}
			finally
			{
				// The lock is released only if it was actually acquired, which also holds when an
				// exception is thrown while entering.
				if (lockTaken) Monitor.Exit(lockThis);
			}
		} // End of constructor CTSession()

		/// <summary>
		/// Constructor for the CTSession class.
		/// </summary>
		/// <param name="SessionType">One of the session types found in SESSION_TYPE.</param>
		public CTSession( SESSION_TYPE SessionType )
		{ // Start of constructor CTSession
			int			derr;
			bool		lockTaken = false;
			
			try
			{
				Monitor.Enter(lockThis, ref lockTaken);
				// Same attach-then-initialise sequence as the parameterless constructor, guarded
				// by the same static lock.
				derr = ctdb.ThrdAttach();
				if( derr == (int)CTDBRET.DBERR_NO_CONTEXT )
					{
					ctdb.ThrdInit( (int)LIB_TYPE.DBSRV, 0);
					derr = ctdb.ThrdAttach();
					}
					
				// Only the requested session type differs from the parameterless constructor.
				m_handle = ctdb.AllocSession( SessionType );
				if( m_handle == System.IntPtr.Zero )
					{
					throw new CTException( Convert.ToInt32( CTDBRET.DBERR_GET_MEMORY ), "Not enough memory to " +
												"allocate a session handle.", __FILE__, __LINE__ );
					}
			}
			finally
			{
				if (lockTaken) Monitor.Exit(lockThis);
			}
		} // End of constructor CTSession

		/// <summary>
		/// Destructor for the CTSession class.
		/// </summary>
		~CTSession()
		{ // Start of destructor ~CTSession
			// The finalizer frees the native session. Dispose does not suppress finalization, so
			// this runs even after an explicit Dispose, and it then does nothing because the
			// handle is already zero.
			Dispose();
		} // End of destructor ~CTSession

		/// <summary>
		/// Dispose method for the CTSession class.
		/// </summary>
		public void Dispose()
		{ // Start of Dispose method
			bool		lockTaken = false;
			
			try
			{
				Monitor.Enter(lockThis, ref lockTaken);
				// Clearing the handle under the lock makes repeated Dispose calls, and the later
				// finalizer call, free the session only once.
				if( m_handle != IntPtr.Zero )
					{
					ctdb.FreeSession( m_handle );
					m_handle = IntPtr.Zero;
					}
			}
			finally
			{
				if (lockTaken) Monitor.Exit(lockThis);
			}
			
		} // End of Dispose method
		
		//public methods
		/// <summary>
		/// Is used to connect to a c-tree Plus database engine server.
		/// </summary>
		public virtual void Logon()
		{ // Start of Logon
			// Logs on with the engine name and default credentials fixed at the top of this class.
			this.Logon( ctdbDEFAULT_dbengine, ctdbDEFAULT_userid, ctdbDEFAULT_userword );
		} // End of Logon

		/// <summary>
		/// Is used to specify a c-tree Plus database engine server and include logon information.
		/// </summary>
		/// <param name="dbEngine"></param>
		/// <param name="user"></param>
		/// <param name="password"></param>
		public virtual void Logon( string dbEngine, string user, string password )
		{ // Start of Logon
			// Every non-success code throws, so returning normally means the session is logged on.
			CTDBRET	ret =  ctdb.Logon( m_handle, dbEngine, user, password );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "c-tree logon error.", __FILE__, __LINE__ );
				}
		} // End of Logon
		
		/// <summary>
		/// Same as the three-argument Logon, with the SSL mode and certificate passed unchanged to
		/// the engine.
		/// </summary>
		public virtual void Logon( string dbEngine, string user, string password, int sslMode, string sslCert )
		{ // Start of Logon
			CTDBRET	ret =  ctdb.Logon( m_handle, dbEngine, user, password, sslMode, sslCert );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "c-tree logon error.", __FILE__, __LINE__ );
				}
		} // End of Logon		
		
		/// <summary>
		/// Is used to disconnect a session from the c-tree Plus database engine server.
		/// </summary>
		public virtual void Logout()
		{ // Start of Logout
			// Any failure to log out throws, and the handle stays allocated until Dispose.
			CTDBRET	ret = ctdb.Logout( m_handle );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "c-tree logout error.", __FILE__, __LINE__ );
				}
		} // End of Logout

		/// <summary>
		/// GetServerName returns the name that was passed to the CTSession::Logon method.
		/// </summary>
		/// <returns>The server name string set by the CTSession::Logon method.</returns>
		public virtual string GetServerName()
		{ // Start of GetServerName
			return ctdb.GetServerName( m_handle );
		} // End of GetServerName

		/// <summary>
		/// GetUserLogonName returns the name that was used in a successful logon to a database. Returns NULL if logon failed.
		/// </summary>
		/// <returns>The logged on name string set by the CTSession::Logon method.</returns>
		public virtual string GetUserLogonName()
		{ // Start of GetUserLogonName
			return ctdb.GetUserLogonName( m_handle );
		} // End of GetUserLogonName

		/// <summary>
		/// GetPassword returns the password that was allocated by the CTSession::Logon method.
		/// </summary>
		/// <returns>The logon password string set by the CTSession::Logon method.</returns>
		public virtual string GetPassword()
		{ // Start of GetPassword
			return ctdb.GetUserPassword( m_handle );
		} // End of GetPassword

		/// <summary>
		/// GetParam returns the session param requested by the input parameter.
		/// </summary>
		/// <param name="ParamType">One of the parameter enumerations in SESSION_PARAM.</param>
		/// <returns>The value of the system parameter requested.</returns>
		public virtual int GetParam( SESSION_PARAM ParamType )
		{ // Start of GetParam
			// The value is returned without an error check.
			return ctdb.GetSessionParams( m_handle, ParamType );
		} // End of GetParam

		/// <summary>
		/// SetParam sets a simple numeric parameter for the current session.
		/// </summary>
		/// <param name="ParamType">One of the parameter enumerations in SESSION_PARAM.</param>
		/// <param name="value">A numeric value of the system parameter requested.</param>
		public virtual void SetParam( SESSION_PARAM ParamType, int value )
		{ // Start of SetParam
			CTDBRET		derr = ctdb.SetSessionParams( m_handle, ParamType, value );
			if( derr != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( derr ), "SetParam error", __FILE__, __LINE__ );
				}
		} // End of SetParam

		/// <summary>
		/// SetParam sets a simple profile parameter for the current session.
		/// </summary>
		/// <param name="ParamType">One of the parameter enumerations in SESSION_PARAM.</param>
		/// <param name="value">A enumerated value of the system parameter requested.</param>
		public virtual void SetParam( SESSION_PARAM ParamType, USER_PROF value )
		{ // Start of SetParam
			// The profile enum is sent as its integer value through the same engine call as the
			// numeric overload.
			CTDBRET		derr = ctdb.SetSessionParams( m_handle, ParamType, (int) value);
			if( derr != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( derr ), "SetParam error", __FILE__, __LINE__ );
				}
		} // End of SetParam		
		
		/// <summary>
		/// Checks to see if a session object is active.  An active object is assumed to contain a valid object reference.
		/// </summary>
		/// <returns>TRUE if the session is active and possibly has an open connection.</returns>
		public virtual Boolean IsActive()
		{ // Start of IsActive
			// Reports what the engine says about this handle, which may not be zero here.
			return ctdb.IsActiveSession( m_handle );
		} // End of IsActive

		/// <summary>
		/// GetPath returns the current data path for the database object.
		/// </summary>
		/// <returns>The current path setting or NULL if not set.</returns>
		public virtual String GetPath()
		{ // Start of GetPath
			// Fixed-size buffer; the engine receives its capacity so that it does not write past
			// the end.
			StringBuilder path = new StringBuilder( _DICT_MAXPATH );
			CTDBRET	ret = ctdb.GetSessionPath( m_handle, path, ( path.Capacity ) );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't get the session path", __FILE__, __LINE__ );
				}
			// An empty string here means the engine wrote no path.
			return path.ToString();
		} // End of GetPath

		/// <summary>
		/// SetPath sets the current data path is for the database object if the session is not currently connecting to a database.
		/// An exception is thrown if an open database is detected.
		/// </summary>
		/// <param name="Path"></param>
		public virtual void SetPath( String Path )
		{ // Start of SetPath
			CTDBRET	ret = ctdb.SetSessionPath( m_handle, Path );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't set the session path", __FILE__, __LINE__ );
				}
		} // End of SetPath

		/// <summary>
		/// FirstDatabase sets up a retrieval of existing database names, actual data paths and specified database paths.
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Path"></param>
		/// <returns></returns>
		public virtual Boolean FirstDatabase( StringBuilder Name, StringBuilder Path )
		{ // Start of FirstDatabase
			bool	returnValue = ( bool ) NO;
			// Name and Path must be allocated with enough Capacity, because the engine writes into
			// them up to their capacity.
			CTDBRET	derr = ctdb.FirstDatabase( m_handle, Name, Name.Capacity, Path, Path.Capacity );
			if( derr == CTDBRET.NO_ERROR )
				{
				returnValue = (bool) YES;
				}	
			else if( derr != (CTDBRET) INOT_ERR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't retrieve database info", __FILE__, __LINE__ );
				}
			return returnValue;
		} // End of FirstDatabase

		/// <summary>
		/// NextDatabase continues a list of database names, actual data paths and specified database paths.
		///  </summary>
		/// <param name="Name"></param>
		/// <param name="Path"></param>
		/// <returns></returns>
		public virtual Boolean NextDatabase( StringBuilder Name, StringBuilder Path )
		{ // Start of NextDatabase
			bool returnValue = ( bool ) NO;
			// Continues from the position set by FirstDatabase on this session, and returns false
			// after the last entry.
			CTDBRET	derr = ctdb.NextDatabase( m_handle, Name, Name.Capacity, Path, Path.Capacity );
			if( derr == CTDBRET.NO_ERROR )
				{
				returnValue = (Boolean) YES;
				}
			else if( derr != (CTDBRET) INOT_ERR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't retrieve database info", __FILE__, __LINE__ );
				}
			return returnValue;
		} // End of NextDatabase

		/// <summary>
		/// FindDatabase searches for and retrieves a specific database entry using the database name.
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Path"></param>
		/// <returns></returns>
		public virtual Boolean FindDatabase( String Name, StringBuilder Path )
		{ // Start of FindDatabase
			bool returnValue = ( bool ) NO;
			// The path is written into Path only when the result is true.
			CTDBRET	derr = ctdb.FindDatabase( m_handle, Name, Path, Path.Capacity );
			if( derr == CTDBRET.NO_ERROR )
				{
				returnValue = (Boolean) YES;
				}
			else if( derr != (CTDBRET) INOT_ERR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't retrieve database info", __FILE__, __LINE__ );
				}
			return returnValue;
		} // End of FindDatabase

		/// <summary>
		/// FindDatabase overload that includes the UID of the database.
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Path"></param>
		/// <param name="uid"></param>
		/// <returns></returns>
		public virtual Boolean FindDatabase( String Name, StringBuilder Path, out uint uid )
		{ // Start of FindDatabase
			// uid stays 0 when the database is not found, because a missing database returns false
			// without throwing.
			uid = ( uint ) 0;
			bool returnValue = FindDatabase( Name, Path );
			if ( (Boolean) returnValue )
				{
				// The UID lookup runs only after the name has been found, and a failure at that
				// point throws even though the find succeeded.
				CTDBRET	derr = ctdb.GetDatabaseUID( m_handle, Name, out uid );
				if( derr != CTDBRET.NO_ERROR )
					{
					throw new CTException( Convert.ToInt32( derr ), "Can't retrieve database UID", __FILE__, __LINE__ );
					}
				}
			return returnValue;
		} // End of FindDatabase

		/// <summary>
		/// FindDatabase searches for and retrieves a specific database entry using the database UID.
		/// </summary>
		/// <param name="uid"></param>
		/// <param name="Name"></param>
		/// <param name="Path"></param>
		/// <returns></returns>
		public virtual Boolean FindDatabase( uint uid, StringBuilder Name, StringBuilder Path )
		{ // Start of FindDatabase
			bool returnValue = ( bool ) NO;
			// A lookup by UID fills both Name and Path, each limited by its own capacity.
			CTDBRET	derr = ctdb.FindDatabaseByUID( m_handle, uid, Name, Name.Capacity, Path, Path.Capacity );
			if( derr == CTDBRET.NO_ERROR )
				{
				returnValue = (Boolean) YES;
				}
			else if( derr != (CTDBRET) INOT_ERR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't retrieve database info", __FILE__, __LINE__ );
				}
			return returnValue;
		} // End of FindDatabase

		/// <summary>
		/// A synonym for CTSession.Create() method.
		/// </summary>
		public virtual void CreateSession()
		{ // Start of CreateSession
			// Same as Create, which uses the default engine name and credentials.
			Create();
		} // End of CreateSession

		/// <summary>
		/// Create is used to create a new session (maintenance) .DDF files. It uses the
		/// path set in the session or specified in ctreecfg. The default values are used to create the new session.
		/// </summary>
		public virtual void Create()
		{ // Start of Create
			// Same defaults as the parameterless Logon.
			Create( ctdbDEFAULT_dbengine, ctdbDEFAULT_userid, ctdbDEFAULT_userword );
		} // End of Create

		/// <summary>
		/// A synonym for CTSession::Create(String, String, String) method.
		/// </summary>
		/// <param name="dbEngine"></param>
		/// <param name="user"></param>
		/// <param name="password"></param>
		public virtual void CreateSession( String dbEngine, String user, String password )
		{ // Start of CreateSession
			Create( dbEngine, user, password );
		} // End of CreateSession

		/// <summary>
		/// Create is used to create a new session (maintenance) .DDF files. It uses the
		/// path set in the session or specified in ctreecfg. It also allows overriding the default values used to create the new session.
		/// </summary>
		/// <param name="dbEngine"></param>
		/// <param name="user"></param>
		/// <param name="password"></param>
		public virtual void Create( String dbEngine, String user, String password )
		{ // Start of Create
			CTDBRET	ret = ctdb.CreateSession( m_handle, dbEngine, user, password );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't create a new session dictionary.", __FILE__, __LINE__ );
				}
		} // End of Create

		/// <summary>
		/// DisconnectAll disconnects a specific session from all databases and removes the DDF maintenance files from the file system.
		/// </summary>
		public virtual void DisconnectAll()
		{ // Start of DisconnectAll
			CTDBRET	ret = ctdb.DisconnectAll( m_handle );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Error disconnecting from all databases", __FILE__, __LINE__ );
				}
		} // End of DisconnectAll

		/// <summary>
		/// CreateDatabase is used to create a new database in the database maintenance
		/// file that is assumed to already exist. The integrity is not started and the database is not made active.
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Path"></param>
		public virtual void CreateDatabase( String Name, String Path )
		{ // Start of CreateDatabase
			CTDBRET	ret = ctdb.CreateDatabase( m_handle, Name, Path );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't create database", __FILE__, __LINE__ );
				}		
		} // End of CreateDatabase

		/// <summary>
		/// AddDatabase is used to add an existing database to a session.
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="Path"></param>
		public virtual void AddDatabase( String Name, String Path )
		{ // Start of AddDatabase
			CTDBRET	ret = ctdb.AddDatabase( m_handle, Name, Path );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't add existing database", __FILE__, __LINE__ );
				}	
		} // End of AddDatabase

		/// <summary>
		/// DeleteDatabase is used to delete the entry for a database from the existing database maintenance file.
		/// </summary>
		/// <param name="Name"></param>
		public virtual void DeleteDatabase( String Name )
		{ // Start of DeleteDatabase
			CTDBRET	ret = ctdb.DeleteDatabase( m_handle, Name );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't delete database", __FILE__, __LINE__ );
				}
		} // End of DeleteDatabase

		/// <summary>
		/// DropDatabase is used to drop the header entry and all associated table entries for a database in the database maintenance file.
		/// The database path and all files directly associated with the database (data files and blob dd files) will be removed from the
		/// file system along with the .FDA and .IDX files. Support files and user application files will remain after this function is used.
		/// </summary>
		/// <param name="Name"></param>
		public virtual void DropDatabase( String Name )
		{ // Start of DropDatabase
			CTDBRET	ret = ctdb.DropDatabase( m_handle, Name );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't drop database", __FILE__, __LINE__ );
				}
		} // End of DropDatabase

		/// <summary>
		/// GetDatabaseUID returns the database UID from the base database entry.
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="uid"></param>
		public virtual void GetDatabaseUID( String Name, out uint uid )
		{ // Start of GetDatabaseUID
			CTDBRET	ret = ctdb.GetDatabaseUID( m_handle, Name, out uid );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't retrieve database UID", __FILE__, __LINE__ );
				}		
		} // End of GetDatabaseUID

		/// <summary>
		/// SetExclusive makes the database session exclusive, that is, only one database user can be logged on at a time.
		/// This function is also useful for restricting access to a database during administration procedures. When a session
		/// is set to exclusive, c-tree Plus will disconnect all other users from the database.
		/// </summary>
		public virtual void SetExclusive()
		{ // Start of SetExclusive
			// Enables exclusive mode; use SetExclusive(false) to turn it off.
			SetExclusive( YES );
		} // End of SetExclusive

		/// <summary>
		/// SetExclusive makes the database session exclusive based on the Boolean flag.
		/// </summary>
		/// <param name="flag"></param>
		public virtual void SetExclusive( Boolean flag )
		{ // Start of SetExclusive
			CTDBRET	ret = ctdb.SetSessionExclusive( m_handle, flag );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't set the exclusive flag", __FILE__, __LINE__ );
				}	
		} // End of SetExclusive

		/// <summary>
		/// IsExclusive returns a code indicating whether the database session is exclusive or not.
		/// </summary>
		/// <returns></returns>
		public virtual Boolean IsExclusive()
		{ // Start of IsExclusive
			// Returned without an error check.
			return ctdb.IsSessionExclusive( m_handle );
		} // End of IsExclusive

		/// <summary>
		/// IsSQLServer returns an indicator whether or not the session is an SQL session or a normal c-tree Plus session.
		/// </summary>
		/// <returns></returns>
		public virtual Boolean IsSQLServer()
		{ // Start of IsSQLServer
			return ctdb.IsSQLServer( m_handle );
		} // End of IsSQLServer

		/// <summary>
		/// SetLogonOnly sets the calling session to logon to the server executable but not to any of the databases.
		/// </summary>
		public virtual void SetLogonOnly()
		{ // Start of SetLogonOnly
			// Passes true; the overload that takes a flag can clear the setting.
			SetLogonOnly( YES );
		} // End of SetLogonOnly

		/// <summary>
		/// SetLogonOnly sets the calling session to logon to the server executable but not to any of the databases.
		/// </summary>
		/// <param name="flag"></param>
		public virtual void SetLogonOnly( Boolean flag )
		{ // Start of SetLogonOnly
			CTDBRET	ret = ctdb.SetLogonOnly( m_handle, flag );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't set the logon only flag", __FILE__, __LINE__ );
				}
		} // End of SetLogonOnly
		
		/// <summary>
		/// GetAttachMode retrieves how a session object is attached to a c-tree instance.
		/// </summary>
		/// <returns></returns>
		public virtual ATTACH_MODE GetAttachMode()
		{ // Start of GetAttachMode
			return ctdb.GetAttachMode( m_handle );
		} // End of GetAttachMode

		/// <summary>
		/// GetLogonOnly indicates whether the session was set as logon only.
		/// </summary>
		/// <returns></returns>
		public virtual Boolean GetLogonOnly()
		{ // Start of GetLogonOnly
			return ctdb.GetLogonOnly( m_handle );
		} // End of GetLogonOnly

		/// <summary>
		/// GetDatabaseCount returns the number of databases in the database maintenance file, a count of zero if no
		/// databases are present, or returns a negative number if an error occurs. The main database is included in
		/// the count so session sessions will have a count of at least one.
		/// </summary>
		/// <returns></returns>
		public virtual int GetDatabaseCount()
		{ // Start of GetDatabaseCount
			// Passed straight through, so a negative error result reaches the caller unchanged and
			// is not thrown.
			return ctdb.GetDatabaseCount( m_handle );
		} // End of GetDatabaseCount

		/// <summary>
		/// GetServerDateTime retrieves the date and time from the server on which the
		/// calling session is connected. If the session is not connected, the date and time of the current system will be returned.
		/// </summary>
		/// <returns></returns>
		public virtual CTDateTime GetServerDateTime()
		{ // Start of GetServerDateTime
			CTDateTime	ret;
			// Zero is treated as failure, so a server time that encodes as zero cannot be told
			// apart from an error.
			double dateTime = ctdb.ServerDateTime( m_handle );
			if( dateTime == 0 )
				{
				// The error code is read from the session because ServerDateTime returns only the
				// value.
				throw new CTException( Convert.ToInt32( ctdb.GetError( m_handle ) ), "Can't retrieve current system date and time from server", __FILE__, __LINE__ );
				}
			else
				{
				ret = new CTDateTime( dateTime );
				}
			return ret;	
		} // End of GetServerDateTime

		
		/// <summary>
		/// SetSessionType sets the session as a normal c-tree session or an SQL session.
		/// </summary>
		/// <param name="SessionType"></param>
		public virtual void SetSessionType( SESSION_TYPE SessionType )
		{ // Start of SetSessionType
			CTDBRET	ret = ctdb.SetSessionType( m_handle, SessionType );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't set the session type", __FILE__, __LINE__ );
				}
		} // End of SetSessionType

		/// <summary>
		/// SetSessionId sets the session id to the integer value input instead of relying on the c-tree Plus
		/// server or local process to do so.  Required if an API-based callback library is going to access
		/// session external files by their session id rather than the c-tree Plus callback library of veltalinSQL
		/// id of veltalinSQL.
		/// </summary>
		/// <param name="sessid"></param>
		public virtual void SetSessionId( int sessid )
		{ // Start of SetSessionId
			// The return value, if the engine produces one, is not checked, so this call never
			// throws.
			ctdb.SetSessionId( m_handle, sessid );
		} // End of SetSessionId

		/// <summary>
		/// GetSessionId retrieves the session id established by the logon or set by other calls.
		/// </summary>
		/// <returns></returns>
		public virtual int GetSessionId()
		{ // Start of GetSessionId
			return ctdb.GetSessionId( m_handle );
		} // End of GetSessionId

		/// <summary>
		/// GetSessionType returns the session type enumerated at SESSION_TYPE.
		/// </summary>
		/// <returns></returns>
		public virtual SESSION_TYPE GetSessionType()
		{ // Start of GetSessionType
			return ctdb.GetSessionType( m_handle );
		} // End of GetSessionType
		
		/// <summary>
		/// Reports the library configuration enumerated at LIB_TYPE of the base library.
		/// </summary>
		/// <returns></returns>
		public virtual LIB_TYPE GetLibType()
		{ // Start of GetLibType
			return ctdb.GetLibType( m_handle );
		} // End of GetLibType

		/// <summary>
		/// SetConfigurationFile sets the ctreecfg file being used if different from the one currently attached to the current c-tree instance.
		/// </summary>
		public static CTDBRET SetConfigurationFile( String ConfigFile )
        { // Start of SetConfigurationFile
            // This static method returns the engine code instead of throwing, unlike most members
            // of this class.
            return ctdb.SetConfigurationFile( ConfigFile );
        } // End of SetConfigurationFile

		/// <summary>
		/// Sets the node name to search for in the password file ctrees.psw.
		/// </summary>
		/// <param name="NodeName"></param>
		public virtual void SetCurrentNodeName( String NodeName )
		{ // Start of SetCurrentNodeName
			CTDBRET	ret = ctdb.SetCurrentNodeName( m_handle, NodeName );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't set the current node name", __FILE__, __LINE__ );
				}
		} // End of SetCurrentNodeName

		/// <summary>
		/// SetPathPrefix sets an alternate database path that will be used when opening the database files that pertain to the database.
		/// </summary>
		/// <param name="path"></param>
		public virtual void SetPathPrefix( String path )
		{ // Start of SetPathPrefix
			CTDBRET	ret = ctdb.SetPathPrefix( m_handle, path );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't set the path prefix", __FILE__, __LINE__ );
				}
		} // End of SetPathPrefix

		/// <summary>
		/// ClearPathPrefix clears an alternate database path that is used when opening the database files that pertain to the database.
		/// </summary>
		public virtual void ClearPathPrefix()
		{ // Start of ClearPathPrefix
			CTDBRET	ret = ctdb.ClearPathPrefix( m_handle );
			if( ret != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( ret ), "Can't clear the path prefix", __FILE__, __LINE__ );
				}
		} // End of ClearPathPrefix

		/// <summary>
		/// GetPathPrefix returns the alternate database path associated with the database path.
		/// </summary>
		/// <returns></returns>
		public virtual String GetPathPrefix()
		{ // Start of GetPathPrefix
			// Returned without an error check.
			return ctdb.GetPathPrefix( m_handle );
		} // End of GetPathPrefix

		/// <summary>
		/// Attach attaches a session to a c-tree session that is either the first user's session object for a c-tree instance or attaches to a c-tree instance directly.
		/// </summary>
		public virtual void Attach()
		{ // Start of Attach()
			Attach( false );
		} // End of Attach()

		/// <summary>
		/// Attach attaches a session to a c-tree session that is either the first user's session object for a c-tree instance or attaches to a c-tree instance directly.
		/// </summary>
		public virtual void Attach( bool isTransactionActive )
		{ // Start of Attach()
			// A zero target with CURRENT mode attaches to the current c-tree instance instead of a
			// named session.
			CTDBRET	derr = ctdb.AttachSession( m_handle, IntPtr.Zero, ATTACH_MODE.CURRENT, isTransactionActive );
			if( derr != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't attach to current session", __FILE__, __LINE__ );
				}
		} // End of Attach()

		/// <summary>
		/// Attach attaches a session to a c-tree session that is either the first user's session object for a c-tree instance or attaches to a c-tree instance directly.
		/// </summary>
		public virtual void Attach( String Ctreeid, bool isTransactionActive )
		{ // Start of Attach()
			// Attaches to the c-tree instance named by this id string.
			CTDBRET	derr = ctdb.AttachSession( m_handle, Ctreeid, ATTACH_MODE.CTREEID, isTransactionActive);
			if( derr != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't attach to c-tree instance id", __FILE__, __LINE__ );
				}
		} // End of Attach()

		/// <summary>
		/// Attach attaches a session to a c-tree session that is either the first user's session object for a c-tree instance or attaches to a c-tree instance directly.
		/// </summary>
		public virtual void Attach( CTSession Session )
		{ // Start of Attach()
			// Attaches to another CTSession's native handle, always with the transaction-active
			// flag set to false.
			CTDBRET	derr = ctdb.AttachSession( m_handle, Session.m_handle, ATTACH_MODE.SESSION, false );
			if( derr != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't attach to c-treeDB session", __FILE__, __LINE__ );
				}
		} // End of Attach()

		/// <summary>
		/// Detaches an attached session.
		/// </summary>
		public virtual void Detach()
		{ // Start of Detach()
			CTDBRET	derr = ctdb.DetachSession( m_handle );
			if( derr != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't detach session", __FILE__, __LINE__ );
				}
		} // End of Detach()

		/// <summary>
		/// static method of the class CTSession.
		/// This method initializes the c-tree engine in the application.
		/// One of the ways in which users will want to call the c-tree engine
		/// in their application is through the functions of the c-tree
		/// engine libraries. These functions are available only after your
		/// application initializes the c-tree engine. You can do this
		/// initialization by calling StartDatabaseEngine.
		/// </summary>
		/// <returns></returns>
		public static CTDBRET StartDatabaseEngine()
		{ // Start of StartDatabaseEngine
			CTDBRET	derr = ctdb.StartDatabaseEngine();
			if( derr != CTDBRET.NO_ERROR )
				{
				throw new CTException( Convert.ToInt32( derr ), "Can't Start Database Engine", __FILE__, __LINE__ );
				}
			// Any failure has already thrown, so this always returns NO_ERROR.
			return derr;
		} // End of StartDatabaseEngine
		
		/// <summary>
		/// static method of the class CTSession.
		/// When the user is finished using c-tree and functions from the c-tree
		/// libraries, the user should call StopDatabaseEngine.
		/// This will close the c-tree Plus engine and free
		/// any internal memory used by the engine. This function should be
		/// called only once by the user and should be called before the
		/// database application exits.
		/// </summary>
		public static void StopDatabaseEngine()
		{ // Start of StopDatabaseEngine
			// The result is not checked; call this once, after all sessions are finished.
			ctdb.StopDatabaseEngine();
		} // End of StopDatabaseEngine
		
		private ctdb.SqlCallBack m_SqlCallBack;

		public virtual void SetSqlCallBack( ctdb.SqlCallBack Method )
		{ // Start of SetSqlCallBack
			// No error is checked here. The delegate is passed to native code, so the session keeps
			// a reference to it for as long as the engine may call it back.
			m_SqlCallBack = Method;
			ctdb.SetSqlCallBack( m_handle, Method );
		} // End of SetSqlCallBack

		public virtual void LoadCallbackLib( String Libname, String Inifile, Boolean Registercallbacks )
		{ // Start of LoadCallbackLib
			// Library and configuration file names are passed through unchanged; any failure to
			// load throws.
			CTDBRET	derr = ctdb.LoadCallbackLib( m_handle, Libname, Inifile, Registercallbacks );
			if( derr !=  CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( derr ), "Can't Load the Callback Library", __FILE__, __LINE__ );
		} // End of LoadCallbackLib

		public virtual void UnLoadCallbackLib( Boolean Unregonly )
		{ // Start of UnLoadCallbackLib
			// The flag is passed through unchanged, and any failure throws.
			CTDBRET	derr = ctdb.UnLoadCallbackLib( m_handle, Unregonly );
			if( derr !=  CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( derr ), "Can't Unload the Callback Library", __FILE__, __LINE__ );
		} // End of UnLoadCallbackLib

	} // End of class CTSession
} // End of namespace TorraTra.VeltalinDb
