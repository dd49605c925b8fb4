/*
 * Holds one SQL statement's state for a connection: its text, its statement id, the current result
 * set, its row limits and whether it is closed. The constructor takes a statement id and time
 * values from the connection, then classifies the SQL by its leading keyword in SetStatement,
 * which sets m_stmtType. CheckConnection and CheckStatement guard each execution, as
 * FcPreparedStatement's ExecuteQuery and ExecuteNonQuery show, and fetching, data retrieval,
 * cursor closing and cancelling are handed to the connection. Close drops the result set and marks
 * the statement closed, after which CheckConnection and GetResultSet throw.
 */
using System;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    internal class FcStatement : FcSqlXStmt
    {
        public const int EXEC_UPDT = 0;
        public const int EXEC_QUERY = 1;
        public const int EXEC = 2;
        public const int EXEC_BATCH = 3;

        private FcConnection m_connection = null;

        private FcResultSet m_resultset = null;
        /// <summary>
        /// -1 means no update count; it is reset to -1 by Close and GetMoreResults.
        /// </summary>
        private int m_updateCount = -1;
        private FcSqlWarning m_warnings = null;
        private FcStatementUid m_statementID = null;
        private string m_statement = null;        /* Statement requesting... */

        /* these fields are not set in prepared statements */
        private int m_maxrows = 0;
        private int m_fetchSize = 0;
        private int m_maxFieldSize = 0;

        private String m_cursorName = null;
        /// <summary>
        /// Starts true, is set false by the constructor and true again by Close; while true,
        /// CheckConnection and GetResultSet throw.
        /// </summary>
        private bool m_isClosed = true;
        private FcSqlCA m_sqlca;

        public FcConnection Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }

        public FcStatementUid StatementID
        {
            get { return m_statementID; }
            set { m_statementID = value; }
        }

        public String Statement { get {return m_statement;} set { m_statement = value; } }
        public int Updatecount
        {
            get
            {
                // While a result set is attached, the stored count is hidden and -1 is reported.
                if (m_resultset != null) return -1;
                return m_updateCount;
            }
            set { m_updateCount = value; }
        }
        public int MaxRows
        {
            get { return m_maxrows; }
            set
            {
                // Negative limits are rejected; zero is accepted.
                if (value < 0) throw new FcSqlException(FcError.JDBC_ERR_BADARG);
                m_maxrows = value;
            }
        }
        public int FetchSize { get { return m_fetchSize; } set { m_fetchSize = value; } }
        public int MaxFieldSize
        {
            get { return m_maxFieldSize; }
            set
            {
                if (value < 0) throw new FcSqlException(FcError.JDBC_ERR_BADARG);
                // Values of 2000 or more are capped, so 5000 is stored as 2000 while 1500 is kept
                // as 1500.
                if (value >= 2000) m_maxFieldSize = 2000;
                else m_maxFieldSize = value;
            }
        }
        public String CursorName { get { return m_cursorName; } set { m_cursorName = value; } }


        public FcStatement(FcConnection connexion, string sql, int fetchSize, int timeout)
            : base(true, sql, new FcStatementUid())
        {
            m_connection = connexion;
            m_updateCount = -1;
            m_statementID = Uid; //radi optimizacije
            m_statementID.StatementId = m_connection.GetStatementID();
            m_statementID.SetUUid(m_connection.GetTimeHigh(), m_connection.GetTimeLow(), timeout);
            m_statement = sql;
            m_fetchSize = fetchSize;
            // Written straight to the field, so this starting value skips the 2000 cap applied by
            // the MaxFieldSize setter.
            m_maxFieldSize = 32752;
            m_isClosed = false;
            m_sqlca = new FcSqlCA();

            // An empty string skips classification, so no BADARG is raised here and m_stmtType
            // keeps the value it had before SetStatement.
            if (sql.Length > 0)
            {
                SetStatement(sql);
            }

        }

        /*
        * Package private method used by FcConnection to set result set
        * attribute.
        */
        protected void SetResultSet(FcResultSet rset)
        {
            // The previous result set is closed before being replaced, so the statement keeps at
            // most one result set open.
            if (m_resultset != null)
                m_resultset.Close();

            m_resultset = rset;
        }
      

        /*
        * Package private method used by FcConnection to return result set
        * attribute.
        */
        protected FcResultSet GetCurrentResultSet()
        {
            return m_resultset;
        }

        /*
        * Package private method used by FcConnection to return number of
        * rows affected by the statement execution.
        */
        public int GetNRows()
        {
            return m_connection.GetRowCount(this);
        }

        protected void SetStatementID(FcStatementUid id, string stmt)
        {
            m_statementID = id;
            m_statement = stmt;
            if (m_resultset != null)
            {
                // Keeps the result set's id in step with the statement's new id.
                m_resultset.SetStatementID(id);
            }

        }

        /*
        * Private method used to set statement id in member variable.
        *
        * @exception FcSqlException Null statement caught.
        */
        private int SetStatement(string Statement)
        {
            if (String.IsNullOrEmpty(Statement))
            {
                throw new FcSqlException(FcError.JDBC_ERR_BADARG);
            }

            // A leading "--" comment is dropped up to and including the first newline, so "--
            // note\nSELECT 1" becomes "SELECT 1"; only one comment line is removed, so
            // "--a\n--b\nSELECT 1" leaves "--b\nSELECT 1", which falls to SQL_OTHER.
            if (Statement[0] == '-') 
            {
                if (Statement.Length > 1 && Statement[1] == '-')
                {
                    int nOffset = Statement.IndexOf('\n');
                    if (nOffset > 1)
                    {
                        Statement = Statement.Substring(1 + nOffset);
                    }
                    else
                    {
                        // A "--" comment with no newline after it leaves nothing, which the empty
                        // check below rejects.
                        Statement = "";
                    }
                }
                else
                {
                    // Text starting with a single '-' is treated as empty and rejected below.
                    Statement = "";
                }
            }

            if(string.IsNullOrEmpty(Statement))
            {
                throw new FcSqlException("Invalid  statement");
            }


            // Only this uppercased copy is used for matching; m_statement keeps the original
            // casing, minus any stripped comment line.
            string statementUP = Statement.ToUpperInvariant();

            // Braces become spaces before trimming, so "{call p(?)}" is matched as "CALL P(?)" and
            // classified as SQL_CALL.
            statementUP = statementUP.Replace('{', ' ').Replace('}', ' ').Trim();

            // Replacing '=' as well lets "? = call f(?)" be recognised as a call through its
            // leading "?".
            string statementUpEq = statementUP.Replace('=', ' ').Trim();


            // Spaces are removed for the parenthesised form, so "( select x" still counts as a
            // SELECT.
            if (statementUP.StartsWith("SELECT") || (statementUP.Replace(" ", string.Empty).StartsWith("(SELECT")))
            {
                m_stmtType = FcStatementType.SQL_SELECT;
            }
            else if (statementUP.StartsWith("WITH"))         /* CTE */
            {
                m_stmtType = FcStatementType.SQL_SELECT;
            }
            else if (statementUpEq.StartsWith("CALL") || (statementUpEq.StartsWith("?")))
            {
                m_stmtType = FcStatementType.SQL_CALL;
            }
            else if (statementUP.StartsWith("INSERT"))
            {
                m_stmtType = FcStatementType.SQL_INSERT;
            }
            else if (statementUP.StartsWith("UPDATE"))
            {
                m_stmtType = FcStatementType.SQL_UPDATE;
            }
            else if (statementUP.StartsWith("DELETE"))
            {
                m_stmtType = FcStatementType.SQL_DELETE;
            }
            else if (statementUP.StartsWith("BATCH"))
            {
                m_stmtType = FcStatementType.SQL_BATCH;
            }
            else
            {
                // SQL_OTHER makes GetResultSet return null, and the prepared statement skips its
                // bound-parameter check for this type.
                m_stmtType = FcStatementType.SQL_OTHER;
            }
            m_statement = Statement;
            return 0;
        }
        protected void CheckStatement()
        {
            // Closes a cursor left open by an earlier execution before the statement runs again.
            if (IsOpen)
            {
                m_connection.CloseCursor(this);
            }
        }

        /*
        * Private method used to check if link to db exists, if connection
        * hasn't been closed yet...
        *
        * @exception FcSqlException Null connection pointer or closed connection
        * caught.
        */
        protected void CheckConnection()
        {
            // A missing connection is reported before the closed state is checked.
            if (m_connection == null)
            {
                throw new FcSqlException(FcError.JDBC_ERR_NOCONN);
            }
            if (m_isClosed)
            {
                throw new FcSqlException("Statement already closed",FcError.JDBC_ERR_GEN);
            }
        }

        public void Close()
        {
            // An FcSqlException from closing the result set is rethrown while other exceptions are
            // ignored; in both cases the finally block still clears the fields and marks the
            // statement closed.
            try
            {
                if (m_resultset != null)
                {
                    m_resultset.Close();
                    m_resultset = null;
                }
            }
            catch (FcSqlException e)
            {
                throw e;
            }
            catch (Exception)
            {
            }
            finally
            {
                this.m_resultset = null;
                this.m_statementID = null;
                this.m_statement = null;
                this.m_isClosed = true;
                m_updateCount = -1;
                ClearWarnings();
            }
        }

        public void Cancel()
        {
            m_connection.Cancel();
        }

        public FcSqlWarning GetWarnings()
        {
            // Only the flags at positions 1, 2, 3, 4 and 6 are examined, and the first 'W' found
            // wins, so a value with 'W' at both 2 and 6 yields only the compute warning.
            String sqlWarn = m_sqlca.SqlWarn;
            FcSqlWarning result = null;

            if (sqlWarn != null)
            {
                if (sqlWarn[1] == 'W' && result == null)
                {
                    result = new FcSqlWarning(FcError.JDBC_WAR_DATATRUN);
                }
                if (sqlWarn[2] == 'W' && result == null)
                {
                    result = new FcSqlWarning(FcError.JDBC_WAR_COMPUTE);
                }
                if (sqlWarn[3] == 'W' && result == null)
                {
                    result = new FcSqlWarning(FcError.JDBC_WAR_PARAMISMAT);
                }
                if (sqlWarn[4] == 'W' && result == null)
                {
                    result = new FcSqlWarning(FcError.JDBC_WAR_NOWHERECL);
                }
                if (sqlWarn[6] == 'W' && result == null)
                {
                    result = new FcSqlWarning(FcError.JDBC_WAR_DEADLOCK);
                }
            }
            return result;
        }

        public void ClearWarnings()
        {
        }

        public FcResultSet GetResultSet()
        {
            if (m_isClosed)
            {
                throw new FcSqlException("Statement already closed", FcError.JDBC_ERR_GEN);
            }
            // Result sets are exposed only for SELECT, CALL and BATCH types; every other type gets
            // null even if m_resultset is set.
            if (m_stmtType == FcStatementType.SQL_OTHER ||
                m_stmtType == FcStatementType.SQL_INSERT ||
                m_stmtType == FcStatementType.SQL_UPDATE ||
                m_stmtType == FcStatementType.SQL_DELETE)
            {
                return null;
            }
            return m_resultset;
        }

        /// <summary>
        /// The closed result set stays referenced, and false is always returned because no further
        /// results are produced.
        /// </summary>
        public bool GetMoreResults()
        {
            if (m_resultset != null)
            {
                m_resultset.Close();
            }
            m_updateCount = -1;
            return false;
        }

        /// <summary>
        /// The statement passed in is handed on to the connection rather than this one.
        /// </summary>
        public bool Fetch(FcStatement stmt, FcSqlDA resultset, FcSqlCA l_ressqlca)
        {
            return m_connection.Fetch(stmt, resultset, l_ressqlca);
        }

        public bool GetData(FcData getData)
        {
            return m_connection.GetData(this, getData);
        }

        public void CloseCursor(FcStatement stmt)
        {
            m_connection.CloseCursor(stmt);
        }
        protected FcResultSet CreateFcResultSet()
        {
            return new FcResultSet(this);
        }

    }
}
