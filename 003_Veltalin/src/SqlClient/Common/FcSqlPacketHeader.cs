/*
 * Holds the fixed header that precedes every payload and writes and reads it in one order: packet
 * marker, message length, a version, request identifier, name length, a 32-byte ASCII interface
 * name field, interface version, procedure number and status. FcSqlNetworkImpl reuses one
 * instance, so each Read replaces what the last Write sent.
 */
using System;

namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// Repository packet header network layer When communicating with the Repository Services.
    /// 
    /// Should be the 1st bytes sent to the server.
    /// </summary>
    internal sealed class FcSqlPacketHeader
    {
        /// <summary>
        /// m_interfaceVersion
        /// </summary>
        private int m_interfaceVersion;

        /// <summary>
        /// m_interfaceName
        /// </summary>
        private string m_interfaceName;

        /// <summary>
        /// m_messageLength
        /// </summary>
        private int m_messageLength;

        /// <summary>
        /// m_networkVersion
        /// </summary>
        private int m_networkVersion;

        /// <summary>
        /// m_serverVersion
        /// </summary>
        private int m_serverVersion;

        /// <summary>
        /// m_requestIdentifier
        /// </summary>
        private int m_requestIdentifier;

        /// <summary>
        /// m_procedureNumber
        /// </summary>
        private int m_procedureNumber;

        /// <summary>
        /// m_interfaceID
        /// </summary>
        private int m_interfaceID;

        /// <summary>
        /// m_status
        /// </summary>
        private int m_status;

        /// <summary>
        /// Sets the interface version
        /// </summary>
        public int InterfaceVersion
        {
            set
            {
                m_interfaceVersion = value;
            }
        }

        public string InterfaceName
        {
            get
            {
                return m_interfaceName;
            }
            set
            {
                m_interfaceName = value;
            }
        }

        public int MessageLength
        {
            get
            {
                return m_messageLength;
            }
            set
            {
                m_messageLength = value;
            }
        }


        public int ServerVersion
        {
            get
            {
                return m_serverVersion;
            }
        }

        public int RequestIdentifier
        {
            set
            {
                m_requestIdentifier = value;
            }
        }

        public int ProcedureNumber
        {
            get
            {
                return m_procedureNumber;
            }
            set
            {
                m_procedureNumber = value;
            }
        }

        public int InterfaceID
        {
            get
            {
                return m_interfaceID;
            }
            set
            {
                m_interfaceID = value;
            }
        }

        public int Status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FcSqlPacketHeader()
        {
            // m_networkVersion is written by Write but never set by Read, which stores that slot
            // in m_serverVersion.
            m_interfaceVersion = 10;
            m_networkVersion = 956302712;
        }

        /// <summary>
        /// Write the packet header to the stream.
        /// </summary>
        /// <param name="outSt"></param>
        public void Write(FcStream outSt)
        {
            // Fields go out in the order Read expects; the marker is always 0.
            outSt.Write(0);	// packet marker
            outSt.Write(m_messageLength);
            outSt.Write(m_networkVersion);
            outSt.Write(m_requestIdentifier);
            // The name is copied into the front of a zero-filled 32-byte field; a null name makes
            // Encoding.ASCII.GetBytes throw, and a name over 32 bytes makes CopyTo throw
            // ArgumentException.
            byte[] newBuffer = new byte[32];
            // The name length written is always 32, not the length of the name.
            outSt.Write(newBuffer.Length);
            byte[] rpcNameBytes = System.Text.Encoding.ASCII.GetBytes(m_interfaceName);
            rpcNameBytes.CopyTo(newBuffer, 0);
            outSt.Write(newBuffer, 0, newBuffer.Length);
            outSt.Write(10);
            outSt.Write(m_procedureNumber);
            outSt.Write(m_status);
        }

        /// <summary>
        /// Initialize the packet header from the stream.
        /// </summary>
        /// <param name="inSt"></param>
        public void Read(FcStream inSt)
        {
            // The marker is skipped without checking its value.
            inSt.ReadInt32();   //advance past packet marker ...
            m_messageLength = inSt.ReadInt32();
            m_serverVersion = inSt.ReadInt32();
            m_requestIdentifier = inSt.ReadInt32();

            // rpcNameLength must lie from 0 to 32 or GetString throws ArgumentOutOfRangeException;
            // a header made by Write carries 32, so its name comes back with trailing NUL
            // characters.
            int rpcNameLength = inSt.ReadInt32();
            byte[] buffer = new byte[32];
            inSt.Read(buffer, 0, 32);
            m_interfaceName = System.Text.Encoding.ASCII.GetString(buffer, 0, rpcNameLength);

            m_interfaceVersion = inSt.ReadInt32();
            m_procedureNumber = inSt.ReadInt32();
            m_status = inSt.ReadInt32();
        }
    } // class FcSqlPacketHeader


} // namespace
