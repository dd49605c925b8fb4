using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace TorraTra.Isam
{
	/// <summary>
	/// One veltalin data or index file of a session (VeltalinSession.AllocateVeltalinFile): open and
	/// close it, read its header, IFIL, schema and resources, walk and change its records, and read
	/// its index nodes. Every call first selects the session's instance (SwitchVeltalin). Errors of
	/// open and of the schema reads are raised as VeltalinException; the record calls return the
	/// engine's status as the callers test it.
	///
	/// An index node (trebuf) starts with its header: sucesr 0 (two 4-byte words), predsr 8 (two
	/// words), nkv 16 (2 bytes), numexc 18 (2 bytes), nkb 20 (4 bytes), leaf 24 (1 byte), bmem 25
	/// (1 byte); its entries are read with ValPnt, NodPnt81/DrnPnt81 and CtElmExc81.
	/// </summary>
	public class VeltalinFile
	{
		/// <summary>
		/// File numbers kept free after the file's own, for the members of an index file.
		/// </summary>
		private const short MEMBER_FILES = 32;

		/// <summary>
		/// The record count event of GetNumberOfRecords, raised every COUNT_STEP records.
		/// </summary>
		public static EventSource EventHandlers = new EventSource();
		private const int COUNT_STEP = 1000;

		private static Encoding iso = Encoding.GetEncoding("iso-8859-1");

		private String regId;
		private String fileName;
		private String logPath;
		private LOG_MODE logMode;
		private bool autoSizeBuffers;
		private short fileNumber = -1;
		private bool isOpen = false;
		private byte[] schemaMap;

		/// <summary>
		/// The index the record walk follows: 0 is the physical order of the data file, n the
		/// n-th index member (file number FileNumber + n).
		/// </summary>
		public int CurrentIndex = 0;

		public VeltalinFile(String regId, String fileName, String logPath, LOG_MODE logMode,
			[MarshalAs(UnmanagedType.U1)] bool autoSizeBuffers)
		{
			this.regId = regId;
			this.fileName = fileName;
			this.logPath = logPath;
			this.logMode = logMode;
			this.autoSizeBuffers = autoSizeBuffers;
		}

		public VeltalinFile(String regId, String fileName, String logPath, LOG_MODE logMode)
			: this(regId, fileName, logPath, logMode, false)
		{
		}

		#region file
		public String FileName { get { return fileName; } }
		public int FileNumber { get { return fileNumber; } }
		public bool IsOpen { get { return isOpen; } }

		public int Isam_Err { get { return mVeltalin.Isam_Err; } }
		public int Isam_Fil { get { return mVeltalin.Isam_Fil; } }
		public int SysIoCod { get { return mVeltalin.SysIoCod; } }
		public int Uerr_Cod { get { return mVeltalin.Uerr_Cod; } }

		private short Select()
		{
			return mVeltalin.SwitchVeltalin(regId);
		}

		private short Open(FILE_MODE mode, bool withResource)
		{
			Select();
			if (logPath != null)
				mVeltalin.SetLogPath(logPath, logMode);
			short filno = mVeltalin.AvailableFileNbr(MEMBER_FILES);
			if (filno < 0)
				throw new VeltalinException("AvailableFileNbr " + fileName, mVeltalin.Uerr_Cod);
			short ret = withResource ? mVeltalin.OpenFileWithResource(filno, fileName, mode)
									 : mVeltalin.OpenCtFile(filno, fileName, mode);
			if (ret != 0)
				throw new VeltalinException("Open " + fileName, ret);
			fileNumber = filno;
			isOpen = true;
			return ret;
		}

		/// <summary>
		/// Opens the file (and the members of an index file) in the given mode.
		/// </summary>
		public int OpenFile(FILE_MODE mode)
		{
			return Open(mode, false);
		}

		/// <summary>
		/// Opens a data file with its indexes, as its IFIL resource describes them.
		/// </summary>
		public int OpenFileWithResource(FILE_MODE mode)
		{
			return Open(mode, true);
		}

		public int CloseFile()
		{
			Select();
			isOpen = false;
			return mVeltalin.CloseCtFile(fileNumber);
		}

		public int CloseFileWithResource()
		{
			Select();
			isOpen = false;
			return mVeltalin.CloseRFile(fileNumber);
		}

		private long FileInfo(int member, GETFIL_MODE mode)
		{
			Select();
			return mVeltalin.GetCtFileInfo((short)(fileNumber + member), mode);
		}

		public bool IsIndex { get { return FileInfo(0, GETFIL_MODE.FILTYP_) == (long)FILE_TYPE.INDX_FILE_; } }
		public bool IsVariableLength { get { return FileInfo(0, GETFIL_MODE.FILTYP_) == (long)FILE_TYPE.VDAT_FILE_; } }
		/// <summary>
		/// A variable-length data file keeps its free space in an index of its own, the delete
		/// space index, which the node view can show.
		/// </summary>
		public bool HasDelSpaceIndex { get { return IsVariableLength; } }
		public bool IsHuge { get { return (FileInfo(0, GETFIL_MODE.XFLMOD_) & (long)EXTENDED_MODE.ctFILEPOS8_) != 0; } }
		public bool IsSuperfileHost
		{
			get { return (FileInfo(0, GETFIL_MODE.FILMOD_) & (long)FILE_MODE.SUPERFILE_) != 0 && !fileName.Contains("!"); }
		}
		public int RecordLength { get { return (int)FileInfo(0, GETFIL_MODE.RECLEN_); } }
		public long NumberOfRecords { get { Select(); return (uint)mVeltalin.NbrOfRecords(fileNumber); } }
		public ulong NumberOfKeyEntries { get { Select(); return (uint)mVeltalin.NbrOfKeyEntries((short)(fileNumber + CurrentIndex)); } }
		public int NumberOfIndexMembers { get { return GetHeader(0).nmem; } }
		public int NumberOfIndices { get { return GetIfil().dnumidx; } }
		public int NumberOfFields { get { return GetDodaArray().Count; } }

		/// <summary>
		/// Counts the records by walking the file, raising EventHandlers.OnRecordCount on the way
		/// (a variable-length file keeps no count in its header).
		/// </summary>
		public int GetNumberOfRecords()
		{
			Select();
			int count = 0;
			byte[] buffer = new byte[Math.Max(RecordLength, 1)];
			int len = buffer.Length;
			int ret = IsVariableLength ? FirstVRecord(buffer, ref len) : FirstRecord(buffer);
			while (ret == 0 || ret == 153)
			{
				count++;
				if (count % COUNT_STEP == 0)
					EventHandlers.raise_OnRecordCount(count);
				len = buffer.Length;
				ret = IsVariableLength ? NextVRecord(buffer, ref len) : NextRecord(buffer);
			}
			EventHandlers.raise_OnRecordCount(count);
			return count;
		}

		/// <summary>
		/// The header of the file (member 0) or of one of its index members, read from the start
		/// of that file.
		/// </summary>
		public HEADER_STRUCT GetHeader(int memberNo)
		{
			Select();
			byte[] buffer = new byte[Marshal.SizeOf(typeof(HEADER_STRUCT))];
			int done = 0;
			int ret = mVeltalin.ICtIo(0, (short)(fileNumber + memberNo), 0, buffer, buffer.Length, ref done);
			if (ret != 0)
				throw new VeltalinException("GetHeader " + fileName, ret);
			GCHandle h = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			try
			{
				return (HEADER_STRUCT)Marshal.PtrToStructure(h.AddrOfPinnedObject(), typeof(HEADER_STRUCT));
			}
			finally
			{
				h.Free();
			}
		}

		/// <summary>
		/// Writes one header value (PUTHDR mode), above 32 bits through the high word.
		/// </summary>
		public int UpdateHdr(ulong value, short mode)
		{
			Select();
			mVeltalin.SetHighWord((int)(value >> 32));
			return mVeltalin.UpdateHeader(fileNumber, (int)value, mode);
		}

		public ulong Get64(int hiWord, int lowWord)
		{
			return mVeltalin.Get64(hiWord, lowWord);
		}

		public IFIL_STRUCT GetIfil()
		{
			Select();
			return mVeltalin.GetIFile(fileNumber);
		}

		public int PutIFileXtd8(IFIL_STRUCT ifil, String dataextn, String indxextn, String fileword, XCREBLK_STRUCT xcreblk)
		{
			Select();
			ifil.tfilno = fileNumber;
			return mVeltalin.PutIFileXtd8(ifil, dataextn, indxextn, fileword, xcreblk);
		}

		public List<DATOBJ_STRUCT> GetDodaArray()
		{
			Select();
			return mVeltalin.GetDodaArray(fileNumber);
		}

		public int PutDoda(List<DATOBJ_STRUCT> doda)
		{
			Select();
			return mVeltalin.PutDodaArray(fileNumber, doda);
		}

		/// <summary>
		/// Reads the schema map of the file; it stays in SchemaMap.
		/// </summary>
		public unsafe int GetSchemaMap()
		{
			Select();
			byte[] buffer = new byte[4096];
			int len;
			fixed (byte* p = buffer)
			{
				len = mVeltalin.GetSchema(fileNumber, buffer.Length, p, GETDODA_MODE.SCHEMA_MAP_);
			}
			if (len <= 0)
				return mVeltalin.Uerr_Cod;
			schemaMap = new byte[Math.Min(len, buffer.Length)];
			Array.Copy(buffer, schemaMap, schemaMap.Length);
			return 0;
		}

		public byte[] SchemaMap { get { return schemaMap; } }

		/// <summary>
		/// The names of the members of a superfile host, in member order.
		/// </summary>
		public unsafe List<string> GetSuperfileMembers()
		{
			Select();
			List<string> members = new List<string>();
			byte[] name = new byte[1024];
			for (short member = 1; ; member++)
			{
				short len;
				fixed (byte* p = name)
				{
					len = mVeltalin.GetMemberName(fileNumber, p, name.Length, member);
				}
				if (len <= 0)
					break;
				members.Add(Converters.ByteArrayToString(name));
			}
			return members;
		}

		/// <summary>
		/// Reads a resource: header holds the type, number and name the engine looks for (or those
		/// of the previous resource with RESOURCE_NEXT), buffer receives the resource. Returns
		/// its position in the file, 0 when there is none.
		/// </summary>
		public unsafe ulong GetCtResource(byte[] header, byte[] buffer, RESOURCE_MODE mode)
		{
			Select();
			int pos;
			fixed (byte* h = header, b = buffer)
			{
				pos = mVeltalin.GetResource(fileNumber, h, b, buffer.Length, (short)mode);
			}
			if (pos == 0)
				return 0;
			return mVeltalin.Get64(mVeltalin.GetHighWord(), pos);
		}
		#endregion

		#region records
		private short WalkNumber { get { return (short)(fileNumber + CurrentIndex); } }

		public int Begin(TRAN_BEGIN_MODE mode) { Select(); return mVeltalin.Begin(mode); }
		public int Commit(TRAN_END_MODE mode) { Select(); return mVeltalin.Commit(mode); }

		public unsafe int FirstRecord(byte[] buffer)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetFirstRecord(WalkNumber, p);
		}

		public unsafe int NextRecord(byte[] buffer)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetNextRecord(WalkNumber, p);
		}

		public unsafe int PreviousRecord(byte[] buffer)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetPreviousRecord(WalkNumber, p);
		}

		public unsafe int LastRecord(byte[] buffer)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetLastRecord(WalkNumber, p);
		}

		/// <summary>
		/// The variable-length walk: len is the buffer length going in and the record's length
		/// coming out.
		/// </summary>
		public unsafe int FirstVRecord(byte[] buffer, ref int len)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetFirstVariableRecord(WalkNumber, p, ref len);
		}

		public unsafe int NextVRecord(byte[] buffer, ref int len)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetNextVariableRecord(WalkNumber, p, ref len);
		}

		public unsafe int PreviousVRecord(byte[] buffer, ref int len)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetPreviousVariableRecord(WalkNumber, p, ref len);
		}

		public unsafe int LastVRecord(byte[] buffer, ref int len)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.GetLastVariableRecord(WalkNumber, p, ref len);
		}

		public unsafe int ReReadRecord(byte[] buffer)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.ReReadRecord(fileNumber, p);
		}

		public unsafe int ReReadVRecord(byte[] buffer, int len)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.ReadVariableLengthRecord(fileNumber, p, len);
		}

		public unsafe int ReWriteRecord(byte[] buffer)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.ReWriteRecord(fileNumber, p);
		}

		public unsafe int ReWriteVRecord(byte[] buffer, int len)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.ReWriteVariableRecord(fileNumber, p, len);
		}

		public unsafe int AddRecord(byte[] buffer)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.AddRecord(fileNumber, p);
		}

		public unsafe int AddVRecord(byte[] buffer, int len)
		{
			Select();
			fixed (byte* p = buffer) return mVeltalin.AddVariableRecord(fileNumber, p, len);
		}

		public int DeleteRecord() { Select(); return mVeltalin.DeleteRecord(fileNumber); }
		public int DeleteVRecord() { Select(); return mVeltalin.DeleteVRecord(fileNumber); }
		public int VRecordLength() { Select(); return mVeltalin.VRecordLength(fileNumber); }

		/// <summary>
		/// The position of the current record (above 4 GB with the high word).
		/// </summary>
		public long CurrentFileOffset()
		{
			Select();
			int low = mVeltalin.CurrentFileOffset(fileNumber);
			return (long)mVeltalin.Get64(mVeltalin.GetHighWord(), low);
		}

		/// <summary>
		/// Makes the record at offset the current one; with a buffer, len bytes of it are the
		/// record's image.
		/// </summary>
		public unsafe int SetRecord(ulong offset, byte[] buffer, int len)
		{
			Select();
			mVeltalin.SetHighWord((int)(offset >> 32));
			fixed (byte* p = buffer) return mVeltalin.SetCurrentIndex(fileNumber, (int)offset, p, len);
		}

		/// <summary>
		/// The position of the record whose key is at the given ordinal of the current index, 0 if
		/// there is none; key receives the key value (mask is the key buffer of the search).
		/// </summary>
		public unsafe ulong GetORDKey(byte[] key, int ordinal, byte[] mask)
		{
			Select();
			int pos;
			fixed (byte* m = mask, k = key)
			{
				pos = mVeltalin.GetKeyOrdinal(WalkNumber, m, ordinal, k);
			}
			if (pos == 0)
				return 0;
			return mVeltalin.Get64(mVeltalin.GetHighWord(), pos);
		}
		#endregion

		#region fields
		private static bool IsVarType(FIELD_TYPE t)
		{
			return t == FIELD_TYPE.VSTRING || t == FIELD_TYPE.VPSTRING || t == FIELD_TYPE.V2STRING || t == FIELD_TYPE.V4STRING;
		}

		private static bool IsText(FIELD_TYPE t)
		{
			return t == FIELD_TYPE.FSTRING || t == FIELD_TYPE.FPSTRING || t == FIELD_TYPE.F2STRING || t == FIELD_TYPE.F4STRING || IsVarType(t);
		}

		/// <summary>
		/// Length prefix of the length-counted string types (0 for the others).
		/// </summary>
		private static int Prefix(FIELD_TYPE t)
		{
			switch (t)
			{
				case FIELD_TYPE.FPSTRING: case FIELD_TYPE.VPSTRING: return 1;
				case FIELD_TYPE.F2STRING: case FIELD_TYPE.V2STRING: return 2;
				case FIELD_TYPE.F4STRING: case FIELD_TYPE.V4STRING: return 4;
			}
			return 0;
		}

		/// <summary>
		/// The bytes a field takes at pos: its declared length, except that in a variable-length
		/// record the variable string types take their prefix and contents (or their text up to
		/// and with its zero).
		/// </summary>
		private int FieldSize(DATOBJ_STRUCT f, byte[] record, int pos, bool variable)
		{
			if (!variable || !IsVarType(f.ftype))
				return f.flen;
			int prefix = Prefix(f.ftype);
			if (prefix == 0)
			{
				int end = pos;
				while (end < record.Length && record[end] != 0) end++;
				return Math.Min(end + 1, record.Length) - pos;
			}
			long len = 0;
			for (int i = prefix - 1; i >= 0; i--)
				len = (len << 8) | (pos + i < record.Length ? record[pos + i] : (byte)0);
			return (int)Math.Min(prefix + len, record.Length - pos);
		}

		/// <summary>
		/// Reads each field of the record into data (its value) and formattedValue (its text).
		/// </summary>
		public void FillDodaFormatted(List<DATOBJ_STRUCT> doda, byte[] record)
		{
			bool variable = IsVariableLength;
			int pos = 0;
			foreach (DATOBJ_STRUCT f in doda)
			{
				int size = Math.Max(0, Math.Min(FieldSize(f, record, pos, variable), record.Length - pos));
				byte[] bytes = new byte[size];
				Array.Copy(record, pos, bytes, 0, size);
				pos += size;
				f.formattedValue = Format(f.ftype, bytes, out f.data);
			}
		}

		private static string Format(FIELD_TYPE t, byte[] b, out object data)
		{
			data = b;
			int n = b.Length;
			switch (t)
			{
				case FIELD_TYPE.BOOL: data = n > 0 && b[0] != 0; return data.ToString();
				case FIELD_TYPE.CHAR: if (n < 1) break; data = (sbyte)b[0]; return data.ToString();
				case FIELD_TYPE.CHARU: if (n < 1) break; data = b[0]; return data.ToString();
				case FIELD_TYPE.INT2: if (n < 2) break; data = BitConverter.ToInt16(b, 0); return data.ToString();
				case FIELD_TYPE.INT2U: if (n < 2) break; data = BitConverter.ToUInt16(b, 0); return data.ToString();
				case FIELD_TYPE.INT4: if (n < 4) break; data = BitConverter.ToInt32(b, 0); return data.ToString();
				case FIELD_TYPE.INT4U: if (n < 4) break; data = BitConverter.ToUInt32(b, 0); return data.ToString();
				case FIELD_TYPE.INT8: if (n < 8) break; data = BitConverter.ToInt64(b, 0); return data.ToString();
				case FIELD_TYPE.INT8U: if (n < 8) break; data = BitConverter.ToUInt64(b, 0); return data.ToString();
				case FIELD_TYPE.SFLOAT: if (n < 4) break; data = BitConverter.ToSingle(b, 0); return data.ToString();
				case FIELD_TYPE.DFLOAT: if (n < 8) break; data = BitConverter.ToDouble(b, 0); return data.ToString();
				case FIELD_TYPE.MONEY: if (n < 4) break; data = BitConverter.ToInt32(b, 0); return Converters.ConvertMoneyToString((int)data);
				case FIELD_TYPE.DATE: if (n < 4) break; data = BitConverter.ToUInt32(b, 0); return Converters.ConvertDateToString((uint)data);
				case FIELD_TYPE.TIME: if (n < 4) break; data = BitConverter.ToUInt32(b, 0); return Converters.ConvertTimeToString((uint)data);
				case FIELD_TYPE.TIMES: if (n < 8) break; data = BitConverter.ToDouble(b, 0); return Converters.ConvertTimesToString((double)data);
				case FIELD_TYPE.CURRENCY: if (n < 8) break; data = BitConverter.ToInt64(b, 0); return Converters.ConvertCurrencyToString((long)data);
				case FIELD_TYPE.NUMBER: return Converters.ConvertNumberToString(b);
			}
			if (IsText(t))
				return Converters.ByteArrayToString(b, Math.Min(Prefix(t), n));
			// Any other type is shown as its bytes in hex, "0A 1F ...".
			StringBuilder hex = new StringBuilder();
			foreach (byte x in b)
				hex.Append(x.ToString("X2")).Append(' ');
			return hex.ToString().TrimEnd();
		}

		/// <summary>
		/// Writes the data of each field into the record buffer, in the field order; returns the
		/// number of bytes written.
		/// </summary>
		public int FillBuffer(byte[] buffer, List<DATOBJ_STRUCT> doda)
		{
			bool variable = IsVariableLength;
			int pos = 0;
			foreach (DATOBJ_STRUCT f in doda)
			{
				byte[] b = Bytes(f);
				int size = b.Length;
				if (!variable || !IsVarType(f.ftype))
					size = Math.Max(size, (int)f.flen);
				size = Math.Min(size, buffer.Length - pos);
				Array.Clear(buffer, pos, size);
				Array.Copy(b, 0, buffer, pos, Math.Min(b.Length, size));
				pos += size;
			}
			return pos;
		}

		/// <summary>
		/// The bytes of a field's data as the record holds them.
		/// </summary>
		private static byte[] Bytes(DATOBJ_STRUCT f)
		{
			object d = f.data;
			if (d == null) return new byte[0];
			if (d is byte[]) return (byte[])d;
			if (d is bool) return new byte[] { (byte)((bool)d ? 1 : 0) };
			if (d is byte) return new byte[] { (byte)d };
			if (d is sbyte) return new byte[] { (byte)(sbyte)d };
			if (d is short) return BitConverter.GetBytes((short)d);
			if (d is ushort) return BitConverter.GetBytes((ushort)d);
			if (d is int) return BitConverter.GetBytes((int)d);
			if (d is uint) return BitConverter.GetBytes((uint)d);
			if (d is long) return BitConverter.GetBytes((long)d);
			if (d is ulong) return BitConverter.GetBytes((ulong)d);
			if (d is float) return BitConverter.GetBytes((float)d);
			if (d is double) return BitConverter.GetBytes((double)d);
			string s = d.ToString();
			byte[] text = iso.GetBytes(s);
			int prefix = Prefix(f.ftype);
			int zero = prefix == 0 ? 1 : 0;
			byte[] b = new byte[prefix + text.Length + zero];
			for (int i = 0; i < prefix; i++)
				b[i] = (byte)(text.Length >> (8 * i));
			Array.Copy(text, 0, b, prefix, text.Length);
			return b;
		}
		#endregion

		#region index nodes
		private unsafe trebuf* Node(ulong node, int memberNo)
		{
			Select();
			wfils* knum = mVeltalin.GetCtIndexHeader((short)(fileNumber + memberNo));
			if (knum == null)
				return null;
			return mVeltalin.CtGetNod81(0, node, knum);
		}

		/// <summary>
		/// The header of an index node.
		/// </summary>
		public unsafe nodeTreeBuf GetNode(ulong node, int memberNo)
		{
			nodeTreeBuf ntb = new nodeTreeBuf();
			byte* p = (byte*)Node(node, memberNo);
			if (p == null)
				return ntb;
			ntb.sucesr2 = *(int*)p;
			ntb.sucesr1 = *(int*)(p + 4);
			ntb.predsr2 = *(int*)(p + 8);
			ntb.predsr1 = *(int*)(p + 12);
			ntb.nkv = *(ushort*)(p + 16);
			ntb.numexc = *(short*)(p + 18);
			ntb.nkb = *(uint*)(p + 20);
			ntb.leaf = p[24];
			ntb.bmem = p[25];
			return ntb;
		}

		public int GetNumberOfNodeKeys(ulong node, int memberNo)
		{
			return GetNode(node, memberNo).nkv;
		}

		public bool IsNodeLeaf(ulong node, int memberNo)
		{
			return GetNode(node, memberNo).leaf != 0;
		}

		/// <summary>
		/// The entries of a node: keys[i,0] is the pointer in hex (a child node, or in a leaf the
		/// record position), followed by the exchange count and transaction when the entry has
		/// them; keys[i,1] the key bytes in hex and keys[i,2] the same bytes as text, three
		/// characters a byte. Returns the number of entries, or -1 when the node can't be read.
		/// </summary>
		public unsafe int _GetNodeKeys(ulong node, int memberNo, string[,] keys)
		{
			trebuf* b = Node(node, memberNo);
			if (b == null)
				return -1;
			byte* h = (byte*)b;
			int nkv = *(ushort*)(h + 16);
			bool leaf = h[24] != 0;
			int keylen = (int)FileInfo(memberNo, GETFIL_MODE.KEYLEN_);
			int count = Math.Min(nkv, keys.GetLength(0));
			for (int i = 0; i < count; i++)
			{
				int elm = i + 1;
				int hw = 0;
				int low = leaf ? mVeltalin.DrnPnt81(&hw, b, elm) : mVeltalin.NodPnt81(&hw, b, elm);
				string pointer = mVeltalin.Get64(hw, low).ToString("X");
				int hwt = 0;
				uint tran = 0;
				uint exc = mVeltalin.CtElmExc81(b, elm, &hwt, &tran);
				if (exc != 0)
					pointer += " " + exc + " " + mVeltalin.Get64(hwt, (int)tran).ToString("X");
				keys[i, 0] = pointer;
				sbyte* v = mVeltalin.ValPnt(b, elm);
				StringBuilder hex = new StringBuilder();
				StringBuilder text = new StringBuilder();
				for (int j = 0; v != null && j < keylen; j++)
				{
					byte x = (byte)v[j];
					hex.Append(x.ToString("X2")).Append(' ');
					text.Append(x >= 32 && x < 127 ? (char)x : '.').Append("  ");
				}
				keys[i, 1] = hex.ToString();
				keys[i, 2] = text.ToString();
			}
			return count;
		}

		/// <summary>
		/// Reads the record at a position into values: [0] its bytes in hex, [1] the same bytes
		/// as text, three characters a byte. Returns the engine's status.
		/// </summary>
		public unsafe int _ReadRecord(ulong recbyt, string[] values)
		{
			Select();
			byte[] record = new byte[Math.Max(RecordLength, 1)];
			mVeltalin.SetHighWord((int)(recbyt >> 32));
			int ret;
			fixed (byte* p = record) ret = mVeltalin.GetRecordOffset(fileNumber, (int)recbyt, p);
			if (ret != 0)
				return ret;
			StringBuilder hex = new StringBuilder();
			StringBuilder text = new StringBuilder();
			foreach (byte x in record)
			{
				hex.Append(x.ToString("X2")).Append(' ');
				text.Append(x >= 32 && x < 127 ? (char)x : '.').Append("  ");
			}
			values[0] = hex.ToString();
			values[1] = text.ToString();
			return ret;
		}
		#endregion
	}
}
