/*
 * Wraps a CTDatabase as a designer component bound to a dtSession and a database name. Connect
 * runs the BeforeConnect hook, which can cancel, and connects only when the session is active and
 * a name is set. It reports the outcome through AfterConnect or dtError. In the designer,
 * GetTables fills TableNames by logging on if needed, re-creating the database handle when
 * inactive and walking the table list; SelfCheck and TestTables check the dtTable components of
 * the same container. Between BeginInit and EndInit the initializing flag holds back name resets
 * and table reloads, and EndInit rebinds the handle to the session through FixHandle.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;

using TorraTra.VeltalinDb;
using TorraTra.Dtree.Design;

namespace TorraTra.Dtree
{
[Description ("A CTDatabase object that contains Tables"), DefaultProperty ("Session"), DesignerAttribute(typeof(DatabaseDesigner), typeof(System.ComponentModel.Design.IDesigner)), ToolboxBitmap (typeof (DatabaseDesigner), "Icons.db.ico")]
	public sealed class dtDatabase : CTDatabase, IComponent, System.ComponentModel.ISupportInitialize
	{
		#region Declarations
		/// <summary>
		/// Designer site; GetTables and TestTables reach the other components through its
		/// container.
		/// </summary>
		ISite m_curSite = null;

		dtSession	m_Session			= null;

		string		m_DbName			= null;
		string		m_Instance			= null;

		bool		m_showSystemTables	= false;
		bool		initializing = false;

		/// <summary>
		/// Filled by GetTables, which only acts in design mode.
		/// </summary>
		ArrayList tableNames = new ArrayList();

		/// <summary>
		/// Set once FixHandle has allocated a handle on the assigned session; EndInit skips
		/// FixHandle when it is already set.
		/// </summary>
		internal bool IsHandleFixed = false;

		#endregion

		#region Event Implementation
		private EventHandler	m_Disposed;
		/// <summary>
		/// Standard Disposed event
		/// </summary>
		public event EventHandler Disposed
		{
			// The synchronized add and remove lock on the instance, so concurrent subscriptions do
			// not lose delegates.
			[MethodImplAttribute (MethodImplOptions.Synchronized)]
			add 
			{
				m_Disposed = (EventHandler)Delegate.Combine (m_Disposed, value);
			}
			[MethodImplAttribute (MethodImplOptions.Synchronized)]
			remove 
			{
				m_Disposed = (EventHandler)Delegate.Remove (m_Disposed, value);
			}
		}

		public sealed class ConnectEventArgs : EventArgs
		{
			/// <summary>
			/// True when the connect succeeded. ex carries a CTException built with 0 on success,
			/// or the thrown exception on failure.
			/// </summary>
			public bool result;
			public CTException ex;

			public ConnectEventArgs (bool result, CTException ex)
			{
				this.result = result;
				this.ex = ex;
			}
		}




		///<summary>
		/// The delegate for the BeforeConnectHook; handles Database Connection Events.
		///</summary>
		public delegate bool BeforeConnectHandler (dtDatabase dB);
		private BeforeConnectHandler			m_BeforeConnect;
		/// <summary>
		/// Occurs before a Database (a group of Tables) is connected.
		/// </summary>
		[Category ("_DT-Hooks"), Description ("Occurs before Connecting to a Database.")]
		public event BeforeConnectHandler BeforeConnect
		{
			[MethodImplAttribute (MethodImplOptions.Synchronized)]
			add 
			{
				m_BeforeConnect = (BeforeConnectHandler)Delegate.Combine (m_BeforeConnect, value);
			}
			[MethodImplAttribute (MethodImplOptions.Synchronized)]
			remove 
			{
				m_BeforeConnect = (BeforeConnectHandler)Delegate.Remove (m_BeforeConnect, value);
			}
		}

		///<summary>
		/// The delegate for the AfterConnectHook; handles Database Connection Events.
		///</summary>
		public delegate void AfterConnectHandler (dtDatabase dB, ConnectEventArgs e);
		private AfterConnectHandler				m_AfterConnect;

		/// <summary>
		/// Occurs after a Database (a group of Tables) is connected..
		/// </summary>
		[Category ("_DT-Hooks"), Description ("Occurs after Connecting to a Database.")]
		public event AfterConnectHandler AfterConnect
		{
			[MethodImplAttribute (MethodImplOptions.Synchronized)]
			add 
			{
				m_AfterConnect = (AfterConnectHandler)Delegate.Combine (m_AfterConnect, value);
			}
			[MethodImplAttribute (MethodImplOptions.Synchronized)]
			remove 
			{
				m_AfterConnect = (AfterConnectHandler)Delegate.Remove (m_AfterConnect, value);
			}
		}


		#endregion

		#region properties

		/// <summary>
		/// Gets or Sets the component container
		/// </summary>
		[Browsable (false)]
		public ISite Site
		{
			get {return m_curSite;}
			set {m_curSite = value;}
		}


		/// <summary>Session to use for Database</summary>
		[Category ("_DT-Data"), Description ("The Session to use for the Database."), RefreshProperties (RefreshProperties.Repaint)]
		public dtSession Session
		{
			get { return m_Session; }
			set
			{
				// Changing the session outside initialization clears the name, so a name chosen
				// for the old session is not connected against the new one. During loading, both
				// values are kept as deserialized.
				if (m_Session != value)
				{
					m_Session = value;
					if (!initializing) // important for loading designer
					{
						m_DbName = null; // so we dont try to connect to the database and crash
					}
				}
			}
		}

		/// <summary>Database Name of Database</summary>
		[Category ("_DT-Data"), Description ("The Database Name."), TypeConverter (typeof (Design.DbNameConverter))]
		[MergableProperty (false)]
		public string DatabaseName
		{
			get {return m_DbName;}
			set
			{
				if (m_DbName != value)
				{
					m_DbName = value;
					// In the designer, a new name immediately reloads the table list.
					if (!initializing && m_curSite != null)
					{
						if (m_curSite.DesignMode)
						{
							GetTables();
						}
					}
				}
			}
		}


		/// <summary>Flag to say whether to show System Tables in the Explorer</summary>
		[Category ("_DT-Behavior"), Description ("Show System Tables. \n(Valid for SQL server only.)"), DefaultValue (false)]
		public bool ShowSystemTables { get { return m_showSystemTables; } set {m_showSystemTables = value; if (!initializing) GetTables();} }

		#endregion

		/// <summary>
		/// Loaded on first read; when no tables qualify, the list stays empty and every read calls
		/// GetTables again.
		/// </summary>
		[Browsable (false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public ArrayList TableNames
		{
			get 
			{
				if (tableNames.Count == 0)
					GetTables();
				return tableNames;
			}
		}

		public string Instance
		{
			get {return m_Instance;}
			set {m_Instance = value;}
		}

		#region constructors
		/// <summary>
		/// The base starts with its own new CTSession; FixHandle later moves the handle to the
		/// assigned session.
		/// </summary>
		public dtDatabase (): base (new CTSession ())
		{
		}
		#endregion


	    public void Connect() {

		    // The hook cancels the connection by returning false; with several handlers, only the
		    // last one's return value decides.
		    if (m_BeforeConnect != null) {
			    if (! m_BeforeConnect(this)) {
				    return;
			    }
		    }

		    try {
			    // Without an active session or a name, the call does nothing and AfterConnect is
			    // not raised.
			    if(null != m_Session && m_Session.IsActive() &&
				    null != m_DbName) {
				    base.Connect(m_DbName);
				    if(null != m_AfterConnect) {
					    m_AfterConnect(this, new ConnectEventArgs(true, new CTException(0)));
				    }
			    }
		    }
		    catch (CTException x) {
			    if(null != m_AfterConnect) {
				    m_AfterConnect(this, new ConnectEventArgs(false, x));
			    } else {
				    dtError.Show(x);
			    }
		    }

	    }



        bool disposed = false;
		#region Methods
		/// <summary>Dispose the object - overrides IComponent's Dispose method</summary>
		public new void Dispose ()
		{
			// The base is disposed only once, but Disposed is raised on every call.
			if (!disposed) {
				base.Dispose ();
                disposed = true;
			}	
			if (m_Disposed != null)
				m_Disposed (this, new EventArgs ());
		}

		internal void FixHandle()
		{
            if (m_Session != null)
            {
                // Frees the current handle and allocates a new one on the session's handle. With
                // no session, nothing changes and IsHandleFixed stays false.
                ctdb.FreeDatabase(GetHandle());
                SetHandle(ctdb.AllocDatabase(m_Session.GetHandle()));
                IsHandleFixed = true;
            } 
		}

		/// <summary>Perform a consistency check on Database and Tables.</summary>
		public int SelfCheck()
		{
			// Returns 0 when the database is found and every table passes, and -1 when TestTables
			// reports any failure or warning. It returns 1 when the database is not found or a
			// CTException was shown.
			StringBuilder unk = new StringBuilder (256);

			try
			{
				if (m_Session.FindDatabase (m_DbName, unk))
				{
					if (TestTables (false) != 0)	// could be missing login credentials
						return -1;			// all done
					return 0;		// nothing failed, all done
				}
				else
				{
					return 1;		// failed
				}	
			}
			catch (CTException cte)
			{
				dtError.Show (cte);
			}
			return 1;
		}

		internal void GetTables ()
		{
			bool originalLoginState = true;

			// Only runs in the designer with a session; otherwise the list is left as it was.
			if (m_curSite != null && m_curSite.DesignMode && m_Session != null)
			{
				tableNames.Clear();
				try
				{
					// A session that was not active is logged on here and logged out again in
					// finally.
					if (!m_Session.IsActive ())
					{
						m_Session.Logon ();
						originalLoginState = false;
					}

					if (m_Session.IsActive ())
					{                      
						// An inactive database gets a fresh handle on the session and connects.
						// Every dtTable in the container that uses this database is then marked
						// unfixed, so it rebinds to the new handle.
						if (!IsActive())
						{   
							ctdb.FreeDatabase(GetHandle());
							SetHandle (ctdb.AllocDatabase (m_Session.GetHandle ()));
							Connect();
                            
							// Now fix all other open tables to the
							// new database handle
							ComponentCollection array = m_curSite.Container.Components;
							foreach (Object item in array)
							{
								if (item is dtTable)
								{
									dtTable t = (dtTable)item;
									if (t.Database != null)
									{
										if (t.Database == this)
										{
											t.IsHandleFixed = false;
										} 
									}
								}
							}
						}
						StringBuilder unk = new StringBuilder (128);
						StringBuilder unk1 = new StringBuilder (256);
						if (FirstTable (unk, unk1))
						{
							do
							{
				
								string s = unk1.ToString (); 
								// The second buffer is searched for SQL_SYS; names whose entry
								// contains it are listed only when ShowSystemTables is true.
								int index = s.IndexOf ("SQL_SYS");
	
								if (m_showSystemTables)
									tableNames.Add (unk.ToString ());
								else if (!m_showSystemTables && index == -1) 
									tableNames.Add( unk.ToString ());

							} while (NextTable (unk, unk1));
						}
					}
				}
				catch (CTException cte)
				{
					dtError.Show (cte);
				}
				finally
				{
					if (!originalLoginState)
						m_Session.Logout ();
				}
			}
		}

		//Checks all the tables under this database for valid names and index settings
		// Will display those tables that have failed
		private int TestTables (bool openSession)
		{
			ArrayList stringList = new ArrayList ();
			int fails = 0;
			int warnings = 0;
			string work;
			int selfCheckVal;

			ComponentCollection array = m_curSite.Container.Components;
            
			foreach (Object item in array)
			{
				if (item is dtTable)
				{
					dtTable t = (dtTable)item; 
			
					// A table with neither a database nor a session counts as a failure and is
					// listed by name.
					if (t.Database == null && t.Session == null)
					{
						fails++;
						stringList.Add (t.Site.Name);
						continue;
					}

					if (t.Database == this)
					{
						// With openSession set, the session is logged on if needed and logged out
						// at the end if still active.
						if (openSession && !m_Session.IsActive ())
							m_Session.Logon ();

						if (!IsActive ())
						{
							Connect ();
						}
						// A SelfCheck result of 1 is a failure listed by name; -1 is a warning
						// that is only counted.
						selfCheckVal = t.SelfCheck ();
		
						if (selfCheckVal == 1)
						{
							fails++;
							stringList.Add (t.Site.Name);
						}
						else if (selfCheckVal == -1)
						{
							warnings++;
						}
					}
				}
			}
			if (openSession && m_Session.IsActive ())
				m_Session.Logout ();

			// All failed table names are shown in one message. The return is failures plus
			// warnings, so 0 means every table passed.
			if (fails > 0)
			{ 
				work = "";
				foreach (String item in stringList)
					work = work + item + "\n";
				dtError.Show ("The following Tables have invalid parameters :\n\n" + work);
			}
			return fails + warnings;
		}

        #endregion
		
#region interface ISupportInitialize
		void ISupportInitialize.BeginInit()
		{
			// While set, the Session setter keeps the database name, and the DatabaseName and
			// ShowSystemTables setters skip reloading tables.
			initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			// Binds the handle to the deserialized session before initialization ends, then loads
			// tables in the designer once the handle is fixed.
			if (!IsHandleFixed)
				FixHandle();
			
			initializing = false;
			if (m_curSite != null)
			{
				if (m_curSite.DesignMode)
					if (IsHandleFixed)
						GetTables();
			}
		}
#endregion
	}
}
