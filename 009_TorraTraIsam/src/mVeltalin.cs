using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Threading;

namespace TorraTra.Isam
{
    public class mVeltalin
    {
        //DLL import for C-tree wrapper functions 
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetIsamErrorCode();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetIsamFileNbr();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetSystemErrorCode();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short ctGetUserErrorCode();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern short TRANABT();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short ADDREC(short datno, [In()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short ADDVREC(short datno, [In()] void* recptr, int varlen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short AVLFILNUM(short numfils);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int TRANBEG(short mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short CHGSET(short setnum);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short CLSFIL(short filno, short filmod);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short CLISAM();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short CLIFIL([In()] ifil* ifilPtr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short CLRFIL(short filno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short CMPIFIL([In()] ifil* ifilptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short CMPIFILX([In()] ifil* ifilptr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short CMPIFILX8([In()] ifil* ifilptr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk* pxcreblk);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short CREIFIL([In()] ifil* ifilPtr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short CREIFILX([In()] ifil* ifilPtr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short CREIFILX8([In()] ifil* ifilPtr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword, xCREblk* pxcreblk);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int CTUSER([In(), MarshalAs(UnmanagedType.LPStr)] string command, [In()] sbyte* bufptr, int bufsiz);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short TRANEND(short mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int GETCURP(short datno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void* GETCURK(short keyno, [In()] void* idxval, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short DELFIL(short datno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short DELIFIL([In()] ifil* ifilptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short DELRFIL(short datno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short DELREC(short datno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short DELVREC(short datno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int fndkey(wfils* knum, sbyte* target, sbyte stratg, sbyte* idxval);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short FRSSET([In()] short keyno, [In()] void* target, [In()] void* recptr, [In()] short siglen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short FRSVSET([In()] short keyno, [In()] void* target, [In()] void* recptr, [In()] short siglen, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short FRSREC(short filno, [In()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short FRSVREC(short filno, [In()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short FRESET();
        /// <summary>
        /// The native return value is declared as a 64-bit long here. GetCtFileInfo passes it
        /// through without narrowing.
        /// </summary>
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern long GETFIL(short filno, short mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe wfils* tstfnm(short sysno, int sOWNR);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe wfils* tstifnm(short filno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void* GETCTREE([In(), MarshalAs(UnmanagedType.LPStr)] string regid);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int GETRES([In()] short datno, [In()] void* resptr, [In()] void* bufptr, [In()] int bufsiz, [In()] short resmode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int GETDODA(short datno, int bufsiz, [In()] void* bufptr, short mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int ORDKEY([In()] short keyno, [In()] void* target, [In()] int offset, [In()] void* idxval);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U4)]
        private extern static uint ctGetRebuildMemory();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short EQLREC(short keyno, [In()] void* target, [In()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short GTEREC(short keyno, [In()] void* target, [In()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short LTEREC(short keyno, [In()] void* target, [In()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short EQLVREC(short keyno, [In()] void* target, [In()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short GTEVREC(short keyno, [In()] void* target, [In()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short LTEVREC(short keyno, [In()] void* target, [In()] void* recptr, [In(), Out()] int* plen);
        /// <summary>
        /// The node number is taken as separate high and low 32-bit words. CtGetNod81 performs the
        /// split from a 64-bit value.
        /// </summary>
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe trebuf* ctgetnod81(int lokind, int hw, int node, wfils* knum);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short ictio(int op_code, [In()] wfils* ctnum, int recbyt, [In()] void* bufadr, int iosize, int* pretsiz);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int drnpnt81(int* phw, trebuf* buffer, int elm);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int nodpnt81(int* phw, trebuf* buffer, int elm);        
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe uint ctelmexc81(trebuf* buffer, int elm, int* phwt, uint* ptran);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short ctVERIFY([In()] short keyno, [In()] int* pcnt);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int ctVERIFYidx(short keyno, ctvfyidxin* pvfyin, ctvfyidxout* pvfyout);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int ctVerifyFile(ctvfyfil* pvfyfil);
        [DllImport("ctreestd.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe sbyte* valpnt(trebuf* buffer, int elm);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctGETHGH();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int GETIFIL(short datno, int buflen, void* bufptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short GETMNAME([In()] short filno, void* nambuf, [In()] int buflen, [In()] short memberNo);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short GETNAM([In()] short filno, [In()] void* nambuf, [In()] int buflen, [In()] short mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int GETXCREBLK([In()] short filno, [In()] xCREblk* pxcreblk);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short INTISAM(short bufs, short fils, short sect);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short INTISAMX(short bufs, short fils, short sect, short dbufs, short userprof, [In(), MarshalAs(UnmanagedType.LPStr)] string userid, [In(), MarshalAs(UnmanagedType.LPStr)] string userword, [In(), MarshalAs(UnmanagedType.LPStr)] string servname);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short LSTSET([In()] short keyno, [In()] void* target, [In()] void* recptr, [In()] short siglen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short LSTVSET([In()] short keyno, [In()] void* target, [In()] void* recptr, [In()] short siglen, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short LSTREC(short filno, [In()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short LSTVREC(short filno, [In()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short LOKREC(short datno, short lokmod, int recbyt);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short LKISAM(short lokmod);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short NXTSET([In()] short keyno, [In()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short NXTVSET([In()] short keyno, [In()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short NXTREC(short filno, [In(), Out()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short NXTVREC(short filno, [In()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int IDXENT(short filno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int DATENT(short filno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short OPNFIL(short filno, [In(), MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctFILBLK([MarshalAs(UnmanagedType.LPStr)] string filnam, int filmod);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short OPNIFIL([In()] ifil* ifilptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short OPNIFILX([In()] ifil* ifilptr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short OPNRFIL(short filno, [In(), MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short OPNRFILX(short filno, [In(), MarshalAs(UnmanagedType.LPStr)] string filnam, short filmod, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PRMIIDX([In()] ifil* ifilptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PRMIIDX8([In()] ifil* ifilptr, [In()] xCREblk* pxcreblk);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short MIDSET([In()] short keyno, [In()] void* recptr, [In()] short siglen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short MIDVSET([In()] short keyno, [In()] void* recptr, [In()] short siglen, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PRVSET([In()] short keyno, [In(), Out()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PRVVSET([In()] short keyno, void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PRVREC(short filno, [In(), Out()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PRVVREC(short filno, [In(), Out()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PUTDODA(short filno, DATOBJ* doda, ushort numfld);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PUTIFIL(ifil* ifilptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short PUTIFILX8(ifil* ifilptr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword, [In()] xCREblk* pxcreblk);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short UNRCTREE([In(), MarshalAs(UnmanagedType.LPStr)] string regid);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short PUTHDR(short filno, int hdrval, short mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short REDIREC(short datno, int recbyt, [In(), Out()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short REDIVREC(short datno, int recbyt, [In(), Out()] void* recptr, [In(), Out()] int* plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short RBLIFIL([In()] ifil* ifilptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short RBLIFILX([In()] ifil* ifilptr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short RBLIFILX8([In()] ifil* ifilptr, [In(), MarshalAs(UnmanagedType.LPStr)] string dataextn, [In(), MarshalAs(UnmanagedType.LPStr)] string indxextn, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword, [In()] xCREblk* pxcreblk);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short REGCTREE([In(), MarshalAs(UnmanagedType.LPStr)] string regid);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short RRDREC(short filno, [In(), Out()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short REDVREC(short filno, [In(), Out()] void* recptr, [In()] int plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short UPDCURI([In()] short datno, short mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short RWTREC([In()] short filno, [In(), Out()] void* recptr);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short RWTPREC([In()] short filno, [In(), Out()] void* recptr, [In()] int plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short RWTVREC([In()] short filno, [In(), Out()] void* recptr, [In()] int plen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short ctSetCommProtocolOption(short option, [MarshalAs(UnmanagedType.LPStr)] string Text);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctSETHGH(int highword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short SETLOGPATH([MarshalAs(UnmanagedType.LPStr)] string path, int mode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short SETCURI([In()] short datno, [In()] int recbyt, [In()] void* recptr, [In()] int datlen);
        /// <summary>
        /// The callback is passed as a Cdecl delegate. The native side holds only the function
        /// pointer, not a managed reference.
        /// </summary>
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short SETCBRBL([In()] mVeltalin.RebuildCallBack funcptr, [In()] ushort step);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private extern static void ctSetRebuildMemory(uint value);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private extern static void ctSetCtTempDirName([In(), MarshalAs(UnmanagedType.LPStr)] string path);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short ctSETENCRYPT([In(), MarshalAs(UnmanagedType.LPStr)] string mod, [In()] sbyte* key, [In()] int keylen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short ctSETENCRYPT([In()] sbyte* mod, [In()] sbyte* key, [In()] int keylen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short CTSBLDX([In(), MarshalAs(UnmanagedType.LPStr)] string filnam, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctSysQueueClose([In()] int queue);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctSysQueueCount([In()] int queue);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctSysQueueOpen(string qname, int qmode);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctSysQueueMlen([In()] int queue, [In()] int timeout);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int ctSysQueueRead([In()] int queue, [In(), Out()] void* buffer, [In()] int buflen, [In()] int timeout);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int ctSysQueueLIFOWrite([In()] int queue, [In(), Out()] void* message, [In()] int msglen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int ctSysQueueWrite([In()] int queue, [In(), Out()] void* message, [In()] int msglen);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern short SWTCTREE([In(), MarshalAs(UnmanagedType.LPStr)] string regid);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe void* ctThrdGet();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short TMPIIDXX([In()] ifil* ifilPtr, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I2)]
        private static extern unsafe short TMPIIDXX8([In()] ifil* ifilPtr, int permmask, [In(), MarshalAs(UnmanagedType.LPStr)] string groupid, [In(), MarshalAs(UnmanagedType.LPStr)] string fileword, [In()] xCREblk* pxcreblk);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int ctThrdInit(int NumThreads, int Mode, [In()] ctinit* cfg);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctThrdTerm();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctThrdAttach();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int ctThrdDetach();
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe sbyte* TFRMKEY([In()] short keyno, [In()] void* target);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern int GETVLEN(short datno);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I4)]
        private static extern unsafe int FRCKEY([In()] short keyno, [In()] void* idxval, [In()] short percnt);
        [DllImport("ctreestd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe sbyte* WCHCTREE();

        public static int Isam_Err
        {
            get
            {
                // The native 16-bit code is widened to int. This never changes the value,
                // including negative codes. The value reflects the last native call on this
                // process's ISAM context.
                return (int)ctGetIsamErrorCode();
            }
        }

        public static int Isam_Fil
        {
            get
            {
                // The file number is read from the native library's state after the most recent
                // call, so it must be read before the next ISAM call overwrites it.
                return (int)ctGetIsamFileNbr();
            }
        }

        public static int SysIoCod
        {
            get
            {
                // The result is the operating-system level error code kept by the native library.
                // Like the other error getters, it is only meaningful right after a failing call.
                return (int)ctGetSystemErrorCode();
            }
        }
        public static int Uerr_Cod
        {
            get
            {
                // The user error code is widened from short to int, and its sign is preserved.
                return (int)ctGetUserErrorCode();
            }
        }

        public static bool IsMultiThreaded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // This property always reports false. That is consistent with ThrdInit, ThrdTerm,
                // ThrdAttach and ThrdDetach, which do nothing and return 0.
                return false;
            }
        }

        /// <summary>
        /// Aborts the transaction whose isolation mode was in effect for this connection when the 
        /// 		last transaction was started. A transaction must be in progress at this connection
        /// 		for the transaction to be completed. If a transaction is not active at this connection, the operation is ignored, and the return value is zero.
        /// </summary>
        /// <returns>
        /// Upon completion of this call the 
        /// 		current isolation mode at this connection is restored. If the abort was successful, 
        ///			the return value is zero, otherwise the return value is greater than zero and is the isam error value.
        /// </returns>
        public static short Abort() { return (short)TRANABT(); }

        /// <summary>
        /// Adds a fixed length data record for a specified ISAM/SCISAM file.
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <param name="recptr">Memory pointer referencing the Data Record buffer</param>
        /// <returns>A returned value of zero indicates that the record was successfully added to the file. 
        ///A non-zero returned value is the C-tree isam error code, and is defined in the C-tree file specified in the regid parameter.
        ///Should return -684 (Record same as existing record) if the file was opened in duplicate key mode and the specified 
        /// record contained a key that exists in the file and the file does not allow the storage of duplicate keys. The data record 
        /// is added, however, even though this error is returned.
        ///</returns>
        public static unsafe short AddRecord(short datno, void* recptr) { return (short)ADDREC(datno, recptr); }

        /// <summary>
        /// Adds a variable length data record for a specified ISAM/SCISAM file.
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <param name="recptr">Memory pointer referencing the Data Record buffer</param>
        /// <param name="varlen">The number of bytes to write to the specified data file.</param>
        /// <returns>A returned value of zero indicates that the record was successfully added to the file. 
        ///A non-zero returned value is the C-tree isam error code, and is defined in the C-tree file specified in the regid parameter.
        ///Should return -684 (Record same as existing record) if the file was opened in duplicate key mode and the specified 
        /// record contained a key that exists in the file and the file does not allow the storage of duplicate keys. The data record 
        /// is added, however, even though this error is returned.
        ///</returns>
        public static unsafe short AddVariableRecord(short datno, void* recptr, int varlen) { return (short)ADDVREC(datno, recptr, varlen); }

        /// <summary>
        /// Sets the maximum number of C-tree data and index files that can be open at one time.
        /// </summary>
        /// <param name="numFils"> The number of files that can be open at one time</param>
        /// <returns>
        /// A returned value of zero indicates that the requested number of file streams can be serviced by the C-tree resource level. 
        /// A non-zero returned value is the C-tree error code and is defined in the C-tree file specified in the regid parameter. 
        /// </returns>
        public static short AvailableFileNbr(short numFils) { return (short)AVLFILNUM(numFils); }

        /// <summary>
        /// Begin a transaction against the specified C-tree file id.
        /// </summary>
        /// <param name="mode"> (In)</param>
        /// <returns>
        /// A returned value greater than zero indicates the nesting level of this connection. 
        /// A value of zero indicates that no C-tree data files are open for this connection. 
        /// A returned value of -1 indicates invalid cache flush mode. 
        /// During a transaction, C-tree maintains a transaction recovery that records the before image of all 
        /// the data that the transaction is modifying. Also, a transaction retains all exclusive blocks that its user 
        /// had attained. The transaction recovery area is kept separate from the C-tree cache area. Transaction buffers 
        /// are created as needed and are held in a singly linked list. Each buffer is the same size as the C-tree cache 
        /// buffers. If a transaction buffer has been created but is no longer needed, it is returned to the operating system 
        /// heap. However, this is seen as harmful, and the transaction uses a "first-in/first-out" free buffer algorithm 
        /// when creating them. When the entire C-tree cache has been flushed and all exclusive data is released at the end of a successful transaction, 
        /// the transaction buffers are deleted.
        /// 
        /// At the end of the transaction the transaction buffers are deleted, the memory returned to the operating system heap, 
        /// and all exclusively held blocks are cancelled.
        /// </returns>
        public static int Begin(TRAN_BEGIN_MODE mode) { return TRANBEG((short)mode); }

        /// <summary>
        /// Changes the file set number of all files opened by this connection 
        ///		C-tree can support multiple file sets. In this way records within data files 
        ///		can share the same primary key. Changing the file set number allows you to switch 
        ///		between file sets one connection at a time.
        /// </summary>
        /// <param name="setnum"> The desired file set number</param>
        /// <returns>
        /// A returned value of zero indicates the function was successful.
        /// A non-zero value is the isam error code and is defined in the C-tree file specified in the regid parameter
        /// </returns>
        public static short ChangeSet(short setnum) { return CHGSET(setnum); }

        /// <summary>
        /// Close a specified data file and any associated index files. 
        /// 		If the file has not been modified, CloseCtFile will not write rebuilding information to the file header.
        /// 		If the file has been modified the rebuilding information will be written to the file header. 
        /// </summary>
        /// <param name="filno"> File Number</param>
        /// <returns> A returned value of zero indicates success, 
        /// 		the file was successfully closed. 
        /// 		A non-zero returned value is the C-tree isam error code,
        ///			and is defined in the C-tree file specified in the regid parameter.</returns>
        public static short CloseCtFile(short filno) { return CLSFIL(filno, 0); }

        /// <summary>
        /// Close all C-tree ISAM files opened during this session
        /// </summary>
        /// <returns> A returned value of zero indicates that the operation was successful, 
        /// 		all files were successfully closed. 
        /// 		A non-zero returned value is the C-tree isam error code,
        ///			and is defined in the C-tree file specified in the regid parameter.</returns>
        public static short CloseIsam() { return CLISAM(); }

        /// <summary>
        /// Closes specified C-tree resource file.
        /// </summary>
        /// <param name="filno"> File Number</param>
        /// <returns>A returned value of zero indicates that the resource file was successfully closed. 
        /// A non-zero returned value is the C-tree isam error code, 
        /// and is defined in the C-tree file specified in the regid parameter
        /// </returns>
        public static short CloseRFile(short filno) { return CLRFIL(filno); }

        /// <summary>
        /// Commits all the C-tree transactions performed by this connection since Begin was called and is based on the transaction isolation mode specified.
        /// </summary>
        /// <param name="mode">A commit mode can be CT_NORMAL or CT_ABSOLUTE</param>
        /// <returns>
        /// When a commit is issued to the C-tree Server engine, all record locks are released prior to 
        /// the current transaction being committed. Where multiple transactions are handled, the calling program assumes 
        /// responsibility of these record/file locks. If Logging is set on, the COMMIT is written to the log. Returns a 
        /// calculated event/log id for synchronization with other databases (0
        /// if no transactions)
        /// </returns>
        public static short Commit(TRAN_END_MODE mode) { return TRANEND((short)mode); }

        /// <summary>
        /// Return the current file offset of the data record last operated upon. 
        /// 		If offset is &lt;= zero, there is no current file offset
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <returns>A returned value of zero indicates that the value of ctFileOffset is &lt;= 0 
        /// 		and the data record has been deleted, or an error has occurred. 
        /// 		This can be confirmed by calling IsamErrorCode for any error information.
        /// </returns>
        public static int CurrentFileOffset(short datno) { return GETCURP(datno); }

        /// <summary>
        /// Deletes a C-tree file and all associated index files
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <returns>A returned value of zero indicates that the file was successfully deleted. 
        /// 		A non-zero returned value is the C-tree isam error code, and is defined in the 
        /// 		C-tree file specified in the regid parameter. 
        /// 		File names are deleted from host directories. If opening with specified names fails, IsamErrorCode
        ///			can be called to determine the cause of the error.
        /// </returns>
        public static short DeleteCtFile(short datno) { return DELFIL(datno); }

        /// <summary>
        /// Closes a resource file and releases its system handle.
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <returns>A returned value of zero indicates that the specified resource file was successfully closed.
        /// A non-zero returned value is the C-tree isam error code,
        /// and is defined in the C-tree file specified in the regid parameter.
        /// </returns>
        public static short DeleteRFile(short datno) { return DELRFIL(datno); }

        /// <summary>
        /// Deletes the current data file record from a specified ISAM/SCISAM file. 
        /// 		Removes from the file the data record most recently accessed using a C-tree raw mode call
        ///			or ISAM/SCISAM call. For ISAM/SCISAM calls, C-tree updates the current record
        /// 		to include the first key. For raw mode calls, use of C-tree's ResetRecord function may be required.
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <returns>A returned value of zero indicates that the data record was successfully 
        /// 		deleted from the file. A non-zero returned value is the C-tree isam error code,
        /// 		and is defined in the C-tree file specified in the regid parameter.
        /// 		Any index entries pointing to the deleted record are also removed from the file. 
        /// 		A locked data record cannot be deleted.
        ///</returns>
        public static short DeleteRecord(short datno) { return DELREC(datno); }

        /// <summary>
        /// Deletes the current variable length data file record from a specified ISAM/SCISAM file. 
        /// 		Removes from the file the data record most recently accessed using a C-tree raw mode call
        /// 		or ISAM/SCISAM call. For ISAM/SCISAM calls, C-tree updates the current record
        /// 		to include the first key. For raw mode calls, use of C-tree's ResetRecord function may be required.
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <returns>A returned value of zero indicates that the data record was successfully
        /// 		deleted from the file. A non-zero returned value is the C-tree isam error code,
        /// 		and is defined in the C-tree file specified in the regid parameter.
        /// </returns>
        public static short DeleteVRecord(short datno) { return DELVREC(datno); }

        /// <summary>
        /// Releases all C-tree file streams opened in this session
        /// </summary>
        /// <returns>
        /// A returned value of zero indicates that the operation was successful, all C-tree files were successfully closed.
        /// </returns>
        public static short FreeSet() { return FRESET(); }

        /// <summary>
        /// Function to get a 64-bit int
        /// </summary>
        /// <param name="hiWord">The high 32 bits</param>
        /// <param name="lowWord">The low 32 bits</param>
        /// <returns>A 64 bit value</returns>
        public static ulong Get64(int hiWord, int lowWord)
        {
            // lowWord goes through uint first so that a negative low half is not sign-extended
            // into the high 32 bits. Any sign extension of hiWord is shifted out. For example,
            // hiWord 1 and lowWord -1 give 0x1FFFFFFFF, and hiWord 0 and lowWord 5 give 5.
            return (((ulong)hiWord) << 32) + (ulong)(uint)lowWord;
        }

        /// <summary>
        /// Provide information for C-tree file rebuilds and final close operations. This returns 
        /// 		values from the header of a C-tree file that correspond to all of the values ADDCRE, 
        /// 		FILCRE, FILOPN, ISMOPN, RESOPN, TXTOPN, ISMCRE and TXTCRE allow you to set for FCREATE. 
        /// 		GETFIL must be called separately for each value you require.
        /// </summary>
        /// <param name="filno"> The file number of the C-tree file you would like information for.</param>
        /// <param name="mode"> Which header value to return, one of the following equates.
        /// GF6_UCSORTID  (6) Return unique sort id from normal files header.         
        /// GF5_NOTEMPHYS (5) Return the not temporary physical extension flag from the normal file header.         
        /// GF4_EONLY     (4) Return this file's extension only data file flag.         
        /// GF3_KAD       (3) Return this file’s KEY ADD flag.         
        /// GF2_UCSORT    (2) Return this file’s unique sort id flag.         
        /// GF1_NOSWAP    (1) Return the dbkey SWAP code.         
        /// GF0_NODATA    (0) Signature allowed to disallow data context for ISAM.         
        /// GF_UCLINEAR  (-1) Return the unique code for a linear file.         
        /// GF_USKIP     (-2) Return the variable length data file flag.         
        /// GF_UREUSE    (-3) Return the reusable space flag.         
        /// GF_UPURE     (-4) Return the pure fixed length records behaviors flag.         
        /// GF_UKEYDUP   (-5) Return the keys do not have to be unique flag.         
        /// GF_UDUPKEY   (-6) Return the keys have to be unique flag.         
        /// GF_UIDXALL   (-7) Return the key part of C-tree data records required flag.         
        /// GF_UALLOW    (-8) Return the key part of C-tree data records may be not added flag.         
        /// GF_UCPRFX    (-9) Return the prefix or suffix code for CMODE prefix/suffix mode.         
        /// GF_UCLIB    (-10) Return the codelibrary code for CMODE codelibrary mode.         
        /// GF_UPRQ     (-11) Return the indexing flag for bottom-up or top-down index scans.         
        /// GF_UNKEEP   (-14) Return the data time stamp flag.         
        /// GF_UAAC     (-15) Return the auto add connection flag.         
        /// GF_UFXRL    (-16) Return the fixed length record lock code.         
        /// GF_UVFXRL   (-17) Return the variable length record lock code.         
        /// GF_UXTD     (-18) Return the extended file open mode code.         
        /// GF_UHDRUS   (-20) Return the use header defined ownership flag. Use GF6_UCSORTID to obtain the value.</param>
        /// <returns>A returned value greater than -1 indicates that the requested value from the specified C-tree file was successfully obtained. 
        /// A non-zero returned value is the C-tree isam error code, and is defined in the C-tree file specified in the regid parameter. 
        /// If the file is not valid, &lt;-1 is returned.
        /// </returns>
        public static long GetCtFileInfo(short filno, GETFIL_MODE mode) { return GETFIL(filno, (short)mode); }

        /// <summary>
        /// Get a pointer to the file header for a specified data file. tstfnm()
        /// is intended to return a pointer to the actual file header, so that its contents can
        /// be viewed directly, or updated. Access to file header information
        /// is provided to help users do necessary administrative things when
        /// interrogating or updating files via an ISQL session.
        /// </summary>
        /// <param name="filno"> File Number. Should not be zero.</param>
        /// <returns>
        /// Upon successfully obtaining a pointer to the header for the specified file, a pointer to the wfils structure is returned. 
        /// On unsuccessful completion of the function a NULL is returned. This function is the Win32 DLL equivalent of the C-tree.
        /// function tstfnm
        /// </returns>
        public static unsafe wfils* GetCtFileHeader(short filno) { return tstfnm(filno, 0); }

        /// <summary>
        /// Get a pointer to the indexfile header for a specified data file. This function
        /// is intended to return a pointer to the actual file header, so that its contents can
        /// be viewed directly, or updated. Access to file header information
        /// is provided to help users do necessary administrative things when
        /// interrogating or updating files via an ISQL session.
        /// </summary>
        /// <param name="filno">Data file number. Should not be zero. </param>
        /// <returns>
        /// Upon successfully obtaining a pointer to the header for the specified file, a pointer to the wfils structure is returned. 
        /// On unsuccessful completion of the function a NULL is returned. This function is the Win32 DLL equivalent of the C-tree
        /// function tstifnm
        /// </returns>
        public static unsafe wfils* GetCtIndexHeader(short filno) { return tstifnm(filno); }

        /// <summary>
        /// Get the current Veltalin API context handle (the value returned by RegisterVeltalin) 
        /// for the current thread (actually, always the current connection). If the connection 
        /// was never registered, a NULL is returned.
        /// </summary>
        /// <param name="regid"> (In): Optional Registration ID to identify this C-tree Installation</param>
        /// <returns>A void pointer, the address of the registration structure or NULL
        /// if the specified server was not registered by this connection.</returns>
        public static unsafe void* GetVeltalinPointer(string regid) { return GETCTREE(regid); }
        /// <summary>
        /// Get the size parameter for rebuilds, used for memory based index rebuilds
        /// </summary>
        /// <returns>The rebuild memory size in bytes</returns>
        public static uint GetRebuildMemory() { return ctGetRebuildMemory(); }

        /// <summary>
        /// Load an index tree node node from a file into a buffer
        /// </summary>
        /// <param name="lokind">&gt; 0 lock for insert or delete or write; &lt;= 0 lock for read or skip
        /// also passed to EXCTNOD81, if that is called</param>
        /// <param name="node">actual block number of the node to get (64 bit)</param>
        /// <param name="knum">index file handle</param>
        /// <returns>pointer to the buffer that contains the node; NULL if there is an error and always on 16 bit systems.</returns>
        public static unsafe trebuf* CtGetNod81(int lokind, ulong node, wfils* knum)
        {
            // The 64-bit block number is split into the high and low 32-bit words that the native
            // routine expects. The cast to int keeps only the low 32 bits. For example, node
            // 0x100000005 is passed as hw 1 and node 5.
            return ctgetnod81(lokind, (int)(node >> 32), (int)node, knum);
        }

        /// <summary>
        /// Read a subordinate tree node node from a file into a buffer, from a specified element in a node
        /// </summary>
        /// <param name="phw">on input:
        /// - the high word of the deferencing node
        /// - set to zero if not dereferencing from the cache, i.e. for a physical data record number (64 bit)
        /// on output:
        /// - the high word of the dereferenced mode
        /// - set to zero if there was an error</param>
        /// <param name="buffer">pointer to the cache buffer containing the node to be dereferenced</param>
        /// <param name="elm">index of the element in the node to use to dereference. -1 for the first node, nod81wnxt if external node following the current node chain.</param>
        /// <returns>the block number of the external node to get; the next part of the key value for an internal node; the record number for a leaf node</returns>
        public static unsafe int DrnPnt81(int* phw, trebuf* buffer, int elm)
        {
            return drnpnt81(phw, buffer, elm);
        }

        /// <summary>
        /// Read a subordinate tree node node from a file into a buffer, from a specified element in a node.
        /// </summary>
        /// <param name="phw">on input:
        /// - the high word of the dereferencing node
        /// on output:
        /// - the high word of the dereferenced mode
        /// - set to zero if there was an error</param>
        /// <param name="buffer">pointer to the cache buffer containing the node to be dereferenced</param>
        /// <param name="elm">index of the element in the node to use to dereference. -1 for the first node, nod81wnxt if external node following the current node chain.</param>
        /// <returns>the block number of the external node to get; the next part of the key value for an internal node; the record number for a leaf node</returns>
        public static unsafe int NodPnt81(int* phw, trebuf* buffer, int elm)
        {
            return nodpnt81(phw, buffer, elm);
        }

        /// <summary>
        /// Exclusively control a node.
        /// </summary>
        /// <param name="buffer">pointer to the buffer to control; if buffer is NULL exclusive control is released on all buffers held by tran</param>
        /// <param name="elm">the buffer element to use (-1 for normal first 16-bits of block number)</param>
        /// <param name="phwt">high word of block, used when element is two or more (-1 for if only first 16-bits are to be udpated); returns high word of block, if any, in all cases. set to 0 on upgrade to exclusive error or type mismatch or block not found</param>
        /// <param name="ptran">transaction to attach to, or null</param>
        /// <returns>The block number, possibly previously 0; -1 if the buffer is cancelled or the number changed because of a brk end, check for loss of exclusive control; 0 on an error.  check nodltratfrom ccode for last error
        /// on upgrade to exclusive error or type mismatch or block not found, phwt is also set to 0.</returns>
        public static unsafe uint CtElmExc81(trebuf* buffer, int elm, int* phwt, uint* ptran)
        {
            return ctelmexc81(buffer, elm, phwt, ptran);
        }

        /// <summary>
        /// Return a pointer to the key stored in buffer
        /// </summary>
        /// <param name="buffer">pointer to the buffer to control; if buffer is NULL exclusive control is released on all buffers held by tran</param>
        /// <param name="elm">the buffer element to use (-1 for normal first 16-bits of block number)</param>
        /// <returns>pointer to the first key in the buffer, if buffer is a leaf node; pointer to the current key in the buffer, if buffer is an internal node; NULL otherwise (for example, for a data node).</returns>
        public static unsafe sbyte* ValPnt(trebuf* buffer, int elm)
        {
            return valpnt(buffer, elm);
        }

        /// <summary>
        /// This function gets the 2 byte unsigned block number "high word". 
        /// </summary>
        /// <returns>
        /// The highword, which changed to a value fewer than 16 bits.
        /// The low word can be determined by dividing it by the returned high words (typecasting both to 16 bits).
        /// </returns>
        public static int GetHighWord() { return ctGETHGH(); }

        /// <summary>
        /// Retrieves the IFIL definition of a data file into a buffer.
        /// </summary>
        /// <param name="datno">File number</param>
        /// <param name="buflen">Length of the buffer</param>
        /// <param name="bufptr">Buffer for the persistent (i.e. never uninitialized) file pointer</param>
        /// <returns>1 if a pointer is returned in bufptr
        /// 0 if no pointer is returned (all release functions taken care of inside)
        /// negative isam error if files has an error opening.</returns>
        public static unsafe int GetIfil(short datno, int buflen, void* bufptr)
        {
            return GETIFIL(datno, buflen, bufptr);
        }

        /// <summary>
        /// Copy a null-terminated string containing the normal name of a member of a superfile. This routines works even
        /// if the passed file number is not for a superfile, but only if the member number passed is 1. Members of
        /// vstruct, however, will have a member number greater than 1.
        /// </summary>
        /// <param name="filno">the file number (superfile or not) of the file to find a name for</param>
        /// <param name="nambuf">the buffer that will receive the name</param>
        /// <param name="buflen">the length of the buffer pointed to by nambuf</param>
        /// <param name="member_no">the one-based number of the member for which the name is required; for anything but a superfile member must be 1</param>
        /// <returns>the length of the string name without the trailing null byte. if zero, error condition; check ccode; if ccode is LONGKY (36), the buffer was too small</returns>
        public static unsafe short GetMemberName(short filno, void* nambuf, int buflen, short member_no)
        {
            return GETMNAME(filno, nambuf, buflen, member_no);
        }

        /// <summary>
        /// Get the normal name of an already-open C-tree file.
        /// </summary>
        /// <param name="filno">file number</param>
        /// <param name="nambuf">where the name should be copied; be sure the array is STRMAX characters; while STRMAX is long enough for all C-tree names, and buffer overflows are protected against, this function silently truncates names longer than STRMAX-1</param>
        /// <param name="buflen">size of buffer (ignored unless USE_VARLENGTH_FILENAMES is on)</param>
        /// <param name="mode">NAM_FC = forced close open name, good for error reporting, but the file is not necessarily open NAM_OPN = greater than zero, normal looks up the file table NAM_WHICH = used by complex tables, instead of the current file number, uses the file number of the current key number</param>
        /// <returns>length of name as copied, possibly truncated; zero if file cannot be found. Check CCODE for the error</returns>
        public static unsafe short GetName(short filno, void* nambuf, int buflen, short mode)
        {
            return GETNAM(filno, nambuf, buflen, mode);
        }

        /// <summary>
        /// Retrieves the extended create block of a file.
        /// </summary>
        /// <param name="filno">File number</param>
        /// <param name="pxcreblk">Receives the extended create block</param>
        /// <returns>The result of the native call</returns>
        public static unsafe int GetXCREBLK(short filno, xCREblk* pxcreblk)
        {
            return GETXCREBLK(filno, pxcreblk);
        }

        /// <summary>
        /// Initializes C-tree for use with ISAM, the buffer support, 
        /// 		file number support and the sector size. 
        /// 		This group of values are the required resources that allow the 
        ///			client/server system to manage the communications and work 
        ///			done at both ends of the link. The buffers are used to optimize 
        ///			the performance and build the process line between the client 
        ///			and the server.  Failure to open the C-tree ISAM system could indicate 
        ///			that the memory is too small to honor the request of the larger open 
        ///			buffers for caching of the C-tree files. Adjusting the buffers by making 
        ///			them smaller may allow the system to obtain enough memory to start the ISAM environment.
        /// 		Uses 10 buffers, 10 files and a sector size of 16.
        /// </summary>
        /// <returns>
        /// A return value of zero indicates that the operation was successful.
        /// A non-zero returned value is the isam error value.
        /// </returns>
        public short InitISAM()
        {
            // Init must run before INTISAM; if the key check fails it throws, and INTISAM is not
            // called. This overload is an instance method and always uses 10 buffers, 10 files and
            // sector size 16.
            Init();
            return INTISAM(10, 10, 16);
        }
        public static short InitISAM(short bufs, short fils, short sect)
        {
            // The key check runs before the native initialization. Any exception from it reaches
            // the caller, and no ISAM state is created.
            Init();
            return INTISAM(bufs, fils, sect);
        }
        public static short InitISAMXtd(string userId, string userPassword, string serverName)
        {
            // The key check runs before INTISAMX. The fixed arguments are 10 buffers, 10 files,
            // sector size 16, 10 CTDBA buffers and user profile 0.
            Init();
            Init();
            return INTISAMX(10, 10, 16, 10, 0, userId, userPassword, serverName);
        }


        /// <summary>
        /// Initializes C-tree for use with ISAM, the buffer support and file 
        /// 		number support, the sector size, the number of CTDBA() buffers, 
        /// 		which security profile was set up on the server, a username and password, 
        /// 		and optionally a server name (alias). 
        /// 
        /// 		<para>Specify a user profile in userprof. The ISAM library must be</para>
        /// 		<para>initialized with this API call to initialize use of a particular</para>
        /// 		<para> user profile. If ctdbaSETUSER() is called instead, the ISAM library</para>
        /// 		<para>will use the default user profile and an error will result unless</para>
        /// 		<para>the default user profile has been added (as it usually exists) and</para>
        /// 		<para>the password guess attempts were appropriate. The values allowed for</para>
        /// 		<para>userprof are:</para>
        /// 
        /// 		<para>0 (DbaUserProfileDefault) - Uses the default user profile that</para>
        /// 		<para>already exists. The default user profile always exists,</para>
        /// 		<para>may be reset to having no login credentials (eg., usid, uspw),</para>
        /// 		<para>and cannot be removed.</para>
        /// 
        /// 		<para>1 (DbaProfileMember) - Is used with a security profile that</para>
        /// 		<para>has been set up by the administrator. It passes a user id</para>
        /// 		<para>and password to the security server, which can assume a</para>
        /// 		<para>particular level of privilege based upon which usid and uspw were given.</para>
        /// 
        /// 		<para>2 (DbaProfileGroup) - This is a group id that the</para>
        /// 		<para>administrator establishes to have a level of security like a user,</para>
        /// 		<para>but which multiple people can share while running unique programs that</para>
        /// 		<para>serve different users.</para>
        /// 
        /// 		<para>3 (DbaProfileProg) - This is used when logging in for program use.</para>
        /// 		<para>It is root level access to the files for the purpose of</para>
        /// 		<para>accommodating log entries.</para>
        /// 
        /// 		<para>ctSUPERUSER(1) - Like a program login, but has root-level access</para>
        /// 		<para>for purposes of managing the user profiles in the security server.</para>
        /// 
        /// 		<para>Specify a valid userid and corresponding password for the userid. If a</para>
        /// 		<para> user profile is being used as set by the administrator, the userid</para>
        /// 		<para> specified must be valid or the connection is denied. Similarly, if the</para>
        /// 		<para>password does not match the userid, the connection is denied. In standalone</para>
        /// 		<para>mode (no server name specified), the userid can be blank and the password can</para>
        /// 		<para>contain anything you want.</para>
        /// 
        /// 		<para>The servname is only specified when a user needs to choose which server he</para>
        /// 		<para>wants to connect to. When a server name is not specified and requests</para>
        /// 		<para>for operations occur against the network, an error is generated indicating</para>
        /// 		<para>the server was not specified. When specifying a server name,</para>
        /// 		<para>all that is required is the npname (<em>not</em> the network address based on</para>
        /// 		<para>protocol pipe extensions).</para>
        /// 
        /// 		<para>The value set in userid, userword and servname are limited to 10 characters each.</para>
        /// 
        /// 		<para>Must call ctdbaSETUSER to register the user id and password.</para>
        /// 		<ul>
        /// 			<li><code>SUPERUSER </code>use 1</li>
        /// 			<li>DbaUserProfileDefault use 0, empty user id and password</li>
        /// 			<li>DbaProfileMember use 1</li>
        /// 			<li>DbaProfileGroup use 2</li>
        /// 			<li>DbaProfileProg use 3</li>
        /// 		</ul>
        /// 
        /// </summary>
        /// <param name="bufs">Number of cache buffers (must be at least 4)</param>
        /// <param name="fils">Maximum number of open C-tree files</param>
        /// <param name="sect">Sector size in bytes</param>
        /// <param name="dbufs">Number of CTDBA() buffers (minimum sique to allow some level of automatic adjustment by C-tree, default is 10.</param>
        /// <param name="userProf">User profile to generate a login security verification. See the user level equates for possible values.</param>
        /// <param name="userId">User ID that the administrator can use to identify this application for security purposes</param>
        /// <param name="userPassword">Password corresponding to the userid</param>
        /// <param name="serverName">Server to which you want to connect (npname only)</param>
        /// <returns>A 0 indicates success, a non-zero value returned is the C-tree isam error value.</returns>
        public static short InitISAMXtd(short bufs, short fils, short sect,
                                        short dbufs, USER_PROF userProf, string userId, string userPassword, string serverName)
        {
            // The key check runs before INTISAMX. userProf is narrowed to short because the native
            // signature takes a 16-bit profile code.
            Init();
            return INTISAMX(bufs, fils, sect, dbufs, (short)userProf, userId, userPassword, serverName);
        }

        /// <summary>
        /// Lock a single data record in server internal memory.
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <param name="lokmod">Lock mode, one of the following equates
        /// LP_NOWAIT (0x0001) Dont' wait for a lock to clear if the record is locked. Return an error instead.
        /// LP_READ_no_wait (0x0002) No wait for a lock as previously described and don't return the record in the buffer.         // LP_RE_READ (0x0004) Wait for a lock if the record is locked, but update the buffer with the current record.             
        /// LP_WAIT | LP_READ (0) The default, wait for a lock to clear if the record is locked and update data in the buffer.         
        /// 
        /// LP_LAZY (0) wait for the lock and retrieve record (DEPRECATED use LP_WAIT | LP_READ)        
        /// LP_LAZY_no_DATA (-2) do not wait for the lock and do not retrieve record (DEPRECATED use LP_NO_WAIT)         
        /// LP_BRWSE_no_wait_LOCK_both (0x7401) none of the LP_ options above return the current record; this case does (0x0005 no wait and update buffer).         
        /// LP_BROWSE_no_wait_LOCK_READ (0x0005) No wait for a lock as previously described and return the record in the buffer.         
        /// LP_BROWSE_WAIT_USE_INFO (0x0003) Wait for a lock if the record is locked, and return the record in the buffer.         
        /// LP_BROWSE_NOWAIT_NOREAD (0x0001) No wait for a lock as previously described and don't return the record in the buffer.         
        /// LP_BROWSE_NOLOCK_READ (0x0004) No lock and return the current record.         
        /// LP_UNLOCK (1) unlock the record (lokmod &lt;= LP_UNLOCK)         
        /// LP_WAIT (0x0200) optional look-ahead buffer retrieval         
        /// LP_ISLTU_1 (0x0400)
        /// LK_NOLOCK (0x100) optional new hook for intermezzo such that no lock can be given with create sp only
        /// </param>
        /// <param name="recbyt">Record Lock Offset. Indicates the offset in bytes of the beginning of the particular data record to be locked in the data file.
        /// This offset must correspond to the offset of a record, thus one of those returned from AddRecord
        /// </param>
        /// <returns> A returned value of zero indicates that the data record was successfully locked. 
        /// A non-zero returned value is the C-tree isam error code, and is defined in the C-tree file specified in the regid parameter.
        /// </returns>
        public static short LockCtData(short datno, short lokmod, int recbyt) { return LOKREC(datno, lokmod, recbyt); }

        /// <summary>
        /// Lock all C-tree records in server internal memory.
        /// </summary>
        /// <param name="lokmod"> Lock mode, one of the following equates
        /// 	LP_NOWAIT (0x0001) Dont' wait for a lock to clear if the record is locked. Return an error instead.
        /// 	LP_READ_no_wait (0x0002) No wait for a lock as previously described and don't return the record in the buffer.         // LP_RE_READ (0x0004) Wait for a lock if the record is locked, but update the buffer with the current record.         
        /// 	LP_WAIT | LP_READ (0) The default, wait for a lock to clear if the record is locked and update data in the buffer.         
        /// 
        /// 	LP_LAZY (0) wait for the lock and retrieve record (DEPRECATED use LP_WAIT | LP_READ)        
        /// 	LP_LAZY_no_DATA (-2) do not wait for the lock and do not retrieve record (DEPRECATED use LP_NO_WAIT)         
        /// 	LP_BRWSE_no_wait_LOCK_both (0x7401) none of the LP_ options above return the current record; this case does (0x0005 no wait and update buffer).         
        /// 	LP_BROWSE_no_wait_LOCK_READ (0x0005) No wait for a lock as previously described and return the record in the buffer.         
        /// 	LP_BROWSE_WAIT_USE_INFO (0x0003) Wait for a lock if the record is locked, and return the record in the buffer.         
        /// 	LP_BROWSE_NOWAIT_NOREAD (0x0001) No wait for a lock as previously described and don't return the record in the buffer.         
        /// 	LP_BROWSE_NOLOCK_READ (0x0004) No lock and return the current record.         
        /// 	LP_UNLOCK (1) unlock the record (lokmod &lt;= LP_UNLOCK)         
        /// 	LP_WAIT (0x0200) optional look-ahead buffer retrieval         
        /// 	LP_ISLTU_1 (0x0400)
        /// 	LK_NOLOCK (0x100) optional new hook for intermezzo such that no lock can be given with create sp only</param>
        /// <returns>A returned value of zero indicates that all requested data records were successfully locked. 
        /// A non-zero returned value is the C-tree isam error code, and is defined in the C-tree file specified in the regid parameter.
        ///</returns>
        public static short LockISAM(short lokmod) { return LKISAM(lokmod); }

        /// <summary>
        /// Returns the current number of key entries in the specified C-tree file.
        /// </summary>
        /// <param name="filno"> File Number</param>
        /// <returns>IdxEnt returns a count of the number of entries or -1 if an error occurs. The number of entries is available even if the file was not opened in a counted mode environment.</returns>
        public static int NbrOfKeyEntries(short filno) { return IDXENT(filno); }
        /// <summary>
        /// Returns the approximate number of records in a specified C-tree file.
        /// </summary>
        /// <param name="filno"> File Number</param>
        /// <returns>DatEnt returns a count of the approximate number of entries or -1 if an unresolvable error occurs. This number is computed using the file extent size as well as end-of-file values and may not be exact for the encrypted data files. For exact record numbers, use the SUM-CTDATENT-RECS keyword in a CREATE-TABLE statement or call the C-API functions Reccnt or Reccnt64.</returns>
        public static int NbrOfRecords(short filno) { return DATENT(filno); }
        /// <summary>
        /// Open an existing C-tree data file and any associated index files supplying the key blocking, compressing, and TPREIMG properties.
        /// </summary>
        /// <param name="fileNo"> The file number referencing the C-tree files. The file number can be in the range of values between 0 and one less than the maximum number of files specified. 
        /// In order to call the function the fileNo variable must be set before the call. Be sure to note the file's corresponding Id value to use in future calls.</param>
        /// <param name="fileName"> The filename must be a pointer to a null (\0) terminated string with an optional leading/trailing "in-band" 
        /// escape character referencing the name of the file to be opened. The full path description can be entered, for example, to make a connection to a C-tree 
        /// Client/Server enable DBMS system, or a simple file name can also be entered. 
        /// If the file cannot be found in the specified path, C-tree APIx respond with an proper isam error that can later be obtained through a call to IsamErrorCode. 
        /// FIO buffered data session can open the data and index files for a specified ISAM/SCISAM file
        /// </param>
        /// <param name="fileMode"> 
        /// The permission mode of the data file. The equates for this value are:
        /// ctREADONLY (1) read-only access file already exists.
        /// ctEXCLUSIVE (2) open C-tree file for exclusive use. Other users not allowed access.
        /// ctVERIFY (4) open for read access with verification. File already exists.         // ctGUARANTEED (8) open with guaranteed record writes.             
        /// ctLOADFAST (16) preallocate unused index blocks with NULL keys and skip optimizations in order to perform a fast data file load.             
        /// ctLOADSAFE (32) disable preallocation and skip optimizations in order to use the least amount of disk space during a data file load.             
        /// ctSTARTEND (64) open with start and end extents preallocated (default, optimized for load performance).             
        /// ctSTARTONLY (128) open with only start extents preallocated.             
        /// ctENDONLY (256) open with only end extents preallocated.             
        /// ctMATX112 (512) open with MicroFocus emulation for COMP-3 keys (creates new files in MicroFocus key attribute sequence).             
        /// ctFASTNDX (1024) open with fast index growth (preallocate index asynchronously as needed).             
        /// ctSAFENDX (2048) open with deferred index growth (preallocate index synchronously as needed).             
        /// ctTRUNCATE (4096) open new files with truncate access.             
        /// ctLIBCHK (16384) C-tree will check fileMode to determine if a file must be decrypted with a codelibrary based upon the fileMode it was created with.             
        /// ctLZW (32768) open/create using LZW compression*             
        /// ctLZX (65536) open/create using LZX compression**             
        /// ctBTRIEVE (131072) force use of Pervasive.SQL (Btrieve) file format.             
        /// ctAESEK (536870912) use for AES 256 encrypted files	
        /// ctAESDK (1073741824) use for AES 256 encrypted files	
        /// ctAESDKEK (2147483648) use for AES 256 encrypted files	
        /// ctAESDK64 (4294967296) use for AES 256 encrypted files	
        /// ctAESEK128 (8589934592) use for AES 256 encrypted files	
        /// ct128 (16777216) open with 128 byte header.             
        /// ctV10  (33554432) open in version 11 maximum format.             
        /// ctSHR (0) share writes.             
        /// ctV6 (0x2000000)) V6.6 file format.
        /// 
        /// ctAESEK
        /// ctAESDK
        /// ctAESDKEK
        /// ctAESDK64
        /// ctAESEK128
        /// ctVERIFY
        /// ctEXCLUSIVE
        /// ctLOADFAST
        /// ctTRUNCATE
        /// ctSTARTEND
        /// ctSTARTONLY
        /// ctENDONLY
        /// ctFASTNDX
        /// ctSAFENDX
        /// ctLOADSAFE
        /// ctREADONLY
        /// ctLZX
        /// ctLZW
        /// ctLIBCHK
        /// ctMATX112
        /// ctGUARANTEED
        /// ctBTRIEVE
        /// ctBLKENCRYP
        /// ctCOMPRESS
        /// ctCOMPRESSLZW
        /// ctCOMPRESSLZH
        /// ctCOMPRESSLZRW
        /// ctCOMPRESSLZSS
        /// ctCOMPRESSRL
        /// ctFPUTBUF
        /// ctTPREIMG
        /// ctDECTPREIMG
        /// ctHIDIDX
        /// ctHIDDAT
        /// ctTMPFIL
        /// ctOS2ACCR1
        /// ctUNIXFSYNC
        /// ctKEYBLOCK
        /// ctKEYBLOCKSHR
        /// ctKEYBLOCKSFX
        /// ctFAILDUP
        /// ctTMPINDX
        /// ctNOMKTMPIDX
        /// ctIDXSWAP
        /// ctIDXSIGN
        /// </param>
        /// <returns>
        /// A return value of less than zero indicates that the function was successful. That value is the file number. A value greater than or equal to zero 
        /// is the error code. All error codes in the range of 3xxxxxxx are reserved for ActiveX and ISAM use exclusively. All other error codes are standard C-tree API errors.
        /// </returns>
        public static short OpenCtFile(short fileNo, string fileName, FILE_MODE fileMode) { return OPNFIL(fileNo, fileName, (short)fileMode); }

        /// <summary>
        /// C-tree function to quickly block the files of interest into memory prior to opening them.
        /// </summary>
        /// <param name="fileName">File name. Data file name is just a simple file name (e.g., MYFILE). Or name can contain use of global variables;
        /// For example, if the environment variable FCPATH exists on the system and contains the value 'H:\DATAFILES' 
        /// Then the filnam name contains this value it will be replaced by C-tree and the filnam entry would be H:\DATAFILES\MYFILE.cbtr
        /// This function determines the file's total data use, and reserves contiguous blocks of the file so that a subsequent OPNFIL operation does not need to wait 
        /// while the file is opening. With ctFILBLK, there is no major delay in a uniform application flow opening a pre-blocked file.
        /// 
        /// List of subsequent associated index file values used by CNVBLK for the file inferred by filnam.
        /// NOTE: CNVBLK determines what the approximate cache footprint this file will require, and returns that value to ctFILBLK. 
        /// ctFILBLK adds this value to a residual total counter.
        /// 
        /// </param>
        /// <param name="blockMode"> File creation code. Pass FILE_CREATE (0) to use the data file's existing header information, 
        /// or pass the normal C-tree FILCRE mode codes to use those instead. filmod values from the C-tree API are provided next to their corresponding 
        /// FILE_CREATE synonym. </param>
        /// <returns>For CNVBLK, ctFILBLK adds a value to a running total, the return is either &lt;0 if there was an error, or zero</returns>
        public static int ctFileBlock(string fileName, BLKMODE blockMode) { return ctFILBLK(fileName, (int)blockMode); }

        /// <summary>
        /// Open a isam data file for delayed index generation. For large index files, maintaining the indices can be performed in a second process level lowering 
        /// the performance impact on the host executable activity. Call OPNFIL or OpenCtFile, to open the data file (filnam) and any associated index files.
        /// wfils pertinent information is updated, wfils values may not be correct until the database files have been closed.
        /// </summary>
        /// <param name="fileNo"> 
        /// The file number referencing the C-tree files. The file number can be in the range of values between 0 and one less than the maximum number of files specified.         
        /// In order to call the function the fileno variable must be set before the call. Be sure to note the file's corresponding Id value to use in future calls. 
        /// </param>
        /// <param name="fileName">The filename must be a pointer to a null (\0) terminated string with an optional leading/trailing "in-band" 
        /// escape character referencing the name of the file to be opened. The full path description can be entered, for example, to make a connection to a C-tree 
        /// Client/Server enable DBMS system, or a simple file name can also be entered. If the file cannot be found in the specified path, C-tree respond with an proper 
        /// isam error that can later be obtained through a call to IsamErrorCode. FIO buffered data session can open the data and index files for a specified ISAM/SCISAM file 
        /// </param>
        /// <param name="fileMode">
        /// The permission mode of the data file. The equates for this value are:          
        /// ctREADONLY (1) read-only access file already exists.             
        /// ctEXCLUSIVE (2) open C-tree file for exclusive use. Other users not allowed access.             
        /// ctVERIFY (4) open for read access with verification. File already exists.             
        /// ctGUARANTEED (8) open with guaranteed record writes.             
        /// ctLOADFAST (16) preallocate unused index blocks with NULL keys and skip optimizations in order to perform a fast data file load.             
        /// ctLOADSAFE (32) disable preallocation and skip optimizations in order to use the least amount of disk space during a data file load.             
        /// ctSTARTEND (64) open with start and end extents preallocated (default, optimized for load performance).             
        /// ctSTARTONLY (128) open with only start extents preallocated.             
        /// ctENDONLY (256) open with only end extents preallocated.             
        /// ctMATX112 (512) open with MicroFocus emulation for COMP-3 keys (creates new files in MicroFocus key attribute sequence).             
        /// ctFASTNDX (1024) open with fast index growth (preallocate index asynchronously as needed).             
        /// ctSAFENDX (2048) open with deferred index growth (preallocate index synchronously as needed).             
        /// ctTRUNCATE (4096) open new files with truncate access.             
        /// ctLIBCHK (16384) C-tree will check fileMode to determine if a file must be decrypted with a codelibrary based upon the fileMode it was created with.             
        /// ctLZW (32768) open/create using LZW compression*             
        /// ctLZX (65536) open/create using LZX compression**             
        /// ctBTRIEVE (131072) force use of Pervasive.SQL (Btrieve) file format.             
        /// ctAESEK (536870912) use for AES 256 encrypted files	
        /// ctAESDK (1073741824) use for AES 256 encrypted files 	
        /// ctAESDKEK (2147483648) use for AES 256 encrypted files	
        /// ctAESDK64 (4294967296) use for AES 256 encrypted files	
        /// ctAESEK128 (8589934592) use for AES 256 encrypted files	
        /// ct128 (16777216) open with 128 byte header.             
        /// ctV10  (33554432) open in version 11 maximum format.             
        /// ctSHR (0) share writes.             
        /// ctV6 (0x2000000)) V6.6 file format.             
        /// ctAESEK
        /// ctAESDK
        /// ctAESDKEK
        /// ctAESDK64
        /// ctAESEK128
        /// ctVERIFY
        /// ctEXCLUSIVE
        /// ctLOADFAST
        /// ctTRUNCATE
        /// ctSTARTEND
        /// ctSTARTONLY
        /// ctENDONLY
        /// ctFASTNDX
        /// ctSAFENDX
        /// ctLOADSAFE
        /// ctREADONLY
        /// ctLZX
        /// ctLZW
        /// ctLIBCHK
        /// ctMATX112
        /// ctGUARANTEED
        /// ctBTRIEVE
        /// ctBLKENCRYP
        /// ctCOMPRESS
        /// ctCOMPRESSLZW
        /// ctCOMPRESSLZH
        /// ctCOMPRESSLZRW
        /// ctCOMPRESSLZSS
        /// ctCOMPRESSRL
        /// ctFPUTBUF
        /// ctTPREIMG
        /// ctDECTPREIMG
        /// ctHIDIDX
        /// ctHIDDAT
        /// ctTMPFIL
        /// ctOS2ACCR1
        /// ctUNIXFSYNC
        /// ctKEYBLOCK
        /// ctKEYBLOCKSHR
        /// ctKEYBLOCKSFX
        /// ctFAILDUP
        /// ctTMPINDX
        /// ctNOMKTMPIDX
        /// ctIDXSWAP
        /// ctIDXSIGN 
        /// </param>
        /// <returns> A returned value of zero indicates that the file was successfully opened. 
        /// A non-zero returned value is the C-tree isam error code, and is defined in the C-tree file specified in the regid parameter.
        /// Read-only files or records can be opened or read by any number of applications.
        /// New files can be created for update.
        /// If an existing file is opened for update, call CTUSER with UON and the record is added to the file and update with the next subsequent ADDREC.
        /// </returns>
        public static short OpenFileWithResource(short fileNo, string fileName, FILE_MODE fileMode) { return OPNRFIL(fileNo, fileName, (short)fileMode); }
        /// <summary>
        /// Open a isam data file with resource file. 
        /// </summary>
        /// <param name="fileNo"> 
        /// The file number referencing the C-tree files. The file number can be in the range of values between 0 and one less than the maximum number of files specified.         
        /// In order to call the function the fileno variable must be set before the call. Be sure to note the file's corresponding Id value to use in future calls. 
        /// </param>
        /// <param name="fileName">The filename must be a pointer to a null (\0) terminated string with an optional leading/trailing "in-band" 
        /// escape character referencing the name of the file to be opened. The full path description can be entered, for example, to make a connection to a C-tree 
        /// Client/Server enable DBMS system, or a simple file name can also be entered. If the file cannot be found in the specified path, C-tree respond with an proper 
        /// isam error that can later be obtained through a call to IsamErrorCode. FIO buffered data session can open the data and index files for a specified ISAM/SCISAM file 
        /// </param>
        /// <param name="fileMode">
        /// The permission mode of the data file. The equates for this value are:          
        /// ctREADONLY (1) read-only access file already exists.             
        /// ctEXCLUSIVE (2) open C-tree file for exclusive use. Other users not allowed access.             
        /// ctVERIFY (4) open for read access with verification. File already exists.             
        /// ctGUARANTEED (8) open with guaranteed record writes.             
        /// ctLOADFAST (16) preallocate unused index blocks with NULL keys and skip optimizations in order to perform a fast data file load.             
        /// ctLOADSAFE (32) disable preallocation and skip optimizations in order to use the least amount of disk space during a data file load.             
        /// ctSTARTEND (64) open with start and end extents preallocated (default, optimized for load performance).             
        /// ctSTARTONLY (128) open with only start extents preallocated.             
        /// ctENDONLY (256) open with only end extents preallocated.             
        /// ctMATX112 (512) open with MicroFocus emulation for COMP-3 keys (creates new files in MicroFocus key attribute sequence).             
        /// ctFASTNDX (1024) open with fast index growth (preallocate index asynchronously as needed).             
        /// ctSAFENDX (2048) open with deferred index growth (preallocate index synchronously as needed).             
        /// ctTRUNCATE (4096) open new files with truncate access.             
        /// ctLIBCHK (16384) C-tree will check fileMode to determine if a file must be decrypted with a codelibrary based upon the fileMode it was created with.             
        /// ctLZW (32768) open/create using LZW compression*             
        /// ctLZX (65536) open/create using LZX compression**             
        /// ctBTRIEVE (131072) force use of Pervasive.SQL (Btrieve) file format.             
        /// ctAESEK (536870912) use for AES 256 encrypted files 	
        /// ctAESDK (1073741824) use for AES 256 encrypted files	
        /// ctAESDKEK (2147483648) use for AES 256 encrypted files 
        /// ctAESDK64 (4294967296) use for AES 256 encrypted files		
        /// ctAESEK128 (8589934592) use for AES 256 encrypted files
        /// ct128 (16777216) open with 128 byte header.             
        /// ctV10  (33554432) open in version 11 maximum format.             
        /// ctSHR (0) share writes.             
        /// ctV6 (0x2000000)) V6.6 file format.             
        /// ctAESEK
        /// ctAESDK
        /// ctAESDKEK
        /// ctAESDK64
        /// ctAESEK128
        /// ctVERIFY
        /// ctEXCLUSIVE
        /// ctLOADFAST
        /// ctTRUNCATE
        /// ctSTARTEND
        /// ctSTARTONLY
        /// ctENDONLY
        /// ctFASTNDX
        /// ctSAFENDX
        /// ctLOADSAFE
        /// ctREADONLY
        /// ctLZX
        /// ctLZW
        /// ctLIBCHK
        /// ctMATX112
        /// ctGUARANTEED
        /// ctBTRIEVE
        /// ctBLKENCRYP
        /// ctCOMPRESS
        /// ctCOMPRESSLZW
        /// ctCOMPRESSLZH
        /// ctCOMPRESSLZRW
        /// ctCOMPRESSLZSS
        /// ctCOMPRESSRL
        /// ctFPUTBUF
        /// ctTPREIMG
        /// ctDECTPREIMG
        /// ctHIDIDX
        /// ctHIDDAT
        /// ctTMPFIL
        /// ctOS2ACCR1
        /// ctUNIXFSYNC
        /// ctKEYBLOCK
        /// ctKEYBLOCKSHR
        /// ctKEYBLOCKSFX
        /// ctFAILDUP
        /// ctTMPINDX
        /// ctNOMKTMPIDX
        /// ctIDXSWAP
        /// ctIDXSIGN 
        /// </param>
        /// <param name="fileword"> Each file in C-tree can have a password. The password does not need to be the same for all password-protected files. If a password is specified, it is stored inside the compressed file header. C-tree APIx can specify (fileword) which will be compared against the file's code to see if they match before opening or creating the file. Password comparison is based on the first 4 bytes being a match.</param>
        /// <returns>
        /// A returned value of zero indicates that the file was successfully opened. A non-zero returned value is the C-tree isam error code, 
        /// and is defined in the C-tree file specified in the regid parameter. Read-only files or records can be opened or read by any number of applications. 
        /// New files can be created for update. If an existing file is opened for update, call CTUSER with UON and the record is added to the file and update with the next subsequent ADDREC
        /// </returns>
        public static short OpenFileWithResourceXtd(short fileNo, string fileName, FILE_MODE fileMode, string fileword) { return OPNRFILX(fileNo, fileName, (short)fileMode, fileword); }

        /// <summary>
        /// Un-registers this thread from the server's registration server package array
        ///		<para>The server holds an array with a entry per connection that contains the file tables and resource structures for the client.</para>
        /// <para>When a client opens a file and resources, the system informs the server of this allocation.</para>
        /// <para>This registration establishes the array connection entry that is then used and updated by the server to</para>
        /// <para> provide resources and file access to that client.</para>
        /// </summary>
        /// <param name="regId"> Registration ID the program will use to gain services on behalf of an agent. The value regid is a package identification that is associated with any one C-tree session that is registered with the server.
        /// Think of the regid similar to a network identification. Make sure it can be traced to a related session id to get a complete picture of the agent and session running on far end.
        /// </param>
        /// <returns> 
        /// A return value indicates the regid upon successful connection. A 0 indicates a bad regid or no such entry in the server table (or no connection) for the regid
        /// </returns>
        public static short UnRegisterVeltalin(string regId) { return UNRCTREE(regId); }
        /// <summary>
        /// Updates a specified file header.
        /// </summary>
        /// <param name="filno"> File Number</param>
        /// <param name="hdrval"> Header Value, \Any number.</param>
        /// <param name="mode"> Operation Type, Contains one of the following enumerated values.
        /// 	PUTHDR1    (-1) place hdrval in user area of file header        
        /// 	PUTHDR2    (0) Do not use as hdrval.        
        /// 	PUTHDR3    (1) Place hdrval in the file write time.        
        /// 	PUTHDR4    (2) Report on the file header if verification is attempted.        
        /// 	PUTHDR5    (3) Maintain the key add/drop flag with hdrval; either 1 (to keep) or 0 (to drop)        
        /// 	PUTHDR6    (4) Use hdrval in the first (unique sort id) field of the user area</param>
        /// <returns>Zero on success, otherwise the C-tree isam error code</returns>
        public static short UpdateHeader(short filno, int hdrval, short mode) { return PUTHDR(filno, hdrval, mode); }
        /// <summary>
        /// Register this thread's use of the C-tree Veltalin API with the server
        /// </summary>
        /// <param name="regId"> Registration ID the program will use to gain services on behalf of an agent. The value regid is a package identification that is associated with any one C-tree session that is registered with the server.
        /// Think of the regid similar to a network identification. Make sure it can be traced to a related session id to get a complete picture of the agent and session running on far end.</param>
        /// <returns>Upon successful function completion a varying number is returned indicating which file table is currently going to be used. Error -1 returned if the specified server was already registered by this connection.</returns>
        public static short RegisterVeltalin(string regId) { return REGCTREE(regId); }
        /// <summary>
        /// Updates the current record of a data file and the current key of all the data file's associated indices.
        /// </summary>
        /// <param name="datno"> File Number</param>
        /// <param name="mode"> Operation type indicator. When a data record is read using the ISAM API, operation type must be specified. 
        /// The mode should be one of the following enumerated values.
        /// 	cter_LFIRST (1) - reset the first key in the index tree.        
        /// 	cter_LGREQ (2) - set the index files to the where the current record fields match the keys in the file having equal or greater values.        
        /// 	cter_LLAST (3) - reset to the last index tree key containing the record        
        /// 	cter_LNXEQ (4) - set to the next key where the current record fields match the keys in the file having equals values.         
        /// 	cter_LPREQ (5) - set to the preceding key where the current record fields match the keys in the file having equal values.         
        /// 	cter_LLTEQ (6) - set to where the current record fields match the keys in the file having less than or equal values.         
        /// 	cter_LNXT (7) - read the next or update the index file with the next </param>
        /// <returns> A returned value of zero indicates that the file was successfully updated. 
        /// A non-zero returned value is the C-tree isam error code, and is defined in the C-tree file specified in the regid parameter.
        /// </returns>
        public static short ResetRecord(short datno, RESET_MODE mode) { return UPDCURI(datno, (short)mode); }

        /// <summary>
        /// The SetCommProtocolOption function provides procedurally a capability that otherwise must be in place in the 
        /// system before the C-tree client software is started. This function can set error reporting options (to a limited 
        /// degree) as well as the name of the ISAM_OPTIONS file or SQL dictionary file to be used for a login session. The 
        /// contents of this string are limited to 254 characters.
        /// 
        /// It is important that this call be first used as the very first call to the Veltalin API. If C-tree APIs are called 
        /// before this call, the option will not be set as required and an compromised connection session may be the result.
        ///</summary>
        /// <param name="Text"> The character sequence in this parameter is up to 254 bytes in length and is null terminated. The Text parameter can contain one of the defined ABORT error reporting modes or a dictionary file name for login.</param>
        /// <param name="Option">
        /// The Option variable must contain one of the defined ABORT error reporting modes or the 
        /// API_DICTIONARY_MODE. Setting this to API_DICTIONARY_MODE tells Veltalin API to treat the Text input as the name to the 
        /// dictionary file that the client should attempt to use when opening SQL tables. Otherwise the Text parameter is ignored.
        /// </param>
        /// <returns>The result of the native call</returns>
        public static int SetCommProtocolOption(short Option, string Text) { return ctSetCommProtocolOption(Option, Text); }
        /// <summary>
        /// This function sets the 2 byte block number "high word" for logfile entries.
        /// Log files typically need extended blocking to accommodate larger data files often used with replication. 
        /// Standard 16-bit block numbers are adequate for 512 MB data file sizes. If the default high word is set to a non-zero value, 
        /// all subsequent function calls that require only the low 16-bit part of a block number need only pass in the 48-bit extended 
        /// number while allowing the low part of the block number to be zero (that is, assuming the current high word is the one desired).
        /// 
        /// The default log file high word is 1 so, as an example, a zero physical block # will have an 
        /// actual value of hex 100000000.
        /// </summary>
        /// <param name="highword">The new high word value of the 48-bit block numbers when the low word is zero.</param>
        /// <returns>The result of the native call</returns>
        public static int SetHighWord(int highword) { return ctSETHGH(highword); }

        /// <summary>
        /// Sets the path and mode used for the C-tree log files.
        /// </summary>
        /// <param name="path">Directory for the log files</param>
        /// <param name="mode">Log path mode</param>
        /// <returns>Zero on success, otherwise the C-tree isam error code</returns>
        public static short SetLogPath(string path, LOG_MODE mode)
        {
            // The enum is widened to int because the native SETLOGPATH takes an int mode. The
            // short return value is passed through unchanged.
            return (short)SETLOGPATH(path, (int)mode);
        }

        /// <summary>
        /// Establish a callback function to pass user defined feedback to the callback function.
        /// Specify a C-tree callback function.
        /// </summary>
        /// <param name="funcptr">A pointer to a callback function established and provided by the user. If
        /// feedback is not a normal function, the function must be defined as __stdcall. The callback function
        /// should have the prototype:<para>void __stdcall ( unsigned long filenum,</para>
        /// <para>unsigned long offset, char *text );</para> 
        /// </param>
        /// <param name="step">Frequency of callback calls
        ///
        /// For C-tree Plus enhanced v2 indexfile format, during index rebuilds, the step parameter specifies
        /// the frequency of the feedback callback's call. As the node blocks are processed, the callback 
        /// function will be called, if available, every step nodes. The first pass in index rebuilding is 
        /// where the data file is read to create the keys for each node. Callback function is called for every 
        /// step records. The second pass in index rebuilding is where each set of keys (for all indices) is 
        /// added to the index files and written to the data file in sorted order.
        ///
        /// For standard C-tree indexfile formats (iam), during the reconstruction of the index, 
        /// the step parameter specifies the frequency of the feedback callback's call. As the node blocks 
        /// are processed, the callback function will be called, if available, every step nodes. Or, when zero
        /// is specified, the callback function is called after each key or index file is rebuilt. Each callback
        /// provides textual information identifying where in the rebuild process that the completion of the
        /// nodes processed occurred.
        ///
        /// For C-tree Plus enhanced v2 indexfile format, index rebuilds and during indexing mode changes
        /// with verification (CMPIFILX) callback's passes the C-tree file number and the number of nodes used 
        /// in the index and the text description. 
        ///</param>
        /// <returns>
        /// A return value of zero indicates that the function was successful. A non-zero returned value is the C-tree error code, 
        /// and is defined in the C-tree file specified in the regid parameter. Uses ctFluext, and ctTrans.
        /// </returns>
        public static short SetCallbackOnRebuild([In()] mVeltalin.RebuildCallBack funcptr, [In()] ushort step)
        {
            // The delegate is marshalled to a native function pointer. The caller must keep a
            // reference to funcptr for as long as the native side may invoke it, because a
            // collected delegate leaves that pointer invalid.
            return SETCBRBL(funcptr, step);
        }

        /// <summary>
        /// Bytes to use in index rebuilding. The default is 500000 bytes. If set to zero
        /// the rebuild will use the default of 500000
        /// </summary>
        /// <param name="value">Desired minimum rebuild memory</param>
        public static void SetRebuildMemory(uint value) { ctSetRebuildMemory(value);}

        /// <summary>
        /// Set a temp directory for C-tree internal use (sorts, extents, rebuild, etc).
        /// </summary>
        /// <param name="path">Which path to set as the temp directory</param>
        public static void SetTempPath(string path) { ctSetCtTempDirName(path); }
        /// <summary>
        /// Sets an encryption type and size.
        /// </summary>
        /// <param name="mode">An encryption mode:
        /// ENCRYPTIONmODE.FAST --- CT_ENCRYPT_FASTENC 'F' Standard encryption option (Default)
        /// ENCRYPTIONmODE.SAFE --- CT_ENCRYPT_SAFEENC 'S' Enhanced encryption option (Slower) 
        /// ENCRYPTIONmODE.AES  --- CT_ENCRYPT_AES 'A' AES 128-bit encryption option
        /// ENCRYPTIONmODE.CODE --- CT_ENCRYPT_CODELIB 'C' Codelibrary encryption option
        /// </param>
        /// <param name="keylen">The length of code library to use, if the code lib mode is on.</param>
        /// <returns>Zero on success, otherwise the C-tree error code</returns>
        public static unsafe short SetEncryption(ENCRYPTION mode, int keylen)
        {
            // Enum.Format with "d" passes the enum's numeric value as a decimal string, so the
            // native routine receives the digits of the value and not its name. The key pointer is
            // always passed as null from here.
            return ctSETENCRYPT (Enum.Format (typeof (ENCRYPTION), mode, "d"), null, keylen);
        }

        /// <summary>
        /// Build superfile superstructures relative to the implied data file and index files.
        /// Must have been preceded by an opening of the superfile structure.
        /// </summary>
        /// <param name="filnam">File name. Data file name is just a simple file name (e.g., MYFILE). Or name can contain use of global variables;
        /// For example, if the environment variable FCPATH exists on the system and contains the value 'H:\DATAFILES' 
        /// Then the filnam name contains this value it will be replaced by C-tree and the filnam entry would be H:\DATAFILES\MYFILE.cbtr
        /// </param>
        /// <param name="fileword"> Each file in C-tree can have a password. The password does not need to be the same for all password-protected files. If a password is specified, it is stored inside the compressed file header. C-tree APIx can specify (fileword) which will be compared against the file's code to see if they match before opening or creating the file. Password comparison is based on the first 4 bytes being a match.</param>
        /// <returns>Zero on success, otherwise the C-tree error code</returns>
        public static short SuperfilePrepassXtd(string filnam, string fileword) { return CTSBLDX(filnam, fileword); }

        /// <summary>
        /// Closing a system queue
        /// </summary>
        /// <param name="queue">returned by an earlier call to ctSysQueueOpen()</param>
        /// <returns>A zero indicates success; a 1 indicates a bad handle</returns>
        public static int SysQueueClose(int queue) { return ctSysQueueClose(queue); }

        /// <summary>
        /// Return a raw-OS-specific count of the messages waiting in a queue
        /// </summary>
        /// <param name="queue">returned by an earlier call to ctSysQueueOpen()</param>
        /// <returns>The number of messages is returned; on a b ad handle -1</returns>
        public static int SysQueueCount(int queue) { return ctSysQueueCount(queue); }

        /// <summary>
        /// Opening or creating a system queue
        /// </summary>
        /// <param name="qname">name of queue; must be valid for the target OS</param>
        /// <param name="qmode">what kind of access or creation: QC_CREATE = create if not found, QC_OPEN = open only</param>
        /// <returns>A queue handle greater than zero if all is well; zero if it was created, so empty; -1 if no dice.</returns>
        public static int SysQueueOpen(string qname, int qmode) { return ctSysQueueOpen(qname, qmode); }

        /// <summary>
        /// Return in bytes the number a message that can be written to the queue (in other words, the maximum message length).
        /// </summary>
        /// <param name="queue">returned by an earlier call to ctSysQueueOpen()</param>
        /// <param name="timeout">maximum number of milliseconds to time out after on some implementations that need help</param>
        /// <returns>Number of bytes a message could be, zero is an error if 0 you must call sys_queue_close same as any other error</returns>
        public static int SysQueueMlen(int queue, int timeout) { return ctSysQueueMlen(queue, timeout); }

        /// <summary>
        /// Switches to the specified server's registration &amp; marks the data for the connection to use the specified server until the connection is reset.
        /// </summary>
        /// <param name="regId"> (In)</param>
        /// <returns>
        /// An unsigned number between 1 and the number of file streams specified at open time, a 0 (0x00) for none set for the regid. Bad or no regid (-1).
        /// 
        /// Mixed Linux versions (11.5.1 clients using no longer supported OPNRFIL digital signatures):  
        /// Probable cause: 
        /// Connections established using a previous version of C-tree but on a newer version of C-tree, and using the Connection's registered ids in another session. 
        /// In this case, the newer C-tree (9.2.4 release and after) would reject older versions of the client because of its changed the way pointers are being used; 
        /// the customer has chosen to not use the default mode that ignores the older version of session clients). This does not affect Windows platforms using C-tree, because of 
        /// the nature of registered ids for win/windows use, that is, the pointers are used in the same fashion as previous (9.2.3) versions.
        /// </returns>
        public static short SwitchVeltalin(string regId) { return SWTCTREE(regId); }

        /// <summary>
        /// The multi-thread package is not used by this library; nothing is initialized.
        /// </summary>
        /// <param name="numThreads">Number of concurrent threads (ignored)</param>
        /// <param name="Mode">Thread mode (ignored)</param>
        /// <returns>Always 0</returns>
        public static int ThrdInit(int numThreads, THREAD_MODE Mode) { return 0; }

        /// <summary>
        /// The multi-thread package is not used by this library; nothing is terminated.
        /// </summary>
        /// <returns>Always 0</returns>
        public static int ThrdTerm() { return 0; }

        /// <summary>
        /// The multi-thread package is not used by this library; nothing is attached.
        /// </summary>
        /// <returns>Always 0</returns>
        public static int ThrdAttach() { return 0; }

        /// <summary>
        /// The multi-thread package is not used by this library; nothing is detached.
        /// </summary>
        /// <returns>Always 0</returns>
        public static int ThrdDetach() { return 0; }

        /// <summary>
        /// Get C-tree file variable length of a specified record
        /// </summary>
        /// <param name="datno">File Number</param>
        /// <returns>A returned value greater or equal zero indicates that the variable length was successfully obtained. 
        /// A return of -1 indicates an error, call IsamErrorCode for more info. 
        /// Call this immediately after the getting the record that you need the variable length for.
        /// </returns>
        public static int VRecordLength(short datno) { return GETVLEN(datno); }

        /// <summary>
        /// This function returns the current Veltalin API context handle (the value returned by 
        /// RegisterVeltalin) for the current thread (actually, always the current connection). If the connection was never registered
        /// a NULL is returned. This function is used to confirm that a call to SwitchVeltalin was successful and to switch back to the
        /// prior active registration (hidden from the consumer). Information provided is only for convenience and administrative functions, 
        /// however the programmer is cautioned to not change the registered information for the connection returned.
        /// Note that the client does not automatic register a connection for a user so one must be registered prior to accessing 
        /// any C-tree files.
        /// 
        /// </summary>
        /// <returns>if the connection successfully registered to a server, the registration Id is returned as string. </returns>
        public static unsafe string WhichVeltalin() { return new string(WCHCTREE()); }

        /// <summary>
        /// Compares the public key of this wrapper assembly with that of the process entry
        /// assembly, and throws before any native initialization when they differ. Every InitISAM
        /// and InitISAMXtd overload calls this first, so a mismatch means INTISAM or INTISAMX is
        /// never reached.
        /// </summary>
        private static void Init()
        {
            try
            {
                int i;
                int pLen;
                byte[] mainPkt;
                byte[] execPkt;
                bool licensed;
                Assembly calling, execing;
                // This is the assembly that contains mVeltalin, meaning the wrapper itself, and not
                // the assembly of the code that called it.
                calling = Assembly.GetAssembly(typeof(mVeltalin));
                // GetEntryAssembly can return null, for example when the process was started by an
                // unmanaged host. In that case the null check below skips the comparison entirely.
                execing = Assembly.GetEntryAssembly();
                // The key comparison only runs when both assemblies are known. If either one is
                // null, Init returns without throwing.
                if (calling != null && execing != null)
                {
                    mainPkt = calling.GetName().GetPublicKey();
                    execPkt = execing.GetName().GetPublicKey();
                    // The lengths are compared before any byte, so the loop below never indexes
                    // past the end of the shorter array.
                    pLen = mainPkt.Length;
                    licensed = pLen == execPkt.Length;
                    // The loop condition includes licensed, so the scan stops at the first byte
                    // that differs.
                    for (i = 0; licensed && i < pLen; ++i)
                    {
                        if (mainPkt[i] != execPkt[i])
                            licensed = false;
                    }
                    // The exception propagates out of Init and out of the InitISAM overload that
                    // called it, so the ISAM layer is left uninitialized.
                    if (!licensed)
                        throw new Exception("Unlicensed DLL usage !!!\n" +
                                            "\n" +
                                            "Please contact TorraTra Corporation at http:\\\\www.torratra.example.");
                }
            }
            catch (Exception re)
            {
                throw re;
            }
        }
        /// <summary>
        /// The delegate is declared Cdecl to match the other native entry points. Its signature
        /// must match what the native rebuild code calls back with: a counter, an event type byte
        /// and an ANSI message.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void RebuildCallBack(uint counter, byte eventType, string message);
        /// <summary>
        /// The encoding is created once when the type is initialized, and it is shared by all
        /// static members.
        /// </summary>
        private static Encoding iso = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// This delegate is Cdecl and returns int to the native verifier. Its parameter layout must
        /// match the native callback exactly.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int VerifyErrorCallBack(ctVFERRINF vf, string msg);

        /// <summary>
        /// This is a Cdecl callback that takes a single message string and returns an int to the
        /// native caller.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int VerifyMessageCallBack(string message);

        /// <summary>
        /// Both arguments are signed bytes, so a percentage above 127 could not be represented in
        /// this signature.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate int VerifyProgressCallBack(sbyte opcode, sbyte pct);
    }
}
