/*
 * Writes and reads a GetData packet whose layout depends on the host type in its FcCltSvr header.
 * Write on a NotSet side sends the request: status, a header marked SN_SERVER, then the data's
 * host type, length, position and handle. Write on an SN_SERVER side sends the reply: a header
 * marked SN_CLIENT, followed by the data only when status is 0. Read takes the status and header
 * first and chooses the fields to read from the host type that m_cltSvr.Read leaves behind. Write
 * changes m_cltSvr.HostType, so the object is in a different state after each call.
 */
using System;
using System.Data.SqlTypes;
using System.Security.Cryptography.X509Certificates;
using Microsoft.SqlServer.Server;

namespace Veltalin.SqlClient.Common
{
	/// <summary>
	/// Summary description for FcSnGetData.
	/// </summary>
	internal sealed class FcSnGetData
	{
		/// <summary>
		/// Written first in every packet; 0 means success and is the only case in which reply data
		/// follows.
		/// </summary>
		int m_status;
		FcCltSvr m_cltSvr;
		FcData m_getData;

		public FcSnGetData()
		{
			m_cltSvr = new FcCltSvr(FcHostType.SN_SERVER);
			m_getData = new FcData();
		}

		/// <summary>
		/// Constructor for FcSnGetData
		/// </summary>
		/// <param name="hostType">
		/// The host type
		/// </param>
		/// <param name="GetData">
		/// The get data
		/// </param>
		public FcSnGetData(FcHostType hostType, FcData GetData)
		{
			m_cltSvr = new FcCltSvr(hostType);
			m_getData = GetData;
		}
		/// <summary>
		/// Writes an initial Fame GetData packet, contents of the packet:
		/// 	- status
		/// 	- FcCltSvr
		/// 	- HostType
		/// 	- Length
		/// 	- Position
		/// 	- Handle
		/// Otherwise, as a response, it writes a GetData packet:
		/// 	- status
		/// 	- FcCltSvr
		/// and, if status is success:
		/// 	- HostType
		/// 	- Position
		/// 	- Length
		/// 	- Buffer
		/// </summary>
		/// <param name="outSt">
		/// The client stream
		/// </param>
		public void Write(FcStream outSt)
		{
			outSt.Write(m_status);
			// The header's host type is changed in each branch, so a second Write on the same
			// object goes to the other branch or writes only the status.
			if (m_cltSvr.HostType == FcHostType.NotSet)
			{
				m_cltSvr.HostType = FcHostType.SN_SERVER;
				m_cltSvr.Write(outSt);

				outSt.Write((int)m_getData.HostType);
				outSt.Write(m_getData.Length);
				outSt.Write(m_getData.Position);
				FcSqlPacket.WriteString(outSt, m_getData.Handle);
			}
			else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
			{
				m_cltSvr.HostType = FcHostType.SN_CLIENT;
				m_cltSvr.Write(outSt);
				if (m_status == 0)
				{
					// The reply carries Buffer.Length rather than Length, followed by the raw
					// bytes.
					outSt.Write(m_getData.HostType);
					outSt.Write(m_getData.Position);
					outSt.Write(m_getData.Buffer.Length);
					outSt.Write(m_getData.Buffer, 0, m_getData.Buffer.Length);
				}
			}
		}
		/// <summary>
		///  Reads a GetData packet, contents of the packet read are as follows:
		///  m_status, FcCltSvr, then the data fields depending on HostType
		/// </summary>
		/// <param name="inSt">
		/// The server stream
		/// </param>
		public void Read(FcStream inSt)
		{
			m_status = inSt.ReadInt32();
			m_cltSvr.Read(inSt);
			if (m_cltSvr.HostType == FcHostType.NotSet)
			{
				if (m_status == 0)
				{
					m_getData.HostType = (short)inSt.ReadInt32();
					m_getData.Position = inSt.ReadInt32();

					int length = inSt.ReadInt32();
					m_getData.Length = length;
					if (length > 0)
					{
						// Bytes are read into the existing m_getData.Buffer, so it must already
						// hold at least length bytes.
						inSt.Read(m_getData.Buffer, 0, length);
					}
					if (length > 0)
					{
						// Data is padded to a 4-byte boundary. For example, length 6 gives 6 % 4 =
						// 2, so 2 pad bytes are read and discarded; a multiple of 4 needs no
						// padding.
						if (length % 4 != 0)
						{
							Byte[] tmps = new Byte[4];
							inSt.Read(tmps, 0, 4 - (length % 4));
						}
					}
				}
			}
			else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
			{
				// Request fields are read in the order the NotSet branch of Write produces them:
				// host type, length, position, handle.
				m_getData.HostType = inSt.ReadInt16();
				m_getData.Length = inSt.ReadInt32();
				m_getData.Position = inSt.ReadInt32();
				m_getData.Handle = inSt.ReadString();
			}
		}

	}
}
