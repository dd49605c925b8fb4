using System.Runtime.InteropServices;
using System;
using System.Collections.Generic;

namespace TorraTra.Isam
{
	/// <summary>
	/// The wrappers that take the managed descriptions (IFIL_STRUCT, DATOBJ_STRUCT, XCREBLK_STRUCT,
	/// VERIFY_OUTPUT) and convert them to and from the native blocks (ifil, iidx, iseg, DATOBJ,
	/// xCREblk, ctvfyidxin, ctvfyidxout). The native blocks are laid out as the engine's 64-bit
	/// structures, in the order of the managed fields:
	///   ifil   (0x38): pfilnam* 0, dfilno 8, dreclen 10, dxtdsiz 12, dfilmod 14, dnumidx 16,
	///                  ixtdsiz 18, ifilmod 20, ix* 24, rfstfld* 32, rlstfld* 40, tfilno 48
	///   iidx   (0x38): ikeylen 0, ikeytyp 2, ikeydup 4, inulkey 6, iempchr 8, inumseg 10, seg* 16,
	///                  ridxnam* 24, aidxnam* 32, altseq* 40, pvbyte 48
	///   iseg   (6)   : soffset 0, slength 2, segmode 4
	///   DATOBJ (48)  : fsymb* 0, fadr 8, ftype 16, flen 18, fwhat 20, flev 22, fhrc 24, frsv 26,
	///                  fusrp* 32, frsrv* 40
	///   xCREblk (0x40) and ctvfyidxout (0x54): the 4-byte fields of XCREBLK_STRUCT and
	///                  VERIFY_OUTPUT in their order
	///   ctvfyidxin (0x20): verson 0, options 4, message callback* 8, progress callback* 16,
	///                  error callback* 24
	/// </summary>
	public partial class mVeltalin
	{
		[DllImport(CTREEDLL, ExactSpelling = true, CallingConvention = CALLTYPE)]
		private extern static void ctSetCtTempDirName([In(), MarshalAs(UnmanagedType.LPStr)] string path);

		/// <summary>
		/// Set a temp directory for C-tree internal use (sorts, extents, rebuild, etc).
		/// </summary>
		/// <param name="path">Which path to set as the temp directory</param>
		public static void SetTempPath(string path) { ctSetCtTempDirName(path); }

		/// <summary>
		/// Retrieves the IFIL definition of a data file into a buffer.
		/// </summary>
		public static unsafe int GetIfil(short datno, int buflen, void* bufptr)
		{
			return GETIFIL(datno, buflen, bufptr);
		}

		public static unsafe short AddRecord(short datno, void* recptr) { return (short)ADDREC(datno, recptr); }

		public static unsafe short AddVariableRecord(short datno, void* recptr, int varlen) { return (short)ADDVREC(datno, recptr, varlen); }

		public static unsafe short GetMemberName(short filno, void* nambuf, int buflen, short member_no)
		{
			return GETMNAME(filno, nambuf, buflen, member_no);
		}

		public static unsafe short CtIctio(int op_code, wfils *ctnum, int recbyt, IntPtr bufadr, int iosize, out int pretsiz)
		{
			int pretsiz1;
			// The native call cannot write into an out parameter directly, so it writes into a
			// local whose address is stable, and the value is copied afterwards.
			short res = ictio(op_code, ctnum, recbyt, (void *)bufadr, iosize, &pretsiz1);
			pretsiz = pretsiz1;
			return res;
		} //ictio

		internal static unsafe int ctVerifyIndex(short keyno, ctvfyidxin* pvfyin, ctvfyidxout* pvfyout)
		{
			return ctVERIFYidx(keyno, pvfyin, pvfyout);
		} //ctVERIFYidx

		internal static unsafe short PutIFILX8(ifil *ifilptr, string dataextn, string indxextn, string fileword, xCREblk *pxcreblk)
		{
			return PUTIFILX8(ifilptr, dataextn, indxextn, fileword, pxcreblk);
		} //PUTIFILX8

		public static unsafe short GetFirstRecord(short filno, void *recptr)
		{
			return FRSREC(filno, recptr);
		} //FRSREC

		public static unsafe short GetFirstVariableRecord(short filno, void *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = FRSVREC(filno, recptr, &plen1);
			plen = plen1;
			return res;
		} //FRSVREC

		public static unsafe short GetLastRecord(short filno, void *recptr)
		{
			return LSTREC(filno, recptr);
		} //LSTREC

		public static unsafe short GetLastVariableRecord(short filno, void *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = LSTVREC(filno, recptr, &plen1);
			plen = plen1;
			return res;
		} //LSTVREC

		public static unsafe short GetNextRecord(short filno, void *recptr)
		{
			return NXTREC(filno, recptr);
		} //NXTREC

		public static unsafe short GetNextVariableRecord(short filno, void *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = NXTVREC(filno, recptr, &plen1);
			plen = plen1;
			return res;
		} //NXTVREC

		public static unsafe short GetPreviousRecord(short filno, void *recptr)
		{
			return PRVREC(filno, recptr);
		} //PRVREC

		public static unsafe short GetPreviousVariableRecord(short filno, void *recptr, ref int plen)
		{
			int plen1 = plen;
			short res = PRVVREC(filno, recptr, &plen1);
			plen = plen1;
			return res;
		} //PRVVREC

		public static unsafe short ReReadRecord(short filno, void *recptr)
		{
			return RRDREC(filno, recptr);
		} //RRDREC

		public static unsafe short ReadVariableLengthRecord(short filNo, void *recPtr, int datLen)
		{
			return REDVREC(filNo, recPtr, datLen);
		} //REDVREC

		public static unsafe short ReWriteRecord(short filno, void *recptr)
		{
			return RWTREC(filno, recptr);
		} //RWTREC

		public static unsafe short ReWriteVariableRecord(short filno, void *recptr, int plen)
		{
			return RWTVREC(filno, recptr, plen);
		} //RWTVREC

		public static unsafe short GetRecordOffset(short datno, int recbyt, void *recptr)
		{
			return REDIREC(datno, recbyt, recptr);
		} //REDIREC

		public static unsafe short SetCurrentIndex(short datno, int recbyt, void *recptr, int datlen)
		{
			return SETCURI(datno, recbyt, recptr, datlen);
		} //SETCURI

		public static unsafe int GetResource(short datno, void *resptr, void *bufptr, int bufsiz, short resmode)
		{
			return GETRES(datno, resptr, bufptr, bufsiz, resmode);
		} //GETRES

		public static unsafe int GetKeyOrdinal(short keyno, void *target, int offset, void *idxval)
		{
			return ORDKEY(keyno, target, offset, idxval);
		} //ORDKEY

		public static unsafe int GetSchema(short datno, int bufsiz, void *bufptr, GETDODA_MODE mode)
		{
			return GETDODA(datno, bufsiz, bufptr, (short)mode);
		} //GETDODA

		public static unsafe short RebuildCtFile(ifil *ifilPtr)
		{
			return RBLIFIL(ifilPtr);
		} //RBLIFIL

		public static unsafe short CompactSuperfileTo(ifil *ifilptr)
		{
			return CMPIFIL(ifilptr);
		} //CMPIFIL

		/// <summary>
		/// Rebuilds the data file and the indexes of the IFIL (the files must be closed).
		/// </summary>
		public static unsafe int RebuildIFile(ref IFIL_STRUCT ifilStruct)
		{
			using (NativeBlocks nb = new NativeBlocks())
			{
				ifil* p = ToNative(ifilStruct, nb);
				short ret = RebuildCtFile(p);
				ifilStruct.tfilno = *(short*)((byte*)p + 48);
				return ret;
			}
		}

		/// <summary>
		/// Compacts the data file of the IFIL (dropping its deleted records) and rebuilds its
		/// indexes (the files must be closed).
		/// </summary>
		public static unsafe int CompactIFile(ref IFIL_STRUCT ifilStruct)
		{
			using (NativeBlocks nb = new NativeBlocks())
			{
				ifil* p = ToNative(ifilStruct, nb);
				short ret = CompactSuperfileTo(p);
				ifilStruct.tfilno = *(short*)((byte*)p + 48);
				return ret;
			}
		}

		/// <summary>
		/// Creates the data and index files that the IFIL describes. The file number the engine
		/// gave is returned in tfilno.
		/// </summary>
		public static unsafe int CreateIFile(ref IFIL_STRUCT ifilStruct)
		{
			using (NativeBlocks nb = new NativeBlocks())
			{
				ifil* p = ToNative(ifilStruct, nb);
				short ret = CREIFIL(p);
				ifilStruct.tfilno = *(short*)((byte*)p + 48);
				return ret;
			}
		}

		/// <summary>
		/// Creates the files of the IFIL with extensions, permissions, group and password.
		/// </summary>
		public static unsafe int CreateIFileXtd(ref IFIL_STRUCT ifilStruct, string dataextn, string indxextn,
			int permmask, string groupid, string fileword)
		{
			using (NativeBlocks nb = new NativeBlocks())
			{
				ifil* p = ToNative(ifilStruct, nb);
				short ret = CREIFILX(p, dataextn, indxextn, permmask, groupid, fileword);
				ifilStruct.tfilno = *(short*)((byte*)p + 48);
				return ret;
			}
		}

		/// <summary>
		/// As CreateIFileXtd, with one extended create block for the data file and each index.
		/// </summary>
		public static unsafe int CreateIFileXtd8(ref IFIL_STRUCT ifilStruct, string dataextn, string indxextn,
			int permmask, string groupid, string fileword, List<XCREBLK_STRUCT> xcreblkArray)
		{
			using (NativeBlocks nb = new NativeBlocks())
			{
				ifil* p = ToNative(ifilStruct, nb);
				short ret = CREIFILX8(p, dataextn, indxextn, permmask, groupid, fileword, ToNative(xcreblkArray, nb));
				ifilStruct.tfilno = *(short*)((byte*)p + 48);
				return ret;
			}
		}

		/// <summary>
		/// Writes the IFIL (and with splval 1 only the IFIL) into the header of the open file.
		/// </summary>
		public static unsafe int PutIFileXtd8(IFIL_STRUCT ifilStruct, string dataextn, string indxextn,
			string fileword, XCREBLK_STRUCT xcreblk)
		{
			using (NativeBlocks nb = new NativeBlocks())
			{
				List<XCREBLK_STRUCT> x = new List<XCREBLK_STRUCT>();
				x.Add(xcreblk);
				return PutIFILX8(ToNative(ifilStruct, nb), dataextn, indxextn, fileword, ToNative(x, nb));
			}
		}

		/// <summary>
		/// Reads the IFIL stored in the resource of the open data file filno.
		/// </summary>
		public static unsafe IFIL_STRUCT GetIFile(short filno)
		{
			byte[] buffer = ReadGrowing(delegate(int len, void* p) { return GETIFIL(filno, len, p); }, "GetIFile");
			fixed (byte* p = buffer)
			{
				return FromNative((ifil*)p);
			}
		}

		/// <summary>
		/// Reads the record schema (DODA) of the open data file filno.
		/// </summary>
		public static unsafe List<DATOBJ_STRUCT> GetDodaArray(short filno)
		{
			return ParseDoda(ReadGrowing(delegate(int len, void* p) { return GETDODA(filno, len, p, (short)GETDODA_MODE.SCHEMA_DODA_); }, "GetDodaArray"));
		}

		/// <summary>
		/// The fields of a DODA image as GETDODA returns it: the DATOBJ entries first, the names
		/// they point to after them.
		/// </summary>
		internal static unsafe List<DATOBJ_STRUCT> ParseDoda(byte[] buffer)
		{
			List<DATOBJ_STRUCT> list = new List<DATOBJ_STRUCT>();
			fixed (byte* p = buffer)
			{
				// The entries come first and their names follow them, so the entries end where
				// the first name begins (or at a null name).
				long limit = buffer.Length / sizeof(DATOBJ);
				for (int i = 0; i < limit; i++)
				{
					byte* e = p + i * sizeof(DATOBJ);
					sbyte* name = *(sbyte**)e;
					if (name == null)
						break;
					if ((byte*)name >= p && (byte*)name < p + buffer.Length)
						limit = Math.Min(limit, ((byte*)name - p) / sizeof(DATOBJ));
					list.Add(FromNative((DATOBJ*)e));
				}
			}
			return list;
		}

		/// <summary>
		/// Replaces the record schema (DODA) of the open data file filno.
		/// </summary>
		public static unsafe int PutDodaArray(short filno, List<DATOBJ_STRUCT> doda)
		{
			using (NativeBlocks nb = new NativeBlocks())
			{
				DATOBJ* p = (DATOBJ*)nb.Alloc(Math.Max(1, doda.Count) * sizeof(DATOBJ));
				for (int i = 0; i < doda.Count; i++)
				{
					byte* e = (byte*)(p + i);
					DATOBJ_STRUCT d = doda[i];
					*(sbyte**)e = nb.Str(d.fsymb);
					*(long*)(e + 8) = d.fadr;
					*(ushort*)(e + 16) = (ushort)d.ftype;
					*(ushort*)(e + 18) = d.flen;
					*(short*)(e + 20) = d.fwhat;
					*(short*)(e + 22) = d.flev;
					*(ushort*)(e + 24) = d.fhrc;
					*(short*)(e + 26) = d.frsv;
					*(void**)(e + 32) = d.fusrp;
					*(void**)(e + 40) = d.frsrv;
				}
				return PUTDODA(filno, p, (ushort)doda.Count);
			}
		}

		/// <summary>
		/// Reads or writes iosize bytes at offset recbyt of the open file filno, under the engine's
		/// own file handle (op 0 reads, op 1 writes). The count done is returned in retsiz.
		/// </summary>
		public static unsafe int ICtIo(int op, short filno, int recbyt, byte[] buffer, int iosize, ref int retsiz)
		{
			wfils* ctnum = GetCtFileHeader(filno);
			if (ctnum == null)
				return Isam_Err != 0 ? Isam_Err : Uerr_Cod;
			fixed (byte* p = buffer)
			{
				return CtIctio(op, ctnum, recbyt, (IntPtr)p, iosize, out retsiz);
			}
		}

		/// <summary>
		/// Verifies the index keyno, reporting through the two callbacks, and returns the node
		/// counts found in output.
		/// </summary>
		public static unsafe int ctVerifyIdx(short keyno, VerifyMessageCallBack message, VerifyProgressCallBack progress, VERIFY_OUTPUT output)
		{
			ctvfyidxin vin;
			ctvfyidxout vout;
			byte* pin = (byte*)&vin;
			byte* pout = (byte*)&vout;
			for (int i = 0; i < sizeof(ctvfyidxin); i++) pin[i] = 0;
			for (int i = 0; i < sizeof(ctvfyidxout); i++) pout[i] = 0;
			*(int*)pin = 1;
			*(IntPtr*)(pin + 8) = message == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(message);
			*(IntPtr*)(pin + 16) = progress == null ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(progress);
			int ret = ctVerifyIndex(keyno, &vin, &vout);
			GC.KeepAlive(message);
			GC.KeepAlive(progress);
			int* o = (int*)pout;
			output.smtynod = o[0];
			output.sbadnod = o[1];
			output.sununod = o[2];
			output.sresnod = o[3];
			output.smisnod = o[4];
			output.sbadlnk = o[5];
			for (int i = 0; i < output.snodcnt.Length; i++)
				output.snodcnt[i] = o[6 + i];
			return ret;
		}

		private unsafe delegate int NativeRead(int buflen, void* bufptr);

		/// <summary>
		/// Calls a native that fills a buffer and returns the length it needs, growing the buffer
		/// until it fits. A result of zero or less is the engine's error.
		/// </summary>
		private static unsafe byte[] ReadGrowing(NativeRead read, string what)
		{
			byte[] buffer = new byte[4096];
			while (true)
			{
				int len;
				fixed (byte* p = buffer)
				{
					len = read(buffer.Length, p);
				}
				if (len <= 0)
					throw new VeltalinException(what, Isam_Err != 0 ? Isam_Err : Uerr_Cod);
				if (len <= buffer.Length)
					return buffer;
				buffer = new byte[len];
			}
		}

		/// <summary>
		/// Unmanaged memory for one call: every block is freed when the call is done.
		/// </summary>
		internal sealed unsafe class NativeBlocks : IDisposable
		{
			private List<IntPtr> blocks = new List<IntPtr>();

			public byte* Alloc(int size)
			{
				IntPtr p = Marshal.AllocHGlobal(size);
				blocks.Add(p);
				byte* b = (byte*)p;
				for (int i = 0; i < size; i++) b[i] = 0;
				return b;
			}

			public sbyte* Str(string s)
			{
				if (s == null)
					return null;
				byte[] bytes = iso.GetBytes(s);
				byte* p = Alloc(bytes.Length + 1);
				Marshal.Copy(bytes, 0, (IntPtr)p, bytes.Length);
				return (sbyte*)p;
			}

			public void Dispose()
			{
				foreach (IntPtr p in blocks)
					Marshal.FreeHGlobal(p);
				blocks.Clear();
			}
		}

		internal static unsafe string FromNative(sbyte* s)
		{
			if (s == null)
				return "";
			int len = 0;
			while (s[len] != 0) len++;
			return iso.GetString((byte*)s, len);
		}

		internal static unsafe ifil* ToNative(IFIL_STRUCT s, NativeBlocks nb)
		{
			byte* p = nb.Alloc(sizeof(ifil));
			*(sbyte**)p = nb.Str(s.pfilnam);
			*(short*)(p + 8) = s.dfilno;
			*(ushort*)(p + 10) = s.dreclen;
			*(ushort*)(p + 12) = s.dxtdsiz;
			*(short*)(p + 14) = (short)s.dfilmod;
			*(short*)(p + 16) = s.dnumidx;
			*(ushort*)(p + 18) = s.ixtdsiz;
			*(short*)(p + 20) = (short)s.ifilmod;
			int count = s.ix == null ? 0 : s.ix.Count;
			byte* ix = count > 0 ? nb.Alloc(count * sizeof(iidx)) : null;
			for (int i = 0; i < count; i++)
			{
				IIDX_STRUCT x = s.ix[i];
				byte* q = ix + i * sizeof(iidx);
				*(short*)q = x.ikeylen;
				*(short*)(q + 2) = (short)x.ikeytyp;
				*(short*)(q + 4) = x.ikeydup;
				*(short*)(q + 6) = x.inulkey;
				*(short*)(q + 8) = x.iempchr;
				*(short*)(q + 10) = x.inumseg;
				int nseg = x.seg == null ? 0 : x.seg.Count;
				byte* seg = nseg > 0 ? nb.Alloc(nseg * sizeof(iseg)) : null;
				for (int j = 0; j < nseg; j++)
				{
					short* g = (short*)(seg + j * sizeof(iseg));
					g[0] = x.seg[j].soffset;
					g[1] = x.seg[j].slength;
					g[2] = (short)x.seg[j].segmode;
				}
				*(byte**)(q + 16) = seg;
				*(sbyte**)(q + 24) = nb.Str(x.ridxnam);
				*(sbyte**)(q + 32) = nb.Str(x.aidxnam);
				short* alt = null;
				if (x.altseq != null)
				{
					alt = (short*)nb.Alloc(x.altseq.Length * 2);
					for (int j = 0; j < x.altseq.Length; j++) alt[j] = x.altseq[j];
				}
				*(short**)(q + 40) = alt;
				*(q + 48) = x.pvbyte;
			}
			*(byte**)(p + 24) = ix;
			*(sbyte**)(p + 32) = nb.Str(s.rfstfld);
			*(sbyte**)(p + 40) = nb.Str(s.rlstfld);
			*(short*)(p + 48) = s.tfilno;
			return (ifil*)p;
		}

		internal static unsafe IFIL_STRUCT FromNative(ifil* f)
		{
			byte* p = (byte*)f;
			short dnumidx = *(short*)(p + 16);
			byte* ix = *(byte**)(p + 24);
			List<IIDX_STRUCT> list = new List<IIDX_STRUCT>();
			for (int i = 0; ix != null && i < dnumidx; i++)
			{
				byte* q = ix + i * sizeof(iidx);
				short inumseg = *(short*)(q + 10);
				byte* seg = *(byte**)(q + 16);
				List<ISEG_STRUCT> segs = new List<ISEG_STRUCT>();
				for (int j = 0; seg != null && j < inumseg; j++)
				{
					short* g = (short*)(seg + j * sizeof(iseg));
					segs.Add(new ISEG_STRUCT(g[0], g[1], (SEG_MODE)g[2]));
				}
				IIDX_STRUCT x = new IIDX_STRUCT(*(short*)q, (KEY_TYPE)(*(short*)(q + 2)), *(short*)(q + 4),
					*(short*)(q + 6), *(short*)(q + 8), inumseg, segs,
					FromNative(*(sbyte**)(q + 24)), FromNative(*(sbyte**)(q + 32)));
				x.pvbyte = *(q + 48);
				list.Add(x);
			}
			IFIL_STRUCT s = new IFIL_STRUCT(FromNative(*(sbyte**)p), *(short*)(p + 8), *(ushort*)(p + 10),
				*(ushort*)(p + 12), (FILE_MODE)(*(ushort*)(p + 14)), dnumidx, *(ushort*)(p + 18),
				(FILE_MODE)(*(ushort*)(p + 20)), list, FromNative(*(sbyte**)(p + 32)), FromNative(*(sbyte**)(p + 40)));
			s.tfilno = *(short*)(p + 48);
			return s;
		}

		internal static unsafe DATOBJ_STRUCT FromNative(DATOBJ* d)
		{
			byte* e = (byte*)d;
			DATOBJ_STRUCT s = new DATOBJ_STRUCT(FromNative(*(sbyte**)e), (FIELD_TYPE)(*(ushort*)(e + 16)), *(ushort*)(e + 18));
			s.fadr = (int)*(long*)(e + 8);
			s.fwhat = *(short*)(e + 20);
			s.flev = *(short*)(e + 22);
			s.fhrc = *(ushort*)(e + 24);
			s.frsv = *(short*)(e + 26);
			s.fusrp = *(void**)(e + 32);
			s.frsrv = *(void**)(e + 40);
			return s;
		}

		internal static unsafe xCREblk* ToNative(List<XCREBLK_STRUCT> list, NativeBlocks nb)
		{
			if (list == null || list.Count == 0)
				return null;
			xCREblk* p = (xCREblk*)nb.Alloc(list.Count * sizeof(xCREblk));
			for (int i = 0; i < list.Count; i++)
			{
				*(XCREBLK_STRUCT*)(p + i) = list[i];
			}
			return p;
		}

		internal static unsafe XCREBLK_STRUCT FromNative(xCREblk* p)
		{
			return *(XCREBLK_STRUCT*)p;
		}
	}
}
