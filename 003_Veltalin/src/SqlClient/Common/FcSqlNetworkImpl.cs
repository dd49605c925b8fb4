/*
 * Runs request/reply exchanges and a listening loop over an FcSqlTransport, framing each message
 * with one reused FcSqlPacketHeader whose MessageLength is the payload size plus 68. Rsvp writes
 * the header and an FcSqlPacket's output bytes, sends them, reads the reply header into the same
 * header object and, on success, gives the reply payload to the receive packet as a byte array or
 * as the live transport stream. Listen plays the receiving side, and Cancel sends a header-only
 * message. Callers set procedure, interface name and ID before Rsvp, and may run SslHandshake
 * first to give the transport a TLS stream.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace Veltalin.SqlClient.Common
{
    /// <summary>
    /// This class implements the sql client network communications.
    /// </summary>
    internal sealed class FcSqlNetworkImpl : FcSqlNetwork
    {
        /// <summary>
        /// TransportHandle initialized to null
        /// </summary>
        private FcSqlTransport m_transportHandle;

        /// <summary>
        /// m_packetHeader
        /// </summary>
        private FcSqlPacketHeader m_packetHeader;

        /// <summary>
        /// m_procedureNumber
        /// </summary>
        private int m_procedureNumber;

        /// <summary>
        /// m_interfaceName
        /// </summary>
        private string m_interfaceName;

        /// <summary>
        /// m_interfaceID
        /// </summary>
        private int m_interfaceID;

        /// <summary>
        /// m_dsnHdl
        /// </summary>
        private int m_dsnHdl;

        /// <summary>
        /// m_cacheInput initialized to true.
        /// </summary>
        private bool m_cacheInput = true;

        /// <summary>
        /// The header starts with FcSqlPacketHeader's defaults; InterfaceName stays null until
        /// SetInterfaceName or a received header supplies it, and Write needs it set.
        /// </summary>
        public FcSqlNetworkImpl(FcSqlTransport TransportHandle)
        {
            m_transportHandle = TransportHandle;
            m_packetHeader = new FcSqlPacketHeader();
        }

        /// <summary>
        /// Leaves the transport and the packet header null; methods that touch the header need an
        /// instance built by the other constructor.
        /// </summary>
        public FcSqlNetworkImpl(int dsnHdl)
        {
            m_dsnHdl = dsnHdl;
        }

        /// <summary>
        /// Only IOException from the transport's Close is swallowed; other exception types still
        /// propagate to the caller.
        /// </summary>
        public void Close()
        {
            try
            {
                m_transportHandle.Close();
            }
            catch (System.IO.IOException)
            {
                // Ignore close errors.
            }
        }

        /// <summary>
        /// Performs one synchronous exchange in four phases: marshal, send, read the reply header,
        /// read the payload. Each phase maps IOException to its own code (DSN_MARSHAL_ERR,
        /// DSN_XMIT_ERR, DSN_RECV_ERR), so the code shows where it failed. A reply status of
        /// FcNotFound returns early with ReceivePacket left unchanged.
        /// </summary>
        public void Rsvp(FcSqlPacket SendPacket, FcSqlPacket ReceivePacket)
        {
            // Marshal outgoing request.
            FcStream tout = new FcStream();
            // Example: a 20-byte payload gives MessageLength 88.
            m_packetHeader.MessageLength = SendPacket.GetMessageLength() + 68;
            try
            {
                m_packetHeader.Write(tout);

                byte[] buf = SendPacket.GetPacketData();
                tout.Write(buf, 0, buf.Length);
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
            }

            // Send request to the repository server.
            try
            {
                // Header and payload leave in a single Send call.
                byte[] buf = tout.ToArray();
                m_transportHandle.Send(buf);
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_XMIT_ERR, e);
            }

            try
            {
                // Receive network layer response header from the repository server.
                byte[] buf = m_transportHandle.Receive(68);
                // The first 68 reply bytes are taken as the header; after Read, m_packetHeader
                // holds the server's values, including the MessageLength that sizes the payload
                // below.
                FcStream tin = new FcStream(buf);
                m_transportHandle.Read(tin);
                m_packetHeader.Read(tin);
                // Check to see if the operation succeeded
                if (FcError.FcNotFound == (FcError)m_packetHeader.Status)
                {
                    // ignore not found error, since this is sometimes expected.
                    return;
                }
                else if (FcError.FcSuccess != (FcError)m_packetHeader.Status)
                {
                    // something went wrong with the network layer.
                    throw new FcSqlNetworkException((FcError)m_packetHeader.Status);
                }
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_RECV_ERR, e);
            }
            catch (FcSqlException e)
            {
                // An SSL failure seen while receiving is rewrapped with a fixed message under
                // VELTALIN_SSL_ERR; any other FcSqlException becomes DSN_RECV_ERR.
                if (e.Error == FcError.VELTALIN_SSL_ERR)
                {
                    FcSqlException exc = new FcSqlException("SSL connection attempt failed", FcError.VELTALIN_SSL_ERR);

                    throw new FcSqlNetworkException(FcError.VELTALIN_SSL_ERR, exc);
                }
                throw new FcSqlNetworkException(FcError.DSN_RECV_ERR, e);
            }

            // Read reply from the socket.
            try
            {
                // Example: a reply header with MessageLength 100 leaves 32 payload bytes; exactly
                // 68 means no payload, and ReceivePacket keeps whatever it held.
                int datalen = m_packetHeader.MessageLength - 68;
                if (datalen == 0)
                {
                    return;
                }

                if (m_cacheInput)
                {
                    // Cached mode: the payload is received here, and SetPacketData wraps the
                    // buffer for the caller to parse.
                    byte[] buf = m_transportHandle.Receive(datalen);
                    ReceivePacket.SetPacketData(buf);
                }
                else
                {
                    // Uncached mode: nothing is read here; the packet reads from the transport's
                    // stream through a BufferedStream wrapper, so the reply bytes are still
                    // pending on the connection when Rsvp returns.
                    ReceivePacket.SetPacketData(m_transportHandle.GetInputStream());
                }
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_RECV_ERR, e);
            }
        }

        /// <summary>
        /// Serves requests as the receiving side: each pass reads a request header and body,
        /// records procedure and interface, then sends back a header built from the received one
        /// followed by responsePacket's bytes. With isblocking false it handles one request; with
        /// true it loops until a read fails or an exception escapes.
        /// </summary>
        public void Listen(bool isblocking)
        {
            FcSqlPacket requestPacket;

            FcSqlPacket responsePacket;

            try
            {
                requestPacket = new FcSqlPacket();
                responsePacket = new FcSqlPacket();
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_NO_MEM, e);
            }

            do
            {
                // The same two packets serve every pass; Reset only flushes their streams.
                requestPacket.Reset();
                responsePacket.Reset();

                try
                {
                    // Receive network layer request header.
                    byte[] buf = m_transportHandle.Receive(68);
                    // Same 68-byte header read as in Rsvp; the received values replace every field
                    // of m_packetHeader.
                    FcStream tin = new FcStream(buf);
                    m_transportHandle.Read(tin);
                    m_packetHeader.Read(tin);
                }
                catch (FcSqlNetworkException)
                {
                    // Failed to read message length or nothing to read...

                    // Send the response header.
                    m_packetHeader.Status = (int)FcError.FcDsnRecvErr;
                    // An FcSqlNetworkException while reading ends listening quietly: the peer gets
                    // a header with Status FcDsnRecvErr and the other fields as m_packetHeader
                    // held them, then the loop exits without throwing.
                    FcStream tout = new FcStream();
                    try
                    {
                        m_packetHeader.Write(tout);
                    }
                    catch (System.IO.IOException e)
                    {
                        throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
                    }

                    // Send the response we do not expect a response to the client.
                    try
                    {
                        byte[] buf = tout.ToArray();
                        m_transportHandle.Send(buf);
                    }
                    catch (System.IO.IOException e)
                    {
                        throw new FcSqlNetworkException(FcError.DSN_XMIT_ERR, e);
                    }

                    break;
                }
                catch (System.IO.IOException e)
                {
                    throw new FcSqlNetworkException(FcError.DSN_RECV_ERR, e);
                }
                catch (Exception other)
                {
                    // Any other exception type is wrapped as DSN_RECV_ERR and ends the loop by
                    // throwing.
                    throw new FcSqlNetworkException(FcError.DSN_RECV_ERR, other);
                }

                try
                {
                    // Read the request data.
                    int datalen = m_packetHeader.MessageLength - 68;
                    // A MessageLength of exactly 68 means no request body, and SetPacketData is
                    // skipped.
                    if (datalen != 0)
                    {
                        byte[] buf = m_transportHandle.Receive(datalen);
                        requestPacket.SetPacketData(buf);
                    }
                }
                catch (FcSqlNetworkException)
                {
                    // Failed to read message length or nothing to read...
                    // Send the response header.
                    m_packetHeader.Status = (int)FcError.FcDsnRecvErr;
                    // Same error reply and quiet exit as for a failed header read.
                    FcStream tout = new FcStream();
                    try
                    {
                        m_packetHeader.Write(tout);
                    }
                    catch (System.IO.IOException e)
                    {
                        throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
                    }

                    // Send the response we do not expect a response to the client.
                    try
                    {
                        byte[] buf = tout.ToArray();
                        m_transportHandle.Send(buf);
                    }
                    catch (System.IO.IOException e)
                    {
                        throw new FcSqlNetworkException(FcError.DSN_XMIT_ERR, e);
                    }

                    break;
                }
                catch (System.IO.IOException e)
                {
                    throw new FcSqlNetworkException(FcError.DSN_RECV_ERR, e);
                }

                // Save the requested procedure number,
                // interface, and interface id
                m_procedureNumber = m_packetHeader.ProcedureNumber;
                // GetInterfaceName throws DSN_INV_PROC for IDs other than 0, 1 and 2, and this
                // call is outside any try, so that exception leaves Listen directly.
                m_interfaceID = m_packetHeader.InterfaceID;
                m_interfaceName = GetInterfaceName(m_interfaceID);

                // Send the response header.
                FcStream sout = new FcStream();
                // The reply reuses the received header, so request identifier, interface name,
                // procedure and status go back as the request sent them; only MessageLength is
                // recomputed from responsePacket.
                m_packetHeader.MessageLength = responsePacket.GetMessageLength() + 68;
                try
                {
                    m_packetHeader.Write(sout);

                    byte[] buf1 = responsePacket.GetPacketData();
                    sout.Write(buf1, 0, buf1.Length);
                }
                catch (System.Net.Sockets.SocketException e)
                {
                    throw new FcSqlNetworkException(FcError.DSN_SOC_ERR, e);
                }
                catch (System.IO.IOException e)
                {
                    throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
                }

                // Send the response we do not expect a response to the client.
                try
                {
                    byte[] buf = sout.ToArray();
                    m_transportHandle.Send(buf);
                }
                catch (System.IO.IOException e)
                {
                    throw new FcSqlNetworkException(FcError.DSN_XMIT_ERR, e);
                }
            }// We should continue to listen for requests until something bad happens.
            while (isblocking);
        }

        /// <summary>
        /// Sends a header-only message (MessageLength 68, Status FcNotFound, procedure and request
        /// ID 0, interface name a single space) and does not wait for an answer. It overwrites the
        /// shared header, so interface name and procedure must be set again before the next Rsvp.
        /// </summary>
        public void Cancel()
        {
            FcStream tout = new FcStream();
            m_packetHeader.MessageLength = 68;
            m_packetHeader.Status = (int)FcError.FcNotFound;
            m_packetHeader.ProcedureNumber = 0;
            m_packetHeader.RequestIdentifier = 0;
            m_packetHeader.InterfaceName = " ";
            m_packetHeader.InterfaceVersion = 0;

            try
            {
                m_packetHeader.Write(tout);
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
            }

            // Send Cancel request.
            try
            {
                byte[] buf = tout.ToArray();
                m_transportHandle.Send(buf);
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_XMIT_ERR, e);
            }
        }

        /// <summary>
        /// Replaces the transport for all later calls; header state is kept.
        /// </summary>
        public void SetTransportHandle(FcSqlTransport TransportHandle)
        {
            m_transportHandle = TransportHandle;
        }

        /// <summary>
        /// These setters write straight into the shared header, so they take effect only if called
        /// after the last received header or Cancel and before Rsvp.
        /// </summary>
        public void SetProcedureNumber(int ProcedureNumber)
        {
            m_packetHeader.ProcedureNumber = ProcedureNumber;
        }

        public void SetInterfaceName(string InterfaceName)
        {
            m_packetHeader.InterfaceName = InterfaceName;
        }

        public void SetInterfaceID(int InterfaceID)
        {
            m_packetHeader.InterfaceID = InterfaceID;
        }

        public int GetDsnHdl()
        {
            return m_dsnHdl;
        }

        /// <summary>
        /// Listen uses this mapping to check each request's interface ID: 0, 1 and 2 have names,
        /// anything else throws DSN_INV_PROC.
        /// </summary>
        public string GetInterfaceName(int InterfaceID)
        {
            switch (InterfaceID)
            {
                case 0:
                    return "NetInit";
                case 1:
                    return "Netfns";
                case 2:
                    return "CntlIface";
                default:
                    throw new FcSqlNetworkException(FcError.DSN_INV_PROC);
            }
        }

        /// <summary>
        /// Has no effect when the transport's isSHM() is true; caching then stays at its current
        /// value, true unless changed earlier.
        /// </summary>
        public void SetInputCaching(bool cacheInput)
        {
            if (!m_transportHandle.isSHM())
                m_cacheInput = cacheInput;
        }

        /// <summary>
        /// Callback for verifying mode: accepts the server certificate only when the platform
        /// reported no SslPolicyErrors, that is no chain error, no name mismatch against targetHost
        /// and a certificate present.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors) 
        { 
          if (sslPolicyErrors == SslPolicyErrors.None)
              return true;  //return true if we want the client side to really check the server cert ...
          return false; 
        }

        /// <summary>
        /// Callback for level 1: accepts every certificate whatever errors the platform reported.
        /// </summary>
        private static bool IgnoreServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return true;  //return true if we don't want the client side to really check the server cert ...
        }

        /// <summary>
        /// Perform the SSL handshake on the standard net network stream
        /// 0 - Verify server certificate
        /// 1 - No verify
        /// </summary>
        /// <param name="targetHost"></param>
        public void SslHandshake(string targetHost, int level)
        {
            //switch the network I/O to SSL
            SslStream sslStream = null;

            // Level 1 selects IgnoreServerCertificate; every other value, 0 included, selects
            // ValidateServerCertificate. Passing false for leaveInnerStreamOpen means disposing
            // the SslStream also disposes the transport's stream.
            if (level == 1)
            {
                // Don't verify the PKI romote certificate
                sslStream = new SslStream(
                    m_transportHandle.GetInputStream(),
                    false,
                    new RemoteCertificateValidationCallback(IgnoreServerCertificate),
                    null
                    );
            }
            else
            {
                // Verify the PKI remote certificate
                sslStream = new SslStream(
                    m_transportHandle.GetInputStream(),
                    false,
                    new RemoteCertificateValidationCallback(ValidateServerCertificate),
                    null
                    );
            }
            // AuthenticateAsClient runs the TLS handshake on the calling thread, offering only TLS
            // 1.2, no client certificates and no revocation check; a false return from the
            // callback makes it throw AuthenticationException. The transport receives the
            // SslStream only after the handshake succeeds and IsEncrypted is true.
            try
            {
                //authenticate handshake
                sslStream.AuthenticateAsClient(targetHost, null, System.Security.Authentication.SslProtocols.Tls12, false);
      
                //check whether this TCP stream has been SSL encrypted - safety check
                if(!sslStream.IsEncrypted)
                    throw new FcSqlNetworkException(FcError.DSN_INV_CONFIG);

                //the sslStream becomes the new transport ...
                m_transportHandle.SetSslStream(sslStream);
            }
            catch (System.Security.Authentication.AuthenticationException e)
            {
                // Authentication failures are written to the console and then rethrown as
                // AuthenticationException, not wrapped in FcSqlNetworkException.
                Console.WriteLine("Exception: {0}", e.Message);
                if (e.InnerException != null)
                {
                    Console.WriteLine("Inner exception: {0}", e.InnerException.Message);
                }
                Console.WriteLine("Authentication failed - closing the connection.");
                throw e;
            }
        }  
    } // class FcSqlNetworkImpl 


} // namespace
