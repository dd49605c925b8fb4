/*
 * Wraps one transaction on a VeltalinSqlConnection. The constructor begins the transaction on the
 * connection's underlying Connection object and registers itself as the connection's
 * ActiveTransaction. Commit and Rollback act only while the transaction is undisposed and the
 * connection is open with an active transaction, and they clear ActiveTransaction after success.
 * Dispose rolls back a transaction that is still active, and errors from the underlying layer are
 * rewrapped as VeltalinSqlException.
 */
namespace Veltalin.Data.SqlClient
{
    using System.Data;
    using System.Data.Common;

    using Veltalin.Data.SqlClient;
    using Veltalin.SqlClient.Common;
    public sealed class VeltalinSqlTransaction : DbTransaction
    {
        private VeltalinSqlConnection m_connection;
        private bool m_disposed;

        internal VeltalinSqlTransaction(VeltalinSqlConnection connection)

            : this(connection, IsolationLevel.ReadCommitted)
        {

        }

        internal VeltalinSqlTransaction(VeltalinSqlConnection connection, IsolationLevel il)
        {
            m_connection = connection;
            try
            {
                m_connection.Connection.Begin(il);
            }
            catch (FcSqlException exc)
            {
                throw new VeltalinSqlException("VeltalinSqlTransaction ctor" + exc.Message, exc);
            }

            // ActiveTransaction is set only after Begin succeeds, so a failed begin leaves
            // ActiveTransaction unchanged.
            m_connection.ActiveTransaction = this;
        }

        /// <summary>
        /// The finalizer passes false, so it never rolls back and only marks the object disposed.
        /// </summary>
        ~VeltalinSqlTransaction() { Dispose(false); }

        public override IsolationLevel IsolationLevel
        {
            get
            {
                // Reads the level from the underlying connection on every call, so it reflects
                // SetIsolationLevel calls rather than the level passed to the constructor.
                return m_connection.Connection.GetTransactionIsolation();
            }
        }

        public void SetIsolationLevel(IsolationLevel value)
        {
            try
            {
                m_connection.Connection.SetTransactionIsolation(value);
            }
            catch (FcSqlException exc)
            {
                throw new VeltalinSqlException("SetIsolationLevel" + exc.Message, exc);
            }
        }

        public override void Commit()
        {
            // Does nothing, without error, when the transaction is disposed, the connection is
            // closed or no transaction is active. The check accepts any active transaction on the
            // connection, not only this one.
            if (m_disposed == false && m_connection != null &&
                m_connection.State != ConnectionState.Closed && m_connection.ActiveTransaction != null)
            {
                try
                {
                    m_connection.Commit();
                    // Cleared only after Commit returns, so a failed commit leaves this
                    // transaction registered, and Dispose will still roll it back.
                    m_connection.ActiveTransaction = null;
                }
                catch (FcSqlException exc)
                {
                    throw new VeltalinSqlException("Commit" + exc.Message, exc);
                }
            }
        }

        public override void Rollback()
        {
            if (m_disposed == false && m_connection != null &&
                m_connection.State != ConnectionState.Closed && m_connection.ActiveTransaction != null)
            {
                try
                {
                    m_connection.Rollback();
                    m_connection.ActiveTransaction = null;
                }
                catch (FcSqlException exc)
                {
                    throw new VeltalinSqlException("Rollback" + exc.Message, exc);
                }
            }
        }

        protected override DbConnection DbConnection
        {
            get { return m_connection; }
        }

        public new VeltalinSqlConnection Connection
        {
            get { return m_connection; }
        }

        protected override void Dispose(bool disposing)
        {
            lock (this)
            {
                if (m_disposed == false)
                {
                    // Disposing without a commit rolls back. After a commit, or once a newer
                    // transaction is active, this is a no-op.
                    if (disposing && m_connection != null && m_connection.ActiveTransaction == this)
                        Rollback();
                    // Set even when no rollback was needed, so later Commit, Rollback and Dispose
                    // calls do nothing.
                    m_disposed = true;
                }
            }
        }
    }
}
