using System;

namespace Veltalin.SqlClient.Common
{

 	/// <summary>
 	/// Starts a connection to find the server, with the handshake optionally upgraded to TLS. These
 	/// methods take no lock, so callers must not run them alongside other traffic on the same
 	/// handle.
 	/// </summary>
 	sealed class FcNetInitCS
	{


		private FcSqlNetwork m_networkHandle;

		public FcNetInitCS(FcSqlNetwork NetworkHandle)
		{
			m_networkHandle = NetworkHandle;
		}

    /// <summary>
    /// The request is sent and the reply is not read.
    /// </summary>
    public void FindSvr(String InDBName)
    {
      FcSqlPacket packetStream, packetStreamIn;
      try
      {
        packetStream = new FcSqlPacket();
        packetStreamIn = new FcSqlPacket();
      }
      catch (System.IO.IOException e)
      {
        throw new FcSqlNetworkException(FcError.DSN_NO_MEM, e);
      }

      int procNum = 1;
      String interfaceName = "NetInit";

      // set the client function name and number
      // for error messages and debugging
      m_networkHandle.SetProcedureNumber(procNum);
      m_networkHandle.SetInterfaceName(interfaceName);

      // Get the output stream, write the data to it, and send it
      // This and then read and unmarshal the returned data using getInputStream
      try
      {
        packetStream.WriteString(InDBName);
      }
      catch (System.IO.IOException e)
      {
        throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
      }

      try
      {
        m_networkHandle.Rsvp(packetStream, packetStreamIn);
      }
      catch (FcSqlNetworkException cse)
      {
        throw cse;
      }

  	}

    public void FindSvr1(String InDBName, String InUserName, String SslTargetHost, int SslLevel)
        {
            FcSqlPacket packetStream, packetStreamIn;
            try
            {
                packetStream = new FcSqlPacket();
                packetStreamIn = new FcSqlPacket();

            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_NO_MEM, e);
            }

            // At most two passes: with SslLevel set, the first pass only asks for TLS, then the
            // handshake runs and SslLevel is cleared, so the second pass sends the real names over
            // TLS and breaks.
            while (true)
            {
                int procNum = 2;
                String interfaceName = "netinit";

                // set the client function name and number
                // for error messages and debugging
                m_networkHandle.SetProcedureNumber(procNum);
                m_networkHandle.SetInterfaceName(interfaceName);

                // Get the output stream, write the data to it, and send it
                // This and then read and unmarshal the returned data using getInputStream
                try
                {
                    if (SslLevel != 0)
                    {
                        packetStream.WriteString("");
                        packetStream.WriteString("\u0001");
                    }
                    else
                    {
                        packetStream.WriteString(InDBName);
                        packetStream.WriteString(InUserName);
                    }
                }
                catch (System.IO.IOException e)
                {
                    throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
                }

                try
                {
                    m_networkHandle.Rsvp(packetStream, packetStreamIn);
                }
                catch (FcSqlNetworkException cse)
                {
                    throw cse;
                }
                if (SslLevel == 0)
                {
                    break;
                }
                try
                {
                    m_networkHandle.SslHandshake(SslTargetHost, SslLevel);
                }
                catch (FcSqlNetworkException cse)
                {
                    throw cse;
                }
                SslLevel = 0;
                // The request packet is rebuilt for the second pass so it holds only the names;
                // packetStreamIn is kept and reused.
                packetStream = new FcSqlPacket();
            }
        }
	}
}
