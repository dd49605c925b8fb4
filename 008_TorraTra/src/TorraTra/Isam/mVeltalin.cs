using System.Runtime.InteropServices;
using System;
using System.Text;

namespace TorraTra.Isam
{
	public partial class mVeltalin
	{
		/// <summary>
		/// Latin-1 maps each byte 0-255 to the character with the same code, so bytes round-trip
		/// one to one through this encoding.
		/// </summary>
		private static Encoding iso = Encoding.GetEncoding("iso-8859-1");

		/// <summary>
		/// Holds the registered rebuild callback so it stays alive while native code may call it.
		/// </summary>
		private static RebuildCallBack rebuildCallBack;

		#region Properties
		/// <summary>
		/// The native getter returns a short; it widens to int here without changing its value.
		/// </summary>
		public static int Isam_Err
		{
			get { return ctGetIsamErrorCode(); }
		}
		public static int Isam_Fil
		{
			get { return ctGetIsamFileNbr(); }
		}
		public static int SysIoCod
		{
			get { return ctGetSystemErrorCode(); }
		}
		public static int Uerr_Cod
		{
			get { return ctGetUserErrorCode(); }
		}
		/// <summary>
		/// Always false; nothing in this class switches on threading mode.
		/// </summary>
		public static bool IsMultiThreaded
		{
			get { return false; }
		}
		#endregion

		/// <summary>
		/// Abort the current transaction. (releasing all locks)
		/// </summary>
		public static short Abort()
		{
			// Returns the native status code unchanged; no exception is raised here on failure.
			return TRANABT();
		}
		/// <summary>
		/// Get an available file number
		/// </summary>
		/// <param name="numFils">Number of file numbers needed</param>
		public static short AvailableFileNbr(short numFils)
		{
			return AVLFILNUM(numFils);
		}
		/// <summary>
		/// Begin a transaction
		/// </summary>
		/// <param name="mode">Transaction mode</param>
		public static int Begin(TRAN_BEGIN_MODE mode)
		{
			// The enum is narrowed to short to match the native signature, so enum values must fit
			// in 16 bits.
			return TRANBEG((short)mode);
		}
		/// <summary>
		/// Change resource set (Only available while transaction active)
		/// </summary>
		/// <param name="setnum">New set to switch to</param>
		public static short ChangeSet(short setnum)
		{
			return CHGSET(setnum);
		}
		public static short CloseCtFile(short filno)
		{
			// The second native argument is always 0 here; callers cannot pick another close mode
			// through this wrapper.
			return CLSFIL(filno, 0);
		}
		/// <summary>
		/// Close all open files (primary and secondary)
		/// </summary>
		public static short CloseIsam()
		{
			return CLISAM();
		}
		public static short CloseRFile(short filno)
		{
			return CLRFIL(filno);
		}
		/// <summary>
		/// Commit a transaction.
		/// </summary>
		/// <param name="mode">Transaction mode</param>
		public static short Commit(TRAN_END_MODE mode)
		{
			// The enum is narrowed to short before the call, so its values must fit in 16 bits.
			return TRANEND((short)mode);
		}
		/// <summary>
		/// Retrieve current fileoffset (datpos)
		/// </summary>
		/// <param name="datno"></param>
		public static int CurrentFileOffset(short datno)
		{
			return GETCURP(datno);
		}
		/// <summary>
		/// Delete a file
		/// </summary>
		/// <param name="datno">File to be used</param>
		public static short DeleteCtFile(short datno)
		{
			return DELFIL(datno);
		}
		/// <summary>
		/// Delete a file
		/// </summary>
		/// <param name="datno">File to be used</param>
		public static short DeleteRFile(short datno)
		{
			return DELRFIL(datno);
		}
		/// <summary>
		/// Delete a record
		/// </summary>
		/// <param name="datno">File to be used</param>
		public static short DeleteRecord(short datno)
		{
			return DELREC(datno);
		}
		/// <summary>
		/// Delete VAR length record
		/// </summary>
		/// <param name="datno">File to be used</param>
		public static short DeleteVRecord(short datno)
		{
			return DELVREC(datno);
		}
		/// <summary>
		/// Release resource set.
		/// </summary>
		public static short FreeSet()
		{
			return FRESET();
		}
		/// <summary>
		/// Joins two 32-bit halves into one 64-bit value, and is the inverse of the split in
		/// CtGetNod81.
		/// </summary>
		public static ulong Get64(int hiWord, int lowWord)
		{
			return ((((ulong)hiWord) << 32) + (ulong)(uint)lowWord);
		}
		/// <summary>
		/// Get file information from currently logged user
		/// </summary>
		/// <param name="filno"></param>
		/// <param name="mode"></param>
		/// <returns>result</returns>
		public static long GetCtFileInfo(short filno, GETFIL_MODE mode)
		{
			// The enum is narrowed to short, and the 64-bit native result is passed through as it
			// is.
			return GETFIL(filno, (short)mode);
		}
		/// <summary>
		/// Load file header info.
		/// </summary>
		/// <param name="filno">File number</param>
		/// <returns>Pointer to the file header buffer</returns>
		unsafe public static wfils* GetCtFileHeader(short filno)
		{
			// The second native argument is always 0 here.
			return tstfnm(filno, 0);
		}
		/// <summary>
		/// Load file header info.
		/// </summary>
		/// <param name="filno">File number</param>
		/// <returns>Pointer to the index header buffer</returns>
		unsafe public static wfils* GetCtIndexHeader(short filno)
		{
			return tstifnm(filno);
		}
		/// <summary>
		/// Retrieve registered pointer
		/// </summary>
		/// <param name="regid">id</param>
		/// <returns>Pointer to memory</returns>
		unsafe public static void* GetVeltalinPointer(string regid)
		{
			return GETCTREE(regid);
		}
		/// <summary>
		/// Return memory used for rebuild
		/// </summary>
		public static uint GetRebuildMemory()
		{
			return ctGetRebuildMemory();
		}
		/// <summary>
		/// Get a node buffer for a 64 bit node address
		/// </summary>
		/// <param name="lokind">lock indicator</param>
		/// <param name="node">node address</param>
		/// <param name="knum">index file header</param>
		/// <returns>trebuf array</returns>
		unsafe public static trebuf* CtGetNod81(int lokind, ulong node, wfils* knum)
		{
			// Splits the 64-bit node address into high and low 32-bit halves; (int)node keeps only
			// the low 32 bits.
			return ctgetnod81(lokind, (int)(node >> 32), (int)node, knum);
		}
		
		/// <summary>
		/// Read 64 bit node. Caller has to supply a high WORD component
		/// </summary>
		/// <param name="phw">high word</param>
		/// <param name="buffer">trebuf array</param>
		/// <param name="elm">array element</param>
		/// <returns>node address</returns>
		unsafe public static int DrnPnt81(int* phw, trebuf* buffer, int elm)
		{
			return drnpnt81(phw, buffer, elm);
		}
		/// <summary>
		/// Read 64 bit node. Caller has to supply a high WORD component
		/// </summary>
		/// <param name="phw">high word</param>
		/// <param name="buffer">trebuf array</param>
		/// <param name="elm">array element</param>
		/// <returns>node address</returns>
		unsafe public static int NodPnt81(int* phw, trebuf* buffer, int elm)
		{
			return nodpnt81(phw, buffer, elm);
		}
		/// <summary>
		/// Return node exchange count 
		/// </summary>
		/// <param name="buffer">trebuf array</param>
		/// <param name="elm">array element</param>
		/// <param name="phwt">high word</param>
		/// <param name="ptran">use number</param>
		/// <returns>count</returns>
		unsafe public static uint CtElmExc81(trebuf* buffer, int elm, int* phwt, uint* ptran)
		{
			return ctelmexc81(buffer, elm, phwt, ptran);
		}
		/// <summary>
		/// Return the value pointer of a node element
		/// </summary>
		/// <param name="buffer">trebuf array</param>
		/// <param name="elm">array element</param>
		/// <returns>value word</returns>
		unsafe public static sbyte* ValPnt(trebuf* buffer, int elm)
		{
			return valpnt(buffer, elm);
		}
		/// <summary>
		/// Retrieve high word
		/// </summary>
		public static int GetHighWord()
		{
			return ctGETHGH();
		}

		/// <summary>
		/// This overload is an instance method, so it needs an mVeltalin object; it uses 10 buffers,
		/// 10 files and 16 sectors per buffer.
		/// </summary>
		public short InitISAM()
		{
			return INTISAM(10, 10, 16);
		}
		/// <summary>
		/// Initialize ISAM environment.
		/// </summary>
		/// <param name="bufs">Number of data buffers</param>
		/// <param name="fils">Number of primary files to process</param>
		/// <param name="sect">Sectors per buffer</param>
		public static short InitISAM(short bufs, short fils, short sect)
		{
			return INTISAM(bufs, fils, sect);
		}
		/// <summary>
		/// Initialize ISAM environment. (Extended)
		/// </summary>
		/// <param name="userId">User id</param>
		/// <param name="userPassword">User password</param>
		/// <param name="serverName">Server name</param>
		public static short InitISAMXtd(string userId, string userPassword, string serverName)
		{
			// Uses 10 buffers, 10 files, 16 sectors per buffer, 10 daemon buffers and profile 0,
			// and sends the credentials as ANSI strings.
			return INTISAMX(10, 10, 16, 10, 0, userId, userPassword, serverName);
		}
		/// <summary>
		/// Initialize ISAM environment. (Extended)
		/// </summary>
		/// <param name="bufs">Number of data buffers</param>
		/// <param name="fils">Number of primary files to process</param>
		/// <param name="sect">Sectors per buffer</param>
		/// <param name="dbufs">Number of daemon buffers</param>
		/// <param name="userProf">multiuser profile</param>
		/// <param name="userId">User id</param>
		/// <param name="userPassword">User password</param>
		/// <param name="serverName">Server name</param>
		public static short InitISAMXtd(short bufs, short fils, short sect, short dbufs, USER_PROF userProf, string userId, string userPassword, string serverName)
		{
			// userProf is narrowed to short to match the native signature.
			return INTISAMX(bufs, fils, sect, dbufs, (short)userProf, userId, userPassword, serverName);
		}
		/// <summary>
		/// Lock a record, but store the lock as a physical record position.
		/// </summary>
		/// <param name="datno">File to be used</param>
		/// <param name="lokmod">Lock mode</param>
		public static short LockCtData(short datno, short lokmod, int recbyt)
		{
			return LOKREC(datno, lokmod, recbyt);
		}
		/// <summary>
		/// Lock either multiuser or single user mode.
		/// </summary>
		/// <param name="lokmod">Lock mode</param>
		public static short LockISAM(short lokmod)
		{
			return LKISAM(lokmod);
		}
		/// <summary>
		/// Return number of keys and records in use for the file
		/// </summary>
		/// <param name="filno">file number</param>
		public static int NbrOfKeyEntries(short filno)
		{
			return IDXENT(filno);
		}
		/// <summary>
		/// Return records in the file
		/// </summary>
		/// <param name="filno">file number</param>
		public static int NbrOfRecords(short filno)
		{
			return DATENT(filno);
		}
		/// <summary>
		/// Open an index file and a data file.
		/// </summary>
		/// <param name="fileNo">File reference number</param>
		/// <param name="fileName">File to be opened</param>
		/// <param name="fileMode">File open mode</param>
		public static  short OpenCtFile(short fileNo, string fileName, FILE_MODE fileMode)
		{
			return OPNFIL(fileNo, fileName, (short)fileMode);
		}
		/// <summary>
		/// Return changed file block settings
		/// </summary>
		/// <param name="fileName">name of file</param>
		/// <param name="blockMode">BLKEMPFIL-Return mode of accessibility for a specified file with respect to the file blocking facility based on reading and writing empty files.
		///							BLKFILMOD-Return mode of accessibility for a specified file with respect to the file blocking facility of the file currently in use.
		///							BLKPRGUPD-Return mode of accessibility for a specified file with respect to the file blocking facility of a specified program to update file
		///							BLKPRGEMP-Return mode of accessibility for a specified file with respect to the file blocking facility of a specified program to add empty file
		///							BLKSYSUPD-Return mode of accessibility for a specified file with respect to the file blocking facility of the entire system to update file.
		///							BLKSYSEMP-Return mode of accessibility for a specified file with respect to the file blocking facility of the entire system to add empty file.
		/// </param>
		public static int ctFileBlock(string fileName, BLKMODE blockMode)
		{
			return ctFILBLK(fileName, (int)blockMode);
		}
		/// <summary>
		/// Open an index file and a data file - with resource
		/// </summary>
		/// <param name="fileNo">File reference number</param>
		/// <param name="fileName">File to be opened</param>
		/// <param name="fileMode">File open mode</param>
		public static short OpenFileWithResource(short fileNo, string fileName, FILE_MODE fileMode)
		{
			return OPNRFIL(fileNo, fileName, (short)fileMode);
		}
		/// <summary>
		/// Open an index file and a data file - with resource
		/// </summary>
		/// <param name="fileNo">File reference number</param>
		/// <param name="fileName">File to be opened</param>
		/// <param name="fileMode">File open mode</param>
		/// <param name="fileword"></param>
		public static short OpenFileWithResourceXtd(short fileNo, string fileName, FILE_MODE fileMode, string fileword)
		{
			return OPNRFILX(fileNo, fileName, (short)fileMode, fileword);
		}
		/// <summary>
		/// Unregister VeltaLin memory
		/// </summary>
		/// <param name="regId">Reg Id</param>
		public static  short UnRegisterVeltalin(string regId)
		{
			return UNRCTREE(regId);
		}
		/// <summary>
		/// Store header info.
		/// </summary>
		/// <param name="filno">File to be used</param>
		/// <param name="hdrval">Header value</param>
		/// <param name="mode">PUTHDR mode</param>
		public static short UpdateHeader(short filno, int hdrval, short mode)
		{
			return PUTHDR(filno, hdrval, mode);
		}
		/// <summary>
		/// Register a pointer for a unique ID - for use with multi-threaded mode
		/// </summary>
		/// <param name="regId">unique ID</param>
		public static short RegisterVeltalin(string regId)
		{
			return REGCTREE(regId);
		}
		/// <summary>
		/// Mark a record as free
		/// </summary>
		/// <param name="datno">File to be used</param>
		/// <param name="mode">Mark record mode</param>
		public static short ResetRecord(short datno, RESET_MODE mode)
		{
			// The enum is narrowed to short before the call.
			return UPDCURI(datno, (short)mode);
		}
		/// <summary>
		///  Tell High Speed where to look for its comm protocols DLL.
		/// </summary>
		/// <param name="Option">COMM_OPT_*</param>
		/// <param name="Text">string</param>
		/// <returns>0</returns>
		public static int SetCommProtocolOption(short Option,string Text)
		{
			return ctSetCommProtocolOption(Option,Text);
		}
		/// <summary>
		/// Set high word of file offset
		/// </summary>
		/// <param name="highword">high word</param>
		public static int SetHighWord(int highword)
		{
			return ctSETHGH(highword);
		}
		/// <summary>
		/// Set log path
		/// </summary>
		/// <param name="path">logical path</param>
		/// <param name="mode">SETLOGPATH mode</param>
		public static short SetLogPath(string path, LOG_MODE mode)
		{
			// The enum is passed as an int.
			return SETLOGPATH(path, (int)mode);
		}
		/// <summary>
		/// Set call back for rebuild feedback
		/// </summary>
		/// <param name="funcptr">rebuild callback</param>
		/// <param name="step">rebuild step</param>
		public static short SetCallbackOnRebuild(RebuildCallBack funcptr, ushort step)
		{
			rebuildCallBack = funcptr;
			return SETCBRBL(funcptr, step);
		}
		/// <summary>
		/// Set custom memory for rebuilds.
		/// </summary>
		/// <param name="value">Memory size in bytes</param>
		public static void SetRebuildMemory(uint value)
		{
			ctSetRebuildMemory(value);
		}
		/// <summary>
		/// Allows AES encryption of index nodes and records
		/// </summary>
		/// <param name="mode">Mode for encryption/decryption</param>
		/// <param name="keylen">Length of the key</param>
		unsafe public static short SetEncryption(ENCRYPTION mode, int keylen)
		{
			// Enum.Format with "d" sends the enum's decimal value as text, so a value of 3 is
			// passed as the string "3", not as a name.
			return ctSETENCRYPT(Enum.Format(typeof(ENCRYPTION), mode, "d"),(sbyte*) 0, keylen);
		}
		public static short SuperfilePrepassXtd(string filnam, string fileword)
		{
			return CTSBLDX(filnam, fileword);
		}
		/// <summary>
		/// Close a thread sync queue
		/// </summary>
		/// <param name="queue">queue address</param>
		public static int SysQueueClose(int queue)
		{
			return ctSysQueueClose(queue);
		}
		/// <summary>
		/// Count elements added to queue
		/// </summary>
		/// <param name="queue">queue address</param>
		public static int SysQueueCount(int queue)
		{
			return ctSysQueueCount(queue);
		}
		/// <summary>
		/// Open a thread sync queue - max message length and max queue size defined in ctsysc.h
		/// </summary>
		/// <param name="qname">Path to file that will be used to create/open the as queue</param>
		/// <param name="qmode">Queue mode</param>
		public static int SysQueueOpen(string qname, int qmode)
		{
			return ctSysQueueOpen(qname, qmode);
		}
		/// <summary>
		/// get maximum queue message length
		/// </summary>
		/// <param name="queue">queue address</param>
		/// <param name="timeout">how long to wait for return</param>
		public static int SysQueueMlen(int queue, int timeout)
		{
			return ctSysQueueMlen(queue, timeout);
		}
		/// <summary>
		/// Make a specific veltalin memory registration active.
		/// </summary>
		/// <param name="regId">Looks up numeric ID against reg Id</param>
		public static short SwitchVeltalin(string regId)
		{
			return SWTCTREE(regId);
		}
		/// <summary>
		/// Initialize the thread system before an application or DLL creates any ISAM threads.
		/// </summary>
		/// <param name="numThreads">Number of threads</param>
		/// <param name="Mode">Process mode</param>
		unsafe public static int ThrdInit(int numThreads, THREAD_MODE Mode)
		{
			return ctThrdInit(numThreads, (int)Mode, null);
		}
		/// <summary>
		/// Terminate the thread environment.
		/// </summary>
		public static int ThrdTerm()
		{
			return ctThrdTerm();
		}
		/// <summary>
		/// Attach a process/thread to its memory resources
		/// </summary>
		public static int ThrdAttach()
		{
			return ctThrdAttach();
		}
		/// <summary>
		/// Detach a process/thread to its memory resources
		/// </summary>
		public static int ThrdDetach()
		{
			return ctThrdDetach();
		}
		/// <summary>
		/// Returns the length of the current VRECORD.
		/// </summary>
		/// <param name="datno">File to be used</param>
		/// <returns>variable length record length / no data</returns>
		public static int VRecordLength(short datno)
		{
			return GETVLEN(datno);
		}
		/// <summary>
		/// Return name of current registered veltalin memory
		/// </summary>
		unsafe public static string WhichVeltalin()
		{
			return (new string(WCHCTREE()));
		}

		/// <summary>
		/// Has no body, so calling it has no effect.
		/// </summary>
		private static void Init()
		{
		}

		/* constructor */
		public mVeltalin()
		{
		}

		/// <summary>
		/// A rebuild callback
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate void RebuildCallBack(uint counter, byte eventType, string message);
		/// <summary>
		/// A verify error callback
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate int VerifyErrorCallBack(ctVFERRINF vf, string msg);
		/// <summary>
		/// A verify message  callback
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate int VerifyMessageCallBack(string message);
		/// <summary>
		/// A verify progress callback
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		public delegate int VerifyProgressCallBack(sbyte opcode, sbyte pct);
	}
}
