/*
 * Declares the private native entry points of the partial class ctdb, each a static extern method
 * bound to ctreedbs.dll with the cdecl calling convention. No managed logic runs here, so every
 * call goes straight into native code, and other members of ctdb have to wrap them to be usable
 * from outside. Data crosses the boundary in a few ways: opaque IntPtr handles returned by one
 * call and passed into others (table, record, index, segment, field, resource), out and ref
 * parameters, StringBuilder and array buffers, raw pointers in the unsafe members, and delegates
 * for callbacks. The two static fields ret and debugFlag are shared by every member of the class.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TorraTra.VeltalinDb
{
    public partial class ctdb
    {
	    /// <summary>
	    /// Holds the same file name that each DllImport attribute below spells out as a literal.
	    /// Attribute arguments are fixed at compile time, so loading a differently named library
	    /// means editing every literal, not only this constant.
	    /// </summary>
	    private const string veltalinDll = "ctreedbs.dll";
	    /// <summary>
	    /// Static, so one CTDBRET slot is shared by all instances and members of this partial class
	    /// and by every thread that reaches them. A value stored by one call can be overwritten by
	    /// the next call from anywhere.
	    /// </summary>
	    private static CTDBRET ret;
	    /// <summary>
	    /// Static in the same way as ret, so a single DEBUG_FLAG value applies class-wide rather
	    /// than per object.
	    /// </summary>
	    private static DEBUG_FLAG debugFlag;

	    /// <summary>
	    /// Cdecl means the caller pops the arguments after the call. If the native export used
	    /// another convention, the stack would be left unbalanced on every call, so this attribute
	    /// must match the library's exports. The cfg IntPtr is passed as a bare address with no
	    /// pinning by the marshaller.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctThrdInit(Int32 NumThreads, Int32 Mode, IntPtr cfg);
	    /// <summary>
	    /// Takes no arguments and returns a plain Int32 rather than a CTDBRET, as its neighbours
	    /// ctThrdInit and ctThrdDetach do.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctThrdAttach();
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctThrdDetach();
	    /// <summary>
	    /// In C#, int is the same 32-bit type as Int32, so offset marshals exactly like the Int32
	    /// parameters elsewhere.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbJumpToRecord(IntPtr Record, int offset);
	    /// <summary>
	    /// An out parameter passes the address of the caller's variable, and the marshaller copies
	    /// the result back after the call. The date arrives as a packed UInt32, the same type that
	    /// ctdbGetYear, ctdbGetMonth, ctdbIsLeapYear and ctdbSetFieldAsDate use.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetFieldAsDate(IntPtr Record, Int32 FieldNumber, out UInt32 Date);
	    /// <summary>
	    /// The date-time travels as a Double, the same form taken by ctdbSetFieldAsDateTime,
	    /// written by ctdbStringToDateTime and returned directly by ctdbServerDateTime.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetFieldAsDateTime(IntPtr Record, Int32 FieldNumber, out Double DateTime);
	    /// <summary>
	    /// Money is an Int32 here, matching every ctdbMoney* helper below. Currency, by contrast,
	    /// is an Int64 throughout.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetFieldAsMoney(IntPtr Record, Int32 FieldNumber, out Int32 Money);
	    /// <summary>
	    /// The time arrives as a packed UInt32, which can be passed straight to ctdbGetHour,
	    /// ctdbGetMinute, ctdbGetSecond or ctdbTimeUnpack.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetFieldAsTime(IntPtr Record, Int32 FieldNumber, out UInt32 Time);
	    /// <summary>
	    /// An sbyte array is blittable, so the marshaller pins it and passes its address, and the
	    /// native side writes into the array directly. Size is the only bound the native code is
	    /// given, so it should not exceed Value.Length. The result is raw 8-bit bytes, and the
	    /// caller decides how to turn them into text.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetFieldAsString(IntPtr Record, Int32 FieldNumber, sbyte[] Value, Int32 Size);
	    /// <summary>
	    /// With no CharSet given, a string parameter is marshalled as an ANSI null-terminated copy.
	    /// That copy is freed when the call returns, so it is valid only for the duration of the
	    /// call.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetFieldByName(IntPtr Table, string FieldName);
	    /// <summary>
	    /// Takes a table handle. ctdbGetFieldNumberByName on the next declaration looks up the same
	    /// kind of number from a record handle instead, so the two are not interchangeable.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldNumber(IntPtr Table, string FieldName);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldNumberByName(IntPtr Record, string FieldName);
	    /// <summary>
	    /// Offset and size are looked up by field number on a record handle. ctdbGetFieldLength
	    /// below takes a field handle instead.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldOffset(IntPtr Record, Int32 FieldNbr);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldSize(IntPtr Record, Int32 FieldNbr);
	    /// <summary>
	    /// A raw char* return involves no marshalling or copying. The caller must read it inside an
	    /// unsafe context, and the managed side never frees what it points to.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetFilter(IntPtr Handle);
	    /// <summary>
	    /// The native integer result is cast to DATE_TYPE with no range check, so a value outside
	    /// the enum's named members still comes through unchanged. The same holds for every enum
	    /// return below.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern DATE_TYPE ctdbGetFieldDefaultDateType(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern TIME_TYPE ctdbGetFieldDefaultTimeType(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetFieldDefaultValue(IntPtr Field, out Int32 Len);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldLength(IntPtr Field);
	    /// <summary>
	    /// Takes a generic handle and returns a field handle. That handle is the kind that the
	    /// field getters and setters below, and ctdbInsSegment, expect.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetFieldHandle(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetFieldName(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldNbr(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldNullFlag(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldPrecision(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFieldScale(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern FIELD_STATUS ctdbGetFieldStatus(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern FIELD_TYPE ctdbGetFieldType(IntPtr Field);
	    /// <summary>
	    /// FieldName is the address of a char* variable that the native side may fill in, so the
	    /// caller declares a local pointer and passes its address from unsafe code. Type and Length
	    /// come back through ordinary out parameters, and the status comes back as a CTDBRET.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern CTDBRET ctdbGetFieldProperties(IntPtr Field, char** FieldName, out FIELD_TYPE Type, out Int32 Length);
	    /// <summary>
	    /// pScanIndex is a raw pointer to a caller-owned 64-bit value. A stack local's address can
	    /// be passed directly, but a field of a managed object must be fixed first.
	    /// ctdbGetNextActiveDatabase takes the same pointer type, so one variable can be handed to
	    /// both calls.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern IntPtr ctdbGetFirstActiveDatabase(IntPtr Session, Int64* pScanIndex);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern IntPtr ctdbGetNextActiveDatabase(IntPtr Handle, Int64* pScanIndex);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetHandleType(IntPtr Handle);
	    /// <summary>
	    /// ctdbGetHour, ctdbGetMinute and ctdbGetSecond each take the packed UInt32 time by value
	    /// and return one component as an Int32.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetHour(UInt32 Time);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetIdentityField(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetIdentityFieldDetails(IntPtr Table, out Int64 Seed, out Int64 Increment);
	    /// <summary>
	    /// The three Idxno lookups start from different inputs: an index handle, an index name on a
	    /// table, or an index number on a table. All three return the result directly as an Int32.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetIdxno(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetIdxnoByName(IntPtr Table, string IndexName);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetIdxnoByNumber(IntPtr Table, Int32 Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetIndex(IntPtr Table, Int32 Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetIndexByName(IntPtr Table, string Name);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetIndexByUID(IntPtr Table, UInt32 Uid);
	    /// <summary>
	    /// A Boolean return with default marshalling is read as a 4-byte BOOL, so any nonzero
	    /// native value becomes true. The same applies to every Boolean return and parameter in
	    /// this class.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbGetIndexDuplicateFlag(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetIndexEmptyChar(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetIndexHandle(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetIndexKeyLength(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern KEY_TYPE ctdbGetIndexKeyType(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetIndexExtension(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetIndexFilename(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention = CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetIndexName(IntPtr Index);
	    /// <summary>
	    /// Unlike ctdbGetIdxno, this returns a status and delivers the number through an out
	    /// parameter. The number is useful only when the status shows success.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetIndexNbr(IntPtr Index, out Int32 Number);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetIndexNbrByName(IntPtr Table, string IndexName);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbGetIndexNullFlag(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetIndexSegmentCount(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern INDEX_STATUS ctdbGetIndexStatus(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbGetIndexTemporaryFlag(IntPtr Index);
	    /// <summary>
	    /// Needs both the index handle and a name string, and delivers the UID through an out
	    /// parameter. ctdbGetIndexByUID takes a UInt32 of the same type to look an index back up.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetIndexUID(IntPtr Index, string IdxName, out UInt32 Uid);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern KEEP_MODE ctdbGetKeepLock(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetLastIdentity(IntPtr Table, out Int64 Value);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern LIB_TYPE ctdbGetLibType(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern LOCK_MODE ctdbGetLockMode(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbGetLogonOnly(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetMinute(UInt32 Time);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetMonth(UInt32 Date);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern OPS_MODE ctdbGetOperationState(IntPtr Handle);
	    /// <summary>
	    /// Two separate out Int32 values come back from one call. ctdbSetPadChar and
	    /// ctdbUpdatePadChar take the same pair as inputs.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetPadChar(IntPtr Handle, out Int32 PadChar, out Int32 DmlChar);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetPathPrefix(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetRebuildProgress(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetRecord(IntPtr Table, Int32 Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetRecordBuffer(IntPtr Handle);
	    /// <summary>
	    /// The count is unsigned 64-bit, so a caller converting it to int or long must watch for
	    /// values beyond those types' ranges.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetRecordCount(IntPtr Record, out UInt64 Count);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetRecordHandle(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetRecordLength(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern LOCK_MODE ctdbGetRecordLock(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetRecordNbr(IntPtr Record);
	    /// <summary>
	    /// The record position, key position and offset calls all pass Int64 values.
	    /// ctdbSetRecordPos, ctdbSetRecordOffset and ctdbSeekRecord take an Int64 in the other
	    /// direction.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetRecordPos(IntPtr Record, out Int64 Offset);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRecordPosAtOffset(IntPtr Record, out Int64 Offset);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetRecordKeyPos(IntPtr Record, out Int64 Position);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetRecordSize(IntPtr Record);
	    /// <summary>
	    /// Returns only an address. To copy the data into managed memory, pair it with
	    /// ctdbGetResourceDataLength for the byte count and use Marshal.Copy.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetResourceData(IntPtr Resource);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern UInt32 ctdbGetResourceNumber(IntPtr Resource);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetResourceDataLength(IntPtr Resource);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetResourceName(IntPtr Resource);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern UInt32 ctdbGetResourceType(IntPtr Resource);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetRowid(IntPtr Record, out Int64 Id);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetSecond(UInt32 Time);
	    /// <summary>
	    /// Returns a segment handle, which feeds ctdbGetSegmentField, ctdbGetSegmentMode and the
	    /// other segment getters below.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetSegment(IntPtr Index, Int32 SegmentNumber);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetSegmentField(IntPtr Segment);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetSegmentPartialField(IntPtr Segment);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetSegmentHandle(IntPtr Segment);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetSegmentFieldName(IntPtr Segment);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern SEG_MODE ctdbGetSegmentMode(IntPtr Segment);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetSegmentNbr(IntPtr Segment, out Int32 Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern SEGMENT_STATUS ctdbGetSegmentStatus(IntPtr Segment);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetServerName(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetSessionHandle(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetSessionId(IntPtr Session);
	    /// <summary>
	    /// A StringBuilder is marshalled as a writable buffer whose contents are copied back after
	    /// the call. PathSize is the only limit the native side is told, so allocate the builder
	    /// with at least that capacity.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetSessionPath(IntPtr Session, StringBuilder Path, Int32 PathSize);
	    /// <summary>
	    /// The parameter value comes back as a plain Int32. ctdbSetSessionParams takes the same
	    /// SESSION_PARAM selector together with the new Int32 value.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetSessionParams(IntPtr Session, SESSION_PARAM Param);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern SESSION_TYPE ctdbGetSessionType(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetSystemConfig(Int32 index);
	    /// <summary>
	    /// ctdbGetTable takes a database handle and an Int32 position. ctdbGetTableCount, further
	    /// down, returns the count for the same database handle.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetTable(IntPtr Database, Int32 Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CREATE_MODE ctdbGetTableCreateMode(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetTableDefaultDataExtentSize(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetTableDefaultIndexExtentSize(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetTableExtension(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetTableFieldCount(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetTableGroupid(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetTableHandle(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetTableIndexCount(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetTableOwner(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetTableName(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetTableNbr(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern OPEN_MODE ctdbGetTableOpenMode(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetTablePassword(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetTablePermission(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetTablePath(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern TABLE_TYPE ctdbGetTableType(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern TABLE_STATUS ctdbGetTableStatus(IntPtr Table);
	    /// <summary>
	    /// The UID is found by table name on a database handle and delivered through an out UInt32.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetTableUID(IntPtr Database, string TableName, out UInt32 Uid);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetTableCount(IntPtr Database);
	    /// <summary>
	    /// Isolation and mode come back as raw UInt32 values, with no enum to check them.
	    /// ctdbSetTransactionIsolation and ctdbSetTransactionMode accept the same raw UInt32 form.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern UInt32 ctdbGetTransactionIsolation(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern UInt32 ctdbGetTransactionMode(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetUserLogonName(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetUserPassword(IntPtr Session);
	    /// <summary>
	    /// The tag comes back as a pointer-sized IntPtr through an out parameter. Its setter,
	    /// ctdbSetUserTag, takes the value in the same IntPtr form.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetUserTag(IntPtr Handle, out IntPtr TagPtr);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbHasDelField(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetYear(UInt32 Date);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbHasNullFieldSupport(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbHasRecbyt(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbHasRowid(IntPtr Table);
	    /// <summary>
	    /// ctdbInsertBatch, ctdbNextBatch and ctdbIsBatchActive all take a record handle.
	    /// ctdbSetBatch takes that handle plus a BATCH_MODE and two Int32 lengths.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbInsertBatch(IntPtr Record);
	    /// <summary>
	    /// BeforeField is a field position here, while ctdbInsFieldByName on the next declaration
	    /// takes it as a name string. Both return the new field's handle as an IntPtr.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbInsField(IntPtr Table, Int32 BeforeField, string Name, FIELD_TYPE Type, Int32 Length);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbInsFieldByName(IntPtr Table, string BeforeField, string Name, FIELD_TYPE Type, Int32 Length);
	    /// <summary>
	    /// Takes an index handle and a field handle. The ByName and ByNbr variants that follow take
	    /// a table handle and an index number instead.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbInsSegment(IntPtr Index, Int32 BeforeSegment, IntPtr FieldHandle, SEG_MODE SegMode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbInsSegmentByName(IntPtr Table, Int32 IndexNbr, Int32 SegNumber, string FieldName, SEG_MODE SegMode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbInsSegmentByNbr(IntPtr Table, Int32 IndexNbr, Int32 SegNumber, Int32 FieldName, SEG_MODE SegMode);
	    /// <summary>
	    /// Unlike the other segment inserts, this defines the segment by Offset and Length rather
	    /// than by a field.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbInsSegmentEx(IntPtr Index, Int32 BeforeSegment, Int32 Offset, Int32 Length, SEG_MODE SegMode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsActiveDatabase(IntPtr Database);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsActiveSession(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsActiveTable(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsBatchActive(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsDatabaseExclusive(IntPtr Database);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsFieldDefaultValueSet(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsFieldNumeric(IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsLockActive(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsEditedRecord(IntPtr Record);
	    /// <summary>
	    /// Takes a SEG_MODE value alone, with no handle, so it can be called without any open
	    /// object.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsExtSegment(SEG_MODE SegMode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsFilteredRecord(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsLeapYear(UInt32 Date);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsNewRecord(IntPtr Record);
	    /// <summary>
	    /// Tests by field number on a record handle and returns a 4-byte BOOL read as Boolean.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsNullField(IntPtr Record, Int32 FieldNumber);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsNumberZero(out CTNUMBER Number);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsRecordRangeOn(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsRecordSetOn(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsResourceLocked(IntPtr Resource);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsSessionExclusive(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsSQLDatabase(IntPtr Database);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsSQLServer(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsTransActive(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsVariableField(IntPtr Record, Int32 FieldNbr);
	    /// <summary>
	    /// ctdbLastRecord, ctdbNextRecord, ctdbPrevRecord and ctdbReadRecord each take only the
	    /// record handle and return a CTDBRET.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLastRecord(IntPtr Record);
	    /// <summary>
	    /// Both strings are marshalled as temporary ANSI copies. Registercallbacks is passed as a
	    /// 4-byte BOOL.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLoadCallbackLib(IntPtr Session, string Libname, string Inifile, Boolean Registercallbacks);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLock(IntPtr Handle, LOCK_MODE Mode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLockRecord(IntPtr Record, LOCK_MODE Mode);
	    /// <summary>
	    /// This returns an Int16 rather than a CTDBRET, so its result cannot be compared with the
	    /// CTDBRET values used elsewhere.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int16 ctSetCommProtocolOption( Int16 option, string text);
	    /// <summary>
	    /// DbEngine, UserId and Password are each copied into a temporary ANSI buffer that lives
	    /// only for the duration of the call.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLogon(IntPtr Session, string DbEngine, string UserId, string Password);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLogout(IntPtr Session);
	    /// <summary>
	    /// Each LongTo* conversion takes the source value by value and returns the result through
	    /// out: BigInt and Currency as Int64, Money as Int32, and Number as a CTNUMBER struct.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLongToBigInt(Int32 Long, out Int64 BigInt);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLongToCurrency(Int32 Long, out Int64 Currency);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLongToNumber(Int32 Long, out CTNUMBER Number);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbLongToMoney(Int32 Long, out Int32 Money);
	    /// <summary>
	    /// Returns the absolute value directly, with no status. ctdbMoneyCmp below likewise returns
	    /// its comparison result directly as an Int32.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbMoneyAbs(Int32 Money);
	    /// <summary>
	    /// Add, Div, Mul and Sub take both operands by value, return a status, and put the result
	    /// in the out Retval.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyAdd(Int32 Left, Int32 Right, out Int32 Retval);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbMoneyCmp(Int32 Left, Int32 Right);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyDiv(Int32 Left, Int32 Right, out Int32 Retval);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyMul(Int32 Left, Int32 Right, out Int32 Retval);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneySub(Int32 Left, Int32 Right, out Int32 Retval);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyToCurrency(Int32 Money, out Int64 Currency);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyToFloat(Int32 Money, out Double Value);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyToLong(Int32 Money, out Int32 Value);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyToNumber(Int32 Value, out CTNUMBER Number);
	    /// <summary>
	    /// The money value is formatted into the StringBuilder, and BufferSize must not exceed the
	    /// builder's capacity.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoneyToString(Int32 Money, StringBuilder Buffer, Int32 BufferSize);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoveField(IntPtr Field, Int32 NewIndex);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbMoveSegment(IntPtr Segment, Int32 NewIndex);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNextBatch(IntPtr Record);
	    /// <summary>
	    /// Name and Path are two separate writable buffers. Each needs a capacity of at least its
	    /// own size argument, NameSize and PathSize respectively.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNextDatabase(IntPtr Session, StringBuilder Name, Int32 NameSize, StringBuilder Path, Int32 PathSize);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNextRecord(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNextResource(IntPtr Resource, Boolean SetLock);
	    /// <summary>
	    /// Has the same two-buffer shape as ctdbNextDatabase but starts from a database handle, so
	    /// each buffer still needs a capacity of at least its own size argument.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNextTable(IntPtr Database, StringBuilder Name, Int32 NameSize, StringBuilder Path, Int32 PathSize);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberAbs(out CTNUMBER Source, out CTNUMBER Result);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberAdd(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbNumberCmp(out CTNUMBER Left, out CTNUMBER Right);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberCopy(out CTNUMBER Dest, out CTNUMBER Source);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberGetDecimal(out CTNUMBER Number, out Int32 Before, out Int32 After);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberDiv(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberMul(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberNegate(out CTNUMBER Source, out CTNUMBER Result);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberSub(out CTNUMBER Left, out CTNUMBER Right, out CTNUMBER Dest);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberToBigInt(out CTNUMBER Number, out Int64 Bigint);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberToCurrency(out CTNUMBER Number, out Int64 Currency);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberToFloat(out CTNUMBER Number, out Double Float);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberToLong(out CTNUMBER Number, out Int32 Long);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberToMoney(out CTNUMBER Number, out Int32 Money);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberToString(out CTNUMBER Number, StringBuilder Buffer, Int32 BufferSize);
	    /// <summary>
	    /// ref passes the caller's CTNUMBER in and copies the changed struct back, so the rounding
	    /// is applied in place. The struct must be initialised before the call.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberRound(ref CTNUMBER Number, Int32 Scale);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbNumberZero(out CTNUMBER Number);
	    /// <summary>
	    /// Returns the count directly as an Int32. The Index argument selects the index by number.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbNumberOfKeyEntries(IntPtr Record, Int32 Index);
	    /// <summary>
	    /// The table name is marshalled as a temporary ANSI copy, and the OPEN_MODE value is passed
	    /// as its underlying integer.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbOpenTable(IntPtr Table, string TableName, OPEN_MODE Mode);
	    /// <summary>
	    /// The three PartAdmin variants pick a partition by name, by key or by number. Each returns
	    /// a status and puts a further Int16 partstatus in an out parameter.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbPartAdminByName(IntPtr Table, string partname, CTPART_MODE_E partmode, out Int16 partstatus);
	    /// <summary>
	    /// keyval is a bare address that the marshaller does not pin, so the key bytes it points to
	    /// must stay in place for the whole call.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbPartAdminByKey(IntPtr Table, IntPtr keyval, CTPART_MODE_E partmode, out Int16 partstatus);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbPartAdminByNumber(IntPtr Table, Int32 partno, CTPART_MODE_E partmode, out Int16 partstatus);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFirstPartition(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetLastPartition(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbPrevRecord(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbReadRecord(IntPtr Record);
	    /// <summary>
	    /// ctdbRebuildTable takes the table handle and a REBUILD_MODE. ctdbGetRebuildProgress,
	    /// earlier, returns an Int32 for the same table handle.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRebuildTable(IntPtr Table, REBUILD_MODE Mode);
	    /// <summary>
	    /// The delegate is turned into a native function pointer. The managed delegate object must
	    /// stay referenced for as long as native code may call it, or the garbage collector can
	    /// reclaim it and a later callback would jump into freed code. This returns Int16, not
	    /// CTDBRET.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int16 ctdbSetCallbackOnRebuild(RebuildCallBack Method, UInt16 Step);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRecordAtPercentile(IntPtr Record, Int32 Percent);
	    /// <summary>
	    /// Operators is a raw Int32 pointer, so it must point at fixed memory, such as a stackalloc
	    /// or fixed array, for the call. lRange and uRange are bare addresses, also not pinned by
	    /// the marshaller.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern CTDBRET ctdbRecordRangeOn(IntPtr Record, Int32 SegCount, IntPtr lRange, IntPtr uRange, Int32* Operators);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRecordRangeOff(IntPtr Record);
	    /// <summary>
	    /// SigLen is an Int32 length passed alongside the record handle. ctdbRecordSetOff undoes
	    /// the call with only the handle.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRecordSetOn(IntPtr Record, Int32 SigLen);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRecordSetOff(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRemoveTable(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRenameTable(IntPtr Database, string OldName, string NewName);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbResetAll(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbResetRecord(IntPtr Record);
	    /// <summary>
	    /// Takes an Int32 save point, the same type that ctdbSetSavePoint returns directly.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRestoreSavePoint(IntPtr Session, Int32 SavePoint);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSeekRecord(IntPtr Record, Int64 Offset);
	    /// <summary>
	    /// Returns a Double directly, with no status. This is the same date-time form as
	    /// ctdbGetFieldAsDateTime's out value.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Double ctdbServerDateTime(IntPtr Handle);
	    /// <summary>
	    /// Besides the mode, this takes two Int32 sizes, targetLen and bufferLen, on the record
	    /// handle.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetBatch(IntPtr Record, BATCH_MODE mode, Int32 targetLen, Int32 bufferLen);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetBinaryFlag(IntPtr Record, Int32 fldno, BINARY_FLAG flag);
	    /// <summary>
	    /// As with the rebuild callback, the CallBack delegate is marshalled to a function pointer.
	    /// The managed delegate must be kept referenced for as long as the native side may invoke
	    /// it.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetCallback(IntPtr Handle, CALLBACK_TYPE type, CallBack method);
	    /// <summary>
	    /// Takes only a string, with no handle, so it is not tied to any session or table object.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetConfigurationFile(string ConfigFile);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetCurrentNodeName(IntPtr Session, string NodeName);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetDatabaseExclusive(IntPtr Database, Boolean Flag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetDefaultIndex(IntPtr Record, Int32 IndexNo);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetDefaultIndexByName(IntPtr Record, string Name);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetDefaultSqlTableOwner(IntPtr Handle, string Owner);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetDefFloatFormat(IntPtr Handle, string Format);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetDefTimeType(IntPtr Handle, TIME_TYPE DateType);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetEditedRecord(IntPtr Record, Boolean Flag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetError(IntPtr Handle, CTDBRET Error);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldBinaryFlag(IntPtr Field, BINARY_FLAG Flag);
	    /// <summary>
	    /// Value is marshalled as a null-terminated ANSI copy, while Length is passed separately.
	    /// The marshaller does not derive Length from the string, so the caller must supply a
	    /// consistent count.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldDefaultValue(IntPtr Field, string Value, Int32 Length);
	    /// <summary>
	    /// The date and time types are set together in one call. ctdbGetFieldDefaultDateType and
	    /// ctdbGetFieldDefaultTimeType read them back separately.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldDefaultDateTimeType(IntPtr Field, DATE_TYPE DateType, TIME_TYPE TimeType);
	    /// <summary>
	    /// The signed and unsigned bigint setters differ only in the Int64 versus UInt64 value
	    /// type.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsBigint(IntPtr Record, Int32 FieldNumber, Int64 Bigint);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsUnsignedBigint(IntPtr Record, Int32 FieldNumber, UInt64 Bigint);
	    /// <summary>
	    /// pData is a bare address with no pinning by the marshaller, so size bytes starting at
	    /// pData must stay readable and unmoved during the call.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsBinary(IntPtr Record, Int32 FieldNbr, IntPtr pData, Int32 size);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsBlob(IntPtr Record, Int32 FieldNbr, out ctdbBLOB pBlob);
	    /// <summary>
	    /// The Bool value is passed as a 4-byte BOOL under default marshalling.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsBool(IntPtr Record, Int32 FieldNbr, Boolean Bool);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsFloat(IntPtr Record, Int32 FieldNbr, Double Float);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsNumber(IntPtr Record, Int32 FieldNumber, out CTNUMBER Number);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsCurrency(IntPtr Record, Int32 FieldNumber, Int64 currency);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsSigned(IntPtr Record, Int32 FieldNbr, Int32 Float);
	    /// <summary>
	    /// The string is marshalled as a temporary ANSI copy. Characters with no ANSI equivalent
	    /// are converted by the marshaller's best-fit rules before the native side sees them.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsString(IntPtr Record, Int32 FieldNbr, String Buffer);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsUnsigned(IntPtr Record, Int32 FieldNbr, UInt32 Unsigned);
	    /// <summary>
	    /// Date, DateTime, Money and Time setters take the same packed forms that their getters
	    /// return: UInt32, Double, Int32 and UInt32.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsDate(IntPtr Record, Int32 FieldNumber, UInt32 Date);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsDateTime(IntPtr Record, Int32 FieldNumber, Double Date);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsMoney(IntPtr Record, Int32 FieldNumber, Int32 Money);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldAsTime(IntPtr Record, Int32 FieldNumber, UInt32 Time);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldLength(IntPtr Field, Int32 Len);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldName(IntPtr Field, string Name);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldNullFlag(IntPtr Field, Boolean Flag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldPrecision(IntPtr Field, Int32 Precision);
	    /// <summary>
	    /// Sets name, type and length in one call. ctdbGetFieldProperties returns the same three
	    /// values, with the name as a char*.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldProperties(IntPtr Field, string FieldName, FIELD_TYPE Type, Int32 Length);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldScale(IntPtr Field, Int32 Scale);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFieldType(IntPtr Field, FIELD_TYPE Type);
	    /// <summary>
	    /// Seed and Increment are Int64. ctdbGetIdentityFieldDetails returns the same pair through
	    /// out parameters, and ctdbGetLastIdentity returns an Int64 as well.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIdentityField(IntPtr Table, string FieldName, Int64 Seed, Int64 Increment);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexCndxExpr(IntPtr Index, string CondExpr);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexDuplicateFlag(IntPtr Index, Boolean DupFlag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexEmptyChar(IntPtr Index, Int32 EmptyChar);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexExtension(IntPtr Index, string Ext);
	    /// <summary>
	    /// The path and the file name are passed as two separate ANSI strings.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexFilename(IntPtr Index, string Path, string Filename);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexKeyType(IntPtr Index, KEY_TYPE KeyType);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexName(IntPtr Index, string IndexName);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexNullFlag(IntPtr Index, Boolean NullFlag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetIndexTemporaryFlag(IntPtr Index, Boolean TempFlag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetKeepLock(IntPtr Handle, KEEP_MODE mode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetLogonOnly(IntPtr Session, Boolean Flag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetNewRecord(IntPtr Record, Boolean Flag);
	    /// <summary>
	    /// Takes both an OPS_MODE and an OPS_STATE. The matching getter, ctdbGetOperationState,
	    /// returns only an OPS_MODE.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetOperationState(IntPtr Handle, OPS_MODE mode, OPS_STATE state);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetPadChar(IntPtr Record, Int32 padchar, Int32 dmlchar);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetPathPrefix(IntPtr Session, string Path);
	    /// <summary>
	    /// Buffer is passed as a bare address that the marshaller does not pin, so the caller is
	    /// responsible for keeping that memory in place. Reclen gives its length, and the
	    /// RECBUF_MODE is passed as its underlying integer.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetRecordBuffer(IntPtr Record, IntPtr Buffer, Int32 Reclen, RECBUF_MODE mode);
	    /// <summary>
	    /// Takes a size and a count and returns an IntPtr, the same kind of bare address that
	    /// ctdbSetRecordBuffer accepts.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr _ctdb_alloc(int size, int count);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetRecordOffset(IntPtr Record, Int64 Offset);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetRecordPos(IntPtr Record, Int64 Offset);
	    /// <summary>
	    /// data must point at size readable bytes for the call. ctdbUpdateResource has the same
	    /// handle, data and size shape.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetResourceData(IntPtr resource, IntPtr data, Int32 size);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetResourceName(IntPtr Resource, string Name);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetResourceNumber(IntPtr Resource, UInt32 Number);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetResourceType(IntPtr Resource, UInt32 Type);
	    /// <summary>
	    /// The save point number comes back directly as an Int32, the value ctdbRestoreSavePoint
	    /// takes.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbSetSavePoint(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSegmentField(IntPtr Segment, IntPtr Field);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSegmentMode(IntPtr Segment, SEG_MODE SegMode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSessionParams(IntPtr Session, SESSION_PARAM Param, Int32 Value);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSessionExclusive(IntPtr Session, Boolean Flag);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSessionId(IntPtr Session, Int32 SessId);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSessionPath(IntPtr Session, string Path);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSessionType(IntPtr Session, SESSION_TYPE SessionType);
	    /// <summary>
	    /// The SqlCallBack delegate follows the same lifetime rule as the other callbacks: keep the
	    /// managed delegate referenced while the native side may use it.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetSqlCallBack(IntPtr Session, SqlCallBack Method);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTableDefaultDataExtentSize(IntPtr Table, Int32 Size);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTableDefaultIndexExtentSize(IntPtr Table, Int32 Size);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTableExtension(IntPtr Table, string Ext);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTableGroupid(IntPtr Table, string GroupId);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTableOwner(IntPtr Handle, string Owner);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTablePassword(IntPtr Table, string Password);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTablePath(IntPtr Table, string Path);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTablePermission(IntPtr Table, Int32 PermMask);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTransactionIsolation(IntPtr Handle, UInt32 Isolevel);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetTransactionMode(IntPtr Handle, UInt32 Mode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetUserTag(IntPtr Table, IntPtr TagPtr);
	    /// <summary>
	    /// Start and stop take no arguments and return only a CTDBRET.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStartDatabaseEngine();
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStopDatabaseEngine();
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStringToBigInt(string Str, out Int64 BigInt);
	    /// <summary>
	    /// Unlike the other StringTo* conversions, Currency is ref, so the caller must initialise
	    /// the variable first, and its current value is also passed in.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStringToCurrency(string Str, ref Int64 Currency);
	    /// <summary>
	    /// The argument order here is string, type, then out value. ctdbStringToDateTime on the
	    /// next declaration puts its out value before the type arguments, so the two are easy to
	    /// mix up when editing calls.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStringToDate(string Str, DATE_TYPE DateType, out UInt32 Date);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStringToDateTime(string Str, out Double DateTime, DATE_TYPE DateType, TIME_TYPE TimeType);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStringToMoney(string Str, out Int32 Money);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStringToNumber(string Str, out CTNUMBER Number);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbStringToTime(string Str, TIME_TYPE TimeType, out UInt32 Time);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSwitchContext(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSwitchInstance(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSystemFilterOn(IntPtr Handle, SYS_FILTER Mode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSystemFilterOff(IntPtr Handle, SYS_FILTER Mode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbTimeCheck(Int32 Hour, Int32 Minute, Int32 Second);
	    /// <summary>
	    /// The out Time comes first, then the components. ctdbTimePackMsec adds an Int32
	    /// millisecond argument, and ctdbTimeUnpack and ctdbTimeUnpackMsec reverse both through out
	    /// parameters.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbTimePack(out UInt32 Time, Int32 Hour, Int32 Minute, Int32 Second);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbTimePackMsec(out UInt32 Time, Int32 Hour, Int32 Minute, Int32 Second, Int32 MilliSec);
	    /// <summary>
	    /// Formats the packed time by TIME_TYPE into the StringBuilder. BufferSize must not exceed
	    /// the builder's capacity.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbTimeToString(UInt32 Time, TIME_TYPE TimeType, StringBuilder Buffer, Int32 BufferSize);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbTimeUnpack(UInt32 Time, out Int32 Hour, out Int32 Minute, out Int32 Second);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbTimeUnpackMsec(UInt32 Time, out Int32 Hour, out Int32 Minute, out Int32 Second, out Int32 MilliSec);
	    /// <summary>
	    /// The lock release calls differ only in the handle they take: session, record, resource or
	    /// table.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUnlock(IntPtr Session);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUnlockRecord(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUnlockResource(IntPtr Resource);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUnlockTable(IntPtr Table);
	    /// <summary>
	    /// Updates the index condition by index number. ctdbUpdateCndxIndexByName on the next
	    /// declaration takes the index name instead, and both pass the expression as an ANSI
	    /// string.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUpdateCndxIndex(IntPtr Table, Int32 IndexNbr, String CndExpr);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUpdateCndxIndexByName(IntPtr Table, String IndexName, String CndExpr);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUpdateCreateMode(IntPtr Table, CREATE_MODE Mode);
	    /// <summary>
	    /// The rebuild flag is marshalled as a 4-byte BOOL, alongside the same padchar and dmlchar
	    /// pair used by ctdbSetPadChar.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUpdatePadChar(IntPtr Handle, Int32 padchar, Int32 dmlchar, Boolean rebuild);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUpdateResource(IntPtr resource, IntPtr data, Int32 size);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbUnLoadCallbackLib(IntPtr Session, Boolean Unregonly);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbWriteRecord(IntPtr Record);
	    /// <summary>
	    /// timeoutsec and the condition string go in together. ctdbIsRecordBlockingReadOn and
	    /// ctdbRecordBlockingReadOff take only the handle.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRecordBlockingReadOn(IntPtr Handle, Int32 timeoutsec, String condition);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsRecordBlockingReadOn(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRecordBlockingReadOff(IntPtr Handle);
	    /// <summary>
	    /// Name, ParentName and Filter are all ANSI copies for the call. ctdbAddMRTTable, by
	    /// contrast, takes a UInt32 Info instead of a create mode and filter.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbCreateMRTTable(IntPtr Table, String Name, String ParentName, CREATE_MODE CreateMode, String Filter);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbAddMRTTable(IntPtr Database, String Name, String ParentName, UInt32 Info);
	    /// <summary>
	    /// The virtual table number comes back as a UInt32, but ctdbRemoveVTableResource takes its
	    /// Number as an Int32, so values above Int32.MaxValue need an explicit cast.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern UInt32 ctdbGetVTableNumber(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsVTable(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbRemoveVTableResource(IntPtr Table, Int32 Number);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetMRTTableFilter(IntPtr Table, String Condition);
	    /// <summary>
	    /// Adds a field, given by its field handle, under an FTI_MODE to the handle in the first
	    /// argument. ctdbGetFTIFieldMode returns a raw UInt32 rather than that enum.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbAddFTIField(IntPtr Handle, IntPtr FieldHandle, FTI_MODE mode);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFTIFieldCount(IntPtr Index);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetFTIField(IntPtr Index, Int32 FieldNumber);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern UInt32 ctdbGetFTIStatus(IntPtr Index);
	    /// <summary>
	    /// The option carries both a string Value and a UInt32 Lvalue in the same call.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbSetFTIOption(IntPtr Index, FTI_OPTION Option, String Value, UInt32 Lvalue);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern char* ctdbGetFTIName(IntPtr Index);
	    /// <summary>
	    /// Number is ref, so it must be initialised before the call, and the native side's value is
	    /// copied back afterwards.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetFTINbr(IntPtr Index, ref Int32 Number);
	    /// <summary>
	    /// Both the allocate and the free call return an IntPtr.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbAllocFTIDict(IntPtr Handle);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbFreeFTIDict(IntPtr Handle);
	    /// <summary>
	    /// Both return void, so these calls report no status of their own. ctdbGetFTSErrorDetails
	    /// takes the same record handle and fills ref Int32 Error and Position values, which must
	    /// be initialised first.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern void ctdbSetDefaultFTI(IntPtr Record, Int32 IndexNo);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern void ctdbFTSearchOn(IntPtr Record, String Query);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbIsFTSearchOn(IntPtr Record);
	    /// <summary>
	    /// Returns a Boolean read from a 4-byte BOOL, unlike ctdbFTSearchOn, which returns nothing.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Boolean ctdbFTSearchOff(IntPtr Record);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbGetFTSErrorDetails(IntPtr Record, ref Int32 Error, ref Int32 Position);
	    /// <summary>
	    /// Returns the new full-text index as an IntPtr handle. ctdbDelFTI removes one by number,
	    /// and ctdbGetFTINbrByName maps a name to that number.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbAddFTI(IntPtr Table, String Name);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern CTDBRET ctdbDelFTI(IntPtr Table, Int32 IndexNumber);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int32 ctdbGetFTINbrByName(IntPtr Table, String IndexName);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetFTI(IntPtr Table, Int32 IndexNumber);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern IntPtr ctdbGetFTIByName(IntPtr Table, String Name);
	    /// <summary>
	    /// The count is an Int16 here, while ctdbGetTableIndexCount returns an Int32.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern Int16 ctdbGetTableFTICount(IntPtr Table);
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    static extern UInt32 ctdbGetFTIFieldMode(IntPtr Index, Int32 FieldNumber);
	    /// <summary>
	    /// CTSQLIMP_OPTS is passed by value, so the whole struct is copied into the call and its
	    /// managed layout must match the native one field for field. The result is a plain int, not
	    /// a CTDBRET.
	    /// </summary>
	    [DllImport("ctreedbs.dll", CallingConvention=CallingConvention.Cdecl)]
	    unsafe static extern int ctSQLImportTable(CTSQLIMP_OPTS pctsqlimpopts);
    }
}
