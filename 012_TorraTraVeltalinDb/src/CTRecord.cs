using System;
using System.Text;

namespace TorraTra.VeltalinDb {

	/// <summary>
	/// Wraps one native record handle for a table; it is freed by Dispose and, when a buffer is set
	/// in static mode, holds one pinned GCHandle.
	/// </summary>
	public class CTRecord : CTBase {
        private static int __FILE__ = 0;
		private static int __LINE__ = 0;
		private static bool NO = false;
		private static bool YES = true;
		private static int    INOT_ERR = 101;
		private static object lockThis = new object();

		/// <summary>
		/// Non-null only while a buffer set in static mode is pinned for the library.
		/// </summary>
		private System.Nullable<System.Runtime.InteropServices.GCHandle> static_recbuf = new System.Nullable<System.Runtime.InteropServices.GCHandle>();

		public CTRecord(CTTable Handle) {
			// The lock is static and shared by every CTRecord, so allocating, duplicating and
			// disposing are serialized across all instances, not per record.
			lock(lockThis) {
		    // A table whose handle is zero is rejected before any native allocation is tried.
		    if(Handle.m_handle == System.IntPtr.Zero )
                throw (new CTException((int) CTDBRET.TABHND_ERR, "Invalid table handle", __FILE__, __LINE__));
			m_handle = ctdb.AllocRecord(Handle.m_handle);
			if(m_handle == System.IntPtr.Zero)
				throw (new CTException((int) CTDBRET.NOMEM_ERR, "Can't allocate record handle", __FILE__, __LINE__));
			    // No buffer is pinned yet; SetRecordBuffer pins one only when it is called in
			    // static mode.
			    this.static_recbuf = null;
			} /* lock(lockThis) */
		}

		public CTRecord(CTRecord Handle) {
			lock(lockThis) {
			if (Handle.m_handle == System.IntPtr.Zero)
				throw (new CTException((int) CTDBRET.RECHND_ERR, "Invalid record handle", __FILE__, __LINE__));
			// The new handle is separate from the source handle and must be disposed on its own.
			m_handle = ctdb.DuplicateRecord(Handle.m_handle);
			if(m_handle == System.IntPtr.Zero)
				throw (new CTException((int) CTDBRET.NOMEM_ERR, "Can't duplicate record handle", __FILE__, __LINE__));
			    // The duplicate does not share the source's pinned buffer; it starts with none of
			    // its own.
			    this.static_recbuf = null;
			} /* lock(lockThis) */
		}

		public void Dispose() {
			lock(lockThis) {
			if(m_handle != System.IntPtr.Zero){
				try {
					ctdb.FreeRecord(m_handle);
					// The handle is zeroed only after FreeRecord returns, so a second Dispose call
					// skips the native free.
					m_handle = System.IntPtr.Zero; //* Mark as gone and gc */
    		    }
				catch(Exception) {
		        }
			}
			// The pinned record buffer is freed even when the native record was already gone, so a
			// buffer set in static mode is never left pinned once Dispose has run.
			if( this.static_recbuf != null ){
			    this.static_recbuf.Value.Free();
			    this.static_recbuf = null;
			}
			}	/* lock */
		}


		////////////////////////////////////////////////////////////////////////////////
		//
		//   Public methods
		//

		/// <summary>
		/// @brief Moves to the first record of the current table
		/// 
		/// @since 1.0
		/// 
		/// @return boolean for success
		/// </summary>
		public virtual bool First() {
			CTDBRET retval = ctdb.FirstRecord(m_handle);
			bool ret = NO;
			if(retval  == CTDBRET.OK){
				// INOT_ERR gives false, as for an empty table; any other code except OK throws.
				ret = YES;
			} else if( (int)retval != INOT_ERR ){
				throw (new CTException((int)retval, "Cant move to first record in table", __FILE__, __LINE__ ));
			}
			return ret;
		}

		/// <summary>
		/// @brief Move to the last record of the current tabel
		/// 
		/// @return boolean for success
		/// @since 1.0
		/// </summary>
		public virtual bool Last() {
			CTDBRET retval = ctdb.LastRecord(m_handle);
			bool ret = NO;
			if(retval  == CTDBRET.OK){
				// As in First, INOT_ERR gives false, for example on an empty table, and other
				// codes throw.
				ret = YES;
			} else if( (int)retval != INOT_ERR ){
				throw (new CTException((int)retval, "Cant move to last record in table", __FILE__, __LINE__ ));
			}	
			return ret;
		}

		public virtual bool Next() {
            bool ret = NO;
			CTDBRET retval = ctdb.NextRecord(m_handle);
			if(CTDBRET.OK == retval) {
				// INOT_ERR gives false, which ends a forward scan; other codes throw.
				ret  = YES;
			} else if (INOT_ERR != (int)retval){
				throw (new CTException((int)retval, "Cant move to next record in table", __FILE__, __LINE__ ));
			}
			return ret;
		}

		public virtual bool Prev() {
			bool ret = NO;
			CTDBRET retval = ctdb.PrevRecord(m_handle);
			if(CTDBRET.OK == retval) {
				// INOT_ERR gives false, which ends a backward scan; other codes throw.
				ret  = YES;
			} else if (INOT_ERR != (int)retval){
				throw (new CTException((int)retval, "Cant move to prev record in table", __FILE__, __LINE__ ));
			}
			return ret;
		}

		/// <summary>
		/// 
		/// @param Target
		/// @param FindMode
		/// @return boolean for success
		/// </summary>
		public virtual bool FindTarget(IntPtr Target, FIND_MODE	FindMode){
			bool ret = NO;
			CTDBRET retval = ctdb.FindTarget(m_handle, Target, FindMode);
			// A key that cannot be found gives INOT_ERR and returns false; only other codes throw.
			if(CTDBRET.OK == retval){
				ret = YES;
			} else if (INOT_ERR != (int)retval){
				throw (new CTException((int)retval, "Error finding record", __FILE__, __LINE__ ));
			}
			return ret;
		}

		/// <summary>
		/// 
		/// @param Target
		/// @param FindMode
		/// @return boolean for success
		/// </summary>
		public virtual bool FindTarget(byte[] Target, FIND_MODE	FindMode){
			bool ret = NO;
			CTDBRET retval = ctdb.FindTarget(m_handle, Target, FindMode);
			// Behaves like the IntPtr overload, with the key passed as a managed array.
			if(CTDBRET.OK == retval){
				ret = YES;
			} else if (INOT_ERR != (int)retval){
				throw (new CTException((int)retval, "Error finding record", __FILE__, __LINE__ ));
			}
			return ret;
		}

		/// <summary>
		/// 
		/// @param FindMode
		/// @return boolean for success
		/// </summary>
		public virtual bool Find(FIND_MODE  FindMode){
			bool ret = NO;
			CTDBRET retval = ctdb.FindRecord(m_handle, FindMode);
			// A search that finds nothing gives INOT_ERR and returns false; any other code except
			// OK throws.
			if(CTDBRET.OK == retval){
				ret = YES;
			} else if (INOT_ERR != (int)retval){
				throw (new CTException((int)retval, "Error finding record", __FILE__, __LINE__ ));
			}
			return ret;
		}

		public virtual void Clear() {
			CTDBRET retval=ctdb.ClearRecord(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't clear record", __FILE__, __LINE__));
			}
		}

		public virtual void Read() {
			CTDBRET retval=ctdb.ReadRecord(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't read record", __FILE__, __LINE__));
			}
		}

		public virtual void Write() {
			CTDBRET retval=ctdb.WriteRecord(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't write record", __FILE__, __LINE__));
			}
		}

		public virtual void Delete() {
			CTDBRET retval=ctdb.DeleteRecord(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't delete record", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param source
		/// </summary>
		public virtual void CopyBuffer(CTRecord source) {
			// The copy runs from source into this record; the source handle is only read.
			CTDBRET retval= ctdb.CopyRecordBuffer(source.m_handle, m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't copy record buffer", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @return boolean for success
		/// </summary>
		public virtual bool IsNew() {
			return ctdb.IsNewRecord(m_handle);
		}

		/// <summary>
		/// 
		/// @return boolean for success
		/// </summary>
		public virtual bool IsEdited() {
			// Reports whether the record buffer has changed since it was last read or written, as
			// tracked by the library.
			return ctdb.IsEditedRecord(m_handle);
		}

		/// <summary>
		/// 
		/// @param flag
		/// </summary>
		public virtual void SetNew(bool flag) {
			CTDBRET retval= ctdb.SetNewRecord(m_handle, flag);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set the new record flag", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param flag
		/// </summary>
		public virtual void SetEdited(bool flag) {
			CTDBRET retval= ctdb.SetEditedRecord(m_handle, flag);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set the changed record flag", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @return default retval index
		/// </summary>
		public virtual int GetDefaultIndex() {
			return ctdb.GetDefaultIndex(m_handle);
		}

		/// <summary>
		/// 
		/// @return default retval index name
		/// </summary>
		public virtual String GetDefaultIndexName() {
			return ctdb.GetDefaultIndexName(m_handle);
		}

		/// <summary>
		/// 
		/// @param indexno
		/// </summary>
		public virtual void SetDefaultIndex(IDXNO indexno) {
			// The enum is cast to its integer value and handed to the integer overload.
			this.SetDefaultIndex((int)indexno);
		}

		/// <summary>
		/// 
		/// @param indexno
		/// </summary>
		public virtual void SetDefaultIndex(int indexno) {
			CTDBRET retval= ctdb.SetDefaultIndex(m_handle, indexno);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set the default index", __FILE__, __LINE__));
			}
		}

                /// <summary>
		/// 
		/// @param name
		/// </summary>
		public virtual void SetDefaultIndex(String name) {
			CTDBRET retval= ctdb.SetDefaultIndexByName(m_handle, name);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set the default index name", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @return the length of the record
		/// </summary>
		public virtual int GetRecordLength() {
			return ctdb.GetRecordLength(m_handle);
		}

		/// <summary>
		/// 
		/// @return physical record size
		/// </summary>
		public virtual int GetRecordSize() {
			return ctdb.GetRecordSize(m_handle);
		}

		/// <summary>
		/// 
		/// @return offset
		/// </summary>
		public virtual long	GetRecordPos() {
			long offset;
			CTDBRET retval= ctdb.GetRecordPos(m_handle, out offset);

			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't retrieve current record offset", __FILE__, __LINE__));	
			}
			return offset;
		}

		/// <summary>
		/// 
		/// @return retval record buffer
		/// </summary>
		public virtual IntPtr GetRecordBuffer() {
			return ctdb.GetRecordBuffer(m_handle);
		}

		/// <summary>
		/// 
		/// @param buffer
		/// </summary>
		public virtual void GetRecordBuffer(byte [] buffer) {
			ctdb.GetRecordBuffer(m_handle, buffer);
		}

		/// <summary>
		/// 
		/// @param Buffer
		/// @param Mode
		/// </summary>
		public virtual void SetRecordBuffer(byte [] Buffer, RECBUF_MODE Mode) {
			CTDBRET retval;
			// Any buffer pinned by an earlier call is released first, so each record holds at most
			// one pinned handle and switching to a non-static buffer leaves none pinned.
			if(this.static_recbuf != null) {
			    System.Runtime.InteropServices.GCHandle oldhandle = this.static_recbuf.Value;
			    oldhandle.Free();
			    this.static_recbuf = null;
			}
			if((Mode & RECBUF_MODE.STATIC_RECBUF)== RECBUF_MODE.STATIC_RECBUF) {
			    // In static mode the library keeps using the buffer's address after this call
			    // returns, so the array stays pinned until the next SetRecordBuffer or Dispose
			    // frees the handle.
			    this.static_recbuf = System.Runtime.InteropServices.GCHandle.Alloc(Buffer, System.Runtime.InteropServices.GCHandleType.Pinned);
                    IntPtr RecPtr = this.static_recbuf.Value.AddrOfPinnedObject();
				// Buffer.Length is passed explicitly because the library receives only a raw
				// address here and cannot learn the array's size from it.
				retval= ctdb.SetRecordBuffer(m_handle, RecPtr, Buffer.Length, Mode);
			} else {
				// Without the STATIC_RECBUF flag the managed array is passed directly, and no
				// handle is kept after the call.
				retval= ctdb.SetRecordBuffer(m_handle, Buffer, Mode);
			}
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set record buffer", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param offset
		/// </summary>
		public virtual void SetRecordPos(long offset) {
			CTDBRET retval= ctdb.SetRecordPos(m_handle, offset);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't position record offset", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param offset
		/// </summary>
		public virtual void SetRecordOffset(long offset) {
			CTDBRET retval= ctdb.SetRecordOffset(m_handle, offset);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set the record offset", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param offset
		/// </summary>
		public virtual void	SeekRecord(long offset) {
			CTDBRET retval= ctdb.SeekRecord(m_handle, offset);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't seek to record offset", __FILE__, __LINE__));
			}
		}


		/// <summary>
		/// 
		/// @param FieldName
		/// @return nonzero on NULL
		/// </summary>
		public virtual bool IsNullField(String FieldName) {
			// Every name-based overload uses GetFieldByName, so an unknown name throws before any
			// field access happens.
			return( this.IsNullField( this.GetFieldByName(FieldName)));
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return nonzero on NULL
		/// </summary>
		public virtual bool IsNullField(int FieldNumber) {
			return ctdb.IsNullField(m_handle, FieldNumber);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return retval record name
		/// </summary>
		public virtual String GetFieldName(int FieldNumber) {
			IntPtr field = ctdb.GetField(m_handle, FieldNumber);
			// A zero field pointer means the number is out of range; the reason is read back from
			// the record's error state.
			if(field == System.IntPtr.Zero) {
				throw ( new CTException((int)ctdb.GetError(m_handle), "No such field", __FILE__, __LINE__));
			}
			return (ctdb.GetFieldName(field) );
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @return retval record type
		/// </summary>
		public virtual FIELD_TYPE GetFieldType(String FieldName) {
			return( this.GetFieldType( this.GetFieldByName(FieldName)));
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return retval record type
		/// </summary>
		public virtual FIELD_TYPE GetFieldType(int FieldNumber) {
			IntPtr field = ctdb.GetField(m_handle, FieldNumber);
			// Same lookup as GetFieldName; an unknown field number throws instead of returning a
			// type.
			if(field == System.IntPtr.Zero) {
				throw ( new CTException((int)ctdb.GetError(m_handle), "No such field", __FILE__, __LINE__));
			}
			return ( ctdb.GetFieldType(field)) ;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - long* Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out int Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Value));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - long* Value = GetFieldValue(int FieldNumber)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out int Value){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Value);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - unsigned long Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out uint Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Value));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - unsigned long Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out uint Value){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Value);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - long Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out long Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Value));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - long Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out long Value){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Value);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - unsigned long Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out ulong Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Value));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - unsigned long Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out ulong Value){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Value);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - decimal Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out double Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Value));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - decimal Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out double Value){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Value);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - float Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out float Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Value));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - float Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out float Value){
			CTDBRET retval;
			// The value is read as a double and narrowed to float, so precision beyond float range
			// or digits is lost.
			double retvalue;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out retvalue);
			Value = (float) retvalue;
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value field value
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, StringBuilder Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Value));
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value field value
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, StringBuilder Value){
			CTDBRET retval;
			// One byte is added to the data length, and capacity never goes below 129. A 10-byte
			// field gives 11, which is raised to 129; a 200-byte field gives 201.
			int len = this.GetFieldLength(FieldNumber) + 1;
			int scratch = (len < 129 ) ? 129 : len;
			Value.Capacity = scratch;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, Value);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - bool Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out bool Value){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Value));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - bool Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out bool Value){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Value);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - byte[] Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, byte[] Arr){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Arr));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - byte[] Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, byte[] Arr){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, Arr);
			if( retval != CTDBRET.OK) throw ( new CTException((int)retval, "Can't get field", __FILE__, __LINE__));
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTBlob Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, CTBlob Blob){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Blob));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTBlob Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, CTBlob Blob){
			CTDBRET retval;
			// The native call fills the caller's blob object directly through its m_blob field.
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Blob.m_blob);
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTNumber Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, CTNumber Number){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Number));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTNumber Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, CTNumber Number){
			CTDBRET retval;
			// The native call fills the caller's CTNumber directly through its m_number field.
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out Number.m_number);
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get number field", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTDate Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, CTDate Date){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Date));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTDate Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, CTDate Date){
			CTDBRET retval;
			uint DateValue;
			// The date comes back as a packed uint and is passed to SetDate only after the read
			// succeeds, so a failed read leaves Date unchanged.
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out DateValue);
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			Date.SetDate(DateValue);
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTTime Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, CTTime Time){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Time));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTTime Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, CTTime Time){
			CTDBRET retval;
			uint TimeValue;
			// Like the date overload, Time is changed only after a successful read.
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out TimeValue);
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			Time.SetTime(TimeValue);
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTDateTime Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, CTDateTime DateTime){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), DateTime));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTDateTime Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, CTDateTime DateTime){
			CTDBRET retval;
			double DateTimeVal;
			// The date-time is read as a double and Date is set only after a successful read.
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out DateTimeVal);
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			DateTime.SetDateTime(DateTimeVal);
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTDateTime Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, out DateTime Date_Time){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), out Date_Time));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTDateTime Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, out DateTime Date_Time){
			double        dTime   = 0;
			uint          uiTime  = 0;
			int           iYear   = 1, iMonth = 1, iDay = 1, iHour = 0, 
			              iMinute = 0, iSec = 0, iMilliSec = 0;
			CTDBRET       retval  = CTDBRET.OK;
			FIELD_TYPE    fdType;

			//Get the type of the field
			fdType = this.GetFieldType(FieldNumber);

			// Retrieve the value using the correct datatype.
			switch(fdType){
			    case FIELD_TYPE.TIME_MS:
			    case FIELD_TYPE.TIME:
			    case FIELD_TYPE.DATE:

				retval = ctdb.GetFieldValue(m_handle, FieldNumber, out uiTime);
				break;
				
			    case FIELD_TYPE.TIMES_MS:
			    case FIELD_TYPE.TIMES:

				retval = ctdb.GetFieldValue(m_handle, FieldNumber, out dTime);
				break;
			}
			
			// If there was an error return with the error code.
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}


			// Unpack the data.
			switch(fdType){
			    case FIELD_TYPE.DATE:
				retval = ctdb.DateUnpack(uiTime, out iYear, out iMonth, out iDay);
				break;
				
			    case FIELD_TYPE.TIME:
				retval = ctdb.TimeUnpack(uiTime, out iHour, out iMinute, out iSec);
				break;

			    case FIELD_TYPE.TIME_MS:
				retval = ctdb.TimeUnpackMsec(uiTime, out iHour, out iMinute, out iSec, out iMilliSec);
				break;
				
			    case FIELD_TYPE.TIMES:
				retval = ctdb.DateTimeUnpack(dTime, out iYear, out iMonth, 
				    out iDay, out iHour, out iMinute, out iSec);
				break;

			    case FIELD_TYPE.TIMES_MS:
				retval = ctdb.DateTimeUnpackMsec(  dTime, out iYear, out iMonth, 
				    out iDay, out iHour, out iMinute, out iSec, out iMilliSec);
				break;
			}

			// Check the retval of the unpack.
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}

			// If we got here, all was right with the world.
			try{
			    Date_Time = new DateTime(iYear, iMonth, iDay, iHour, iMinute, iSec, iMilliSec);
			} catch(Exception){
			    throw ( new CTException((int)CTDBRET.CTDATETIME_ERR, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTMoney Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, CTMoney Money){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Money));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTMoney Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, CTMoney Money){
			CTDBRET retval;
			int IntMoney;
			// The money value is read as an int and passed to SetMoney only after a successful
			// read.
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, out IntMoney);
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			Money.SetMoney(IntMoney);
			return retval;
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTCurrency Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, CTCurrency Currency){
			return( this.GetFieldValue( this.GetFieldByName(FieldName), Currency));
		}

		/// <summary>
		/// 
		/// @param Value
		/// *note - CTCurrency Value = GetFieldValue(String FieldName)
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, CTCurrency Currency){
			CTDBRET retval;
			retval = ctdb.GetFieldValue(m_handle, FieldNumber, Currency);
			if( retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param s unsupported value type
		/// </summary>
		public virtual CTDBRET GetFieldValue(String FieldName, String s){
		        // String is rejected as an output type because strings cannot be changed in place;
		        // use the StringBuilder overload or GetFieldAsString.
		        throw ( new CTException((int)CTDBRET.SYNTAX_ERR, "Invalid Type", __FILE__, __LINE__));
		}

		/// <summary>
		/// 
		/// @param s unsupported value type
		/// </summary>
		public virtual CTDBRET GetFieldValue(int FieldNumber, String s){
		        // Always throws SYNTAX_ERR, whatever the field number.
		        throw ( new CTException((int)CTDBRET.SYNTAX_ERR, "Invalid Type", __FILE__, __LINE__));
		}
		
		// --------------------------------------------------------------------
		// These functions have been replaced by the newer field functions above.
		// -------------------------------------------------------------------- 
		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual bool	GetFieldAsBool(int FieldNumber) {
			bool retval;
			CTDBRET ret;
			ret = ctdb.GetFieldAsBool(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK){
				throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @param Retval retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual void GetFieldAsBlob(int FieldNumber, CTBlob Retval) {
			CTDBRET ret;
			ret = ctdb.GetFieldAsBlob(m_handle, FieldNumber, out Retval.m_blob);
			if( ret != CTDBRET.OK) {
				throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual int GetFieldAsSigned(int FieldNumber) {
			int retval;
			CTDBRET ret;
			ret = ctdb.GetFieldAsSigned(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK) throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			return retval;
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual uint GetFieldAsUnsigned(int FieldNumber) {
			uint retval;
			CTDBRET ret;
			ret = ctdb.GetFieldAsUnsigned(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK) throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			return retval;
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTDate GetFieldAsDate(int FieldNumber) {
			uint        retval;
			CTDBRET     ret;
			CTDate      dt;
			ret = ctdb.GetFieldValue(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK) {
				throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			}
			
			// The packed uint is wrapped in a new CTDate only after the read succeeds.
			dt = new CTDate(retval);
			
			return dt;
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTTime GetFieldAsTime(int FieldNumber) {
			uint retval;
			CTDBRET ret;
			ret = ctdb.GetFieldValue(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK) {
				throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			}
			
			return new CTTime(retval);
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTDateTime GetFieldAsDateTime(int FieldNumber) {
			double retval;
			CTDBRET ret;
			ret = ctdb.GetFieldValue(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK) {
				throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			}
			
			return new CTDateTime(retval);
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTMoney GetFieldAsMoney(int FieldNumber) {
			int retval;
			CTDBRET ret;
			ret = ctdb.GetFieldValue(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK) {
				throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			}
			
			return new CTMoney(retval);
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual double GetFieldAsFloat(int FieldNumber) {
			double retval;
			CTDBRET ret;
			ret = ctdb.GetFieldAsFloat(m_handle, FieldNumber, out retval);
			if( ret != CTDBRET.OK) {
				throw ( new CTException((int)ret, "Can't get field data", __FILE__, __LINE__));
			}
			return (double)retval;
		}
		/// <summary>
		/// 
		/// @param FieldName
		/// @return retval field value
		/// </summary>
		public virtual String GetFieldAsString(String FieldName) {
			return( this.GetFieldAsString( this.GetFieldByName(FieldName)));
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return retval field value
		/// */
		public virtual String GetFieldAsString(int FieldNumber) {
			// The same sizing as the StringBuilder overload: data length plus one, at least 129,
			// and that size is also passed to the native call as the buffer limit.
			int len = this.GetFieldLength(FieldNumber) + 1;
			int scratch = (len < 129 ) ? 129 : len;
			CTDBRET retval;
			StringBuilder sb = new StringBuilder(scratch);
			retval = ctdb.GetFieldAsString(m_handle, FieldNumber, sb, scratch);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return sb.ToString();
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return field value
		/// */
		public virtual String GetFieldAsAnsiString(int FieldNumber) {
			// Sized like GetFieldAsString. A 500-byte field gives a limit of 501, while any field
			// of 128 bytes or fewer gets 129.
			int len = this.GetFieldLength(FieldNumber) + 1;
			int scratch = (len < 129 ) ? 129 : len;
			CTDBRET retval;
			String result = null;
			retval = ctdb.GetFieldAsAnsiString(m_handle, FieldNumber, out result, scratch);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't get field data", __FILE__, __LINE__));
			}
			return result;
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(String FieldName, bool Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, bool Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, long Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, long Value) {
			CTDBRET retval;
			retval = ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't set bigint field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, ulong Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, ulong Value) {
			CTDBRET retval;
			retval = ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't set bigint field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, CTCurrency Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, CTCurrency Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set currency field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		/// */
		public virtual void SetFieldValue(String FieldName, CTNumber Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, CTNumber Value) {
			CTDBRET retval;
			// The number is converted with AsNumber into the native form before it is written.
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value.AsNumber());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set number field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, byte [] arr) {
			this.SetFieldValue( this.GetFieldByName(FieldName), arr);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, byte [] arr) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, arr);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, String Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, String Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, CTBlob Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, CTBlob Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value.m_blob);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(String FieldName, int Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(int FieldNumber, int Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(String FieldName, uint Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, uint Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(String FieldName, double Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, double Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(String FieldName, CTDate Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, CTDate Value) {
			CTDBRET retval;
			// The CTDate is written in its packed uint form from GetDate.
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value.GetDate());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, CTTime Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(int FieldNumber, CTTime Value) {
			CTDBRET retval;
			// The CTTime is written in its packed uint form from GetTime.
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value.GetTime());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, CTDateTime Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, CTDateTime Value) {
			CTDBRET retval;
			// The CTDateTime is written in its double form from GetDateTime.
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value.GetDateTime());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(String FieldName, DateTime Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, DateTime Value) {
			// The field type picks the packing routine, so a DateTime can be written to a date,
			// time or timestamp field and only the matching parts are stored.
			FIELD_TYPE fdType = this.GetFieldType(FieldNumber); 
			CTDBRET retval=CTDBRET.OK;
			uint uiDateTime;
			uint uiTime;
			double dtDateTime;

			// Set the correct type of value.
			switch(fdType){
			    // DATE keeps only year, month and day, and the time of day in Value is dropped.
			    case FIELD_TYPE.DATE:
				ctdb.DatePack(out uiDateTime, Value.Year, Value.Month, Value.Day);
				retval= ctdb.SetFieldValue(m_handle, FieldNumber, uiDateTime);
				break;
				
			    // TIME keeps whole seconds; Value.Millisecond is dropped and needs a TIME_MS
			    // field.
			    case FIELD_TYPE.TIME:
				ctdb.TimePack(out uiTime, Value.Hour, Value.Minute, Value.Second);
				retval= ctdb.SetFieldValue(m_handle, FieldNumber, uiTime);
				break;

			    case FIELD_TYPE.TIME_MS:
				ctdb.TimePackMsec(out uiTime, Value.Hour, Value.Minute, Value.Second, Value.Millisecond);
				retval= ctdb.SetFieldValue(m_handle, FieldNumber, uiTime);
				break;
				
			    case FIELD_TYPE.TIMES:
				ctdb.DateTimePack(out dtDateTime, Value.Year, Value.Month, Value.Day,
				    Value.Hour, Value.Minute, Value.Second);
				retval= ctdb.SetFieldValue(m_handle, FieldNumber, dtDateTime);
				break;

			    case FIELD_TYPE.TIMES_MS:
				ctdb.DateTimePackMsec(out dtDateTime, Value.Year, Value.Month, Value.Day,
				    Value.Hour, Value.Minute, Value.Second, Value.Millisecond);
				retval= ctdb.SetFieldValue(m_handle, FieldNumber, dtDateTime);
				break;
			}

			// Did it work?
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// </summary>
		public virtual void SetFieldValue(String FieldName, CTMoney Value) {
			this.SetFieldValue( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldValue(int FieldNumber, CTMoney Value) {
			CTDBRET retval;
			// The money is written in the form returned by AsMoney.
			retval= ctdb.SetFieldValue(m_handle, FieldNumber, Value.AsMoney());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}


		// --------------------------------------------------------------------
		// These functions have been replaced by the newer field functions above.
		// -------------------------------------------------------------------- 
		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsBlob(int FieldNumber, CTBlob Value) {
			CTDBRET retval;
			retval = ctdb.SetFieldAsBlob(m_handle, FieldNumber, Value.m_blob);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// */
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsBool(int FieldNumber, bool Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsBool(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsSigned(int FieldNumber, int Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsSigned(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsUnsigned(int FieldNumber, uint Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsUnsigned(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsDate(int FieldNumber, CTDate Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsDate(m_handle, FieldNumber, Value.GetDate());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsTime(int FieldNumber, CTTime Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsTime(m_handle, FieldNumber, Value.GetTime());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsDateTime(int FieldNumber, CTDateTime Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsDateTime(m_handle, FieldNumber, Value.GetDateTime());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsMoney(int FieldNumber, CTMoney Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsMoney(m_handle, FieldNumber, Value.AsMoney());
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// @deprecated
		/// 
		/// @param FieldNumber field number
		/// @param Value new field value
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsFloat(int FieldNumber, double Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsFloat(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @param Value new field value
		/// */
		public virtual void SetFieldAsString(String FieldName, String Value) {
			this.SetFieldAsString( this.GetFieldByName(FieldName), Value);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value new field value
		/// */
		public virtual void SetFieldAsString(int FieldNumber, String Value) {
			CTDBRET retval;
			retval= ctdb.SetFieldAsString(m_handle, FieldNumber, Value);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field data", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @return retval field value
		/// </summary>
		public virtual int GetFieldByName(String FieldName) {
			// A negative number means no field has that name; it becomes FLDNA_ERR, so every
			// name-based overload throws for an unknown name.
			int retval = ctdb.GetFieldNumberByName(m_handle, FieldName);
			if(retval < 0)  {
				throw ( new CTException((int)CTDBRET.FLDNA_ERR, "No such field", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @return retval record count
		/// </summary>
		public virtual ulong	GetRecordCount() {
			ulong retval;
			CTDBRET ret = ctdb.GetRecordCount(m_handle, out retval);
		    if(ret != CTDBRET.OK ){
				throw ( new CTException((int)ret, "Can't retrieve the number of records in table", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		///
		/// 
		/// @param siglen
		/// </summary>
		public virtual void RecordSetOn(int siglen) {
			CTDBRET ret = ctdb.RecordSetOn(m_handle, siglen);
			if(ret != CTDBRET.OK ){
				throw ( new CTException((int)ret, "Can't activate the record set", __FILE__, __LINE__));
			}
		}

		public virtual void RecordSetOff() {
			CTDBRET retval = ctdb.RecordSetOff(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't deactivate the record set", __FILE__, __LINE__));
			}
		}

		public virtual void Reset() {
			CTDBRET retval = ctdb.ResetRecord(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't reset record buffer", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @return tru if field is variable lengh
		/// </summary>
		public virtual bool IsVariableField(String FieldName) {
			return( this.IsVariableField( this.GetFieldByName(FieldName)));
		}

		/// <summary>
		/// 
		/// @param FieldNbr
		/// @return retval if field is variable length
		/// </summary>
		public virtual bool IsVariableField(int FieldNbr) {
			return ctdb.IsVariableField(m_handle, FieldNbr);
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @return retval field length
		/// </summary>
		public virtual int GetFieldLength	(String FieldName) {
			return( this.GetFieldLength( this.GetFieldByName(FieldName)));
		}

		/// <summary>
		/// 
		/// @param FieldNbr
		/// @return length of given field
		/// </summary>
		public virtual int GetFieldLength	(int FieldNbr) {
			// This returns the length of the data now held in the field, which is what the string
			// readers size their buffers from.
			return ctdb.GetFieldDataLength( m_handle, FieldNbr);
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @return retval field size
		/// </summary>
		public virtual int GetFieldSize(String FieldName) {
			return( this.GetFieldSize( this.GetFieldByName(FieldName)));
		}

		/// <summary>
		/// 
		/// @param FieldNbr
		/// @return retval field size
		/// </summary>
		public virtual int GetFieldSize(int FieldNbr) {
			return ctdb.GetFieldSize(m_handle, FieldNbr);
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// @return retval field offset
		/// </summary>
		public virtual int GetFieldOffset(String FieldName) {
			return( this.GetFieldOffset( this.GetFieldByName(FieldName)));
		}

		/// <summary>
		/// 
		/// @param FieldNbr
		/// @return field offset
		/// */
		public virtual int GetFieldOffset(int FieldNbr) {
			return ctdb.GetFieldOffset(m_handle, FieldNbr);
		}

		/// <summary>
		/// 
		/// @param FieldName
		/// </summary>
		public virtual void ClearField(String FieldName) {
			this.ClearField( this.GetFieldByName(FieldName) );
		}

		/// <summary>
		/// 
		/// @param FieldNbr
		/// */
		public virtual void ClearField	(int FieldNbr) {
			CTDBRET retval = ctdb.ClearField(m_handle, FieldNbr);
			if(retval != CTDBRET.OK ) {
				throw ( new CTException((int)retval, "Can't clear field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return retval field value in a CTBigint for 64-bit field
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTBigint GetFieldAsBigint(int FieldNumber) {
			long retval;
			CTDBRET ret = ctdb.GetFieldAsBigint(m_handle, FieldNumber, out retval);
			CTBigint listField = new CTBigint(retval);
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't get bigint field", __FILE__, __LINE__));
			}
			return listField;
		}


		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return retval field value in a CTBigint. Used for unsigned 64-bit field
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTBigint GetFieldAsUnsignedBigint(int FieldNumber) {
			ulong retval;
			CTDBRET ret = ctdb.GetFieldAsUnsignedBigint(m_handle, FieldNumber, out retval);
			CTBigint listField = new CTBigint(retval);
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't get bigint field", __FILE__, __LINE__));
			}
			return listField;
		}


		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return retval field a CTCurrency
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTCurrency GetFieldAsCurrency(int FieldNumber) {
			CTCurrency retval = new CTCurrency();
			CTDBRET ret = ctdb.GetFieldAsCurrency(m_handle, FieldNumber, retval);
			CTCurrency listField = new CTCurrency(retval);
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't get currency field", __FILE__, __LINE__));
			}
			return listField;
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @return retval field value in a CTNumber
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual CTNumber GetFieldAsNumber(int FieldNumber){
			CTNUMBER retval;
			CTDBRET ret = ctdb.GetFieldAsNumber(m_handle, FieldNumber,  out retval);
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't get number field", __FILE__, __LINE__));
			}
			return new CTNumber(retval);
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value 
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsBigint(int FieldNumber, CTBigint Value) {
			CTDBRET ret = ctdb.SetFieldAsBigint(m_handle, FieldNumber, Value.AsBigint());
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't set bigint field", __FILE__, __LINE__));
			}
		}


		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value 
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsUnsignedBigint(int FieldNumber, CTBigint Value) {
			CTDBRET ret = ctdb.SetFieldAsUnsignedBigint(m_handle, FieldNumber, Value.AsUnsignedBigint());
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't set bigint field", __FILE__, __LINE__));
			}
		}


		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value 
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsCurrency(int FieldNumber, CTCurrency Value) {
			CTDBRET ret = ctdb.SetFieldAsCurrency(m_handle, FieldNumber, Value.AsCurrency());
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't set currency field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldNumber
		/// @param Value 
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsNumber(int FieldNumber, CTNumber Value) {
			CTDBRET ret = ctdb.SetFieldAsNumber(m_handle, FieldNumber, Value.AsNumber());
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "Can't set number field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param mode retval lock mode for VeltaLinDB c-treeACE retval lock modes.
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void LockRecord(LOCK_MODE mode)
		{
			CTDBRET retval = ctdb.LockRecord(m_handle, mode);
			if(retval != CTDBRET.OK ) {
				throw(new CTException((int)retval, "Lock failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void UnlockRecord()
		{
			// Unlocking is a lock request with FREE_LOCK, so it fails and throws under the same
			// conditions as LockRecord.
			this.LockRecord( LOCK_MODE.FREE_LOCK );
		}

		/// <summary>
		/// 
		/// @return  the current record's rowid number
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual long	GetRowid() {
			long retval;
			CTDBRET ret = ctdb.GetRowid(m_handle, out retval);
			if(ret != CTDBRET.OK ) { 
				throw(new CTException((int)ret, "GetRowid failed", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param rowid record's rowid number
		/// @param FindMode how to search for the record
		/// @return retval if record was found
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
                public virtual bool FindRowid(long rowid, FIND_MODE FindMode) {
			bool retval=YES;
			CTDBRET ret = ctdb.FindRowid(m_handle, rowid, FindMode);
			// INOT_ERR returns false instead of throwing, so a missing rowid is an ordinary
			// result.
			if((int)ret == INOT_ERR) {
				retval = NO;
			} else if( ret != CTDBRET.OK) {
				throw(new CTException((int)ret, "FindRowid failed", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param expression expression text
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void CndxCompile(String expression) {
			CTDBRET ret = ctdb.CndxCompile(m_handle, expression);
			if(ret != CTDBRET.OK ) {
				throw(new CTException( (int)ret, "CndxCompile failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @return expression result
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual bool CndxEval() {
			bool result;
			CTDBRET ret = ctdb.CndxEval(m_handle);
			// CNDXFALSE means the expression evaluated to false and is a normal result; only other
			// codes throw.
			if(ret == CTDBRET.OK ) {
				result = YES;
			} else if(ret == CTDBRET.CNDXFALSE) {
				result = NO;
			} else {
				throw(new CTException((int)ret, "CndxEval failed", __FILE__, __LINE__));
			}
			return result;
		}

		/// <summary>
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void CndxFree(){
			ctdb.CndxFree(m_handle);
		}

		/// <summary>
		/// 
		/// @param expression
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void	CndxGetExpression(StringBuilder expression) {
			String result = ctdb.CndxGetExpression(m_handle);
			// The caller's builder is emptied before the expression is inserted, so earlier
			// content never remains.
			expression.Length = 0;
			expression.Insert(0,result);
		}

		/// <summary>
		/// 
		/// @return retval current record lock mode
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual LOCK_MODE GetRecordLock() {
			return ctdb.GetRecordLock(m_handle);
		}

		/// <summary>
		/// 
		/// @param FindMode
		/// @param TargetKey
		/// @param TargetLen
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void BuildTargetKey(FIND_MODE FindMode, IntPtr TargetKey, ref int TargetLen) {
			// TargetLen is passed by reference, so it goes in as the room available and comes back
			// with the length the library reports.
			CTDBRET ret = ctdb.BuildTargetKey(m_handle, FindMode, TargetKey, ref TargetLen);
			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "BuildTargetKey failed", __FILE__, __LINE__));
			}
		}
		
		/// <summary>
		/// 
		/// @param FindMode
		/// @param TargetKey
		/// @param TargetLen
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void BuildTargetKey(FIND_MODE FindMode, byte [] TargetKey, ref int TargetLen) {
    		    // The key array is pinned so the library can write the built key through a raw
    		    // pointer; it is unpinned as soon as the call returns, before the result is
    		    // checked.
    		    System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(TargetKey, System.Runtime.InteropServices.GCHandleType.Pinned);
			IntPtr TargetKeyPtr = handle.AddrOfPinnedObject();

			CTDBRET ret=ctdb.BuildTargetKey(m_handle, FindMode, TargetKeyPtr, ref TargetLen);
			handle.Free();

			if(ret != CTDBRET.OK ) {
				throw(new CTException((int)ret, "BuildTargetKey failed", __FILE__, __LINE__));
			}
		}

		////////////////////////////////////////////////////////////////////////////////////
		//
		// Secondary methods used to get fields as a speific type.
		// --------------------------------------------------------------------
		// These functions have been deprecated in favor of the newer SetFieldValue/GetFieldValue
		// functions above.
		// -------------------------------------------------------------------- 

		/// <summary>
		/// 
		/// @param FieldNumber field number
		/// @param Value byte array Value
		/// 
		/// @since 4.0
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use SetFieldValue(...) instead")]
		public virtual void SetFieldAsBytes(int FieldNumber, byte [] arr) {
			CTDBRET retval= ctdb.SetFieldAsBytes(m_handle, FieldNumber, arr);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "Can't set field", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param FieldNumber field number
		/// @return retval Value as byte [] Value
		/// 
		/// @since 4.0
		/// @deprecated
		/// </summary>
		[Obsolete("You shouldn't use this method anymore. Use GetFieldValue(...) instead")]
		public virtual byte [] GetFieldAsBytes(int FieldNumber) {
			int length;
			CTDBRET retval;
			// The array is sized to the field's current data length, so a variable-length field
			// gives an array matching its stored content.
			length = ctdb.GetFieldDataLength(m_handle, FieldNumber);
			byte [] arr = new byte[length];
			retval = ctdb.GetFieldAsBytes(m_handle, FieldNumber, arr);
			if(retval != CTDBRET.OK ) {
				throw ( new CTException((int)retval, "Can't get field", __FILE__, __LINE__));
			}
			return arr;
		}

		/// <summary>
		/// 
		/// @param record CTBase object to be cmparred to current object
		/// @return retval if equal
		/// </summary>
		public virtual bool Compare(CTRecord record) {
			bool result=NO;
			CTDBRET retval = CTDBRET.OK;
			retval = ctdb.CompareRecords(m_handle, record.m_handle);

			switch (retval)
			{
				// DIFFERENT gives false; any other code except OK means the comparison could not
				// be made and throws.
				case CTDBRET.OK: result = YES;  break;
				case CTDBRET.DIFFERENT: break;
				default:
					throw ( new CTException((int)retval, "Cannot compare records", __FILE__, __LINE__));
			}
			return result;
		}

		/// <summary>
		/// 
		/// @param Percent specifies the percentile of the index
		/// @since 4.0
		/// </summary>
		public virtual void AtPercentile(int Percent) {
			CTDBRET retval = ctdb.RecordAtPercentile(m_handle, Percent);
			if(retval != CTDBRET.OK ) {
				throw ( new CTException((int)retval, "AtPercentile failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param Key1  Value 1 pointer
		/// @param Key2  Value 2 pointer
		/// @return record span
		/// The span is calculated using averaging techniques and will be 0 if it is
		///			impossible to determine with any reasonable degree of certainty that
		///			a non-0 Value is feasible. 
		///		 
		/// The 32-bit count is supported. The return Value can still be used as input to any functions intended 
		///		to return a percentile (the "_AT_PERCENTILE" functions) that support the same count method; 
		///		however, the return Value will not have a precise relationship to the true number of records 
		///		between the two specified keys.
		///		
		/// The specified keys do not actually have to exist in the index. To estimate the number of 
		///		records in a range, simply provide the low and high values as the keys, and the appropriate 
		///		index number.
		/// 
		/// @since 4.0
		/// </summary>
		public virtual int EstimateSpan(byte [] Key1, byte [] Key2) {
			// A span of zero can be a genuine estimate or a failure, so the record error is
			// checked, and the method throws only when an error is set.
			int span = ctdb.EstimateSpan(m_handle, Key1, Key2);
			if (span == 0) {
				CTDBRET retval = ctdb.GetError (m_handle);
				if (retval != CTDBRET.OK)	{
					throw ( new CTException((int)retval, "EstimateSpan failed", __FILE__, __LINE__));
				}
			}
			
			return span;
		}

		/// <summary>
		/// 
		/// @param index index position or 0 for primary
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual int	NumberOfKeyEntries(int index) {
			int numberOfKeyEntries = ctdb.NumberOfKeyEntries(m_handle, index);
			// A negative count marks failure; the reason is then taken from the record's error
			// state.
			if (numberOfKeyEntries < 0) {
				throw ( new CTException((int)ctdb.GetError(m_handle), "CTRecord::NumberOfKeyEntries failed", __FILE__, __LINE__));
			}
			return numberOfKeyEntries;
		}

		/// <summary>
		/// 
		/// @param indexName index name
		/// 
		/// Calculate number of key entries in an index by index name.
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual int	NumberOfKeyEntries(String indexName) {
			// The index name is turned into a number and passed on, so any failure is reported
			// through the numeric overload.
			return NumberOfKeyEntries(ctdb.GetIndexNbrByName(m_handle, indexName));
		}

		/// <summary>
		/// 
		/// @param SegCount total number of index segments
		/// @param lRange low range Value
		/// @param uRange high range Value
		/// @param operators boolean values
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void RangeOn(int SegCount, byte [] lRange, byte [] uRange, RANGE_OP [] operators) {
		    // Both range bounds stay pinned only for the RecordRangeOn call and are released in
		    // reverse order before the result is checked.
		    System.Runtime.InteropServices.GCHandle handle1 = System.Runtime.InteropServices.GCHandle.Alloc(lRange, System.Runtime.InteropServices.GCHandleType.Pinned);
			IntPtr lrangeptr = handle1.AddrOfPinnedObject();

		    System.Runtime.InteropServices.GCHandle handle2 = System.Runtime.InteropServices.GCHandle.Alloc(uRange, System.Runtime.InteropServices.GCHandleType.Pinned);
			IntPtr urangeptr = handle2.AddrOfPinnedObject();

			CTDBRET retval = ctdb.RecordRangeOn(m_handle, SegCount, lrangeptr, urangeptr, operators);

			handle2.Free();
			handle1.Free();
			if(retval != CTDBRET.OK ) {
				throw ( new CTException((int)retval, "can't establish a new record range", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void RangeOff() {
			CTDBRET retval = ctdb.RecordRangeOff(m_handle);
			if( retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "can't terminate a record range", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @return retval if range is established
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual bool IsRangeOn() {
			return ctdb.IsRecordRangeOn(m_handle);
		}

		/// <summary>
		/// 
		/// @return retval state of record set
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual bool	IsRecordSetOn() {
			return ctdb.IsRecordSetOn(m_handle);
		}

		/// <summary>
		/// 
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void SwitchContext() {
			CTDBRET retval = ctdb.SwitchContext(m_handle);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "can't switch ISAM context", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @param cndexpr filter expression
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void SetFilter(String cndexpr) {
			CTDBRET retval = ctdb.FilterRecord(m_handle, cndexpr);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "FilterRecord failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @return boolean
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual bool	IsFiltered() {
			return ctdb.IsFilteredRecord(m_handle);
		}

		/// <summary>
		/// 
		/// @param cndexpr expression
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void	GetFilter(StringBuilder cndexpr) {
			String result = ctdb.GetFilter(m_handle);
			// The builder is cleared first, and a null filter leaves it empty.
			cndexpr.Length = 0;
			if (result != null) {
			    cndexpr.Insert(0,result);
			}
		}


		/// <summary>
		/// 
		/// @return number of records retrieved in last batch operation
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual int BatchLoaded() {
			return ( ctdb.BatchLoaded(m_handle) );
		}

		/// <summary>
		/// 
		/// @return number of records locked in last batch operation
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual int BatchLocked() {
			return ( ctdb.BatchLocked(m_handle) );
		}

		/// <summary>
		/// 
		/// @return total number of records in database
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual int BatchTotal() {
			return ( ctdb.BatchTotal(m_handle) );
		}

		/// <summary>
		/// 
		/// @return batch mode, READ or EDIT
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual BATCH_MODE BatchMode() {
			// The library's mode value is cast straight to BATCH_MODE.
			return ((BATCH_MODE) ctdb.BatchMode(m_handle));
		}

		/// <summary>
		/// 
		/// @return Value of get_batch
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual bool IsBatchActive() {
			// Tells whether a batch opened by SetBatch is still active on this record.
			return ctdb.IsBatchActive(m_handle);
		}

		/// <summary>
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void EndBatch() {
			CTDBRET retval=ctdb.EndBatch(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "CTRecord.EndBatch failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void InsertBatch() {
			CTDBRET retval=ctdb.InsertBatch(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "CTRecord.InsertBatch failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void NextBatch() {
			CTDBRET retval=ctdb.NextBatch(m_handle);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "CTRecord.NextBatch failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// *info: use 428 instead of 101 (INOT_ERR) since it is not supposed to set __ctErrno in case of EOF*<br />
		/// *note: The batch functionality is not to be mixed with the range one (in case it is already enabled) before calling this function*
		/// 
		/// @return boolean indicating if there was a next record in this batch
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual bool NextInBatch() {
			// End of batch is signalled by BATCHEOF rather than INOT_ERR, so reaching the end
			// returns false and any other failure throws.
			bool retval = NO;
			CTDBRET	CTerror = ctdb.NextBatch(m_handle);
			if(CTDBRET.OK == CTerror) {
				retval  = YES;
			} else if (CTDBRET.BATCHEOF != CTerror){
				throw ( new CTException((int)CTerror, "CTRecord.NextInBatch failed", __FILE__, __LINE__));
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param mode "batch mode"
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void SetBatch(BATCH_MODE mode){
			// A target and buffer length of zero ask the library to use its defaults.
			this.SetBatch(mode, 0, 0);
		}

		/// <summary>
		/// 
		/// @param mode "batch mode"
		/// @param targetLen - 0 means use default
		/// @param bufferLen - 0 means use default
		/// 
		/// @since 4.0
		/// @see CTRecord.Record
		/// </summary>
		public virtual void SetBatch(BATCH_MODE mode, int targetLen, int bufferLen){
			CTDBRET retval=ctdb.SetBatch(m_handle, mode, targetLen, bufferLen);
			if(retval != CTDBRET.OK ){
				throw ( new CTException((int)retval, "CTRecord.SetBatch failed", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @return record key position
		/// </summary>
		public virtual long	GetRecordKeyPos() {
			long offset;
			CTDBRET retval= ctdb.GetRecordKeyPos(m_handle, out offset);

			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't retrieve record position", __FILE__, __LINE__));	
			}
			return offset;
		}

		/// <summary>
		/// 
		/// * Note: this call may reset the __ctErrno variable to 0 *
		/// 
		/// @return the index number functions such as NumberOfKeyEntries() failed on
		/// </summary>
		public virtual int GetErrorIndex() {
			return ctdb.GetErrorIndex(m_handle);
		}

		/// <summary>
		/// 
		/// @param offset
		/// @return CT record position return
		/// </summary>
		public virtual CTDBRET	GetRecordPosAtOffset( out long Offset ) {
			// Offset is set by the library; on success the method returns OK, and any other code
			// throws.
			CTDBRET retval = ctdb.GetRecordPosAtOffset(m_handle, out Offset);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't retrieve record offset", __FILE__, __LINE__));	
			}
			return retval; 
		}

		/// <summary>
		/// 
		/// @param offset
		/// @return record key position
		/// </summary>
		public virtual long	GetRecordPosAtPercentile(int Percent) {
			// A position of zero is treated as failure.
			long retval = ctdb.GetRecordPosAtPercentile(m_handle, Percent);
			if(retval == 0)  {
				throw ( new CTException((int)retval, "Can't retrieve record offset", __FILE__, __LINE__));	
			}
			return retval;
		}

		/// <summary>
		/// 
		/// @param offset
		/// @return boolean for success
		/// </summary>
		public virtual bool JumpTo(int offset){
			bool ret = NO;
			CTDBRET retval = ctdb.JumpToRecord(m_handle, offset);
			// Follows the same rule as First: INOT_ERR returns false and other codes throw.
			if(retval  == CTDBRET.OK){
				ret = YES;
			} else if( (int)retval != INOT_ERR ){
				throw (new CTException((int)retval, "Cant move to first record in table", __FILE__, __LINE__ ));
			}
			return ret;
		}
		/// <summary>
		/// 
		/// @param timeoutsec the number of seconds to wait for the blocking read.
		///                   Use the defined constant NET_TIMEOUT to wait for 
		///                   the maximum default c-treeACE React-Time-Online 
		///                   server inactivity period (60 seconds by default)
		/// @param condition  logical expression that must evaluate to true to 
		///                   concur a successfull return, or an empty string
		///                   ("") for an unconditional blocking read. Blocking 
		///                   read condition cannot contain useraccess(), mailbox
		///                   or function expressions.
		/// 
		/// @since 8.0
		/// </summary>
		public virtual void RecordBlockingReadOn(int timeoutsec, String condition) {
			CTDBRET retval = ctdb.RecordBlockingReadOn (m_handle, timeoutsec, condition);

			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't activate blocking read", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @since 8.0
		/// </summary>
		public virtual void RecordBlockingReadOff() {
			CTDBRET retval = ctdb.RecordBlockingReadOff(m_handle);

			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't deactivate blocking read", __FILE__, __LINE__));
			}
		}

		/// <summary>
		/// 
		/// @since 8.0
		/// </summary>
		public virtual bool IsRecordBlockingReadOn() {
			return (ctdb.IsRecordBlockingReadOn(m_handle));
		}

	    	/// <summary>
		/// 
		/// @param indexno the default full text index
		/// @since 11.3.0
		/// </summary>
		public virtual void SetDefaultFullTextIndex(int indexno) {
	    	    // The result of this call is not checked, so a failure raises no exception here.
	    	    ctdb.SetDefaultFullTextIndex(m_handle, indexno);
		}

	    	/// <summary>
		/// @since 11.3.0
		/// </summary>
		public virtual void FullTextSearchOn(string query) {
	    	    // As with the other full-text calls, no result code is checked and nothing is
	    	    // thrown.
	    	    ctdb.FullTextSearchOn(m_handle, query);
		}
	
	    	/// <summary>
		/// @since 11.3.0
		/// </summary>
		public virtual bool IsFullTextSearchOn() {
	    	    return ctdb.IsFullTextSearchOn(m_handle);
		}
	
	    	/// <summary>
		/// @since 11.3.0
		/// </summary>
		public virtual void FullTextSearchOff() {
	    	    // Ends full-text searching without checking a result code.
	    	    ctdb.FullTextSearchOff(m_handle);
		}

	    	/// <summary>
		/// @since 11.3.0
		/// </summary>
		private void GetFullTextSearchErrorDetails(ref int error, ref int position) {
			CTDBRET retval = ctdb.GetFullTextSearchErrorDetails(m_handle, ref error, ref position);
			if(retval != CTDBRET.OK) {
				throw ( new CTException((int)retval, "Can't turn off Full Text Search criteria", __FILE__, __LINE__));
			}
		}

	}
}
