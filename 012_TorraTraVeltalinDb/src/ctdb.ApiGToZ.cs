#define CTREEDB
// $Header: HEAD: ctdb.cs
namespace TorraTra.VeltalinDb
{
   using System;
   using System.Runtime.InteropServices;
   using System.Text;

   /**
    * Class that contains the main calls of the API
    */
   public partial class ctdb
   {
      #region Obsolete Methods

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      private static CTDBRET GetFieldAsDate(IntPtr Record, Int32 FieldNumber, CTDate Date)
      {
         UInt32 tmp;
         // Reads into a local variable first and then stores the result in the date object. The
         // field is written even if the call fails. The static ret keeps this call's result after
         // the method returns.
         ret = ctdbGetFieldAsDate(Record, FieldNumber, out tmp);
         Date.m_date = tmp;

         return ret;
      }

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      private static CTDBRET GetFieldAsDateTime(IntPtr Record, Int32 FieldNumber, CTDateTime DateTime)
      {
         double tmp;
         // Same pattern as GetFieldAsDate: the native double is stored in the object whatever the
         // return code.
         ret = ctdbGetFieldAsDateTime(Record, FieldNumber, out tmp);
         DateTime.m_datetime = tmp;

         return ret;
      }

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      public static CTDBRET GetFieldAsMoney(IntPtr Record, Int32 FieldNumber, CTMoney Money)
      {
         Int32 tmp;
         // The money value is stored in the object even when the call fails.
         ret = ctdbGetFieldAsMoney(Record, FieldNumber, out tmp);
         Money.m_money = tmp;

         return ret;
      }

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      public static CTDBRET GetFieldAsNumber(IntPtr Record, Int32 FieldNumber, out CTNUMBER Number)
      {
         return ctdbGetFieldAsNumber(Record, FieldNumber, out Number);
      }

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      public static CTDBRET GetFieldAsSigned(IntPtr Record, Int32 FieldNumber, out Int32 Value)
      {
         return ctdbGetFieldAsSigned(Record, FieldNumber, out Value);
      }

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      private static CTDBRET GetFieldAsTime(IntPtr Record, Int32 FieldNumber, CTTime Time)
      {
         UInt32 tmp;
         // The time value is stored in the object even when the call fails.
         ret = ctdbGetFieldAsTime(Record, FieldNumber, out tmp);
         Time.m_time = tmp;

         return ret;
      }

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      public static CTDBRET GetFieldAsUnsigned(IntPtr Record, Int32 FieldNumber, out UInt32 Value)
      {
         return ctdbGetFieldAsUnsigned(Record, FieldNumber, out Value);
      }

      [Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
      public static CTDBRET GetFieldAsFloat(IntPtr Record, Int32 FieldNumber, out double Float)
      {
         return ctdbGetFieldAsFloat(Record, FieldNumber, out Float);
      }

      #endregion

      /** /brief
       * This method is used to get a the value from the field as an ASCII string.
       * 
       * @param   Record  a handle to a record that was obtained with ctdbAlloc
       * @param   FieldNumber the field number whose value is to be retrieved
       * @param   output   the string value that is retrieved
       * @param   Size     the size of the buffer
       *
       * @return  This function returns CTDBRET values
       */
      public unsafe static CTDBRET GetFieldAsAnsiString(IntPtr Record, Int32 FieldNumber, out string output, Int32 Size)
      {
         // Reads the field into a fixed-size ANSI buffer and turns it into a string. The string
         // stops at the first NUL byte and is decoded with the system's default ANSI code page.
         CTDBRET retval;
         // Size sets both the buffer length and the limit passed to the native call. With a Size
         // of 0 the fixed pointer is null, and new string on a null sbyte pointer gives an empty
         // string.
         var charPtr = new sbyte[Size];
         // Pinning keeps the array at one address while the native call fills it and while the
         // string is read from the same memory.
         fixed(sbyte* p = charPtr)
            {
            retval = ctdbGetFieldAsString(Record, FieldNumber, charPtr, Size);
            // The string is built even when retval is not OK, so on failure output holds whatever
            // the buffer contains.
            output = new string(p);
            }

         return retval;
      }

      public static CTDBRET GetFieldAsString(IntPtr Record, Int32 FieldNbr, StringBuilder Buffer, Int32 BufferSize)
      {
         return ctdbGetFieldAsString(Record, FieldNbr, Buffer, BufferSize);
      }

      public static IntPtr GetFieldByName(IntPtr Table, string FieldName)
      {
         return ctdbGetFieldByName(Table, FieldName);
      }

      public static Int32 GetFieldNumber(IntPtr Table, string FieldName)
      {
         return ctdbGetFieldNumber(Table, FieldName);
      }

      public static Int32 GetFieldNumberByName(IntPtr Record, string FieldName)
      {
         return ctdbGetFieldNumberByName(Record, FieldName);
      }

      public static Int32 GetFieldOffset(IntPtr Record, Int32 FieldNbr)
      {
         return ctdbGetFieldOffset(Record, FieldNbr);
      }

      public static Int32 GetFieldSize(IntPtr Record, Int32 FieldNbr)
      {
         return ctdbGetFieldSize(Record, FieldNbr);
      }

      public unsafe static string GetFilter(IntPtr Handle)
      {
         sbyte* ptr = (sbyte*)ctdbGetFilter(Handle);
         // Returns an empty string when no filter is set and the native pointer is null.
         return (((ptr == null) ? "" : new string(ptr)));
      }

      public static DATE_TYPE GetFieldDefaultDateType(IntPtr Field)
      {
         return (DATE_TYPE)ctdbGetFieldDefaultDateType(Field);
      }

      public static TIME_TYPE GetFieldDefaultTimeType(IntPtr Field)
      {
         return (TIME_TYPE)ctdbGetFieldDefaultTimeType(Field);
      }

      unsafe public static string GetFieldDefaultValue(IntPtr Field, out Int32 Length)
      {
         sbyte* ptr = (sbyte*)ctdbGetFieldDefaultValue(Field, out Length);
         return ((ptr == null) ? null : new string(ptr));
      }

      public static Int32 GetFieldLength(IntPtr Field)
      {
         return ctdbGetFieldLength(Field);
      }

      public static IntPtr GetFieldHandle(IntPtr Handle)
      {
         return ctdbGetFieldHandle(Handle);
      }

      /** /brief This method is used to get the field's name.@n
       *
       * @param   Field  field handle
       *
       * @return  This function returns the field's name.
       *          If this function fails, the value is an empty string.
       **/
      unsafe public static string GetFieldName(IntPtr Field)
      {
         sbyte* ptr = (sbyte*)ctdbGetFieldName(Field);
         // A null native pointer gives an empty string, as the documentation comment above states.
         return ((ptr == null) ? "" : new string(ptr));
      }

      public static Int32 GetFieldNbr(IntPtr Field)
      {
         return ctdbGetFieldNbr(Field);
      }

      public static bool GetFieldNullFlag(IntPtr Field)
      {
         // Any nonzero native flag counts as true.
         return !(ctdbGetFieldNullFlag(Field) == 0);
      }

      public static Int32 GetFieldPrecision(IntPtr Field)
      {
         return ctdbGetFieldPrecision(Field);
      }

      public static Int32 GetFieldScale(IntPtr Field)
      {
         return ctdbGetFieldScale(Field);
      }

      public static FIELD_STATUS GetFieldStatus(IntPtr Field)
      {
         return (FIELD_STATUS)ctdbGetFieldStatus(Field);
      }

      public static FIELD_TYPE GetFieldType(IntPtr Field)
      {
         return (FIELD_TYPE)ctdbGetFieldType(Field);
      }

      /// <summary>
      /// Copies the field's name into FieldName and also returns the field's type and length.
      /// </summary>
      unsafe public static CTDBRET GetFieldProperties(IntPtr Field, StringBuilder FieldName, out FIELD_TYPE Type, out Int32 Length)
      {
         // The native call writes the address of its own name string into ptr through pptr. The
         // name bytes are then copied out of that native memory.
         byte* ptr;
         byte** pptr = &ptr;
         CTDBRET retcode = ctdbGetFieldProperties(Field, (char**)pptr, out Type, out Length);
         // FieldName is cleared before the return code is checked, so a failed call leaves it
         // empty rather than holding an older name.
         FieldName.Length = 0;

         if (retcode == CTDBRET.OK)
         {
            Int32 Ptr_pos = 0;
            // The name is gathered into a 128-byte scratch array before it is decoded.
            byte[] tmp_arr = new byte[128];
            ptr = *pptr;

            // Copies bytes up to the terminating NUL. Ptr_pos ends as the name's length in bytes;
            // for example, "Price" gives 5.
            while (*ptr != 0)
            {
               tmp_arr[Ptr_pos] = *ptr;
               ptr++;
               Ptr_pos++;
            }

            // The bytes are decoded as ASCII, and the name is written at the start of the builder,
            // which is empty at this point.
            FieldName.Insert(0, ascii.GetString(tmp_arr, 0, Ptr_pos));
         }

         return retcode;

      }

      /** /brief This method is used to the first active database handle.
       *
       * @param   Session  fsSession handle that was obtained with the ctdbAllocSession function
       * @param   ScanIndex index Is an internal index into the session's list of database handles.
       *                  You can use it with the ctdbNextActiveDatabase function to scan the session's list of connected databases.
       *                  ctdbGetFirstActiveDatabase sets ScanIndex to 0 and ctdbNextActiveDatabase updates ScanIndex. Don't change the value of this scan index between calls.
       *
       * @return  This function returns the database handle
       **/
      unsafe public static IntPtr GetFirstActiveDatabase(IntPtr Session, ref Int64 ScanIndex)
      {
         fixed (Int64* pScanIndex = &ScanIndex)
            return ctdbGetFirstActiveDatabase(Session, pScanIndex);
      }

      /** /brief This method is used to get the  next active database handle.
       *
       * @param   Session  fsSession handle that was obtained with the ctdbAllocSession function
       * @param   ScanIndex index Is an internal index into the session's list of database handles.
       *                  You can use it with the ctdbNextActiveDatabase function to scan the session's list of connected databases.
       *                  The ctdbGetFirstActiveDatabase function sets ScanIndex to 0 and ctdbNextActiveDatabase updates ScanIndex. Don't change the value of this scan index between calls.
       *
       * @return  This function returns the database handle
       **/
      unsafe public static IntPtr GetNextActiveDatabase(IntPtr Session, ref Int64 ScanIndex)
      {
         fixed (Int64* pScanIndex = &ScanIndex)
            return ctdbGetNextActiveDatabase(Session, pScanIndex);
      }

      public static HANDLE_ID GetHandleType(IntPtr Handle)
      {
         return (HANDLE_ID)ctdbGetHandleType(Handle);
      }

      /** /brief This method is used to get the hour as a number from 0 to 23 from a fsTime value.
       *
       * @param   Time  time in unsigned long
       *
       * @return  This function returns the hour
       **/
      public static Int32 GetHour(UInt32 Time)
      {
         return ctdbGetHour(Time);
      }

      /** /brief This method is used to get the identity field name from a table object, when a value is returned the method must be used again to get the next value in the list, when no more values are found, the method returns a null value. 
       *
       * @param   Table  table handle
       *
       * @return  This function returns a string
       **/
      unsafe public static string GetIdentityField(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetIdentityField(Table);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method is used to rerieve the identity field details.
       *
       * @param   Table  table handle
       * @param         Seed Name of the variable receiving the value of the Seed of the identity field
       * @param         Increment Name of the variable receiving the value of the Increment of the identity field
       *
       * @return  This function returns a string
       **/
      unsafe public static string GetIdentityFieldDetails(IntPtr Table, out Int64 Seed, out Int64 Increment)
      {
         sbyte* ptr = (sbyte*)ctdbGetIdentityFieldDetails(Table, out Seed, out Increment);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method is used to return the index file number of the specified index object.
       *
       * @param   Index handle of index
       *
       * @return  This function returns the index file number.
       **/
      public static Int32 GetIdxno(IntPtr Index)
      {
         return ctdbGetIdxno(Index);
      }

      public static Int32 GetIdxnoByName(IntPtr Table, string IndexName)
      {
         return ctdbGetIdxnoByName(Table, IndexName);
      }

      public static Int32 GetIdxnoByNumber(IntPtr Table, Int32 Index)
      {
         return ctdbGetIdxnoByNumber(Table, Index);
      }

      public static IntPtr GetIndex(IntPtr Table, Int32 Index)
      {
         return ctdbGetIndex(Table, Index);
      }

      public static IntPtr GetIndexByName(IntPtr Table, string Name)
      {
         return ctdbGetIndexByName(Table, Name);
      }

      /** /brief This method is used to get a handle to the index.
       *
       * @param   Handle handle to the session
       * @param   Uid  index uid
       *
       * @return  This function returns the handle to the index
       **/
      unsafe public static IntPtr GetIndexByUID(IntPtr Handle, UInt32 Uid)
      {
         return ctdbGetIndexByUID(Handle, Uid);
      }

      /** /brief This method is used to retrieve the index field's duplicated key flag.
       *
       * @param   Index  index handle
       *
       * @return  This function returns the index duplicated key flag
       **/
      public static bool GetIndexDuplicateFlag(IntPtr Index)
      {
         return ctdbGetIndexDuplicateFlag(Index);
      }

      /** /brief This method is used to get the index empty character.
       *
       * @param   Index  index handle
       *
       * @return  This function returns the index empty character.
       **/
      public static Int32 GetIndexEmptyChar(IntPtr Index)
      {
         return ctdbGetIndexEmptyChar(Index);
      }

      /** /brief This method is used to get a handle from the index.
       *
       * @param   Handle  index handle
       *
       * @return  This function returns a handle to the index.
       **/
      unsafe public static IntPtr GetIndexHandle(IntPtr Handle)
      {
         return ctdbGetIndexHandle(Handle);
      }

      /** /brief This method is used to get the index key length.
       *
       * @param   Index  index handle
       *
       * @return  This function returns the key length.
       **/
      public static Int32 GetIndexKeyLength(IntPtr Index)
      {
         return ctdbGetIndexKeyLength(Index);
      }

      /** /brief This method is used to get the index type.
       *
       * @param   Index  index handle (IntPtr)
       *
       * @return  This function returns the KEY_TYPE
       **/
      public static KEY_TYPE GetIndexKeyType(IntPtr Index)
      {
         return (KEY_TYPE)ctdbGetIndexKeyType(Index);
      }

      /** /brief This method returns the extension string for index files.
       *
       * @param   Table  table handle
       *
       * @return
       * This function returns the extension string for index files.
       **/
      unsafe public static string GetIndexExtension(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetIndexExtension(Table);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method returns the name of the disk file that contains the index.
       *
       * @param   Index  index  handle
       *
       * @return  This function returns the name of the disk file.
       **/
      unsafe public static string GetIndexFilename(IntPtr Index)
      {
         sbyte* ptr = (sbyte*)ctdbGetIndexFilename(Index);
         return ((ptr == null) ? "" : new string(ptr));
      }

      unsafe public static string GetIndexName(IntPtr Index)
      {
         sbyte* ptr = (sbyte*)ctdbGetIndexName(Index);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief Gets the index file number.
       *
       * @param   Index  index handle
       * @param   Number  unsigned int
       *
       * @return  This function returns a CT-DB value indicating success or failure.
       *          CTDBRET_OK (0) on success,
       *          CTDBRET_INVHANDLE on error.
       **/
      public static CTDBRET GetIndexNbr(IntPtr Index, out Int32 Number)
      {
         return ctdbGetIndexNbr(Index, out Number);
      }

      public static Int32 GetIndexNbrByName(IntPtr Table, string IndexName)
      {
         return ctdbGetIndexNbrByName(Table, IndexName);
      }

      /** /brief This method is used to get the index nullfield flag (null keys are stored in the index).
       *
       * @param   Index  index handle
       *
       * @return  This function returns the index null field flag.
       *          True if the field is treated as null,
       *          False if the field is not treated as null.
       **/
      public static bool GetIndexNullFlag(IntPtr Index)
      {
         return ctdbGetIndexNullFlag(Index);
      }

      /** /brief This method is used to get the index segment count.
       *
       * @param   Index  index handle
       *
       * @return  This function returns the number of the segments within the index.
       **/
      public static Int32 GetIndexSegmentCount(IntPtr Index)
      {
         return ctdbGetIndexSegmentCount(Index);
      }

      /** /brief This method is used to get the index status.
       *
       * @param   Index  index handle (IntPtr)
       *
       * @return  This function returns the index status
       **/
      public static INDEX_STATUS GetIndexStatus(IntPtr Index)
      {
         return (INDEX_STATUS)ctdbGetIndexStatus(Index);
      }

      /** /brief This method is used to get the index temporary flag (index is deleted at the end of the session).
       *
       * @param   Index  index handle
       *
       * @return  This function returns the temporary flag state.
       *          True if the index is temporary,
       *          False if normal index.
       **/
      public static bool GetIndexTemporaryFlag(IntPtr Index)
      {
         return ctdbGetIndexTemporaryFlag(Index);
      }

      /** /brief This method is used to get the index UID.
       *
       * @param   Index  index handle
       * @param   IdxName  name of the index
       * @param   Uid  variable receiving the value of the index UID
       *
       * @return  This function returns a CT-DB value indicating success or failure.
       **/
      public static CTDBRET GetIndexUID(IntPtr Index, string IdxName, out UInt32 Uid)
      {
         return ctdbGetIndexUID(Index, IdxName, out Uid);
      }

      /** /brief This method is used to get the status of the keep lock flag.
       *
       * @param   Handle  handle of the database
       *
       * @return  This function returns the flag value.
       **/
      public static KEEP_MODE GetKeepLock(IntPtr Handle)
      {
         return (KEEP_MODE)ctdbGetKeepLock(Handle);
      }

      /** /brief This method is used to get the last auto-increment value used or assigned to a field record.
       *
       * @param   Table  table handle
       * @param   Value  Name of the variable receiving the value of the last identity field value.
       *
       * @return  This function returns a CT-DB value indicating success or failure.
       **/
      public static CTDBRET GetLastIdentity(IntPtr Table, out Int64 Value)
      {
         return ctdbGetLastIdentity(Table, out Value);
      }

      /** /brief This method is used to get the Lib type.
       *
       * @param   Handle  handle
       *
       * @return  This function returns the lib type.
       **/
      public static LIB_TYPE GetLibType(IntPtr Handle)
      {
         return (LIB_TYPE)ctdbGetLibType(Handle);
      }

      /** /brief This method returns the cursor lock mode.
       *
       * @param   Handle  table, session, database of transaction handle
       *
       * @return  This function returns the cursor lock mode returned.
       **/
      public static LOCK_MODE GetLockMode(IntPtr Handle)
      {
         return (LOCK_MODE)ctdbGetLockMode(Handle);
      }

      /** /brief This method is used to check if the application is logged on only.
       *
       * @param   Session  session of a database handle
       *
       * @return  This function returns TRUE if the application is logged on without a database,
       *          FALSE if the application is not logged on or is logged on with a database.
       **/
      public static bool GetLogonOnly(IntPtr Session)
      {
         return ctdbGetLogonOnly(Session);
      }

      /** /brief This method is used to return the minutes value from a fsTime value as an integer from 0 to 59.
       *
       * @param   Time  time
       *
       * @return This function returns the minutes value
       **/
      public static Int32 GetMinute(UInt32 Time)
      {
         return ctdbGetMinute(Time);
      }

      /** /brief This method retrieves the month number from a fsDate value as an integer from 1 to 12.
       *
       * @param   Date  date
       *
       * @return  This function returns the month value.
       **/
      public static Int32 GetMonth(UInt32 Date)
      {
         return ctdbGetMonth(Date);
      }

      /** /brief This method is used to get the operation state.
       *
       * @param   Handle  handle
       *
       * @return  This function returns the operation state.
       **/
      public static OPS_MODE GetOperationState(IntPtr Handle)
      {
         return (OPS_MODE)ctdbGetOperationState(Handle);
      }

      /** /brief This method is used to get the session's pad character.
       *
       * @param   Handle  session or table handle
       * @param   PadChar  characte to pad
       * @param   DmlChar  DML character (Only used for Notes/Domino)
       *
       * @return  This function returns a CT-DB value indicating success or failure.
       **/
      public static CTDBRET GetPadChar(IntPtr Handle, out char PadChar, out char DmlChar)
      {
         Int32 pad, dml;
         CTDBRET retval = ctdbGetPadChar(Handle, out pad, out dml);
         PadChar = (char)pad;
         DmlChar = (char)dml;
         return retval;
      }

      /** /brief This method is used to get the session's path prefix for the data files.
       *
       * @param   Session  session handle (IntPtr)
       *
       * @return  This function returns the path prefix
       **/
      unsafe public static string GetPathPrefix(IntPtr Session)
      {
         sbyte* ptr = (sbyte*)ctdbGetPathPrefix(Session);
         return ((ptr) == null ? "" : new string(ptr));
      }

      /** /brief This method is used to monitor the progress of a ctdbRebuildTable or the ctdbRebuildFile operations.
       *
       * @param   Table  table handle
       *
       * @return  This function returns the percentage value of completion
       **/
      public static Int32 GetRebuildProgress(IntPtr Table)
      {
         return ctdbGetRebuildProgress(Table);
      }

      public static IntPtr GetRecord(IntPtr Table, Int32 Index)
      {

         return ctdbGetRecord(Table, Index);
      }

      public static IntPtr GetRecordBuffer(IntPtr Handle)
      {
         return ctdbGetRecordBuffer(Handle);
      }

      /// <summary>
      /// Copies the record buffer into Arr. Exactly Arr.Length bytes are copied, so the caller
      /// sizes Arr, for example from GetRecordLength.
      /// </summary>
      unsafe public static void GetRecordBuffer(IntPtr Handle, byte[] Arr)
      {
         Int32 size = Arr.Length;
         byte* ptr = (byte*)ctdbGetRecordBuffer(Handle);

         // Pins Arr so the garbage collector cannot move it while raw pointers write into it.
         GCHandle buffer = GCHandle.Alloc(Arr, GCHandleType.Pinned);
         byte* manTargetPtr = (byte*)(buffer.AddrOfPinnedObject()).ToPointer();

         // If the native buffer pointer is null, Arr is left unchanged and the method still
         // returns normally.
         if (ptr != null)
         {
            while (size-- > 0)
               *(manTargetPtr++) = *(ptr++);
         }

         // Releases the pin on Arr. Every Alloc needs a matching Free, or the array stays pinned.
         buffer.Free();

      }

      /** /brief This method is used to get the count of the records of a given table. This value represents the number of records
       * in the table after all filters are applied, and it is invalidated as soon as 
       * a filter is set or releases, or a lock mode is set or released, or new records are added.
       * To be placed under transaction protection, the DB_TRNLOCK mode must be turned on by calling the ctdbSetLockMode function. 
       *
       * @param   record  record handle
       * @param   Count  count of records (ULONGLONG)
       *
       * @return  This function returns the CT-DB value
       **/
      public static CTDBRET GetRecordCount(IntPtr Record, out UInt64 Count)
      {
         return ctdbGetRecordCount(Record, out Count);
      }

      public static IntPtr GetRecordHandle(IntPtr Handle)
      {
         return ctdbGetRecordHandle(Handle);
      }

      public static Int32 GetRecordLength(IntPtr Record)
      {
         return ctdbGetRecordLength(Record);
      }

      public static LOCK_MODE GetRecordLock(IntPtr Record)
      {
         return (LOCK_MODE)ctdbGetRecordLock(Record);
      }

      public static Int32 GetRecordNbr(IntPtr Record)
      {
         return ctdbGetRecordNbr(Record);
      }

      /** /brief This method is used to get the current file position for the record of its table object.
       *
       * @param   Record  handle of the record
       * @param   Offset  location where the position information will be stored (Int64)
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET GetRecordPos(IntPtr Record, out Int64 Offset)
      {
         return ctdbGetRecordPos(Record, out Offset);
      }

      /** Wrapper to get the offset of the record at the selected offset.
       *
       * @param record Handle of the record
       * @param Offset A Record bookmark variable that when passed
       *               in with a variable containing an offset, it returns the record
       *               at that offset.  It does this by reading the index at offset
       *               `offset * refsize` where `refsize` is 2, 4, or 8 depending
       *               on the size of the file.
       * @return This function returns a CT-DB return value indicating success or failure. 
       */
      public static CTDBRET GetRecordPosAtOffset(IntPtr Record, out Int64 Offset)
      {
         return ctdbRecordPosAtOffset(Record, out Offset);
      }

      /** /brief This method is used to get the current record key (index entry) file position for the record of a table object.
       *
       * @param   Record  handle of the record
       * @param   Position  variable that saves the cursor reference position (Int64)
       *
       * @return  This function returns a CT-DB return value indicating success or failure. 
       **/
      public static CTDBRET GetRecordKeyPos(IntPtr Record, out Int64 Position)
      {
         return ctdbGetRecordKeyPos(Record, out Position);
      }

      /// <summary>
      /// Moves the record to the given percentile and returns its file offset. The record's current
      /// position changes as a side effect.
      /// </summary>
      public static Int64 GetRecordPosAtPercentile(IntPtr Record, Int32 Percent)
      {
         ret = RecordAtPercentile(Record, Percent);

         // Returns 0 when positioning fails, so the caller cannot tell this failure apart from a
         // record at offset 0.
         if (ret != CTDBRET.OK)
            return 0;

         Int64 Offset;
         // The return code of GetRecordPos is not checked, so Offset is whatever that call wrote.
         GetRecordPos(Record, out Offset);

         return Offset;
      }

      public static Int32 GetRecordSize(IntPtr Record)
      {
         return ctdbGetRecordSize(Record);
      }

      /** /brief This method is used to copy the resource data object into the supplied buffer.
       *
       * @param   Resource  resource handle
       * @param   arr  buffer where the resource information is to be stored
       * @param   Size  number of bytes to be copied
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      unsafe public static CTDBRET GetResourceData(IntPtr Resource, byte[] arr, Int32 Size)
      {
         // arr.Length is the room available. Size is the number of bytes the caller asks to copy.
         Int32 size = arr.Length;

         // A zero-byte request succeeds at once, without reading the resource.
         if (Size == 0)
            return CTDBRET.OK;

         // Returns ARGSMALL when arr cannot hold Size bytes, so the copy never writes past the end
         // of arr.
         if (size < Size)
         {
            return CTDBRET.ARGSMALL;
         }

         IntPtr source_ptr = ctdbGetResourceData(Resource);
         // Copies Size bytes starting at the native resource data pointer.
         Marshal.Copy(source_ptr, arr, 0, Size);

         return CTDBRET.OK;
      }

      public static UInt32 GetResourceNumber(IntPtr Resource)
      {
         return ctdbGetResourceNumber(Resource);
      }

      public static Int32 GetResourceDataLength(IntPtr Resource)
      {
         return ctdbGetResourceDataLength(Resource);
      }

      /** /brief Gets the resource name
       *
       * @param   Resource  resource handle
       *
       * @return  This function returns the resource name.
       **/
      unsafe public static string GetResourceName(IntPtr Resource)
      {
         sbyte* ptr = (sbyte*)ctdbGetResourceName(Resource);
         // Returns null rather than an empty string when there is no name, unlike the other string
         // getters in this class.
         return (ptr == null) ? null : new string(ptr);
      }

      /** /brief This method is used to get the resource type number.
       *
       * @param   Resource  resource handle
       *
       * @return  This function returns the resource type number
       **/
      public static UInt32 GetResourceType(IntPtr Resource)
      {
         return ctdbGetResourceType(Resource);
      }


      /** /brief This method gets the rowid value from a record.
       *
       * @param   Record  record handle
       * @param   Id  rowid value
       *
       * @return  This function returns the rowid value
       *          CTDBRET_OK (0) on success,
       *          CTDBRET_ROWIDOFF if the table doesn't have a rowid field,
       *          CTDBRET_INVHANDLE on error.
       **/
      public static CTDBRET GetRowid(IntPtr Record, out Int64 Id)
      {
         return ctdbGetRowid(Record, out Id);
      }

      /** /brief This method is used to retrieve the number of seconds from a fsTime object.
       *
       * @param   Time  time value to be changed
       *
       * @return  This function returns the number of seconds
       **/
      public static Int32 GetSecond(UInt32 Time)
      {
         return ctdbGetSecond(Time);
      }

      public static IntPtr GetSegment(IntPtr Index, Int32 SegmentNumber)
      {
         return ctdbGetSegment(Index, SegmentNumber);
      }

      unsafe public static IntPtr GetSegmentField(IntPtr Segment)
      {
         return ctdbGetSegmentField(Segment);
      }

      unsafe public static IntPtr GetSegmentPartialField(IntPtr Segment)
      {
         return ctdbGetSegmentPartialField(Segment);
      }

      unsafe public static IntPtr GetSegmentHandle(IntPtr Segment)
      {
         return ctdbGetSegmentHandle(Segment);
      }

      unsafe public static string GetSegmentFieldName(IntPtr Segment)
      {
         sbyte* ptr = (sbyte*)ctdbGetSegmentFieldName(Segment);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method return the segment mode of an index segment.
       *
       * @param   Segment  segment handle
       *
       * @return  This function returns the segment's mode
       **/
      public static SEG_MODE GetSegmentMode(IntPtr Segment)
      {
         return (SEG_MODE)ctdbGetSegmentMode(Segment);
      }

      /** /brief This method is used to get the segment nummber from the specified segment object.
       *
       * @param   Segment  segment handle
       * @param   Index  segment number
       *
       * @return  This function returns a CT-DB value indicating success or failure.
       * CTDBRET_OK (0) on success,
       * CTDBRET_INVHANDLE on error.
       * To return the number of a segment, If the segment is the first segment of the index, segment number 0 is returned.
       **/
      public static CTDBRET GetSegmentNbr(IntPtr Segment, out Int32 Index)
      {
         return ctdbGetSegmentNbr(Segment, out Index);
      }

      /** /brief This method is used to get the segment status.
       *
       * @param   Segment  handle of the segment
       *
       * @return  This function returns the segment status
       **/
      public static SEGMENT_STATUS GetSegmentStatus(IntPtr Segment)
      {
         return (SEGMENT_STATUS)ctdbGetSegmentStatus(Segment);
      }

      unsafe public static string GetServerName(IntPtr Session)
      {
         sbyte* ptr = (sbyte*)ctdbGetServerName(Session);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method is used to get a session handle.
       *
       * @param   Handle  handle that can be get a table, view, database or session handle.
       *          The handle for a session
       *
       * @return  This function returns the session's handle.
       **/
      unsafe public static IntPtr GetSessionHandle(IntPtr Handle)
      {
         return ctdbGetSessionHandle(Handle);
      }

      /** /brief This method is used to get the unique numeric identifier of a session object.
       *
       * @param   Session  session handle
       *
       * @return  This function returns the session id of the session object. 
       **/
      public static Int32 GetSessionId(IntPtr Session)
      {
         return ctdbGetSessionId(Session);
      }

      public static CTDBRET GetSessionPath(IntPtr Session, StringBuilder Path, Int32 PathSize)
      {
         return ctdbGetSessionPath(Session, Path, PathSize);
      }

      public static Int32 GetSessionParams(IntPtr Session, SESSION_PARAM Param)
      {
         return ctdbGetSessionParams(Session, Param);
      }

      public static SESSION_TYPE GetSessionType(IntPtr Session)
      {
         return (SESSION_TYPE)ctdbGetSessionType(Session);
      }

      public static Int32 GetSystemConfig(Int32 index)
      {
         return ctdbGetSystemConfig(index);
      }

      public static IntPtr GetTable(IntPtr Database, Int32 Index)
      {
         return ctdbGetTable(Database, Index);
      }

      /** /brief This method is used to get the table open mode setting (shared or exclusive) for the ctdbCreateTable function.
       *
       * @param   Table  table handle
       *
       * @return  This function returns the table creation access mode setting.
       **/
      public static CREATE_MODE GetTableCreateMode(IntPtr Table)
      {
         return (CREATE_MODE)ctdbGetTableCreateMode(Table);
      }

      /** /brief This method returns the extent size used to allocate space for the data file extension file.
       *
       * @param   Table  table object
       *
       * @return  This function returns the extent size value.
       **/
      public static Int32 GetTableDefaultDataExtentSize(IntPtr Table)
      {
         return ctdbGetTableDefaultDataExtentSize(Table);

      }
      /** /brief This method returns the extent size to be used to allocate space for the index extension file.
       *
       * @param   Table  table object
       *
       * @return  This function returns the index extent size value.
       **/
      public static Int32 GetTableDefaultIndexExtentSize(IntPtr Table)
      {
         return ctdbGetTableDefaultIndexExtentSize(Table);
      }

      /** /brief This method returns the extension string of the disk file that contains the table's data.
       *
       * @param   Table  table object
       *
       * @return  This function returns the extension string of the disk file.
       **/
      unsafe public static string GetTableExtension(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetTableExtension(Table);
         return ((ptr == null) ? "" : new string(ptr));
      }

      public static Int32 GetTableFieldCount(IntPtr Table)
      {
         return ctdbGetTableFieldCount(Table);
      }

      unsafe public static string GetTableGroupid(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetTableGroupid(Table);
         return ((ptr) == null ? "" : new string(ptr));
      }

      /** /brief This method is used to get the table's handle.
       *
       * @param   Handle  table handle
       *
       * @return  This function returns the table's handle.
       **/
      unsafe public static IntPtr GetTableHandle(IntPtr Handle)
      {
         return ctdbGetTableHandle(Handle);
      }

      /** /brief This method returns the number of indices associated with the specified table object.
       *
       * @param   Table  table object
       *
       * @return  This function returns the number of indices.
       **/
      public static Int32 GetTableIndexCount(IntPtr Table)
      {
         return ctdbGetTableIndexCount(Table);
      }

      /** /brief This method is used to get the table's owner.
       *
       * @param   Table  table object
       *
       * @return  This function returns the table's owner.
       **/
      unsafe public static string GetTableOwner(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetTableOwner(Table);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method returns the table name that is associated with the specified table object.
       *
       * @param   Table  table object
       *
       * @return  This function returns the table name.
       **/
      unsafe public static string GetTableName(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetTableName(Table);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method returns the table number that is associated with the specified table object.
       *
       * @param   Table  table object
       *
       * @return  This function returns the table number.
       **/
      public static Int32 GetTableNbr(IntPtr Table)
      {
         return ctdbGetTableNbr(Table);

      }

      /** /brief This method is used to get table open mode (read only, read or exclusive) for the specified table.
       *
       * @param   Table  table object
       *
       * @return  This function returns the table's mode value: if shared, read only or exclusive.
       **/
      public static OPEN_MODE GetTableOpenMode(IntPtr Table)
      {
         return (OPEN_MODE)ctdbGetTableOpenMode(Table);
      }

      unsafe public static string GetTablePassword(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetTablePassword(Table);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method returns the table file access permission.
       *
       * @param   Table  table object
       *
       * @return  This function returns the table access permissions.
       **/
      public static Int32 GetTablePermission(IntPtr Table)
      {
         return ctdbGetTablePermission(Table);
      }

      unsafe public static string GetTablePath(IntPtr Table)
      {
         sbyte* ptr = (sbyte*)ctdbGetTablePath(Table);
         return ((ptr == null) ? "" : new string(ptr));
      }


      /** /brief This method returns the table type of an open table.
       *
       * @param   Table  table object
       *
       * @return  This function returns the table type value.
       **/
      public static TABLE_TYPE GetTableType(IntPtr Table)
      {
         return (TABLE_TYPE)ctdbGetTableType(Table);
      }

      /** /brief This method returns the status of an open table.
       *
       * @param   Table  table object
       *
       * @return  This function returns the table status value.
        **/
      public static TABLE_STATUS GetTableStatus(IntPtr Table)
      {
         return (TABLE_STATUS)ctdbGetTableStatus(Table);
      }

      unsafe public static CTDBRET GetTableUID(IntPtr Database, string TableName,
                                               out UInt32 Uid)
      {
         return ctdbGetTableUID(Database, TableName, out Uid);
      }

      public static Int32 GetTableCount(IntPtr Database)
      {
         return ctdbGetTableCount(Database);
      }

      /** /brief This method is used to get the type of transaction isolation of a transaction handle.
       *
       * @param   Handle  handle that can be get a table, view, database or session handle
       *
       * @return
       * This function returns the transaction isolation.
       **/
      public static TRAN_ISO GetTransactionIsolation(IntPtr Handle)
      {
         return (TRAN_ISO)ctdbGetTransactionIsolation(Handle);
      }

      /** /brief This method is used to get the type of transaction setting.
       *
       * @param   Handle  handle
       *
       * @return
       * This function returns the transaction mode.
       **/
      public static BEGIN_MODE GetTransactionMode(IntPtr Handle)
      {
         return (BEGIN_MODE)ctdbGetTransactionMode(Handle);
      }

      /** /brief This method is used to return the user Id of the current session.
       *
       * @param   Session  session attached to a database
       *
       * @return  This function returns the user name.
       **/
      unsafe public static string GetUserLogonName(IntPtr Session)
      {
         sbyte* ptr = (sbyte*)ctdbGetUserLogonName(Session);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method is used to return the password of the current session.
       *
       * @param   Session  session is attached to a database
       *
       * @return  This function returns the user's password.
       **/
      unsafe public static string GetUserPassword(IntPtr Session)
      {
         sbyte* ptr = (sbyte*)ctdbGetUserPassword(Session);
         return ((ptr == null) ? "" : new string(ptr));
      }

      /** /brief This method is used to get the user tag from a handle.
       *
       * @param   Handle  handle
       * @param   TagPtr  variable of type void* to receive the tag
       *
       * @return  This function returns a CT-DB value indicating success or failere.
       *          CTDBRET_OK(0) on success,
       *          CTDBRET_INVHANDLE if the Handle is not valid.
       **/
      unsafe public static CTDBRET GetUserTag(IntPtr Handle, out IntPtr TagPtr)
      {
         return (ctdbGetUserTag(Handle, out TagPtr));
      }

      /** /brief This method is used check if the table has the Del field.
       *
       * @param   Table  table handle
       *
       * @return  This function returns TRUE if the table has the DEL field.
       *          FALSE if the table doesn't have the DEL field.
       **/
      public static bool HasDelField(IntPtr Table)
      {
         return ctdbHasDelField(Table);
      }

      /** /brief This method returns the year from a fsDate object as an integer from 1980 to 3077.
       *
       * @param   Date  date
       *
       * @return  This function returns the year
       **/
      public static Int32 GetYear(UInt32 Date)
      {
         return ctdbGetYear(Date);
      }

      /** /brief This method is used check if the table has the Null field.
       *
       * @param   Table  table handle
       *
       * @return  This function returns TRUE if the table has the Null field support.
       *          FALSE if the table doesn't have the Null field support.
       **/
      public static bool HasNullFieldSupport(IntPtr Table)
      {
         return ctdbHasNullFieldSupport(Table);
      }

      /** /brief This method is used check if the table has the Recbyt field.
       *
       * @param   Table  table handle
       *
       * @return  This function returns TRUE if the table has the Recbyt field.
       *          FALSE if the table doesn't have the Recbyt field.
       **/
      public static bool HasRecbyt(IntPtr Table)
      {
         return ctdbHasRecbyt(Table);
      }

      /** /brief This method is used to check if the table has ROWID values in the records.
       *
       * @param   Table  table handle
       *
       * @return  This function returns TRUE if the table has a rowid field,
       *          FALSE if the table doesn't have a rowid field.
       **/
      public static bool HasRowid(IntPtr Table)
      {
         return ctdbHasRowid(Table);
      }

      /** /brief This method is used to write all the outstanding inserted records from PrepareBatch and InsertBatch to disk.
       *
       * @param   Record  record handle
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET InsertBatch(IntPtr Record)
      {
         return ctdbInsertBatch(Record);
      }

      /** /brief This method is used add a field object to the specified position within the containing table object's field list. 
       *
       * @param   Table  table handle
       * @param   BeforeField  insert before this field (numbered from zero).
       *                        -1 to insert at front of list.
       *                        -2 to insert to end of list.
       * @param   Name  name of the field
       * @param   Type  type of the field
       * @param   length  length of the field
       *
       * @return  This function returns the field's handle.
       **/
      unsafe public static IntPtr InsField(IntPtr Table, Int32 BeforeField, string Name,
                                           FIELD_TYPE Type, Int32 Length)
      {
         return ctdbInsField(Table, BeforeField, Name, Type, Length);
      }

      /** /brief This method is used to insert a field into a table.
       *
       * @param   Table  table handle
       * @param   BeforeField  field to insert before
       * @param   Name  field name to insert
       * @param   Type  field type to insert
       * @param   length  field length to insert
       *
       * @return  This function returns the handle of the field inserted
       **/
      unsafe public static IntPtr InsFieldByName(IntPtr Table, string BeforeField, string Name,
                                                 FIELD_TYPE Type, Int32 Length)
      {
         return ctdbInsFieldByName(Table, BeforeField, Name, Type, Length);

      }

      /** /brief This method is used to insert an index segment object specified by handle into a list of index segement objects.
       *
       * @param   Index  index handle
       * @param   BeforeSegment  segment number of an existing segment object
       * @param   FieldHandle  field handle
       * @param   SegMode  segment mode
       *
       * @return  This function returns the index segment handle.
       **/
      unsafe public static IntPtr InsSegment(IntPtr Index, Int32 BeforeSegment,
                                             IntPtr FieldHandle, SEG_MODE SegMode)
      {
         return ctdbInsSegment(Index, BeforeSegment, FieldHandle, SegMode);
      }

      /** /brief This method is used to insert in a index segment.
       *
       * @param   Table  table handle
       * @param   IndexNbr  number of the index
       * @param   SegNumber  segment number
       * @param   FieldName  name of the field
       * @param   SegMode  segment mode
       *
       * @return  This function returns the segment handle
       **/
      unsafe public static IntPtr InsSegmentByName(IntPtr Table, Int32 IndexNbr,
                                                   Int32 SegNumber, string FieldName, SEG_MODE SegMode)
      {
         return ctdbInsSegmentByName(Table, IndexNbr, SegNumber, FieldName, SegMode);
      }

      /** /brief This method is used to insert an index segment by field number.
       *
       * @param   Table  table handle
       * @param   IndexNbr  number of the index
       * @param   SegNumber  number of the segment
       * @param   FieldNbr  number of the field
       * @param   SegMode  segment mode
       *
       * @return  This function returns the index segment handle
       **/
      unsafe public static IntPtr InsSegmentByNbr(IntPtr Table, Int32 IndexNbr, Int32 SegNumber,
                                                  Int32 FieldNbr, SEG_MODE SegMode)
      {
         return ctdbInsSegmentByNbr(Table, IndexNbr, SegNumber, FieldNbr, SegMode);
      }

      /** /brief This method is used to insert or create an index segment and populate it with the values of a specified field object.
       *
       * @param   Index  performed the index operation
       * @param   BeforeSegment  Used to insert by reference.
       *              Pass -1 to use a fixed segment field offset and field length, or
       *              insert the segment before this segment number (numbered from zero)
       * @param   Offset  field offset from the beginning of the record.
       *          Segment offset must be within the record.
       * @param   Length  number of the field
       * @param   SegMode  segment mode
       *
       * @return  This function returns the index segment handle.
       **/
      unsafe public static IntPtr InsSegmentEx(IntPtr Index, Int32 BeforeSegment,
                                               Int32 Offset, Int32 Length, SEG_MODE SegMode)
      {
         return ctdbInsSegmentEx(Index, BeforeSegment, Offset, Length, SegMode);
      }

      /** /brief This method is used to check if the database is active.
       *
       * @param   Database  database handle to check if it is connected
       *
       * @return This function returns TRUE if the database is active, or FALSE if the database is not active or has an invalid handle.
       **/
      public static bool IsActiveDatabase(IntPtr Database)
      {
         return ctdbIsActiveDatabase(Database);
      }

      /** /brief This method is used to check if the session is still active.
       *
       * @param   Session  session handle to check if it is connected
       *
       * @return  This function returns TRUE if the session is active,
       *          FALSE if the session is not active or has an invalid handle.
       **/
      public static bool IsActiveSession(IntPtr Session)
      {
         return ctdbIsActiveSession(Session);
      }

      /** /brief This method is used to check if the table is active.
       *
       * @param   Table  table nfsHandle to be changed
       *
       * @return
       * TRUE if the table is active,
       * FALSE if the table is not active or has an invalid handle.
       **/
      public static bool IsActiveTable(IntPtr Table)
      {
         return ctdbIsActiveTable(Table);
      }

      /** /brief This method is used to check if the current record is in a batch processing.
       *
       * @param   Record  a nfsHandle to a record that was obtained with ctdbAlloc
       *
       * @return  This function returns TRUE if a batch is in process,
       *          FALSE if a batch is not in process.
       **/
      public static bool IsBatchActive(IntPtr Record)
      {
         return ctdbIsBatchActive(Record);
      }

      /** /brief This method is used to check if the database is connected as exclusive.
       *
       * @param   Database  database handle
       *
       * @return  This function returns TRUE if the database if exclusive or single user,
       *          FALSE if the database is actively connected or FALSE if an error occurred.
       **/
      public static bool IsDatabaseExclusive(IntPtr Database)
      {
         return ctdbIsDatabaseExclusive(Database);
      }

      /** /brief This method is used to check if the field has a default value set.
       *
       * @param   Field  a field object fsHandle. object type: field
       *
       * @return  This function returns TRUE if the field has a default value set,
       *          FALSE if the field doesn't have a default value set or if an error occurred.
       * To return Set if the field has a default value set. Unset if the field doesn't have a default value.
       **/
      public static bool IsFieldDefaultValueSet(IntPtr Field)
      {
         return ctdbIsFieldDefaultValueSet(Field);
      }

      /** /brief This method is used to check if the field has a numeric value.
       *
       * @param   Field  handle of the field
       *
       * @return  This function returns TRUE if the field has a numeric value.
       *          FALSE if the field doesn't have a numeric value or if an error occurred.
       * To return Set if the field is numeric. Unset if the field is not numeric.
       **/
      public static bool IsFieldNumeric(IntPtr Field)
      {
         return ctdbIsFieldNumeric(Field);
      }

      /** /brief This method is used to check if the session has record locks.
       *
       * @param   Session  session handle
       *
       * @return  This function returns TRUE if the session has record locks,
       *          FALSE if the session has no record locks or has an invalid handle.
       **/
      public static bool IsLockActive(IntPtr Session)
      {
         return ctdbIsLockActive(Session);
      }

      /** /brief This method is used to check if the record has been edited.
       *
       * @param   Record  record handle
       *
       * @return  This function returns TRUE if the record has been edited,
       *          FALSE if the record has not been edited or has an invalid handle.
       **/
      public static bool IsEditedRecord(IntPtr Record)
      {
         return ctdbIsEditedRecord(Record);
      }

      /** /brief This method is used to check if the segment mode is an external segment.
       *
       * @param   SegMode  segment mode
       *
       * @return  This function returns TRUE if the segment is an external segment,
       *          FALSE if the segment is not an external segment.
       **/
      public static bool IsExtSegment(SEG_MODE SegMode)
      {
         return ctdbIsExtSegment(SegMode);
      }

      /** /brief This method is used to check if the record has been filtered by a filter or a range.
       *
       * @param   Record  record handle
       *
       * @return  This function returns TRUE if the record has been filtered,
       *          FALSE if the record hasn't been filtered.
       **/
      public static bool IsFilteredRecord(IntPtr Record)
      {
         return ctdbIsFilteredRecord(Record);
      }

      /** /brief This method is used to find out wheter a year if it's leap or not.
       *
       * @param   Date  date
       *
       * @return  This function returns TRUE if the year is leap,
       *          FALSE if the year is not leap.
       **/
      public static bool IsLeapYear(UInt32 Date)
      {
         return ctdbIsLeapYear(Date);
      }

      /** /brief This method is used to check if the record has just been added.
       *
       * @param   Record  handle to the table
       *
       * @return  This function returns TRUE if the record has been just added,
       *          FALSE otherwise.
       **/
      public static bool IsNewRecord(IntPtr Record)
      {
         return ctdbIsNewRecord(Record);
      }

      /** /brief This method is used to check if the field is set to a null value.
       *
       * @param   Record  record handle
       * @param   FieldNumber  the field number whose value is to be retrieved
       *
       * @return  This function returns TRUE if the field is null,
       *          FALSE if the field isn't null.
       **/
      public static bool IsNullField(IntPtr Record, Int32 FieldNumber)
      {
         return ctdbIsNullField(Record, FieldNumber);
      }

      /** /brief This method is used to check if the number has a zero value.
       *
       * @param        Number  variable to be checked
       *
       * @return  This function returns TRUE if the Number is equal to 0,
       *          FALSE if the Number is not equal to 0.
       **/
      public static bool IsNumberZero(CTNUMBER Number)
      {
         // CTNUMBER is passed by value here. The out argument is the address of this method's
         // local copy, so the caller's value is left unchanged.
         return ctdbIsNumberZero(out Number);
      }

      /** /brief This method is used to check if the records are filtered by a range.
       *
       * @param   Record  record handle
       *
       * @return  This function returns TRUE if the records are filtered by a range.
       *          FALSE if the records are not filtered by a range.
       **/
      public static bool IsRecordRangeOn(IntPtr Record)
      {
         return ctdbIsRecordRangeOn(Record);
      }

      /** /brief This method is used to check if the records has been filtered by a filter.
       *
       * @param   Record  record handle
       *
       * @return  This function returns TRUE if the records are filtered by a filter.
       *          FALSE if the records are not filtered by a filter.
       **/
      public static bool IsRecordSetOn(IntPtr Record)
      {
         return ctdbIsRecordSetOn(Record);
      }

      /** /brief This method is used to check if the resource is locked.
       *
       * @param   Resource  resource handle
       *
       * @return  This function returns TRUE if the resource is locked,
       *          FALSE if the resource isn't locked.
       **/
      public static bool IsResourceLocked(IntPtr Resource)
      {
         return ctdbIsResourceLocked(Resource);
      }

      /** /brief This method is used to check if the session is connected as exclusive.
       *
       * @param   Session  session handle
       *
       * @return  This function returns TRUE if the session is exclusive or single user,
       *          FALSE if the session is actively connected or FALSE if an error occurred.
       **/
      public static bool IsSessionExclusive(IntPtr Session)
      {
         return ctdbIsSessionExclusive(Session);
      }

      /** /brief This method is used to check if the database is a SQL or an ODBC database.
       *
       * @param   Database  database handle
       *
       * @return  This function returns TRUE if the database is an SQL database,
       *          FALSE if the database is not an SQL database.
       **/
      public static bool IsSQLDatabase(IntPtr Database)
      {
         return ctdbIsSQLDatabase(Database);
      }

      /** /brief This method is used to check if the server is a SQL server.
       *
       * @param   Session  session handle
       *
       * @return  This function returns TRUE if the session is active and it is a SQL session,
       *          FALSE if the session is not a SQL session or has an invalid handle.
       **/
      public static bool IsSQLServer(IntPtr Session)
      {
         return ctdbIsSQLServer(Session);
      }

      /** /brief This method is used to check if there is a open transaction.
       *
       * @param   Session  a fsSession handle that was obtained with the ctdbAllocSession function
       *
       * @return  This function returns TRUE if a transaction is active, FALSE otherwise.
       **/
      public static bool IsTransActive(IntPtr Session)
      {
         return ctdbIsTransActive(Session);
      }

      /// <summary>
      /// Always returns false.
      /// </summary>
      public static bool IsUnicodeLib()
      {
         // The answer is fixed here, whatever native library is loaded.
         return (false);
      }

      /** /brief This method is used to check if the record has a variable length field.
       *
       * @param   Record  record handle
       * @param   FieldNbr  the field number whose value is to be retrieved
       *
       * @return  This function returns TRUE if the field is a variable length field,
       *          FALSE otherwise.
       **/
      public static bool IsVariableField(IntPtr Record, Int32 FieldNbr)
      {
         return ctdbIsVariableField(Record, FieldNbr);
      }

      /** /brief This method is used to moves the current record to the last record position in the table object.
       *
       * @param   Record  a nfsHandle to a record that was obtained with fsAlloc.
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET LastRecord(IntPtr Record)
      {
         return ctdbLastRecord(Record);
      }

      /** /brief This method is used to load a callback library.
       *
       * @param   Session  fsSession handle that was obtained with the ctdbAllocSession.
       *           If a null handle is passed in, then the external callback library is loaded in an internal session.
       * @param   Libname  name of the shared library file. For example,"C:\\TorraTra\\ctdbinet\\CBDBSRV.dll".
       * @param   Inifile  the name of the initialization (.ini) file that specifies which callback functions in the library should be registered.
       *            This argument is optional although recommended. The veltalinDB installation installs a file called "cbsample.ini" that defines all
       *            the sample library callback functions and will be registered if no initialization file is passed.
       *            If a NULL pointer is passed in, the library automatically searches for its initialization file using the library name in the form
       *            "<library name>cb.ini" or "ctdb<library name>cb.ini", respectively: "cbdbsrvcb.ini" and "ctdbcbdbsrvcb.ini".
       *            If the initialization file is not found, no callback functions are registered.
       * @param   Registercallbacks  specifies whether or not the callback functions is to be registered.
       *             TRUE  indicates the callback functions in the library should be registered with the veltalinDB library.
       *             FALSE indicates no callback functions are to be registered.
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       *            CTDBRET_OK (0) on success,
       *            CTDBRET_LOADFAILED if client library fails to load.
       **/
      public static CTDBRET LoadCallbackLib(IntPtr Session, string Libname, string Inifile, bool Registercallbacks)
      {
         return ctdbLoadCallbackLib(Session, Libname, Inifile, Registercallbacks);
      }

      /** /brief This method is used to set the locking for a handle.
       *
       * @param   Handle  a nfsHandle to a handle that was obtained with fsAlloc
       * @param   Mode  mode of the record locking
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET Lock(IntPtr Handle, LOCK_MODE Mode)
      {
         return ctdbLock(Handle, Mode);
      }

      /** /brief This method is used to lock a record and reread the record buffer with the record values.
       *
       * @param   Record  a handle to a record that was obtained with ctdbAlloc
       * @param   Mode  one of the LOCK_MODE:
       *               LOCK_NEW_EXCLUSIVE creates a new record, and locks it.
       *               LOCK_NEW_SHARED creates a new record, and locks it.
       *               LOCK_PRVREAD locks a record in previewed mode.
       *               LOCK_READ locks a record in read only mode.
       *               LOCK_SHARED locks the record in read/write mode for all users.
       *               LOCK_EXCLUSIVE locks the record in read/write mode for the user who has locked the record, all other users cannot acquire any type of lock.
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET LockRecord(IntPtr Record, LOCK_MODE Mode)
      {
         return ctdbLockRecord(Record, Mode);
      }

      unsafe public static int SetCommProtocolOption(short Option, string Text)
      {
         return ctSetCommProtocolOption(Option, Text);
      }

      public static CTDBRET Logon(IntPtr Session, string DbEngine, string UserId, string Password)
      {
         return ctdbLogon(Session, DbEngine, UserId, Password);
      }

      /// <summary>
      /// Logs on with optional SSL.
      /// </summary>
      public static CTDBRET Logon(IntPtr Session, string DbEngine, string UserId, string Password,
                                  Int32 SslMode, string SslCert)
      {
         // Any positive SslMode adds the "^fssltcp" suffix to the engine name. A value of 0 or
         // below leaves DbEngine as the caller passed it.
         if (SslMode > 0)
         {
            DbEngine += "^fssltcp";
         }

         // The server certificate option is set on every call, whatever the value of SslMode.
         SetCommProtocolOption(ctCOMMOPT_FSSLTCP_SERVER_CERTIFICATE, SslCert);

         return ctdbLogon(Session, DbEngine, UserId, Password);
      }

      /** /brief This method is used to disconnect all of the user's active veltaLinDB sessions.
       *
       * @param   Session  session handle
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET Logout(IntPtr Session)
      {
         return ctdbLogout(Session);
      }

      /** /brief This method is used to convert a LONG value to a BIGINT value.
       *
       * @param   Long   LONG value to be converted
       * @param        BigInt  converted value
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET LongToBigInt(Int32 Long, out Int64 BigInt)
      {
         return ctdbLongToBigInt(Long, out BigInt);
      }

      public static CTDBRET LongToCurrency(Int32 Long, out Int64 Currency)
      {
         return ctdbLongToCurrency(Long, out Currency);
      }

      /** /brief This method is used to convert a LONG value to a NUMBER value.
       *
       * @param   Long  LOMG to be converted
       * @param        Number  converted value
       *
       * @return CTDB_OK (0) on success,
       *         CTDB_DIVZERR if attempt to divide by zero,
       *         CTDB_WOULDOVERFLOW if number overflow.
       **/
      public static CTDBRET LongToNumber(Int32 Long, out CTNUMBER Number)
      {
         return ctdbLongToNumber(Long, out Number);
      }

      /** /brief This method is used to convert a LONG value to a DB_MONEY value.
       *
       * @param   Long  LONG to be converted
       * @param        Money  converted value
       *
       * @return CTDBRET_OK (0) on success.
       *         CTDB_DIVZERR (0x03) if attempt to divide by zero.
       *         CTDB_WOULDOVERFLOW (0x21) if money overflow.
       *         CTDB_INVARG (0x20) if invalid argument passed.
       **/
      public static CTDBRET LongToMoney(Int32 Long, out Int32 Money)
      {
         return ctdbLongToMoney(Long, out Money);
      }

      public static Int32 MoneyAbs(Int32 Money)
      {
         return ctdbMoneyAbs(Money);
      }

      public static CTDBRET MoneyAdd(Int32 Left, Int32 Right, out Int32 Retval)
      {
         return ctdbMoneyAdd(Left, Right, out Retval);
      }

      public static Int32 MoneyCmp(Int32 Left, Int32 Right)
      {
         return ctdbMoneyCmp(Left, Right);
      }

      public static CTDBRET MoneyDiv(Int32 Left, Int32 Right, out Int32 Retval)
      {
         return ctdbMoneyDiv(Left, Right, out Retval);
      }

      public static CTDBRET MoneyMul(Int32 Left, Int32 Right, out Int32 Retval)
      {
         return ctdbMoneyMul(Left, Right, out Retval);
      }

      public static CTDBRET MoneySub(Int32 Left, Int32 Right, out Int32 Retval)
      {
         return ctdbMoneySub(Left, Right, out Retval);
      }

      public static CTDBRET MoneyToCurrency(Int32 Money, out Int64 Currency)
      {
         return ctdbMoneyToCurrency(Money, out Currency);
      }

      unsafe public static CTDBRET MoneyToFloat(Int32 Money, out double Value)
      {
         return ctdbMoneyToFloat(Money, out Value);
      }

      /** /brief This method is used to convert a DB_MONEY value to a LONG value.
       *
       * @param   Money  DB_MONEY value to be converted
       * @param        Value  converted value
       *
       * @return CTDBRET_OK (0) on success.
       *         CTDBRET_OVERFLOW (0x14) if money is too large.
       **/
      public static CTDBRET MoneyToLong(Int32 Money, out Int32 Value)
      {
         return ctdbMoneyToLong(Money, out Value);
      }

      /** /brief This method is used to convert a DB_MONEY value to a NUMBER value.
       *
       * @param   Value  DB_MONEY value
       * @param        Number  converted value
       *
       * @return CTDBRET_OK (0) on success,
       * CTDBRET_INVTYPE (0x75) if attempt to negate the minimum value of type DB_SIGNED32.
       **/
      public static CTDBRET MoneyToNumber(Int32 Value, out CTNUMBER Number)
      {
         return ctdbMoneyToNumber(Value, out Number);
      }

      unsafe public static CTDBRET MoneyToString(Int32 Money, StringBuilder Buffer, Int32 BufferSize)
      {
         return ctdbMoneyToString(Money, Buffer, BufferSize);
      }

      /** /brief This method is used to move a field by specifying its new position between the other field objects.
       *
       * @param   Field  field handle of the field to move within the table.
       * @param   NewIndex  index number of the new position for the field. The NewIndex moves an existing field to a new position
       *             within the list of fields (field numbers).
       *             The field composition (record layout) determines
       *             the order of fields in the record buffer, and hence positions of all the field objects.
       *             Pass -1 to position as first field and 999 to position as last field.
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET MoveField(IntPtr Field, Int32 NewIndex)
      {
         return ctdbMoveField(Field, NewIndex);
      }

      /** /brief This method is used to move a segment by specifying its new position between the other segment objects.
       *
       * @param   Segment  segment handle
       * @param   NewIndex  specifies where to move an existing segment. NewIndex < 0 indicates the first segment; NewIndex > the last segment indicates the last segment.
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET MoveSegment(IntPtr Segment, Int32 NewIndex)
      {
         return ctdbMoveSegment(Segment, NewIndex);
      }

      /** /brief This method is used to move through the batch of records to be inserted.
       *
       * @param   Record  record handle. A handle to a record that was obtained with ctdbAlloc.
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET NextBatch(IntPtr Record)
      {
         return ctdbNextBatch(Record);
      }

      /** /brief This method is used to get the next database of the session.
       *
       * @param   Session  a session handle that was obtained with the ctdbAllocSession
       * @param   Name  a string buffer to store the name of the next database (call SetStringSize to routine to set the length of this parameter)
       * @param   NameSize  the buffer size of the database name parameter
       * @param   Path  a string buffer to store the path of the next database (call SetStringSize to routine to set the length of this parameter).
       * @param   PathSize  the buffer size of the Path parameter
       *
       * @return This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET NextDatabase(IntPtr Session, StringBuilder Name, Int32 NameSize,
                                         StringBuilder Path, Int32 PathSize)
      {
         return ctdbNextDatabase(Session, Name, NameSize, Path, PathSize);
      }

      /** /brief This method is used to move the current record pointer to the next record in the table.
       *
       * @param   Record  a nfsHandle to a record that was obtained with fsAlloc.
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       *          CTDBRET_OK (0) on success.
       *          CTDBRET_INVHANDLE if the Record is not valid.
       *          CTDBRET_RECNOTFND (0x02) if EOF.
       **/
      public static CTDBRET NextRecord(IntPtr Record)
      {
         return ctdbNextRecord(Record);
      }

      /** /brief This method is used to navigate to the next resource.
       *
       * @param   Resource  resource handle
       * @param   SetLock  reread record with a lock
       *
       * @return  This function returns a CT-DB return value indicating success or failure.
       **/
      public static CTDBRET NextResource(IntPtr Resource, bool SetLock)
      {
         return ctdbNextResource(Resource, SetLock);
      }

      unsafe public static CTDBRET NextTable(IntPtr Database, StringBuilder Name, Int32 NameSize,
                                             StringBuilder Path, Int32 PathSize)
      {
         return ctdbNextTable(Database, Name, NameSize, Path, PathSize);
      }

      unsafe public static CTDBRET NumberAbs(CTNUMBER Source, out CTNUMBER Result)
      {
         // Here and in the other number helpers below, inputs are passed to the native side as out
         // parameters of local copies. This only supplies their address, and the caller's CTNUMBER
         // values are never changed.
         return ctdbNumberAbs(out Source, out Result);
      }

      unsafe public static CTDBRET NumberAdd(CTNUMBER Left, CTNUMBER Right, out CTNUMBER Dest)
      {
         return ctdbNumberAdd(out Left, out Right, out Dest);
      }

      unsafe public static Int32 NumberCmp(CTNUMBER Left, CTNUMBER Right)
      {
         return ctdbNumberCmp(out Left, out Right);
      }

      unsafe public static CTDBRET NumberCopy(out CTNUMBER Dest, CTNUMBER Source)
      {
         // Dest gets the copy. Source is passed by address from a local copy.
         return ctdbNumberCopy(out Dest, out Source);
      }

      /** /brief This method is used to get the decimal value of a number
       *
       * @param   Number  number to get the decimal value
       * @param   Before  reference to the variable where the lefthand digits are stored
       * @param   After  reference to the variable where the digits after the decimal point are stored
       *
       * @return  This function returns a CT-DB return values indicating success or failure.
       **/
      unsafe public static CTDBRET NumberGetDecimal(CTNUMBER Number, out Int32 Before,
                                                    out Int32 After)
      {
         return ctdbNumberGetDecimal(out Number, out Before, out After);
      }

      /** /brief This method is used to devide left and right variables
       *
       * @param   Left  first variable to become divided
       * @param   Right  second variable to become divided
       * @param   Dest  reference to the variable where the result will stored
       *
       * @return
       * This function returns a CT-DB return values indicating success or failure
       **/
      unsafe public static CTDBRET NumberDiv(CTNUMBER Left, CTNUMBER Right, out CTNUMBER Dest)
      {
         return ctdbNumberDiv(out Left, out Right, out Dest);
      }

      unsafe public static CTDBRET NumberMul(CTNUMBER Left, CTNUMBER Right, out CTNUMBER Dest)
      {
         return ctdbNumberMul(out Left, out Right, out Dest);
      }

      unsafe public static CTDBRET NumberNegate(CTNUMBER Source, out CTNUMBER Result)
      {
         return ctdbNumberNegate(out Source, out Result);
      }

      /** /brief This method is used to subtract left and right variables
       *
       * @param   Left  first variable to become subtracted
       * @param   Right  second variable to become subtracted
       * @param   Dest  handle to the destination number (where the result is to be stored).
       *
       * @return  This function returns a CT-DB return values indicating success or failure.
       **/
      unsafe public static CTDBRET NumberSub(CTNUMBER Left, CTNUMBER Right, out CTNUMBER Dest)
      {
         return ctdbNumberSub(out Left, out Right, out Dest);
      }

      unsafe public static CTDBRET NumberToBigInt(CTNUMBER Number, out Int64 Bigint)
      {
         return ctdbNumberToBigInt(out Number, out Bigint);
      }

      public static CTDBRET NumberToCurrency(CTNUMBER Number, out Int64 Currency)
      {
         return ctdbNumberToCurrency(out Number, out Currency);
      }

      /** /brief This method is used to convert a NUMBER value to a Double value
       *
       * @param   Number  number to be converted
       * @param   Float  referenece to the variable where the result will be stored
       *
       * @return  This function returns a CT-DB return values indicating success or failure.
       **/
      public static CTDBRET NumberToFloat(CTNUMBER Number, out Double Float)
      {
         return ctdbNumberToFloat(out Number, out Float);
      }

      unsafe public static CTDBRET NumberToLong(CTNUMBER Number, out Int32 Long)
      {
         return ctdbNumberToLong(out Number, out Long);
      }

      public static Int32 NumberOfKeyEntries(IntPtr Record, Int32 Index)
      {
         return ctdbNumberOfKeyEntries(Record, Index);
      }

      public static CTDBRET NumberRound(ref CTNUMBER Number, Int32 Scale)
      {
         return ctdbNumberRound(ref Number, Scale);
      }

      public static CTDBRET NumberToMoney(CTNUMBER Number, out Int32 Money)
      {
         return ctdbNumberToMoney(out Number, out Money);
      }

      public static CTDBRET NumberToString(CTNUMBER Number, StringBuilder Buffer, Int32 BufferSize)
      {
         return ctdbNumberToString(out Number, Buffer, BufferSize);
      }

      public static CTDBRET NumberZero(out CTNUMBER Number)
      {
         return ctdbNumberZero(out Number);
      }

      public static CTDBRET OpenTable(IntPtr Table, string TableName, OPEN_MODE Mode)
      {
         return ctdbOpenTable(Table, TableName, Mode);
      }

      public static CTDBRET PrevRecord(IntPtr Record)
      {
         return ctdbPrevRecord(Record);
      }

      public static CTDBRET ReadRecord(IntPtr Record)
      {
         return ctdbReadRecord(Record);
      }

      public static CTDBRET RecordAtPercentile(IntPtr Record, Int32 Percent)
      {
         return ctdbRecordAtPercentile(Record, Percent);
      }

      public static CTDBRET RecordBlockingReadOff(IntPtr Record)
      {
         return ctdbRecordBlockingReadOff(Record);
      }

      public static CTDBRET RecordBlockingReadOn(IntPtr Record, Int32 TimeoutSec, string Condition)
      {
         return ctdbRecordBlockingReadOn(Record, TimeoutSec, Condition);
      }

      public static bool IsRecordBlockingReadOn(IntPtr Record)
      {
         return ctdbIsRecordBlockingReadOn(Record);
      }

      public static CTDBRET RecordRangeOff(IntPtr Record)
      {
         return ctdbRecordRangeOff(Record);
      }

      /** /brief This method is used to set a range of index entries; the operators array holds one
       *  RANGE_OP per segment and stays pinned for the call.
       **/
      unsafe public static CTDBRET RecordRangeOn(IntPtr Record, Int32 SegCount, IntPtr lRange, IntPtr uRange, RANGE_OP[] Operators)
      {
         fixed (RANGE_OP* ops = Operators)
         {
            return ctdbRecordRangeOn(Record, SegCount, lRange, uRange, (Int32*)ops);
         }
      }

      public static CTDBRET RecordSetOff(IntPtr Record)
      {
         return ctdbRecordSetOff(Record);
      }

      public static CTDBRET RecordSetOn(IntPtr Record, Int32 SigLen)
      {
         return ctdbRecordSetOn(Record, SigLen);
      }

      public static CTDBRET RemoveTable(IntPtr Table)
      {
         return ctdbRemoveTable(Table);
      }

      public static CTDBRET RenameTable(IntPtr Database, string OldName, string NewName)
      {
         return ctdbRenameTable(Database, OldName, NewName);
      }

      public static CTDBRET ResetRecord(IntPtr Record)
      {
         return ctdbResetRecord(Record);
      }

      public static CTDBRET RestoreSavePoint(IntPtr Session, Int32 SavePoint)
      {
         return ctdbRestoreSavePoint(Session, SavePoint);
      }

      public static CTDBRET SeekRecord(IntPtr Record, Int64 Offset)
      {
         return ctdbSeekRecord(Record, Offset);
      }

      public static Double ServerDateTime(IntPtr Session)
      {
         return ctdbServerDateTime(Session);
      }

      /** /brief The native call returns nothing, so the result is the error the engine keeps for
       *  the handle.
       **/
      public static CTDBRET SetAutoCommit(IntPtr Handle, bool Flag)
      {
         ctdbSetAutoCommit(Handle, Flag);
         return ctdbGetError(Handle);
      }

      public static CTDBRET SetBatch(IntPtr Record, BATCH_MODE Mode, Int32 TargetLen, Int32 BufferLen)
      {
         return ctdbSetBatch(Record, Mode, TargetLen, BufferLen);
      }

      public static CTDBRET SetConfigurationFile(string ConfigFile)
      {
         return ctdbSetConfigurationFile(ConfigFile);
      }

      public static CTDBRET SetCurrentNodeName(IntPtr Session, string NodeName)
      {
         return ctdbSetCurrentNodeName(Session, NodeName);
      }

      public static CTDBRET SetDatabaseExclusive(IntPtr Database, bool Flag)
      {
         return ctdbSetDatabaseExclusive(Database, Flag);
      }

      public static CTDBRET SetDefDateType(IntPtr Handle, DATE_TYPE DateType)
      {
         return ctdbSetDefDateType(Handle, DateType);
      }

      public static CTDBRET SetDefFloatFormat(IntPtr Handle, string Format)
      {
         return ctdbSetDefFloatFormat(Handle, Format);
      }

      public static CTDBRET SetDefTimeType(IntPtr Handle, TIME_TYPE TimeType)
      {
         return ctdbSetDefTimeType(Handle, TimeType);
      }

      public static void SetDefaultFullTextIndex(IntPtr Record, Int32 IndexNo)
      {
         ctdbSetDefaultFTI(Record, IndexNo);
      }

      public static CTDBRET SetDefaultIndex(IntPtr Record, Int32 IndexNo)
      {
         return ctdbSetDefaultIndex(Record, IndexNo);
      }

      public static CTDBRET SetDefaultIndexByName(IntPtr Record, string Name)
      {
         return ctdbSetDefaultIndexByName(Record, Name);
      }

      public static CTDBRET SetDefaultSqlTableOwner(IntPtr Handle, string Owner)
      {
         return ctdbSetDefaultSqlTableOwner(Handle, Owner);
      }

      public static CTDBRET SetEditedRecord(IntPtr Record, bool Flag)
      {
         return ctdbSetEditedRecord(Record, Flag);
      }

      public static CTDBRET SetError(IntPtr Handle, CTDBRET Error)
      {
         return ctdbSetError(Handle, Error);
      }

      public static CTDBRET SetFieldBinaryFlag(IntPtr Field, BINARY_FLAG Flag)
      {
         return ctdbSetFieldBinaryFlag(Field, Flag);
      }

      public static CTDBRET SetFieldDefaultDateTimeType(IntPtr Field, DATE_TYPE DateType, TIME_TYPE TimeType)
      {
         return ctdbSetFieldDefaultDateTimeType(Field, DateType, TimeType);
      }

      public static CTDBRET SetFieldDefaultValue(IntPtr Field, string Value, Int32 Length)
      {
         return ctdbSetFieldDefaultValue(Field, Value, Length);
      }

      public static CTDBRET SetFieldLength(IntPtr Field, Int32 Length)
      {
         return ctdbSetFieldLength(Field, Length);
      }

      public static CTDBRET SetFieldName(IntPtr Field, string Name)
      {
         return ctdbSetFieldName(Field, Name);
      }

      public static CTDBRET SetFieldNullFlag(IntPtr Field, bool Flag)
      {
         return ctdbSetFieldNullFlag(Field, Flag);
      }

      public static CTDBRET SetFieldPrecision(IntPtr Field, Int32 Precision)
      {
         return ctdbSetFieldPrecision(Field, Precision);
      }

      public static CTDBRET SetFieldScale(IntPtr Field, Int32 Scale)
      {
         return ctdbSetFieldScale(Field, Scale);
      }

      public static CTDBRET SetFieldType(IntPtr Field, FIELD_TYPE Type)
      {
         return ctdbSetFieldType(Field, Type);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, bool Bool)
      {
         return ctdbSetFieldAsBool(Record, FieldNumber, Bool);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, Int32 Value)
      {
         return ctdbSetFieldAsSigned(Record, FieldNumber, Value);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, UInt32 Value)
      {
         return ctdbSetFieldAsUnsigned(Record, FieldNumber, Value);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, Int64 Value)
      {
         return ctdbSetFieldAsBigint(Record, FieldNumber, Value);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, UInt64 Value)
      {
         return ctdbSetFieldAsUnsignedBigint(Record, FieldNumber, Value);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, string Value)
      {
         return ctdbSetFieldAsString(Record, FieldNumber, Value);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, Double Float)
      {
         return ctdbSetFieldAsFloat(Record, FieldNumber, Float);
      }

      /** /brief Stores the bytes of Arr as the field's binary value; the array stays pinned for
       *  the call.
       **/
      unsafe public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNbr, byte[] Arr)
      {
         fixed (byte* p = Arr)
         {
            return ctdbSetFieldAsBinary(Record, FieldNbr, (IntPtr)p, Arr.Length);
         }
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNbr, ctdbBLOB pBlob)
      {
         return ctdbSetFieldAsBlob(Record, FieldNbr, out pBlob);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, CTNUMBER Number)
      {
         return ctdbSetFieldAsNumber(Record, FieldNumber, out Number);
      }

      public static CTDBRET SetFieldValue(IntPtr Record, Int32 FieldNumber, CTCurrency Curr)
      {
         return ctdbSetFieldAsCurrency(Record, FieldNumber, Curr.m_currency);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsBigint(IntPtr Record, Int32 FieldNumber, Int64 Value)
      {
         return ctdbSetFieldAsBigint(Record, FieldNumber, Value);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsBlob(IntPtr Record, Int32 FieldNbr, ctdbBLOB pBlob)
      {
         return ctdbSetFieldAsBlob(Record, FieldNbr, out pBlob);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsBool(IntPtr Record, Int32 FieldNumber, bool Bool)
      {
         return ctdbSetFieldAsBool(Record, FieldNumber, Bool);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsBytes(IntPtr Record, Int32 FieldNbr, byte[] Arr)
      {
         return SetFieldValue(Record, FieldNbr, Arr);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsCurrency(IntPtr Record, Int32 FieldNumber, Int64 Currency)
      {
         return ctdbSetFieldAsCurrency(Record, FieldNumber, Currency);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsDate(IntPtr Record, Int32 FieldNumber, UInt32 Date)
      {
         return ctdbSetFieldAsDate(Record, FieldNumber, Date);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsDateTime(IntPtr Record, Int32 FieldNumber, Double DateTime)
      {
         return ctdbSetFieldAsDateTime(Record, FieldNumber, DateTime);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsFloat(IntPtr Record, Int32 FieldNumber, Double Float)
      {
         return ctdbSetFieldAsFloat(Record, FieldNumber, Float);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsMoney(IntPtr Record, Int32 FieldNumber, Int32 Money)
      {
         return ctdbSetFieldAsMoney(Record, FieldNumber, Money);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsNumber(IntPtr Record, Int32 FieldNumber, CTNUMBER Number)
      {
         return ctdbSetFieldAsNumber(Record, FieldNumber, out Number);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsSigned(IntPtr Record, Int32 FieldNumber, Int32 Value)
      {
         return ctdbSetFieldAsSigned(Record, FieldNumber, Value);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsString(IntPtr Record, Int32 FieldNumber, string Value)
      {
         return ctdbSetFieldAsString(Record, FieldNumber, Value);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsTime(IntPtr Record, Int32 FieldNumber, UInt32 Time)
      {
         return ctdbSetFieldAsTime(Record, FieldNumber, Time);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsUnsigned(IntPtr Record, Int32 FieldNumber, UInt32 Value)
      {
         return ctdbSetFieldAsUnsigned(Record, FieldNumber, Value);
      }

      [Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
      public static CTDBRET SetFieldAsUnsignedBigint(IntPtr Record, Int32 FieldNumber, UInt64 Value)
      {
         return ctdbSetFieldAsUnsignedBigint(Record, FieldNumber, Value);
      }

      public static CTDBRET SetFTIOption(IntPtr Handle, FTI_OPTION Option, string Value, UInt32 Lvalue)
      {
         return ctdbSetFTIOption(Handle, Option, Value, Lvalue);
      }

      public static CTDBRET SetIndexCndxExpr(IntPtr Index, string CondExpr)
      {
         return ctdbSetIndexCndxExpr(Index, CondExpr);
      }

      public static CTDBRET SetIndexDuplicateFlag(IntPtr Index, bool DupFlag)
      {
         return ctdbSetIndexDuplicateFlag(Index, DupFlag);
      }

      public static CTDBRET SetIndexEmptyChar(IntPtr Index, Int32 EmptyChar)
      {
         return ctdbSetIndexEmptyChar(Index, EmptyChar);
      }

      public static CTDBRET SetIndexFilename(IntPtr Index, string Path, string Filename)
      {
         return ctdbSetIndexFilename(Index, Path, Filename);
      }

      public static CTDBRET SetIndexKeyType(IntPtr Index, KEY_TYPE KeyType)
      {
         return ctdbSetIndexKeyType(Index, KeyType);
      }

      public static CTDBRET SetIndexName(IntPtr Index, string IndexName)
      {
         return ctdbSetIndexName(Index, IndexName);
      }

      public static CTDBRET SetIndexNullFlag(IntPtr Index, bool NullFlag)
      {
         return ctdbSetIndexNullFlag(Index, NullFlag);
      }

      public static CTDBRET SetIndexTemporaryFlag(IntPtr Index, bool TempFlag)
      {
         return ctdbSetIndexTemporaryFlag(Index, TempFlag);
      }

      public static CTDBRET SetKeepLock(IntPtr Handle, KEEP_MODE Mode)
      {
         return ctdbSetKeepLock(Handle, Mode);
      }

      public static CTDBRET SetLogonOnly(IntPtr Session, bool Flag)
      {
         return ctdbSetLogonOnly(Session, Flag);
      }

      public static CTDBRET SetNewRecord(IntPtr Record, bool Flag)
      {
         return ctdbSetNewRecord(Record, Flag);
      }

      public static CTDBRET SetOperationState(IntPtr Handle, OPS_MODE Mode, OPS_STATE State)
      {
         return ctdbSetOperationState(Handle, Mode, State);
      }

      public static CTDBRET SetPathPrefix(IntPtr Session, string Path)
      {
         return ctdbSetPathPrefix(Session, Path);
      }

      public static CTDBRET SetRecordBuffer(IntPtr Record, IntPtr Buffer, Int32 Reclen, RECBUF_MODE Mode)
      {
         return ctdbSetRecordBuffer(Record, Buffer, Reclen, Mode);
      }

      /** /brief Hands the array to the record for the call only; the array is pinned while the
       *  engine takes its contents.
       **/
      unsafe public static CTDBRET SetRecordBuffer(IntPtr Record, byte[] Buffer, RECBUF_MODE Mode)
      {
         fixed (byte* p = Buffer)
         {
            return ctdbSetRecordBuffer(Record, (IntPtr)p, Buffer.Length, Mode);
         }
      }

      public static CTDBRET SetRecordOffset(IntPtr Record, Int64 Offset)
      {
         return ctdbSetRecordOffset(Record, Offset);
      }

      public static CTDBRET SetRecordPos(IntPtr Record, Int64 Offset)
      {
         return ctdbSetRecordPos(Record, Offset);
      }

      unsafe public static CTDBRET SetResourceData(IntPtr Resource, byte[] Data)
      {
         fixed (byte* p = Data)
         {
            return ctdbSetResourceData(Resource, (IntPtr)p, Data.Length);
         }
      }

      public static CTDBRET SetResourceName(IntPtr Resource, string Name)
      {
         return ctdbSetResourceName(Resource, Name);
      }

      public static CTDBRET SetResourceNumber(IntPtr Resource, UInt32 Number)
      {
         return ctdbSetResourceNumber(Resource, Number);
      }

      public static CTDBRET SetResourceType(IntPtr Resource, UInt32 Type)
      {
         return ctdbSetResourceType(Resource, Type);
      }

      public static Int32 SetSavePoint(IntPtr Session)
      {
         return ctdbSetSavePoint(Session);
      }

      public static CTDBRET SetSegmentField(IntPtr Segment, IntPtr Field)
      {
         return ctdbSetSegmentField(Segment, Field);
      }

      public static CTDBRET SetSegmentMode(IntPtr Segment, SEG_MODE SegMode)
      {
         return ctdbSetSegmentMode(Segment, SegMode);
      }

      public static CTDBRET SetSessionExclusive(IntPtr Session, bool Flag)
      {
         return ctdbSetSessionExclusive(Session, Flag);
      }

      public static CTDBRET SetSessionId(IntPtr Session, Int32 SessId)
      {
         return ctdbSetSessionId(Session, SessId);
      }

      public static CTDBRET SetSessionParams(IntPtr Session, SESSION_PARAM Param, Int32 Value)
      {
         return ctdbSetSessionParams(Session, Param, Value);
      }

      public static CTDBRET SetSessionPath(IntPtr Session, string Path)
      {
         return ctdbSetSessionPath(Session, Path);
      }

      public static CTDBRET SetSessionType(IntPtr Session, SESSION_TYPE SessionType)
      {
         return ctdbSetSessionType(Session, SessionType);
      }

      public static CTDBRET SetSqlCallBack(IntPtr Session, SqlCallBack Method)
      {
         return ctdbSetSqlCallBack(Session, Method);
      }

      public static CTDBRET SetTablePath(IntPtr Table, string Path)
      {
         return ctdbSetTablePath(Table, Path);
      }

      public static CTDBRET SetTransactionIsolation(IntPtr Handle, TRAN_ISO Level)
      {
         return ctdbSetTransactionIsolation(Handle, (UInt32)Level);
      }

      public static CTDBRET SetTransactionMode(IntPtr Handle, BEGIN_MODE Mode)
      {
         return ctdbSetTransactionMode(Handle, (UInt32)Mode);
      }

      public static CTDBRET SetUserTag(IntPtr Handle, IntPtr TagPtr)
      {
         return ctdbSetUserTag(Handle, TagPtr);
      }

      public static CTDBRET StartDatabaseEngine()
      {
         return ctdbStartDatabaseEngine();
      }

      public static CTDBRET StopDatabaseEngine()
      {
         return ctdbStopDatabaseEngine();
      }

      public static CTDBRET StringToBigInt(string Str, out Int64 BigInt)
      {
         return ctdbStringToBigInt(Str, out BigInt);
      }

      public static CTDBRET StringToCurrency(string Str, out Int64 Currency)
      {
         Currency = 0;
         return ctdbStringToCurrency(Str, ref Currency);
      }

      public static CTDBRET StringToDate(string Str, DATE_TYPE DateType, out UInt32 Date)
      {
         return ctdbStringToDate(Str, DateType, out Date);
      }

      public static CTDBRET StringToDateTime(string Str, out Double DateTime, DATE_TYPE DateType, TIME_TYPE TimeType)
      {
         return ctdbStringToDateTime(Str, out DateTime, DateType, TimeType);
      }

      public static CTDBRET StringToMoney(string Str, out Int32 Money)
      {
         return ctdbStringToMoney(Str, out Money);
      }

      public static CTDBRET StringToNumber(string Str, out CTNUMBER Number)
      {
         return ctdbStringToNumber(Str, out Number);
      }

      public static CTDBRET StringToTime(string Str, TIME_TYPE TimeType, out UInt32 Time)
      {
         return ctdbStringToTime(Str, TimeType, out Time);
      }

      public static CTDBRET SwitchContext(IntPtr Record)
      {
         return ctdbSwitchContext(Record);
      }

      public static CTDBRET SwitchInstance(IntPtr Handle)
      {
         return ctdbSwitchInstance(Handle);
      }

      public static CTDBRET TimeCheck(Int32 Hour, Int32 Minute, Int32 Second)
      {
         return ctdbTimeCheck(Hour, Minute, Second);
      }

      public static CTDBRET TimePack(out UInt32 Time, Int32 Hour, Int32 Minute, Int32 Second)
      {
         return ctdbTimePack(out Time, Hour, Minute, Second);
      }

      public static CTDBRET TimePackMsec(out UInt32 Time, Int32 Hour, Int32 Minute, Int32 Second, Int32 MilliSec)
      {
         return ctdbTimePackMsec(out Time, Hour, Minute, Second, MilliSec);
      }

      public static CTDBRET TimeToString(UInt32 Time, TIME_TYPE TimeType, StringBuilder Buffer, Int32 BufferSize)
      {
         return ctdbTimeToString(Time, TimeType, Buffer, BufferSize);
      }

      public static CTDBRET TimeUnpack(UInt32 Time, out Int32 Hour, out Int32 Minute, out Int32 Second)
      {
         return ctdbTimeUnpack(Time, out Hour, out Minute, out Second);
      }

      public static CTDBRET TimeUnpackMsec(UInt32 Time, out Int32 Hour, out Int32 Minute, out Int32 Second, out Int32 MilliSec)
      {
         return ctdbTimeUnpackMsec(Time, out Hour, out Minute, out Second, out MilliSec);
      }

      public static CTDBRET UnLoadCallbackLib(IntPtr Session, bool Unregonly)
      {
         return ctdbUnLoadCallbackLib(Session, Unregonly);
      }

      public static CTDBRET UnlockResource(IntPtr Resource)
      {
         return ctdbUnlockResource(Resource);
      }

      unsafe public static CTDBRET UpdateResource(IntPtr Resource, byte[] Data)
      {
         fixed (byte* p = Data)
         {
            return ctdbUpdateResource(Resource, (IntPtr)p, Data.Length);
         }
      }

      public static CTDBRET WriteRecord(IntPtr Record)
      {
         return ctdbWriteRecord(Record);
      }

      #region Full Text Search

      public static CTDBRET AddFTIField(IntPtr Index, IntPtr Field, FTI_MODE Mode)
      {
         return ctdbAddFTIField(Index, Field, Mode);
      }

      public static IntPtr AllocFTIDict(IntPtr Handle)
      {
         return ctdbAllocFTIDict(Handle);
      }

      public static IntPtr FreeFTIDict(IntPtr Handle)
      {
         return ctdbFreeFTIDict(Handle);
      }

      public static void FullTextSearchOn(IntPtr Record, string Query)
      {
         ctdbFTSearchOn(Record, Query);
      }

      public static bool FullTextSearchOff(IntPtr Record)
      {
         return ctdbFTSearchOff(Record);
      }

      public static bool IsFullTextSearchOn(IntPtr Record)
      {
         return ctdbIsFTSearchOn(Record);
      }

      public static CTDBRET GetFullTextSearchErrorDetails(IntPtr Record, ref Int32 Error, ref Int32 Position)
      {
         return ctdbGetFTSErrorDetails(Record, ref Error, ref Position);
      }

      public static IntPtr GetFTIField(IntPtr Index, Int32 FieldNumber)
      {
         return ctdbGetFTIField(Index, FieldNumber);
      }

      public static Int32 GetFTIFieldCount(IntPtr Index)
      {
         return ctdbGetFTIFieldCount(Index);
      }

      public static FTI_MODE GetFTIFieldMode(IntPtr Index, Int32 FieldNumber)
      {
         return (FTI_MODE)ctdbGetFTIFieldMode(Index, FieldNumber);
      }

      unsafe public static string GetFTIName(IntPtr Index)
      {
         sbyte* ptr = (sbyte*)ctdbGetFTIName(Index);
         return ((ptr == null) ? "" : new string(ptr));
      }

      public static CTDBRET GetFTINbr(IntPtr Index, ref Int32 Number)
      {
         return ctdbGetFTINbr(Index, ref Number);
      }

      public static UInt32 GetFTIStatus(IntPtr Index)
      {
         return ctdbGetFTIStatus(Index);
      }

      #endregion

      /** /brief Readies the library before the first session: on Windows the native library is
       *  looked up in ./x32 or ./x64 beside the program. Runs once.
       **/
      private static void Init()
      {
         if (initialized)
            return;
         initialized = true;
         if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            SetDllDir();
      }

      private static bool initialized;
   }
} /* namespace TorraTra.VeltalinDb */
