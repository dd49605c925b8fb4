/*
 * Writes and reads a PutData packet, in which the request itself carries the data. Write on a
 * NotSet side sends status, a header marked SN_SERVER, host type, length, position, the length
 * again, the data padded to 4 bytes, and the handle. Write on an SN_SERVER side sends only the
 * status and a header marked SN_CLIENT. Read parses the request fields for SN_SERVER and reads
 * nothing more for NotSet.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace Veltalin.SqlClient.Common
{
	/// <summary>
	/// Summary description for FcSnPutData.
	/// </summary>
	internal sealed class FcSnPutData
	{
		int m_status;
		FcCltSvr m_cltSvr;
		FcData m_putData;

		public FcSnPutData()
		{
			m_cltSvr = new FcCltSvr(FcHostType.SN_SERVER);
			m_putData = new FcData();
		}

		public FcSnPutData(FcHostType hostType, FcData PutData)
		{
			m_cltSvr = new FcCltSvr(hostType);
			m_putData = PutData;
		}

		public void Write(FcStream outSt)
		{
			outSt.Write(m_status);
			if (m_cltSvr.HostType == FcHostType.NotSet)
			{
				m_cltSvr.HostType = FcHostType.SN_SERVER;
				m_cltSvr.Write(outSt);

				outSt.Write((int)m_putData.HostType);
				int length = m_putData.Length;
				outSt.Write(length);

				outSt.Write(m_putData.Position);
				// A negative length skips the data block but still writes the handle.
				if (length >= 0)
				{
					outSt.Write(length);
					outSt.Write(m_putData.Buffer, 0, length);

					// For length 10, extra is 2, so 2 zero bytes are written to reach 12; buf3
					// holds 3 bytes, which covers the largest pad, needed when extra is 1.
					int extra = length % 4;
					if (extra != 0)
					{
						Byte[] buf3 = new Byte[4 - 1];
						outSt.Write(buf3, 0, 4 - extra);
					}
				}
				FcSqlPacket.WriteString(outSt, m_putData.Handle);
			}
			else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
			{
				m_cltSvr.HostType = FcHostType.SN_CLIENT;
				m_cltSvr.Write(outSt);
			}
		}

		public void Read(FcStream inSt)
		{
			m_status = inSt.ReadInt32();
			m_cltSvr.Read(inSt);
			if (m_cltSvr.HostType == FcHostType.NotSet)
			{
				if (m_status != 0)
				{
					return;
				}
			}
			else if (m_cltSvr.HostType == FcHostType.SN_SERVER)
			{
				m_putData.HostType = inSt.ReadInt16();
				m_putData.Length = inSt.ReadInt32();
				m_putData.Position = inSt.ReadInt32();
				int bufLength = inSt.ReadInt32();
				// A negative buffer length is rejected as a receive error before any allocation.
				if (bufLength < 0)
				{
					throw new FcSqlNetworkException(FcError.DSN_RECV_ERR);
				}
				Byte[] buf = new Byte[bufLength];
				buf = inSt.ReadBytes(buf.Length);	// Extra length that client did not use.
				m_putData.Buffer = buf;
				// The handle comes after the data bytes, matching the order in which Write sends
				// them.
				m_putData.Handle = inSt.ReadString();
			}
		}
	}
}
