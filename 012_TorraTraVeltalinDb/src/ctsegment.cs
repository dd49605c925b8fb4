using	System;
using	TorraTra.VeltalinDb;

namespace TorraTra.VeltalinDb
{	// Start of namespace TorraTra.VeltalinDb

	/// <summary>
	/// The CTSegment class represents the operation of an index segment on the record buffer for an index in c-tree.
	/// CTSegment is a special class and must be used a specified below in the use constructor and destructor.
	/// CTIndex has two member functions SetNumSegments and CTGetSegment that return a vector.  Do not user the
	/// vector object directly but use the value as seen below.
	/// <code>
	/// CTIndex  customerKey1 = customerTable.GetIndex( "Region-Codes" );
	/// CTIndex  customerKey2 = customerTable.GetIndex( "no-Segments" );
	/// 
	/// customerKey1.SetNumSegments( 2 );
	/// 
	/// for( int i = 0; (i &lt;= 1); i++ )
	/// {	
	///		CTSegment segment = customerKey1.GetSegment( i );
	///		CTField customerRegionField = segment.GetField();
	///		segment.SetMode( SEG_MODE.CHARCNT );
	///		segment.SetField( customerRegionField );
	///	}
	///	
	///	for( int i = 0; (i &lt;= 2); i++ )
	///	{	
	///		CTSegment segment = customerKey2.GetSegment( i );
	///		CTField customerNumberField = new CTField();
	///		segment1.SetMode( SEG_MODE.ULONG );
	///		segment1.SetField( customerStateCode );
	///	}
	/// </code>
	/// </summary>
	public class CTSegment : CTBase
	{ // Start of class CTSegment

		// member prototypes
		private static int	__FILE__ = 0;
		/// <summary>
		/// As in CTResource, these stay zero, so every CTException raised here reports file 0 and
		/// line 0.
		/// </summary>
		private static int	__LINE__ = 0;

		/// <summary>
		/// Constructor for the CTSegment class.  This constructor creates a CTSegment object with no attributes.
		/// It is normally used to be the return value of GetSegment used inside the calling program.
		/// </summary>
		public CTSegment()
		{
			// A segment created this way has no native handle until something assigns m_handle,
			// and every method below passes m_handle straight to the engine.
			m_handle = IntPtr.Zero;
		}

		/// <summary>
		/// Constructor for the CTSegment class.
		/// </summary>
		/// <param name="Seg">A reference to an existing CTSegment handle to copy from.</param>
		public CTSegment( CTSegment Seg )
		{
			// Only the handle is copied, so both objects refer to the same native segment; a
			// change made through one is visible through the other.
			m_handle = Seg.m_handle;
		}

		/// <summary>
		/// Destructor for the CTSegment class.
		/// </summary>
		~CTSegment()
		{
		}
		
		// Class Methods
		/// <summary>
		/// GetField retrieves the field associated with an index segment.  Changes to this field will be seen by
		/// the table field references created from the same source of the table field.  The table data may also be
		/// modified by access through the field and use of the CTTable methods such as CTField::SetBinary and
		/// CTField::GetBinary.  Referencing this field with a binary type or pointer dereference decreases performance.
		/// </summary>
		/// <returns>A CTField object reference to an index field for setting mode and field methods.</returns>
		public virtual CTField GetField()
		{ // Start of GetField
			// The CTField is built first but handed out only after the native field handle is
			// confirmed to be non-zero.
			CTField sfield = new CTField();
			IntPtr	fhandle = ctdb.GetSegmentField( m_handle );
			if( fhandle == IntPtr.Zero )
				{
				// The error code is read from the segment handle because GetSegmentField returns
				// only a pointer, with no status of its own.
				throw new CTException( Convert.ToInt32( ctdb.GetError( m_handle ) ), "Can't retrieve segment field", __FILE__, __LINE__ );
				}	
			// The returned CTField wraps a field handle owned by the engine's segment, not a copy
			// of that field.
			sfield.SetHandle( fhandle );
			return sfield;
		} // End of GetField

		/// <summary>
		/// GetPartialField retrieves the partial field associated with an index segment.  Changes to this field will be
		/// seen by the index segment when class methods for CTIndex, CTSegment and CTTable detect key changes
		/// to the record buffer.   This field cannot be modified by access through the field and use of the
		/// CTIndex::SetSegment method.
		/// </summary>
		/// <returns>A CTField object reference to an index field for setting mode and field methods.</returns>
		public virtual CTField GetPartialField()
		{ // Start of GetPartialField
			CTField sfield = new CTField();
			// Same pattern as GetField, but for the partial field. Its error message is identical
			// to GetField's, so the two failures can only be told apart by the call site.
			IntPtr	fhandle = ctdb.GetSegmentPartialField( m_handle );
			if( fhandle == IntPtr.Zero )
				{
				throw new CTException( Convert.ToInt32( ctdb.GetError( m_handle ) ), "Can't retrieve segment field", __FILE__, __LINE__ );
				}	
			sfield.SetHandle( fhandle );
			return sfield;
		} // End of GetPartialField

		/// <summary>
		/// GetFieldName returns the name of the field attached to an index segment.
		/// </summary>
		/// <returns>The field name as a string.</returns>
		public virtual string GetFieldName()
		{ // Start of GetFieldName
			// Throws through GetField when the segment has no field, instead of returning an empty
			// name.
			CTField sfield = GetField();
			return sfield.GetName();
		}  // End of GetFieldName

		/// <summary>
		/// GetPartialFieldName returns the name of the field attached to an partial index segment.
		/// </summary>
		/// <returns>The name of the index segment's partially keyed field as a string.</returns>
		public virtual string GetPartialFieldName()
		{ // Start of GetPartialFieldName
			CTField sfield = GetPartialField();
			return sfield.GetName();
		} // End of GetPartialFieldName

		/// <summary>
		/// GetMode returns the current segment index mode setting.  Modes are found at SEG_MODE.
		/// </summary>
		/// <returns>The current mode setting as an enumeration.</returns>
		public virtual SEG_MODE GetMode()
		{ // Start of GetMode
			// Returned without an error check.
			return ctdb.GetSegmentMode( m_handle );
		} // End of GetMode

		/// <summary>
		/// SetMode sets the mode of an index segment.
		/// </summary>
		/// <param name="SegMode">One of the index modes enumerated at SEG_MODE.</param>
		public virtual void SetMode( SEG_MODE SegMode )
		{ // Start of SetMode
			CTDBRET	ret = ctdb.SetSegmentMode( m_handle, SegMode );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't set the segment mode", __FILE__, __LINE__ );
		}	// End of SetMode

		/// <summary>
		/// GetNumber shows which index position a segment has in index key segments list.
		/// </summary>
		/// <returns>The segment number in the segment list.</returns>
		public virtual int GetNumber()
		{ // Start of GetNumber
			int	number;
			// The position comes back through the out parameter, and the return code signals
			// failure; number is only meaningful when NO_ERROR is returned.
			CTDBRET	ret = ctdb.GetSegmentNbr( m_handle, out number );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't retrieve the segment index position in index segments list", __FILE__, __LINE__ );
			return number;
		} // End of GetNumber

		/// <summary>
		/// GetStatus shows whether for multi-part field the segment is empty, contains a partial or full parts.
		/// </summary>
		/// <returns>The status of the segment in regards to multi-part fields as an enumeration.</returns>
		public virtual SEGMENT_STATUS GetStatus()
		{ // Start of GetStatus
			// Returned without an error check.
			return ctdb.GetSegmentStatus( m_handle );
		} // End of GetStatus

		/// <summary>
		/// MoveSegment changes the segment key parts to a new index position in the index segments list.
		/// </summary>
		/// <param name="newIndex">The new index number to place the index segment.</param>
		public virtual void MoveSegment( int newIndex )
		{ // Start of MoveSegment
			// Changes this segment's position in the index's segment list, so segment numbers read
			// earlier through GetNumber may no longer be valid.
			CTDBRET	ret = ctdb.MoveSegment( m_handle, newIndex );
			if ( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't move the index segment", __FILE__, __LINE__ );
		} // End of MoveSegment

		/// <summary>
		/// Uses the segment definition of an index to set the field that corresponds to the included index
		/// segment definition.  This effectively moves, swaps or changes the field segments of an index.
		/// </summary>
		/// <param name="field">A field object that contains a CTTable handle only for compatibility.
		/// The field has also caused a change to the CTIndex handle that contains the segment information.</param>
		public virtual void SetField( CTField field)
		{ // Start of SetField
			// Only the native field handle is passed. A CTField built without a handle sends zero
			// to the engine, and the engine reports that through its return code.
			CTDBRET	ret = ctdb.SetSegmentField( m_handle, field.m_handle );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't set field for index segment", __FILE__, __LINE__ );
		} // End of SetField
	} // End of class CTSegment
} // End of namespace TorraTra.VeltalinDb
