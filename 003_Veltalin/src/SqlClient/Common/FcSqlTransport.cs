/*
 * Declares what a concrete transport supplies to the network layer: sending and receiving raw
 * packet bytes, reading into an FcStream, closing, and taking an SslStream.
 */
using System.Net.Security;

namespace Veltalin.SqlClient.Common
{
    abstract class FcSqlTransport
    {
        public abstract byte[] Receive(int MessageLength);
        public abstract void Send(byte[] SQLPacket);
        public abstract void Read(FcStream inSt);
        public abstract void Close();
        public abstract FcStream GetInputStream();
        public abstract bool isSHM();
        public abstract bool SetSslStream(SslStream sslStream);
    }
}
