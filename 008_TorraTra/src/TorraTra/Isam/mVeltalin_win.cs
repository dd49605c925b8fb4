/*
 * Declares the native entry points that the public static wrappers in mVeltalin.cs call. Every
 * import names the same library constant, the cdecl convention and exact spelling, so each C#
 * method name must equal the exported symbol. Wrappers turn enum arguments into the short or int
 * these signatures take, for example OpenCtFile passes (short)fileMode to OPNFIL. Pointer
 * parameters and pointer returns pass through unchanged. Buffers, struct layouts and lifetimes are
 * the caller's job, while string parameters are marshalled as ANSI null-terminated copies made for
 * each call.
 */
using System.Runtime.InteropServices;
using System;
namespace TorraTra.Isam
{
	public partial class mVeltalin
	{
		/// <summary>
		/// Every DllImport below names this constant, so one edit here retargets them all; the
		/// runtime loads the library on the first call to any import, and a missing library
		/// surfaces then as DllNotFoundException rather than when the class loads.
		/// </summary>
		private const string CTREEDLL = "mtclient.dll";
		/// <summary>
		/// Cdecl means the caller pops the arguments; it must match how the native exports were
		/// built, and it matches the Cdecl attribute on the callback delegates in mVeltalin.cs,
		/// which native code calls back through the same convention.
		/// </summary>
		private const CallingConvention CALLTYPE = CallingConvention.Cdecl;

		#region Private DLL Imports

		/// <summary>
		/// ExactSpelling stops the runtime from also probing for A or W suffixed names, so the
		/// lookup is only "ctGetIsamErrorCode"; the short result widens to int in the Isam_Err
		/// property, which calls this on every read and caches nothing.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short ctGetIsamErrorCode();

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short ctGetIsamFileNbr();

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short ctGetSystemErrorCode();

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short ctGetUserErrorCode();

		/// <summary>
		/// Called by Abort with no arguments; its short status is returned to the caller unchanged.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short TRANABT();

		/// <summary>
		/// recptr is passed as a raw address, so a managed buffer must be pinned (fixed or
		/// GCHandle) for the whole call or the collector may move it while native code writes.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short ADDREC(short datno, void* recptr);

		/// <summary>
		/// The variable-length form adds varlen so native code knows how many bytes at recptr
		/// belong to the record.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short ADDVREC(short datno, void* recptr, int varlen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short AVLFILNUM(short numfils);

		/// <summary>
		/// Unlike most imports here this returns int, and Begin returns that int as is after
		/// narrowing TRAN_BEGIN_MODE to short.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int TRANBEG(short mode);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CHGSET(short setnum);

		/// <summary>
		/// CloseCtFile always passes 0 for filmod, so callers of the wrapper cannot choose another
		/// close mode.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CLSFIL(short filno, short filmod);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CLISAM();

		/// <summary>
		/// The ifil pointer is handed over as is, so the ifil struct's field order, sizes and
		/// packing must match the native definition exactly or native code reads the wrong fields.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CLIFIL(ifil * ifilPtr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CLRFIL(short filno);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CMPIFIL(ifil * ifilptr);

		/// <summary>
		/// Each MarshalAs LPStr string is copied into a temporary ANSI buffer that lives only for
		/// the call; a null string arrives as a null pointer.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CMPIFILX(ifil * ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		/// <summary>
		/// Same parameters as CMPIFILX plus a pointer to an xCREblk struct, which carries the same
		/// layout requirement as ifil.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CMPIFILX8(ifil * ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk * pxcreblk);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CREIFIL(ifil * ifilPtr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CREIFILX(ifil * ifilPtr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short CREIFILX8(ifil * ifilPtr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk * pxcreblk);

		/// <summary>
		/// bufsiz tells native code how many bytes it may write at bufptr; pass the true size of
		/// the pinned buffer.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int CTUSER([MarshalAs(UnmanagedType.LPStr)] string command, sbyte * bufptr, int bufsiz);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short TRANEND(short mode);

		/// <summary>
		/// Wrapped by CurrentFileOffset, which returns this int without change.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int GETCURP(short datno);

		/// <summary>
		/// Native code fills the key value at idxval and its length through plen; both addresses
		/// must stay valid for the duration of the call.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern void* GETCURK(short keyno, void* idxval, int* plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short DELFIL(short datno);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short DELIFIL(ifil * ifilptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short DELRFIL(short datno);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short DELREC(short datno);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short DELVREC(short datno);

		/// <summary>
		/// stratg is a single signed byte, not an int, so the managed argument must fit in
		/// -128..127.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int fndkey(wfils * knum, sbyte * target, sbyte stratg, sbyte * idxval);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short FRSSET(short keyno, void* target, void* recptr, short siglen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short FRSVSET(short keyno, void* target, void* recptr, short siglen, int* plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short FRSREC(short filno, void* recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short FRSVREC(short filno, void* recptr, int* plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short FRESET();

		/// <summary>
		/// Wrapped by GetCtFileInfo, which narrows GETFIL_MODE to short and returns the long result
		/// unchanged.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern long GETFIL(short filno, short mode);

		/// <summary>
		/// GetCtFileHeader always passes 0 for sOWNR; the returned wfils pointer refers to native
		/// memory that the marshaller neither copies nor frees.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern wfils *tstfnm(short sysno, int sOWNR);
		
		/// <summary>
		/// Wrapped by GetCtIndexHeader; the same native-memory ownership applies to this pointer.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern wfils *tstifnm(short filno);
		
		/// <summary>
		/// Returns a raw address that GetVeltalinPointer hands back as is; no managed copy is made.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern void* GETCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int GETRES(short datno, void * resptr, void * bufptr, int bufsiz, short resmode);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int GETDODA(short datno, int bufsiz, void* bufptr, short mode);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int ORDKEY(short keyno, void * target, int offset, void * idxval);

		/// <summary>
		/// Read by GetRebuildMemory; the matching setter is ctSetRebuildMemory further down.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern uint ctGetRebuildMemory();
		
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short EQLREC(short keyno, void * target, void * recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short GTEREC(short keyno, void * target, void * recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short LTEREC(short keyno, void * target, void * recptr);
		
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short EQLVREC(short keyno, void * target, void * recptr, int * plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short GTEVREC(short keyno, void * target, void * recptr, int * plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short LTEVREC(short keyno, void * target, void * recptr, int * plen);
		
		/// <summary>
		/// The 64-bit node address is split into two 32-bit halves here; CtGetNod81 does the split,
		/// so node 0x0000000100000020 becomes hw 1 and node 0x20, and Get64(1, 0x20) joins them
		/// back.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern trebuf *ctgetnod81(int lokind, int hw, int node, wfils *knum);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short ictio(int op_code, wfils *ctnum, int recbyt, void * bufadr, int iosize, int *pretsiz);

		/// <summary>
		/// The returned int is the low part of the address; the high part comes back through phw,
		/// so the caller must pass a writable int and recombine the two, for example with Get64.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int drnpnt81(int* phw, trebuf *buffer, int elm);

		/// <summary>
		/// Same split-result shape as drnpnt81: low part returned, high part written through phw.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int nodpnt81(int* phw, trebuf *buffer, int elm);

		/// <summary>
		/// Two out-values come back through phwt and ptran besides the uint result, so both
		/// pointers must refer to writable storage.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern uint ctelmexc81(trebuf *buffer, int elm, int *phwt, uint *ptran);

		/// <summary>
		/// The count is written through pcnt while the status is returned as short.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short ctVERIFY(short keyno, int* pcnt);

		/// <summary>
		/// Input and output are separate struct pointers, both of which must match the native
		/// layouts.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int ctVERIFYidx(short keyno, ctvfyidxin* pvfyin, ctvfyidxout* pvfyout);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int ctVerifyFile(ctvfyfil* pvfyfil);

		/// <summary>
		/// Returns a pointer into the node buffer passed in, so it is only usable while that trebuf
		/// stays valid.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern sbyte *valpnt(trebuf *buffer, int elm);

		/// <summary>
		/// Paired with ctSETHGH; wrapped by GetHighWord and SetHighWord.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctGETHGH();
		
		/// <summary>
		/// buflen bounds how much native code writes at bufptr.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int GETIFIL(short datno, int buflen, void *bufptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short GETMNAME(short filno, void *nambuf, int buflen, short memberNo);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short GETNAM(short filno, void * nambuf, int buflen, short mode);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int GETXCREBLK(short filno, xCREblk * pxcreblk);

		/// <summary>
		/// Both InitISAM overloads end here; the instance overload passes fixed values 10, 10 and
		/// 16.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short INTISAM(short bufs, short fils, short sect);

		/// <summary>
		/// The three-string InitISAMXtd overload fixes bufs 10, fils 10, sect 16, dbufs 10 and
		/// userprof 0, and only forwards the user, password and server strings.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short INTISAMX(short bufs, short fils, short sect, short dbufs, short userprof, [MarshalAs(UnmanagedType.LPStr)] string userid, [MarshalAs(UnmanagedType.LPStr)] string userword, [MarshalAs(UnmanagedType.LPStr)] string servname);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short LSTSET(short keyno, void * target, void * recptr, short siglen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short LSTVSET(short keyno, void * target, void * recptr, short siglen, int * plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short LSTREC(short filno, void * recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short LSTVREC(short filno, void * recptr, int * plen);

		/// <summary>
		/// Wrapped by LockCtData, which forwards all three values unchanged.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short LOKREC(short datno, short lokmod, int recbyt);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short LKISAM(short lokmod);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short NXTSET(short keyno, void * recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short NXTVSET(short keyno, void * recptr, int * plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short NXTREC(short filno, void * recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short NXTVREC(short filno, void * recptr, int * plen);

		/// <summary>
		/// Wrapped by NbrOfKeyEntries.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int IDXENT(short filno);

		/// <summary>
		/// Wrapped by NbrOfRecords.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int DATENT(short filno);

		/// <summary>
		/// OpenCtFile narrows FILE_MODE to short before calling, so enum values outside the short
		/// range would wrap.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short OPNFIL(short filno, [MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod);

		/// <summary>
		/// Unlike the open calls, the mode here is an int, and ctFileBlock casts BLKMODE to int.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctFILBLK([MarshalAs(UnmanagedType.LPStr)] string filnam, int filmod);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short OPNIFIL(ifil * ifilptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short OPNIFILX(ifil * ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		/// <summary>
		/// Wrapped by OpenFileWithResource with the same short cast of FILE_MODE as OPNFIL.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short OPNRFIL(short filno, [MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod);

		/// <summary>
		/// Adds fileword as a fourth ANSI string; OpenFileWithResourceXtd passes it through.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short OPNRFILX(short filno, [MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PRMIIDX(ifil * ifilptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PRMIIDX8(ifil * ifilptr, xCREblk * pxcreblk);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short MIDSET(short keyno, void * recptr, short siglen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short MIDVSET(short keyno, void * recptr, short siglen, int * plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PRVSET(short keyno, void * recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PRVVSET(short keyno, void * recptr, int * plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PRVREC(short filno, void * recptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PRVVREC(short filno, void * recptr, int * plen);

		/// <summary>
		/// numfld tells native code how many DATOBJ entries follow the doda pointer, so it must not
		/// exceed the array length.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PUTDODA(short filno, DATOBJ * doda, ushort numfld);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PUTIFIL(ifil * ifilptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short PUTIFILX8(ifil * ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk * pxcreblk);

		/// <summary>
		/// Counterpart of REGCTREE; UnRegisterVeltalin passes the same id string used for
		/// registration.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short UNRCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		/// <summary>
		/// Wrapped by UpdateHeader, which forwards filno, hdrval and mode unchanged.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short PUTHDR(short filno, int hdrval, short mode);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short REDIREC(short datno, int recbyt, void* recptr);

		/// <summary>
		/// Variable-length read: the record length is exchanged through plen, so the buffer must be
		/// at least that size.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short REDIVREC(short datno, int recbyt, void* recptr, int* plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short RBLIFIL(ifil* ifilptr);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short RBLIFILX(ifil* ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short RBLIFILX8(ifil* ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk* pxcreblk);

		/// <summary>
		/// Wrapped by RegisterVeltalin; SwitchVeltalin, GETCTREE and UNRCTREE all take the same id
		/// string.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short REGCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short RRDREC(short filno, void* recptr);

		/// <summary>
		/// Here plen is passed by value, not by pointer, so native code cannot report a length back
		/// through it.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short REDVREC(short filno, void* recptr, int plen);

		/// <summary>
		/// ResetRecord casts RESET_MODE to short and calls this.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short UPDCURI(short datno, short mode);
		
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short RWTREC(short filno, void * recptr);

		/// <summary>
		/// As with REDVREC, plen is passed by value here.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short RWTPREC(short filno, void * recptr, int plen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short RWTVREC(short filno, void * recptr, int plen);
		
		/// <summary>
		/// Wrapped by SetCommProtocolOption, which widens the short result to int.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short ctSetCommProtocolOption(short option, [MarshalAs(UnmanagedType.LPStr)] string Text);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctSETHGH(int highword);

		/// <summary>
		/// SetLogPath casts LOG_MODE to int for mode.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short SETLOGPATH([MarshalAs(UnmanagedType.LPStr)] string path, int mode);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short SETCURI(short datno, int recbyt, void* recptr, int datlen);

		/// <summary>
		/// The delegate is marshalled to a native function pointer that stays valid only while the
		/// delegate is alive; SetCallbackOnRebuild stores it in the static rebuildCallBack field
		/// before this call so the collector cannot reclaim it while native code may call it.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short SETCBRBL(RebuildCallBack funcptr, ushort step);

		/// <summary>
		/// Void return, so SetRebuildMemory has no status to pass on.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern void ctSetRebuildMemory(uint value);

		/// <summary>
		/// Two overloads share this entry point and differ only in how mod is marshalled;
		/// SetEncryption uses this one, passing Enum.Format with "d", so a member whose value is 3
		/// arrives as the string "3", together with a null key pointer.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short ctSETENCRYPT([MarshalAs(UnmanagedType.LPStr)] string mod, sbyte * key, int keylen);

		/// <summary>
		/// Raw-pointer form of the same export; its mod must point at a null-terminated byte string
		/// that the caller keeps alive for the call.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short ctSETENCRYPT(sbyte* mod, sbyte* key, int keylen);

		/// <summary>
		/// Wrapped by SuperfilePrepassXtd; both strings are ANSI copies.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short CTSBLDX([MarshalAs(UnmanagedType.LPStr)] string filnam, [MarshalAs(UnmanagedType.LPStr)]string fileword);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctSysQueueClose(int queue);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctSysQueueCount(int queue);

		/// <summary>
		/// qname has no MarshalAs, but C# DllImport defaults to the ANSI character set, so it is
		/// marshalled the same way as the LPStr strings.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctSysQueueOpen(String qname, int qmode);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctSysQueueMlen(int queue, int timeout);
		
		/// <summary>
		/// buflen limits how many bytes native code writes at buffer; timeout is forwarded
		/// unchanged.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int ctSysQueueRead(int queue, void *buffer, int buflen, int timeout);

		/// <summary>
		/// Same signature as ctSysQueueWrite; the two differ only in which native export is called.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int ctSysQueueLIFOWrite(int queue, void *message, int msglen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int ctSysQueueWrite(int queue, void *message, int msglen);

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern short SWTCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		/// <summary>
		/// Returns a raw native pointer that the marshaller neither copies nor frees.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern void* ctThrdGet();
		
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short TMPIIDXX(ifil * ifilPtr, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);
		
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern short TMPIIDXX8(ifil * ifilPtr, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk * pxcreblk);

		/// <summary>
		/// ThrdInit passes null for cfg, so only NumThreads and Mode reach native code from the
		/// wrapper.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int ctThrdInit(int NumThreads, int Mode, ctinit * cfg);

		/// <summary>
		/// ThrdTerm, ThrdAttach and ThrdDetach each forward to one of these three parameterless
		/// imports and return the int unchanged.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctThrdTerm();

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctThrdAttach();

		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int ctThrdDetach();

		/// <summary>
		/// The returned sbyte pointer refers to native memory; copy it before the next native call
		/// if it must be kept.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern sbyte* TFRMKEY(short keyno, void * target);

		/// <summary>
		/// Wrapped by VRecordLength.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private static extern int GETVLEN(short datno);

		/// <summary>
		/// percnt is a short, and the key value comes back through idxval, which must point at
		/// writable storage.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern int FRCKEY(short keyno, void * idxval, short percnt);

		/// <summary>
		/// Returns a native char pointer that WhichVeltalin copies into a managed string at once, so
		/// the pointer is never held.
		/// </summary>
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		unsafe private static extern sbyte* WCHCTREE();

		#endregion

	}
}
