using System;

namespace Veltalin.SqlClient
{
    /// <summary>
    /// Internal Object to represents a wrapped statement
    /// </summary>

    internal class FcSqlXStmt
    {
        private int m_nParams;      // number of params in this statement
        private int m_nColumns;     // number of columns in the result set
        private int m_nRows;        // rows affected/inserted with this statement
        private bool m_is_Dynamic;  // is this a dynamic or prepared stmnt?
        /// <summary>
        /// Only SetOpen sets this to true. SetClose and Reset clear it.
        /// </summary>
        private bool m_is_Open;     // are we between okay to call next yet?
        private bool m_has_Resultset; // does this statement have a result set associated with it?
        private FcStatementUid m_stmtId;
        protected FcStatementType m_stmtType;
        private FcCursor m_cur;
        //wire cursor

        public int NParams
        {
            get { return m_nParams; }
            set { m_nParams = value; }
        }
        public int NColumns
        {
            get { return m_nColumns; }
            set { m_nColumns = value; }
        }
        public int NRows
        {
            get { return m_nRows; }
            set { m_nRows = value; }
        }
        public bool IsDynamic
        {
            get { return m_is_Dynamic; }
            set { m_is_Dynamic = value; }
        }
        public bool IsOpen
        {
            get { return m_is_Open; }
        }
        public bool HasResultset
        {
            get { return m_has_Resultset; }
            set { m_has_Resultset = value; }
        }
        public FcStatementUid Uid
        {
            get { return m_stmtId; }
        }
        public FcCursor Cursor
        {
            get { return m_cur; }
        }

        /// <summary>
        /// This constructor creates no cursor or statement id, so Cursor and Uid stay null until
        /// some other code assigns them.
        /// </summary>
        public FcSqlXStmt()
        {
            m_is_Dynamic = true;
        }

        public FcSqlXStmt(bool dynamic, string Statement, FcStatementUid stid)
        {
            m_is_Dynamic = dynamic;
            m_stmtId = stid;
            // The cursor is built with the same id and dynamic flag as this statement.
            m_cur = new FcCursor(m_stmtId, Statement, m_is_Dynamic);
        }
        /// <summary>
        /// Reset the internal state
        /// </summary>
        public int Reset()
        {
            // Reset clears only the open and result-set flags. The counts, id and cursor are kept.
            // It always returns 0.
            m_is_Open = false;
            m_has_Resultset = false;
            return 0;
        }
        /// <summary>
        /// Get the internal state
        /// </summary>
        public FcStatementType GetStatementType()
        {
            // Nothing in this class assigns m_stmtType. It can only be set by a derived class.
            return m_stmtType;
        }
        /// <summary>
        /// Set internal state to closed
        /// </summary>
        public void SetClose()
        {
            m_is_Open = false;
        }
        /// <summary>
        /// Set internal state to open
        /// </summary>
        public void SetOpen()
        {
            // This only sets the flag. Neither this method nor SetClose touches the cursor.
            m_is_Open = true;
        }
        /// <summary>
        /// Internal state that the statment has a resultset
        /// </summary>
        public void DoHaveResultSet()
        {
            m_has_Resultset = true;
        }
    }
}
