/*
 * Carries SQL client packets over a native shared-memory library called through P/Invoke. Connect
 * gets a socket handle from the library and connects it to the given port. Send puts the
 * serialized control packet in front of each payload and copies the result into one unmanaged
 * buffer for shSend. Receive reads exactly len bytes into that same buffer and copies them into a
 * reusable managed array. The unmanaged buffer belongs to Send and Receive together, only ever
 * grows, and is freed by Close, which also releases the handle. Connect must succeed first,
 * because Send rejects a zero handle.
 */
using System;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Linq;

namespace Veltalin.SqlClient.Common
{
	/// <summary>
	/// Transport over shared memory, using the native functions:
	/// shCreateSocketID, shConnect, shSend, shReceive, shClose.
	/// </summary>
	internal sealed class FcSHMSSqlTransportImpl : FcSqlTransport
	{
		/// <summary>
		/// Native library used by every DllImport below; if it cannot be loaded, Connect reports
		/// SQL_NOT_FOUND.
		/// </summary>
		private const String shMnetDll = "ctsqlshm.dll";

		/// <summary>
		/// Handle from shCreateSocketID; zero means not connected, which Send checks and a
		/// successful Close restores.
		/// </summary>
		private UIntPtr shmSocket = UIntPtr.Zero;  // for Shared Memory Api
		/// <summary>
		/// Unmanaged buffer used by both Send and Receive; currentBufferLength holds its allocated
		/// size, so a 512-byte packet followed by a 256-byte one reuses the 512-byte block.
		/// </summary>
		private IntPtr buffer = IntPtr.Zero;
		private FcSqlControlPacket m_controlPacket;
		private int currentBufferLength = 0;
		/// <summary>
		/// Array that Receive returns; the same instance comes back on every call, so the next
		/// Receive overwrites it, and it can be longer than the len asked for.
		/// </summary>
		private byte[] _inBuffer;

		public FcSHMSSqlTransportImpl()
		{
			// Written ahead of every payload in Send and filled from incoming data by Read.
			m_controlPacket = new FcSqlControlPacket();
		}

		[DllImport(shMnetDll, EntryPoint = "shCreateSocketID", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern UIntPtr shCreateSocketID();
		[DllImport(shMnetDll, EntryPoint = "shConnect", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int shConnect(UIntPtr shmSocket, Int32 port, int login_timeout);
		[DllImport(shMnetDll, EntryPoint = "shReceive", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int shReceive(UIntPtr shmSocket, IntPtr buf, int bufLen);
		[DllImport(shMnetDll, EntryPoint = "shSend", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int shSend(UIntPtr shmSocket, IntPtr buf, int bufLen);
		[DllImport(shMnetDll, EntryPoint = "shClose", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		public static extern int shClose(UIntPtr shmSocket);

		public void Connect(string host, int port, int login_timeout)
		{
			try
			{
				// A missing library or one built for the wrong architecture shows up as one of the
				// two exceptions below on this first native call, and both become SQL_NOT_FOUND.
				shmSocket = shCreateSocketID();
			}
			catch (DllNotFoundException)
			{
				throw new FcSqlNetworkException(FcError.SQL_NOT_FOUND);
			}
			catch (BadImageFormatException)
			{
				throw new FcSqlNetworkException(FcError.SQL_NOT_FOUND);
			}
			// A zero handle means the native side could not create a socket, so it is reported as
			// out of memory.
			if (shmSocket == UIntPtr.Zero)
			{
				throw new FcSqlNetworkException(FcError.DSN_NO_MEM);
			}

			int ret = shConnect(shmSocket, port, login_timeout);
			// Only a negative result counts as failure here; zero and positive values are
			// accepted.
			if (ret < 0)
			{
				// We couldn't connect using SHM.
				throw new FcSqlNetworkException(FcError.SQL_NOT_FOUND);
			}
		}

		public override byte[] Receive(int len)
		{
			// Reads exactly len bytes; shReceive returns 0 on success and any other value raises
			// DSN_RECV_ERR.
			IntPtr bufferLength = new IntPtr(len);
			if (_inBuffer == null || _inBuffer.Length < len)
				_inBuffer = new Byte[len];

			if (buffer == IntPtr.Zero)
			{
				currentBufferLength = len;
				buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(bufferLength);
				_inBuffer = new Byte[len];
			}
			else
			{
				// The buffer is reallocated only when the request is larger than what it already
				// holds.
				if (currentBufferLength < len)
				{
					currentBufferLength = len;
					bufferLength = new IntPtr(len);
					buffer = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(buffer, bufferLength);
				}
			}
			int ret = shReceive(shmSocket, buffer, len);

			if (ret != 0)
			{
				// Receive Error
				throw new FcSqlNetworkException(FcError.DSN_RECV_ERR);
			}
			// Only len bytes are copied, so any bytes after len in a larger _inBuffer still hold
			// data from an earlier receive.
			System.Runtime.InteropServices.Marshal.Copy(buffer, _inBuffer, 0, len);

			return _inBuffer;
		}

		public override void Send(byte[] SendPacket)
		{
			// The bytes sent are the control packet followed by SendPacket, so len below is the
			// control packet size plus the payload size.
			FcStream packet = new FcStream();

			if (shmSocket == UIntPtr.Zero)
			{
				throw new FcSqlNetworkException(FcError.DSN_SOCKET_TIMEOUT);
			}
			m_controlPacket.Write(packet);  // write control packet to buffer.

			packet.Write(SendPacket, 0, SendPacket.Length); // write SendPacket to packet.
			byte[] packet_bytes= packet.ToArray();
			int len = packet_bytes.Length;

			IntPtr bufferLength = new IntPtr(len);
			if (buffer == IntPtr.Zero)
			{
				currentBufferLength = len;
				buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(bufferLength);
			}
			else
			{
				if (currentBufferLength < len)
				{
					currentBufferLength = len;
					IntPtr bl = new IntPtr(len);
					buffer = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(buffer, bl);
					bufferLength = bl;
				}
			}
			// Only the first len bytes of the buffer are filled and sent; any extra capacity from
			// earlier calls is ignored.
			System.Runtime.InteropServices.Marshal.Copy(packet_bytes, 0, buffer, len);

			// write the buffer
			int ret = shSend(shmSocket, buffer, len);
			// Any nonzero status from shSend raises a transmit error.
			if (ret != 0)
			{
				// Xmit Error
				throw new FcSqlNetworkException(FcError.DSN_XMIT_ERR);
			}
		}

		public override void Close()
		{
			// After the buffer is freed, the next Send or Receive allocates a new one.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(buffer);
			buffer = IntPtr.Zero;
			currentBufferLength = 0;

			// close connection
			int ret = shClose(shmSocket);
			// On failure the IOException is thrown before shmSocket is cleared, so the handle
			// keeps its value.
			if (ret != 0)
			{
				throw new System.IO.IOException("Couldn't close shared memory connection");
			}

			shmSocket = UIntPtr.Zero;
		}

		public override void Read(FcStream inSt)
		{
			// process input packet
			m_controlPacket.Read(inSt);
		}

		/// <summary>
		/// Always null; data on this transport comes through Receive.
		/// </summary>
		public override FcStream GetInputStream()
		{
			return null;
		}

		public override bool isSHM()
		{
			return true;
		}

		/// <summary>
		/// Always returns false, so no TLS stream is layered over shared memory.
		/// </summary>
		public override bool SetSslStream(SslStream sslStream)
		{
			return false;
		}
	}
}
