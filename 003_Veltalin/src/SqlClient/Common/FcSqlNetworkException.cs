/*
 * Represents an FcSqlException for network failures, which can keep the underlying exception and
 * reuse its message.
 */
using System;
using System.Runtime.Serialization;


namespace Veltalin.SqlClient.Common
{
    [Serializable]
    internal class FcSqlNetworkException : FcSqlException
    {
        private Exception m_exception;

        public FcSqlNetworkException(FcError error)
            : base(error)
        { }

        /// <summary>
        /// The exception argument must be non-null, because its Message is read for the base
        /// constructor.
        /// </summary>
        public FcSqlNetworkException(FcError error, Exception exception)
            : base(exception.Message, error)
        {
            m_exception = exception;
        }

        /// <summary>
        /// Rebuilds only base state, so m_exception stays null here.
        /// </summary>
        protected FcSqlNetworkException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
