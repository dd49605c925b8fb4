/*
 * Carries protocol packets over a socket, optionally through an SslStream, putting a control
 * packet in front of each outgoing payload and reading fixed-size incoming packets. Input and
 * output use separate buffered FcStream wrappers over the same socket, and once SetSslStream has
 * been called, Send and Receive go through the SSL stream instead. Receive shares the m_abort flag
 * with a System.Timers.Timer: a run of empty reads starts the timer, and its Elapsed handler sets
 * the flag so the read loop gives up. Close clears the socket, after which the stream accessors
 * and Send throw a network exception.
 */
using System.Net.Sockets;
using System.Net.Security;
using System.Timers;
using System.IO;
using System.Threading;

namespace Veltalin.SqlClient.Common
{
    internal sealed class FcSqlTransportImpl : FcSqlTransport
    {
        private Socket m_socket = null;
        private FcStream m_inputStream = null;
        private FcStream m_outputStream = null;
        private SslStream m_sslStream = null;
        private bool m_abort = false;
        private FcSqlControlPacket m_controlPacket = null;
        /// <summary>
        /// The interval is 10000 milliseconds, the time allowed for reads that return no data
        /// before Receive reports a lost connection.
        /// </summary>
        private System.Timers.Timer m_Timeout = new System.Timers.Timer(10000);

        public FcSqlTransportImpl(Socket socket)
        {
            m_socket = socket;
            m_controlPacket = new FcSqlControlPacket();
            m_inputStream = new FcStream(new BufferedStream(new NetworkStream(socket)));
            m_outputStream = new FcStream(new BufferedStream(new NetworkStream(socket)));
            m_Timeout.Elapsed += new System.Timers.ElapsedEventHandler(OnTimedEvent);
        }

        /// <summary>
        /// Closes the socket if the object is collected without an explicit Close.
        /// </summary>
        ~FcSqlTransportImpl()
        {
            Close();
        }

        public override void Close()
        {
            try
            {
                if (m_socket != null)
                {
                    m_socket.Close();
                }
            }
            catch (System.IO.IOException e)
            {
                throw e;
            }
            m_socket = null;
            m_controlPacket = null;
        }

        /// <summary>
        /// The control packet is written first and the caller's bytes follow in the same buffer, so
        /// both leave in one write and one flush.
        /// </summary>
        public override void Send(byte[] SendPacket)
        {
            FcStream buffer = new FcStream();
            if (m_socket == null)
            {
                throw new FcSqlNetworkException(FcError.DSN_SOCKET_TIMEOUT);
            }

            m_controlPacket.Write(buffer);
            buffer.Write(SendPacket, 0, SendPacket.Length);
            byte[] out_buffer = buffer.ToArray();

            // write
            if (m_sslStream != null)
            {
                SslStream sslStream = m_sslStream;
                sslStream.Write(out_buffer, 0, out_buffer.Length);
                sslStream.Flush();
            }
            else
            {
                FcStream outStream = GetOutputStream();
                outStream.Write(out_buffer, 0, out_buffer.Length);
                outStream.Flush();
            }
        }

        /// <summary>
        /// Loops until exactly packetSize bytes have arrived; a single Read may return fewer, so
        /// the offset advances by each partial count.
        /// </summary>
        public override byte[] Receive(int packetSize)
        {
            int readBytes = 0;
            byte[] buffer = new byte[packetSize];
            SslStream sslStream = m_sslStream;
            FcStream inputStream = GetInputStream();

            while (readBytes < packetSize)
            {
                int n = 0;
                try
                {
                    if (sslStream != null)
                    {
                        n = sslStream.Read(buffer, readBytes, packetSize - readBytes);
                    }
                    else
                    {
                        n = inputStream.Read(buffer, readBytes, packetSize - readBytes);
                    }
                }
                catch (IOException e)
                {
                    // The transport is closed before the IOException is rethrown, so later calls
                    // on this object fail with a network exception.
                    Close();
                    throw new FcSqlException(e.Message, FcError.DSN_SOCKET_TIMEOUT);
                }

                if (n == 0)   // If we don't keep track of something from the wire we will never timeout
                {
                    if (!m_Timeout.Enabled)
                    {
                        m_Timeout.Start();
                    }
                }
                else if (m_Timeout.Enabled)
                {
                    m_Timeout.Stop();
                }
                // The flag is set from the timer's thread and cleared here before throwing, so the
                // next Receive starts without a pending abort.
                if (m_abort == true)
                {
                    m_abort = false;
                    throw new FcSqlException("Server connection lost", FcError.DSN_SOCKET_TIMEOUT);
                }

                if (n < 0)
                {
                    throw new FcSqlNetworkException(FcError.DSN_SIZE_MISMATCH);
                }
                readBytes += n;
            }

            if (readBytes != packetSize)
            {
                throw new FcSqlNetworkException(FcError.DSN_SIZE_MISMATCH);
            }

            return buffer;
        }
        /// <summary>
        /// Runs on a timer thread when the interval elapses and only stops the timer and sets the
        /// flag; the Receive loop raises the exception on its next pass.
        /// </summary>
        private void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            m_Timeout.Stop();
            m_abort = true;
        }
        public override FcStream GetInputStream()
        {
            if (m_socket == null)
            {
                throw new FcSqlNetworkException(FcError.DSN_SOCKET_TIMEOUT);
            }
            return m_inputStream;
        }

        public FcStream GetOutputStream()
        {
            if (m_socket == null)
            {
                throw new FcSqlNetworkException(FcError.DSN_SOCKET_TIMEOUT);
            }
            return m_outputStream;
        }

        /// <summary>
        /// Reads a control packet into the shared m_controlPacket, the same object that Send writes
        /// ahead of every payload.
        /// </summary>
        public override void Read(FcStream inSt)
        {
            m_controlPacket.Read(inSt);
        }

        public override bool isSHM()
        {
            return false;
        }

        /// <summary>
        /// Always reports success; from then on Send and Receive bypass the buffered FcStream pair.
        /// </summary>
        public override bool SetSslStream(SslStream sslStream)
        {
            m_sslStream = sslStream;
            return true;
        }

    }
}
