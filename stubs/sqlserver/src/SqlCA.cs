// Stand-in for the SQL server of 003_Veltalin: the SQL communication area of a reply, written in
// the layout 003's FcSqlCA.Read takes: the sqlcode (with the message and state when negative), the
// eight counters, the warning text, the cost and the two function names.
using System;
using Npgsql;
using Veltalin.SqlClient.Common;

namespace Veltalin.SqlServer
{
    internal sealed class SqlCA
    {
        /// <summary>
        /// The sqlcode of a PostgreSQL error that has no closer match.
        /// </summary>
        private const int SQL_ERROR = -20000;

        private string m_message = "";
        private string m_state = "";
        private readonly int[] m_errd = new int[8];

        public int Code;

        public void SetErrd(int index, int value)
        {
            m_errd[index] = value;
        }

        public void Fail(int code, string message, string state = "")
        {
            Code = code;
            m_message = message ?? "";
            m_state = state ?? "";
        }

        /// <summary>
        /// Runs the work; an error becomes a negative sqlcode with its message and state.
        /// </summary>
        public void Run(Action action)
        {
            try
            {
                action();
            }
            catch (PostgresException e)
            {
                Fail(e.SqlState == "42883" ? (int)FcError.DSN_SQL_ERR_NOFN : SQL_ERROR, e.MessageText, e.SqlState);
            }
            catch (Exception e)
            {
                Fail(SQL_ERROR, e.Message);
            }
        }

        public void Write(FcStream output)
        {
            output.Write(Code);
            if (Code < 0)
            {
                output.Write(0);
                output.Write(m_message);
                output.Write(m_state);
                output.Write("");   // class origin
                output.Write("");   // subclass origin
                output.Write("");   // table
                output.Write("");   // column
            }
            for (int i = 0; i < 8; i++)
                output.Write(m_errd[i]);
            output.Write("");       // no warnings
            output.Write(0);        // estimated cost
            output.Write(0);        // estimated rows
            output.Write("");       // command function
            output.Write("");       // dynamic function
        }
    }
}
