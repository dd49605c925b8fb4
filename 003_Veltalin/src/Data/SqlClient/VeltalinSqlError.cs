/*
 * Holds one provider error as a message and number pair that cannot change after construction. It
 * serializes as two named entries, "Message" and "Number", which the serialization constructor
 * reads back by the same names.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// .NET Data Provider - VeltalinSqlError Class
    /// </summary>
    [Serializable]
    public sealed class VeltalinSqlError : ISerializable
    {
        readonly string m_Message;
        readonly int m_Number;

        public string Message
        {
            get { return m_Message; }
        }
        public int Number
        {
            get { return m_Number; }
        }

        internal VeltalinSqlError(string Message, int Number)
        {
            m_Message = Message;
            m_Number = Number;
        }

        /// <summary>
        /// The keys read here must match those written in GetObjectData; renaming either side
        /// breaks deserialization.
        /// </summary>
        public VeltalinSqlError(SerializationInfo info, StreamingContext ctxt)
        {
            m_Message = (string)info.GetValue("Message", typeof(string));
            m_Number = (int) info.GetValue("Number", typeof(int));
        }

        #region ISerialization methods
        
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context) 
        {
            info.AddValue("Message", m_Message);
            info.AddValue("Number", m_Number);
        }
        
        #endregion

    }
}
