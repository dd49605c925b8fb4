using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using TorraTra.Isam;

namespace TorraTra.ServerMonitor
{
	/// <summary>
	/// The snapshot, user, file and SQL control calls of ctmon. Native blocks read here:
	///   usrprf (0x90): utaskid 0, uactflg 2, uname[32] 4, ucominfo[32] 36, urqst[32] 68,
	///                  umemsum 100, ulogtim 104, ucurtim 108, urqstim 112, utrntim 116,
	///                  unbrfil 120, urqstfn 124, unodnam[16] 128
	///   ctfilinfo (0x106): filno 0 (short), status 2 (short), filtyp 4, suptyp 5, filnam[256] 6
	/// </summary>
	public partial class ctmon
	{
		/// <summary>
		/// ctSNAPSHOT opcodes: the system, the calling connection, one connection by task id, one
		/// file by number and the function timing table (7, 8 and 9 start, stop and clear that
		/// timing), then the SQL cache.
		/// </summary>
		public const int SNAP_SYSTEM = 1;
		public const int SNAP_USER = 2;
		public const int SNAP_USER_TASK = 3;
		public const int SNAP_FILE = 4;
		public const int SNAP_FUNCTIONS = 5;
		public const int SNAP_SQL = 6;

		/// <summary>
		/// Entries in the function timing table.
		/// </summary>
		public const int FUNCTIONS_MAX = 512;

		private static unsafe int Snapshot(int opcode, string rqstdesc, void* buffer, int buflen)
		{
			IntPtr ip = rqstdesc == null ? IntPtr.Zero : Marshal.StringToHGlobalAnsi(rqstdesc);
			int ret = ctSNAPSHOT(opcode, (sbyte*)ip.ToPointer(), buffer, buflen);
			if (ip != IntPtr.Zero)
				Marshal.FreeHGlobal(ip);
			return ret;
		}

		/// <summary>
		/// The system snapshot (counters of the whole server). A failed call returns a zeroed
		/// snapshot.
		/// </summary>
		public static unsafe GSMS SystemSnapShot()
		{
			GSMS s = new GSMS();
			Snapshot(SNAP_SYSTEM, null, &s, sizeof(GSMS));
			return s;
		}

		/// <summary>
		/// The snapshot of the calling connection.
		/// </summary>
		public static unsafe GUMS UserSnapShot()
		{
			GUMS s = new GUMS();
			Snapshot(SNAP_USER, null, &s, sizeof(GUMS));
			return s;
		}

		/// <summary>
		/// The snapshot of the connection with the given task id.
		/// </summary>
		public static unsafe GUMS UserSnapShotByTaskId(string taskId)
		{
			GUMS s = new GUMS();
			Snapshot(SNAP_USER_TASK, taskId, &s, sizeof(GUMS));
			return s;
		}

		/// <summary>
		/// The snapshot of one open file, by its file number.
		/// </summary>
		public static unsafe GFMS FileSnapShot(int fileId)
		{
			GFMS s = new GFMS();
			Snapshot(SNAP_FILE, fileId.ToString(CultureInfo.InvariantCulture), &s, sizeof(GFMS));
			return s;
		}

		/// <summary>
		/// The function timing table: entry 0 holds in cnt the number of entries that follow.
		/// </summary>
		public static unsafe WRKSTT[] FunctionsSnapShot()
		{
			WRKSTT[] functions = new WRKSTT[FUNCTIONS_MAX];
			fixed (WRKSTT* p = functions)
			{
				Snapshot(SNAP_FUNCTIONS, null, p, sizeof(WRKSTT) * functions.Length);
			}
			return functions;
		}

		/// <summary>
		/// The SQL cache snapshot.
		/// </summary>
		public static unsafe SQLS SqlCacheSnapShot()
		{
			SQLS s = new SQLS();
			Snapshot(SNAP_SQL, null, &s, sizeof(SQLS));
			return s;
		}

		private static unsafe string AnsiField(byte* p, int size)
		{
			int len = 0;
			while (len < size && p[len] != 0) len++;
			return Encoding.GetEncoding("iso-8859-1").GetString(p, len);
		}

		/// <summary>
		/// The profile of the connection with the given task id. A failed call returns an empty
		/// profile (utaskid 0).
		/// </summary>
		public static unsafe MUSRPRF UserInfo(short taskId)
		{
			usrprf u;
			byte* p = (byte*)&u;
			for (int i = 0; i < sizeof(usrprf); i++) p[i] = 0;
			MUSRPRF m = new MUSRPRF();
			if (USERINFO(taskId, &u) != 0)
				return m;
			m.utaskid = *(short*)p;
			m.uactflg = *(short*)(p + 2);
			m.uname = AnsiField(p + 4, 32);
			m.ucominfo = AnsiField(p + 36, 32);
			m.urqst = AnsiField(p + 68, 32);
			m.umemsum = *(int*)(p + 100);
			m.ulogtim = *(int*)(p + 104);
			m.ucurtim = *(int*)(p + 108);
			m.urqstim = *(int*)(p + 112);
			m.utrntim = *(int*)(p + 116);
			m.unbrfil = *(int*)(p + 120);
			m.urqstfn = *(int*)(p + 124);
			m.unodnam = AnsiField(p + 128, 16);
			return m;
		}

		/// <summary>
		/// Lists the files that one connection (or with -1 the whole server) has open, filling
		/// files up to its length.
		/// </summary>
		public static unsafe int GetOpenFilesByUser(short connection, ctFileInfo[] files)
		{
			int count = files.Length;
			byte[] buffer = new byte[Math.Max(1, count) * sizeof(ctfilinfo)];
			int ret;
			fixed (byte* b = buffer)
			{
				ret = ctGetOpenFiles(connection, (ctfilinfo*)b, &count);
				for (int i = 0; ret == 0 && i < count && i < files.Length; i++)
				{
					byte* p = b + i * sizeof(ctfilinfo);
					files[i].filno = *(short*)p;
					files[i].status = *(short*)(p + 2);
					files[i].filtyp = *(sbyte*)(p + 4);
					files[i].suptyp = *(sbyte*)(p + 5);
					files[i].filnam = AnsiField(p + 6, 256);
				}
			}
			return ret;
		}

		/// <summary>
		/// Sends a control request to the SQL server: ctl names the request, input carries its
		/// value, and the reply is written to output (up to its capacity).
		/// </summary>
		public static unsafe int SQLCTL(StringBuilder ctl, string input, StringBuilder output)
		{
			Encoding ansi = Encoding.GetEncoding("iso-8859-1");
			byte[] ctlbuf = new byte[Math.Max(ctl.Capacity, ctl.Length) + 1];
			ansi.GetBytes(ctl.ToString(), 0, ctl.Length, ctlbuf, 0);
			byte[] inbuf = new byte[(input == null ? 0 : ansi.GetByteCount(input)) + 1];
			if (input != null)
				ansi.GetBytes(input, 0, input.Length, inbuf, 0);
			byte[] outbuf = new byte[output.Capacity + 1];
			int ret;
			fixed (byte* c = ctlbuf, i = inbuf, o = outbuf)
			{
				ret = CTSQLCTL((sbyte*)c, ctlbuf.Length, (sbyte*)i, inbuf.Length, (sbyte*)o, outbuf.Length);
				output.Length = 0;
				output.Append(AnsiField(o, outbuf.Length));
			}
			return ret;
		}

		/// <summary>
		/// Formats the address at src (AF_INET or AF_INET6) as text into buf.
		/// </summary>
		public static unsafe void Inet_ntop(int family, void* src, StringBuilder buf)
		{
			byte[] text = new byte[Math.Max(buf.Capacity, 64)];
			int len = text.Length;
			fixed (byte* t = text)
			{
				ct_inet_ntop(family, src, (sbyte*)t, &len);
				buf.Length = 0;
				buf.Append(AnsiField(t, text.Length));
			}
		}

		/// <summary>
		/// Byte order reversal, for snapshots sent by a server of the other byte order.
		/// </summary>
		public static short RevInt16(short value)
		{
			return (short)(((value & 0xff) << 8) | ((value >> 8) & 0xff));
		}

		public static int RevInt32(int value)
		{
			return (int)RevUInt32((uint)value);
		}

		public static uint RevUInt32(uint value)
		{
			return (value << 24) | ((value & 0xff00) << 8) | ((value >> 8) & 0xff00) | (value >> 24);
		}

		public static long RevInt64(long value)
		{
			ulong v = (ulong)value;
			return (long)(((ulong)RevUInt32((uint)v) << 32) | RevUInt32((uint)(v >> 32)));
		}

		/// <summary>
		/// A server time (seconds since 1970) as local time text, e.g. "Thu May 08 14:01:57 2008".
		/// </summary>
		public static string DateFromTicks(int ticks)
		{
			DateTime t = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((uint)ticks).ToLocalTime();
			return t.ToString("ddd MMM dd HH:mm:ss yyyy", CultureInfo.InvariantCulture);
		}
	}
}
