using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TorraTra.VeltalinDb
{
   public partial class ctdb
   {
       #region Methodes native C de ctdb.dll

       [DllImport("kernel32.dll", SetLastError = true)]
       [return: MarshalAsAttribute(UnmanagedType.Bool)]
       public static extern bool SetDllDirectory(string lpPathName);
       public static bool SetDllDir()
       {
           int sizeOfptr = IntPtr.Size;
           bool result;
           if (sizeOfptr == 4)
               result = SetDllDirectory("./x32");
           else
               result = SetDllDirectory("./x64");
           return result;
       }

       public static unsafe int SystemLogWrite(Int16 EvClass, int Event, string buffer)
       {
           int len = (buffer.Length > SYSLOGvar ? SYSLOGvar : buffer.Length + 1);
           IntPtr ptr = Marshal.StringToHGlobalAnsi(buffer);
           int retint = SYSLOG((Int16)EvClass, Event, (byte*)ptr.ToPointer(), len);
           Marshal.FreeHGlobal(ptr);
           return retint;
       }

#if X64
       [DllImport("veltalinDB.dll")]
#else
       [DllImport("veltalinDB.dll")]
#endif
       private static extern unsafe int SYSLOG(Int16 EvClass, int Event, byte* buffer, int len); 

#if X64
       [DllImport("veltalinDB.dll")]
#else
       [DllImport("veltalinDB.dll")]
#endif
       private static extern int cttestfunc();

       public static int KeepAlive()
       {
           return cttestfunc();
       }

       public static int ThrdInit(int NumThreads, int Mode)
       {
           return 0;
       }

       public static int ThrdAttach()
       {
           return 0;
       }

       public static int ThrdDetach()
       {
           return 0;
       }

       public static void SetDebugFlag(DEBUG_FLAG Level)
       {
           debugFlag = Level;
           if (debugFlag != DEBUG_FLAG.NONE)
           {
               debugLog.Open();
           }
           else
           {
               debugLog.Close();
           }
       }

#if X64
       [DllImport("veltalinDB.dll")]
#else
       [DllImport("veltalinDB.dll")]
#endif        
       private static extern int STPSRVX(string userName, string password, string servername, int waittime);

       public static int StopServer(string UserName, string Password, string ServerName, int Delay)
       {
           return STPSRVX(UserName, Password, ServerName, Delay);
       }

       #endregion

       #region fonctions natives C de ctdb.dll

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif       
       private static extern CTDBRET ctdbAbort(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll")]
#else
       [DllImport("veltalinDB.dll")]
#endif
       private static extern int ctdbAcquireSessionId();

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbAddDatabase(IntPtr Session, string Name, string Path);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       public static extern CTDBRET ctdbFilterRecord(IntPtr Handle, string FilterExpr); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAddField(IntPtr Table, string Name, FIELD_TYPE Type, int Length);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAddIndex(IntPtr Table, string Name, KEY_TYPE KeyType, bool AllowDuplicates, bool NullFlag);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbAddResource(IntPtr resource, IntPtr data, int len);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAddSegment(IntPtr Index, IntPtr FieldHandle, SEG_MODE SegMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAddSegmentByName(IntPtr Table, int IndexNbr, string FieldName, SEG_MODE SegMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAddSegmentByNbr(IntPtr Table, int IndexNbr, int FieldName, SEG_MODE SegMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAddSegmentEx(IntPtr Index, int Offset, int Length, SEG_MODE SegMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbAddTable(IntPtr Database, string Name, string Path);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbAddTableXtd(IntPtr Database, string Name, string PhysicName, string Path);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAllocDatabase(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAllocRecord(IntPtr Table);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAllocResource(IntPtr Table, uint Type, uint Number, string Name);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAllocSession(SESSION_TYPE Type);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbAllocTable(IntPtr Database);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbAlterTable(IntPtr Table, ALTER_TABLE Action);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbAttachSession(IntPtr Handle, IntPtr Session, ATTACH_MODE mode, bool isTransactionActive);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbAttachTable(IntPtr Table, int Datno);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbBatchLoaded(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbBatchLocked(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbBatchMode(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbBatchTotal(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbBegin(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbBigIntToCurrency(long Bigint, out long Currency);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbBigIntToFloat(long Bigint, out double Float);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbBigIntToLong(long Bigint, out int Long);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbBigIntToNumber(long Bigint, out CTNUMBER Number);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbBigIntToString(long Bigint, StringBuilder Buffer, int BufferSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbBlobClear(out ctdbBLOB pBlob);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbBlobCmp(out ctdbBLOB pBlob1, out ctdbBLOB pBlob2);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern void ctdbBlobFree(ctdbBLOB pBlob);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
               ctdbBlobGetData(out ctdbBLOB pBlob);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern unsafe CTDBRET
                ctdbBlobSet(out ctdbBLOB Blob, void* data, int size); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbBuildTargetKey(IntPtr Record, FIND_MODE FindMode, IntPtr Target, ref int TargetLen);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearAllCallback(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearAllFieldDefaultValue(IntPtr Table);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearCallback(IntPtr Handle, CALLBACK_TYPE type);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearFieldDefaultValue(IntPtr Field); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern void
                ctdbClearError(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearField(IntPtr Record, int FieldNbr);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearPathPrefix(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearRecord(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbClearSavePoint(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCloneTable(IntPtr TargetTable, string TableName, IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCloseAll(IntPtr Database);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCloseTable(IntPtr Table);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCndxCompile(IntPtr Record, string Expression);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern unsafe sbyte*
                ctdbCndxGetExpression(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCndxEval(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCndxFree(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCommit(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCompareRecords(IntPtr Record1, IntPtr Record2);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbConnect(IntPtr Database, string Name);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCopyRecordBuffer(IntPtr Source, IntPtr Dest);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCreateDatabase(IntPtr Session, string Name, string Path);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCreateSession(IntPtr Session, string DbEngine, string UserId, string Password);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCreateTable(IntPtr Table, string Name, CREATE_MODE CreateMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern long
                ctdbCurrencyAbs(long Currency);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCurrencyAdd(long Left, long Right, out long Result);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCurrencySub(long Left, long Right, out long Result);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCurrencyMul(long Left, long Right, out long Result);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbCurrencyDiv(long Left, long Right, out long Result);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyToBigInt(long Currency, out long Bigint);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyToFloat(long Currency, out double Float);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyToLong(long Currency, out int Long);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyToMoney(long Currency, out int Money);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyToNumber(long Currency, out CTNUMBER Number);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyToString(long Currency, StringBuilder Buffer, int BufferSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyCmp(long Left, long Right);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbCurrencyRound(out long Currency, int Scale);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern
           CTDBRET ctdbCurrentDate(out uint Date);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern
           CTDBRET ctdbCurrentDateTime(out double DateTime);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern 
           CTDBRET ctdbCurrentTime(out uint Time); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDateCheck(int Year, int Month, int Day);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDatePack(out uint Date, int Year, int Month, int Day);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDateTimeGetDate(double DateTime, out uint Date);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDateTimeGetTime(double DateTime, out uint Time);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDateTimeSetDate(ref double DateTime, uint Date);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDateTimeSetTime(ref double DateTime, uint Time); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbDateTimePack(out double DateTime,
                           int Year, int Month, int Day, int Hour, int Minute, int Second);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbDateTimePackMsec(out double DateTime,
                           int Year, int Month, int Day, int Hour, int Minute, int Second, int MilliSec);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbDateTimeToString(double DateTime, DATE_TYPE DateType, TIME_TYPE TimeType,
                                    System.Text.StringBuilder Buffer, int BufferSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern 
           CTDBRET ctdbDateTimeUnpack(double DateTime,
                                     out int Year, out int Month, out int Day,
                                     out int Hour, out int Minute, out int Second); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbDateTimeUnpackMsec(double DateTime,
                                     out int Year, out int Month, out int Day,
                                     out int Hour, out int Minute, out int Second, out int MilliSec); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbDateToString(uint Date, DATE_TYPE DateType,
                               System.Text.StringBuilder Buffer, int BufferSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbDateUnpack(uint Date, out int Year, out int Month, out int Day);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int
                ctdbDayOfWeek(uint Date);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDeleteDatabase(IntPtr Session, string DatabaseName);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDeleteRecord(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDeleteResource(IntPtr Resource);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDeleteTable(IntPtr Database, string TableName, string Password);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDelField(IntPtr Table, int FieldNumber);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDelFieldByName(IntPtr Table, string FieldName);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDelIndex(IntPtr Table, int IndexNumber);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDelSegment(IntPtr Index, int SegmentNumber);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDelSegmentEx(IntPtr Segment);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDetachSession(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDetachTable(IntPtr Table);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDisconnect(IntPtr Database);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDisconnectAll(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDropDatabase(IntPtr Session, string DatabaseName);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbDropTable(IntPtr Database, string TableName);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbDuplicateRecord(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbEndBatch(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbEstimateSpan(IntPtr Record, IntPtr Key1, IntPtr Key2);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                ctdbFindActiveDatabase(IntPtr Session, string Name);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindDatabase(IntPtr Session, string Name, StringBuilder Path, int PathSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindDatabaseByUID(IntPtr Session, uint Uid, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindRecord(IntPtr Record, FIND_MODE FindMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindResource(IntPtr Resource, uint Type, uint Number, bool SetLock);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindResourceByName(IntPtr Resource, string Name, bool SetLock);


#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbFindRowid(IntPtr Record, long Rowid, FIND_MODE FindMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindTable(IntPtr Database, string Name, StringBuilder Path, int PathSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindTableByUID(IntPtr Database, uint Uid, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFindTarget(IntPtr Record, IntPtr Target, FIND_MODE FindMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern unsafe CTDBRET
               ctdbFindTargetKey(IntPtr Record, IntPtr Target, long* Offset, FIND_MODE FindMode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbFirstDatabase(IntPtr Session, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFirstRecord(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFirstResource(IntPtr Resource, bool SetLock);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFirstTable(IntPtr Database, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFloatToBigInt(double Float, out long Bigint);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFloatToCurrency(double Float, out long Currency);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
                ctdbFloatToMoney(double Float, out int Money);  

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbFloatToNumber(double Float, out CTNUMBER Number);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbFreeDatabase(IntPtr Database);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbFreeRecord(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbFreeResource(IntPtr Resource);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbFreeSession(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbFreeTable(IntPtr Table);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbSetAttachMode(IntPtr Handle, ATTACH_MODE mode);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern ATTACH_MODE ctdbGetAttachMode(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbSetAutoCommit(IntPtr Handle, bool autocommit);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern bool ctdbGetAutoCommit(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbGetCndxIndex(IntPtr Table, int IndexNbr, StringBuilder Buffer, int BufferLen);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbGetCndxIndexByName(IntPtr Table, string IndexName, StringBuilder Buffer, int BufferLen);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern int ctdbGetCndxIndexLength(IntPtr Table, int IndexNbr);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern int ctdbGetCndxIndexLengthByName(IntPtr Table, string IndexName);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbGetDatabaseCount(IntPtr Session);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr ctdbGetDatabaseHandle(IntPtr Database);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern unsafe sbyte* ctdbGetDatabaseName(IntPtr Database);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern unsafe sbyte* ctdbGetDatabasePath(IntPtr Database);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET ctdbGetDatabaseUID(IntPtr Session, string DatabaseName, out uint Uid);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbGetDatno(IntPtr Table);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbGetDay(uint Date);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbGetDefaultIndex(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern unsafe sbyte* ctdbGetDefaultIndexName(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern unsafe sbyte* ctdbGetDefaultSqlTableOwner(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern unsafe sbyte* ctdbGetDefFloatFormat(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern TIME_TYPE ctdbGetDefTimeType(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern DATE_TYPE ctdbGetDefDateType(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET ctdbGetError(IntPtr Handle);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbGetErrorIndex(IntPtr Record);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr ctdbGetField(IntPtr Table, int Index);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern BINARY_FLAG ctdbGetFieldBinaryFlag(IntPtr Field);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern IntPtr
                   ctdbGetFieldAddress(IntPtr Record, int FieldNumber);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbGetFieldDataLength(IntPtr Record, int FieldNbr);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbGetFieldAsBool(IntPtr Record, int FieldNumber, out bool Bool);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbGetFieldAsSigned(IntPtr Record, int FieldNumber, out int Value); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbGetFieldAsUnsigned(IntPtr Record, int FieldNumber, out uint Value); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbGetFieldAsBigint(IntPtr Record, int FieldNumber, out long Value); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbGetFieldAsUnsignedBigint(IntPtr Record, int FieldNumber, out ulong Value);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbGetFieldAsString(IntPtr Record, int FieldNumber, StringBuilder Value, int Length);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbGetFieldAsFloat(IntPtr Record, int FieldNumber, out double Float); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
           ctdbGetFieldAsBinary(IntPtr Record, int FieldNbr, IntPtr data, int size);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbGetFieldAsBlob(IntPtr Record, int FieldNbr, out ctdbBLOB pBlob);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbGetFieldAsNumber(IntPtr Record, int FieldNumber, out CTNUMBER Number); 

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
               ctdbGetFieldAsCurrency(IntPtr Record, int FieldNumber, out long Currency);
       #endregion

       #region Fonctions publiques de ctdb.dll

       public static CTDBRET Abort(IntPtr Session)
       {
           return ctdbAbort(Session);
       }

       public static int AcquireSessionId()
       {
           return ctdbAcquireSessionId();
       }

       public static CTDBRET AddDatabase(IntPtr Session, string Name, string Path)
       {
           return ctdbAddDatabase(Session, Name, Path);
       }

       public static IntPtr AddField(IntPtr Table, string Name, FIELD_TYPE Type, int Length)
       {
           return ctdbAddField(Table, Name, Type, Length);
       }

       public static IntPtr AddIndex(IntPtr Table, string Name, KEY_TYPE KeyType, bool AllowDuplicates, bool NullFlag)
       {
           return ctdbAddIndex(Table, Name, KeyType, AllowDuplicates, NullFlag);
       }

       public static CTDBRET AddResource(IntPtr resource, byte[] data)
       {
           int len = data.Length;
           GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
           ret = ctdbAddResource(resource, handle.AddrOfPinnedObject(), len);
           handle.Free();
           return ret;
       }

       public static IntPtr AddSegment(IntPtr Index, IntPtr FieldHandle, SEG_MODE SegMode)
       {
           return ctdbAddSegment(Index, FieldHandle, SegMode);
       }

       public static IntPtr AddSegmentByName(IntPtr Table, int IndexNbr, string FieldName, SEG_MODE SegMode)
       {
           return ctdbAddSegmentByName(Table, IndexNbr, FieldName, SegMode);
       }

       public static IntPtr AddSegmentByNbr(IntPtr Table, int IndexNbr, int FieldNbr, SEG_MODE SegMode)
       {
           return ctdbAddSegmentByNbr(Table, IndexNbr, FieldNbr, SegMode);
       }

       public static IntPtr AddSegmentEx(IntPtr Index, int Offset, int Length, SEG_MODE SegMode)
       {
           return ctdbAddSegmentEx(Index, Offset, Length, SegMode);
       }

       public static CTDBRET AddTable(IntPtr Database, string Name, string Path)
       {
           return ctdbAddTable(Database, Name, Path);
       }

       public static CTDBRET AddTableXtd(IntPtr Database, string Name, string PhysicName, string Path)
       {
           return ctdbAddTableXtd(Database, Name, PhysicName, Path);
       }

       public static IntPtr AllocDatabase(IntPtr Session)
       {
           return ctdbAllocDatabase(Session);
       }

       public static IntPtr AllocRecord(IntPtr Table)
       {
           return ctdbAllocRecord(Table);
       }

       public static IntPtr AllocResource(IntPtr Table, uint Type, uint Number, string Name)
       {
           return ctdbAllocResource(Table, Type, Number, Name);
       }

       public static IntPtr AllocSession(SESSION_TYPE Type)
       {
           Init();
           return ctdbAllocSession(Type);
       }

       public static IntPtr AllocTable(IntPtr Database)
       {
           return ctdbAllocTable(Database);
       }

       public static CTDBRET AlterTable(IntPtr Table, ALTER_TABLE Action)
       {
           return ctdbAlterTable(Table, Action);
       }

       public static CTDBRET AttachSession(IntPtr Handle, IntPtr Session, ATTACH_MODE mode, bool isTransactionActive)
       {
           return ctdbAttachSession(Handle, Session, mode, isTransactionActive);
       }

       public static CTDBRET AttachSession(IntPtr Handle, string VeltalinId, ATTACH_MODE mode, bool isTransactionActive)
       {
           int len = ascii.GetByteCount(VeltalinId);
           byte[] buffer = new byte[len + 1];
           ascii.GetBytes(VeltalinId, 0, VeltalinId.Length, buffer, 0);
           GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
           IntPtr id = handle.AddrOfPinnedObject();
           ret = ctdbAttachSession(Handle, id, mode, isTransactionActive);
           handle.Free();
           return ret;
       }

       public static CTDBRET AttachTable(IntPtr Table, int Datno)
       {
           return ctdbAttachTable(Table, Datno);
       }

       public static int BatchLoaded(IntPtr Record)
       {
           return ctdbBatchLoaded(Record);
       }

       public static int BatchLocked(IntPtr Record)
       {
           return ctdbBatchLocked(Record);
       }

       public static CTDBRET BatchMode(IntPtr Record)
       {
           return ctdbBatchMode(Record);
       }

       public static int BatchTotal(IntPtr Record)
       {
           return ctdbBatchTotal(Record);
       }

       public static CTDBRET Begin(IntPtr Session)
       {
           return ctdbBegin(Session);
       }

       public static CTDBRET BigIntToCurrency(long Bigint, out long Currency)
       {
           return ctdbBigIntToCurrency(Bigint, out Currency);
       }

       public static CTDBRET BigIntToFloat(long Bigint, out double Float)
       {
           return ctdbBigIntToFloat(Bigint, out Float);
       }

       public static CTDBRET BigIntToLong(long Bigint, out int Long)
       {
           return ctdbBigIntToLong(Bigint, out Long);
       }

       public static CTDBRET BigIntToNumber(long Bigint, out CTNUMBER Number)
       {
           return ctdbBigIntToNumber(Bigint, out Number);
       }

       public static CTDBRET BigIntToString(long Bigint, StringBuilder Buffer, int BufferSize)
       {
           return ctdbBigIntToString(Bigint, Buffer, BufferSize);
       }

       public static CTDBRET BlobClear(out ctdbBLOB pBlob)
       {
           return ctdbBlobClear(out pBlob);
       }

       public static int BlobCmp(ctdbBLOB Left, ctdbBLOB Right)
       {
           return ctdbBlobCmp(out Left, out Right);
       }

       public static void BlobFree(ctdbBLOB pBlob)
       {
           ctdbBlobFree(pBlob);
       }

       public static int BlobGetSize(ctdbBLOB Blob)
       {
           return Blob.size;
       }

       public static IntPtr BlobGetData(out ctdbBLOB pBlob)
       {
           return ctdbBlobGetData(out pBlob);
       }

       public static unsafe CTDBRET BlobSet(out ctdbBLOB Blob, IntPtr data, int size)
       {
           try
           {
               ret = ctdbBlobSet(out Blob, data.ToPointer(), size);
           }
           catch (Exception)
           {
               throw new CTException(4001, "Memory Corruption - Size too big ?");
           }
           return ret;
       }

       public static CTDBRET BuildTargetKey(IntPtr Record, FIND_MODE FindMode, IntPtr Target, ref int TargetLen)
       {
           ret = ctdbBuildTargetKey(Record, FindMode, Target, ref TargetLen);
           return ret;
       }

       public static void ClearError(IntPtr Handle)
       {
           ctdbClearError(Handle);
       }

       public static CTDBRET ClearField(IntPtr Record, int FieldNbr)
       {
           return ctdbClearField(Record, FieldNbr);
       }

       public static CTDBRET ClearPathPrefix(IntPtr Handle)
       {
           return ctdbClearPathPrefix(Handle);
       }

       public static CTDBRET ClearRecord(IntPtr Record)
       {
           return ctdbClearRecord(Record);
       }

       public static CTDBRET CloneTable(IntPtr TargetTable, string TableName, IntPtr Handle)
       {
           return ctdbCloneTable(TargetTable, TableName, Handle);
       }

       public static CTDBRET CloseAll(IntPtr Database)
       {
           return ctdbCloseAll(Database);
       }

       public static CTDBRET CloseTable(IntPtr Table)
       {
           return ctdbCloseTable(Table);
       }

       public static CTDBRET CndxCompile(IntPtr Record, string Expression)
       {
           return ctdbCndxCompile(Record, Expression);
       }

       public static unsafe string CndxGetExpression(IntPtr Record)
       {
           sbyte* expression = ctdbCndxGetExpression(Record);
           if (expression != null)
               return new string(expression);
           return "";
       }

       public static CTDBRET CndxEval(IntPtr Record)
       {
           return ctdbCndxEval(Record);
       }

       public static CTDBRET CndxFree(IntPtr Record)
       {
           return ctdbCndxFree(Record);
       }

       public static CTDBRET Commit(IntPtr Session)
       {
           return ctdbCommit(Session);
       }

       public static CTDBRET CompareRecords(IntPtr Record1, IntPtr Record2)
       {
           return ctdbCompareRecords(Record1, Record2);
       }

       public static CTDBRET Connect(IntPtr Database, string Name)
       {
           return ctdbConnect(Database, Name);
       }

       public static CTDBRET CopyRecordBuffer(IntPtr Source, IntPtr Dest)
       {
           return ctdbCopyRecordBuffer(Source, Dest);
       }

       public static CTDBRET CreateDatabase(IntPtr Session, string Name, string Path)
       {
           return ctdbCreateDatabase(Session, Name, Path);
       }

       public static CTDBRET CreateSession(IntPtr Session, string DbEngine, string UserId, string Password)
       {
           return ctdbCreateSession(Session, DbEngine, UserId, Password);
       }

       public static CTDBRET CreateTable(IntPtr Table, string Name, CREATE_MODE CreateMode)
       {
           return ctdbCreateTable(Table, Name, CreateMode);
       }

       public static long CurrencyAbs(long Currency)
       {
           return ctdbCurrencyAbs(Currency);
       }

       public static CTDBRET CurrencyAdd(long Left, long Right, out long Result)
       {
           return ctdbCurrencyAdd(Left, Right, out Result);
       }

       public static CTDBRET CurrencySub(long Left, long Right, out long Result)
       {
           return ctdbCurrencySub(Left, Right, out Result);
       }

       public static CTDBRET CurrencyMul(long Left, long Right, out long Result)
       {
           return ctdbCurrencyMul(Left, Right, out Result);
       }

       public static CTDBRET CurrencyDiv(long Left, long Right, out long Result)
       {
           return ctdbCurrencyDiv(Left, Right, out Result);
       }

       public static CTDBRET CurrencyToBigInt(long Currency, out long Bigint)
       {
           return ctdbCurrencyToBigInt(Currency, out Bigint);
       }

       public static CTDBRET CurrencyToFloat(long Currency, out double Float)
       {
           return ctdbCurrencyToFloat(Currency, out Float);
       }

       public static CTDBRET CurrencyToLong(long Currency, out int Long)
       {
           return ctdbCurrencyToLong(Currency, out Long);
       }

       public static CTDBRET CurrencyToMoney(long Currency, out int Money)
       {
           return ctdbCurrencyToMoney(Currency, out Money);
       }

       public static CTDBRET CurrencyToNumber(long Currency, out CTNUMBER Number)
       {
           return ctdbCurrencyToNumber(Currency, out Number);
       }

       public static CTDBRET CurrencyToString(long Currency, StringBuilder Buffer, int BufferSize)
       {
           return ctdbCurrencyToString(Currency, Buffer, BufferSize);
       }

       public static CTDBRET CurrencyCmp(long Left, long Right)
       {
           return ctdbCurrencyCmp(Left, Right);
       }

       public static CTDBRET CurrencyRound(out long Currency, int Scale)
       {
           return ctdbCurrencyRound(out Currency, Scale);
       }

       public static CTDBRET CurrentDate(out uint Date)
       {
           return ctdbCurrentDate(out Date);
       }

       public static CTDBRET CurrentDateTime(out double DateTime)
       {
           return ctdbCurrentDateTime(out DateTime);
       }

       public static CTDBRET CurrentTime(out uint Time)
       {
           return ctdbCurrentTime(out Time);
       }

       public static CTDBRET DateCheck(int Year, int Month, int Day)
       {
           return ctdbDateCheck(Year, Month, Day);
       }

       public static CTDBRET DatePack(out uint Date, int Year, int Month, int Day)
       {
           return ctdbDatePack(out Date, Year, Month, Day);
       }

       public static CTDBRET DateTimeGetDate(double DateTime, out uint Date)
       {
           return ctdbDateTimeGetDate(DateTime, out Date);
       }

       public static CTDBRET DateTimeGetTime(double DateTime, out uint Time)
       {
           return ctdbDateTimeGetTime(DateTime, out Time);
       }

       public static CTDBRET DateTimeSetDate(ref double DateTime, uint Date)
       {
           return ctdbDateTimeSetDate(ref DateTime, Date);
       }

       public static CTDBRET DateTimeSetTime(ref double DateTime, uint Time)
       {
           return ctdbDateTimeSetTime(ref DateTime, Time);
       }

       public static CTDBRET DateTimePack(out double DateTime, int Year, int Month, int Day, int Hour, int Minute, int Second)
       {
           return ctdbDateTimePack(out DateTime, Year, Month, Day, Hour, Minute, Second);
       }

       public static CTDBRET DateTimePackMsec(out double DateTime, int Year, int Month, int Day, int Hour, int Minute, int Second, int MilliSec)
       {
           return ctdbDateTimePackMsec(out DateTime, Year, Month, Day, Hour, Minute, Second, MilliSec);
       }

       public static CTDBRET DateTimeToString(double DateTime, DATE_TYPE DateType, TIME_TYPE TimeType, StringBuilder Buffer, int BufferSize)
       {
           return ctdbDateTimeToString(DateTime, DateType, TimeType, Buffer, BufferSize);
       }

       public static CTDBRET DateTimeUnpack(double DateTime, out int Year, out int Month, out int Day, out int Hour, out int Minute, out int Second)
       {
           return ctdbDateTimeUnpack(DateTime, out Year, out Month, out Day, out Hour, out Minute, out Second);
       }

       public static CTDBRET DateTimeUnpackMsec(double DateTime, out int Year, out int Month, out int Day, out int Hour, out int Minute, out int Second, out int MilliSec)
       {
           return ctdbDateTimeUnpackMsec(DateTime, out Year, out Month, out Day, out Hour, out Minute, out Second, out MilliSec);
       }

       public static CTDBRET DateToString(uint Date, DATE_TYPE DateType, StringBuilder Buffer, int BufferSize)
       {
           return ctdbDateToString(Date, DateType, Buffer, BufferSize);
       }

       public static CTDBRET DateUnpack(uint Date, out int Year, out int Month, out int Day)
       {
           return ctdbDateUnpack(Date, out Year, out Month, out Day);
       }

       public static int DayOfWeek(uint Date)
       {
           return ctdbDayOfWeek(Date);
       }

       public static CTDBRET DeleteDatabase(IntPtr Session, string DatabaseName)
       {
           return ctdbDeleteDatabase(Session, DatabaseName);
       }

       public static CTDBRET DeleteRecord(IntPtr Record)
       {
           return ctdbDeleteRecord(Record);
       }

       public static CTDBRET DeleteResource(IntPtr Resource)
       {
           return ctdbDeleteResource(Resource);
       }

       public static CTDBRET DeleteTable(IntPtr Database, string TableName, string Password)
       {
           return ctdbDeleteTable(Database, TableName, Password);
       }

       public static CTDBRET DelField(IntPtr Table, int FieldNumber)
       {
           return ctdbDelField(Table, FieldNumber);
       }

       public static CTDBRET DelFieldByName(IntPtr Table, string FieldName)
       {
           return ctdbDelFieldByName(Table, FieldName);
       }

       public static CTDBRET DelIndex(IntPtr Table, int IndexNumber)
       {
           return ctdbDelIndex(Table, IndexNumber);
       }

       public static CTDBRET DelSegment(IntPtr Index, int SegmentNumber)
       {
           return ctdbDelSegment(Index, SegmentNumber);
       }

       public static CTDBRET DelSegmentEx(IntPtr Segment)
       {
           return ctdbDelSegmentEx(Segment);
       }

       public static CTDBRET DetachSession(IntPtr Session)
       {
           return ctdbDetachSession(Session);
       }

       public static CTDBRET DetachTable(IntPtr Table)
       {
           return ctdbDetachTable(Table);
       }

       public static CTDBRET Disconnect(IntPtr Database)
       {
           return ctdbDisconnect(Database);
       }

       public static CTDBRET DisconnectAll(IntPtr Session)
       {
           return ctdbDisconnectAll(Session);
       }

       public static CTDBRET DropDatabase(IntPtr Session, string DatabaseName)
       {
           return ctdbDropDatabase(Session, DatabaseName);
       }

       public static CTDBRET DropTable(IntPtr Database, string TableName)
       {
           return ctdbDropTable(Database, TableName);
       }

       public static IntPtr DuplicateRecord(IntPtr Record)
       {
           return ctdbDuplicateRecord(Record);
       }

       public static CTDBRET EndBatch(IntPtr Record)
       {
           return ctdbEndBatch(Record);
       }

       public static int EstimateSpan(IntPtr Record, byte[] Key1, byte[] Key2)
       {
           GCHandle handle1 = GCHandle.Alloc(Key1, GCHandleType.Pinned);
           IntPtr key1 = handle1.AddrOfPinnedObject();
           GCHandle handle2 = GCHandle.Alloc(Key2, GCHandleType.Pinned);
           IntPtr key2 = handle2.AddrOfPinnedObject();
           int span = ctdbEstimateSpan(Record, key1, key2);
           handle1.Free();
           handle2.Free();
           return span;
       }

       public static CTDBRET FilterRecord(IntPtr Handle, string FilterExpr)
       {
           return ctdbFilterRecord(Handle, FilterExpr);
       }

       public static IntPtr FindActiveDatabase(IntPtr Session, string Name)
       {
           return ctdbFindActiveDatabase(Session, Name);
       }

       public static CTDBRET FindDatabase(IntPtr Session, string Name, StringBuilder Path, int PathSize)
       {
           return ctdbFindDatabase(Session, Name, Path, PathSize);
       }

       public static CTDBRET FindDatabaseByUID(IntPtr Session, uint Uid, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize)
       {
           return ctdbFindDatabaseByUID(Session, Uid, Name, NameSize, Path, PathSize);
       }

       public static CTDBRET FindRecord(IntPtr Record, FIND_MODE FindMode)
       {
           return ctdbFindRecord(Record, FindMode);
       }

       public static CTDBRET FindResource(IntPtr Resource, uint Type, uint Number, bool SetLock)
       {
           return ctdbFindResource(Resource, Type, Number, SetLock);
       }

       public static CTDBRET FindResourceByName(IntPtr Resource, string Name, bool SetLock)
       {
           return ctdbFindResourceByName(Resource, Name, SetLock);
       }

       public static CTDBRET FindRowid(IntPtr Record, long Rowid, FIND_MODE FindMode)
       {
           return ctdbFindRowid(Record, Rowid, FindMode);
       }

       public static CTDBRET FindTable(IntPtr Database, string Name, StringBuilder Path, int PathSize)
       {
           return ctdbFindTable(Database, Name, Path, PathSize);
       }

       public static CTDBRET FindTableByUID(IntPtr Database, uint Uid, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize)
       {
           return ctdbFindTableByUID(Database, Uid, Name, NameSize, Path, PathSize);
       }

       public static CTDBRET FindTarget(IntPtr Record, IntPtr Target, FIND_MODE FindMode)
       {
           return ctdbFindTarget(Record, Target, FindMode);
       }

       public static CTDBRET FindTarget(IntPtr Record, byte[] Target, FIND_MODE FindMode)
       {
           GCHandle handle = GCHandle.Alloc(Target, GCHandleType.Pinned);
           IntPtr target = handle.AddrOfPinnedObject();
           ret = ctdbFindTarget(Record, target, FindMode);
           handle.Free();
           return ret;
       }

       public static unsafe CTDBRET FindTargetKey(IntPtr Record, IntPtr Target, out long Offset, FIND_MODE FindMode)
       {
           long offset;
           ret = ctdbFindTargetKey(Record, Target, &offset, FindMode);
           Offset = offset;
           return ret;
       }

       public static CTDBRET FirstDatabase(IntPtr Session, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize)
       {
           return ctdbFirstDatabase(Session, Name, NameSize, Path, PathSize);
       }

       public static CTDBRET FirstRecord(IntPtr Record)
       {
           return ctdbFirstRecord(Record);
       }

       public static CTDBRET JumpToRecord(IntPtr Record, int offset)
       {
           return ctdbJumpToRecord(Record, offset);
       }

       public static CTDBRET FirstResource(IntPtr Resource, bool SetLock)
       {
           return ctdbFirstResource(Resource, SetLock);
       }

       public static CTDBRET FirstTable(IntPtr Database, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize)
       {
           return ctdbFirstTable(Database, Name, NameSize, Path, PathSize);
       }

       public static CTDBRET FloatToBigInt(double Value, out long BigInt)
       {
           return ctdbFloatToBigInt(Value, out BigInt);
       }

       public static CTDBRET FloatToCurrency(double Float, out long Currency)
       {
           return ctdbFloatToCurrency(Float, out Currency);
       }

       public static CTDBRET FloatToMoney(double Float, out int Money)
       {
           return ctdbFloatToMoney(Float, out Money);
       }

       public static CTDBRET FloatToNumber(double Float, out CTNUMBER Number)
       {
           return ctdbFloatToNumber(Float, out Number);
       }

       public static void FreeDatabase(IntPtr Database)
       {
           ctdbFreeDatabase(Database);
       }

       public static void FreeRecord(IntPtr Record)
       {
           ctdbFreeRecord(Record);
       }

       public static void FreeResource(IntPtr Resource)
       {
           ctdbFreeResource(Resource);
       }

       public static void FreeSession(IntPtr Session)
       {
           ctdbFreeSession(Session);
       }

       public static void FreeTable(IntPtr Table)
       {
           ctdbFreeTable(Table);
       }

       public static ATTACH_MODE GetAttachMode(IntPtr Handle)
       {
           return ctdbGetAttachMode(Handle);
       }

       public static bool GetAutoCommit(IntPtr Handle)
       {
           return ctdbGetAutoCommit(Handle);
       }

       public static CTDBRET GetCndxIndex(IntPtr Table, int IndexNbr, StringBuilder Buffer, int BufferLen)
       {
           return ctdbGetCndxIndex(Table, IndexNbr, Buffer, BufferLen);
       }

       public static CTDBRET GetCndxIndexByName(IntPtr Table, string IndexName, StringBuilder Buffer, int BufferLen)
       {
           return ctdbGetCndxIndexByName(Table, IndexName, Buffer, BufferLen);
       }

       public static int GetCndxIndexLength(IntPtr Table, int IndexNbr)
       {
           return ctdbGetCndxIndexLength(Table, IndexNbr);
       }

       public static int GetCndxIndexLengthByName(IntPtr Table, string IndexName)
       {
           return ctdbGetCndxIndexLengthByName(Table, IndexName);
       }

       public static int GetDatabaseCount(IntPtr Session)
       {
           return ctdbGetDatabaseCount(Session);
       }

       public static IntPtr GetDatabaseHandle(IntPtr Database)
       {
           return ctdbGetDatabaseHandle(Database);
       }

       public static unsafe string GetDatabaseName(IntPtr Database)
       {
           sbyte* name = ctdbGetDatabaseName(Database);
           if (name != null)
               return new string(name);
           return "";
       }

       public static unsafe string GetDatabasePath(IntPtr Database)
       {
           sbyte* path = ctdbGetDatabasePath(Database);
           if (path != null)
               return new string(path);
           return "";
       }

       public static CTDBRET GetDatabaseUID(IntPtr Session, string DatabaseName, out uint Uid)
       {
           return ctdbGetDatabaseUID(Session, DatabaseName, out Uid);
       }

       public static int GetDatno(IntPtr Table)
       {
           return ctdbGetDatno(Table);
       }

       public static int GetDay(uint Date)
       {
           return ctdbGetDay(Date);
       }

       public static int GetDefaultIndex(IntPtr Record)
       {
           return ctdbGetDefaultIndex(Record);
       }

       public static unsafe string GetDefaultIndexName(IntPtr Record)
       {
           sbyte* name = ctdbGetDefaultIndexName(Record);
           if (name != null)
               return new string(name);
           return "";
       }

       public static unsafe string GetDefaultSqlTableOwner(IntPtr Handle)
       {
           sbyte* owner = ctdbGetDefaultSqlTableOwner(Handle);
           if (owner != null)
               return new string(owner);
           return "";
       }

       public static unsafe string GetDefFloatFormat(IntPtr Handle)
       {
           sbyte* format = ctdbGetDefFloatFormat(Handle);
           if (format != null)
               return new string(format);
           return "";
       }

       public static TIME_TYPE GetDefTimeType(IntPtr Handle)
       {
           return ctdbGetDefTimeType(Handle);
       }

       public static DATE_TYPE GetDefDateType(IntPtr Handle)
       {
           return ctdbGetDefDateType(Handle);
       }

       public static CTDBRET GetError(IntPtr Handle)
       {
           return ctdbGetError(Handle);
       }

       public static int GetErrorIndex(IntPtr Record)
       {
           return ctdbGetErrorIndex(Record);
       }

       public static IntPtr GetField(IntPtr Table, int Index)
       {
           return ctdbGetField(Table, Index);
       }

       public static BINARY_FLAG GetFieldBinaryFlag(IntPtr Field)
       {
           return ctdbGetFieldBinaryFlag(Field);
       }

       public static IntPtr GetFieldAddress(IntPtr Record, int FieldNumber)
       {
           return ctdbGetFieldAddress(Record, FieldNumber);
       }

       public static int GetFieldDataLength(IntPtr Record, int FieldNbr)
       {
           return ctdbGetFieldDataLength(Record, FieldNbr);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, out bool Bool)
       {
           return ctdbGetFieldAsBool(Record, FieldNumber, out Bool);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, out int Value)
       {
           return ctdbGetFieldAsSigned(Record, FieldNumber, out Value);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, out uint Value)
       {
           return ctdbGetFieldAsUnsigned(Record, FieldNumber, out Value);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, out long Value)
       {
           return ctdbGetFieldAsBigint(Record, FieldNumber, out Value);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, out ulong Value)
       {
           return ctdbGetFieldAsUnsignedBigint(Record, FieldNumber, out Value);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, StringBuilder Value)
       {
           int capacity = Value.Capacity;
           return ctdbGetFieldAsString(Record, FieldNumber, Value, capacity);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, out double Float)
       {
           return ctdbGetFieldAsFloat(Record, FieldNumber, out Float);
       }

       public static unsafe CTDBRET GetFieldValue(IntPtr Record, int FieldNbr, byte[] Arr)
       {
           int size = Arr.Length;
           int length = ctdbGetFieldDataLength(Record, FieldNbr);
           if (size < length)
               return CTDBRET.ARGSMALL;
           GCHandle handle = GCHandle.Alloc(Arr, GCHandleType.Pinned);
           byte* dest = (byte*)handle.AddrOfPinnedObject().ToPointer();
           byte* src = (byte*)ctdbGetFieldAddress(Record, FieldNbr).ToPointer();
           if (src != null)
           {
               while (length-- > 0)
                   *dest++ = *src++;
           }
           handle.Free();
           return CTDBRET.OK;
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNbr, IntPtr pData, int size)
       {
           return ctdbGetFieldAsBinary(Record, FieldNbr, pData, size);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNbr, out ctdbBLOB pBlob)
       {
           return ctdbGetFieldAsBlob(Record, FieldNbr, out pBlob);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, out CTNUMBER Number)
       {
           return ctdbGetFieldAsNumber(Record, FieldNumber, out Number);
       }

       public static CTDBRET GetFieldValue(IntPtr Record, int FieldNumber, CTCurrency Curr)
       {
           long currency;
           ret = ctdbGetFieldAsCurrency(Record, FieldNumber, out currency);
           Curr.m_currency = currency;
           return ret;
       }

       [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
       public static CTDBRET GetFieldAsBlob(IntPtr Record, int FieldNbr, out ctdbBLOB pBlob)
       {
           return ctdbGetFieldAsBlob(Record, FieldNbr, out pBlob);
       }

       [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
       public static CTDBRET GetFieldAsBytes(IntPtr Record, int FieldNbr, byte[] Arr)
       {
           return GetFieldValue(Record, FieldNbr, Arr);
       }

       [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
       public static CTDBRET GetFieldAsBool(IntPtr Record, int FieldNumber, out bool Bool)
       {
           return ctdbGetFieldAsBool(Record, FieldNumber, out Bool);
       }

       [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
       public static CTDBRET GetFieldAsBigint(IntPtr Record, int FieldNumber, out long Value)
       {
           return ctdbGetFieldAsBigint(Record, FieldNumber, out Value);
       }

       [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
       public static CTDBRET GetFieldAsUnsignedBigint(IntPtr Record, int FieldNumber, out ulong Value)
       {
           return ctdbGetFieldAsUnsignedBigint(Record, FieldNumber, out Value);
       }

       [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
       public static CTDBRET GetFieldAsBinary(IntPtr Record, int FieldNbr, IntPtr pData, int size)
       {
           return ctdbGetFieldAsBinary(Record, FieldNbr, pData, size);
       }

       [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
       public static CTDBRET GetFieldAsCurrency(IntPtr Record, int FieldNumber, CTCurrency Curr)
       {
           long currency;
           ret = ctdbGetFieldAsCurrency(Record, FieldNumber, out currency);
           Curr.m_currency = currency;
           return ret;
       }

       #endregion

       #region Fonctions "officiellement autorisées" de ctdb.dll


       #region Global Exceptions

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern void ctdbSetCallback(UIntPtr Session, CALLBACK_TYPE type, IntPtr Func, uint ID, int Pad);

       public static CTDBRET ClearCallback(IntPtr Handle, CALLBACK_TYPE type)
       {
           return ctdbClearCallback(Handle, type);
       }
      
       public static CTDBRET ClearAllCallback(IntPtr Handle)
       {
           return ctdbClearAllCallback(Handle);
       }

       #endregion // Global Exceptions

       #region Lookup-Tables

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
       ctdbSetFieldRefPattern(IntPtr Record, int FieldNbr, string Pattern);

       #endregion // Lookup-Tables

       #region Users Defaults

       /// <summary>
       /// Specify that a field should not have an associated default value.
       /// </summary>
       /// <param name="Field"></param>
       /// <returns></returns>
       public static CTDBRET ClearFieldDefaultValue(IntPtr Field)
       {
           return ctdbClearFieldDefaultValue(Field);
       }

       /// <summary>
       /// Clears the default values of all fields of the specified table.
       /// </summary>
       /// <param name="Table"></param>
       /// <returns></returns>
       public static CTDBRET ClearAllFieldDefaultValue(IntPtr Table)
       {
           return ctdbClearAllFieldDefaultValue(Table);
       }

       #endregion // Users Defaults

       #region Save Points

       /// <summary>
       /// Clears a save point created with SetSavePoint.
       /// </summary>
       /// <param name="Handle">table or session</param>
       /// <returns></returns>
       public static CTDBRET ClearSavePoint(IntPtr Handle)
       {
           return ctdbClearSavePoint(Handle);
       }

       #endregion // Save Points

       #region Dates

#if X64
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
#endif
       private static extern CTDBRET
            ctdbSetDefDateType(IntPtr Handle, DATE_TYPE DateType);
       #endregion  Dates

       #endregion // Fonctions officiellement autorisées

       #region Fonctions Spécifiques au DotNet
       /************ Fonctions Spécifiques au DotNet ************/

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern int ctdbSetTranslation(uint trans);

#if X64
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#else
       [DllImport("veltalinDB.dll", CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
#endif
       private static extern void ctdbSetPadChar(char ch);
       #endregion
   }
}
