/*
 * Declares the native entry points that VeltalinDatabase reaches through .NET platform invoke, as
 * static extern methods kept private to this partial class, so only code inside the class can call
 * into the unmanaged library named by veltalinDll. Handles for sessions, databases, tables,
 * records, indexes, fields, segments and resources travel as nint values: one call returns a
 * handle and later calls take it back, following the alloc, use and free chain the signatures
 * spell out. The two static fields hold one value for the whole process, shared by every instance
 * and thread. SetDllDirectory can widen the loader's search, and it must run before the first
 * native call binds the library; the thread comments ask for ctThrdInit once, then ctThrdAttach
 * and ctThrdDetach around each thread's work.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TorraTra.VeltalinDb
{
public partial class VeltalinDatabase
{

    /// <summary>
    /// Every import in this file except SetDllDirectory names this constant, so all of them resolve
    /// against one module. The name carries no directory, so the normal Windows DLL search order
    /// decides which file is loaded. Platform invoke binds a method on its first call, not at class
    /// load, so a missing file surfaces then as DllNotFoundException, and a missing export as
    /// EntryPointNotFoundException.
    /// </summary>
    private const string veltalinDll = "ctreestd.dll";

    /// <summary>
    /// Static, so a single CTDBRET slot is shared by all instances and all threads; a value stored
    /// here by one thread can be replaced by another thread's call before it is read.
    /// </summary>
    private static CTDBRET ret;
    /// <summary>
    /// Static like ret, so one DEBUG_FLAG setting applies to the whole process rather than to one
    /// VeltalinDatabase object.
    /// </summary>
    private static DEBUG_FLAG debugFlag;

// Used to overrid internal defaultDLL directory.
    [DllImport(@"kernel32.dll", CharSet = CharSet.Auto, SetLastError=true)]
    [return: MarshalAs(UnmanagedType.Bool)]

    static extern bool SetDllDirectory(string lpPathName);

// System DLL calls.
#region

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe short SYSLOG(short evclass, int Event, byte* buffer, int buflen);

    /// <summary>
    /// Takes no arguments and returns a native 16-bit short. Like any import here, its first call
    /// forces the runtime to locate and bind veltalinDll, so any search-path change through
    /// SetDllDirectory has to happen before it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern short cttestfunc();

    //  When starting a c-tree application, use ctThrdInit to initialize the thread pool.
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctThrdInit(int NumThreads, int Mode, nint cfg);

    // Each new thread must call ctThrdAttach prior to opening tables.
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctThrdAttach();

    //  At the end of the thread it must call ctThrdDetach.
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctThrdDetach();

    // Use when stopping the c-tree Server to gracefully shutdown.
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int STPSRVX(string UserName, string Password, string ServerName,int Delay);


#endregion

// CTDB DLL calls.
#region
    
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAbort(nint Session);

    /// <summary>
    /// Needs no handle; the int it returns can later be handed to ctdbSetSessionId on a session
    /// handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbAcquireSessionId();

    /// <summary>
    /// String parameters in these imports use the default CharSet, so each is copied into a
    /// temporary null-terminated narrow-character buffer that lives only for the duration of the
    /// call; the native side cannot keep that pointer afterwards.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAddDatabase(nint Session, string Name, string Path);

    /// <summary>
    /// Returns a field handle as nint for the Table handle given. The FIELD_TYPE enum crosses as
    /// its underlying integer, so the numeric values of the managed enum must match the ones the
    /// native side expects.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAddField(nint Table, string Name, FIELD_TYPE Type, int Length);

    /// <summary>
    /// Each bool argument is marshaled by default as a 4-byte value, nonzero for true. The nint
    /// result is an index handle that the segment calls such as ctdbAddSegment take as their first
    /// argument.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAddIndex(nint Table, string Name, KEY_TYPE KeyType, bool AllowDuplicates, bool NullFlag);

    /// <summary>
    /// data is a raw unmanaged pointer and size its length in bytes. Managed bytes must be pinned
    /// (fixed or GCHandle) or copied to unmanaged memory that stays valid for the whole call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAddResource(nint resource, nint data, int size);

    /// <summary>
    /// Ties a field to an index: Index is a handle such as the one ctdbAddIndex returns,
    /// FieldHandle one from ctdbAddField or ctdbGetField; the result is a segment handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAddSegment(nint Index, nint FieldHandle, SEG_MODE Mode);

    /// <summary>
    /// Same job as ctdbAddSegment, but the index is chosen by number within the table and the field
    /// by its name, so no index or field handle is needed.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAddSegmentByName(nint Table, int IndexNbr, string FieldName, SEG_MODE SegMode);

    /// <summary>
    /// Number-only variant: both the index and the field are picked by their position numbers
    /// within Table.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAddSegmentByNbr(nint Table, int IndexNbr, int FieldNbr, SEG_MODE Mode);

    /// <summary>
    /// Defines the segment by raw Offset and Length inside the record rather than by a field, on an
    /// index handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAddSegmentEx(nint Index, int Offset, int Length, SEG_MODE Mode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAddTable(nint Database, string Name, string Path);

    /// <summary>
    /// Adds PhysicName to ctdbAddTable's arguments, giving a separate name from Name for the table;
    /// both strings are temporary copies.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAddTableXtd(nint Database, string Name, string PhysicName, string Path);

    /// <summary>
    /// Second step of the allocation chain: ctdbAllocSession gives the session handle taken here,
    /// this gives the database handle that ctdbAllocTable takes, and ctdbAllocRecord then takes
    /// that table handle; each step has a matching ctdbFree call further down.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAllocDatabase(nint Session);

    /// <summary>
    /// Takes a table handle and returns a record handle; most record-level imports below (find,
    /// read, write, field get and set) take this handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAllocRecord(nint Table);

    /// <summary>
    /// Type and Number are unsigned 32-bit on the managed side; the resource handle returned here
    /// is what ctdbFindResource, ctdbAddResource and the resource getters take.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAllocResource(nint Table, uint Type, uint Number, string name);

    /// <summary>
    /// The only allocator here that takes no parent handle, so a session is the root of the chain;
    /// SESSION_TYPE crosses as its underlying integer.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAllocSession(SESSION_TYPE Type);

    /// <summary>
    /// Takes the database handle from ctdbAllocDatabase and returns a table handle, used to define
    /// fields and indexes before ctdbCreateTable, or to open an existing table with ctdbOpenTable.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAllocTable(nint Database);

    /// <summary>
    /// ALTER_TABLE crosses as an integer; the call works on a table handle whose field and index
    /// definitions were changed by the add, insert, delete and move calls.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAlterTable(nint Table, ALTER_TABLE Mode);

    /// <summary>
    /// Binds Handle to an existing source handle; ATTACH_MODE crosses as an integer and
    /// isTransactionActive as a 4-byte boolean.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAttachSession(nint Handle, nint source, ATTACH_MODE mode, bool isTransactionActive);

    /// <summary>
    /// Datno is a plain int, the same kind of number that ctdbGetDatno returns; ctdbDetachTable
    /// undoes the binding.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAttachTable(nint Table, int Datno);

    /// <summary>
    /// The batch calls form one cycle on a record handle: ctdbSetBatch starts it, ctdbNextBatch
    /// steps through it, ctdbEndBatch closes it; this and the next three imports report on that
    /// batch as ints or a status.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbBatchLoaded(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbBatchLocked(nint Record);

    /// <summary>
    /// Returns a CTDBRET even though the name reads like a query; compare it with the CTDBRET
    /// values, not as a count.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBatchMode(nint Record);

    /// <summary>
    /// Returns the batch total as a native int, which caps it at the range of a signed 32-bit
    /// value.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbBatchTotal(nint Record);

    /// <summary>
    /// Transactions run on a session handle: this opens one, ctdbCommit or ctdbAbort closes it, and
    /// ctdbSetSavePoint and ctdbRestoreSavePoint mark and roll back points inside it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBegin(nint Session);

    /// <summary>
    /// Currency values are 64-bit long on the managed side, while Money values further down are
    /// 32-bit int; each conversion writes its result through an out pointer and reports success by
    /// the CTDBRET.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBigIntToCurrency(long BigInt, out long Currency);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBigIntToFloat(long BigInt, out double Float);

    /// <summary>
    /// Narrows a 64-bit value into a 32-bit int through the out parameter; values outside the int
    /// range cannot fit, so check the returned CTDBRET rather than the out value alone.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBigIntToLong(long BigInt, out int Long);

    /// <summary>
    /// CTNUMBER is a struct written in place by the native side through the out pointer, so its
    /// managed layout must match the native one field for field.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBigIntToNumber(long Bigint, out CTNUMBER Number);

    /// <summary>
    /// A StringBuilder argument is marshaled as a native buffer sized from its Capacity; on return
    /// the text up to the first null is copied back. Size should not exceed that capacity, for
    /// example new StringBuilder(64) with Size 64.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBigIntToString(long BigInt, StringBuilder Buffer, int Size);

    /// <summary>
    /// The blob imports pass ctdbBLOB by pointer through out, so the native side writes straight
    /// into the caller's struct.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBlobClear(out ctdbBLOB pBlob);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbBlobCmp(out ctdbBLOB Left, out ctdbBLOB Right);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void ctdbBlobFree(ctdbBLOB pBlob);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbBlobGetData(out ctdbBLOB pBlob);

    /// <summary>
    /// data is an untyped pointer and size its byte count; the caller must work in an unsafe
    /// context and keep the memory pinned, for example inside a fixed block, until the call
    /// returns.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CTDBRET ctdbBlobSet(out ctdbBLOB Blob, void* data, int size);

    /// <summary>
    /// ref passes TargetLen both ways: its value on entry reaches native code, and any value the
    /// native side stores is visible to the caller afterwards. Target is an unmanaged buffer
    /// pointer.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbBuildTargetKey(nint Record, FIND_MODE FindMode, nint Target, ref int TargetLen);

    /// <summary>
    /// Clears every callback on Handle at once, while ctdbClearCallback below removes one
    /// CALLBACK_TYPE; managed delegates given to ctdbSetCallback can only be let go after they are
    /// cleared.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearAllCallback(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearAllFieldDefaultValue(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearCallback(nint Handle, CALLBACK_TYPE type);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearFieldDefaultValue(nint Field);

    /// <summary>
    /// Returns nothing, unlike most calls here; pairs with ctdbGetError and ctdbSetError on the
    /// same handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void ctdbClearError(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearField(nint Record, int FieldNbr);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearPathPrefix(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearRecord(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbClearSavePoint(nint Handle);

    /// <summary>
    /// Takes a TargetTable handle, the new TableName, and a source Handle; the string is copied
    /// only for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCloneTable(nint TargetTable, string TableName, nint Handle);

    /// <summary>
    /// Works on a database handle and closes its tables in one call, while ctdbCloseTable below
    /// closes a single table handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCloseAll(nint Database);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCloseTable(nint Table);

    /// <summary>
    /// Compile, evaluate, free: ctdbCndxCompile stores Expression on the record, ctdbCndxEval runs
    /// it, ctdbCndxFree releases it, and ctdbCndxGetExpression reads it back.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCndxCompile(nint Record, string Expression);

    /// <summary>
    /// For a pointer return the marshaler performs no string conversion and frees nothing; the
    /// caller reads the memory in an unsafe context. C# char is 16-bit, so the pointer is typed as
    /// UTF-16 code units.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbCndxGetExpression(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCndxEval(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCndxFree(nint Record);

    /// <summary>
    /// Takes the session handle that ctdbBegin was called on.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCommit(nint Session);

    /// <summary>
    /// Compares two record handles and reports the outcome as a CTDBRET rather than as an ordered
    /// int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCompareRecords(nint Record1, nint Record2);

    /// <summary>
    /// Connects a database handle by Name; ctdbDisconnect undoes it for one database and
    /// ctdbDisconnectAll for every database of a session.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbConnect(nint Database, string Name);

    /// <summary>
    /// Copies between two record handles; argument order is Source first, Dest second, the reverse
    /// of the C library memcpy convention.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCopyRecordBuffer(nint Source, nint Dest);

    /// <summary>
    /// Session handle plus Name and Path; both strings are passed as temporary narrow copies.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCreateDatabase(nint Session, string Name, string Path);

    /// <summary>
    /// Same argument shape as ctdbLogon further down: a session handle followed by three strings,
    /// including the password, copied only for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCreateSession(nint Session, string DbEngine, string UserId, string Password);

    /// <summary>
    /// CREATE_MODE crosses as an integer; Name is the table name, and the table handle carries the
    /// fields and indexes defined beforehand.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCreateTable(nint Table, string Name, CREATE_MODE CreateMode);

    /// <summary>
    /// Returns the 64-bit result directly, with no CTDBRET, so an error cannot be told apart from a
    /// result.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern long ctdbCurrencyAbs(long Currency);

    /// <summary>
    /// Add, subtract, multiply and divide share one shape: two 64-bit inputs by value, the result
    /// through out, and success reported by the CTDBRET.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyAdd(long Left, long Right, out long Result);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencySub(long Left, long Right, out long Result);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyMul(long Left, long Right, out long Result);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyDiv(long Left, long Right, out long Result);

    /// <summary>
    /// Converts from the 64-bit Currency type; the result comes back through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyToBigInt(long Currency, out long Bigint);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyToFloat(long Currency, out double Float);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyToLong(long Currency, out int Long);

    /// <summary>
    /// Converts the 64-bit Currency into the 32-bit Money type, so large values cannot fit and the
    /// CTDBRET tells whether the conversion held.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyToMoney(long Currency, out int Money);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyToNumber(long Currency, out CTNUMBER Number);

    /// <summary>
    /// Writes text into the StringBuilder; BufferSize should match its capacity as with the other
    /// string outputs.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyToString(long Currency, StringBuilder Buffer, int BufferSize);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyCmp(long Left, long Right);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrencyRound(out long Currency, int Scale);

    /// <summary>
    /// Dates travel as uint, times as uint and combined date-times as double; these three fill the
    /// current value through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrentDate(out uint Date);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrentDateTime(out double DateTime);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCurrentTime(out uint Time);

    /// <summary>
    /// Validates a Year, Month, Day triple and reports the outcome as a CTDBRET; the same triple
    /// feeds ctdbDatePack.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateCheck(int Year, int Month, int Day);

    /// <summary>
    /// Packs Year, Month, Day into the uint date format; ctdbDateUnpack reverses it, and
    /// ctdbGetYear, ctdbGetMonth, ctdbGetDay read single parts.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDatePack(out uint Date, int Year, int Month, int Day);

    /// <summary>
    /// Splits the date part out of a double date-time into a uint; ctdbDateTimeGetTime does the
    /// same for the time part.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimeGetDate(double DateTime, out uint Date);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimeGetTime(double DateTime, out uint Time);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimeSetDate(double DateTime, uint Date);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimeSetTime(double DateTime, uint Time);

    /// <summary>
    /// Builds a double date-time from six ints; the Msec variant below adds milliseconds as a
    /// seventh.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimePack(out double DateTime, int Year, int Month, int Day, int Hour, int Minute, int Second);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimePackMsec(out double DateTime, int Year, int Month, int Day, int Hour, int Minute, int Second, int MilliSec);

    /// <summary>
    /// DATE_TYPE and TIME_TYPE choose the text layout for each half; the text lands in the
    /// StringBuilder as with the other formatters.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimeToString(double DateTime, DATE_TYPE DateType, TIME_TYPE TimeType, StringBuilder Buffer, int BufferSize);

    /// <summary>
    /// Inverse of ctdbDateTimePack: the six parts come back through out ints.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimeUnpack(double DateTime, out int Year, out int Month, out int Day, out int Hour, out int Minute, out int Second);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateTimeUnpackMsec(double DateTime, out int Year, out int Month, out int Day, out int Hour, out int Minute, out int Second, out int MilliSec);

    /// <summary>
    /// Formats only a uint date; ctdbStringToDate parses text back with the same DATE_TYPE.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateToString(uint Date, DATE_TYPE DateType, StringBuilder Buffer, int BufferSize);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDateUnpack(uint Date, out int Year, out int Month, out int Day);

    /// <summary>
    /// Returns the weekday as a plain int with no status, so there is no error channel for a bad
    /// date.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbDayOfWeek(uint Date);

    /// <summary>
    /// Deletes a database by name through a session handle; ctdbDropDatabase further down has the
    /// same signature.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDeleteDatabase(nint Session, string DatabaseName);

    /// <summary>
    /// Acts on the record the handle is positioned on, after a find or a read.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDeleteRecord(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDeleteResource(nint Resource);

    /// <summary>
    /// Takes TableName and Password as temporary string copies; the password exists in unmanaged
    /// memory only for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDeleteTable(nint Record, string TableName, string Password);

    /// <summary>
    /// Removes a field by number; ctdbDelFieldByName does the same by name.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDelField(nint Table, int FieldNumber);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDelFieldByName(nint Table, string FieldName);

    /// <summary>
    /// The int is labeled FieldNumber, but this call is about indexes on Table; pass the value the
    /// index calls expect.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDelIndex(nint Table, int FieldNumber);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDelSegment(nint Table, int SegmentNumber);

    /// <summary>
    /// Works from a segment handle; ctdbDelSegment above works from a Table handle and a number.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDelSegmentEx(nint Segment);

    /// <summary>
    /// Ends the binding made by ctdbAttachSession on the same session handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDetachSession(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDetachTable(nint Table);

    /// <summary>
    /// Ends a connection made by ctdbConnect on that database handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDisconnect(nint Database);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDisconnectAll(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDropDatabase(nint Session, string DatabaseName);

    /// <summary>
    /// Takes a database handle and a table name; ctdbRemoveTable further down takes a table handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDropTable(nint Database, string TableName);

    /// <summary>
    /// Returns another record handle as nint; it is a separate handle from the Record passed in.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbDuplicateRecord(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbEndBatch(nint Record);

    /// <summary>
    /// Key1 and Key2 are unmanaged key buffers; the estimate comes back as a plain int, with no
    /// CTDBRET.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbEstimateSpan(nint Record, nint Key1, nint Key2);

    /// <summary>
    /// Sets a filter expression on a record; ctdbGetFilter returns it as a raw pointer and
    /// ctdbIsFilteredRecord reports whether one is set.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFilterRecord(nint Record, string FilterExpr);

    /// <summary>
    /// Returns a database handle as nint for a name within a session, unlike ctdbFindDatabase,
    /// which returns only a status and a path.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbFindActiveDatabase(nint Session, string Name);

    /// <summary>
    /// Looks a database up by Name and writes its path into the StringBuilder, whose capacity
    /// should match PathSize.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindDatabase(nint Session, string Name, StringBuilder Path, int PathSize);

    /// <summary>
    /// Reverse lookup by numeric UID, with two output buffers, each with its own size argument.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindDatabaseByUID(nint Session, uint Uid, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

    /// <summary>
    /// FIND_MODE crosses as an integer; the search uses the values already placed in the record's
    /// fields and the record's default index.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindRecord(nint Record, FIND_MODE FindMode);

    /// <summary>
    /// SetLock is marshaled as a 4-byte boolean; ctdbUnlockResource below releases a lock taken
    /// here.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindResource(nint Resource, uint Type, uint Number, bool SetLock);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindResourceByName(nint Resource, string Name, bool SetLock);

    /// <summary>
    /// The 64-bit Rowid can come from ctdbGetRowid; FindMode selects how the search compares
    /// against it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindRowid(nint Record, long Rowid, FIND_MODE FindMode);

    /// <summary>
    /// Table lookup within a database handle, writing the path into the caller's buffer.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindTable(nint Database, string Name, StringBuilder Path, int PathSize);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindTableByUID(nint Session, uint Uid, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

    /// <summary>
    /// Target is an unmanaged key buffer, such as one filled by ctdbBuildTargetKey.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFindTarget(nint Record, nint Target, FIND_MODE FindMode);

    /// <summary>
    /// Offset is a raw long pointer, so the caller passes the address of a local, for example
    /// &amp;offset inside an unsafe method, and reads the value afterwards.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CTDBRET ctdbFindTargetKey(nint Record, nint Target, long* Offset, FIND_MODE FindMode);

    /// <summary>
    /// First call of a scan: ctdbFirstDatabase starts it and ctdbNextDatabase continues it on the
    /// same session, each writing a name and path into the caller's buffers.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFirstDatabase(nint Session, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

    /// <summary>
    /// First of the navigation calls on a record handle, with ctdbLastRecord, ctdbNextRecord and
    /// ctdbPrevRecord.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFirstRecord(nint Record);

    /// <summary>
    /// offset is a 32-bit int, unlike ctdbSeekRecord, which takes a 64-bit long.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbJumpToRecord(nint Record, int offset);

    /// <summary>
    /// Starts a resource scan that ctdbNextResource continues; SetLock applies to each resource
    /// read.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFirstResource(nint Resource, bool SetLock);

    /// <summary>
    /// Starts a table scan that ctdbNextTable continues; this first call takes a handle named
    /// Session while the next call takes one named Database.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFirstTable(nint Session, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

    /// <summary>
    /// Float inputs are double by value; results come back through out, and the CTDBRET reports
    /// whether the value fit.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFloatToBigInt(double Value, out long BigInt);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFloatToCurrency(double Float, out long Currency);

    /// <summary>
    /// Converts a double into the 32-bit Money type.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFloatToMoney(double Float, out int Money);

    /// <summary>
    /// Fills a CTNUMBER from a double through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFloatToNumber(double Float, out CTNUMBER Number);

    /// <summary>
    /// Releases a database handle from ctdbAllocDatabase; with the other free calls, a handle
    /// should not be used again after it is freed.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFreeDatabase(nint Database);

    /// <summary>
    /// Releases a record handle from ctdbAllocRecord.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFreeRecord(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFreeResource(nint Resource);

    /// <summary>
    /// Releases the root session handle from ctdbAllocSession.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFreeSession(nint Session);

    /// <summary>
    /// Releases a table handle from ctdbAllocTable.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbFreeTable(nint Table);

    /// <summary>
    /// Returns the ATTACH_MODE that ctdbAttachSession set, as an enum.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern ATTACH_MODE ctdbGetAttachMode(nint Handle);

    /// <summary>
    /// A bool return is read by default as a 4-byte value, so any nonzero result becomes true.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbGetAutoCommit(nint Handle);

    /// <summary>
    /// Writes an index's condition expression for index number IndexNbr into the buffer;
    /// ctdbGetCndxIndexLength reports the length so the StringBuilder can be sized first.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetCndxIndex(nint Table, int IndexNbr, StringBuilder Buffer, int BufferLen);

    /// <summary>
    /// Name-based variant of ctdbGetCndxIndex.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetCndxIndexByName(nint Table, string IndexName, StringBuilder Buffer, int BufferLen);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetCndxIndexLength(nint Table, int IndexNbr);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetCndxIndexLengthByName(nint Table, string IndexName);

    /// <summary>
    /// Returns the count as a plain int, with no CTDBRET.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetDatabaseCount(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetDatabaseHandle(nint Database);

    /// <summary>
    /// Returns a raw pointer for the name, with no conversion or freeing by the marshaler, as with
    /// every char* return here.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetDatabaseName(nint Database);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetDatabasePath(nint Database);

    /// <summary>
    /// Looks up a database UID by name; the value arrives through out uint.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetDatabaseUID(nint Database, string DatabaseName, out uint Uid);

    /// <summary>
    /// Returns the number that ctdbAttachTable takes as Datno.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetDatno(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetDay(uint Date);

    /// <summary>
    /// Returns the record's default index number; ctdbSetDefaultIndex changes it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetDefaultIndex(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetDefaultIndexName(nint Record);

    /// <summary>
    /// Returns a raw char pointer for a setting that ctdbSetDefaultSqlTableOwner sets.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetDefaultSqlTableOwner(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetDefFloatFormat(nint Handle);

    /// <summary>
    /// Reads the default TIME_TYPE; ctdbGetDefDateType and ctdbGetDefFloatFormat read the other
    /// defaults, each paired with a setter further down.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern TIME_TYPE ctdbGetDefTimeType(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern DATE_TYPE ctdbGetDefDateType(nint Handle);

    /// <summary>
    /// Reads the status stored on any handle; ctdbClearError clears it and ctdbSetError writes it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetError(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetErrorIndex(nint Record);

    /// <summary>
    /// Returns the field handle at a position within the table; the result feeds the field getters
    /// and setters that take a Field handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetField(nint Table, int Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern BINARY_FLAG ctdbGetFieldBinaryFlag(nint Field);

    /// <summary>
    /// Returns a raw address for the field within the record handle; the caller reads it in an
    /// unsafe context.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetFieldAddress(nint Record, int FieldNumber);

    /// <summary>
    /// Returns the length as a plain int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldDataLength(nint Record, int FieldNumber);

    /// <summary>
    /// The get and set calls pair by type on a record handle and field number: each getter writes
    /// into an out variable of the matching managed type and returns a status, so the out value is
    /// meaningful when the CTDBRET reports success.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsBool(nint Record, int FieldNumber, out bool Bool);

    /// <summary>
    /// Signed reads land in a 32-bit int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsSigned(nint Record, int FieldNumber, out int Value);

    /// <summary>
    /// Unsigned reads land in a 32-bit uint.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsUnsigned(nint Record, int FieldNumber, out uint Value);

	/// <summary>
	/// 64-bit reads land in a long.
	/// </summary>
	[DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsBigint(nint Record, int FieldNumber, out long Value);

	/// <summary>
	/// Unsigned 64-bit reads land in a ulong.
	/// </summary>
	[DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsUnsignedBigint(nint Record, int FieldNumber, out ulong Value);

    /// <summary>
    /// First of two overloads bound to the same export; this one decodes the text through the
    /// StringBuilder, whose capacity should match Size.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsString(nint Record, int FieldNumber, StringBuilder Value, int Size);

    /// <summary>
    /// Reads a double through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsFloat(nint Record, int FieldNumber, out double Float);

    /// <summary>
    /// pData is an unmanaged buffer of at least Size bytes that the caller provides.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsBinary(nint Record, int FieldNumber, nint pData, int Size);

    /// <summary>
    /// Writes a ctdbBLOB struct in place through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsBlob(nint Record, int FieldNbr, out ctdbBLOB pBlob);

    /// <summary>
    /// Writes a CTNUMBER in place through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsNumber(nint Record, int FieldNumber, out CTNUMBER Number);

    /// <summary>
    /// The 64-bit Currency type lands in Curr.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsCurrency(nint Record, int FieldNumber, out long Curr);

    /// <summary>
    /// Dates arrive as uint values like those ctdbDatePack makes.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsDate(nint Record, int FieldNumber, out uint Date);

    /// <summary>
    /// Date-times arrive as double values like those ctdbDateTimePack makes.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsDateTime(nint Record, int FieldNumber, out double DateTime);

    /// <summary>
    /// Reads the 32-bit Money type.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsMoney(nint Record, int FieldNumber, out int Money);

    /// <summary>
    /// Times arrive as uint values like those ctdbTimePack makes.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsTime(nint Record, int FieldNumber, out uint Time);

    /// <summary>
    /// Second overload of ctdbGetFieldAsString, picked when the caller passes an sbyte array. A
    /// blittable array is pinned for the call, so native writes go straight into it as raw bytes
    /// with no code-page decoding.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFieldAsString(nint Record, int FieldNumber, sbyte[] Value, int Size);

    /// <summary>
    /// Looks up a field handle by name within a table handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetFieldByName(nint Table, string FieldName);

    /// <summary>
    /// Takes a table handle and returns a field number.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldNumber(nint Table, string FieldName);

    /// <summary>
    /// Same lookup as ctdbGetFieldNumber, but from a record handle rather than a table handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldNumberByName(nint Record, string FieldName);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldOffset(nint Record, int FieldNbr);

    /// <summary>
    /// Returns the size as a plain int, with no status.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldSize(nint Record, int FieldNbr);

    /// <summary>
    /// Returns a raw pointer to the expression set by ctdbFilterRecord.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetFilter(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern DATE_TYPE ctdbGetFieldDefaultDateType(nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern TIME_TYPE ctdbGetFieldDefaultTimeType(nint Field);

    /// <summary>
    /// Returns the default value as a raw pointer, with its length through out int; read at most
    /// that many units.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetFieldDefaultValue(nint Field, out int Len);

    /// <summary>
    /// Works from a field handle, not a record handle, unlike ctdbGetFieldDataLength.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldLength(nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetFieldHandle(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetFieldName(nint Field);

    /// <summary>
    /// Returns the field's position number from its handle, the reverse of ctdbGetField.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldNbr(nint Field);

    /// <summary>
    /// Returns the null flag as an int, while ctdbSetFieldNullFlag takes a bool.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldNullFlag(nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldPrecision(nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFieldScale(nint Field);

    /// <summary>
    /// FIELD_STATUS comes back as its underlying integer read into the enum.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern FIELD_STATUS ctdbGetFieldStatus(nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern FIELD_TYPE ctdbGetFieldType(nint Field);

    /// <summary>
    /// FieldName is a char** output: the caller passes the address of a char* local and reads the
    /// pointer afterwards, while Type and Length arrive through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CTDBRET ctdbGetFieldProperties(nint Field, char** FieldName, out FIELD_TYPE Type, out int Length);

    /// <summary>
    /// Starts a scan of active databases; the long behind pScanIndex carries the scan position, so
    /// the same variable must be passed to ctdbGetNextActiveDatabase on every later step.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe nint ctdbGetFirstActiveDatabase(nint Session, long* pScanIndex);

    /// <summary>
    /// Continues the scan begun by ctdbGetFirstActiveDatabase using the same scan index variable.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe nint ctdbGetNextActiveDatabase(nint Handle, long* pScanIndex);

    /// <summary>
    /// Returns the handle type as a plain int, which lets code check what kind of handle an nint
    /// holds.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetHandleType(nint Handle);

    /// <summary>
    /// Extracts one part of a packed time; ctdbGetMinute and ctdbGetSecond read the others.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetHour(uint Time);

    /// <summary>
    /// Returns a raw pointer to the identity field name; ctdbSetIdentityField defines it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetIdentityField(nint Table);

    /// <summary>
    /// Adds the Seed and Increment values through out longs.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetIdentityFieldDetails(nint Table, out long Seed, out long Increment);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetIdxno(nint Index);

    /// <summary>
    /// Index number lookups come in three flavors: from an index handle, by name, and by a number
    /// within the table.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetIdxnoByName(nint Table, string IndexName);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetIdxnoByNumber(nint Table, int Index);

    /// <summary>
    /// Returns an index handle by position; ctdbGetIndexByName and ctdbGetIndexByUID below look it
    /// up by name or UID.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetIndex(nint Table, int Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetIndexByName(nint Table, string Name);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetIndexByUID(nint Table, uint Uid);

    /// <summary>
    /// Each index attribute getter pairs with a ctdbSetIndex setter further down, on the same index
    /// handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbGetIndexDuplicateFlag(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetIndexEmptyChar(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetIndexHandle(nint Index);

    /// <summary>
    /// Returns the key length as a plain int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetIndexKeyLength(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern KEY_TYPE ctdbGetIndexKeyType(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetIndexExtension(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetIndexFilename(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetIndexName(nint Index);

    /// <summary>
    /// Unlike ctdbGetIdxno, this returns a status and sends the number through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetIndexNbr(nint Index, out int Number);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetIndexNbrByName(nint Table, string IndexName);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbGetIndexNullFlag(nint Index);

    /// <summary>
    /// Returns how many segments the index holds, which bounds the segment numbers ctdbGetSegment
    /// accepts.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetIndexSegmentCount(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern INDEX_STATUS ctdbGetIndexStatus(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbGetIndexTemporaryFlag(nint Index);

    /// <summary>
    /// IdxName is passed as a string alongside the index handle; the UID returns through out uint.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetIndexUID(nint Index, string IdxName, out uint Uid);

    /// <summary>
    /// Reads the KEEP_MODE that ctdbSetKeepLock set.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern KEEP_MODE ctdbGetKeepLock(nint Handle);

    /// <summary>
    /// Reads the last identity value produced on the table, as a 64-bit long.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetLastIdentity(nint Table, out long Value);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern LIB_TYPE ctdbGetLibType(nint Handle);

    /// <summary>
    /// Reads the current lock mode of a handle; ctdbLock sets it and ctdbUnlock clears it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern LOCK_MODE ctdbGetLockMode(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbGetLogonOnly(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetMinute(uint Time);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetMonth(uint Date);

    /// <summary>
    /// Reads the OPS_MODE that ctdbSetOperationState set.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern OPS_MODE ctdbGetOperationState(nint Handle);

    /// <summary>
    /// Returns two characters as ints through out, matching the padchar and dmlchar that
    /// ctdbSetPadChar takes.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetPadChar(nint Handle, out int PadChar, out int DmlChar);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetPathPrefix(nint Session);

    /// <summary>
    /// Returns progress as a plain int during a rebuild started by ctdbRebuildTable.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetRebuildProgress(nint Table);

    /// <summary>
    /// Returns a record handle from a table handle and an int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetRecord(nint Table, int Index);

    /// <summary>
    /// Returns the address of the record buffer as a raw nint.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetRecordBuffer(nint Handle);

    /// <summary>
    /// The count arrives as an unsigned 64-bit value through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetRecordCount(nint Record, out ulong Count);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetRecordHandle(nint Handle);

    /// <summary>
    /// Record length and size come from separate calls, ctdbGetRecordLength here and
    /// ctdbGetRecordSize below, each returning a plain int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetRecordLength(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern LOCK_MODE ctdbGetRecordLock(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetRecordNbr(nint Record);

    /// <summary>
    /// Current position as a 64-bit long through out; ctdbSetRecordPos and ctdbSeekRecord take the
    /// same kind of value.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetRecordPos(nint Record, out long Offset);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRecordPosAtOffset(nint Record, out long Offset);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetRecordKeyPos(nint Record, out long Position);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetRecordSize(nint Record);

    /// <summary>
    /// Returns a raw pointer to the resource data; ctdbGetResourceDataLength gives its length in
    /// bytes.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetResourceData(nint Resource);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint ctdbGetResourceNumber(nint Resource);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetResourceDataLength(nint Resource);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetResourceName(nint Resource);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint ctdbGetResourceType(nint Resource);

    /// <summary>
    /// The 64-bit row id read here is what ctdbFindRowid takes.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetRowid(nint Record, out long Id);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetSecond(uint Time);

    /// <summary>
    /// Returns a segment handle by position within an index; the segment getters below take it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetSegment(nint Index, int SegmentNumber);

    /// <summary>
    /// Returns the field handle that a segment is built on; ctdbSetSegmentField changes it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetSegmentField(nint Segment);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetSegmentPartialField(nint Segment);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetSegmentHandle(nint Segment);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetSegmentFieldName(nint Segment);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern SEG_MODE ctdbGetSegmentMode(nint Segment);

    /// <summary>
    /// Segment number through out int with a status return.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetSegmentNbr(nint Segment, out int Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern SEGMENT_STATUS ctdbGetSegmentStatus(nint Segment);

    /// <summary>
    /// Returns a raw pointer to the server name for a session.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetServerName(nint Session);

    /// <summary>
    /// Returns the session handle as nint from another handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetSessionHandle(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetSessionId(nint Session);

    /// <summary>
    /// Writes the session path into the caller's buffer.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetSessionPath(nint Session, StringBuilder Path, int PathSize);

    /// <summary>
    /// SESSION_PARAM crosses as an integer and the value returns as int; ctdbSetSessionParams
    /// writes the same parameter.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetSessionParams(nint Session, SESSION_PARAM Param);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern SESSION_TYPE ctdbGetSessionType(nint Session);

    /// <summary>
    /// Takes only an int index and no handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetSystemConfig(int index);

    /// <summary>
    /// Returns a table handle by position within a database handle; ctdbGetTableCount gives the
    /// count.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetTable(nint Database, int Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CREATE_MODE ctdbGetTableCreateMode(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetTableDefaultDataExtentSize(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetTableDefaultIndexExtentSize(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetTableExtension(nint Table);

    /// <summary>
    /// Field count for a table, the upper bound for the positions ctdbGetField accepts.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetTableFieldCount(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetTableGroupid(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetTableHandle(nint Table);

    /// <summary>
    /// Index count for a table, the upper bound for the positions ctdbGetIndex accepts.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetTableIndexCount(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetTableOwner(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetTableName(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetTableNbr(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern OPEN_MODE ctdbGetTableOpenMode(nint Table);

    /// <summary>
    /// Returns a raw pointer to the table password; read it in an unsafe context, as with the other
    /// char* returns.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetTablePassword(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetTablePermission(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetTablePath(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern TABLE_TYPE ctdbGetTableType(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern TABLE_STATUS ctdbGetTableStatus(nint Table);

    /// <summary>
    /// Looks up a table UID by name within a database handle, through out uint.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetTableUID(nint Database, string TableName, out uint Uid);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetTableCount(nint Database);

    /// <summary>
    /// Isolation and mode come back as uint; the matching setters take uint too.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint ctdbGetTransactionIsolation(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint ctdbGetTransactionMode(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetUserLogonName(nint Session);

    /// <summary>
    /// Returns a raw pointer to the session's stored password.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetUserPassword(nint Session);

    /// <summary>
    /// Reads back the pointer stored by ctdbSetUserTag as an nint through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetUserTag(nint Handle, out nint TagPtr);

    /// <summary>
    /// The Has calls each report one capability of a table handle as a 4-byte boolean.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbHasDelField(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetYear(uint Date);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbHasNullFieldSupport(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbHasRecbyt(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbHasRowid(nint Table);

    /// <summary>
    /// Part of the batch cycle that ctdbSetBatch starts.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbInsertBatch(nint Record);

    /// <summary>
    /// Inserts a field before position BeforeField and returns its handle; ctdbInsFieldByName picks
    /// the position by name.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbInsField(nint Table, int BeforeField, string Name, FIELD_TYPE Type, int Length);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbInsFieldByName(nint Table, string BeforeField, string Name, FIELD_TYPE Type, int Length);

    /// <summary>
    /// Inserts a segment before BeforeSegment, using an index handle and a field handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbInsSegment(nint Index, int BeforeSegment, nint FieldHandle, SEG_MODE SegMode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbInsSegmentByName(nint Table, int IndexNbr, int SegNumber, string FieldName, SEG_MODE SegMode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbInsSegmentByNbr(nint Table, int IndexNbr, int SegNumber, int FieldName, SEG_MODE SegMode);

    /// <summary>
    /// Like ctdbAddSegmentEx, but inserted before a given segment.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbInsSegmentEx(nint Index, int BeforeSegment, int Offset, int Length, SEG_MODE SegMode);

    /// <summary>
    /// The Is calls each return a 4-byte boolean; any nonzero result reads as true.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsActiveDatabase(nint Database);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsActiveSession(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsActiveTable(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsBatchActive(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsDatabaseExclusive(nint Database);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsFieldDefaultValueSet(nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsFieldNumeric(nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsLockActive(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsEditedRecord(nint Record);

    /// <summary>
    /// Takes only a SEG_MODE value and no handle, so it checks the mode value itself.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsExtSegment(SEG_MODE SegMode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsFilteredRecord(nint Record);

    /// <summary>
    /// Works on a packed uint date.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsLeapYear(uint Date);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsNewRecord(nint Record);

    /// <summary>
    /// Field-level null check by record handle and field number.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsNullField(nint Record, int FieldNumber);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsNumberZero(out CTNUMBER Number);

    /// <summary>
    /// Reports whether ctdbRecordRangeOn is active on the record.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsRecordRangeOn(nint Record);

    /// <summary>
    /// Reports whether ctdbRecordSetOn is active on the record.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsRecordSetOn(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsResourceLocked(nint Resource);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsSessionExclusive(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsSQLDatabase(nint Database);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsSQLServer(nint Session);

    /// <summary>
    /// Reports whether a transaction opened by ctdbBegin is still active on the session.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsTransActive(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsVariableField(nint Record, int FieldNbr);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLastRecord(nint Record);

    /// <summary>
    /// Libname and Inifile are copied only for the call; Registercallbacks crosses as a 4-byte
    /// boolean. ctdbUnLoadCallbackLib is the matching call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLoadCallbackLib(nint Session, string Libname, string Inifile, bool Registercallbacks);

    /// <summary>
    /// Session-level lock with a LOCK_MODE; ctdbLockRecord locks a single record handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLock(nint Handle, LOCK_MODE Mode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLockRecord(nint Record, LOCK_MODE Mode);

    /// <summary>
    /// Takes a 16-bit option code and a text value and returns a 16-bit short instead of a CTDBRET.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern short ctSetCommProtocolOption(short option, string text);
    
    /// <summary>
    /// Logs a session handle on with engine name, user id and password, each copied only for the
    /// call; ctdbLogout ends it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLogon(nint Session, string DbEngine, string UserId, string Password);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLogout(nint Session);

    /// <summary>
    /// Widens a 32-bit int into a 64-bit long through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLongToBigInt(int Long, out long BigInt);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLongToCurrency(int Long, out long Currency);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLongToNumber(int Long, out CTNUMBER Number);

    /// <summary>
    /// Converts an int into the 32-bit Money type.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbLongToMoney(int Long, out int Money);

    /// <summary>
    /// Returns the absolute Money value directly, with no status.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbMoneyAbs(int Money);

    /// <summary>
    /// Money arithmetic mirrors the currency set: two int inputs and the result through out, with a
    /// CTDBRET.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyAdd(int Left, int Right, out int Retval);

    /// <summary>
    /// Comparison returns an int directly rather than a status.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbMoneyCmp(int Left, int Right);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyDiv(int Left, int Right, out int Retval);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyMul(int Left, int Right, out int Retval);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneySub(int Left, int Right, out int Retval);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyToCurrency(int Money, out long Currency);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyToFloat(int Money, out double Value);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyToLong(int Money, out int Value);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyToNumber(int Value, out CTNUMBER Number);

    /// <summary>
    /// Formats Money into the caller's StringBuilder.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoneyToString(int Money, StringBuilder Buffer, int BufferSize);

    /// <summary>
    /// Moves a field handle to a new position index; ctdbMoveSegment does the same for a segment.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoveField(nint Field, int NewIndex);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbMoveSegment(nint Segment, int NewIndex);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNextBatch(nint Record);

    /// <summary>
    /// Continues the scan started by ctdbFirstDatabase on the same session.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNextDatabase(nint Session, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

    /// <summary>
    /// Steps the record forward; the paired backward step is ctdbPrevRecord.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNextRecord(nint Record);

    /// <summary>
    /// Continues the scan started by ctdbFirstResource.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNextResource(nint Resource, bool SetLock);

    /// <summary>
    /// Continues the scan started by ctdbFirstTable.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNextTable(nint Database, StringBuilder Name, int NameSize, StringBuilder Path, int PathSize);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberAbs(out CTNUMBER Source, out CTNUMBER Result);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberAdd(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbNumberCmp(out CTNUMBER Left, out CTNUMBER Right);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberCopy(out CTNUMBER Dest, out CTNUMBER Source);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberGetDecimal(out CTNUMBER Number, out int Before, out int After);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberDiv(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberMul(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberNegate(out CTNUMBER Source, out CTNUMBER Result);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberSub(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberToBigInt(out CTNUMBER Number, out long Bigint);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberToCurrency(out CTNUMBER Number, out long Currency);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberToFloat(out CTNUMBER Number, out double Float);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberToLong(out CTNUMBER Number, out int Long);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberToMoney(out CTNUMBER Number, out int Money);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberToString(out CTNUMBER Number, StringBuilder Buffer, int BufferSize);

    /// <summary>
    /// ref lets the number be read and written back in place by the rounding call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberRound(ref CTNUMBER Number, int Scale);

    /// <summary>
    /// Writes a zero CTNUMBER through out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbNumberZero(out CTNUMBER Number);

    /// <summary>
    /// Returns the entry count for an index number as a plain int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbNumberOfKeyEntries(nint Record, int Index);

    /// <summary>
    /// Opens a table by name onto the table handle; OPEN_MODE crosses as an integer and
    /// ctdbCloseTable undoes it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbOpenTable(nint Table, string TableName, OPEN_MODE Mode);

    /// <summary>
    /// Partition administration by name, key buffer or number; each writes a 16-bit status through
    /// out.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbPartAdminByName(nint Table, string partname, CTPART_MODE_E partmode, out short partstatus);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbPartAdminByKey(nint Table, nint keyval, CTPART_MODE_E partmode, out short partstatus);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbPartAdminByNumber(nint Table, int partno, CTPART_MODE_E partmode, out short partstatus);

    /// <summary>
    /// First and last partition numbers come back as plain ints.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFirstPartition(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetLastPartition(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbPrevRecord(nint Record);

    /// <summary>
    /// Reads the record at its current position into the record handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbReadRecord(nint Record);

    /// <summary>
    /// REBUILD_MODE crosses as an integer; ctdbGetRebuildProgress reports progress and
    /// ctdbSetCallbackOnRebuild installs a managed progress callback.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRebuildTable(nint Table, REBUILD_MODE Mode);

    /// <summary>
    /// The RebuildCallBack delegate is turned into a native function pointer; the runtime does not
    /// know the native side holds it, so the caller must keep the delegate referenced as long as it
    /// may be called, or the garbage collector can reclaim it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern short ctdbSetCallbackOnRebuild(RebuildCallBack Method, ushort Step);

    /// <summary>
    /// Percent is a plain int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRecordAtPercentile(nint Record, int Percent);

    /// <summary>
    /// lRange and uRange are unmanaged key buffers; Operators is a raw int pointer, so the caller
    /// passes the address of a pinned int array, for example inside a fixed block, with SegCount
    /// alongside. ctdbRecordRangeOff ends the range.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe CTDBRET ctdbRecordRangeOn(nint Record, int SegCount, nint lRange, nint uRange, int* Operators);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRecordRangeOff(nint Record);

    /// <summary>
    /// SigLen is an int passed with the record handle; ctdbRecordSetOff ends the set.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRecordSetOn(nint Record, int SigLen);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRecordSetOff(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRemoveTable(nint Table);

    /// <summary>
    /// Renames a table through a database handle, with both names copied only for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRenameTable(nint Database, string OldName, string NewName);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbResetAll(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbResetRecord(nint Record);

    /// <summary>
    /// Takes the int returned by ctdbSetSavePoint on the same session.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRestoreSavePoint(nint Session, int SavePoint);

    /// <summary>
    /// Moves to a 64-bit position like those ctdbGetRecordPos returns.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSeekRecord(nint Record, long Offset);

    /// <summary>
    /// Returns the date-time double directly, with no status.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern double ctdbServerDateTime(nint Handle);

    /// <summary>
    /// flag crosses as a 4-byte boolean; ctdbGetAutoCommit reads it back.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetAutoCommit(nint Handle, bool flag);

    /// <summary>
    /// Starts the batch cycle on a record; BATCH_MODE crosses as an integer with two int sizes.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetBatch(nint Record, BATCH_MODE mode, int targetLen, int bufferLen);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetBinaryFlag(nint Record, int fldno, BINARY_FLAG flag);

    /// <summary>
    /// The CallBack delegate must stay referenced from managed code as long as it is registered,
    /// since only the native side holds the resulting function pointer; ctdbClearCallback removes
    /// it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetCallback(nint Handle, CALLBACK_TYPE type, CallBack method);

    /// <summary>
    /// Takes only a path string and no handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetConfigurationFile(string ConfigFile);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetCurrentNodeName(nint Session, string NodeName);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetDatabaseExclusive(nint Database, bool Flag);

    /// <summary>
    /// Sets the default index by number; ctdbSetDefaultIndexByName does it by name.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetDefaultIndex(nint Record, int IndexNo);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetDefaultIndexByName(nint Record, string Name);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetDefaultSqlTableOwner(nint Handle, string Owner);

    /// <summary>
    /// Paired with ctdbGetDefDateType on the same handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetDefDateType(nint Handle, DATE_TYPE DateType);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetDefFloatFormat(nint Handle, string Format);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetDefTimeType(nint Handle, TIME_TYPE DateType);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetEditedRecord(nint Record, bool Flag);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetError(nint Handle, CTDBRET Error);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldBinaryFlag(nint Field, BINARY_FLAG Flag);

    /// <summary>
    /// Sets a field's default as text with an explicit Length; ctdbGetFieldDefaultValue reads it
    /// back and ctdbClearFieldDefaultValue removes it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldDefaultValue(nint Field, string Value, int Length);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldDefaultDateTimeType(nint Field, DATE_TYPE DateType, TIME_TYPE TimeType);

    /// <summary>
    /// Setters mirror the ctdbGetFieldAs getters, taking the value by value with the matching
    /// managed type and returning a status.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsBigint(nint Record, int FieldNumber, long Bigint);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsUnsignedBigint(nint Record, int FieldNumber, ulong Bigint);

    /// <summary>
    /// pData is an unmanaged buffer of size bytes that must stay valid for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsBinary(nint Record, int FieldNbr, nint pData, int size);
    
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsBlob(nint Record, int FieldNbr, out ctdbBLOB pBlob);

    /// <summary>
    /// Bool crosses as a 4-byte boolean.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsBool(nint Record, int FieldNbr, bool Bool);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsFloat(nint Record, int FieldNbr, double Float);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsNumber(nint Record, int FieldNumber, out CTNUMBER Number);

    /// <summary>
    /// Takes the 64-bit Currency type.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsCurrency(nint Record, int FieldNumber, long currency);

    /// <summary>
    /// The int parameter is named Float; it is passed as a plain 32-bit int.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsSigned(nint Record, int FieldNbr, int Float);

    /// <summary>
    /// The text is copied into a temporary narrow buffer for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsString(nint Record, int FieldNbr, string Buffer);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsUnsigned(nint Record, int FieldNbr, uint Unsigned);

    /// <summary>
    /// Takes a packed uint date like those from ctdbDatePack.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsDate(nint Record, int FieldNumber, uint Date);

    /// <summary>
    /// Takes a double date-time like those from ctdbDateTimePack.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsDateTime(nint Record, int FieldNumber, double Date);

    /// <summary>
    /// Takes the 32-bit Money type.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsMoney(nint Record, int FieldNumber, int Money);

    /// <summary>
    /// Takes a packed uint time like those from ctdbTimePack.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldAsTime(nint Record, int FieldNumber, uint Time);

    /// <summary>
    /// Field definition setters work on a field handle from ctdbGetField or ctdbAddField.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldLength(nint Field, int Len);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldName(nint Field, string Name);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldNullFlag(nint Field, bool Flag);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldPrecision(nint Field, int Precision);

    /// <summary>
    /// Sets name, type and length together, the setter that matches ctdbGetFieldProperties.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldProperties(nint Field, string FieldName, FIELD_TYPE Type, int Length);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldScale(nint Field, int Scale);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFieldType(nint Field, FIELD_TYPE Type);

    /// <summary>
    /// Seed and Increment are 64-bit; ctdbGetIdentityFieldDetails reads them back.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIdentityField(nint Table, string FieldName, long Seed, long Increment);

    /// <summary>
    /// Each index setter takes an index handle; most pair with a ctdbGetIndex getter above.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexCndxExpr(nint Index, string CondExpr);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexDuplicateFlag(nint Index, bool DupFlag);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexEmptyChar(nint Index, int EmptyChar);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexExtension(nint Index, string Ext);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexFilename(nint Index, string Path, string Filename);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexKeyType(nint Index, KEY_TYPE KeyType);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexName(nint Index, string IndexName);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexNullFlag(nint Index, bool NullFlag);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetIndexTemporaryFlag(nint Index, bool TempFlag);

    /// <summary>
    /// Pairs with ctdbGetKeepLock.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetKeepLock(nint Handle, KEEP_MODE mode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetLogonOnly(nint Session, bool Flag);

    /// <summary>
    /// Flag crosses as a 4-byte boolean; ctdbIsNewRecord reads it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetNewRecord(nint Record, bool Flag);

    /// <summary>
    /// Pairs with ctdbGetOperationState.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetOperationState(nint Handle, OPS_MODE mode, OPS_STATE state);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetPadChar(nint Record, int padchar, int dmlchar);

    /// <summary>
    /// Path is copied only for the call; ctdbGetPathPrefix reads the prefix and ctdbClearPathPrefix
    /// clears it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetPathPrefix(nint Session, string Path);

    /// <summary>
    /// Buffer is a raw unmanaged pointer with its length in Reclen; RECBUF_MODE crosses as an
    /// integer.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetRecordBuffer(nint Record, nint Buffer, int Reclen, RECBUF_MODE mode);

    /// <summary>
    /// Returns raw memory as nint from a size and a count.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint _ctdb_alloc(int size, int count);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetRecordOffset(nint Record, long Offset);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetRecordPos(nint Record, long Offset);

    /// <summary>
    /// data is an unmanaged buffer of size bytes, like ctdbAddResource and ctdbUpdateResource.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetResourceData(nint resource, nint data, int size);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetResourceName(nint Resource, string Name);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetResourceNumber(nint Resource, uint Number);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetResourceType(nint Resource, uint Type);

    /// <summary>
    /// Returns the savepoint as an int for ctdbRestoreSavePoint, rather than a CTDBRET.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbSetSavePoint(nint Session);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSegmentField(nint Segment, nint Field);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSegmentMode(nint Segment, SEG_MODE SegMode);

    /// <summary>
    /// Paired with ctdbGetSessionParams.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSessionParams(nint Session, SESSION_PARAM Param, int Value);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSessionExclusive(nint Session, bool Flag);

    /// <summary>
    /// Takes an int session id such as one from ctdbAcquireSessionId.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSessionId(nint Session, int SessId);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSessionPath(nint Session, string Path);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSessionType(nint Session, SESSION_TYPE SessionType);

    /// <summary>
    /// As with the other callbacks, the SqlCallBack delegate must stay referenced while it is
    /// registered.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetSqlCallBack(nint Session, SqlCallBack Method);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTableDefaultDataExtentSize(nint Table, int Size);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTableDefaultIndexExtentSize(nint Table, int Size);

    /// <summary>
    /// Each table setter pairs with a ctdbGetTable getter above on the same table handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTableExtension(nint Table, string Ext);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTableGroupid(nint Table, string GroupId);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTableOwner(nint Handle, string Owner);

    /// <summary>
    /// The password string is copied into a temporary native buffer for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTablePassword(nint Table, string Password);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTablePath(nint Table, string Path);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTablePermission(nint Table, int PermMask);

    /// <summary>
    /// Isolevel and Mode are uint, matching the getters.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTransactionIsolation(nint Handle, uint Isolevel);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetTransactionMode(nint Handle, uint Mode);

    /// <summary>
    /// Stores a raw nint that ctdbGetUserTag returns later; the pointer is stored as given.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetUserTag(nint Table, nint TagPtr);

    /// <summary>
    /// Takes no arguments; ctdbStopDatabaseEngine is the counterpart.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStartDatabaseEngine();

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStopDatabaseEngine();

    /// <summary>
    /// Parsing calls take text as a temporary copy and return the value through out, with a status.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStringToBigInt(string Str, out long BigInt);

    /// <summary>
    /// Uses ref rather than out, so the caller's value is also passed in.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStringToCurrency(string Str, ref long Currency);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStringToDate(string Str, DATE_TYPE DateType, out uint Date);

    /// <summary>
    /// DATE_TYPE and TIME_TYPE tell the parser which layouts the text uses.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStringToDateTime(string Str, out double DateTime, DATE_TYPE DateType, TIME_TYPE TimeType);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStringToMoney(string Str, out int Money);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStringToNumber(string Str, out CTNUMBER Number);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbStringToTime(string Str, TIME_TYPE TimeType, out uint Time);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSwitchContext(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSwitchInstance(nint Handle);

    /// <summary>
    /// SYS_FILTER crosses as an integer; ctdbSystemFilterOff below takes the same mode.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSystemFilterOn(nint Handle, SYS_FILTER Mode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSystemFilterOff(nint Handle, SYS_FILTER Mode);

    /// <summary>
    /// Validates Hour, Minute, Second, the triple that ctdbTimePack packs.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbTimeCheck(int Hour, int Minute, int Second);

    /// <summary>
    /// Packs a uint time; ctdbTimeUnpack reverses it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbTimePack(out uint Time, int Hour, int Minute, int Second);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbTimePackMsec(out uint Time, int Hour, int Minute, int Second, int MilliSec);

    /// <summary>
    /// Formats a uint time into the caller's StringBuilder.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbTimeToString(uint Time, TIME_TYPE TimeType, StringBuilder Buffer, int BufferSize);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbTimeUnpack(uint Time, out int Hour, out int Minute, out int Second);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbTimeUnpackMsec(uint Time, out int Hour, out int Minute, out int Second, out int MilliSec);

    /// <summary>
    /// Releases session-level locks taken through ctdbLock.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUnlock(nint Session);

    /// <summary>
    /// Releases a lock taken through ctdbLockRecord.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUnlockRecord(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUnlockResource(nint Resource);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUnlockTable(nint Table);

    /// <summary>
    /// Replaces a conditional index expression by number; ctdbUpdateCndxIndexByName does it by
    /// name.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUpdateCndxIndex(nint Table, int IndexNbr, string CndExpr);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUpdateCndxIndexByName(nint Table, string IndexName, string CndExpr);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUpdateCreateMode(nint Table, CREATE_MODE Mode);

    /// <summary>
    /// rebuild crosses as a 4-byte boolean.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUpdatePadChar(nint Handle, int padchar, int dmlchar, bool rebuild);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUpdateResource(nint resource, nint data, int size);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbUnLoadCallbackLib(nint Session, bool Unregonly);

    /// <summary>
    /// Writes the record handle's buffer to its table.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbWriteRecord(nint Record);

    /// <summary>
    /// timeoutsec is an int in seconds, and condition is copied only for the call;
    /// ctdbRecordBlockingReadOff ends it and ctdbIsRecordBlockingReadOn reports it.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRecordBlockingReadOn(nint Handle, int timeoutsec, string condition);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsRecordBlockingReadOn(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRecordBlockingReadOff(nint Handle);

    /// <summary>
    /// Creates a table with an extra ParentName and Filter, all strings copied for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbCreateMRTTable(nint Table, string Name, string ParentName, CREATE_MODE CreateMode, string Filter);

    /// <summary>
    /// Info crosses as a uint.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAddMRTTable(nint Database, string Name, string ParentName, uint Info);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint ctdbGetVTableNumber(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsVTable(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbRemoveVTableResource(nint Table, int Number);

    /// <summary>
    /// Condition is copied only for the call.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetMRTTableFilter(nint Table, string Condition);

    /// <summary>
    /// Adds a field handle to a full text index handle; FTI_MODE crosses as an integer.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbAddFTIField(nint Handle, nint FieldHandle, FTI_MODE mode);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFTIFieldCount(nint Index);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetFTIField(nint Index, int FieldNumber);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint ctdbGetFTIStatus(nint Index);

    /// <summary>
    /// Takes both a string Value and a uint Lvalue for one FTI_OPTION.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbSetFTIOption(nint Index, FTI_OPTION Option, string Value, uint Lvalue);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern unsafe char* ctdbGetFTIName(nint Index);

    /// <summary>
    /// ref int returns the index number in the caller's variable.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFTINbr(nint Index, ref int Number);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAllocFTIDict(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbFreeFTIDict(nint Handle);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void ctdbSetDefaultFTI(nint Record, int IndexNo);

    /// <summary>
    /// Returns nothing; ctdbIsFTSearchOn reports whether it took effect, and ctdbGetFTSErrorDetails
    /// can tell why not.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern void ctdbFTSearchOn(nint Record, string Query);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbIsFTSearchOn(nint Record);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern bool ctdbFTSearchOff(nint Record);

    /// <summary>
    /// Error and Position come back through ref ints.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbGetFTSErrorDetails(nint Record, ref int Error, ref int Position);

    /// <summary>
    /// Returns a full text index handle for Table and Name; the other FTI calls take this handle.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbAddFTI(nint Table, string Name);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern CTDBRET ctdbDelFTI(nint Table, int IndexNumber);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctdbGetFTINbrByName(nint Table, string IndexName);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetFTI(nint Table, int IndexNumber);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern nint ctdbGetFTIByName(nint Table, string Name);

    /// <summary>
    /// Returns the count as a 16-bit short.
    /// </summary>
    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern short ctdbGetTableFTICount(nint Table);

    [DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint ctdbGetFTIFieldMode(nint Index, int FieldNumber);

	/// <summary>
	/// CTSQLIMP_OPTS is passed by value, so its fields are copied into the call.
	/// </summary>
	[DllImport(veltalinDll, CallingConvention = CallingConvention.Cdecl)]
    private static extern int ctSQLImportTable(CTSQLIMP_OPTS pctsqlimpopts);

#endregion

}

}
