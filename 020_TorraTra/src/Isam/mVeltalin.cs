/*
 * Declares the private P/Invoke bindings through which the partial mVeltalin class calls into
 * TorraTraTool2.dll, all with the cdecl calling convention. Each extern maps one native c-tree
 * entry point for ISAM records, files, superfiles, sets, transactions, queues or threads. The
 * public wrappers in the other parts of the class cast enums to short or int, pin buffers and copy
 * out-parameters before calling these. Most calls return a short or Int32 status. Error detail is
 * read separately through the argument-less ctGet*ErrorCode functions. Strings marked LPStr are
 * passed as zero-terminated single-byte copies, and raw pointer parameters must point to memory
 * that stays fixed for the call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TorraTra.Isam
{
	partial class mVeltalin
	{
		#region Imported Methods
		/// <summary>
		/// Takes no arguments, so it can only report error state the native library kept from an
		/// earlier call; the Isam_Err property widens the short to int.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctGetIsamErrorCode")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short ctGetIsamErrorCode();

		//Returns the isam error code.
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctGetIsamFileNbr")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short ctGetIsamFileNbr();

		//Returns the Isam file number.
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctGetSystemErrorCode")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short ctGetSystemErrorCode();

		//Returns system I/O error code recieved from the operating system.
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctGetUserErrorCode")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short ctGetUserErrorCode();

		//Returns user error code returned by the user verify routine.
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TRANABT")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short TRANABT();

		//Abort the current transaction and roll back.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ADDREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short ADDREC(short datno, void* recptr);

		//Add a fixed length record to a c-tree data file from the record buffer.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ADDVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short ADDVREC(short datno, void* recptr, Int32 varlen);

		//Add a variable length record to a c-tree data file from the record buffer.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AVLFILNUM")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short AVLFILNUM(short numfils);

		/// <summary>
		/// Returns Int32 rather than the short most file calls return; Begin casts its
		/// TRAN_BEGIN_MODE to short for mode and hands the Int32 result back unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TRANBEG")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 TRANBEG(short mode);

		//Begin a ISAM level transaction with current mode.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CHGSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short CHGSET(short setnum);

		//Change to a previously defined file set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CLSFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short CLSFIL(short filno, short filmod);

		//Closes a file previously opened for ISAM operation.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CLISAM")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short CLISAM();

		//Closes all currently open files.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CLIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short CLIFIL(ifil *ifilPtr);

		//Closes a c-tree superfile.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CLRFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short CLRFIL(short filno);

		//Closes a c-tree file previously opened with resource enforcement.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMPIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short CMPIFIL(ifil *ifilptr);

		/// <summary>
		/// Extended form of CMPIFIL: the four strings are marshalled as zero-terminated single-byte
		/// copies that exist only for the call, and permmask is passed as a plain int.
		/// CompactSuperfileXtdTo forwards its arguments here unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMPIFILX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short CMPIFILX(ifil *ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		/// <summary>
		/// Same as CMPIFILX plus an xCREblk pointer; CompactSuperfileXtdTo8 takes that pointer from
		/// its caller, who must keep the block fixed while the call runs.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CMPIFILX8")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short CMPIFILX8(ifil *ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk *pxcreblk);

		/// <summary>
		/// Takes only the ifil pointer, which ConCreCtSuperfile forwards; the ifil it points to
		/// must stay fixed while the call runs.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CREIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short CREIFIL(ifil *ifilPtr);

		/// <summary>
		/// Create variant with extension, permission mask, group and fileword; each string is
		/// copied to a temporary buffer that the native side sees only during the call.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CREIFILX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short CREIFILX(ifil *ifilPtr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		/// <summary>
		/// Create variant that also takes an xCREblk pointer; ConCreateCtSuperfileXtd8 gets it by
		/// pinning a ref parameter with fixed, so the pointer is valid only inside that statement.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CREIFILX8")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short CREIFILX8(ifil *ifilPtr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk *pxcreblk);

		/// <summary>
		/// The command string is marshalled in, while bufptr and bufsiz describe a caller-owned
		/// sbyte buffer; bufsiz should match the real length behind bufptr, because the native side
		/// receives only the pointer and that count.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CTUSER")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 CTUSER([MarshalAs(UnmanagedType.LPStr)] string command, sbyte *bufptr, Int32 bufsiz);

		//Call user written API.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TRANEND")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short TRANEND(short mode);

		//End a transaction which has been previously started.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETCURP")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 GETCURP(short datno);

		//Get the current file position.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETCURK")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe void *GETCURK(short keyno, void *idxval, Int32 *plen);

		/// <summary>
		/// Takes only a file number; DeleteCtFile in mVeltalinFull.cs forwards to it with no other
		/// checks.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DELFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short DELFIL(short datno);

		//Deletes a file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DELIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short DELIFIL(ifil *ifilptr);

		/// <summary>
		/// DeleteRFile forwards to it unchanged; the datno should be one opened through OPNRFIL or
		/// OPNRFILX rather than OPNFIL.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DELRFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short DELRFIL(short datno);

		//Delete a file which has been previously opened on the resource level.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DELREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short DELREC(short datno);

		//Unlinks the fixed length record at the current ISAM position.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DELVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short DELVREC(short datno);

		//Unlinks the variable length record at the current ISAM position.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "fndkey")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 fndkey(wfils *knum, sbyte *target, sbyte stratg, sbyte *idxval);

		/// <summary>
		/// siglen is the count of significant leading key bytes in target that define the set. The
		/// same keyno is then passed to NXTSET or PRVSET to walk the set, and FRESET releases it.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FRSSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short FRSSET(short keyno, void *target, void *recptr, short siglen);

		//First record set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FRSVSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short FRSVSET(short keyno, void *target, void *recptr, short siglen, Int32 *plen);

		//First record set variable.   Variable version of above with length return.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FRSREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short FRSREC(short filno, void *recptr);

		//Get first record into the record buffer in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FRSVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short FRSVREC(short filno, void *recptr, Int32 *plen);

		//Get first variable record into the record buffer in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FRESET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short FRESET();

		//Free the current set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern long GETFIL(short filno, short mode);

		//Get the current information on a veltalin file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "tstfnm")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe wfils *tstfnm(short sysno, Int32 sOWNR);

		//Get the file header for the specified file number.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "tstifnm")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe wfils *tstifnm(short filno);

		//Get the index header for the specified file number.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETCTREE")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe void *GETCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		//Get a pointer to a registered c-tree instance.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETRES")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 GETRES(short datno, void *resptr, void *bufptr, Int32 bufsiz, short resmode);

		//Get a resource from the file and copy to the user buffer.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETDODA")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 GETDODA(short datno, Int32 bufsiz, void *bufptr, short mode);

		//Get a DODA definition from the file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ORDKEY")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 ORDKEY(short keyno, void *target, Int32 offset, void *idxval);

		/// <summary>
		/// Paired with ctSetRebuildMemory. Both use an unsigned 32-bit value and are exposed
		/// through GetRebuildMemory and SetRebuildMemory.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctGetRebuildMemory")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern uint ctGetRebuildMemory();

		/// <summary>
		/// Exact key lookup that reads the matching record into recptr; GetEqualRecord passes
		/// KEYBUF and RECBUF pointers that the caller must keep fixed for the call.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EQLREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short EQLREC(short keyno, void *target, void *recptr);

		/// <summary>
		/// Like EQLREC, but it positions on the first key greater than or equal to target, so a
		/// caller can start a range scan from a partial value.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GTEREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short GTEREC(short keyno, void *target, void *recptr);

		/// <summary>
		/// Mirror of GTEREC: it finds the last key less than or equal to target.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LTEREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short LTEREC(short keyno, void *target, void *recptr);

		/// <summary>
		/// Variable-length form in which plen points to an Int32 that carries the buffer size in
		/// and the record length out. This is why the wrappers copy a ref int into a local, pass
		/// its address and copy it back.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "EQLVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short EQLVREC(short keyno, void *target, void *recptr, Int32 *plen);

		/// <summary>
		/// Greater-or-equal variant with the same in/out plen handling as EQLVREC.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GTEVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short GTEVREC(short keyno, void *target, void *recptr, Int32 *plen);

		/// <summary>
		/// Less-or-equal variant with the same in/out plen handling as EQLVREC.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LTEVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short LTEVREC(short keyno, void *target, void *recptr, Int32 *plen);

		/// <summary>
		/// The node position is split into a high word hw and a low word node, each Int32, and
		/// CtGetNod81 builds both from one 64-bit value. The returned trebuf pointer refers to
		/// native memory and is handed on to drnpnt81, nodpnt81, ctelmexc81 and valpnt.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctgetnod81")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe trebuf *ctgetnod81(Int32 lokind, Int32 hw, Int32 node, wfils *knum);

		/// <summary>
		/// recbyt is the offset, and bufadr with iosize describe the buffer. pretsiz must point to
		/// writable Int32 storage for the returned size, which CtIctio exposes as an out parameter.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ictio")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short ictio(Int32 op_code, wfils *ctnum, Int32 recbyt, void *bufadr, Int32 iosize, Int32 *pretsiz);

		/// <summary>
		/// Reads element elm of a trebuf obtained from ctgetnod81; phw is a raw Int32 pointer, so
		/// the caller must supply writable storage for it.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "drnpnt81")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 drnpnt81(Int32 *phw, trebuf *buffer, Int32 elm);

		/// <summary>
		/// Same signature as drnpnt81 over the same trebuf; NodPnt81 passes phw, buffer and elm
		/// through unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "nodpnt81")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 nodpnt81(Int32 *phw, trebuf *buffer, Int32 elm);

		/// <summary>
		/// Takes the same trebuf and element index plus two output pointers, phwt and ptran, which
		/// the caller must supply; the result is unsigned.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctelmexc81")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe uint ctelmexc81(trebuf *buffer, Int32 elm, Int32 *phwt, uint *ptran);

		/// <summary>
		/// pcnt is an output pointer; ctVerify passes the address of a local int and copies the
		/// result to an out parameter afterwards.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctVERIFY")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short ctVERIFY(short keyno, Int32 *pcnt);

		//Verify a c-tree index.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctVERIFYidx")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 ctVERIFYidx(short keyno, ctvfyidxin *pvfyin, ctvfyidxout *pvfyout);

		//Verify a c-tree index with options.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctVerifyFile")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 ctVerifyFile(ctvfyfil *pvfyfil);

		//Verify a c-tree data file with options.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "valpnt")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe sbyte* valpnt(trebuf *buffer, Int32 elm);

		/// <summary>
		/// Exposed through GetHighWord; Get64 in mVeltalinFull.cs can join this high word with a
		/// 32-bit low word into one 64-bit position.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctGETHGH")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctGETHGH();

		//Get the high word of the last offset.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 GETIFIL(short datno, Int32 buflen, void *bufptr);

		/// <summary>
		/// Writes a name for member index memberNo into the caller's nambuf, limited by buflen;
		/// GetMembername exposes it with an sbyte pointer.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETMNAME")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short GETMNAME(short filno, void *nambuf, Int32 buflen, short memberNo);

		/// <summary>
		/// Same buffer contract as GETMNAME, with mode choosing which name is returned;
		/// GetCtFilename casts its GETNAM_MODE to short for it.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETNAM")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short GETNAM(short filno, void *nambuf, Int32 buflen, short mode);

		/// <summary>
		/// Fills the xCREblk the pointer names. GetXCREblk passes the address of a local struct and
		/// then copies it out, so the caller needs no pinning.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETXCREBLK")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 GETXCREBLK(short filno, xCREblk *pxcreblk);

		//Get xCREblk file info independently.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "INTISAM")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short INTISAM(short bufs, short fils, short sect);

		//Initialize ISAM with the supplied parameters.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "INTISAMX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short INTISAMX(short bufs, short fils, short sect, short dbufs, short userprof, [MarshalAs(UnmanagedType.LPStr)] string userid, [MarshalAs(UnmanagedType.LPStr)] string userword, [MarshalAs(UnmanagedType.LPStr)] string servname);

		//Initialize ISAM with extended settings.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LSTSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short LSTSET(short keyno, void *target, void *recptr, short siglen);

		//Last record set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LSTVSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short LSTVSET(short keyno, void *target, void *recptr, short siglen, Int32 *plen);

		//Last record set variable.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LSTREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short LSTREC(short filno, void *recptr);

		//Get last record into the record buffer in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LSTVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short LSTVREC(short filno, void *recptr, Int32 *plen);

		//Get last variable record into the record buffer in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LOKREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short LOKREC(short datno, short lokmod, Int32 recbyt);

		//Lock the record at the specified offset.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "LKISAM")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short LKISAM(short lokmod);

		/// <summary>
		/// Continues the set begun by FRSSET, LSTSET or MIDSET. The set is kept on the native side
		/// between calls, so each step must use the same keyno that started it.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NXTSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short NXTSET(short keyno, void *recptr);

		//Next record in the set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NXTVSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short NXTVSET(short keyno, void *recptr, Int32 *plen);

		//Next variable record in the set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NXTREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short NXTREC(short filno, void *recptr);

		//Get next record into the record buffer in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "NXTVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short NXTVREC(short filno, void *recptr, Int32 *plen);

		/// <summary>
		/// The count functions return Int32 directly; NbrOfKeyEntries forwards to this one and
		/// NbrOfRecords to DATENT.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "IDXENT")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 IDXENT(short filno);

		//Get the number of entries in the index file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "DATENT")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 DATENT(short filno);

		//Get the number of records in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OPNFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short OPNFIL(short filno, [MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod);

		//Open a c-tree file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctFILBLK")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctFILBLK([MarshalAs(UnmanagedType.LPStr)] string filnam, Int32 filmod);

		//Block a file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OPNIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short OPNIFIL(ifil *ifilptr);

		//Open a Superfile.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OPNIFILX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short OPNIFILX(ifil *ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		//Open a Superfile with extended parameters.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OPNRFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short OPNRFIL(short filno, [MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod);

		//Open a c-tree file with resource enforcement.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "OPNRFILX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short OPNRFILX(short filno, [MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		//Open a c-tree file with resource enforcement and extended parameters.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PRMIIDX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PRMIIDX(ifil *ifilptr);

		/// <summary>
		/// Like PRMIIDX, with an added xCREblk pointer; PermIidx8 supplies it by pinning a ref
		/// struct with fixed.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PRMIIDX8")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PRMIIDX8(ifil *ifilptr, xCREblk *pxcreblk);

		/// <summary>
		/// Starts a set from the record already in recptr, using siglen significant bytes of its
		/// key, so unlike FRSSET no separate target buffer is passed.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "MIDSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short MIDSET(short keyno, void *recptr, short siglen);

		/// <summary>
		/// Variable-length form of MIDSET that uses the in/out plen pointer.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "MIDVSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short MIDVSET(short keyno, void *recptr, short siglen, Int32 *plen);

		/// <summary>
		/// Steps backward through the set opened for keyno and pairs with NXTSET.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PRVSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PRVSET(short keyno, void *recptr);

		//Previous record in the set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PRVVSET")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PRVVSET(short keyno, void *recptr, Int32 *plen);

		//Previous variable record in the set.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PRVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PRVREC(short filno, void *recptr);

		//Get previous record into the record buffer in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PRVVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PRVVREC(short filno, void *recptr, Int32 *plen);

		//Get previous variable record into the record buffer in a data file.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PUTDODA")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PUTDODA(short filno, DATOBJ *doda, UInt16 numfld);

		//Put a DODA definition to the file header.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PUTIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PUTIFIL(ifil *ifilptr);

		/// <summary>
		/// Extended PUTIFIL with extension strings, fileword and an xCREblk pointer. PutIFILX8
		/// forwards every argument unchanged, so the caller owns any pinning.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PUTIFILX8")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short PUTIFILX8(ifil *ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk *pxcreblk);

		/// <summary>
		/// Counterpart of REGCTREE: regid names the instance as a marshalled string, and
		/// UnRegisterVeltalin forwards it.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "UNRCTREE")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short UNRCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		//Unregister a c-tree instance by name.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "PUTHDR")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short PUTHDR(short filno, Int32 hdrval, short mode);

		//Put a value into the file header.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "REDIREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short REDIREC(short datno, Int32 recbyt, void *recptr);

		//Read the record at the specified offset.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "REDIVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short REDIVREC(short datno, Int32 recbyt, void *recptr, Int32 *plen);

		//Read the variable length record at the specified offset.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RBLIFIL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short RBLIFIL(ifil *ifilptr);

		/// <summary>
		/// Rebuild with extension, permission mask, group and fileword, which RebuildCtSuperfile
		/// forwards here. A progress callback can be installed beforehand with SETCBRBL, and sort
		/// memory can be set with ctSetRebuildMemory.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RBLIFILX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short RBLIFILX(ifil *ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		/// <summary>
		/// RBLIFILX plus an xCREblk pointer, which RebuildCtSuperfileXtd8 takes as a raw pointer
		/// from its caller.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RBLIFILX8")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short RBLIFILX8(ifil *ifilptr, [MarshalAs(UnmanagedType.LPStr)] string dataextn, [MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk *pxcreblk);

		/// <summary>
		/// Registers a named instance. SWTCTREE switches to it, WCHCTREE reports the current one,
		/// GETCTREE returns its pointer and UNRCTREE removes it.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "REGCTREE")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short REGCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		//Register a c-tree instance by name.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RRDREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short RRDREC(short filno, void *recptr);

		//Read the record at the current position into the record buffer.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "REDVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short REDVREC(short filno, void *recptr, Int32 plen);

		/// <summary>
		/// The mode values are given by RESET_MODE in mVeltalinExtension.cs.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "UPDCURI")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short UPDCURI(short datno, short mode);

		//Reset ctUPDATE and ctDELETE states.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RWTREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short RWTREC(short filno, void *recptr);

		//Rewrite the fixed length record at the current position.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RWTPREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short RWTPREC(short filno, void *recptr, Int32 plen);

		//Rewrite part of the record at the current position.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "RWTVREC")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short RWTVREC(short filno, void *recptr, Int32 plen);

		//Rewrite the variable length record at the current position.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSetCommProtocolOption")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short ctSetCommProtocolOption(short option, [MarshalAs(UnmanagedType.LPStr)] string Text);

		/// <summary>
		/// Needed before an offset call whenever a position's high word is nonzero. For example,
		/// 0x1_0000_0010 is set as high word 1 here and then passed as low word 16.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSETHGH")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctSETHGH(Int32 highword);

		//Sets the high word of the next offset.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SETLOGPATH")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short SETLOGPATH([MarshalAs(UnmanagedType.LPStr)] string path, Int32 mode);

		/// <summary>
		/// recbyt gives the record position, and recptr with datlen gives the record image;
		/// SetCurrentIndex passes a RECBUF pointer for it.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SETCURI")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short SETCURI(short datno, Int32 recbyt, void *recptr, Int32 datlen);

		//Set the current ISAM position.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SETCBRBL")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short SETCBRBL(mVeltalin.RebuildCallBack funcptr, ushort step);

		//Set callback to alert on rebuild progress.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSetRebuildMemory")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern void ctSetRebuildMemory(uint value);

		//Sets the amount of memory for sorting during rebuild.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSETENCRYPT")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short ctSETENCRYPT([MarshalAs(UnmanagedType.LPStr)] string mod, sbyte *key, Int32 keylen);

		/// <summary>
		/// Second binding of the same ctSETENCRYPT entry point, taking mod as a raw sbyte pointer
		/// instead of a marshalled string, so bytes already in unmanaged form can be passed.
		/// SetEncryption picks the string overload because its first argument is a string.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSETENCRYPT")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short ctSETENCRYPT(sbyte *mod, sbyte *key, Int32 keylen);

		//Set encryption mode.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "CTSBLDX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short CTSBLDX([MarshalAs(UnmanagedType.LPStr)] string filnam, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		//Prepass a superfile.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSysQueueClose")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctSysQueueClose(Int32 queue);

		/// <summary>
		/// All queue functions share the Int32 handle that ctSysQueueOpen returns; the SysQueue
		/// wrappers in mVeltalinFull.cs pass it straight through.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSysQueueCount")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctSysQueueCount(Int32 queue);

		/// <summary>
		/// qname has no MarshalAs attribute, so the default DllImport string marshalling applies,
		/// which without a CharSet is a single-byte copy; qmode is passed as given.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSysQueueOpen")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctSysQueueOpen(string qname, Int32 qmode);

		/// <summary>
		/// Takes the handle and a timeout and returns an Int32; SysQueueMlen forwards both
		/// unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSysQueueMlen")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctSysQueueMlen(Int32 queue, Int32 timeout);

		/// <summary>
		/// Reads into a caller buffer of buflen bytes, which must stay fixed for the whole call,
		/// including any wait for timeout.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSysQueueRead")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 ctSysQueueRead(Int32 queue, void *buffer, Int32 buflen, Int32 timeout);

		/// <summary>
		/// Same arguments as ctSysQueueWrite; msglen must match the number of bytes available at
		/// message.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSysQueueLIFOWrite")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 ctSysQueueLIFOWrite(Int32 queue, void *message, Int32 msglen);

		/// <summary>
		/// message points to msglen bytes that must stay fixed while the call runs.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctSysQueueWrite")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 ctSysQueueWrite(Int32 queue, void *message, Int32 msglen);

		/// <summary>
		/// Changes which registered instance is current; WhichVeltalin reads the current name back
		/// through WCHCTREE.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "SWTCTREE")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern short SWTCTREE([MarshalAs(UnmanagedType.LPStr)] string regid);

		//Switch to a registered c-tree instance by name.

		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctThrdGet")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe void *ctThrdGet();

		/// <summary>
		/// Takes an ifil pointer with permission mask, group and fileword but no extension strings,
		/// unlike the CMPIFILX and CREIFILX group.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TMPIIDXX")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short TMPIIDXX(ifil *ifilPtr, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword);

		/// <summary>
		/// TMPIIDXX plus an xCREblk pointer that the caller must keep fixed for the call.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TMPIIDXX8")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe short TMPIIDXX8(ifil *ifilPtr, int permmask, [MarshalAs(UnmanagedType.LPStr)] string groupid, [MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk *pxcreblk);

		/// <summary>
		/// ThrdInit always passes a null cfg, so no ctinit block reaches the native side;
		/// NumThreads and Mode come from the caller, with Mode cast from THREAD_MODE.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctThrdInit")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 ctThrdInit(Int32 NumThreads, Int32 Mode, ctinit *cfg);

		/// <summary>
		/// The thread functions return Int32 status, which ThrdTerm forwards unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctThrdTerm")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctThrdTerm();

		/// <summary>
		/// Takes no arguments; ThrdAttach forwards the Int32 result unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctThrdAttach")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctThrdAttach();

		/// <summary>
		/// Takes no arguments; ThrdDetach forwards the Int32 result unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "ctThrdDetach")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 ctThrdDetach();

		/// <summary>
		/// Takes a key number and a target buffer and returns an sbyte pointer rather than a short
		/// status.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "TFRMKEY")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe sbyte *TFRMKEY(short keyno, void *target);

		/// <summary>
		/// Returns an Int32 length for datno, which VRecordLength forwards unchanged.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "GETVLEN")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern Int32 GETVLEN(short datno);

		/// <summary>
		/// idxval is a caller buffer passed as a raw pointer, and percnt is passed as a short; the
		/// result is an Int32.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "FRCKEY")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe Int32 FRCKEY(short keyno, void *idxval, short percnt);

		/// <summary>
		/// The name is returned as a zero-terminated byte string that WhichVeltalin copies into a
		/// managed string.
		/// </summary>
		[DllImport("TorraTraTool2.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "WCHCTREE")]
		[MethodImpl(MethodImplOptions.ForwardRef)]
		private static extern unsafe sbyte *WCHCTREE();
		#endregion Imported Methods
	}
}
