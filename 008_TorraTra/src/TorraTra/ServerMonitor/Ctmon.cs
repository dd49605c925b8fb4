using System;
using System.Runtime.InteropServices;
using TorraTra.Isam;

namespace TorraTra.ServerMonitor
{
	/// <summary>
	/// <para>The <c>ctmon</c> class includes methods to gather server status information and cancel.
	/// memory allocation errors that happen during API calls are returned as a negative number
	/// </para>
	/// </summary>
	public partial class ctmon
	{
		/// <summary>
		/// <para>
		/// Status information returned by ctGetOpenFiles()
		/// </para>
		/// </summary>
		public enum FILEINFO
		{
			RECLEN_ = 0,
			KEYLEN_ = 1,
			FILTYP_ = 2,
			FILMOD_ = 3,
			REVMAP_ = 4,
			KEYTYP_ = 5,
			KEYDUP_ = 6,
			NULKEY_ = 7,
			LOGSIZ_ = 10,
			PHYSIZ_ = 11,
			NODSIZ_ = 12,
			KEYMEM_ = 13,
			KEYPAD_ = 14,
			FLDELM_ = 15,
			RECPAD_ = 16,
			MIRRST_ = 17,
			RELKEY_ = 18,
			PERMSK_ = 19,
			FILDEF_ = 20,
			ALIGNM_ = 21,
			EXTSIZ_ = 22,
			SUPTYP_ = 23,
			SUPMBR_ = 24,
			UPDFLG_ = 25,
			XFLMOD_ = 26,
			LXTSIZ_ = 27,
			FXTSIZ_ = 28,
			NKYMEM_ = 29,
			PRTKEY_ = 30,
			BEGBYT_ = 31,
			UNQKEY_ = 32,
			FLMODE2_ = 33,
			FLMODE3_ = 34,
			FILEID_ = 35,
			TIMEID_ = 36,
			SERVID_ = 37
		};

		/// <summary>
		/// <para>
		/// File search modes.
		/// </para>
		/// </summary>
		public enum FIND_FILE
		{
			FIND_FIRST = 1,
			FIND_NEXT = 2,
			FIND_CLOSE = 4
		}

		/// <summary>
		/// <para>
		/// Schema retrieval modes.
		/// </para>
		/// </summary>
		public enum GETDODA_MODE
		{
			SCHEMA_MAP_ = 1,
			SCHEMA_NAMES_ = 2,
			SCHEMA_MAPandNAMES_ = 3,
			SCHEMA_DODA_ = 4
		}

		/// <summary>
		/// <para>
		/// History search modes.
		/// </para>
		/// </summary>
		[Flags]
		public enum HISTORY_MODE
		{
			LOG = 1,
			FIRST = 2,
			NEXT = 4,
			FORWARD = 8,
			USER = 16,
			NODE = 32,
			POS = 64,
			KEY = 128,
			DATA = 4096,
			INDEX = 8192,
			NET = 16384,
			INFO = 32768
		}

		/// <summary>
		/// <para>
		/// History entry types.
		/// </para>
		/// </summary>
		public enum HISTORY_TYPE
		{
			LADDKEY_ = 2,
			LDELKEY_ = 4,
			NEWLINK_ = 10,
			NEWIMAGE_ = 12,
			OLDFILL_ = 13,
			OLDIMAGE_ = 14,
			DIFIMAGE_ = 15,
			LOGEXTFIL_ = 18,
			NODEXTFIL_ = 19
		}

		/// <summary>
		/// <para>
		/// C-Treeace system monitor summary information actions required to initiate, cancel,
		/// clear or turn off statistics gathering.
		/// </para>
		/// </summary>
		public enum SYSMON_MODE
		{
			MAIN = (0),
			PERF = (1),
			OFF = (99),
			CANCEL_MAIN = (100),
			CANCEL_PERF = (101)
		}

		/// <summary>
		/// <para>
		/// Quiet Time or Quiet Point internal operations.
		/// </para>
		/// </summary>
		public enum ctQT
		{
			BlockAllFiles = 2,
			BlockLogons = 16,        // *  == app logons are ignored wait until logons unblocked
			BlockTransactions = 32,  // *  == blocks until transactions unblocked
			BlockError = 64,         // *  == blocks until errors are unblocked
			NoActiveTran = 128,
			BlockLogFiles = 256,
			UnblockTransactions = 512,// == unlocks transactions
			UnblockLogons = 1024,    // *  == unlock logons IF logons are blocked
			UnblockFiles = 2048,     // *  == unlock files  IF  files are blocked
			UnblockLogFiles = 4096,
			BlockAPI = 16384,
			UnblockAPI = 32768,
			FlushTranFiles = 131072,
			FlushNonTranFiles = 262144,
			/// <summary>
			/// Composite masks are plain sums of distinct single-bit flags. For example, BlockALL =
			/// 2 + 256 + 16384 = 16642.
			/// </summary>
			BlockALL = (BlockAllFiles + BlockLogFiles + BlockAPI),
			FlushAllFiles = (FlushTranFiles + FlushNonTranFiles),
			UnblockALL = (UnblockTransactions + UnblockLogons + UnblockFiles + UnblockLogFiles + UnblockAPI) //  == unblock all thats been blocked
		}

		/// <summary>
		/// Last system I/O code.
		/// </summary>
		public static int sysIOCode;

		/// <summary>
		/// <para>
		/// Flags used by ctGetFileLocks to select what part of the lock manager should be retrieved.
		/// </para>
		/// </summary>
		public static int MULTI =         171;
		public static int CFGLMT =        256;
		public static int IXPLMT =        32;
		public static int DEADCLNT =      121;

		/// <summary>
		/// Only used as a paramter to ctGetOpenFiles
		/// </summary>
		public static int NUMFILES =      0;   // number of open files

		/// <summary>
		/// Only used as a parameter to ctGetUsers
		/// </summary>

		public static int NUMCONNECTIONS =      100;   // number of connections

		/// <summary>Returned by ctGetFileInfoX()</summary>
		public static int VERSIONID = 184;

		/// <summary>
		/// All imports use Cdecl and ANSI char pointers (sbyte*) into mtclient.dll. Strings must be
		/// converted with StringToHGlobalAnsi.
		/// </summary>
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe short IOPERFORMANCEX(void* data);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern short cttestfunc();

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern unsafe short ctSetCommProtocolOption(short option, sbyte* text);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern short USERLIST(short* data);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern short ctklusr( short task, sbyte* uid );

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern short USERINFO(short task, usrprf* data);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int ctQUIET(sbyte *tp, int timeoutSec, int action);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern ctgvars* GETCTREE( sbyte *regid );
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern sbyte* WCHCTREE();

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern void revbyt(sbyte* tp, int len);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern void revlng(sbyte *tp, int len);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern void revobj(sbyte* tp, int len);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern void SETNODE(sbyte* tp);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern short STPUSR();
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern short STPSRVX( sbyte* admnuser, sbyte* userword, sbyte* servname, short delay );

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern short SYSCFG(void* buffer);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern short SYSMON(short mode, int timeout, sbyte* buffer, int buflen);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int  ctSNAPSHOT(int opcode, sbyte* rqstdesc, void* snapbufr, int buflen);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int GetServerInfoXtd(void* buffer, int bufsiz, ushort port, int sec);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int ctGetOpenFiles(short ConnectionNumber, ctfilinfo* pFileInfo, int* pNbrFiles);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int ctGetFileUsers(sbyte *FileName, ctusrinfo* pFileUserInfo, int* pNbrUsers);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int ctGetFileLocks(sbyte *FileName, int options, ctlokinfo* pFileLockInfo, int* pNbrLocks);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int CTSQLCTL(sbyte* Ctlbuf, int CtlbufSize, sbyte* Inbuf, int InbufSize, sbyte* Outbuf, int OutbufSize);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int CTSRVCTL(sbyte* ctlbufptr, int ctlbufsiz, sbyte* inbufptr, int inbufsiz, sbyte* outbufptr, int outbufsiz);
		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int ctSETHGH(int hw);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern short CTHIST(short filno, void *target, void *bufptr, int recbyt, int bufsiz, ushort mode);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int ctFILWCD(sbyte* infilnam, int opcode, sbyte* outfilnam, int* poutfillen);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern sbyte* ct_inet_ntop(int family, void* addptr, sbyte* strptr, int* len);

		[DllImport("mtclient.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static unsafe extern int ctReplAgentOp(int opcd, sbyte* ibuf, int ilen, sbyte* obuf, int* polen );

		/// <summary>
		/// <para>
		/// Return the current input/output status of the server.
		/// </para>
		/// </summary>
		/// <returns>zero when successful, otherwise an error code</returns>
		public static unsafe int IOPerformanceX(uint[] Buffer)
		{
			IntPtr ip;
			// The array is pinned only for the duration of the native call. The caller must size
			// it for everything the server writes, because the native side is given no length.
			GCHandle gcH = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
			ip = gcH.AddrOfPinnedObject();
			short ret = IOPERFORMANCEX(ip.ToPointer());
			gcH.Free();
			return ret;
		}

		/// <summary>
		/// Sends a test call to the server to keep the connection alive.
		/// </summary>
		/// <returns></returns>
		public static int KeepAlive()
		{
			return cttestfunc();
		}

		/// <summary>
		/// Dictate Communication Protocol before establishing any connections with the Server.
		/// calling this method when already connected to the server has no effect.
		/// </summary>
		/// <param name="Option">communication protocol option</param>
		/// <param name="Text">ssl cert path, else empty string</param>
		public static unsafe int SetCommProtocolOption(short Option, String Text)
		{
			// The unmanaged copy of Text is not freed here; the pointer is handed straight to the
			// native call.
			IntPtr ip = Marshal.StringToHGlobalAnsi(Text);

			return ctSetCommProtocolOption(Option, (sbyte*)ip.ToPointer());
		}

		/// <summary>
		/// Connect to a c-tree server with the specified user name and password. If no server is specifed, the local host
		/// "" is used.
		/// </summary>
		/// <param name="UserId">username for the server</param>
		/// <param name="UserPassword">password for the server user</param>
		/// <param name="ServerName">name of server, blank if local</param>
		/// <returns>zero when successful, otherwise an error code</returns>
		public static int Logon(String UserId, String UserPassword, String ServerName)
		{
			// Opens with fixed small sizes (10 buffers, 10 files, 16 sectors, 10 data buffers) and
			// the default user profile. It does not register an instance the way VeltalinSession
			// does.
			return mVeltalin.InitISAMXtd(10, 10, 16, 10, default(USER_PROF), UserId, UserPassword, ServerName);
		}

		/// <summary>
		/// Connect to a c-tree server with the specified user name and password. If no server is
		/// specified, the local host "" is used. Optionally if ssl is specified sslMode  parameter with
		/// supporting c-tree server version then connections are established in SSL mode.
		/// </summary>
		/// <param name="UserId">username for the server</param>
		/// <param name="UserPassword">password for the server user</param>
		/// <param name="ServerName">name of server, blank if local</param>
		/// <param name="SslMode">if set greater than 0 Login to Server in SSL mode</param>
		/// <param name="SslCert">the ssl cert path, required for SSL login</param>
		/// <returns>zero when successful, otherwise an error code</returns>
		public static unsafe int Logon(String UserId, String UserPassword, String ServerName, int SslMode, String SslCert)
		{
			// Same SSL convention as VeltalinSession: the "^fssltcp" suffix plus option 1 with the
			// certificate path, set before connecting.
			if ( SslMode > 0 )
			{
				ServerName = ServerName + "^fssltcp";
				// This unmanaged certificate string is not freed in this method.
				IntPtr ip = Marshal.StringToHGlobalAnsi(SslCert);

				ctSetCommProtocolOption(1, (sbyte*)ip.ToPointer());
			}
			return mVeltalin.InitISAMXtd(10, 10, 16, 10, default(USER_PROF),
									UserId, UserPassword, ServerName);

		}

		/// <summary>
		/// Return a list of users connected to the server using the c-tree API.
		/// The method returns an array containg user information as follows:
		/// <br />
		/// data[OMSGQ] = # in message queue<br/>
		/// data[OTASK] = task instance<br/>
		/// data[OSTAT] = one of the following:
		/// <code>
		///		FCT_LOGON     0  - Waiting for logon request
		///		FCT_LOGGEDON  1  - User is logged on
		///		FCT_INMSGQ    2  - Waiting in message queue
		///		FCT_READY     3  - Not used
		///		FCT_WAIT      4  - User is waiting for event
		///		FCT_LOGOF     5  - User is logging off
		///		FCT_ZOMBY     6  - Users task deleted
		/// </code>
		/// </summary>
		/// <param name="Clist">an array of data for each user with key constants defined in this class</param>
		/// <returns>zero when successful, otherwise an error code</returns>
		public static unsafe int ListUsers(short[] Clist)
		{
			IntPtr ip;
			// USERLIST receives no length, so Clist must be large enough for the full user list;
			// NUMCONNECTIONS is the constant given for sizing it.
			GCHandle gcH = GCHandle.Alloc(Clist, GCHandleType.Pinned);
			ip = gcH.AddrOfPinnedObject();

			short ret = USERLIST((short*)ip.ToPointer());
			gcH.Free();
			return ret;
		}

		/// <summary>
		/// Terminate the requested user.
		/// </summary>
		/// <param name="TaskId">Task id of the user to kill</param>
		/// <param name="UserId">User id to kill</param>
		/// <returns>
		/// If TaskId is > 0 then the specified user is killed whether or not the User's id
		/// matches with the requested id.  If TaskId is zero and the UserId is not empty then
		/// the user id will only be killed if the User Id matches. User ids must be upper-case before
		/// terminating a user.
		/// </returns>
		public static unsafe int KillUser( short TaskId, String UserId )
		{
			// A null UserId becomes a null pointer. The unmanaged copy is freed only after ctklusr
			// returns, because the native side reads it during the call.
			IntPtr ip = Marshal.StringToHGlobalAnsi(UserId);
			short ret = ctklusr( TaskId, (sbyte *)ip.ToPointer() );
			Marshal.FreeHGlobal( ip );
			return ret;
		}

		/// <summary>
		/// Signal your departure from the ISAM system
		/// </summary>
		/// <remarks>Causes the closing of all files you left open.</remarks>
		public static int Logof ()
		{
			return mVeltalin.CloseIsam ();
		}

		/// <summary>
		/// Request the current sys I/O code under Unix-Like systems w/having opened atleast one File.
		/// </summary>
		/// <returns>If a OS I/O error constant is reported back from the result of the
		/// c-tree API then this method will return that error code.</returns>
		public static int GetSysIOCode()
		{
			// Returns the stored static field; it makes no native call here.
			return sysIOCode;
		}

		/// <summary>
		/// Set the remote node name for the current thread. This is required only on those platforms
		/// which support Remote Functions such as OSF machines.
		/// </summary>
		/// <param name="NodeName"></param>
		public static unsafe void SetNode( String NodeName )
		{
			IntPtr ip = Marshal.StringToHGlobalAnsi(NodeName);
			SETNODE( (sbyte *)ip.ToPointer() );
			Marshal.FreeHGlobal( ip );
		}

		/// <summary>
		/// Signal your departed from the ISAM system (for CTALONE only.)
		/// </summary>
		/// <returns>ISOK if successful.</returns>
		public static int StopUser()
		{
			return STPUSR();
		}

		/// <summary>
		/// Terminate the server. Returns QServerCompleted if completes successfully.
		/// </summary>
		/// <param name="UserId"></param>
		/// <param name="UserPassword"></param>
		/// <param name="ServerName"></param>
		/// <param name="Delay"></param>
		/// <returns></returns>
		public static unsafe int StopServer( string UserId, string UserPassword,
											 string ServerName, short Delay )
		{
			// All three strings must stay allocated until STPSRVX returns and are freed
			// afterwards. If a conversion throws, copies already made are not freed.
			IntPtr ipU = Marshal.StringToHGlobalAnsi(UserId);
			IntPtr ipP = Marshal.StringToHGlobalAnsi(UserPassword);
			IntPtr ipS = Marshal.StringToHGlobalAnsi(ServerName);
			short ret = STPSRVX( (sbyte *)ipU.ToPointer(), (sbyte *)ipP.ToPointer(),
				                 (sbyte *)ipS.ToPointer(), Delay );
			Marshal.FreeHGlobal( ipU );
			Marshal.FreeHGlobal( ipP );
			Marshal.FreeHGlobal( ipS );
			return ret;
		}

		/// <summary>
		/// Return configuration information about c-treeface.
		/// </summary>
		/// <param name="Buffer">
		/// The contents of Buffer returns the following elements in an array of ints.
		/// <code>
		///	  Data.Length
		///	   [0]  CT_BLKSIZ_ // Block size of all ISAM files.
		///	   [1]  CTGDLY_    // Logon delay in seconds when inital logon to ISAM fails.
		///	   [2]  CTGATT_    // Attempts to access ISAM before aborting.
		///	   [3]  CTGHVS_    // CTGHVS_ FPATCH version string.
		///	   [4]  CTSLAY_    //Same as logon delay, but after abort.
		///	   [5]  CTSATT_     //Same as logon attemps, but after abort.
		///	   [6]  CT_MGNAV_  // Exact Or Greater record retrieval.
		///	   [7]  CUBFSZ_    // Size of duplicate space for locks (seg only.)
		///	   [8]  CT_BLKOPN_ // Optimize ISAM file opening in blocks.
		///	   [9]  CT_EODBLK_ // Terminate key processing at EOD in blocks.
		///	   [10] CT_LOWCXZ_ // Index cache size.
		///	   [11] CT_NXTMET_ // vNextKs Method.
		///	   [12] CTBLOK_   //  =1 If lock files in shared memory.
		///   [13] CT_KBFFLG_ // =1 If lock files in shared memory.
		///	   [14] CT_PRVEXD_ // =1 Let SFLUSH force out index nodes.
		///   [15] CTSELK_    // =0 Disable File Name eq Scan KEY
		///   [16] CTSRVC_    // =0 Disable server Cancel capability.
		///   [17] CT_SHACFG_ // =0 don't share config area amongst all users.
		///   [18] CTMULU_    // =0 max number of fds usable per process.
		///   [19] CTFSP0_    // Free space after first shift.
		///	   [20] CTFSPR_    // Free space after repeated shifts.
		///   [21] CT_DOSCHK_ // =0 DOS file check for open
		///   [22] CT_MEMKP_  // =1 Use memmove() keypad/repad.
		///   [23] CT_REUSDL_ // reserved
		///   [24] CT_REUSDA_ // reserved
		///   [25] CT_NORMAX_ // max lock sets per user (segmented).
		///   [26] CT_IXESIZ_ // max index file extension size (kbytes)
		///   [27] CT_DATESIZ_ // max data file extension size (kbytes)
		///   [28] CT_IXEKBS_ // max index file extension size (multi user Kbytes)
		///   [29] CT_DATEKBS_ // max data file extension size (multi user Kbytes)
		///   [30] CT_REXCNT_ // when range locking and exclusive lock is requested, this is the max number of records to
		///   [31] CT_FLUXWT_ // Boolean  whether or not to set r-flushwait flag
		/// </code>
		/// </param>
		///
		public static unsafe int SysCfg(int[] Buffer)
		{
			IntPtr ip;
			// Like IOPerformanceX, the buffer size is not passed, so the array must hold at least
			// the 32 documented entries (indices 0 to 31).
			GCHandle gcH = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
			ip = gcH.AddrOfPinnedObject();
			short ret = SYSCFG(ip.ToPointer());
			gcH.Free();
			return ret;
		}

		/// <summary>
		/// The purpose of ctmon.GetOpenFilesByServer() is to retrieve a list of the most commonly used
		/// information about every file that is open.
		/// </summary>
		public static int GetOpenFilesByServer( ctFileInfo[] files )
		{
			// Passing -1 as the connection number asks for files open across the whole server
			// instead of one connection.
			return GetOpenFilesByUser( -1, files );
		}

		/// <summary>
		/// Start Function Call Timing.
		/// </summary>
		public static unsafe int StartFunctionTiming()
		{
			// Function-timing control uses ctSNAPSHOT opcodes 7 (start), 8 (stop) and 9 (clear),
			// with no request or buffer.
			return ctSNAPSHOT( 7, null, null, 0 );
		}

		/// <summary>
		/// Stop Function Call Timing.
		/// </summary>
		public static unsafe int StopFunctionTiming()
		{
			return ctSNAPSHOT( 8, null, null, 0 );
		}

		/// <summary>
		/// Clear Function Call Timing.
		/// </summary>
		/// <returns>0 if successful, otherwise underlying c-tree error, negative value memory issue.</returns>
		public static unsafe int ClearFunctionTiming()
		{
			return ctSNAPSHOT( 9, null, null, 0 );
		}

		/// <summary>
		/// Passes hw straight to ctSETHGH and returns its result unchanged.
		/// </summary>
		public static int SetHigh( int hw )
		{
			return ctSETHGH( hw );
		}
	}
}
