using System;
using System.Runtime.InteropServices;
using TorraTra.Isam;

namespace TorraTra.ServerMonitor {

      public partial class ctmon {

        /// <summary>
        /// Byte offsets and indexes into native monitor buffers; they must match the native layout
        /// exactly.
        /// </summary>
        static public int MULTI    = 171;  /* MainBlock offset to multiprocessor */
        static public int CFGLMT   = 256;  /* MainBlock offset Configuration values (see ctMONITORconfig_t) */
        static public int IXPLMT   =  32;  /* CFGLMT[cfgMONITORconfig[opcodeINFO]] == configuration values */
        static public int DEADCLNT = 121;  /* MainBlock offset to deadclients */
        static public int NUMFILES =  0;   /* IXPROFLMT offset to file information */
        static public int NUMCONNECTIONS = 100;  /* DEADCLNT offset to connections per tasks */
        static public int VERSIONID = 184;  /* MainBlock offset to proper Version ID */

        /// <summary>
        /// Controls which blocking actions are performed
        /// </summary>
        public enum ctQT
        {
            /// <summary>
            /// Specifies the next request to close all open files excluding those with a permanent mode unless request is fCTQTFRC also.
            /// </summary>
            BlockAllFiles = 2,
            /// <summary>
            /// Specifies that the server is to block any new logons.
            /// </summary>
            BlockLogons = 16,
            /// <summary>
            /// Specifies that new transaction updates are blocked.
            /// </summary>
            BlockTransactions = 32,
            /// <summary>
            /// Specifies blocking all requests except VBECP and ISAM close files requests.
            /// </summary>
            BlockError = 64,           
            /// <summary>
            /// Waits for a quiet point in the activity for the active set. The variable “uid” should contain an appropriate activity set. 
            /// </summary>
            NoActiveTran = 128,
            /// <summary>
            /// Controls transaction log files; performs various operations according to the specified flags. 
            /// </summary>
            BlockLogFiles = 0x0100,
            /// <summary>
            /// Releases the blocking of transaction updates.
            /// </summary>
            UnblockTransactions = 512,
            /// <summary>
            /// Releases the blocking of logons.
            /// </summary>
            UnblockLogons = 1024,
            /// <summary>
            /// Releases the blocking of logons and file updates.
            /// </summary>
            UnblockFiles = 2048,
            /// <summary>
            /// Releases the blocking of a transaction logFile. 
            /// </summary>
            UnblockLogFiles = 4096,
            /// <summary>
            /// Blocks all API calls. This call can be used to “quiet” activity in the engine when files are not opened as
            ///permanent. It is intended to replace constant polls on the VBECP function with a single non-blocking call.
            ///Once all users have returned from their current API calls this function will return. While API calls are
            ///blocked the veltalinSrvControl function can be used with tCSRVCTL_RESUME_API to resume API calls. 
            /// </summary>
            BlockAPI              = 0x4000,
            /// <summary>
            /// Releases all API calls
            /// </summary>
            UnblockAPI            = 0x8000,
            /// <summary>
            /// Flushes Tran files
            /// </summary>
            FlushTranFiles    = 0x20000,
            /// <summary>
            /// Flushes NonTran files
            /// </summary>
            FlushNonTranFiles  = 0x40000,
            /// <summary>
            /// Combines BlockLogFiles, BlockAPI and BlockAllFiles in one quiet action.
            /// </summary>
            BlockALL = (0x100 | 0x04000 | 0x02),
            FlushAllFiles = (FlushNonTranFiles | FlushTranFiles),
            /// <summary>
            /// Releases API, log files, files, logons and transactions together; each value matches
            /// a single Unblock member.
            /// </summary>
            UnblockALL  = (0x8000 | 0x1000 | 0x800 | 0x400 | 0x200),
        };


                public enum FILEINFO
                {
                    RECLEN_, /* 0 */  
                    KEYLEN_, /* 1 */
                    FILTYP_, /* 2 */
                    FILMOD_, /* 3 */
                    REVMAP_, /* 4 */
                    KEYTYP_, /* 5 */
                    KEYDUP_, /* 6 */
                    NULKEY_, /* 7 */
                    /// <summary>
                    /// Values 8 and 9 are skipped, so members from here on are explicitly
                    /// renumbered from 10.
                    /// </summary>
                    LOGSIZ_ = 10, /* 10 */
                    PHYSIZ_, /* 11 */
                    NODSIZ_, /* 12 */
                    KEYMEM_, /* 13 */
                    KEYPAD_, /* 14 */
                    FLDELM_, /* 15 */
                    RECPAD_, /* 16 */
                    MIRRST_, /* 17 */
                    RELKEY_, /* 18 */
                    PERMSK_, /* 19 */
                    FILDEF_, /* 20 */
                    ALIGNM_, /* 21 */
                    EXTSIZ_, /* 22 */
                    SUPTYP_, /* 23 */
                    SUPMBR_, /* 24 */
                    UPDFLG_, /* 25 */
                    XFLMOD_, /* 26 */
                    LXTSIZ_, /* 27 */
                    FXTSIZ_, /* 28 */
                    NKYMEM_, /* 29 */
                    PRTKEY_, /* 30 */
                    BEGBYT_, /* 31 */
                    UNQKEY_, /* 32 */ 
                    FLMODE2_, /* 33 */
                    FLMODE3_, /* 34 */
                    FILEID_, /* 35 */
                    TIMEID_, /* 36 */
                    SERVID_, /* 37 */
                };

                /// <summary>
                /// Flags may be OR-ed: a positioning flag combined with match and direction flags.
                /// </summary>
                [Flags]
                public enum HISTORY_MODE
                {
                    LOG      = 0x0001, /* read logfile rather than Mirror */
                    FIRST    = 0x0002, /* position to beginning */
                    NEXT     = 0x0004, /* position to next */
                    FORWARD  = 0x0008, /* position/read forward */
                    USER     = 0x0010, /* match userid */
                    NODE     = 0x0020, /* match node number */
                    POS      = 0x0040, /* match logical position */
                    KEY      = 0x0080, /* match key number */
                    DATA     = 0x1000, /* match log group data */
                    INDEX    = 0x2000, /* match log group index */
                    NET      = 0x4000, /* match network change (non-memfile) */
                    INFO     = 0x8000, /* match system information */
                };

                public enum HISTORY_TYPE
                {
                    LADDKEY_  = 0x02, 	/* Logical add key operation (userid, node, void * logical position, int key number)  */
                    LDELKEY_  = 0x04, 	/* Logical delete key operation (userid, node, void * logical position, int key number)  */
                    NEWLINK_  = 0x0A, 	/* Add link in btree */
                    NEWIMAGE_ = 0x0C, 	/* New node image */
                    OLDFILL_  = 0x0D,		/* changed old node image with fill-pattern */
                    OLDIMAGE_ = 0x0E, 	/* Old node image */
                    DIFIMAGE_ = 0x0F,     /* new updimage type, block diffs */
                    LOGEXTFIL_ = 0x12,    /* extend file vsn (inc len) */
                    NODEXTFIL_ = 0x13     /* extend file vsn (inc len) */
                };

                public enum GETDODA_MODE
                {
                    /** dodaGET_SCHEMA_MAP_ = 1: means the map array of isautoinc and hash fields is updated    */
                    SCHEMA_MAP_ = 1, 
                    /** dodaGET_SCHEMA_NAMES_ = 2: use 2 to update the schemaNames buffer to contain all the field names, in schema order. The equates for the FI400e_ fields are also updated*/
                    SCHEMA_NAMES_ = 2,    
                    /** dodaGET_SCHEMA_MAPandNAMES_ = 3:  combines the behaviors of the other two. In this case the size of the buffers should be the sum of the sizes required for the other two cases. */
                    SCHEMA_MAPandNAMES_ = 3,     
                    SCHEMA_DODA_ = 4,     
                };

                public enum FIND_FILE
                {
                    FIND_FIRST = 1,
                    FIND_NEXT = 2,
                    FIND_CLOSE = 4,
                }

                public enum SYSMON_MODE
                {
                    MAIN = 0,
                    PERF = 1,
                    OFF = 99,
                    /// <summary>
                    /// Cancel modes are the matching start mode plus 100.
                    /// </summary>
                    CANCEL_MAIN = 100,
                    CANCEL_PERF = 101
                }
  

         /// <summary>
         /// Public and never assigned in this class, so GetSysIOCode returns 0 unless it is set
         /// elsewhere.
         /// </summary>
         public static int sysIOCode = 0;

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 IOPERFORMANCEX(void* data);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 cttestfunc();

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 ctSetCommProtocolOption(Int16 option, sbyte* text);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 USERLIST(Int16* data);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 ctklusr(Int16 task, sbyte* uid);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl) ]
        unsafe private static extern Int16 USERINFO(Int16 task, usrprf* data);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctQUIET(sbyte* tp, Int32 timeoutSec, Int32 action);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern ctgvars* GETCTREE(sbyte* regid);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern sbyte* WCHCTREE();
        
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern void revbyt(sbyte* tp, Int32 len);
     
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern void revlng(sbyte* tp, Int32 len);
        
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern void revobj(sbyte* tp, Int32 len);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern void SETNODE(sbyte* tp);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 STPUSR();

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 STPSRVX(sbyte* admnuser, sbyte* userword, sbyte* servname, Int16 delay);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 SYSCFG(void* buffer);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 SYSMON(Int16 mode, Int32 timeout, sbyte* buffer, Int32 buflen);
        
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctSNAPSHOT(Int32 opcode, sbyte* rqstdesc, void* snapbufr, Int32 buflen);
        
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 GetServerInfoXtd(void* buffer, Int32 bufsiz, UInt16 port, Int32 sec);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctGetOpenFiles(Int16 ConnectionNumber, ctfilinfo* pFileInfo, Int32* pNbrFiles);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctGetFileUsers(sbyte* FileName, ctusrinfo* pFileUserInfo, Int32* pNbrUsers);
        
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctGetFileLocks(sbyte* FileName, Int32 options, ctlokinfo* pFileLockInfo, Int32* pNbrLocks);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 CTSQLCTL(sbyte* Ctlbuf, Int32 CtlbufSize, sbyte* Inbuf, Int32 InbufSize, sbyte* Outbuf, Int32 OutbufSize);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 CTSRVCTL(sbyte* ctlbufptr, Int32 ctlbufsiz, sbyte* inbufptr, Int32 inbufsiz, sbyte* outbufptr, Int32 outbufsiz);
        
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctSETHGH(Int32 hw);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int16 CTHIST(Int16 filno, void* target, void* bufptr, Int32 recbyt, Int32 bufsiz, UInt16 mode);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctFILWCD(sbyte* infilnam, Int32 opcode, sbyte* outfilnam, Int32* poutfillen);

        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern sbyte* ct_inet_ntop(Int32 family, void* addptr, sbyte* strptr, Int32* len);
	
        [DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl)]
        unsafe private static extern Int32 ctReplAgentOp(Int32 opcd, sbyte* ibuf, Int32 ilen, sbyte* obuf, Int32* polen);

        /// <summary>
        /// The array is pinned so the GC cannot move it while native code writes into it; it must
        /// be large enough for what the native side fills.
        /// </summary>
        unsafe public static int IOPerformanceX(UInt32[] Buffer)
        {
            IntPtr buff_array;
            GCHandle gch;

            gch = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
            buff_array = gch.AddrOfPinnedObject();

            Int16 retcode = IOPERFORMANCEX(buff_array.ToPointer());

            // Unpin right after the call; the native side must not keep the pointer.
            gch.Free();

            return retcode;
        }

        public static int KeepAlive() 
        {
            return cttestfunc();
        }

        unsafe public static int SetCommProtocolOption(Int16 Option, string Text)
        {
            // This ANSI copy is never freed, so each call leaks one unmanaged string.
            IntPtr Ctext = Marshal.StringToHGlobalAnsi(Text);
            return ctSetCommProtocolOption(Option, (sbyte*) Ctext.ToPointer());
        }

        public static int Logon(string UserId, string UserPassword, string ServerName)
        {
            // Logs on with fixed small resources (10 buffers, 10 files, 16 sectors, 10 data
            // buffers) and no-password profile, unlike VeltalinSession's defaults.
            return mVeltalin.InitISAMXtd(10, 10, 16, 10, USER_PROF.NO_PASSWORD, UserId, UserPassword, ServerName);
        }

        unsafe public static int Logon(string UserId, string UserPassword, string ServerName, int SslMode, string SslCert)
        {
            if (SslMode > 0)
            {
                // Used for SSL mode:
                ServerName = ServerName + "^fssltcp";
                // The certificate string is left allocated after the call.
                IntPtr Ctext = Marshal.StringToHGlobalAnsi(SslCert);
                ctSetCommProtocolOption(1, (sbyte*) Ctext.ToPointer());
            }
            return mVeltalin.InitISAMXtd(10, 10, 16, 10, USER_PROF.NO_PASSWORD, UserId, UserPassword, ServerName);
        }

        /// <summary>
        /// Clist is pinned for the native write; it must be sized for the largest user list the
        /// server can return.
        /// </summary>
        unsafe public static int ListUsers(Int16[] Clist)
        {
            IntPtr buff_array;
            GCHandle gch;

            gch = GCHandle.Alloc(Clist, GCHandleType.Pinned);
            buff_array = gch.AddrOfPinnedObject();

            Int16 retcode = USERLIST((Int16*) buff_array.ToPointer());

            gch.Free();

            return retcode;
        }

        /// <summary>
        /// The ANSI user id is freed after the call, so the native side must not keep the pointer.
        /// </summary>
        unsafe public static int KillUser(Int16 TaskId, string UserId)
        {
            IntPtr Ctask = Marshal.StringToHGlobalAnsi(UserId);
            Int16 retcode = ctklusr(TaskId, (sbyte*) Ctask.ToPointer());
            Marshal.FreeHGlobal(Ctask);

            return retcode;
        }

        public static int Logof()
        {
            return mVeltalin.CloseIsam();
        }

        public static int GetSysIOCode()
        {
            return sysIOCode;
        }

        unsafe public static void SetNode(string NodeName)
        {
            IntPtr CnodeName = Marshal.StringToHGlobalAnsi(NodeName);
            SETNODE((sbyte*) CnodeName.ToPointer());
            Marshal.FreeHGlobal(CnodeName);
        }

        public static int StopUser()
        {
            return STPUSR();
        }

        /// <summary>
        /// All three strings are freed only after STPSRVX returns; Delay is passed through
        /// unchanged.
        /// </summary>
        unsafe public static int StopServer(string UserId, string UserPassword, string ServerName, Int16 Delay)
        {
            IntPtr CuserId, CuserPassword, CserverName;

            CuserId = Marshal.StringToHGlobalAnsi(UserId);
            CuserPassword = Marshal.StringToHGlobalAnsi(UserPassword);
            CserverName = Marshal.StringToHGlobalAnsi(ServerName);

            Int16 retcode = STPSRVX((sbyte*) CuserId.ToPointer(), (sbyte*) CuserPassword.ToPointer(), (sbyte*) CserverName.ToPointer(), Delay);

            Marshal.FreeHGlobal(CuserId);
            Marshal.FreeHGlobal(CuserPassword);
            Marshal.FreeHGlobal(CserverName);

            return retcode;
        }

        /// <summary>
        /// The buffer is pinned while SYSCFG fills it; Int32 return is narrowed from Int16.
        /// </summary>
        unsafe public static int SysCfg(Int32[] Buffer)
        {
            IntPtr buff_array;
            GCHandle gch;

            gch = GCHandle.Alloc(Buffer, GCHandleType.Pinned);
            buff_array = gch.AddrOfPinnedObject();
            Int32 retcode = SYSCFG(buff_array.ToPointer());

            gch.Free();

            return retcode;
        }

        /// <summary>
        /// Connection number -1 asks for open files across all connections rather than one user.
        /// </summary>
        public static int GetOpenFilesByServer( ctFileInfo[] files)
        {
            return GetOpenFilesByUser(-1, files);
        }

        /// <summary>
        /// Opcodes 7, 8 and 9 start, stop and clear function timing; these calls send no request
        /// descriptor or buffer.
        /// </summary>
        unsafe public static int StartFunctionTiming()
        {
            Int32 retcode = ctSNAPSHOT(7, null, null, 0);
            return retcode;
        }

        unsafe public static int StopFunctionTiming()
        {
            Int32 retcode = ctSNAPSHOT(8, null, null, 0);
            return retcode;
        }

        unsafe public static int ClearFunctionTiming()
        {
            Int32 retcode = ctSNAPSHOT(9, null, null, 0);
            return retcode;
        }

        public static int SetHigh(Int32 hw)
        {
            return ctSETHGH(hw);
        }
    }
}        
