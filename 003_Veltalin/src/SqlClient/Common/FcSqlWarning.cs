/*
 * Keeps a process-wide table that maps SQL warning codes to a SQL state and a message text. The
 * first FcSqlWarning built while the table is empty fills it, and the static lookups then return
 * both values by code. Each constructor only triggers that fill.
 */
using System;
using System.Collections;

namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// Warning handling.
    /// </summary>
    internal class FcSqlWarning
    {
        /// <summary>
        /// Static, so all instances share one table; keys are boxed ints and values are
        /// FcErrorObject entries.
        /// </summary>
        private static Hashtable m_errorTable = new Hashtable();

        public FcSqlWarning(string reason, string SQLState, FcError error)
        {
            // Filling only when the table is empty keeps BuildTable from running twice, since a
            // repeated key would make Hashtable.Add throw.
            if (m_errorTable.Count == 0)
            {
                BuildTable();
            }
        }

        public FcSqlWarning(FcError error)
        {
            if (m_errorTable.Count == 0)
            {
                BuildTable();
            }
        }
        public FcSqlWarning(string reason, FcError error)
        {
            if (m_errorTable.Count == 0)
            {
                BuildTable();
            }
        }

        public FcSqlWarning(FcSqlCA sqlca)
        {
            if (m_errorTable.Count == 0)
            {
                BuildTable();
            }
        }

        private static void BuildTable()
        {
            Add(26070, "01000", "One or more of the returned String fields have been truncated.");
            Add(26071, "01000", "One or more null were ignored in the computation of an aggregate function such as SUM,AVG,MIN and MAX.");
            Add(26072, "01000", "Number of items in the SELECT list does not equal the number of host variables in the INTO clause.");
            Add(26073, "01000", "UPDATE or DELETE statement did not had a where clause.");
            Add(26074, "01000", "SQL Kernel had to perform an implicit rollback due to a system failure and/or due to a deadlock situation.");
            Add(26075, "01000", "Mapping not supported.Map object ignored.");
            Add(26076, "01000", "No support for calendar object. Object ignored.");
            Add(26077, "01000", "Prefetching not supported");
            Add(26078, "01000", "Cursor Type not supported. Old cursor returned.");
            Add(26079, "01000", "Feature not supported");
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException for a code that is already present, so each code
        /// can be added only once.
        /// </summary>
        public static void Add(int sqlcode, string sqlstate, String sqlmessage)
        {
            m_errorTable.Add(sqlcode, new FcErrorObject(sqlstate, sqlmessage));
        }
        /// <summary>
        /// The Hashtable indexer yields null for an unknown code, which becomes an empty string
        /// here; until BuildTable or Add has run, every lookup returns "".
        /// </summary>
        public static string GetErrorMessage(int SQLCode)
        {
            FcErrorObject errorObject = (FcErrorObject)m_errorTable[SQLCode];
            if (errorObject != null)
                return errorObject.ErrorMessage;
            return "";
        }
        /// <summary>
        /// Same lookup as GetErrorMessage, but returns the state; unknown codes give "".
        /// </summary>
        public static string GetSQLState(int SQLCode)
        {
            FcErrorObject errorObject = (FcErrorObject)m_errorTable[SQLCode];
            if (errorObject != null)
                return errorObject.SQLState;
            return "";
        }

    }
}
