/*
 * Keeps a queue of idle FcPooledConnection links for one connection string and counts the links
 * that are lent out. When MaxPoolSize is non-zero, a semaphore bounds the total to that size.
 * Acquire waits on the semaphore, then GetConnection reuses the link queued longest or creates a
 * new one. Release rolls the link back, checks its lifetime, and either requeues it or closes it;
 * MoveConnection adjusts the counters and frees a semaphore slot. Queue and counter changes happen
 * under m_syncObject. With a non-zero idle timeout, a background thread closes links idle too long
 * and reports an empty pool through the EmptyPool handler, passing the string's hash.
 */
using System;
using System.Collections;
using System.Threading;
using Veltalin.SqlClient;

namespace Veltalin.Data.SqlClient
{
	sealed class VeltalinSqlConnectionPool
	{
		private event EmptyPoolEventHandler		m_EmptyPool;
		private VeltalinSqlConnectionStringBuilder m_options;
		private Queue							m_available;
		private int								m_inUse;
		private long							expire_time;		/* idle timeout in seconds; zero disables cleanup */
		private Thread							m_cleanUpThread;
		private int								m_connectionStringHash;
		/// <summary>
		/// -1 means no cleanup thread has started yet, 1 means it is running, and 0 means it has
		/// stopped. MoveConnection starts the thread only from -1.
		/// </summary>
		private int								m_isRunning;
		private long							m_lifeTime;
		private object							m_syncObject;

		private Semaphore						m_poolSema;


		private enum Move
		{
			ToFree,
			ToInUse
		}

		public int Count
		{
			get
			{
				lock (m_syncObject)
				{
					// Idle plus lent-out links; returns 0 once Clear has dropped the queue.
					return m_available == null ? 0 : m_available.Count + m_inUse;
				}
			}
		}
		public VeltalinSqlConnectionPool(string connectionString, EmptyPoolEventHandler EmptyPool)
		{
			m_connectionStringHash = connectionString.GetHashCode();
			m_options = new VeltalinSqlConnectionStringBuilder(connectionString);
			m_lifeTime    = m_options.ConnectionLifetime;
			expire_time   = m_options.ConnectionIdleTimeout;
			m_EmptyPool = EmptyPool;
			m_inUse = 0;
			// A MaxPoolSize of zero means no upper bound and no semaphore.
			if (m_options.MaxPoolSize == 0)
			{
				m_available = new Queue();
			}
			else
			{
				m_available = new Queue(m_options.MaxPoolSize);
				m_poolSema = new Semaphore(m_options.MaxPoolSize, m_options.MaxPoolSize);
			}
			m_syncObject = new object();
			Initialize();
			m_isRunning = -1;
		}

		public void Release(FcPooledConnection connection)
		{
			try
			{
			if (connection.TransactionActive)
			{
				connection.Rollback();
			}
			// A non-zero result from DisconnectPooled marks the link for removal.
			bool removeConnection = (connection.DisconnectPooled() != 0);
			DateTime checkTime = DateTime.Now;

			if (removeConnection == false)
			{
				if (m_lifeTime != 0)
				{
					// For example, with a lifetime of 300 s, a link created 400 s ago is closed
					// instead of requeued.
					double diffTime = (checkTime - connection.CreationTime).TotalSeconds;
					if (diffTime > m_lifeTime)
					{
						removeConnection = true;
					}
				}
			}
			if (removeConnection == false)
			{
				// This timestamp is what the cleanup thread measures idle time from.
				connection.m_pooledTime = checkTime;
			}
			else
			{
				connection.Close();

				connection = null;
			}
			}
			catch
			{
				try
				{
					if (connection != null)
					{
						connection.Close();
					}
				}
				catch (Exception)
				{
				}
				connection = null;
				throw;
			}
			finally
			{
                        
			lock (m_syncObject)
			{
				// Runs on every path, including with a null link, so the lent-out count drops and
				// the semaphore slot is returned even when the link is discarded or an error is
				// rethrown.
				MoveConnection(connection, Move.ToFree);
			}
			}
		}

		public FcPooledConnection Acquire()
		{
			FcPooledConnection connection = null;

			if (m_poolSema != null)
			{
				// ConnectionTimeout is in seconds, so 15 gives a 15000 ms wait.
				if (m_poolSema.WaitOne(m_options.ConnectionTimeout * 1000))
				{
					connection = GetConnection();
					if (connection == null)
					{
						throw new SystemException("Unexpected pool error (1)");
					}
				}
				else
				{
					throw new SystemException("Timeout exceeded.");
				}
			}
			else
			{
				connection = GetConnection();
				if (connection == null)
				{
					throw new SystemException("Unexpected pool error (2)");
				}
			}
			return connection;
		}
		/// <summary>
		/// Stops the cleanup thread and closes the idle links. Setting the queue to null makes a
		/// later GetConnection throw, and makes links released afterwards get closed rather than
		/// queued.
		/// </summary>
		public void Clear()
		{
			lock (m_syncObject)
			{
				if (m_cleanUpThread != null)
				{
					m_cleanUpThread.Abort();
					m_cleanUpThread.Join();
				}
				foreach (FcPooledConnection connection in m_available)
				{
					connection.Close();
				}
				m_available.Clear();
				m_available = null;
                m_connectionStringHash = 0;
                m_cleanUpThread = null;
			}
		}
		private void Initialize()
		{
			bool createdFlag = false;

			lock (m_syncObject)
			{
				// Pre-fills the queue with MinPoolSize open links.
				for (int x = 0; x < m_options.MinPoolSize; x++)
				{
					m_available.Enqueue(Create());
					createdFlag = true;
				}
				if (createdFlag && m_isRunning == -1 && expire_time != 0)
				{
					m_isRunning = 1;
					m_cleanUpThread = new Thread(new ThreadStart(RunCleanupThread));
					m_cleanUpThread.Name = "CleanupExpired Thread";
					m_cleanUpThread.Start();
					m_cleanUpThread.IsBackground = true;
				}
			}
		}
		private FcPooledConnection Create()
		{
			// Uses the same "prefix + port@host:database" address format as the direct path in the
			// connection class.
			string dataSource = string.Empty;
			switch (m_options.Ssl.ToLowerInvariant())
			{
				case "basic":
					dataSource = "ssl:";
					break;
				case "peerauthentication":
					if (m_options.SslCertCN != string.Empty)
						dataSource = "ssl{" + m_options.SslCertCN + "}:";
					else
						dataSource = "ssl{" + m_options.DataSource + "}:";
					break;
				default:
					if (m_options.Ssl != "")
						dataSource = "ssl{}:";
					 break;
            }
			dataSource += m_options.Port.ToString();
			dataSource += "@" + m_options.DataSource;
			dataSource += ":" + m_options.Database;
			FcPooledConnection connection = new FcPooledConnection(dataSource, m_options.UserID, 
				m_options.Password, "", m_options.ConnectionTimeout,
				m_options.PacketSize, m_options.FetchSize);
			connection.Open();
			// CreationTime is stamped after Open succeeds, so the lifetime check in Release counts
			// from the moment the link became usable.
			connection.CreationTime = DateTime.Now;
			connection.Lifetime = m_options.ConnectionLifetime;

			return connection;
		}
		private FcPooledConnection GetConnection()
		{
			FcPooledConnection connection = null;
			bool createNew = false;

			lock (m_syncObject)
			{
				if (m_available == null)
				{
					throw new SystemException("getting new connection on invalidated");
				}
	
				if (m_available.Count > 0)
				{
					connection = (FcPooledConnection) m_available.Dequeue();
					// The in-use slot is reserved under the lock, while creation happens outside
					// it. A slow Open then does not hold the lock but still counts toward
					// MaxPoolSize.
					MoveConnection(null, Move.ToInUse);
				}
				else if (!isFull())
				{
					createNew = true;
					MoveConnection(null, Move.ToInUse);
				}
			}
			if (connection == null)
			{
				if (createNew)
				{
					try
					{
						connection = Create();
					}
					catch(Exception e)
					{
						lock (m_syncObject)
						{
							// Gives back the reserved slot when creation fails. When no link is
							// idle and the pool is full, null is returned and Acquire throws.
							MoveConnection(null, Move.ToFree);
						}
						throw e;
					}
				}
			}
	
			return connection;
		}
		private void RunCleanupThread()
		{
			int sleepTimeout = 0;

			try
			{
				while (m_isRunning == 1)
				{
					Thread.Sleep(sleepTimeout);
					DateTime loopTime = DateTime.Now;
	
					lock (m_syncObject)
					{
						if (m_available != null && m_available.Count > 0)
						{
							FcPooledConnection connection = (FcPooledConnection) m_available.Peek();
							while (connection != null)
							{
								double diffTime = (loopTime - connection.m_pooledTime).TotalSeconds;
								// Closes links from the front of the queue while each has been
								// idle at least expire_time seconds. It stops early once Count is
								// at or below a non-zero MinPoolSize.
								if (diffTime < expire_time || 
									(m_options.MinPoolSize > 0 && Count <= m_options.MinPoolSize))
								{
									break;
								}
	
								connection = (FcPooledConnection) m_available.Dequeue();
								try
								{
									if (!connection.IsClosed)
									{
										connection.Close();
									}
								}
								catch (Exception)
								{
								}
								if (m_available.Count == 0)
								{
									break;
								}
								connection = (FcPooledConnection) m_available.Peek();
							}
						}
						// An empty pool notifies the handler once, then clears it and ends the
						// loop.
						if (Count == 0)
						{
							if (m_EmptyPool != null)
							{
								m_EmptyPool(m_connectionStringHash, null);
								m_EmptyPool = null;
							}
							m_isRunning = 0;
						}
						else
						{
							FcPooledConnection connection = null;
							double diff_time = 0;

							if (m_available.Count > 0)
							{
								connection = (FcPooledConnection) m_available.Peek();
								diff_time = (DateTime.Now - connection.m_pooledTime).TotalSeconds;
							}
	
							// The next sleep follows the front link's idle time: under 1 s gives
							// 1000 ms, over 3600 s gives one hour, and otherwise the time is
							// truncated. For example, 42.7 s becomes (int)42.7 * 1000 = 42000 ms.
							if (diff_time < 1)
							{
								sleepTimeout = 1000;
							}
							else if (diff_time > 3600)
							{
								sleepTimeout = 1000 * 3600;
							}
							else
							{
								sleepTimeout = (int) diff_time * 1000;
							}
						}
					}
				}
			}
			catch(ThreadAbortException)
			{
				m_isRunning = 0;
			}
		}
		private void MoveConnection(FcPooledConnection connection, Move moveType)
		{
			bool releasePoolSemaphore = false;
	
			switch (moveType)
			{
				case Move.ToFree:
					// Decremented even when connection is null, matching the increment made when
					// the slot was reserved.
					m_inUse--;
					if (connection != null)
					{
						if (m_available == null)
						{
							connection.Close();
						}
						else
						{
							m_available.Enqueue(connection);
							if (m_isRunning == -1 && expire_time != 0)
							{
								m_isRunning = 1;
								m_cleanUpThread = new Thread(new ThreadStart(RunCleanupThread));
								m_cleanUpThread.Name = "CleanupExpired Thread";
								m_cleanUpThread.Start();
								m_cleanUpThread.IsBackground = true;
							}
						}
					}
					if (m_poolSema != null)
					{
						releasePoolSemaphore = true;
					}
					break;
				case Move.ToInUse:
					m_inUse++;
					break;
			}
			if (releasePoolSemaphore)
			{
				// Released once for each ToFree when a semaphore exists, balancing the WaitOne in
				// Acquire.
				m_poolSema.Release();
			}
		}
		private bool isFull()
		{
			// With MaxPoolSize 10, 6 idle plus 4 lent-out links count as full; MaxPoolSize 0 is
			// never full.
			return !((m_options.MaxPoolSize == 0) || (Count < m_options.MaxPoolSize));
		}
	}
}
