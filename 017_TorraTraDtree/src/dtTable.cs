/*
 * A designer-hostable table component built on CTTable that binds to either a dtDatabase or a
 * dtSession, keeps a snapshot of its schema for design time, and wraps opening with hooks and a
 * retry for corrupt files. Database and Session exclude each other: setting either one to a
 * non-null value clears the other, and any non-Standard Type clears Database. FixHandle allocates
 * the native table handle under whichever owner is set; Open and EndInit call it until it
 * succeeds. GetSchema opens the table only long enough to copy its fields and indexes into Schema.
 * CreateTempTable rebuilds a Temp table from Schema inside a transaction.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using TorraTra.Dtree.Design;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	[
	ToolboxBitmap(typeof(TableDesigner),"Icons.table.ico"),
	Description("A CTTable object that contains Data"),
	Designer(typeof(TableDesigner)),
	DefaultProperty("Database")
	]
	public sealed class dtTable : global::TorraTra.VeltalinDb.CTTable,IComponent,ISupportInitialize
	{
		#region events

		public event EventHandler Disposed;

		/// <summary>
		/// Receives a success flag and the exception; on success the exception is a CTException
		/// constructed with code 0.
		/// </summary>
		public delegate void AfterOpenHandler(dtTable table,OpenEventArgs e);

		/// <summary>
		/// Returning false cancels Open, which then returns false. When several handlers are
		/// attached, only the last handler's return value counts.
		/// </summary>
		public delegate bool BeforeOpenHandler(dtTable table);

		[
		Category("_DT-Hooks"),
		Description("Occurs before Opening a Table.")
		]
		public event BeforeOpenHandler BeforeOpen;

		[
		Category("_DT-Hooks"),
		Description("Occurs after Opening a Table.")
		]
		public event AfterOpenHandler AfterOpen;

		[
		Browsable(false),
		]
		public System.ComponentModel.ISite Site
		{
			get {return m_curSite;}
			set {m_curSite = value;}
		}
		/// <summary>
		/// Set by the designer host. Its DesignMode decides whether EndInit loads the schema and
		/// whether FixHandle exits the application.
		/// </summary>
		ISite m_curSite = null;

		#endregion

		#region properties

		dtDatabase m_Db;
		dtSession m_Session;
		string m_TableName;
		bool m_IsHuge;
		string m_Instance;
		string m_Path="";
		OPEN_MODE m_OpenMode = OPEN_MODE.NORMAL_OPEN;
		TABLETYPE m_Type = TABLETYPE.Standard;
		dtTableSchema m_Schema = new dtTableSchema();
		/// <summary>
		/// True between BeginInit and EndInit; it stops the TableName setter from reloading the
		/// schema while the designer restores properties.
		/// </summary>
		bool initializing = false;
		/// <summary>
		/// Set once FixHandle has allocated the table handle under the Database or Session; Open
		/// and EndInit check it before calling FixHandle.
		/// </summary>
		internal bool IsHandleFixed = false;
		bool disposed = false;
		/// <summary>
		/// padChar, dlmChar and hasRowId are refreshed at the end of a normal successful Open.
		/// </summary>
		internal sbyte padChar;
		internal sbyte dlmChar;
		internal bool hasRowId = false;

		public String Instance
		{
			get { return m_Instance; }
			set { m_Instance=value;
			}
		}
		internal String OldDb = null;




/// <summary>
/// Sets the Database for the Table
/// </summary>
		[
		Category("_DT-Data"),
		DefaultValue(null),
		Description("The Database that holds the Table."),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public dtDatabase Database
		{
			get {return m_Db;}
			// Only a change has any effect. Assigning a non-null database forces Type back to
			// Standard and drops Session; assigning null leaves Type and Session as they are.
			set 
			{
				if (m_Db!=value) 
				{
					m_Db=value;
					if (value!=null)
					{
						Type = dtTable.TABLETYPE.Standard;
                        m_Session = null;
					}
				}
			}
		}
/// <summary>
/// Sets the Session to use for the Table
/// </summary>
		[
		Category("_DT-Data"),
		DefaultValue(null),
		Description("The Session to use for this Table."),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public dtSession Session
		{
			get {return m_Session;}
			// A non-null session clears Database directly, without the Type reset that the
			// Database setter performs; assigning null leaves Database unchanged.
			set 
			{
				if(m_Session!=value) 
				{
					m_Session=value;
					if (value!=null) m_Db=null;
				}
			}
		}
/// <summary>
/// Sets the Path to the Table (disabled if Database)
/// </summary>
		[
		Category("_DT-Data"),
		Description("The Path for this Table (valid only if Database = (none)."),
		System.ComponentModel.Editor(typeof(TablePathEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public String Path
		{
			get {return m_Path;}
			// Ignores equal values; otherwise it stores the path and calls base.SetPath, bypassing
			// the override below.
			set 
			{
				if (m_Path != value) 
				{
					m_Path = value;
					base.SetPath(value);
				}
			}
		}

		/// <summary>
		/// The designer writes Path only when no Database is set and the path is not empty.
		/// </summary>
		bool ShouldSerializePath()
		{
			if (m_Db != null || m_Path == "") return false;
			return true;
		}

/// <summary>
/// Gets and Sets the Table Name
/// </summary>
		[
		Category("_DT-Data"),
		Description("The Table Name."),
		MergableProperty(false),
		RefreshProperties(RefreshProperties.Repaint),
		TypeConverter(typeof(TableNameConverter))
		]
		public String TableName
		{
			get {return m_TableName;}
			// A changed name clears Fields and Indexes and reloads them from storage, but only
			// outside BeginInit/EndInit and only for Standard tables. The clearing is required
			// because GetSchema does nothing while Fields is non-empty. Temp and BTR_OPEN tables
			// keep their designed Schema.
			set {
				if (m_TableName != value)
				{
					m_TableName = value;
					if (!initializing && Type == TABLETYPE.Standard)
					{
						Schema.Fields.Clear();
						Schema.Indexes.Clear();
						GetSchema();
					}
				}
			}
		}
/// <summary>
/// Gets and Sets the mode for this Table
/// </summary>
		[
		Category("_DT-Parameters"),
		DefaultValue(OPEN_MODE.NORMAL_OPEN),
		Description("The Table Open Mode."),
		MergableProperty(false)
		]
		public OPEN_MODE OpenMode
		{
			get {return m_OpenMode;}
			set {
				m_OpenMode = value;
			}
		}
/// <summary>
/// Gets and Sets the Table Type
/// </summary>
		[
		Category("_DT-Behavior"),
		DefaultValue(TABLETYPE.Standard),
		Description("The Table Type."),
		MergableProperty(false),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public TABLETYPE Type
		{
			get {return m_Type;}
			// Any non-Standard type drops Database and, when dtApp returns a logged session whose
			// IsClient is true, adopts it as Session; otherwise the current Session stays. Setting
			// Standard changes nothing else.
			set 
			{
				m_Type = value;
				if (m_Type != TABLETYPE.Standard) 
				{
					m_Db = null;
					dtSession s = dtApp.GetLoggedSession();
					if (s != null && s.IsClient)
						m_Session = s;
				}
			}
		}
/// <summary>
/// Gets and Sets the Table Schema - To be used only in Design mode
/// </summary>
		[
		Category("_DT-Design"),
		Description("The Table Schema."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		MergableProperty(false)
		]
		public dtTableSchema Schema
		{
			get {return m_Schema;}
			set {m_Schema = value;}
		}

		/// <summary>
		/// Standard tables are not serialized because GetSchema reads their schema back from
		/// storage; other types keep the designed schema, which CreateTempTable uses for Temp
		/// tables.
		/// </summary>
		bool ShouldSerializeSchema()
		{
			if (Type == TABLETYPE.Standard) return false;
			return true;
		}
/// <summary>
/// Gets and Sets the Field - Datafile is Huge (8gb or leter)
/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool IsHuge
		{
			get {return m_IsHuge;}
			set {m_IsHuge=value;}
		}

		#endregion

		#region constructor, distructors, operators

		/// <summary>
		/// The base starts on a new CTSession of its own; FixHandle later frees that table handle
		/// and allocates one from the bound Database or Session.
		/// </summary>
		public dtTable() : base(new CTSession()) {}

		#endregion

		#region methods

		public bool Open() 
		{
			return Open(m_TableName,m_OpenMode);
		}
		public bool Open(OPEN_MODE mode) 
		{
			return Open(m_TableName,mode);
		}

		/// <summary>
		/// Returns false without a message when the table is already active, when BeforeOpen vetoes
		/// the open, or when no active session can be obtained.
		/// </summary>
		public bool Open(string name, OPEN_MODE mode)
		{
			if (IsActive()) return false;

			dtSession session=null;
			if (!IsHandleFixed) FixHandle();

			// The session comes from Database when one is set, otherwise from Session; it is
			// logged on here, and the database is connected, if either is not yet active.
			if (Database != null) session = this.Database.Session;
			else if (Session != null) session = Session;
		
			if (session != null && !session.IsActive()) session.Logon();
			if (Database != null && !Database.IsActive()) Database.Connect();
		
			String oName = name;
		
			if (!IsHandleFixed) FixHandle();
			if (BeforeOpen != null)
				if (!BeforeOpen(this)) return false;

			if (session != null && session.IsActive())
			{
				try
				{
					// m_TableName takes the requested name before opening, so a later Open() and
					// CreateTempTable both use this name.
					m_TableName = name;
					// A Temp table is dropped and rebuilt from Schema on every Open.
					if (Type == TABLETYPE.Temp) CreateTempTable();
					if (Database == null)
					{
						// The stored path is applied only when no Database is set.
						if (m_Path.Length > 0) this.SetPath(m_Path);
					}

					base.Open(oName,mode);                
					if (AfterOpen != null) AfterOpen(this,new OpenEventArgs(true,new CTException(0)));

				}
				catch (CTException e)
				{
					// Error 14 is reported to the user as a corrupt table, and the open is retried
					// with VERIFY_OPEN added to the requested mode. This path returns true
					// directly, so hasRowId and the pad characters are not refreshed.
					if (e.GetErrorCode() == 14)
					{
						try
						{
							dtError.Show(dtError.GetError("Table") + " " + TableName + " " + dtError.GetError("Table_Corrupt"));
							base.Open(oName,OPEN_MODE.VERIFY_OPEN|mode);
							if (AfterOpen != null) AfterOpen(this,new OpenEventArgs(true,new CTException(0)));
							return true;
						}
						catch (CTException e1)
						{
							// When an AfterOpen handler exists, it receives the failure instead of
							// the user seeing a message.
							if (AfterOpen != null) AfterOpen(this,new OpenEventArgs(false,e1));
							else dtError.Show(e1);
							return false;
						}
					}
					if (AfterOpen != null) AfterOpen(this,new OpenEventArgs(false,e));
					else dtError.Show(e);
					return false;
				}
				hasRowId = HasRowid();
				GetPadChar(out padChar, out dlmChar);
				return true;                
			}
			return false;
		}

		/// <summary>
		/// Keeps m_Path in step with paths set through the base API, so the Path property and
		/// ShouldSerializePath see them.
		/// </summary>
		public override void SetPath(string Path)
		{
			base.SetPath(Path);
			m_Path = Path;

		}

		public dtSession GetSession()
		{
			if (Database != null) return Database.Session;
			return Session;
		}
	
		/// <summary>
		/// Does nothing unless Type is Temp. It begins its own transaction, with keep-lock mode
		/// NEED_LOCKS, only when none is active, and it restores the previous keep-lock mode after
		/// commit or abort. Inside a caller's transaction it neither commits nor aborts.
		/// </summary>
		public void CreateTempTable()
		{
			bool startTrans = false;
			if (Type == TABLETYPE.Temp)
			{
				KEEP_MODE bckp_kMode = GetKeepLock();
				try
				{
					if (!IsTransActive())
					{
						SetKeepLock(KEEP_MODE.NEED_LOCKS);
						Begin();
						startTrans = true;
					}
					SetPath(m_Path);
					try
					{
						// Opening and then removing the table deletes any existing copy; error 12
						// at this step is ignored, and any other error goes to the outer handler.
						base.Open(m_TableName,OPEN_MODE.NORMAL_OPEN);
						Remove();
					}
					catch (CTException e1)
					{
						if (e1.GetErrorCode() != 12) throw;
					}
					foreach (dtSchemaField f in Schema.Fields)
					{
						// Each field is added with its stored type and length, and then its null
						// flag, scale and precision are set.
						CTField ff = AddField(f.Name,f.Type,f.Length);
                        ff.SetNullFlag(f.NullFlag);
						ff.SetScale(f.Scale);
						ff.SetPrecision(f.Prec);
					}
					foreach (dtSchemaIndex i in Schema.Indexes)
					{
						AddIndex(i.Name,i.Type,i.Dup,i.Null);
						// Segments are looked up again by index name, so with duplicate index
						// names both passes add the first index's segments.
						foreach (dtSchemaSegment s in Schema.Indexes[i.Name].Segments)
						{
							SEG_MODE mode = s.Mode;
							if (s.Desc) mode = mode|SEG_MODE.DESCENDING_SEG;
							AddSegment(i.Name,s.Name,mode);
						}
					}
					SetPath(m_Path);
					Create(TableName,CREATE_MODE.NORMAL);
				}
				catch (CTException e)
				{
					// On failure, a transaction begun here is aborted and startTrans is cleared so
					// the commit below is skipped. The error is shown rather than rethrown, so
					// Open still goes on to base.Open.
					if (startTrans)
					{
						Abort();
						SetKeepLock(bckp_kMode);
						startTrans = false;
					}
					dtError.Show(e,"Create Table");
				}
				if (startTrans)
				{
					Commit();
					SetKeepLock(bckp_kMode);
				}
			}
		}

		/// <summary>
		/// Base disposal runs only once, but Disposed is raised on every call.
		/// </summary>
		public void Dispose()
		{
			if (!disposed)
			{
				base.Dispose();
				disposed=true;
			}
			if (Disposed!=null) Disposed(this,EventArgs.Empty);

		}


		#region ISupportInitialize
		
		void ISupportInitialize.BeginInit()
		{
			initializing = true;	
		}

		/// <summary>
		/// Binds the handle if needed, ends initialization, and then loads the schema only in
		/// design mode and only if a handle could be bound.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			bool shouldGet=true;

			if (!IsHandleFixed) shouldGet = FixHandle();
			initializing = false;
			if (shouldGet && m_curSite != null && m_curSite.DesignMode) GetSchema();
		}
		#endregion
		
		/// <summary>
		/// Frees the current table handle and allocates a new one under the Database (fixing the
		/// database's own handle first) or else under the Session. With neither, it shows a
		/// message, sets a zero handle and returns false, and it exits the application when a site
		/// is present and not in design mode.
		/// </summary>
		internal bool FixHandle()
		{
			if (Database != null) 
			{
				if (!m_Db.IsHandleFixed) m_Db.FixHandle();
				ctdb.FreeTable(GetHandle());
				SetHandle(ctdb.AllocTable(m_Db.GetHandle()));
				IsHandleFixed=true;
			} 
			else if (Session != null) 
			{
				ctdb.FreeTable(GetHandle());
				SetHandle(ctdb.AllocTable(m_Session.GetHandle()));
				IsHandleFixed=true;
			} 
			else 
			{
				MessageBox.Show("Table "+m_TableName+" has no Session nor Database","Error");
				SetHandle(IntPtr.Zero);
				if (m_curSite != null && !m_curSite.DesignMode) Application.Exit();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Scans the site's container for dtTextBox, dtComboBox and dtCheckBox controls. It counts
		/// those with no Table, and those bound to this table whose SelfCheck fails after this
		/// table is opened. It lists all problems in one message and returns the count, or 1 after
		/// a CTException. Requires Site to be set.
		/// </summary>
		int TestControls(bool openSession)
		{
			try
			{
				ArrayList problems = new ArrayList();
				ComponentCollection comps = m_curSite.Container.Components;
				int cont = 0;
				foreach (object o in comps) 
				{
					if (o is dtTextBox || o is dtComboBox || o is dtCheckBox) 
					{
						if (openSession && m_Db != null && m_Db.Session != null && !m_Db.Session.IsActive())
						{
							m_Db.Session.Logon();
						}
						if (openSession && !Database.IsActive())
						{
							Database.Connect();
						}
						if (o is dtTextBox) 
						{
							dtTextBox tb = (dtTextBox) o;
							if (tb.Table == null) 
							{
								cont++;
								problems.Add(tb.Site.Name + " - " + tb.Field);
							} 
							else if (tb.Table == this) 
							{
								Open(this.TableName,OPEN_MODE.NORMAL_OPEN);
								if (!tb.SelfCheck()) 
								{
									cont++;
									problems.Add(tb.Site.Name + " - " + tb.Field);
								}
							}
						} 
						else if (o is dtComboBox) 
						{
							dtComboBox cb = (dtComboBox) o;
							if (cb.Table == null) 
							{
								cont++;
								problems.Add(cb.Site.Name + " - " + cb.Field);
							} 
							else if (cb.Table == this) 
							{
								this.Open(this.TableName,OPEN_MODE.NORMAL_OPEN);
								if (!cb.SelfCheck()) 
								{
									cont++;
									problems.Add(cb.Site.Name + " - " + cb.Field);
								}
							}
						} 
						else if (o is dtCheckBox) 
						{
							dtCheckBox chb = (dtCheckBox) o;
							if (chb.Table == null) 
							{
								cont++;
								problems.Add(chb.Site.Name + " - " + chb.Field);
							} 
							else if (chb.Table == this) 
							{
								this.Open(this.TableName,OPEN_MODE.NORMAL_OPEN);
								if (!chb.SelfCheck()) 
								{
									cont++;
									problems.Add(chb.Site.Name + " - " + chb.Field);
								}
							}
						}
					}
				}
				// Closes the table that the checks above opened; the finally block closes it again
				// if an exception left it open.
				if (IsActive()) this.Close();
				
				if (cont > 0)
				{
					string lst = "";
					foreach (String p in problems) 
						lst+= p + "\n";
					dtError.Show("The following Controls have invalid parameters :\n\n" + lst);
				}
				return cont;
			} 
			catch (CTException e) 
			{
				dtError.Show(e);
			} 
			finally 
			{
				if (IsActive()) this.Close();
			}
			return 1;
		}

		/// <summary>
		/// Returns 0 when the table name is found in the database and every bound control passes,
		/// -1 when any control fails, and 1 when the name is null or not found, the database has no
		/// session, or a CTException occurs. Requires Database to be set.
		/// </summary>
		internal int SelfCheck()
		{
			try
			{
				if (m_Db.Session != null) 
				{
					StringBuilder name = new StringBuilder(256);
					if (m_TableName != null && m_Db.FindTable(m_TableName,name))
					{
						if (TestControls(false) > 0) return -1;
						return 0;
					}
					return 1;
				}
			}
			catch (CTException e)
			{
				dtError.Show(e);
			}
			return 1;
		}

		/// <summary>
		/// Returns true without doing anything when neither Database nor Session is set, or when
		/// the table is not Standard, or when Fields already has entries.
		/// </summary>
		public bool GetSchema()
		{
			if (m_Db != null || m_Session != null)
			{
				bool sessionConnected = false;
				bool dbConnected = false;
				
				bool opened = false;

				if (Type == TABLETYPE.Standard && Schema.Fields.Count == 0)
				{
					try
					{
						// When the table is not open yet, it logs on, connects and opens only as
						// needed, and records which of these it did so the finally block undoes
						// exactly those. A table that was already open is read as it is and left
						// open.
						if (!IsActive())
						{
							if (Database != null && Database.Session != null && !Database.Session.IsActive())
							{
                                Database.Session.Logon();
								sessionConnected = true;
							}
							if (Database != null && !Database.IsActive())
							{
							    Database.Connect();
								dbConnected = true;
							}
							
							if (Database == null)
							{
								// A session-bound table gets a fresh handle under the session
								// before it is opened.
								ctdb.FreeTable(GetHandle());
								SetHandle(ctdb.AllocTable(m_Session.GetHandle()));
								if (!m_Session.IsActive())
								{
									m_Session.Logon();
									sessionConnected = true;
								}
							}
							
							// A failed Open returns false, but the finally block still logs out
							// any session this method logged on.
							if (!Open()) return false;
							opened=true;
						}

						//Added to check if the Data File is Huge
						CREATE_MODE mode = GetCreateMode();
						// IsHuge is set when the create mode includes LARGE_FILE_ENABLED; it is
						// not cleared otherwise.
						if ((mode & CREATE_MODE.LARGE_FILE_ENABLED) == CREATE_MODE.LARGE_FILE_ENABLED)
							IsHuge = true;

						int fieldCount = GetFieldCount();
						Schema.Fields.Clear();
						for (int cont=0;cont<fieldCount;cont++)
						{
							CTField f = GetField(cont);
                
							String name = f.GetName();
							FIELD_TYPE fType = f.GetCTType();
							int len = f.GetLength();
							int prec = f.GetPrecision();
							int scale = f.GetScale();
							bool nullable = f.GetNullFlag();
							Schema.Fields.Add(new dtSchemaField(name,fType,len,prec,scale,nullable,f.IsNumeric()));            
				
						}
						int indexCount = GetIndexCount();
						this.Schema.Indexes.Clear();
						for (int cont=0;cont<indexCount;cont++)
						{
							CTIndex index = GetIndex(cont);
							String iName = index.GetName();
							Schema.Indexes.Add(new dtSchemaIndex(iName,index.GetKeyType(),index.GetKeyLength(),index.GetDuplicateFlag(),index.GetNullFlag()));
							int segCount = index.GetSegmentCount();
							for (int cont2=0;cont2<segCount;cont2++)
							{
								CTSegment segment = index.GetSegment(cont2);
								String segName;
								// A segment whose field name cannot be resolved is listed under
								// its partial field name with " (?)" appended.
								try
								{
									segName = segment.GetFieldName();
								}
								catch (CTException)
								{
									segName = segment.GetPartialFieldName() + " (?)";
								}
								SEG_MODE sMode = segment.GetMode();
								bool desc = false;
								if ((sMode & SEG_MODE.DESCENDING_SEG) == SEG_MODE.DESCENDING_SEG)
									desc = true;
								// The full mode, including DESCENDING_SEG, is stored alongside
								// Desc.
								Schema.Indexes[iName].Segments.Add(new dtSchemaSegment(segName,segment.GetMode(),desc));

							}
							
							
						}
					}
					catch (CTException e)
					{
						dtError.Show(e);
						return false;
					}
					finally 
					{
						if (opened && IsActive()) Close();
						if (dbConnected && m_Db.IsActive()) m_Db.Disconnect();
						if (sessionConnected) 
						{
                            // Logs out the database's session when a Database is set, otherwise
                            // Session, matching whichever one was logged on above.
                            if (m_Db != null) m_Db.Session.Logout();
                            else m_Session.Logout();
						}

                    }
				}
			}
			return true;
		}
		#endregion

		#region nested classes

		/// <summary>
		/// Carries the result flag and the error passed to AfterOpen; on success ex is a
		/// CTException with code 0.
		/// </summary>
		public sealed class OpenEventArgs : EventArgs
		{
			public bool result;
			public CTException ex;

			public OpenEventArgs(bool result, CTException ex)
			{
				this.result = result;           
				this.ex = ex;
			}
		}

		/// <summary>
		/// Standard tables read their schema from storage and Temp tables are rebuilt from Schema
		/// on each Open; here BTR_OPEN is handled only as a non-Standard type.
		/// </summary>
		public enum TABLETYPE
		{
			Standard,
				Temp,
				BTR_OPEN
		}

		#endregion
	}
}
