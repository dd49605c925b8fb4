using System;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlClient
{
    /// <summary>
    /// The FcCursor class for opening and executing  
    /// the sql query. It expects an FcStatementUid object
    /// which holds cursor specific information. 
    /// SQL query should be passed as string and IsDynamic flag
    /// should be set if need to create dynamic parameters.
    /// </summary> 
    internal class FcCursor
    {
        private FcStatementUid m_stmtId;
        private bool m_isDynamic;
        private String m_stmt;

        private FcSqlDA m_insqlda;

        private String m_cursorName;
	    /// <summary>
	    /// Static, so every FcCursor shares one counter and CursorID reads the same value on all
	    /// instances.
	    /// </summary>
	    private static int m_cursorID;

        private int m_fetch_flag;
        private bool m_first_fetch;  
        private bool m_long_flds_exist;

        public int CursorID
        {
            get { return FcCursor.m_cursorID; }
        }
        public String  CursorName
        {
            get { return m_cursorName; }
            set { m_cursorName = value;}
        }

        public int Fetch_flag
        {
            get { return m_fetch_flag; }
            set { m_fetch_flag= value; }
        }

        public bool First_fetch
        {
            get { return m_first_fetch; }
            set { m_first_fetch = value; }
        }

        public bool Long_flds_exist
        {
            get { return m_long_flds_exist; }
            set { m_long_flds_exist = value; }
        }

        public FcStatementUid StmtId
        {
            get {return m_stmtId; }
        }
        public bool IsDynamic
        {
            get {return m_isDynamic;}
        }
        public FcSqlDA Insqlda
        {
            get { return m_insqlda; }
        }
        public String Stmt
        {
            get { return m_stmt; }
        }

        /// <summary>
        /// Instantiate an FcCursor object for execution.
        /// </summary>
        /// <param name="StmtId">Cursor specific holding parameter</param>
        /// <param name="Stmt">SQL statment. It can has place holder(?) for dynamic
        /// parameters</param>
        /// <param name="IsDynamic">Flag wheter variable must be generated for the
        /// given Sql query or not</param>
        public FcCursor(FcStatementUid StmtId, String Stmt, bool IsDynamic)
        {
            // StmtId must not be null; its CursorName is read below.
            m_stmtId = StmtId;
            m_stmt = Stmt;
            m_isDynamic = IsDynamic;

            this.m_cursorName = StmtId.CursorName;
            // A null cursor name becomes "", so CursorName is never null right after construction.
            if (this.m_cursorName == null)
                this.m_cursorName = "";
            // Every new cursor starts in the first-fetch state.
            this.m_first_fetch = true;
        }

        public void IncCursorID()
        {
            // Advances the shared counter seen by all cursors, not just this one.
            ++FcCursor.m_cursorID;
        }
    }
}
