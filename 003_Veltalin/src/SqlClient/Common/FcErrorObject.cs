namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// One entry of the error and warning tables: the SQL state and the message of a code.
    /// </summary>
    internal sealed class FcErrorObject
    {
        private string m_sqlState;
        private string m_errorMessage;

        public FcErrorObject(string sqlState, string errorMessage)
        {
            m_sqlState = sqlState;
            m_errorMessage = errorMessage;
        }

        public string SQLState
        {
            get { return m_sqlState; }
        }

        public string ErrorMessage
        {
            get { return m_errorMessage; }
        }
    }
}
