using	System;
using	TorraTra.VeltalinDb;

namespace TorraTra.VeltalinDb
{	// Start of namespace TorraTra.VeltalinDb


	/// <summary>
	/// CTResource is the effort by TorraTra to make a component based approach to c-tree database internal
	/// resource allocation.  The purpose is to give the ability to do repeated resource lock on the
	/// record data segment allowing repeated transaction commits without losing resource control.  The
	/// methodology is to allow a function set definition for a variety of approaches by the programmer.
	/// </summary>
	public class CTResource
	{ // Start of class CTResource

		// member prototypes
		private static int		__FILE__ = 0;
		/// <summary>
		/// __FILE__ and __LINE__ stay zero, so every CTException thrown by this class reports file
		/// 0 and line 0; the native error code and the message text are what distinguish one
		/// failure from another.
		/// </summary>
		private static int		__LINE__ = 0;

		/// <summary>
		/// Native resource handle owned by this object. It is set once in a constructor, is never
		/// zero after construction succeeds, and is released only through Dispose.
		/// </summary>
		private IntPtr			m_resource;


		//constructors

		/// <summary>
		/// Constructs an CTResource object and allocates a resource handle.
		/// </summary>
		/// <param name="Table">A table object that contains the database session for this resource.</param>
		public CTResource( CTTable Table )
		{
			// Type 0, number 0 and a null name leave the resource unidentified; SetType, SetNumber
			// and SetName, or one of the Find methods, must establish which resource this handle
			// refers to.
			m_resource = ctdb.AllocResource( Table.GetHandle(), 0, 0, null );
			if( m_resource == IntPtr.Zero )
				{
				// A zero handle is reported as a memory failure because AllocResource returns no
				// error code of its own here.
				throw new CTException( Convert.ToInt32( CTDBRET.DBERR_GET_MEMORY ), "Can't allocate resource handle", __FILE__, __LINE__ );
				}
		}

		/// <summary>
		/// Constructs an CTResource object and allocates a resource handle.
		/// </summary>
		/// <param name="Table">A table object that contains the database session for this resource.</param>
		/// <param name="type">A type number to identify the type of resource.</param>
		/// <param name="number">A number to identify the resource object.</param>
		public CTResource( CTTable Table, uint type, uint number )
		{
			// Same allocation as the table-only constructor, but the handle starts out bound to
			// the given type and number with no name.
			m_resource = ctdb.AllocResource( Table.GetHandle(), type, number, null );
			if( m_resource == IntPtr.Zero )
				{
				throw new CTException( Convert.ToInt32( CTDBRET.DBERR_GET_MEMORY ), "Can't allocate resource handle", __FILE__, __LINE__ );
				}
		}

		/// <summary>
		/// Constructs an CTResource object and allocates a resource handle.
		/// </summary>
		/// <param name="Table">A table object that contains the database session for this resource.</param>
		/// <param name="type">A type number to identify the type of resource.</param>
		/// <param name="number">A number to identify the resource object.</param>
		/// <param name="name">A name string to identify the resource object.</param>
		public CTResource( CTTable Table, uint type, uint number, string name )
		{
			// The name is passed through as given, so a null name gives the same handle state as
			// the two-argument identity constructor.
			m_resource = ctdb.AllocResource( Table.GetHandle(), type, number, name );
			if( m_resource == IntPtr.Zero )
				{
				throw new CTException( Convert.ToInt32( CTDBRET.DBERR_GET_MEMORY ), "Can't allocate resource handle", __FILE__, __LINE__ );
				}
		}

		/// <summary>
		/// Releases the resource handle.
		/// </summary>
		public void Dispose()
		{
			// Dispose does not clear m_resource, so calling it twice hands the same handle to
			// FreeResource twice; call it exactly once, and do not use the object afterwards.
			if( m_resource != IntPtr.Zero )
				ctdb.FreeResource( m_resource );
		}

		//CTResource members
		/// <summary>
		/// Unlocks a locked resource.
		/// </summary>
		public virtual void Unlock()
		{ // Start of Unlock()
			// Any code other than NO_ERROR throws, including unlocking a handle that holds no
			// lock, so check IsLocked first if that case is expected.
			CTDBRET	ret = ctdb.UnlockResource( m_resource );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't unlock resource", __FILE__, __LINE__ );
		} // End of Unlock()

		/// <summary>
		/// Adds a resource to the cache without writing it to the database. An error is returned if the resource is already cached.
		/// </summary>
		/// <param name="Data">A reference to a byte array of resource data.</param>
		public virtual void Add( byte[] Data )
		{ // Start of Add()
			// The byte array is handed to the engine unchanged, and its length is whatever the
			// array holds.
			CTDBRET	ret = ctdb.AddResource( m_resource, Data );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't add resource", __FILE__, __LINE__ );
		} // End of Add()

		/// <summary>
		/// Deletes the resource.
		/// </summary>
		public virtual void Delete()
		{ // Start of Delete()
			// Deletes the resource that this handle currently identifies; establish that identity
			// first through the constructor, a setter or a Find call.
			CTDBRET	ret = ctdb.DeleteResource( m_resource );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't delete resource", __FILE__, __LINE__ );
		} // End of Delete()

		/// <summary>
		/// Updates information in the resource cache.
		/// </summary>
		/// <param name="Data">A reference to a byte array of resource data.</param>
		public virtual void Update( byte[] Data )
		{ // Start of Update()
			// Replaces the data of the resource the handle currently identifies with the contents
			// of this array.
			CTDBRET	ret = ctdb.UpdateResource( m_resource, Data );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Can't update resource", __FILE__, __LINE__ );
		} // End of Update()

		/// <summary>
		/// Finds the first resource in the resource cache, optionally set a resource lock.
		/// </summary>
		/// <param name="SetLock">A true value locks the resource, false doesn't.</param>
		/// <returns>TRUE if the resource was found or FALSE if the resource was not found.</returns>
		public virtual bool First( bool SetLock )
		{ // Start of First()
			// Only NO_ERROR and NOT_FND map to a boolean result; every other engine code becomes a
			// CTException, so an empty cache returns false rather than throwing.
			bool ret;
			CTDBRET	derr = ctdb.FirstResource( m_resource, SetLock );
			if( derr == CTDBRET.NO_ERROR )
				ret = true;
			else if( derr == CTDBRET.NOT_FND )
				ret = false;
			else
				throw new CTException( Convert.ToInt32( derr ), "Error finding first resource", __FILE__, __LINE__ );
			return ret;
		} // End of First()

		/// <summary>
		/// Finds the next resource in the resource cache, optionally set a resource lock.
		/// </summary>
		/// <param name="SetLock">A true value locks the resource, false doesn't.</param>
		/// <returns>TRUE if the resource was found or FALSE if the resource was not found.</returns>
		public virtual bool Next( bool SetLock )
		{ // Start of Next()
			bool ret;
			// Iteration continues from the position left by First, Next or Find on this same
			// handle, and returns false once the end is reached.
			CTDBRET	derr = ctdb.NextResource( m_resource, SetLock );
			if( derr == CTDBRET.NO_ERROR )
				ret = true;
			else if( derr == CTDBRET.NOT_FND )
				ret = false;
			else
				throw new CTException( Convert.ToInt32( derr ), "Error finding next resource", __FILE__, __LINE__ );
			return ret;
		} // End of Next()

		/// <summary>
		/// Finds a resource in the cache matching the type and number (ID) of the resource. No lock.
		/// </summary>
		/// <param name="Type">The resource type number to search for.</param>
		/// <param name="Number">The resource number to search for.</param>
		/// <returns>TRUE if the resource was found or FALSE if the resource was not found.</returns>
		public virtual bool Find( uint Type, uint Number )
		{ // Start of Find()
			// This overload never takes a lock; use the three-argument overload to lock the match.
			return Find( Type, Number, false );
		} // End of Find()

		/// <summary>
		/// Finds a resource in the cache matching the type and number (ID) of the resource, optionally set a resource lock.
		/// </summary>
		/// <param name="Type">The resource type number to search for.</param>
		/// <param name="Number">The resource number name to search for.</param>
		/// <param name="SetLock">A true value locks the resource, false doesn't.</param>
		/// <returns>TRUE if the resource was found or FALSE if the resource was not found.</returns>
		public virtual bool Find( uint Type, uint Number, bool SetLock )
		{ // Start of Find()
			bool ret;
			// On success the handle points at the match, so GetData, GetName and the other getters
			// then read that resource.
			CTDBRET	derr = ctdb.FindResource( m_resource, Type, Number, SetLock ); 
			if( derr == CTDBRET.NO_ERROR )
				ret = true;
			else if( derr == CTDBRET.NOT_FND )
				ret = false;
			else
				throw new CTException( Convert.ToInt32( derr ), "Error finding resource by type and number", __FILE__, __LINE__ );
			return ret;
		} // End of Find()

		/// <summary>
		/// Finds a resource by name in the cache. No lock.
		/// </summary>
		/// <param name="Name">The resource name to search for.</param>
		/// <returns>TRUE if the resource was found or FALSE if the resource was not found.</returns>
		public virtual bool Find( string Name )
		{ // Start of Find()
			// This overload never takes a lock; use the two-argument overload to lock the match.
			return Find( Name, false );
		} // End of Find()

		/// <summary>
		/// Finds a resource by name in the cache, optionally set a resource lock.
		/// </summary>
		/// <param name="Name">The resource name to search for.</param>
		/// <param name="SetLock">A true value locks the resource, false doesn't.</param>
		/// <returns>TRUE if the resource was found or FALSE if the resource was not found.</returns>
		public virtual bool Find( string Name, bool SetLock )
		{ // Start of Find()
			bool ret;
			// Name lookup; NOT_FND gives false exactly as the type-and-number search does.
			CTDBRET	derr = ctdb.FindResourceByName( m_resource, Name, SetLock ); 
			if( derr == CTDBRET.NO_ERROR )
				ret = true;
			else if( derr == CTDBRET.NOT_FND )
				ret = false;
			else
				throw new CTException( Convert.ToInt32( derr ), "Error finding resource by name", __FILE__, __LINE__ );
			return ret;
		} // End of Find()

		/// <summary>
		/// Function checks a resource handle to see if a resource lock has been set.
		/// </summary>
		/// <returns>TRUE if the resource has been locked, otherwise FALSE.</returns>
		public virtual bool IsLocked()
		{ // Start of IsLocked()
			// This value is returned without any error check, so a failure in the engine call
			// cannot be told apart from an unlocked resource.
			return ctdb.IsResourceLocked( m_resource );
		} // End of IsLocked()

		/// <summary>
		/// Gets the current resource type.
		/// </summary>
		/// <returns>The current resource setting of the resource handle.</returns>
		public virtual uint GetType()
		{ // Start of GetType()
			// This method hides object.GetType, which takes no arguments, with a different return
			// type. Code that calls GetType through an object reference gets the runtime Type, not
			// this resource type.
			return ctdb.GetResourceType( m_resource );
		} // End of GetType()

		/// <summary>
		/// Sets the resource type.
		/// </summary>
		/// <param name="Type">A type number to identify the type of resource.</param>
		public virtual void SetType( uint Type )
		{ // Start of SetType()
			CTDBRET	ret = ctdb.SetResourceType( m_resource, Type );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Error setting resource type", __FILE__, __LINE__ );
		} // End of SetType()

		/// <summary>
		/// Gets the current resource number.
		/// </summary>
		/// <returns>The current resource number setting of the resource handle.</returns>
		public virtual uint GetNumber()
		{ // Start of GetNumber()
			// Returned without an error check, so the value is read straight from the handle.
			return( ctdb.GetResourceNumber( m_resource ) );
		} // End of GetNumber()

		/// <summary>
		/// Sets the resource number.
		/// </summary>
		/// <param name="number">A number to identify the resource object.</param>
		public virtual void SetNumber( uint number )
		{ // Start of SetNumber()
			CTDBRET	ret = ctdb.SetResourceNumber( m_resource, number ); 
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Error setting resource number", __FILE__, __LINE__ );
		} // End of SetNumber()

		/// <summary>
		/// Gets the current resource name.
		/// </summary>
		/// <returns>The current resource name setting of the resource handle.</returns>
		public virtual string GetName()
		{ // Start of GetName()
			// Returned without an error check; the result is whatever the interop layer produces
			// for this handle.
			return ctdb.GetResourceName( m_resource );
		} // End of GetName()

		/// <summary>
		/// Sets the resource name.
		/// </summary>
		/// <param name="Name">A name string to identify the resource object.</param>
		public virtual void SetName( string Name )
		{ // Start of SetName()
			CTDBRET	ret = ctdb.SetResourceName( m_resource, Name ); 
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Error setting resource name", __FILE__, __LINE__ );
		} // End of SetName()

		/// <summary>
		/// Gets the resource data length.
		/// </summary>
		/// <returns>The length of the resource data. </returns>
		public virtual int GetDataLength()
		{ // Start of GetDataLength()
			// Length in bytes of the data currently held by the handle.
			return ctdb.GetResourceDataLength( m_resource );
		} // End of GetDataLength()

		/// <summary>
		/// Gets the resource data.
		/// </summary>
		/// <returns>A reference to the resource data.</returns>
		public virtual byte[] GetData()
		{ // Start of GetData()
			// The length is read first so that the buffer is sized exactly; for example, 48 bytes
			// of data produce a 48-byte array.
			int	length = ctdb.GetResourceDataLength( m_resource );
			byte[] data = new byte[length];
			// The return code of this call is ignored. If the copy fails, the caller still
			// receives the zero-filled array allocated just above.
			ctdb.GetResourceData( m_resource, data, length );
			return data;
		} // End of GetData()

		/// <summary>
		/// Sets the resource data.
		/// </summary>
		/// <param name="Data">A reference to the resource data.</param>
		public virtual void SetData( byte[] Data )
		{ // Start of SetData()
			// Sets the in-memory data on the handle. Add or Update decides whether that data
			// reaches the cache or the database.
			CTDBRET	ret = ctdb.SetResourceData( m_resource, Data );
			if( ret != CTDBRET.NO_ERROR )
				throw new CTException( Convert.ToInt32( ret ), "Error setting resource data", __FILE__, __LINE__ );
		} // End of SetData()
	} // End of class CTResource
} // End of namespace TorraTra.VeltalinDb
