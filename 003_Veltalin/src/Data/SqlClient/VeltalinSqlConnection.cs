/*
 * Provides an ADO.NET DbConnection whose settings live in a connection-string builder. Open
 * obtains a session link in one of two ways: it borrows an FcPooledConnection from the pool kept
 * for the exact connection string, or it builds a direct FcConnection from an address string.
 * State moves Closed → Connecting → Open through OnStateChange, which raises StateChange. Close
 * either hands a pooled link back through the pool's Release or closes a direct link, and then
 * returns the state to Closed. A lock on the instance serialises Open, Close and connection-string
 * changes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using Veltalin.SqlClient;
using System.ComponentModel;
using Veltalin.SqlClient.Common;

namespace Veltalin.Data.SqlClient
{
	[ToolboxBitmap(typeof(VeltalinSqlConnection),"Bitmaps.Connection.bmp")]
	public sealed class VeltalinSqlConnection : System.Data.Common.DbConnection, ICloneable
	{
		private ConnectionState		m_state;
		private FcConnection		m_connection;
		private VeltalinSqlConnectionPool m_pool;
		private bool				m_disposed;
		private VeltalinSqlTransaction	m_activeTransaction;
		private VeltalinSqlConnectionStringBuilder m_connectionOptions;
		private bool m_isActiveDataReader;
		private bool m_exclusiveDataReader;

		public VeltalinSqlConnection() :this("")
		{
		}
		public VeltalinSqlConnection(string ConnString)
		{
			m_connectionOptions = new VeltalinSqlConnectionStringBuilder();
			// Set before the string is assigned, so the strict setting is already in place when
			// the builder receives the string.
			m_connectionOptions.StrictKeywordSyntax = true;
			m_connectionOptions.ConnectionString = ConnString;
			m_state = ConnectionState.Closed;
			m_isActiveDataReader = false;
			// Exclusive mode is the default; IsActiveDataReader records reader activity only while
			// this is true.
			m_exclusiveDataReader = true;
		}

		#region Public methods
		[Description("Information used to connect to a Database, such as 'uid=x;pwd=x;database=x;")]
		[Category("Data")]
		public override string ConnectionString
		{
			get 
			{
				return m_connectionOptions.ConnectionString;
			}
			set 
			{
				lock (this)
				{
					// Assignments made while the connection is not Closed are silently ignored,
					// with no exception.
					if (m_state == ConnectionState.Closed)
					{
						m_connectionOptions.ConnectionString = value;
					}
				}
			}
		}

		[Description("Connection timeout value.")]
		[Category("Misc")]
		public override int ConnectionTimeout
		{
			get 
			{
				return m_connectionOptions.ConnectionTimeout;
			}
		}

		[Browsable(false)]
		public override string DataSource
		{
			get 
			{
				return m_connectionOptions.DataSource;
			}
		}

		[Browsable(false)]
		public string UserID
		{
			get
			{
				// Lower-cased on every read; GetSchema writes this value into the owner
				// restriction.
				return m_connectionOptions.UserID.ToLowerInvariant();
			}
		}

		[Browsable(false)]
		public override string ServerVersion
		{
			get 
			{
				// m_connection is assigned only by Open, so this and IsUnicodeServer need the
				// connection to have been opened.
				return m_connection.ServerVersion;
			}
		}
		[Browsable(false)]
		public bool	IsUnicodeServer
		{
			get
			{
				return m_connection.IsUnicodeServer;
			}
		}
		/// <summary>
		/// Rows per fetch from the Fetch Size setting (0 = sized by the row).
		/// </summary>
		internal int FetchSize
		{
			get { return m_connectionOptions.FetchSize; }
		}

		[Browsable(false)]
		internal FcConnection Connection
		{
			get
			{
				return m_connection;
			}
		}

		[Description("Current Database.")]
		[Category("Misc")]
		public override string Database
		{ 
			get 
			{
				return m_connectionOptions.Database;
			}
		}

		[Browsable(false)]
		public VeltalinSqlTransaction ActiveTransaction
		{
			get
			{
				return m_activeTransaction;
			}
			set
			{
				m_activeTransaction = value;
			}
		}

		[Browsable(false)]
		public override ConnectionState State
		{
			get
			{
				return m_state;
			}
		}

		public VeltalinSqlTransaction BeginTransaction()
		{
			return BeginTransaction(IsolationLevel.ReadCommitted);
		}

		protected override System.Data.Common.DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return BeginTransaction(isolationLevel);
		}
		public VeltalinSqlTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			// Replaces any previously held transaction without checking it; Close clears this
			// reference.
			m_activeTransaction = new VeltalinSqlTransaction(this,isolationLevel);
			return m_activeTransaction;
		}

		/// <summary>
		/// Builds a new string from the current one with only Database replaced, for example
		/// "database=a" with dbName "b" gives the same string with database=b. It then closes,
		/// assigns the string (allowed now that the state is Closed) and reopens only if the
		/// connection was Open before.
		/// </summary>
		public override void ChangeDatabase(string dbName)
		{
			string originalConnectionString = m_connectionOptions.ConnectionString;
			try
			{
				ConnectionState prevState = State;
				VeltalinSqlConnectionStringBuilder newOptions = new VeltalinSqlConnectionStringBuilder(originalConnectionString);
				Close();
				newOptions.Database = dbName;
				ConnectionString = newOptions.ConnectionString;
				if (prevState == ConnectionState.Open)
				{
					Open();
				}
			}
			catch(VeltalinSqlException)
			{
				// On a VeltalinSqlException the original string is restored, and the connection
				// stays Closed.
				ConnectionString = originalConnectionString;
				throw;
			}
		}

		object ICloneable.Clone()
		{
			// The clone starts Closed and copies only the connection string, not event handlers or
			// the ExclusiveDataReader setting.
			return new VeltalinSqlConnection(ConnectionString);
		}

		public override void Open()
		{
			lock (this)
			{
				if (m_disposed)
				{
					throw new InvalidOperationException("Connection already disposed.");
				}
				if (m_connectionOptions.ConnectionString == null || m_connectionOptions.ConnectionString.Length == 0)
				{
					throw new InvalidOperationException("Connection String is not initialized.");
				}
				// Connecting is accepted as well as Closed.
				if (m_state != ConnectionState.Closed && m_state != ConnectionState.Connecting)
				{
					throw new InvalidOperationException("Connection already Open.");
				}
				try
				{
					OnStateChange(m_state, ConnectionState.Connecting);
					if (m_connectionOptions.Charset != "None")
					{
						// FcCharset.DefaultCharsetName is static, so every Open resets the default
						// for all code that reads it afterwards.
						FcCharset.DefaultCharsetName = m_connectionOptions.Charset;
					}
					else
					{
						FcCharset.DefaultCharsetName = "iso-8859-1";
					}                                        
					if (m_connectionOptions.Pooling)
					{
						// Pools are looked up by the exact connection string. An acquired link
						// that no longer reports itself valid is reopened before use.
						m_pool = VeltalinSqlConnectionPoolManager.Root.GetPool(m_connectionOptions.ConnectionString);
						m_connection = m_pool.Acquire();
						if (!m_connection.IsConnectionValid())
						{
							m_connection.Open();
						}
					}
					else
					{                                            
						string dataSource = string.Empty;
						// Builds "prefix + port@host:database". For example, Ssl "basic", Port
						// 1234, DataSource "srv" and Database "db" give "ssl:1234@srv:db". Peer
						// authentication uses the certificate CN or, if none is given, the host
						// name inside the braces.
						switch (m_connectionOptions.Ssl.ToLowerInvariant())
						{
							case "basic":
								dataSource = "ssl:";
								break;
							case "peerauthentication":
								if (m_connectionOptions.SslCertCN != string.Empty)
									dataSource = "ssl{" + m_connectionOptions.SslCertCN + "}:";
								else
									dataSource = "ssl{" + m_connectionOptions.DataSource + "}:";
								break;
							default:
								if (m_connectionOptions.Ssl != "")
									dataSource = "ssl{}:";
								break;
						}
						dataSource += m_connectionOptions.Port.ToString();
						dataSource += "@" + m_connectionOptions.DataSource;
						dataSource += ":" + m_connectionOptions.Database;
						m_connection = new FcConnection(dataSource, m_connectionOptions.UserID, 
							m_connectionOptions.Password, "", m_connectionOptions.ConnectionTimeout,
							m_connectionOptions.PacketSize, m_connectionOptions.FetchSize);
						m_connection.Open();
					}
					OnStateChange(m_state, ConnectionState.Open);
				}
				catch (FcSqlException e)
				{
					// An FcSqlException from either path resets the state to Closed, is wrapped in
					// a VeltalinSqlException, is reported through InfoMessage and is then
					// rethrown.
					OnStateChange(m_state,ConnectionState.Closed);
					VeltalinSqlException sqlE = new VeltalinSqlException(e.Message, e);
					OnWarningMessage(sqlE);
					throw(sqlE);
				}
			}
		}

		public static void ClearAllPools()
		{
			VeltalinSqlConnectionPoolManager.Root.ClearAllPools();
		}
		public static void ClearPool(VeltalinSqlConnection connection)
		{			
			// The pool is found by this connection's current connection string.
			VeltalinSqlConnectionPoolManager.Root.ClearPool(connection.ConnectionString);
		}

		public override void Close()
		{
			// Already-closed connections return at once, without taking the lock.
			if (m_state != ConnectionState.Closed)
			{
				lock (this)
				{
					try
					{
						if (m_connection != null)
						{
							// The runtime type decides the route: pooled links go back to the pool
							// that lent them, and direct links are closed.
							if (m_connection is FcPooledConnection)
							{
								m_pool.Release((FcPooledConnection) m_connection);
							}
							else
							{
								m_connection.Close();
							}
						}
					}
					finally
					{
						// Closed even when Release throws: the pool has taken the link back, so a
						// second Close must not release it again.
						m_activeTransaction = null;
						m_pool = null;
						OnStateChange(m_state,ConnectionState.Closed);
					}
				}
			}
		}

		protected override System.Data.Common.DbCommand CreateDbCommand()
		{
			return new VeltalinSqlCommand(null, this);
		}
		public VeltalinSqlCommand CreateCommand()
		{
			return new VeltalinSqlCommand(null, this);
		}
		public VeltalinSqlCommand CreateCommand(string sql)
		{				
			return new VeltalinSqlCommand(sql, this);
		}

		public override System.Data.DataTable GetSchema()
		{
			return GetSchema(DbMetaDataCollectionNames.MetaDataCollections);
		}

		public override System.Data.DataTable GetSchema(string collectionName)
		{
			return GetSchema(collectionName, null);
		}

		public override System.Data.DataTable GetSchema(string collectionName, string[] restrictionValues)
		{
			if (State == ConnectionState.Closed)
			{
				throw new InvalidOperationException("The connection is closed.");
			}
			// For these four collections, when restrictions are given, element 1 of the caller's
			// array is overwritten with the lower-cased UserID. The array must therefore have at
			// least two elements.
			if (collectionName == "Tables" || collectionName == "Views" || collectionName == "Procedures" || collectionName == "Synonyms")
			{
				if (restrictionValues != null)
				{
					restrictionValues[1] = this.UserID;
				}
			}
			return Schema.FcSchemaFactory.GetSchema(this, collectionName, restrictionValues);
		}

		internal void DemandPermission()
		{
			VeltalinSqlClientPermission perm = new VeltalinSqlClientPermission(ConnectionString);
			perm.Demand();
		}
		#endregion //Public methods

		#region IDisposable implementation
		public void Dispose()
		{
			// Closes through Dispose(true) and then calls the base Dispose. After this, Open
			// throws because m_disposed is set.
			if (!m_disposed)
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					try
					{
						Close();
					}
					finally
					{
						base.Dispose(disposing);
					}
				}
				// Set even when disposing is false, in which case nothing is closed.
				m_disposed = true;
			}
		}
		#endregion //IDisposable implementation

		internal void Rollback()
		{
			// After disposal this is a no-op; otherwise it is forwarded to the current link.
			// Commit behaves the same way.
			if (!m_disposed)
			{
				m_connection.Rollback();
			}
		}
		internal void Commit()
		{
			if (!m_disposed)
			{
				m_connection.Commit();
			}
		}

		public int DumpSp(ref FcSQLProcInfo PInfo)
		{
			return m_connection.DumpSp(ref PInfo);
		}
		public int DeploySp(FcSQLProcInfo PInfo, FcSQLProcInfo.FcSQLProcOptions options)
		{
			// The options are written into the caller's PInfo before it is sent.
			PInfo.Options = options;
			return m_connection.DeploySp(PInfo);
		}

		#region Event handling except InfoMessage
		public override event System.Data.StateChangeEventHandler StateChange;
		private void OnStateChange(ConnectionState originalState,ConnectionState currentState)
		{
			// The state is stored before the event fires, so handlers that read State already see
			// currentState.
			m_state = currentState;
			if (StateChange != null) 
			{
				StateChange(this, new StateChangeEventArgs(originalState, currentState));
			}
		} 
		#endregion //Event handling except InfoMessage

		#region InfoMessage event
		public event VeltalinSqlInfoMessageEventHandler InfoMessage;
		private void OnWarningMessage(VeltalinSqlException warning)
		{
			if (InfoMessage != null)
			{
				InfoMessage(this, new VeltalinSqlInfoMessageEventArgs(warning));
			}
		}
		#endregion //InfoMessage event

		#region Implementation
		internal bool IsActiveDataReader
		{
			get
			{
				return m_isActiveDataReader;
			}
			set
			{
				// When exclusive mode is off the flag is always false, whatever value is assigned.
				if (m_exclusiveDataReader)
				{
					m_isActiveDataReader = value;
				}
				else
				{
					m_isActiveDataReader = false;
				}
			}
		}
		public bool ExclusiveDataReader
		{
			set
			{
				// Can be changed only while Closed; otherwise a VeltalinSqlException is thrown.
				if (m_state != ConnectionState.Closed)
				{
					throw new VeltalinSqlException("Connection is not closed. ExclusiveDataReader can only be set on a closed connection");
				}
				m_exclusiveDataReader = value;
			}
			get
			{
				return m_exclusiveDataReader;
			}
		}
		
		[Browsable(false)]
		protected override System.Data.Common.DbProviderFactory DbProviderFactory
		{
            get { return VeltalinSqlClientFactory.Instance; }
		}
		#endregion //Implementation
	}
}
