/*
 * Wraps native c-tree database handles and value formats in managed classes. CTBase holds an
 * opaque handle and forwards transaction, lock, error and setting calls to static ctdb functions.
 * CTBigint, CTBlob, CTCurrency and CTDate each keep one raw public field and convert it through
 * ctdb routines. Most wrappers check the CTDBRET from the library call and turn anything other
 * than OK into a CTException carrying that code, so callers see failures as exceptions rather than
 * return values. The value classes share no state; their arithmetic and comparisons either work on
 * the raw field directly or defer to a library routine. The ctdb part adds native callback
 * delegate types and a few static settings.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

/// <summary> Contains items for interfacing with c-tree.

namespace TorraTra.VeltalinDb {
/// <summary> This is the primary class interface for managing the library. 
public
partial class ctdb {
    /// <summary>
    /// Cdecl marshalling lets native code invoke this delegate with a handle argument. A delegate
    /// handed to native code must stay referenced from managed code for as long as native code may
    /// call it, or the garbage collector can reclaim it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public
    delegate CTDBRET CallBack(System.IntPtr handle);

    /// <summary>
    /// One shared encoder instance for the class, created once at type initialization.
    /// </summary>
    static System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();

private
    static TextToFile debugLog = new TextToFile();
    /// <summary>
    /// Native code calls this with a counter, an event byte and a message string that is marshalled
    /// into a managed string.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public
    delegate void RebuildCallBack(uint counter, byte eventType, string message);

    /// <summary>
    /// The bool this delegate returns is marshalled back to the native caller.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public
    delegate bool SqlCallBack(SQLCB_MODE mode, string msg, bool def, System.IntPtr extra);

    static int SYSLOGvar = 8192;

    static short ctCOMMOPT_FSSLTCP_SERVER_CERTIFICATE = 1;
    static short ctCOMMOPT_FSSLTCP_DEBUG_LOG = 2;
}

/// <summary> Contains a handle in a packed array of bytes
public
class CTBase {
    /// <summary>
    /// Opaque native handle that every wrapper method forwards. IntPtr.Zero means no handle:
    /// GetError reports it as NULHANDLE, and SetError and ClearError reject it with code 4002. The
    /// field is internal, so other classes in the assembly can read or replace it.
    /// </summary>
    internal System.IntPtr m_handle;

/// <summary>
/// Never assigned within CTBase, so every CTException thrown here carries 0 for both this field and
/// __LINE__.
/// </summary>
private
    static int __FILE__;
private
    static int __LINE__;

public
    CTBase() {
        // A new object has no handle, so SetHandle must supply one before any forwarding call can
        // reach a real library object.
        m_handle = System.IntPtr.Zero;
    }

    /// <summary>
    /// Empty finalizer: the native handle is not released when this object is collected.
    /// </summary>
    ~CTBase() {}

    public virtual CTDBRET GetError() {
        // NULHANDLE is the default so a handle-less object reports an error without calling into
        // the library.
        CTDBRET error = CTDBRET.NULHANDLE;
        if (m_handle != System.IntPtr.Zero) {
            error = ctdb.GetError(m_handle);
        }
        return error;
    }

    public virtual void SetError(CTDBRET code) {
        // The handle is checked before forwarding, so a zero handle throws 4002 here instead of
        // reaching the library.
        if (m_handle == System.IntPtr.Zero) {
            throw new CTException(4002, "Null handle detected in CTBase::SetError", __FILE__, __LINE__);
        }
        ctdb.SetError(m_handle, code);
    }

    public virtual void ClearError() {
        // Same zero-handle guard and exception text as SetError.
        if (m_handle == System.IntPtr.Zero) {
            throw new CTException(4002, "Null handle detected in CTBase::SetError", __FILE__, __LINE__);
        }
        ctdb.ClearError(m_handle);
    }

    public virtual bool IsTransActive() {
        // No zero-handle guard here or in the other getters: m_handle is passed to the library as
        // it stands.
        return ctdb.IsTransActive(m_handle);
    }

    public virtual void Begin() {
        // Begin, Commit and Abort throw with the library's own return code as the exception
        // number.
        CTDBRET ret = ctdb.Begin(m_handle);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't begin a transaction.", __FILE__, __LINE__);
        }
    }

    public virtual void Commit() {
        CTDBRET ret = ctdb.Commit(m_handle);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't commit a transaction.", __FILE__, __LINE__);
        }
    }

    public virtual void Abort() {
        CTDBRET ret = ctdb.Abort(m_handle);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't abort a transaction.", __FILE__, __LINE__);
        }
    }

    public virtual int SetSavePoint() {
        int SavePoint = ctdb.SetSavePoint(m_handle);
        // A save point number of 0 signals failure. Because this call returns no CTDBRET, the
        // error is read afterward through GetError, so the exception still carries the library's
        // reason.
        if (SavePoint == 0) {
            throw new CTException((int)GetError(), "Can't set save point", __FILE__, __LINE__);
        }
        return SavePoint;
    }

    public virtual void RestoreSavePoint(int SavePoint) {
        // SavePoint is the nonzero number returned earlier by SetSavePoint.
        CTDBRET ret = ctdb.RestoreSavePoint(m_handle, SavePoint);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't restore save point", __FILE__, __LINE__);
        }
    }

    public virtual System.IntPtr GetHandle() {
        return m_handle;
    }

    public virtual void SetHandle(System.IntPtr Handle) {
        // The previous handle is overwritten without being released or closed.
        m_handle = Handle;
    }

    public virtual bool GetAutoCommit() {
        return ctdb.GetAutoCommit(m_handle);
    }

    public virtual DATE_TYPE GetDefDateType() {
        return ctdb.GetDefDateType(m_handle);
    }

    public virtual TIME_TYPE GetDefTimeType() {
        return ctdb.GetDefTimeType(m_handle);
    }

    public virtual void SetDefDateType(DATE_TYPE DateType) {
        CTDBRET ret = ctdb.SetDefDateType(m_handle, DateType);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set the default date type", __FILE__, __LINE__);
        }
    }

    public virtual void SetDefTimeType(TIME_TYPE TimeType) {
        CTDBRET ret = ctdb.SetDefTimeType(m_handle, TimeType);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set the default time type", __FILE__, __LINE__);
        }
    }

    public virtual bool IsLockActive() {
        return ctdb.IsLockActive(m_handle);
    }

    public virtual LOCK_MODE GetLockMode() {
        return ctdb.GetLockMode(m_handle);
    }

    public virtual void Lock(LOCK_MODE mode) {
        // Mode selects the lock kind; any non-OK result throws.
        CTDBRET ret = ctdb.Lock(m_handle, mode);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Lock failed", __FILE__, __LINE__);
        }
    }

    public virtual void Unlock() {
        // Unlocking is a lock request with FREE_LOCK, so a failure surfaces as the generic "Lock
        // failed" exception from Lock.
        Lock(LOCK_MODE.FREE_LOCK);
    }

    public virtual void SetDefFloatFormat(string format) {
        CTDBRET ret = ctdb.SetDefFloatFormat(m_handle,
                                                             format);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set the default float format", __FILE__, __LINE__);
        }
    }

    public virtual string GetDefFloatFormat() {
        return ctdb.GetDefFloatFormat(m_handle);
    }

    public virtual System.IntPtr GetUserTag() {
        IntPtr tagptr;
        // The library writes the tag pointer through the out argument; that pointer is returned
        // only when the call reports OK.
        CTDBRET ret = ctdb.GetUserTag(m_handle, out tagptr);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't retrieve the user tag", __FILE__, __LINE__);
        }
        return tagptr;
    }

    /// <summary>
    /// The [In] attribute marks the pointer as passed to the library only, never written back.
    /// </summary>
    public virtual void SetUserTag([In] System.IntPtr tagptr) {
        CTDBRET ret = ctdb.SetUserTag(m_handle, tagptr);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set the user tag", __FILE__, __LINE__);
        }
    }

    public virtual KEEP_MODE GetKeepLock() {
        return ctdb.GetKeepLock(m_handle);
    }

    public virtual void SetKeepLock(KEEP_MODE mode) {
        CTDBRET ret = ctdb.SetKeepLock(m_handle, mode);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set keep lock mode", __FILE__, __LINE__);
        }
    }

    public virtual void SwitchInstance() {
        // Any non-OK result from the instance switch becomes an exception.
        CTDBRET ret = ctdb.SwitchInstance(m_handle);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't switch c-tree instance", __FILE__, __LINE__);
        }
    }

    public virtual HANDLE_ID GetHandleType() {
        HANDLE_ID id = ctdb.GetHandleType(m_handle);
        // A zero handle type counts as invalid and is reported with 4002, the same code used for
        // null handles.
        if (id == 0) {
            throw new CTException((int)4002, "Invalid handle type", __FILE__, __LINE__);
        }
        return id;
    }

    public virtual int GetSystemConfig(SYS_CONFIG index) {
        // Ignores m_handle: only the enum index, cast to int, is passed, so the result does not
        // depend on this object's handle.
        return ctdb.GetSystemConfig((int)index);
    }

    public virtual TABLE_TYPE GetTableType() {
        return ctdb.GetTableType(m_handle);
    }

    public virtual void SetTransactionMode(BEGIN_MODE mode) {
        // Mode and isolation setters both throw on any non-OK result.
        CTDBRET ret = ctdb.SetTransactionMode(m_handle, mode);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set the transaction mode", __FILE__, __LINE__);
        }
    }

    public virtual BEGIN_MODE GetTransactionMode() {
        return ctdb.GetTransactionMode(m_handle);
    }

    public virtual void SetTransactionIsolation(TRAN_ISO level) {
        CTDBRET ret = ctdb.SetTransactionIsolation(m_handle, level);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set the transaction mode", __FILE__, __LINE__);
        }
    }

    public virtual TRAN_ISO GetTransactionIsolation() {
        return ctdb.GetTransactionIsolation(m_handle);
    }

    public virtual void SetAutoCommit(bool flag) {
        CTDBRET ret = ctdb.SetAutoCommit(m_handle, flag);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set auto commit state", __FILE__, __LINE__);
        }
    }

    public virtual OPS_MODE GetOperation() {
        // The getter and setter pair forward to the library's operation-state calls.
        return ctdb.GetOperationState(m_handle);
    }

    public virtual void SetOperation(OPS_MODE mode, OPS_STATE state) {
        CTDBRET ret = ctdb.SetOperationState(m_handle, mode, state);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't set the operation state", __FILE__, __LINE__);
        }
    }

    public virtual bool IsUnicodeLib() {
        // Also ignores m_handle and asks the library directly.
        return ctdb.IsUnicodeLib();
    }

    public virtual void ClearSavePoint() {
        // Any non-OK result from clearing the save point becomes an exception.
        CTDBRET ret = ctdb.ClearSavePoint(m_handle);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't clear save point", __FILE__, __LINE__);
        }
    }
} //class CTBase

public
class CTBigint {
    /// <summary>
    /// Raw 64-bit value. It is public, so CTCurrency reads it in SetCurrency and fills it through
    /// an out argument in AsBigint.
    /// </summary>
    public long m_bigint;

/// <summary>
/// Never assigned in this class, so exceptions from CTBigint carry 0 here and in __LINE__.
/// </summary>
private
    static int __FILE__;
private
    static int __LINE__;

    public CTBigint() {
        m_bigint = 0;
    }

    public CTBigint(int value) {
        // The int, double, CTMoney and string constructors go through library conversions and can
        // throw. The long, ulong and copy constructors assign directly.
        SetBigint(value);
    }

    public CTBigint(double value) {
        SetBigint(value);
    }

    public CTBigint(long value) {
        m_bigint = value;
    }

    public CTBigint(ulong value) {
        // The cast keeps the 64-bit pattern in the default unchecked context, so values above
        // long.MaxValue become negative. For example, ulong.MaxValue is stored as -1, and
        // AsUnsignedBigint casts it back to 18446744073709551615.
        m_bigint = (long)value;
    }

    public CTBigint(CTMoney value) {
        SetBigint(value);
    }

    public CTBigint(string value) {
        SetBigint(value);
    }

    public CTBigint(CTBigint value) {
        SetBigint(value);
    }

    /* Conversion function */
    public void SetBigint(int value) {
        // The library writes the widened value straight into m_bigint; a non-OK code throws.
        CTDBRET ret = ctdb.LongToBigInt(value, out m_bigint);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert LONG to CTBIGINT", __FILE__, __LINE__);
        }
    }

    public void SetBigint(uint value) {
        CTDBRET ret = ctdb.LongToBigInt((int)value, out m_bigint);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert LONG to CTBIGINT", __FILE__, __LINE__);
        }
    }

    public void SetBigint(double value) {
        // Conversion from a floating value is done by the library, which decides how any fraction
        // is handled.
        CTDBRET ret = ctdb.FloatToBigInt(value, out m_bigint);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert FLOAT to CTBIGINT", __FILE__, __LINE__);
        }
    }

    public void SetBigint(CTMoney value) {
        CTDBRET ret;
        // The money value is first reduced to a 32-bit int by CTMoney.AsLong, and only that int is
        // widened by the library.
        int Amount = value.AsLong();
        ret = ctdb.LongToBigInt(Amount, out m_bigint);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert MONEY to CTBIGINT", __FILE__, __LINE__);
        }
    }

    public void SetBigint(string value) {
        // Parsing is done entirely by the library; text it rejects comes back as a non-OK code and
        // an exception.
        CTDBRET ret = ctdb.StringToBigInt(value,
                                                         out m_bigint);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert STRING to CTBIGINT", __FILE__, __LINE__);
        }
    }

    public void SetBigint(CTBigint value) {
        // Copies the raw field with no library call.
        m_bigint = value.m_bigint;
    }

    public int AsLong() {
        int retValue;
        // Narrowing to 32 bits is delegated to the library; any non-OK result becomes an
        // exception.
        CTDBRET ret = ctdb.BigIntToLong(m_bigint,
                                                         out retValue);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CTBIGINT to LONG", __FILE__, __LINE__);
        }
        return retValue;
    }

    public uint AsUnsignedLong() {
        int retValue;
        CTDBRET ret = ctdb.BigIntToLong(m_bigint,
                                                         out retValue);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CTBIGINT to ULONG", __FILE__, __LINE__);
        }
        // Uses the same signed 32-bit conversion as AsLong and then reinterprets the bits, so an
        // int result of -1 is returned as 4294967295.
        return (uint)retValue;
    }

    public double AsFloat() {
        double retValue;
        CTDBRET ret = ctdb.BigIntToFloat(m_bigint,
                                                       out retValue);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CTBIGINT to CTFLOAT", __FILE__, __LINE__);
        }
        return retValue;
    }

    public CTMoney AsMoney() {
        int retValue;
        CTDBRET ret = ctdb.BigIntToLong(m_bigint,
                                                         out retValue);
        // The CTMoney is built from retValue before the return code is checked; on failure the
        // exception is thrown and that object is discarded.
        CTMoney temp = new CTMoney(retValue);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CTBIGINT to LONG", __FILE__, __LINE__);
        }
        return temp;
    }

    public string AsString() {
        // The builder's capacity of 128 is passed as the size of the buffer the library may fill.
        StringBuilder tempRet = new StringBuilder(128);
        CTDBRET ret = ctdb.BigIntToString(m_bigint,
                                                            tempRet, tempRet.Capacity);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CTBIGINT to LONG", __FILE__, __LINE__);
        }
        return tempRet.ToString();
    }

    /* Conversion function */
    public long AsBigint() {
        // Returns the raw field with no library call; AsUnsignedBigint below reverses the ulong
        // constructor's bit cast.
        return m_bigint;
    }

    public ulong AsUnsignedBigint() {
        return (ulong)m_bigint;
    }

    /* Miscellaneous functions */
    public bool IsZero() {
        // Checks the raw field only, with no library call.
        if (m_bigint != 0) {
            return false;
        }
        return true;
    }

    public void Zero() {
        m_bigint = 0;
    }

    public CTBigint abs(CTBigint value) {
        // retValue refers to the same object as value, so a negative argument is negated in place
        // and that same instance is returned. This instance's own value is not read.
        CTBigint retValue = value;
        if (retValue.m_bigint < 0) {
            retValue.m_bigint = -retValue.m_bigint;
        }
        return retValue;
    }

    /* Standard Object Functions */
    public override bool Equals(object obj) {
        if (!(obj is CTBigint)) {
            return false;
        }
        // Equality is a plain comparison of the raw longs, matching GetHashCode below.
        if (m_bigint != ((CTBigint)obj).m_bigint) {
            return false;
        }
        return true;
    }

    public override int GetHashCode() {
        return m_bigint.GetHashCode();
    }

    /* Arithmetic operators */
    public static CTBigint operator +(CTBigint left, CTBigint right) {
        // The arithmetic operators use plain long math with no library call. Each writes into a
        // new object and leaves both operands unchanged.
        CTBigint retValue = new CTBigint();
        retValue.m_bigint = left.m_bigint + right.m_bigint;
        return retValue;
    }

    public static CTBigint operator -(CTBigint left, CTBigint right) {
        CTBigint retValue = new CTBigint();
        retValue.m_bigint = left.m_bigint - right.m_bigint;
        return retValue;
    }

    public static CTBigint operator *(CTBigint left, CTBigint right) {
        CTBigint retValue = new CTBigint();
        retValue.m_bigint = left.m_bigint * right.m_bigint;
        return retValue;
    }

    public static CTBigint operator /(CTBigint left, CTBigint right) {
        CTBigint retValue = new CTBigint();
        // A zero right operand throws DivideByZeroException from the long division. The quotient
        // truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3.
        retValue.m_bigint = left.m_bigint / right.m_bigint;
        return retValue;
    }

    /* Comparison operators */

    public static bool operator <(CTBigint left, CTBigint right) {
        // The relational operators compare the raw longs directly, with no null handling.
        return left.m_bigint < right.m_bigint;
    }

    public static bool operator <=(CTBigint left, CTBigint right) {
        return left.m_bigint <= right.m_bigint;
    }

    public static bool operator >(CTBigint left, CTBigint right) {
        return left.m_bigint > right.m_bigint;
    }

    public static bool operator >=(CTBigint left, CTBigint right) {
        return left.m_bigint >= right.m_bigint;
    }

    /// <summary>
    /// Compares the two values directly; a null operand compares equal only to null.
    /// </summary>
    public static bool operator ==(CTBigint left, CTBigint right) {
        if ((object)left == null || (object)right == null) return (object)left == (object)right;
        return left.m_bigint == right.m_bigint;
    }

    public static bool operator !=(CTBigint left, CTBigint right) {
        // Mirrors ==: a null and a non-null operand are unequal, and two nulls are equal.
        if ((object)left == null || (object)right == null) return (object)left != (object)right;
        return ((left.m_bigint == right.m_bigint) == false);
    }
} //class CTBigint

/// <summary> Contains a blob in a packed array of bytes
public
class CTBlob {
    /// <summary>
    /// Native blob descriptor whose data pointer and size the library fills. It is public and
    /// passed by out to the library calls that set or clear it.
    /// </summary>
    public ctdbBLOB m_blob;

/// <summary>
/// Never assigned in this class, so exceptions from CTBlob carry 0 here and in __LINE__.
/// </summary>
private
    static int __FILE__;
private
    static int __LINE__;

    public CTBlob() {
        // A default descriptor; Equals and the operators still pass it to BlobCmp.
        m_blob = new ctdbBLOB();
    }

    public CTBlob(System.IntPtr data, int size) {
        // Goes through SetBlob's validation, so a zero pointer or a non-positive size throws 4008.
        SetBlob(data, size);
    }

    public CTBlob(ctdbBLOB pBlob) {
        SetBlob(pBlob);
    }

    public CTBlob(CTBlob blob) {
        SetBlob(blob);
    }

    ~CTBlob() {
        // On collection the finalizer asks the library to clear the descriptor, the same call
        // Clear makes explicitly.
        ctdb.BlobClear(out m_blob);
    }

    /* Standard Object Operators */
    public override bool Equals(object obj) {
        if (!(obj is CTBlob)) {
            return false;
        }
        // Equality is whatever BlobCmp decides, with 0 meaning equal. The relational operators
        // below read the sign the same way, with a negative result meaning left sorts before
        // right.
        if (ctdb.BlobCmp(m_blob, ((CTBlob)obj).m_blob) != 0) {
            return false;
        }
        return true;
    }

    public override int GetHashCode() {
        return m_blob.GetHashCode();
    }

    /* Comparison operators */
    /* Less than */
    public static bool operator <(CTBlob left, CTBlob right) {
        // < holds only for a negative compare result; <=, > and >= below test the same result
        // against 0 in the other three ways.
        if (ctdb.BlobCmp(left.m_blob, right.m_blob) >= 0) {
            return false;
        }

        return true;
    }

    /* Less than or equal to */
    public static bool operator <=(CTBlob left, CTBlob right) {
        if (ctdb.BlobCmp(left.m_blob, right.m_blob) > 0) {
            return false;
        }

        return true;
    }

    /* Greater than */
    public static bool operator >(CTBlob left, CTBlob right) {
        if (ctdb.BlobCmp(left.m_blob, right.m_blob) <= 0) {
            return false;
        }

        return true;
    }

    /* Greater than or equal to */
    public static bool operator >=(CTBlob left, CTBlob right) {
        if (ctdb.BlobCmp(left.m_blob, right.m_blob) < 0) {
            return false;
        }

        return true;
    }

    /* Equal to */
    public static bool operator ==(CTBlob left, CTBlob right) {
        // Null operands are settled before BlobCmp is reached: a null equals only another null.
        if ((object)left == null || (object)right == null) return (object)left == (object)right;
        if (ctdb.BlobCmp(left.m_blob, right.m_blob) != 0) {
            return false;
        }

        return true;
    }

    /* Not equal to */
    public static bool operator !=(CTBlob left, CTBlob right) {
        if ((object)left == null || (object)right == null) return (object)left != (object)right;
        if (ctdb.BlobCmp(left.m_blob, right.m_blob) == 0) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Copies the blob into the caller's pBlob; failure is detected by a null data pointer, not by
    /// the return code.
    /// </summary>
    public void GetBlob(out ctdbBLOB pBlob) {
        CTDBRET retValue;
        // BlobSet fills the caller's pBlob from this object's data pointer and size.
        retValue = ctdb.BlobSet(out pBlob, m_blob.data, m_blob.size);
        if (pBlob.data == System.IntPtr.Zero) {
            throw new CTException((int)retValue, "Can't get blob", __FILE__, __LINE__);
        }
    }

    public System.IntPtr GetBlobData() {
        // m_blob is passed by out, so the library may rewrite this object's descriptor while
        // returning its data pointer. A zero pointer throws with code 0 because this call returns
        // no CTDBRET.
        System.IntPtr pdata = ctdb.BlobGetData(out m_blob);
        if (pdata == System.IntPtr.Zero) {
            throw new CTException(0, "Can't get blob", __FILE__, __LINE__);
        }
        return pdata;
    }

    public void SetBlob(ctdbBLOB pBlob) {
        // Goes through the pointer-and-size overload, so a source with a zero data pointer or zero
        // size throws 4008.
        SetBlob(pBlob.data, pBlob.size);
    }

    public void SetBlob(CTBlob blob) {
        SetBlob(blob.m_blob);
    }

    public void SetBlob(System.IntPtr data, int size) {
        // Validation runs before the library call, so m_blob is left untouched when the arguments
        // are rejected.
        if (data == System.IntPtr.Zero || size <= 0) {
            throw new CTException(4008, "Can't set blob", __FILE__, __LINE__);
        }

        CTDBRET ret = ctdb.BlobSet(out m_blob, data, size);
        // Any non-OK result from BlobSet is reported as 4001 rather than the library's own code.
        if (ret != CTDBRET.OK) {
            throw new CTException(4001, "Can't allocate blob data", __FILE__, __LINE__);
        }
    }

    public int GetSize() {
        // Reads the size field of the descriptor directly.
        return m_blob.size;
    }

    public void Clear() {
        // Clears through the library; the finalizer makes the same call again on collection.
        ctdb.BlobClear(out m_blob);
    }
} //class CTBlob

/// <summary> Contains a binary coded decimal
public
class CTCurrency {
    /// <summary>
    /// Raw 64-bit currency value that the library reads and writes. It is public, so library calls
    /// can fill it through out arguments, as the arithmetic operators here do.
    /// </summary>
    public long m_currency;

/// <summary>
/// Never assigned in this class, so exceptions from CTCurrency carry 0 here and in __LINE__.
/// </summary>
private
    static int __FILE__;
private
    static int __LINE__;

    public CTCurrency() {
        m_currency = 0;
    }

    public CTCurrency(double value) {
        // The double, int, long, string, CTMoney and CTBigint constructors all use SetCurrency
        // overloads and can throw; the copy constructor assigns directly.
        SetCurrency(value);
    }

    public CTCurrency(int value) {
        SetCurrency(value);
    }

    public CTCurrency(long value) {
        SetCurrency(value);
    }

    public CTCurrency(string value) {
        SetCurrency(value);
    }

    public CTCurrency(CTCurrency value) {
        m_currency = value.m_currency;
    }

    public CTCurrency(CTMoney value) {
        SetCurrency(value);
    }

    public CTCurrency(CTBigint value) {
        SetCurrency(value);
    }

    public static explicit operator CTCurrency(int value) {
        // Each explicit conversion forwards to the matching constructor, so it throws the same
        // CTExceptions as the SetCurrency overloads.
        return new CTCurrency(value);
    }

    public static explicit operator CTCurrency(double value) {
        return new CTCurrency(value);
    }

    public static explicit operator CTCurrency(long value) {
        return new CTCurrency(value);
    }

    public static explicit operator CTCurrency(CTMoney value) {
        return new CTCurrency(value);
    }

    public static explicit operator CTCurrency(string value) {
        return new CTCurrency(value);
    }

    public static explicit operator CTCurrency(CTBigint value) {
        return new CTCurrency(value);
    }

    /* Miscellaneous functions */
    public bool IsZero() {
        if (m_currency != 0) {
            return false;
        }
        return true;
    }

    public void Zero() {
        m_currency = 0;
    }

    public CTCurrency Round(int scale) {
        CTCurrency c = new CTCurrency();
        CTDBRET ret;
        // Rounding is done in place on this object's m_currency through the out argument. The new
        // object then receives that already rounded value, so after the call both this instance
        // and the returned object hold it.
        ret = ctdb.CurrencyRound(out m_currency, scale);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't round CURRENCY value", __FILE__, __LINE__);
        }
        c.m_currency = m_currency;
        return c;
    }

    public void SetCurrency(int value) {
        CTDBRET ret;

        // The library writes the converted value straight into m_currency.
        ret = ctdb.LongToCurrency(value, out m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert long value to CURRENCY", __FILE__, __LINE__);
        }
    }

    public void SetCurrency(long value) {
        CTDBRET ret;

        ret = ctdb.LongToCurrency((int)value, out m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert long value to CURRENCY", __FILE__, __LINE__);
        }
    }

    public void SetCurrency(double value) {
        CTDBRET ret;

        ret = ctdb.FloatToCurrency(value, out m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert float value to CURRENCY", __FILE__, __LINE__);
        }
    }

    /// <summary>
    /// Private, but the public CTMoney constructor and the explicit conversion still reach it.
    /// </summary>
    private void SetCurrency(CTMoney value) {
        CTDBRET ret;

        // Reads CTMoney's public m_money field directly.
        ret = ctdb.MoneyToCurrency(value.m_money, out m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert money value to CURRENCY", __FILE__, __LINE__);
        }
    }

    public void SetCurrency(string value) {
        CTDBRET ret;

        ret = ctdb.StringToCurrency(value, out m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert string text to CURRENCY", __FILE__, __LINE__);
        }
    }

    public void SetCurrency(CTBigint value) {
        CTDBRET ret;

        // Reads CTBigint's public raw field and converts it through the library.
        ret = ctdb.BigIntToCurrency(value.m_bigint, out m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert string text to CURRENCY", __FILE__, __LINE__);
        }
    }

    public int AsLong() {
        int retValue;
        // Narrowing to a 32-bit int is left to the library; any non-OK result throws.
        CTDBRET ret = ctdb.CurrencyToLong(m_currency, out retValue);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CURRENCY to long", __FILE__, __LINE__);
        }
        return retValue;
    }

    public double AsFloat() {
        double retValue;
        CTDBRET ret = ctdb.CurrencyToFloat(m_currency,
                                                        out retValue);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CURRENCY to float", __FILE__, __LINE__);
        }
        return retValue;
    }

    public CTMoney AsMoney() {
        CTMoney temp = new CTMoney();
        // The library fills CTMoney's public m_money field directly through the out argument.
        CTDBRET ret = ctdb.CurrencyToMoney(m_currency,
                                                        out temp.m_money);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CURRENCY to money", __FILE__, __LINE__);
        }
        return temp;
    }

    public string AsString() {
        StringBuilder str = new StringBuilder(128);
        // The builder's capacity of 128 is passed as the buffer size for the formatted text.
        CTDBRET ret = ctdb.CurrencyToString( m_currency, str, str.Capacity);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CURRENCY to string", __FILE__, __LINE__);
        }
        return str.ToString();
    }

    public CTBigint AsBigint() {
        CTBigint temp = new CTBigint();
        // Fills the public raw field of a new CTBigint.
        CTDBRET ret = ctdb.CurrencyToBigInt(m_currency, out temp.m_bigint);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert CURRENCY to bigint", __FILE__, __LINE__);
        }
        return temp;
    }

    public long AsCurrency() {
        return m_currency;
    }

    public CTCurrency abs() {
        CTCurrency retValue = new CTCurrency();
        // The absolute value comes from the library and goes into a new object; this instance is
        // unchanged.
        retValue.m_currency = ctdb.CurrencyAbs(m_currency);
        return retValue;
    }

    /* Standard Object Operators */
    public override bool Equals(object obj) {
        if (!(obj is CTCurrency)) {
            return false;
        }
        // CurrencyCmp reports the ordering as a CTDBRET. An OK result is treated as equal, and the
        // relational operators below test its sign against 0.
        if (ctdb.CurrencyCmp(m_currency, ((CTCurrency)obj).m_currency) != CTDBRET.OK) {
            return false;
        }
        return true;
    }

    public override int GetHashCode() {
        // Hashes the raw field.
        return m_currency.GetHashCode();
    }

    /* Arithematic operators */
    public static CTCurrency operator +(CTCurrency left, CTCurrency right) {
        CTCurrency result = new CTCurrency();
        // Arithmetic is done by the library, which writes into a fresh result object; any non-OK
        // code throws and that result is discarded.
        CTDBRET ret = ctdb.CurrencyAdd(left.m_currency, right.m_currency,
                                                        out result.m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't add CURRENCY values", __FILE__, __LINE__);
        }
        return result;
    }

    public static CTCurrency operator -(CTCurrency left, CTCurrency right) {
        CTCurrency result = new CTCurrency();
        CTDBRET ret = ctdb.CurrencySub(left.m_currency, right.m_currency,
                                                        out result.m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't subtract CURRENCY values", __FILE__, __LINE__);
        }
        return result;
    }

    public static CTCurrency operator *(CTCurrency left, CTCurrency right) {
        CTCurrency result = new CTCurrency();
        CTDBRET ret = ctdb.CurrencyMul(left.m_currency, right.m_currency,
                                                        out result.m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't multiply CURRENCY values", __FILE__, __LINE__);
        }
        return result;
    }

    public static CTCurrency operator /(CTCurrency left, CTCurrency right) {
        CTCurrency result = new CTCurrency();
        // A zero divisor is caught before the library call and reported as 4040, so CurrencyDiv
        // never receives a zero right operand.
        if (right.IsZero()) {
            throw new CTException(4040, "Division by zero in divide CURRENCY", __FILE__, __LINE__);
        }
        CTDBRET ret = ctdb.CurrencyDiv(left.m_currency, right.m_currency,
                                                        out result.m_currency);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't divide CURRENCY values", __FILE__, __LINE__);
        }
        return result;
    }

    public static bool operator <(CTCurrency left, CTCurrency right) {
        // < is true only when the compare result is negative; <=, > and >= below test the same
        // result against 0 in the other three ways.
        CTDBRET ret = ctdb.CurrencyCmp(left.m_currency, right.m_currency);
        if (ret >= 0) {
            return false;
        }

        return true;
    }

    public static bool operator <=(CTCurrency left, CTCurrency right) {
        CTDBRET ret = ctdb.CurrencyCmp(left.m_currency, right.m_currency);
        if (ret > 0) {
            return false;
        }

        return true;
    }

    public static bool operator >(CTCurrency left, CTCurrency right) {
        CTDBRET ret = ctdb.CurrencyCmp(left.m_currency, right.m_currency);
        if (ret <= 0) {
            return false;
        }

        return true;
    }

    public static bool operator >=(CTCurrency left, CTCurrency right) {
        CTDBRET ret = ctdb.CurrencyCmp(left.m_currency, right.m_currency);
        if (ret < 0) {
            return false;
        }

        return true;
    }

    public static bool operator ==(CTCurrency left, CTCurrency right) {
        // A null operand short-circuits: only two nulls compare equal, and CurrencyCmp is never
        // called with a null.
        if ((object)left == null || (object)right == null) return (object)left == (object)right;
        CTDBRET ret = ctdb.CurrencyCmp(left.m_currency, right.m_currency);
        if (ret != CTDBRET.OK) {
            return false;
        }

        return true;
    }

    public static bool operator !=(CTCurrency left, CTCurrency right) {
        // Mirrors ==, including the null handling.
        if ((object)left == null || (object)right == null) return (object)left != (object)right;
        CTDBRET ret = ctdb.CurrencyCmp(left.m_currency, right.m_currency);
        if (ret == CTDBRET.OK) {
            return false;
        }

        return true;
    }
} //class CTCurrency

/// <summary> Contains functions for converting to and from date formats
public
class CTDate {
    /// <summary>
    /// Packed date as the library encodes it. The parameterless constructor sets 0, and the
    /// comparisons below order dates by this raw number.
    /// </summary>
    public uint m_date;

/// <summary>
/// Never assigned in this class, so exceptions from CTDate carry 0 here and in __LINE__.
/// </summary>
private
    static int __FILE__;
private
    static int __LINE__;

    /* Constructors */
    public CTDate() {
        m_date = 0;
    }

    public CTDate(int Year, int Month, int Day) {
        // Year, month and day are validated and packed through Pack, which can throw.
        Pack(Year, Month, Day);
    }

    public CTDate(uint Date) {
        // Stores the raw value with no validation.
        SetDate(Date);
    }

    /* Conversion functions */
    public uint GetDate() {
        return m_date;
    }

    public void SetDate(uint Date) {
        m_date = Date;
    }

    public void SetDate(CTDate Date) {
        m_date = Date.m_date;
    }

    public static explicit operator CTDate(uint value) {
        // The explicit conversion from uint also stores the raw value unchecked.
        return new CTDate(value);
    }

    /* Extraction functions */
    public void Pack(int year, int month, int day) {
        // DateCheck validates the parts first, and DatePack runs only when that check returns OK.
        // Either failure reaches the single check below. The ints are cast to short, so the parts
        // travel as 16-bit values.
        CTDBRET ret = ctdb.DateCheck((short)year, (short) month, (short) day);
        if (ret == CTDBRET.OK) {
            ret = ctdb.DatePack(out m_date, (short)year, (short) month, (short) day);
        }

        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't pack date value", __FILE__, __LINE__);
        }
    }

    public void Unpack(out int year, out int month, out int day) {
        CTDBRET ret;
        // The library splits the packed value into its three parts; a non-OK result throws.
        ret = ctdb.DateUnpack(m_date, out year, out month, out day);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't unpack date value", __FILE__, __LINE__);
        }
    }

    /* Extract year */
    public int Year() {
        // Each of Year, Month and Day unpacks the whole date again, so reading all three makes
        // three library calls; call Unpack once when all parts are needed.
        int year, month, day;
        Unpack(out year, out month, out day);
        return year;
    }

    /* Extract month */
    public int Month() {
        int year, month, day;
        Unpack(out year, out month, out day);
        return month;
    }

    /* Extract day */
    public int Day() {
        int year, month, day;
        Unpack(out year, out month, out day);
        return day;
    }

    public int DayOfWeek() {
        // The day-of-week and leap-year helpers pass the packed value to the library without
        // reading its parts here.
        return ctdb.DayOfWeek(m_date);
    }

    public bool IsLeapYear() {
        return ctdb.IsLeapYear(m_date);
    }

    /* Converts a Date object to a string */
    public string DateToString(DATE_TYPE DateType) {
        // The builder's capacity of 33 is the buffer size passed for the formatted date.
        StringBuilder str = new StringBuilder(33);
        CTDBRET ret = ctdb.DateToString(m_date, DateType, str, str.Capacity);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert date to String", __FILE__, __LINE__);
        }
        return str.ToString();
    }

    /* Converts a String to a Date object */
    public void StringToDate(string str, DATE_TYPE DateType) {
        // The parsed result is written straight into m_date by the library.
        CTDBRET ret = ctdb.StringToDate(str,
                                                         DateType, out m_date);
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't convert String to date", __FILE__, __LINE__);
        }
    }

    public CTDate CurrentDate() {
        CTDate date = new CTDate();
        // The library writes into the new object's field, which is copied into this instance
        // before the return code is checked, so both are updated even when an exception follows.
        CTDBRET ret = ctdb.CurrentDate(out date.m_date);
        m_date = date.m_date;
        if (ret != CTDBRET.OK) {
            throw new CTException((int)ret, "Can't retrieve the moneyent system date", __FILE__, __LINE__);
        }
        return date;
    }

    /* Standard Object Operators */
    /* Equal To */
    public override bool Equals(object obj) {
        if (!(obj is CTDate)) {
            return false;
        }
        // Equality compares the raw packed numbers, matching GetHashCode.
        if (m_date != ((CTDate)obj).m_date) {
            return false;
        }
        return true;
    }

    public override int GetHashCode() {
        return m_date.GetHashCode();
    }

    /* Arithematic operators */
    public static CTDate operator +(CTDate left, CTDate right) {
        // The arithmetic operators use unsigned int math on the raw packed numbers, with no
        // library call or validation, so a result is not checked to be a valid date.
        CTDate result = new CTDate();
        result.m_date = left.m_date + right.m_date;
        return result;
    }

    public static CTDate operator -(CTDate left, CTDate right) {
        CTDate result = new CTDate();
        result.m_date = left.m_date - right.m_date;
        return result;
    }

    public static CTDate operator *(CTDate left, CTDate right) {
        CTDate result = new CTDate();
        result.m_date = left.m_date * right.m_date;
        return result;
    }

    public static CTDate operator /(CTDate left, CTDate right) {
        CTDate result = new CTDate();
        result.m_date = left.m_date / right.m_date;
        return result;
    }

    /* Comparison Operators */
    /* Less than */
    public static bool operator <(CTDate left, CTDate right) {
        // The relational operators compare raw packed numbers and have no null handling.
        if (left.m_date < right.m_date) {
            return true;
        }

        return false;
    }

    /* Less than or equal to */
    public static bool operator <=(CTDate left, CTDate right) {
        if (left.m_date <= right.m_date) {
            return true;
        }

        return false;
    }

    /* Greater than */
    public static bool operator >(CTDate left, CTDate right) {
        if (left.m_date > right.m_date) {
            return true;
        }

        return false;
    }

    /* Greater than or equal to */
    public static bool operator >=(CTDate left, CTDate right) {
        if (left.m_date >= right.m_date) {
            return true;
        }

        return false;
    }

    /* Equal to */
    public static bool operator ==(CTDate left, CTDate right) {
        // Only two nulls are equal; a null and a non-null date are not.
        if ((object)left == null || (object)right == null) return (object)left == (object)right;
        if (left.m_date == right.m_date) {
            return true;
        }

        return false;
    }

    /* Equal to */
    public static bool operator ==(CTDate left, uint right) {
        // Compares the date against a raw packed number. This overload has no null check, so left
        // must not be null.
        if (left.m_date == right) {
            return true;
        }

        return false;
    }

    /* Not equal to */
    public static bool operator !=(CTDate left, CTDate right) {
        // Mirrors == for two dates, including the null handling.
        if ((object)left == null || (object)right == null) return (object)left != (object)right;
        if (left.m_date == right.m_date) {
            return false;
        }

        return true;
    }

    /* Not equal to */
    public static bool operator !=(CTDate left, uint right) {
        // Mirrors the uint overload of ==, so left must likewise not be null.
        if (left.m_date == right) {
            return false;
        }

        return true;
    }
} //class CTDate
}
