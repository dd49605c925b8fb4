using System;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    /// <summary>
    /// Unique identifier for the statement side of a prepare send(), or
    /// an executeQuery() function. Associates a prepared statement with
    /// a unique execution of that statement.
    /// </summary>
    internal class FcStatementUid:FcUUid 
    {
        /// <summary>
        /// Statement identifier. If non-zero, associates a prepared
        /// statement with a resultset via FcSqlMessage.
        /// </summary>
        private int m_statementId;

        /// <summary>
        /// Optional name given to database cursor in high level language
        /// code.  If the string length is zero. No name was given.
        /// </summary>
        private String m_cursorName;

        /// <summary>
        /// Gets the statement id used for the query being executed.
        /// </summary>
        /// <returns>statement id capped at 32 bit length.</returns>
        public int StatementId
        {
            // A new instance starts at 0 because nothing in the constructor sets it.
            get { return m_statementId; }
            set { m_statementId = value; }
        }

        public String CursorName
        {
            get { return m_cursorName; }
            set { m_cursorName = value; }
        }

        /// <summary>
        /// Default empty constructor.
        /// </summary>
        public FcStatementUid()
        {
            // An empty string rather than null marks "no cursor name", so callers can test the
            // length without a null check.
            m_cursorName = "";
        }

        /// <summary>
        /// Set UUID Parameters.
        /// </summary>
        /// <param name="timeHigh">time high unique id</param>
        /// <param name="timeLow">time low unique id</param>
        /// <param name="timeout">query timeout value</param>
        public void SetUUid(int timeHigh, short timeLow, int timeout)
        {
            // These properties come from the FcUUid base class. The values are stored as given,
            // with no range checks.
            TimeHigh		= timeHigh;
            TimeLow			= timeLow;
            QueryTimeout	= timeout;
        }

    }
}
