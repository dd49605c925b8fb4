/*
 * Exposes the native bindings as public static wrappers grouped by area: file information,
 * resources, keyed and sequential record reads, initialization, files, indexes, threading and
 * superfiles. Most wrappers forward their arguments unchanged and return the native status,
 * casting enum arguments to short or int on the way. Where the native side wants an Int32 pointer
 * for a length or count, the wrapper copies a ref or out value into a local, passes its address
 * and copies it back, so callers never pin an int. Record and key buffers are raw RECBUF and
 * KEYBUF pointers that the caller must keep fixed for each call.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TorraTra.Isam
{
	partial class mVeltalin
	{
		#region file system functions

		/// <summary>
		/// Mode to GetCtFileInfo() method
		/// </summary>
		/// 
		public enum GETFIL_MODE : short
		{
			/// <summary>Get total length of data and index files</summary>
			MODE_FSIZE = 2
		}

		/// <summary>
		/// Both members have the value 0, so BLKFIL and FILBLK_SINGLE cannot be told apart at
		/// runtime, and ctFileBlock sends 0 for either.
		/// </summary>
		public enum BLKMODE
		{
			BLKFIL = 0,
			FILBLK_SINGLE = 0
		}

		/// <summary>
		/// Returns the 64-bit native result as is; MODE_FSIZE reaches the native side as the short
		/// 2.
		/// </summary>
		public static long GetCtFileInfo(short filno, GETFIL_MODE mode)
		{
			return GETFIL(filno, (short)mode);
		} //GETFIL

		/// <summary>
		/// Passes 0 as the second tstfnm argument and returns the wfils pointer without copying it,
		/// so the caller reads the native structure directly.
		/// </summary>
		public static unsafe wfils* GetCtFileHeader(short filno)
		{
			wfils* knum1 = tstfnm(filno, 0);
			return knum1;
		} //tstfnm

		public static unsafe wfils* GetCtIndexHeader(short filno)
		{
			wfils* knum1 = tstifnm(filno);
			return knum1;
		} //tstifnm

		public static unsafe void* GetVeltalinPointer(string regid)
		{
			return GETCTREE(regid);
		} //GETCTREE
		#endregion

		#region Connection
		/// <summary>
		/// Overloads the out-int GetVeltalinHandle in mVeltalinApi8Extension.cs; this one returns
		/// the raw GETCTREE pointer for regid, exactly as GetVeltalinPointer does.
		/// </summary>
		public static unsafe void* GetVeltalinHandle(string regid)
		{
			return GETCTREE(regid);
		}
		#endregion Connection

		#region Resources

		/// <summary>
		/// Unlike the array-returning GetResource overload, this one leaves resptr, the buffer and
		/// resmode to the caller and returns the full Int32 result without narrowing.
		/// </summary>
		public static unsafe int GetResource(short datno, void *resptr, void *bufptr, int bufsiz, short resmode)
		{
			return GETRES(datno, resptr, bufptr, bufsiz, resmode);
		} //GETRES

		/// <summary>
		/// The DATOBJ buffer and bufsiz are passed as given, so the caller sizes and pins the
		/// buffer.
		/// </summary>
		public static unsafe int GetDoda(short datno, int bufsiz, DATOBJ *bufptr, short mode)
		{
			return GETDODA(datno, bufsiz, bufptr, mode);
		}
		#endregion Resources

		#region Data Access Fieldtypes

		public static unsafe short GetEqualRecord(short keyno, KEYBUF *target, RECBUF *recptr)
		{
			return EQLREC(keyno, target, recptr);
		} //EQLREC

		public static unsafe short GetEqualOrLessRecord(short keyno, KEYBUF *target, RECBUF *recptr)
		{
			return LTEREC(keyno, target, recptr);
		} //LTEREC

		public static unsafe short GetEqualOrGreaterRecord(short keyno, KEYBUF *target, RECBUF *recptr)
		{
			return GTEREC(keyno, target, recptr);
		} //GTEREC

		/// <summary>
		/// plen goes in as the size of the buffer at recptr and comes back as whatever EQLVREC
		/// wrote. Because the local is seeded from plen and always copied back, plen is unchanged
		/// if the native side does not write it.
		/// </summary>
		public static unsafe short GetEqualVarRecord(short keyno, KEYBUF *target, RECBUF *recptr, ref int plen)
		{
			int plen1 = plen;
			// Same local-copy pattern. The caller's plen is passed in, and the
			// native result is returned.
			short res = EQLVREC(keyno, target, recptr, &plen1);
			plen = plen1;
			return res;
		} //EQLVREC

		public static unsafe short GetEqualOrGreaterVarRecord(short keyno, KEYBUF *target, RECBUF *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = GTEVREC(keyno, target, recptr, &plen1);
			plen = plen1;
			return res;
		} //GTEVREC

		public static unsafe short GetEqualOrLessVarRecord(short keyno, KEYBUF *target, RECBUF *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = LTEVREC(keyno, target, recptr, &plen1);
			plen = plen1;
			return res;
		} //LTEVREC

		/// <summary>
		/// Splits the 64-bit node: for 0x0000_0001_0000_0010, node &gt;&gt; 32 gives high word 1
		/// and (Int32)node gives low word 16. The Int32 cast keeps only the low 32 bits, so a low
		/// half of 0xFFFFFFFF reaches the native side as -1.
		/// </summary>
		public static unsafe trebuf *CtGetNod81(int lokind, ulong node, wfils *knum)
		{
			return ctgetnod81(lokind, (Int32)(node >> 32), (Int32)(node), knum);
		} //ctgetnod81

		/// <summary>
		/// bufadr arrives as an IntPtr and is cast to void*, so the caller must keep its buffer
		/// pinned or unmanaged; pretsiz is an out copy of the returned size.
		/// </summary>
		public static unsafe short CtIctio(int op_code, wfils *ctnum, int recbyt, IntPtr bufadr, int iosize, out int pretsiz)
		{
			int pretsiz1;
			short res = ictio(op_code, ctnum, recbyt, (void *)bufadr, iosize, &pretsiz1);
			pretsiz = pretsiz1;
			return res;
		} //ictio

		/// <summary>
		/// phw and buffer are passed straight through, so the caller supplies writable Int32
		/// storage and a trebuf from CtGetNod81.
		/// </summary>
		public static unsafe int DrnPnt81(int* phw, trebuf *buffer, int elm)
		{
			return drnpnt81(phw, buffer, elm);
		} //drnpnt81

		public static unsafe int NodPnt81(int* phw, trebuf *buffer, int elm)
		{
			return nodpnt81(phw, buffer, elm);
		} //nodpnt81

		public static unsafe uint CtElmExc81(trebuf *buffer, int elm, int* phwt, uint* ptran)
		{
			return ctelmexc81(buffer, elm, phwt, ptran);
		} //ctelmexc81

		/// <summary>
		/// The count comes back through the address of a local and is copied to the out parameter
		/// whatever the status is.
		/// </summary>
		public static unsafe short ctVerify(short keyno, out int pcnt)
		{
			int pcnt1;
			short res = ctVERIFY(keyno, &pcnt1);
			pcnt = pcnt1;
			return res;
		} //ctVERIFY

		public static unsafe int ctVerifyIndex(short keyno, ctvfyidxin* pvfyin, ctvfyidxout* pvfyout)
		{
			return ctVERIFYidx(keyno, pvfyin, pvfyout);
		} //ctVERIFYidx

		public static unsafe sbyte* ValPnt(trebuf *buffer, int elm)
		{
			return valpnt(buffer, elm);
		} //valpnt

		#endregion Data Access Fieldtypes

		#region Database and index Configuration

		/// <summary>
		/// Instance method, unlike the static overload; it calls INTISAM with bufs 10, fils 10 and
		/// sect 16, the same call OpenIsam makes.
		/// </summary>
		public short InitISAM()
		{
			return (INTISAM(10, 10, 16));
		}

		public static short InitISAM(short bufs, short fils, short sect)
		{
			return (INTISAM(bufs, fils, sect));
		} //INTISAM

		/// <summary>
		/// Uses the same defaults as InitISAM (bufs 10, fils 10, sect 16) plus dbufs 10 and
		/// userprof 0, and passes the three login strings through as marshalled copies.
		/// </summary>
		public static short InitISAMXtd(string userId, string userPassword, string serverName)
		{
			return (INTISAMX(10, 10, 16, 10, 0, userId, userPassword, serverName));
		}

		/// <summary>
		/// userProf is cast from USER_PROF to short for INTISAMX; the other values are passed
		/// unchanged.
		/// </summary>
		public static short InitISAMXtd(short bufs, short fils, short sect, short dbufs, USER_PROF userProf, string userId, string userPassword, string serverName)
		{
			return (INTISAMX(bufs, fils, sect, dbufs, (short)userProf, userId, userPassword, serverName));
		} //INTISAMX

		/// <summary>
		/// Gets the high word for the current file.  Used to allow for offsets in files beyond 2G,
		/// similar to seek_io.
		/// </summary>
		/// 
		public static int GetHighWord()
		{
			return ctGETHGH();
		} //ctGETHGH

		public static unsafe int GetIFileInfo(short datno, int buflen, void *bufptr)
		{
			return GETIFIL(datno, buflen, bufptr);
		} //GETIFIL

		public static unsafe short GetMembername(short filno, sbyte* nambuf, int buflen, short memberNo)
		{
			return GETMNAME(filno, nambuf, buflen, memberNo);
		} //GETMNAME

		public static unsafe short GetCtFilename(short filno, sbyte* nambuf, int buflen, GETNAM_MODE mode)
		{
			return GETNAM(filno, nambuf, buflen, (short)mode);
		} //GETNAM

		/// <summary>
		/// The local is a stack struct, so its address stays put without fixed; the out copy is
		/// made after the call whatever ret is.
		/// </summary>
		public static unsafe Int32 GetXCREblk(short filno, out xCREblk pxcreblk)
		{
			xCREblk pxcreblk1 = new xCREblk();
			Int32 ret = GETXCREBLK(filno, &pxcreblk1);
			pxcreblk = pxcreblk1;
			return ret;
		} //GETXCREBLK

		/// <summary>
		/// Sets encyrption mode for all ctSAM data access.   Specified keylen may
		/// be a minimum of 256, or as much as 16384.   In multi environment, all using
		/// clients must use the same keylen and mode.
		/// </summary>
		/// 
		public unsafe static short SetEncryption(ENCRYPTION mode, int keylen)
		{
			// Enum.Format with "d" turns the mode into its decimal text, so an ENCRYPTION value of
			// 3 is sent as the string "3". The key pointer is null and only keylen is passed.
			return ctSETENCRYPT(Enum.Format(typeof(ENCRYPTION), mode, "d"), null, keylen);
		} //ctSETENCRYPT

		#endregion Database and index Configuration

		#region Data Access operations

		/// <summary>
		/// Opens the set that GetNextRecordOffsetSet then walks with the same keyno; FreeSet or
		/// FreeAllSets releases it.
		/// </summary>
		public static unsafe short GetFirstRecordOffsetSet(short keyno, KEYBUF *target, RECBUF *recptr, short siglen)
		{
			return FRSSET(keyno, target, recptr, siglen);
		} //FRSSET

		public static unsafe short GetFirstRecordOffsetSetVarLen(short keyno, KEYBUF *target, RECBUF *recptr, short siglen, ref int plen)
		{
			int plen1 = plen;
			short res = FRSVSET(keyno, target, recptr, siglen, &plen1);
			plen = plen1;
			return res;
		} //FRSVSET

		public static unsafe short GetFirstRecord(short filno, RECBUF *recptr)
		{
			return FRSREC(filno, recptr);
		} //FRSREC

		public static unsafe short GetFirstVariableRecord(short filno, RECBUF *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = FRSVREC(filno, recptr, &plen1);
			plen = plen1;
			return res;
		} //FRSVREC

		public static unsafe short GetLastRecordOffsetSet(short keyno, KEYBUF *target, RECBUF *recptr, short siglen)
		{
			return LSTSET(keyno, target, recptr, siglen);
		} //LSTSET

		/// <summary>
		/// Takes sbyte pointers instead of KEYBUF and RECBUF, unlike GetFirstRecordOffsetSetVarLen,
		/// so callers pass raw byte buffers here.
		/// </summary>
		public static unsafe short GetLastRecordOffsetSetVar(short keyno, sbyte *target, sbyte *recptr, short siglen, ref int plen)
		{
			int plen1 = plen;
			short res = LSTVSET(keyno, target, recptr, siglen, &plen1);
			plen = plen1;
			return res;
		} //LSTVSET

		public static unsafe short GetLastRecord(short filno, RECBUF *recptr)
		{
			return LSTREC(filno, recptr);
		} //LSTREC

		public static unsafe short GetLastVariableRecord(short filno, RECBUF *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = LSTVREC(filno, recptr, &plen1);
			plen = plen1;
			return res;
		} //LSTVREC

		public static unsafe short GetNextRecordOffsetSet(short keyno, RECBUF *recptr)
		{
			return NXTSET(keyno, recptr);
		} //NXTSET

		/// <summary>
		/// Also takes a raw sbyte record pointer, unlike GetNextRecordOffsetSet; plen gets the same
		/// in/out local copy.
		/// </summary>
		public static unsafe short GetNextRecordOffsetSetVar(short keyno, sbyte *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = NXTVSET(keyno, recptr, &plen1);
			plen = plen1;
			return res;
		} //NXTVSET

		public static unsafe short GetNextRecord(short filno, RECBUF *recptr)
		{
			return NXTREC(filno, recptr);
		} //NXTREC

		public static unsafe short GetNextVariableRecord(short filno, RECBUF *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = NXTVREC(filno, recptr, &plen1);
			plen = plen1;
			return res;
		} //NXTVREC

		/// <summary>
		/// Gets the number of entries in the index file.
		/// </summary>
		/// 
		public static Int32 NbrOfKeyEntries(short filno)
		{
			return (IDXENT(filno));
		} //IDXENT

		/// <summary>
		/// Gets the number of records in a data file.
		/// </summary>
		/// 
		public static Int32 NbrOfRecords(short filno)
		{
			return (DATENT(filno));
		} //DATENT
		#endregion Data Access operations

		#region Files

		/// <summary>
		/// FILE_MODE is cast to short; the fileNo passed here is the number that CloseCtFile and
		/// the record calls use afterwards.
		/// </summary>
		public static short OpenCtFile(short fileNo, string fileName, FILE_MODE fileMode)
		{
			return OPNFIL(fileNo, fileName, (short)(fileMode));
		} //OPNFIL

		/// <summary>
		/// BLKMODE is cast to Int32; since both of its members are 0, the mode argument always
		/// reaches the native side as 0.
		/// </summary>
		public static int ctFileBlock(string fileName, BLKMODE blockMode)
		{
			return (ctFILBLK(fileName, (Int32)blockMode));
		} //ctFILBLK

		public static short OpenFileWithResource(short fileNo, string fileName, FILE_MODE fileMode)
		{
			return OPNRFIL(fileNo, fileName, (short)(fileMode));
		} //OPNRFIL

		public static short OpenFileWithResourceXtd(short fileNo, string fileName, FILE_MODE fileMode, string fileword)
		{
			return OPNRFILX(fileNo, fileName, (short)(fileMode), fileword);
		} //OPNRFILX

		public static short UnRegisterVeltalin(string regId)
		{
			return UNRCTREE(regId);
		} //UNRCTREE

		public static short UpdateHeader(short filno, int hdrval, short mode)
		{
			return PUTHDR(filno, hdrval, mode);
		} //PUTHDR

		public static short RegisterVeltalin(string regId)
		{
			return REGCTREE(regId);
		} //REGCTREE

		/// <summary>
		/// Reset ctUPDATE and ctDELETE states.
		/// </summary>
		public static short ResetRecord(short datno, RESET_MODE mode)
		{
			// RESET_MODE is short-based, so the cast keeps the value; for example, REREAD_RECORD
			// is sent as 2.
			return (UPDCURI(datno, (short)mode));
		} //UPDCURI

		public static int SetCommProtocolOption(short Option, string Text)
		{
			return ctSetCommProtocolOption(Option, Text);
		} //ctSetCommProtocolOption

		public static int SetHighWord(int highword)
		{
			return ctSETHGH(highword);
		} //ctSETHGH

		public static short SetLogPath(string path, LOG_MODE mode)
		{
			return SETLOGPATH(path, (int)mode);
		} //SETLOGPATH

		/// <summary>
		/// recptr is a raw RECBUF pointer and datlen its length, both passed unchanged.
		/// </summary>
		public static unsafe short SetCurrentIndex(short datno, int recbyt, RECBUF *recptr, int datlen)
		{
			return SETCURI(datno, recbyt, recptr, datlen);
		} //SETCURI

		/// <summary>
		/// Sets callback to alert on rebuild step change.   Specify a function pointer and step (as a percentage).
		/// </summary>
		/// 
		public static short SetCallbackOnRebuild(RebuildCallBack funcptr, ushort step)
		{
			// The delegate is marshalled to a cdecl function pointer for this call. The caller
			// must keep a reference to funcptr while a rebuild may invoke it, because the
			// marshaller does not keep the delegate alive.
			return SETCBRBL(funcptr, step);
		} //SETCBRBL

		/// <summary>
		/// Sets the amount of memory for sorting during rebuild.
		/// </summary>
		/// 
		public static void SetRebuildMemory(uint value)
		{
			ctSetRebuildMemory(value);
		} //ctSetRebuildMemory


		/// <summary>
		/// Gets the amount of memory for sorting during rebuild.
		/// </summary>
		/// 
		public static uint GetRebuildMemory()
		{
			return ctGetRebuildMemory();
		} //GetRebuildMemory

		/// <summary>
		/// Unlinks the fixed length record at the current ISAM position.
		/// </summary>
		/// 
		public static short DeleteRecord(short datno)
		{
			return (DELREC(datno));
		} //DELREC

		/// <summary>
		/// Unlinks the variable length record at the current ISAM position.
		/// </summary>
		/// 
		public static short DeleteVRecord(short datno)
		{
			return (DELVREC(datno));
		} //DELVREC

		public static unsafe short RewritePartialRecord(short filno, RECBUF *recptr, Int32 plen)
		{
			return RWTPREC(filno, recptr, plen);
		} //RWTPREC

		/// <summary>
		/// Pins the caller's RECBUF with fixed for the call, so unlike the pointer-taking reads it
		/// accepts a managed struct by ref; datLen is passed by value.
		/// </summary>
		public static unsafe short ReadVariableLengthRecord(short filNo, ref RECBUF recPtr, int datLen)
		{
			fixed (RECBUF *pRec = &recPtr)
			{
				return REDVREC(filNo, pRec, datLen);
			}
		} //REDVREC
		#endregion Files

		#region Indexes

		public static unsafe string WhichVeltalin()
		{
			// new string(sbyte*) reads up to the first zero byte; if WCHCTREE returns null, the
			// constructor yields an empty string.
			return new string(WCHCTREE());
		} //WCHCTREE

		public static unsafe short GetRecordOffset(short datno, int recbyt, RECBUF *recptr)
		{
			return REDIREC(datno, recbyt, recptr);
		} //REDIREC

		/// <summary>
		/// plen is out-only here, so the caller cannot pass a buffer size in, unlike the ref-based
		/// variable reads that seed the local from plen.
		/// </summary>
		public static unsafe short GetIndexedVariableRecord(short datno, int recbyt, RECBUF *recptr, out int plen)
		{
			int plen1;
			short res = REDIVREC(datno, recbyt, recptr, &plen1);
			plen = plen1;
			return res;
		} //REDIVREC

		#endregion Indexes

		#region Operating system integration

		public static unsafe short CloseIsam()
		{
			return (CLISAM());
		}

		public static short LockCtData(short datno, short lokmod, int recbyt)
		{
			return LOKREC(datno, lokmod, recbyt);
		} //LOKREC

		public static short AvailableFileNbr(short numFils)
		{
			return (AVLFILNUM(numFils));
		} //AVLFILNUM

		public static unsafe int ThrdInit(int numThreads, THREAD_MODE Mode)
		{
			// Mode is cast to int, and cfg is always null.
			return ctThrdInit(numThreads, (int)Mode, null);
		} //ctThrdInit

		public static int ThrdTerm()
		{
			return ctThrdTerm();
		} //ctThrdTerm

		public static int ThrdAttach()
		{
			return ctThrdAttach();
		} //ctThrdAttach

		public static int ThrdDetach()
		{
			return ctThrdDetach();
		} //ctThrdDetach

		public static short Abort()
		{
			return TRANABT();
		}

		/// <summary>
		/// GETCURK gets a null idxval, so the key comes back as a native pointer. A null result
		/// yields default(KEYBUF); otherwise a full KEYBUF is copied by value whatever length plen
		/// reports. plen must point to writable Int32 storage.
		/// </summary>
		public static unsafe KEYBUF GetKeyAtCursor(short keyno, int *plen)
		{
			void *val1 = GETCURK(keyno, null, plen);
			if (val1 == null)
				return default(KEYBUF);
			KEYBUF val2 = *((KEYBUF *)val1);
			return val2;
		} //GETCURK

		/// <summary>
		/// Instance method that makes the same INTISAM(10, 10, 16) call as the instance InitISAM.
		/// </summary>
		public short OpenIsam()
		{
			return (INTISAM(10, 10, 16));
		}
		#endregion Operating system integration

		#region File block single index support
		/// <summary>
		/// Closes a file previously opened for ISAM operation.
		/// </summary>
		/// 
		public static short CloseCtFile(short filno)
		{
			// Always passes 0 as filmod.
			return CLSFIL(filno, 0);
		} //CLSFIL

		public static unsafe short RebuildCtFile(ifil *ifilPtr)
		{
			return RBLIFIL(ifilPtr);
		} //RBLIFIL

		public static short SuperfilePrepassXtd(string filnam, string fileword)
		{
			return CTSBLDX(filnam, fileword);
		} //CTSBLDX
		#endregion File block single index support

		#region System communications and processing

		public static short CloseRFile(short filno)
		{
			return CLRFIL(filno);
		} //CLRFIL

		public static short SwitchVeltalin(string regId)
		{
			return SWTCTREE(regId);
		} //SWTCTREE

		public static short FreeSet()
		{
			return (FRESET());
		} //FRESET

		public static short ChangeSet(short setnum)
		{
			return (CHGSET(setnum));
		} //CHGSET
		#endregion system communications and processing

		#region Superfile Components
		/// <summary>
		/// Closes a c-tree superfile.
		/// </summary>
		/// 
		public static unsafe short CloseCtSuperfile(ifil *ifilPtr)
		{
			return CLIFIL(ifilPtr);
		} //CLIFIL

		public static unsafe short CompactSuperfileTo(ifil *ifilptr)
		{
			return CMPIFIL(ifilptr);
		} //CMPIFIL

		public static unsafe short CompactSuperfileXtdTo(ifil *ifilptr, string dataextn, string indxextn, int permmask, string groupid, string fileword)
		{
			return CMPIFILX(ifilptr, dataextn, indxextn, permmask, groupid, fileword);
		} //CMPIFILX

		public static unsafe short CompactSuperfileXtdTo8(ifil *ifilptr, string dataextn, string indxextn, int permmask, string groupid, string fileword, xCREblk *pxcreblk)
		{
			return CMPIFILX8(ifilptr, dataextn, indxextn, permmask, groupid, fileword, pxcreblk);
		} //CMPIFILX8

		public static unsafe short ConCreCtSuperfile(ifil *ifilPtr)
		{
			return CREIFIL(ifilPtr);
		} //CREIFIL

		public static unsafe short ConCreateCtSuperfileXtd(ifil *ifilPtr, string dataextn, string indxextn, int permmask, string groupid, string fileword)
		{
			return CREIFILX(ifilPtr, dataextn, indxextn, permmask, groupid, fileword);
		} //CREIFILX

		/// <summary>
		/// Pins the ref xCREblk only for the CREIFILX8 call, so the pointer the native side
		/// receives is valid only inside the fixed block.
		/// </summary>
		public static unsafe short ConCreateCtSuperfileXtd8(ifil *ifilPtr, string dataextn, string indxextn, int permmask, string groupid, string fileword, ref xCREblk xcreblk)
		{
			short res;
			fixed (xCREblk *pxcreblk = &xcreblk)
			{
				res = CREIFILX8(ifilPtr, dataextn, indxextn, permmask, groupid, fileword, pxcreblk);
			}
			return res;
		} //CREIFILX8

		public static unsafe short DeleteCtSuperfile(ifil *ifilptr)
		{
			return DELIFIL(ifilptr);
		} //DELIFIL

		public static unsafe short OpenCtSuperfile(ifil *ifilptr)
		{
			return OPNIFIL(ifilptr);
		} //OPNIFIL

		public static unsafe short OpenCtSuperfileXtd(ifil *ifilptr, string dataextn, string indxextn, string fileword)
		{
			return OPNIFILX(ifilptr, dataextn, indxextn, fileword);
		} //OPNIFILX

		public static unsafe short PermIidx(ifil *ifilptr, int permmask)
		{
			return PRMIIDX(ifilptr);
		} //PRMIIDX

		/// <summary>
		/// Same pinning pattern as ConCreateCtSuperfileXtd8: the pointer is valid only inside the
		/// fixed block.
		/// </summary>
		public static unsafe short PermIidx8(ifil *ifilptr, ref xCREblk xcreblk)
		{
			short  res;
			fixed (xCREblk *pxcreblk = &xcreblk)
			{
				res = PRMIIDX8(ifilptr, pxcreblk);
			}
			return res;
		} //PRMIIDX8

		public static unsafe short PutIFIL(ifil *ifilptr)
		{
			return PUTIFIL(ifilptr);
		} //PUTIFIL

		public static unsafe short PutIFILX8(ifil *ifilptr, string dataextn, string indxextn, string fileword, xCREblk *pxcreblk)
		{
			return PUTIFILX8(ifilptr, dataextn, indxextn, fileword, pxcreblk);
		} //PUTIFILX8

		public static unsafe short RebuildCtSuperfile(ifil *ifilptr, string dataextn, string indxextn, int permmask, string groupid, string fileword)
		{
			return RBLIFILX(ifilptr, dataextn, indxextn, permmask, groupid, fileword);
		} //RBLIFILX

		public static unsafe short RebuildCtSuperfileXtd8(ifil *ifilptr, string dataextn, string indxextn, int permmask, string groupid, string fileword, xCREblk *pxcreblk)
		{
			return RBLIFILX8(ifilptr, dataextn, indxextn, permmask, groupid, fileword, pxcreblk);
		} //RBLIFILX8

		#endregion Superfile Components
	}
}
