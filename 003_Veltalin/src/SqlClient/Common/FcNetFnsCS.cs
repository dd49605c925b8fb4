/*
 * Marshals client SQL requests into packets, sends each one through a shared network handle as a
 * single request and reply exchange, and unmarshals the reply into the caller's objects. Each
 * public method follows the same sequence under one lock: create an outgoing and an incoming
 * packet, stamp the handle with an interface name and procedure number, write the arguments in a
 * fixed order, call Rsvp, then read the reply fields in the order the server sends them. Reply
 * objects such as the transaction handle, descriptor areas, OutCA and OutStatus are filled in
 * place rather than returned. Attaching adds a second round trip that answers a server challenge
 * with a two-layer SHA-512 digest of the password, so the password itself is not sent. Stream I/O
 * failures are rethrown as FcSqlNetworkException carrying an allocation, marshal or unmarshal
 * code.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Veltalin.SqlClient.Common
{

 	sealed class FcNetFnsCS {


    /// <summary>
    /// Connection shared by every call on this instance; each call sets its procedure number and
    /// interface name on it before sending, so calls must not interleave on it.
    /// </summary>
    private FcSqlNetwork m_networkHandle;
    /// <summary>
    /// Private lock taken by every remote call in this class, so the stamp, send and read sequence
    /// on m_networkHandle runs one call at a time.
    /// </summary>
    private readonly object thisLock = new object();

		/// <summary>
		/// The handle is stored without checks; a null handle first shows up as a
		/// NullReferenceException when a call sets the procedure number.
		/// </summary>
		public FcNetFnsCS(FcSqlNetwork NetworkHandle)
		{
			m_networkHandle = NetworkHandle;
		}

        //access to this method must be sequential - Communication stream must be locked for it
    public void RemAttach(String InDBName, String InUserid, String InPasswd, String InDbOptions,
        FcSqlCA OutCA, FcStatus OutStatus)
        {
            // Attach is the only call here with two round trips, and the lock is held across both,
            // so no other call can use the handle between the server's challenge and the client's
            // answer.
            lock (thisLock)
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

                // The pair of interface name and number picks the server routine: 1 under "netfns"
                // is attach, while 1 under "fcfns" is RemClosePooled.
                int procNum = 1;
                String interfaceName = "netfns";

                // set the client function name and number
                // for error messages and debugging
                m_networkHandle.SetProcedureNumber(procNum);
                // Both values are set on the shared handle just before Rsvp, which is why the
                // whole call sits inside the lock.
                m_networkHandle.SetInterfaceName(interfaceName);

                // Get the output stream, write the data to it, and send it
                // This and then read and unmarshal the returned data using getInputStream

                try
                {
                    // The database name and user id go first; the password slot below is filled
                    // with an empty string, so the clear password is not placed in this packet.
                    packetStream.WriteString(InDBName);
                    packetStream.WriteString(InUserid);
                    // String concatenation treats a null InDbOptions as empty, so the two markers
                    // are still sent when the caller passes no options.
                    InDbOptions += ":LS=2:LS=1";        // enable secure login and don't if not supported
                    packetStream.WriteString("");       // still need empty string so packet continues with dbopt
                    packetStream.WriteString(InDbOptions);
                }
                catch (System.IO.IOException e)
                {
                    throw new FcSqlNetworkException(FcError.DSN_MARSHAL_ERR, e);
                }

                try
                {
                    // First round trip: the length of the server's reply decides which login path
                    // follows.
                    m_networkHandle.Rsvp(packetStream,packetStreamIn);
                }
                catch (FcSqlNetworkException cse)
                {
                    throw cse;
                }

                var inSt = packetStreamIn.GetInputStream();
                try
                {
                    // server_max_supported_level stays 0 unless the digest exchange completes;
                    // ReturnIfError set to 1 means OutCA and OutStatus already hold a local error
                    // and must not be overwritten from the stream.
                    int server_max_supported_level = 0;
                    // A 68-byte reply is the challenge: byte 0 is a level, byte 1 holds flag bits,
                    // and bytes 4 to 35 and 36 to 67 are the two 32-byte blocks mixed into the
                    // digest.
                    int requested_level = 68;
                    int ReturnIfError = 0;
                    if (inSt.Length == requested_level)  // u2_level has been read in 1st
                    {
                        byte[] buf = new byte[requested_level];
                        byte[] lsm = null;
                        inSt.Read(buf, 0, requested_level);
                        // Only level 2 is accepted; a 68-byte reply with any other level byte gets
                        // error -17959 in the else branch and no second exchange.
                        if (buf[0] == 2)
                        {
                            if ((buf[1] & 8) == 8)  // 8 = LOGIN_SALT_FCRYPT_SHA512
                            {
                                // SHA512 version of the initial password
                                SHA512 sha512 = new SHA512Managed();
                                // First layer: SHA-512 over reply bytes 4 to 35 followed by the
                                // UTF-8 password; TransformBlock copies its input to the same
                                // range of buf, so those bytes stay unchanged for later use.
                                sha512.TransformBlock(buf, 4, 32, buf, 4);
                                int plen = InPasswd.Length;
                                const int buflen = 64;
                                // Passwords are cut to 63 characters: a 70-character or
                                // 64-character password hashes only its first 63, while a
                                // 10-character one is hashed whole.
                                if (plen >= buflen) plen = buflen - 1;
                                // plen counts characters; the whole UTF-8 encoding of the cut
                                // password is hashed.
                                byte[] pbytes = Encoding.UTF8.GetBytes(InPasswd.Substring(0, plen));
                                sha512.TransformFinalBlock(pbytes, 0, pbytes.Length);
                                lsm = sha512.Hash;
                            }
                            else if ((buf[1] & 16) == 16)   // 16 = LOGIN_SALT_FCRYPT_MD5
                            {
                                // Old MD5 version of the initial password
                                MD5 md5 = MD5.Create("MD5");
                                int plen = InPasswd.Length;
                                const int buflen = 64;
                                // The MD5 path applies the same 63-character cut before hashing.
                                if (plen >= buflen) plen = buflen - 1;
                                // Here the cut password is reduced to a 16-byte MD5 digest, and
                                // that digest, not the password, is fed after bytes 4 to 35 into
                                // the first SHA-512 layer, so both flag paths end with a 64-byte
                                // lsm.
                                lsm = md5.ComputeHash(Encoding.UTF8.GetBytes(InPasswd.Substring(0, plen)));
                                // Need to get SHA512 version since MD5 was used in 1st SHA layer
                                SHA512 sha512 = new SHA512Managed();
                                sha512.TransformBlock(buf, 4, 32, buf, 4);
                                sha512.TransformFinalBlock(lsm, 0, 16);
                                lsm = sha512.Hash;
                            }
                            else
                            {
                                // If neither flag bit is set, the local error -17959 is stored and
                                // the second exchange is skipped; when both bits are set, the
                                // SHA-512 branch is used because it is tested first.
                                OutCA.ErrorCode = -17959;
                                OutCA.ErrorMessage = "This c-tree client uses a different secure logon version than your c-tree Server. Update your c-tree client.";
                                OutStatus.Value = -17959;
                                ReturnIfError = 1;
                            }
                            if (ReturnIfError == 0)
                            {
                                // Second layer, shared by both flag paths: SHA-512 over the
                                // 64-byte first digest followed by reply bytes 36 to 67.
                                SHA512 sha512 = new SHA512Managed();
                                sha512.TransformBlock(lsm, 0, 64, lsm, 0);
                                sha512.TransformFinalBlock(buf, 36, 32);
                                lsm = sha512.Hash;
                            }
                            if (ReturnIfError == 0)
                            {
                                // write it to output stream in same spot as password would
                                var os = packetStream.GetOutputStream();
                                // The request packet is emptied and reused, so the answer carries
                                // only the digest, the flag value and three trailing bytes,
                                // without the database name or options from the first packet.
                                os.SetLength(0);
                                os.Write(lsm, 0, 64);
                                // now write in the responding flags and pad bytes
                                const int secureLoginResponseFlags = 16907076;   // Return packet supports secure logon
                                os.Write(secureLoginResponseFlags);
                                os.WriteByte(11);   // 0B = 11
                                os.WriteByte(5);    // 05 = 5
                                os.WriteByte(1);    // 01 = 1
                                // Second round trip; its reply replaces inSt, so the CA and status
                                // read below come from the server's answer to the digest, not from
                                // the challenge.
                                m_networkHandle.Rsvp(packetStream, packetStreamIn);
                                inSt = packetStreamIn.GetInputStream();
                                // Marks the digest exchange as done, so the -17942 check below
                                // does not fire.
                                server_max_supported_level = 1;
                            }
                        }
                        else
                        {
                            OutCA.ErrorCode = -17959;
                            OutCA.ErrorMessage = "This c-tree client uses a different secure logon version than your c-tree Server. Update your c-tree client.";
                            OutStatus.Value = -17959;
                            ReturnIfError = 1;
                        }
                    }
                    else if (inSt.Length == 20)  // u2_level has been read in 1st
                    {
                        byte[] buf = new byte[inSt.Length];
                        inSt.Read(buf, 0, (int)inSt.Length);
                        if (buf[0] == 1)    // LOGIN_SECURITY_OLD_VELTALIN_VERSIONS does NOT support secure logon - broadcast client does not support secure logon
                        {
                            OutCA.ErrorCode = -17959;
                            OutCA.ErrorMessage = "This c-tree client uses a different secure logon version than your c-tree Server. Update your c-tree client.";
                            OutStatus.Value = -17959;
                        }
                        else    // No broadcast supported
                        {
                            OutCA.ErrorCode = -17959;
                            OutCA.ErrorMessage = "This c-tree client uses a different secure logon version than your c-tree Server. Update your c-tree client.";
                            OutStatus.Value = -17959;
                        }
                        ReturnIfError = 1;
                    }
                    // Reached with ReturnIfError 0 either after the digest exchange or when the
                    // first reply was neither 68 nor 20 bytes long; in that second case the CA and
                    // status come from the first reply.
                    if (ReturnIfError == 0)
                    {
                        OutCA.Read(inSt);
                        OutStatus.Read(inSt);
                    }
                    // When the first reply had some other length, the server status just read is
                    // replaced by -17942, so the attach is reported as failed even if the server
                    // returned success.
                    if ((ReturnIfError == 0) && (server_max_supported_level == 0))
                    {
                        OutCA.ErrorCode = -17942;
                        OutCA.ErrorMessage = "This c-tree client uses a secure logon that your c-tree Server does not support. Update your c-tree Server.";
                        OutStatus.Value = -17942;
                    }
                }
                catch (System.IO.IOException e)
                {
                    // Only IOException is mapped here; an FcSqlNetworkException thrown by the
                    // second Rsvp inside this try passes through unchanged.
                    throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
                }
            }
        }

  /// <summary>
  /// Procedure 3 of "netfns". It sends statement type, transaction handle, UUID, cursor name, flag,
  /// statement text, attach id, the descriptor area and Snfst, in that order, and reads back the
  /// handle, Snfst, OutCA and OutStatus; InDA is only sent.
  /// </summary>
  public void RemSQLSelect(int InStmtType, FcTmHdl InOutTmHdl, FcUUid InUUid, string InCurName, int InFlag,
  		string InStmt, int InAttachId, FcSqlDA InDA, FcSnFst Snfst, FcSqlCA OutCA, FcStatus OutStatus)
  	{
      lock (thisLock)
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

          int procNum = 3;
          String interfaceName = "netfns";

          // set the client function name and number
          // for error messages and debugging
          m_networkHandle.SetProcedureNumber(procNum);
          m_networkHandle.SetInterfaceName(interfaceName);

          // Get the output stream, write the data to it, and send it
          // This and then read and unmarshal the returned data using getInputStream
          FcStream ostream = packetStream.GetOutputStream();
          try
          {
              // The field order must match what the server expects for this procedure; fetch,
              // describe, exec, get-data and put-data use the same leading order and omit or
              // replace only the trailing fields.
              packetStream.WriteInt(InStmtType);
              InOutTmHdl.Write(ostream);
              InUUid.Write(ostream);
              packetStream.WriteString(InCurName);
              packetStream.WriteInt(InFlag);
              packetStream.WriteString(InStmt);
              packetStream.WriteInt(InAttachId);
              // Unlike the instance Write calls around it, the descriptor area is written through
              // a static method that takes the area as an argument.
              FcSqlDA.Write(ostream, InDA);
              Snfst.Write(ostream);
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

          var inSt = packetStreamIn.GetInputStream();
          try
          {
              // Reply fields come in a fixed order: handle first, then the method's own structure,
              // then CA, then status; reading them in a different order would misalign every later
              // field.
              InOutTmHdl.Read(inSt);
              Snfst.Read(inSt);
              OutCA.Read(inSt);
              OutStatus.Read(inSt);


          }
          catch (System.IO.IOException e)
          {
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
          catch (NullReferenceException)
          {
              // A NullReferenceException while reading is treated as a protocol error and wrapped
              // as DSN_UNMARSHAL_ERR with a new generic inner exception, so the original exception
              // is not kept.
              var e = new Exception("Error in network protocol");
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
      }
  }

  /// <summary>
  /// Procedure 5 of "netfns": the same request layout as RemSQLSelect without the descriptor area;
  /// InSnFst is written and then refilled from the reply, so after return it holds what the server
  /// sent.
  /// </summary>
  public void RemSQLFetch(int InStmtType, FcTmHdl InOutTmHdl, FcUUid InUUid, string InCurName, int InFlag,
  		string InStmt, int InAttachId, FcSnFst InSnFst, FcSqlCA OutCA, FcStatus OutStatus)
  	{
      lock (thisLock)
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

          int procNum = 5;
          String interfaceName = "netfns";

          // set the client function name and number
          // for error messages and debugging
          m_networkHandle.SetProcedureNumber(procNum);
          m_networkHandle.SetInterfaceName(interfaceName);

          // Get the output stream, write the data to it, and send it
          // This and then read and unmarshal the returned data using getInputStream
          FcStream ostream = packetStream.GetOutputStream();
          try
          {
              packetStream.WriteInt(InStmtType);
              InOutTmHdl.Write(ostream);
              InUUid.Write(ostream);
              packetStream.WriteString(InCurName);
              packetStream.WriteInt(InFlag);
              packetStream.WriteString(InStmt);
              packetStream.WriteInt(InAttachId);
              InSnFst.Write(ostream);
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
          var inSt = packetStreamIn.GetInputStream();
          try
          {
              // The handle is refreshed from the reply before the fetch structure, matching the
              // order used by every netfns call here.
              InOutTmHdl.Read(inSt);
              InSnFst.Read(inSt);
              OutCA.Read(inSt);
              OutStatus.Read(inSt);
          }
          catch (System.IO.IOException e)
          {
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
          catch (NullReferenceException)
          {
              var e = new Exception("Error in network protocol");
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
      }
  }

  /// <summary>
  /// Procedure 6 of "netfns": the same layout as fetch with InOutSnDesc as the last request field;
  /// the describe result is read back into that same object.
  /// </summary>
  public void RemSQLDescribe(int InStmtType, FcTmHdl InOutTmHdl, FcUUid InUUid, string InCurName, int InFlag,
  		string InStmt, int InAttachId, FcSnDesc InOutSnDesc, FcSqlCA OutCA, FcStatus OutStatus)
  	{
      lock (thisLock)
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

          int procNum = 6;
          String interfaceName = "netfns";

          // set the client function name and number
          // for error messages and debugging
          m_networkHandle.SetProcedureNumber(procNum);
          m_networkHandle.SetInterfaceName(interfaceName);

          // Get the output stream, write the data to it, and send it
          // This and then read and unmarshal the returned data using getInputStream
          FcStream ostream = packetStream.GetOutputStream();
          try
          {
              packetStream.WriteInt(InStmtType);
              InOutTmHdl.Write(ostream);
              InUUid.Write(ostream);
              packetStream.WriteString(InCurName);
              packetStream.WriteInt(InFlag);
              packetStream.WriteString(InStmt);
              packetStream.WriteInt(InAttachId);
              InOutSnDesc.Write(ostream);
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

          var inSt = packetStreamIn.GetInputStream();
          try
          {
              InOutTmHdl.Read(inSt);
              // InOutSnDesc is both sent and overwritten, so a caller that reuses it sees the
              // server's values after the call.
              InOutSnDesc.Read(inSt);
              OutCA.Read(inSt);
              OutStatus.Read(inSt);
          }
          catch (System.IO.IOException e)
          {
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
          catch (NullReferenceException)
          {
              var e = new Exception("Error in network protocol");
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
      }
  }

	/// <summary>
	/// Procedure 7 of "netfns": omits the cursor name and attach id, so the request is statement
	/// type, handle, UUID, flag, statement text and InOutSnDesc.
	/// </summary>
	public void RemSQLDescribeParam(int InStmtType, FcTmHdl InOutTmHdl, FcUUid InUUid, int InFlag,
			string InStmt, FcSnDesc InOutSnDesc, FcSqlCA OutCA, FcStatus OutStatus)
	{
        lock (thisLock)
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

            int procNum = 7;
            String interfaceName = "netfns";

            // set the client function name and number
            // for error messages and debugging
            m_networkHandle.SetProcedureNumber(procNum);
            m_networkHandle.SetInterfaceName(interfaceName);

            // Get the output stream, write the data to it, and send it
            // This and then read and unmarshal the returned data using getInputStream
            FcStream ostream = packetStream.GetOutputStream();
            try
            {
                packetStream.WriteInt(InStmtType);
                InOutTmHdl.Write(ostream);
                InUUid.Write(ostream);
                packetStream.WriteInt(InFlag);
                packetStream.WriteString(InStmt);
                InOutSnDesc.Write(ostream);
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
            var inSt = packetStreamIn.GetInputStream();
            try
            {
                InOutTmHdl.Read(inSt);
                InOutSnDesc.Read(inSt);
                OutCA.Read(inSt);
                OutStatus.Read(inSt);
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
            catch (NullReferenceException)
            {
                var e = new Exception("Error in network protocol");
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
        }
	}

  /// <summary>
  /// Procedure 8 of "netfns": the shortest netfns request, carrying only the statement type and
  /// handle; the reply updates the handle, OutCA and OutStatus.
  /// </summary>
  public void RemTmExec(int InStmtType, FcTmHdl InOutTmHdl, FcSqlCA OutCA, FcStatus OutStatus)
  	{
      lock (thisLock)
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

          int procNum = 8;
          String interfaceName = "netfns";

          // set the client function name and number
          // for error messages and debugging
          m_networkHandle.SetProcedureNumber(procNum);
          m_networkHandle.SetInterfaceName(interfaceName);

          // Get the output stream, write the data to it, and send it
          // This and then read and unmarshal the returned data using getInputStream
          FcStream ostream = packetStream.GetOutputStream();
          try
          {
              packetStream.WriteInt(InStmtType);
              InOutTmHdl.Write(ostream);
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

          var inSt = packetStreamIn.GetInputStream();
          try
          {
              InOutTmHdl.Read(inSt);
              OutCA.Read(inSt);
              OutStatus.Read(inSt);
          }
          catch (System.IO.IOException e)
          {
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
          catch (NullReferenceException)
          {
              var e = new Exception("Error in network protocol");
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }

      }
  }

	/// <summary>
	/// Procedure 10 of "netfns": the same layout as RemSQLSelect but ending with InOutSqlDA, which
	/// the reply refills right after the handle.
	/// </summary>
	public void RemSQLExec(int InStmtType, FcTmHdl InOutTmHdl, FcUUid InUUid, string InCurName, int InFlag,
			string InStmt, int InAttachId, FcSnIoSqlda InOutSqlDA, FcSqlCA OutCA, FcStatus OutStatus)
	{

        lock (thisLock)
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

            int procNum = 10;
            String interfaceName = "netfns";

            // set the client function name and number
            // for error messages and debugging
            m_networkHandle.SetProcedureNumber(procNum);
            m_networkHandle.SetInterfaceName(interfaceName);

            // Get the output stream, write the data to it, and send it
            // This and then read and unmarshal the returned data using getInputStream
            FcStream ostream = packetStream.GetOutputStream();
            try
            {
                packetStream.WriteInt(InStmtType);
                InOutTmHdl.Write(ostream);
                InUUid.Write(ostream);
                packetStream.WriteString(InCurName);
                packetStream.WriteInt(InFlag);
                packetStream.WriteString(InStmt);
                packetStream.WriteInt(InAttachId);
                InOutSqlDA.Write(ostream);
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

            var inSt = packetStreamIn.GetInputStream();
            try
            {
                InOutTmHdl.Read(inSt);
                InOutSqlDA.Read(inSt);
                OutCA.Read(inSt);
                OutStatus.Read(inSt);
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
            catch (NullReferenceException)
            {
                var e = new Exception("Error in network protocol");
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
        }
	}

  /// <summary>
  /// Procedure 4 of "netfns": sends the statement fields without an attach id and ends with
  /// InOutSnGetData, which is refilled from the reply.
  /// </summary>
  public void RemSQLGetData(int InStmtType, FcTmHdl InOutTmHdl, FcUUid InUUid, string InCurName, int InFlag,
  		string InStmt, FcSnGetData InOutSnGetData, FcSqlCA OutCA, FcStatus OutStatus)
  	{


      lock (thisLock)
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

          int procNum = 4;
          String interfaceName = "netfns";

          // set the client function name and number
          // for error messages and debugging
          m_networkHandle.SetProcedureNumber(procNum);
          m_networkHandle.SetInterfaceName(interfaceName);

          // Get the output stream, write the data to it, and send it
          // This and then read and unmarshal the returned data using getInputStream
          FcStream ostream = packetStream.GetOutputStream();
          try
          {
              packetStream.WriteInt(InStmtType);
              InOutTmHdl.Write(ostream);
              InUUid.Write(ostream);
              packetStream.WriteString(InCurName);
              packetStream.WriteInt(InFlag);
              packetStream.WriteString(InStmt);
              InOutSnGetData.Write(ostream);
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
          var inSt = packetStreamIn.GetInputStream();
          try
          {
              InOutTmHdl.Read(inSt);
              InOutSnGetData.Read(inSt);
              OutCA.Read(inSt);
              OutStatus.Read(inSt);
          }
          catch (System.IO.IOException e)
          {
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
          catch (NullReferenceException)
          {
              var e = new Exception("Error in network protocol");
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
      }
  }

  /// <summary>
  /// Procedure 11 of "netfns": mirrors RemSQLGetData's layout, with InOutSnPutData in place of the
  /// get-data structure.
  /// </summary>
  public void RemSQLPutData(int InStmtType, FcTmHdl InOutTmHdl, FcUUid InUUid, string InCurName, int InFlag,
  		string InStmt, FcSnPutData InOutSnPutData, FcSqlCA OutCA, FcStatus OutStatus)
  	{

      lock (thisLock)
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

          int procNum = 11;
          String interfaceName = "netfns";

          // set the client function name and number
          // for error messages and debugging
          m_networkHandle.SetProcedureNumber(procNum);
          m_networkHandle.SetInterfaceName(interfaceName);

          // Get the output stream, write the data to it, and send it
          // This and then read and unmarshal the returned data using getInputStream
          FcStream ostream = packetStream.GetOutputStream();
          try
          {
              packetStream.WriteInt(InStmtType);
              InOutTmHdl.Write(ostream);
              InUUid.Write(ostream);
              packetStream.WriteString(InCurName);
              packetStream.WriteInt(InFlag);
              packetStream.WriteString(InStmt);
              InOutSnPutData.Write(ostream);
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

          var inSt = packetStreamIn.GetInputStream();
          try
          {
              InOutTmHdl.Read(inSt);
              InOutSnPutData.Read(inSt);
              OutCA.Read(inSt);
              OutStatus.Read(inSt);
          }
          catch (System.IO.IOException e)
          {
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
          catch (NullReferenceException)
          {
              var e = new Exception("Error in network protocol");
              throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
          }
      }
  }

	/// <summary>
	/// Procedure 1 of "fcfns": nothing is written to the request body, and the reply carries only a
	/// status.
	/// </summary>
	public void RemClosePooled(FcStatus OutStatus)
	{

        lock (thisLock)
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
            String interfaceName = "fcfns";

            // set the client function name and number
            // for error messages and debugging
            m_networkHandle.SetProcedureNumber(procNum);
            m_networkHandle.SetInterfaceName(interfaceName);

            // Get the output stream, write the data to it, and send it
            // This and then read and unmarshal the returned data using getInputStream
            packetStream.GetOutputStream();
            try
            {
                m_networkHandle.Rsvp(packetStream, packetStreamIn);
            }
            catch (FcSqlNetworkException cse)
            {
                throw cse;
            }

            var inSt = packetStreamIn.GetInputStream();
            try
            {
                // Only the status is read; this call fills no CA.
                OutStatus.Read(inSt);
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
            catch (NullReferenceException)
            {
                var e = new Exception("Error in network protocol");
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
        }
  	}

	/// <summary>
	/// Procedure 2 of "fcfns": sends the handle, two zero values and PInfo; the reply gives the
	/// handle, a status and one more integer, and PInfo is refilled only when both of those are
	/// zero.
	/// </summary>
	public void RemStpDump(FcTmHdl InOutTmHdl, ref FcSQLProcInfo PInfo, FcStatus OutStatus)
	{

        lock (thisLock)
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

            int procNum = 2;
            String interfaceName = "fcfns";

            // set the client function name and number
            // for error messages and debugging
            m_networkHandle.SetProcedureNumber(procNum);
            m_networkHandle.SetInterfaceName(interfaceName);

            // Get the output stream, write the data to it, and send it
            // This and then read and unmarshal the returned data using getInputStream
            FcStream ostream = packetStream.GetOutputStream();
            try
            {
                InOutTmHdl.Write(ostream);
                // The two zero values sit between the handle and PInfo; RemStpDeploy writes the
                // same layout.
                ostream.Write(0);
                ostream.Write(0);
                PInfo.Write(ostream);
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

            var inSt = packetStreamIn.GetInputStream();
            try
            {
                InOutTmHdl.Read(inSt);
                OutStatus.Read(inSt);
                // This extra integer follows the status and is read whatever the status is.
                var retVal = inSt.ReadInt32();

                // For example, status 0 with retVal 0 fills PInfo from the rest of the reply,
                // while status 0 with retVal 5 leaves PInfo as the caller sent it.
                if (OutStatus.Value == 0 && retVal == 0)
                {
                    PInfo.Read(inSt);
                }
            }
            catch (System.IO.IOException e)
            {
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
            catch (NullReferenceException)
            {
                var e = new Exception("Error in network protocol");
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
        }
  	}

	/// <summary>
	/// Procedure 3 of "fcfns": the same request layout as RemStpDump, but the reply is only the
	/// handle and a status, so PInfo is not updated.
	/// </summary>
	public void RemStpDeploy(FcTmHdl InOutTmHdl, FcSQLProcInfo PInfo, FcStatus OutStatus)
	{
        lock (thisLock)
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

            int procNum = 3;
            String interfaceName = "fcfns";

            // set the client function name and number
            // for error messages and debugging
            m_networkHandle.SetProcedureNumber(procNum);
            m_networkHandle.SetInterfaceName(interfaceName);

            // Get the output stream, write the data to it, and send it
            // This and then read and unmarshal the returned data using getInputStream
            FcStream ostream = packetStream.GetOutputStream();
            try
            {
                InOutTmHdl.Write(ostream);
                ostream.Write(0);
                ostream.Write(0);
                PInfo.Write(ostream);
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

            var inSt = packetStreamIn.GetInputStream();
            try
            {
                InOutTmHdl.Read(inSt);
                OutStatus.Read(inSt);
            }
            catch (System.IO.IOException e)
            {
                // Only IOException is wrapped in this method; a NullReferenceException while
                // reading is not turned into FcSqlNetworkException here.
                throw new FcSqlNetworkException(FcError.DSN_UNMARSHAL_ERR, e);
            }
        }
  	}
	}
}
