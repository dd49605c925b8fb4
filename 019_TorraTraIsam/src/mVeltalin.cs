/*
 * Declares the ISAM engine's native entry points as private static extern methods, all using the
 * cdecl convention, which the public wrappers of mVeltalin call. String parameters use the default
 * ANSI marshaling as null-terminated byte strings, and a null string arrives as a null pointer.
 * Pointer parameters such as void* record buffers, ifil* and xCREblk* blocks, and Int32* length
 * cells need unsafe callers that keep the memory fixed and large enough for the whole call.
 * Results are Int16 status codes, Int32 or Int64 values, or raw native pointers, and the wrappers
 * pass them on with at most widening.
 */
using System;
using System.Runtime.InteropServices;

namespace TorraTra.Isam
{
    public partial class mVeltalin
    {
        
        /// <summary>
        /// The four error getters return short, which Isam_Err and the other error properties widen
        /// to int.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetIsamErrorCode();
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetIsamFileNbr();
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetSystemErrorCode();
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetUserErrorCode();
        /// <summary>
        /// TRANABT takes no arguments; Abort returns its status directly.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short TRANABT();
        /// <summary>
        /// recptr must point to a record image that stays pinned until the call returns.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short ADDREC(short datno, void* recptr);
        /// <summary>
        /// The variable-record form also takes varlen, the number of bytes at recptr to use.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short ADDVREC(short datno, void* recptr, Int32 varlen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short AVLFILNUM(short numfils);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 TRANBEG(Int16 mode);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short CHGSET(short setnum);
        /// <summary>
        /// CloseCtFile always supplies 0 for filmod.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short CLSFIL(short filno, short filmod);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short CLISAM();
        /// <summary>
        /// Every ifil-taking entry expects a pointer to an ifil block laid out as the native side
        /// defines it, kept fixed for the duration of the call.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short CLIFIL(ifil* ifilPtr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short CLRFIL(short filno);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short CMPIFIL(ifil* ifilptr);
        /// <summary>
        /// The X form adds data and index extension strings, a permission mask, a group id and a
        /// fileword, all marshaled as ANSI strings.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short CMPIFILX(ifil* ifilptr, string dataextn, string indxextn, Int32 permmask, string groupid, string fileword);
        /// <summary>
        /// The X8 form takes the same arguments as the X form plus an xCREblk pointer.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short CMPIFILX8(ifil* ifilptr, string dataextn, string indxextn, Int32 permmask, string groupid, string fileword, xCREblk* pxcreblk);

        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short CREIFIL(ifil* ifilPtr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short CREIFILX(ifil* ifilPtr, string dataextn, string indxextn, Int32 permmask, string groupid, string fileword);
        /// <summary>
        /// Same argument pattern as the CMPIFIL family: a base form, an X form with strings and a
        /// mask, and an X8 form with an xCREblk pointer.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern short CREIFILX8(ifil* ifilPtr, string dataextn, string indxextn, Int32 permmask, string groupid, string fileword, xCREblk* pxcreblk);
        /// <summary>
        /// bufsiz must describe the real size of the buffer at bufptr, because the marshaler
        /// performs no bounds check on raw pointers.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 CTUSER(string command, sbyte* bufptr, Int32 bufsiz);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 TRANEND(Int16 mode);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 GETCURP(Int16 datno);
        /// <summary>
        /// Returns a raw void* and reports a length through plen; the caller reads both only after
        /// checking the result.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern void* GETCURK(Int16 keyno, void* idxval, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 DELFIL(Int16 datno);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 DELIFIL(ifil* ifilptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 DELRFIL(Int16 datno);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 DELREC(Int16 datno);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 DELVREC(Int16 datno);
        /// <summary>
        /// stratg is a single signed byte, and target and idxval are raw byte pointers whose size
        /// the caller must guarantee.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 fndkey(wfils* knum, sbyte* target, sbyte stratg, sbyte* idxval);
        /// <summary>
        /// siglen is an Int16 count passed alongside the target key and record pointers.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 FRSSET(Int16 keyno, void* target, void* recptr, Int16 siglen);
        /// <summary>
        /// The V forms of the set and record readers add an Int32* that the caller must point at a
        /// writable Int32.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 FRSVSET(Int16 keyno, void* target, void* recptr, Int16 siglen, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 FRSREC(Int16 filno, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 FRSVREC(Int16 filno, void* recptr, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 FRESET();
        /// <summary>
        /// The only entry point here returning Int64; GetCtFileInfo passes this result on as is.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int64 GETFIL(Int16 filno, Int16 mode);

        /// <summary>
        /// GetCtFileHeader passes 0 for sOWNR.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern wfils* tstfnm(Int16 sysno, int sOWNR);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern wfils* tstifnm(Int16 filno);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern void* GETCTREE(string regid);
        /// <summary>
        /// bufsiz is an Int32 and resmode an Int16; both buffer pointers must stay fixed during the
        /// call.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 GETRES(Int16 datno, void* resptr, void* bufptr, Int32 bufsiz, Int16 resmode);
        /// <summary>
        /// The buffer size comes before the buffer pointer here, unlike GETRES, so argument order
        /// must match exactly.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 GETDODA(Int16 datno, Int32 bufsiz, void* bufptr, Int16 mode);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 ORDKEY(Int16 keyno, void* target, Int32 offset, void* idxval);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint ctGetRebuildMemory();
        /// <summary>
        /// The EQL, GTE and LTE record readers share one shape: key number, target key pointer, and
        /// record buffer pointer.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 EQLREC(Int16 keyno, void* target, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 GTEREC(Int16 keyno, void* target, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 LTEREC(Int16 keyno, void* target, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 EQLVREC(Int16 keyno, void* target, void* recptr, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 GTEVREC(Int16 keyno, void* target, void* recptr, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 LTEVREC(Int16 keyno, void* target, void* recptr, Int32* plen);
        /// <summary>
        /// The 64-bit node number arrives as two Int32 halves, hw and node, which CtGetNod81
        /// produces by shift and truncation.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern trebuf* ctgetnod81(Int32 lokind, Int32 hw, Int32 node, wfils* knum);
        /// <summary>
        /// recbyt is an Int32 offset, iosize the transfer length, and pretsiz a caller-owned Int32
        /// pointer.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 ictio(Int32 op_code, wfils* ctnum, Int32 recbyt, void* bufadr, Int32 iosize, Int32* pretsiz);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 drnpnt81(Int32* phw, trebuf* buffer, Int32 elm);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 nodpnt81(Int32* phw, trebuf* buffer, Int32 elm);
        /// <summary>
        /// Returns uint and takes two caller-owned output locations, phwt and ptran.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern uint ctelmexc81(trebuf* buffer, Int32 elm, Int32* phwt, uint* ptran);
        /// <summary>
        /// pcnt must point to a writable Int32.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctVERIFY(Int16 keyno, Int32* pcnt);
        /// <summary>
        /// Input and output blocks are passed by pointer and must match the native struct layouts.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 ctVERIFYidx(Int16 keyno, ctvfyidxin* pvfyin, ctvfyidxout* pvfyout);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 ctVerifyFile(ctvfyfil* pvfyfil);
        /// <summary>
        /// Returns a raw byte pointer into native memory; ValPnt passes it on without copying.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern sbyte* valpnt(trebuf* buffer, Int32 elm);
        /// <summary>
        /// Returns the current high word, which GetHighWord exposes.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctGETHGH();
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 GETIFIL(Int16 datno, Int32 buflen, void* bufptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 GETMNAME(Int16 filno, void* nambuf, Int32 buflen, Int16 memberNo);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 GETNAM(Int16 filno, void* nambuf, Int32 buflen, Int16 mode);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 GETXCREBLK(Int16 filno, xCREblk* pxcreblk);
        /// <summary>
        /// Both initialization entries return Int16 status. INTISAMX also takes a data-buffer
        /// count, a profile and three ANSI strings.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 INTISAM(Int16 bufs, Int16 fils, Int16 sect);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 INTISAMX(Int16 bufs, Int16 fils, Int16 sect, Int16 dbufs, Int16 userprof, string userid, string userword, string servname);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 LSTSET(Int16 keyno, void* target, void* recptr, Int16 siglen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 LSTVSET(Int16 keyno, void* target, void* recptr, Int16 siglen, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 LSTREC(Int16 filno, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 LSTVREC(Int16 filno, void* recptr, Int32* plen);
        /// <summary>
        /// recbyt is a 32-bit offset passed by value.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 LOKREC(Int16 datno, Int16 lokmod, Int32 recbyt);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 LKISAM(Int16 lokmod);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 NXTSET(Int16 keyno, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 NXTVSET(Int16 keyno, void* recptr, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 NXTREC(Int16 filno, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 NXTVREC(Int16 filno, void* recptr, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 IDXENT(Int16 filno);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 DATENT(Int16 filno);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 OPNFIL(Int16 filno, string filnam, Int16 filmod);
        /// <summary>
        /// The only file-open-related entry taking an Int32 mode rather than an Int16 one;
        /// ctFileBlock widens BLKMODE to match.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctFILBLK(string filnam, Int32 filmod);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 OPNIFIL(ifil* ifilptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 OPNIFILX(ifil* ifilptr, string dataextn, string indxextn, string fileword);
        /// <summary>
        /// OPNRFIL mirrors OPNFIL's argument order. OPNRFILX adds a fileword string after filmod.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 OPNRFIL(Int16 filno, string filnam, Int16 filmod);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 OPNRFILX(Int16 filno, string filnam, Int16 filmod, string fileword);

        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PRMIIDX(ifil* ifilptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PRMIIDX8(ifil* ifilptr, xCREblk* pxcreblk);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 MIDSET(Int16 keyno, void* recptr, Int16 siglen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 MIDVSET(Int16 keyno, void* recptr, Int16 siglen, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PRVSET(Int16 keyno, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PRVVSET(Int16 keyno, void* recptr, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PRVREC(Int16 filno, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PRVVREC(Int16 filno, void* recptr, Int32* plen);
        /// <summary>
        /// numfld is a ushort count of DATOBJ entries at doda, so the array must hold at least that
        /// many.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PUTDODA(Int16 filno, DATOBJ* doda, ushort numfld);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PUTIFIL(ifil* ifilptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 PUTIFILX8(ifil* ifilptr, string dataextn, string indxextn, string fileword, xCREblk* pxcreblk);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 UNRCTREE(string regid);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 PUTHDR(Int16 filno, Int32 hdrval, Int16 mode);
        /// <summary>
        /// Reads a record at a given Int32 byte offset into recptr; the V form also reports a
        /// length through plen.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 REDIREC(Int16 datno, Int32 recbyt, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 REDIVREC(Int16 datno, Int32 recbyt, void* recptr, Int32* plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 RBLIFIL(ifil* ifilptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 RBLIFILX(ifil* ifilptr, string dataextn, string indxextn, Int32 permmask, string groupid, string fileword);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 RBLIFILX8(ifil* ifilptr, string dataextn, string indxextn, Int32 permmask, string groupid, string fileword, xCREblk* pxcreblk);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 REGCTREE(string regid);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 RRDREC(Int16 filno, void* recptr);
        /// <summary>
        /// Unlike the other V readers, REDVREC takes plen as an Int32 value rather than a pointer.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 REDVREC(Int16 filno, void* recptr, Int32 plen);
        /// <summary>
        /// mode is an Int16; ResetRecord narrows RESET_MODE to it.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 UPDCURI(Int16 datno, Int16 mode);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 RWTREC(Int16 filno, void* recptr);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 RWTPREC(Int16 filno, void* recptr, Int32 plen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 RWTVREC(Int16 filno, void* recptr, Int32 plen);
        /// <summary>
        /// Returns Int16, which SetCommProtocolOption widens to Int32.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 ctSetCommProtocolOption(Int16 option, string  Text);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctSETHGH(Int32 highword);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 SETLOGPATH(string path, Int32 mode); 
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 SETCURI(Int16 datno, Int32 recbyt, void* recptr, Int32 datlen);
        /// <summary>
        /// The delegate parameter is marshaled as a cdecl function pointer because RebuildCallBack
        /// carries UnmanagedFunctionPointer with Cdecl.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 SETCBRBL(RebuildCallBack funcptr, ushort step);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ctSetRebuildMemory(uint value);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ctSetCtTempDirName(string path);
        /// <summary>
        /// Two overloads share one native name: this one marshals mod from a managed string, which
        /// SetEncryption uses.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctSETENCRYPT(string mod, sbyte* key, Int32 keylen);
        /// <summary>
        /// This overload takes mod as a raw byte pointer, for callers that already hold native
        /// text.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 ctSETENCRYPT(sbyte* mod, sbyte* key, Int32 keylen);

        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 CTSBLDX(string filnam, string fileword); 

        /// <summary>
        /// The SysQueue entry points share an Int32 queue handle and return Int32.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctSysQueueClose(Int32 queue);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctSysQueueCount(Int32 queue);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctSysQueueOpen(string qname, Int32 qmode);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctSysQueueMlen(Int32 queue, Int32 timeout);
        /// <summary>
        /// Read takes a buffer pointer, its length and a timeout; the buffer must stay fixed until
        /// the call returns.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 ctSysQueueRead(Int32 queue, void* buffer, Int32 buflen, Int32 timeout);
        /// <summary>
        /// The LIFO and plain write forms both take a message pointer and its length in bytes.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 ctSysQueueLIFOWrite(Int32 queue, void* message, Int32 msglen);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 ctSysQueueWrite(Int32 queue, void* message, Int32 msglen);

        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int16 SWTCTREE(string regid);
        /// <summary>
        /// Returns a raw void*; no wrapper here reads it.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern void* ctThrdGet();

        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 TMPIIDXX(ifil* ifilPtr, Int32 permmask, string groupid, string fileword);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int16 TMPIIDXX8(ifil* ifilPtr, Int32 permmask, string groupid, string fileword, xCREblk* pxcreblk);
        /// <summary>
        /// cfg is a pointer to a ctinit block, alongside Int32 thread count and mode.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 ctThrdInit(Int32 NumThreads, Int32 Mode, ctinit* cfg);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctThrdTerm();
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctThrdAttach();
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 ctThrdDetach();
        /// <summary>
        /// Returns a raw byte pointer to native memory built from keyno and target.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern sbyte* TFRMKEY(Int16 keyno, void* target);
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern Int32 GETVLEN(Int16 datno);
        /// <summary>
        /// percnt is an Int16 passed by value, and idxval must point to writable memory.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern Int32 FRCKEY(Int16 keyno, void* idxval, Int16 percnt);
        /// <summary>
        /// Returns a pointer to a null-terminated byte string, which WhichVeltalin copies into a
        /// managed string.
        /// </summary>
        [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
        private unsafe static extern sbyte* WCHCTREE();

    }
}
