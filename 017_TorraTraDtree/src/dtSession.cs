/*
 * Wraps a CTSession as a designer-aware component that logs on to c-tree, either with its own
 * connection or by attaching to a session dtApp already holds. EndInit registers the session with
 * dtApp and hooks the owning form. On the form's Load it walks the control tree and hands itself
 * to bound controls, their edit items, maps, grid column controls and record relations. Logon
 * raises BeforeLogon, applies the session type and any advanced parameters that differ from their
 * defaults, and logs on with the designer or runtime password. dtStatusOptions holds four integer
 * option values for the normal, insert, delete and user states.
 */
namespace TorraTra.Dtree
{
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using TorraTra.VeltalinDb;
using TorraTra.Dtree.Design;
using System.Text;

	[ToolboxBitmap(typeof(SessionDesigner), "Icons.session.ico")]
	[Designer(typeof(SessionDesigner), typeof(IDesigner))]
	[DefaultProperty("ServerName")]
	[Description("A CTSession object that connects to c-tree")]
	public sealed class dtSession : CTSession, IComponent, IDisposable, ISupportInitialize
	{
		private const string c_ServerName  = "TORRATRAS";
		private const string c_SessionPath = ""; 

		public event EventHandler Disposed;

		/// <summary>
		/// Returning false from a handler cancels the logon, yet Logon still returns true;
		/// Attaching is true only on the attach path.
		/// </summary>
		public delegate bool BeforeLogonHandler (dtSession session, bool Attaching);
		[Description("Occurs before Logging on Data Source."),
		 Category("_DT-Hooks")]
		public event BeforeLogonHandler BeforeLogon;
		/// <summary>
		/// On success the handler receives result true with a CTException(0); on a failed direct
		/// logon it receives false and the thrown exception.
		/// </summary>
		public delegate void AfterLogonHandler (dtSession session, LogonEventArgs e);
		[Category("_DT-Hooks"),
		 Description("Occurs after Logging on Data Source.")]
		public event AfterLogonHandler AfterLogon;

		private string            m_Instance       = null;
		private System.Windows.Forms.Form m_Form   = null;

		[Browsable(false)]
		public System.ComponentModel.ISite Site
		{
			get
			{
				return m_curSite;
			}
			set
			{
				m_curSite = value;
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}
		/// <summary>
		/// Registration with dtApp always happens here, but the Load and Disposed hooks are added
		/// only if Form was set before EndInit. Child wiring waits for Load, when the form's
		/// controls exist.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			dtApp.AddSession(this);
			if (m_Form != null)
			{
				m_Form.Load     += new EventHandler(m_Form_Load);
				m_Form.Disposed += new EventHandler(m_Form_Disposed);
			}
		}
		private void m_Form_Disposed(object sender, EventArgs e)
		{
			dtApp.RemoveSession(this);
		}
		private void m_Form_Load(object sender, EventArgs e)
		{
			InitializeChilds();
		}

		/// <summary>
		/// A null site, together with AttachToSession, selects the attach path in both Logon and
		/// Logout.
		/// </summary>
		internal ISite m_curSite                   = null;
		private SESSION_TYPE m_SessionType         = SESSION_TYPE.STYPE_LOCAL;
		private string       m_UserName            = "ADMIN";
		private string       m_UserPassword        = "ADMIN";
		private string       m_DesignerPassword    = "ADMIN";
		private string       m_ServerName          = c_ServerName;
		private string       m_SessionPath         = c_SessionPath;
		/// <summary>
		/// Once set, direct logons are skipped and Logon returns false until ClearError resets it.
		/// </summary>
		private bool         logonFailed           = false;
		/// <summary>
		/// Filled once by GetDbNames in design mode; later calls return the cached list.
		/// </summary>
		private ArrayList    dbNames               = new ArrayList();
		public bool         IsClient               = false;
		internal ArrayList   activeRecords         = new ArrayList();
		private dtSessionAdvancedParams m_AdvancedParameters = new dtSessionAdvancedParams();
		private bool         disposed              = false;
		private ComponentCollection components     = null;

		/// <summary>
		/// IsClient is set when the value returned by GetLibType() has bit 4 set.
		/// </summary>
		public dtSession()
		{
			if (((int)GetLibType() & 4) == 4)
				IsClient = true;
			SessionDesigner myDesigner = new SessionDesigner();
		}
		/// <summary>
		/// Runs even if the form's Disposed handler already removed this session, so
		/// dtApp.RemoveSession is called a second time.
		/// </summary>
		~dtSession()
		{
			dtApp.RemoveSession(this);
		}
		internal void InitializeChilds()
		{
			// Requires Form to be set, because _InitializeChilds reads container.Controls straight
			// away.
			_InitializeChilds(Form);
		}
		/// <summary>
		/// Recognised dt controls are wired but not descended into; only unrecognised controls that
		/// have children are searched recursively, such as panels or group boxes.
		/// </summary>
		internal void _InitializeChilds(Control container)
		{
			Control.ControlCollection Childs = container.Controls;
			foreach (Control child in Childs)
			{
				if (child is dtTextBox)
				{
					dtTextBox xChild = (dtTextBox)child;
					xChild.m_Session = this;
					foreach(dtEditItem e in xChild.Edits)
					{
						e.m_Session = this;
						if (e.Maps != null)
						{
							e.Maps.m_Session = this;
						}
					}
					// The relationsInitialized flag means a record reached from several controls
					// has its relations wired only the first time.
					if (xChild.Record != null && xChild.Record.relationsInitialized == false && xChild.Record.Relations.Count > 0)
					{
						foreach (dtRelation r in xChild.Record.Relations)
							r.m_Session = this;
						xChild.Record.relationsInitialized = true;
					}
				}
				else if (child is dtComboBox)
				{
					dtComboBox xChild = (dtComboBox)child;
					xChild.m_Session = this;
				}
				else if (child is dtCheckBox)
				{
					dtCheckBox xChild = (dtCheckBox)child;
					xChild.m_Session = this;
				}
				else if (child is dtSubfile)
				{
					dtSubfile xChild = (dtSubfile)child;
					// Only the first table style is walked. A grid with no table styles has no
					// columns to bind.
					if (xChild.TableStyles.Count > 0)
					foreach(Object ogcs in xChild.TableStyles[0].GridColumnStyles)
					{
						if (ogcs is DataGridTxtBoxColumn)
						{
							DataGridTxtBoxColumn gcs = (DataGridTxtBoxColumn)ogcs;
							gcs._textBox.m_Session = this;
							foreach(dtEditItem e in gcs.Edits)
							{
								e.m_Session = this;
								if (e.Maps != null)
								{
									e.Maps.m_Session = this;
								}
							}
						}
						else if (ogcs is DataGridCheckBoxColumn)
						{
							DataGridCheckBoxColumn gcs = (DataGridCheckBoxColumn)ogcs;
							gcs.CheckBox.m_Session = this;
						}
						else if (ogcs is DataGridComboBoxColumn)
						{
							DataGridComboBoxColumn gcs = (DataGridComboBoxColumn)ogcs;
							gcs.ComboBox.m_Session = this;
						}
					}
					if (xChild.Record != null && xChild.Record.relationsInitialized == false && xChild.Record.Relations.Count > 0)
					{
						foreach (dtRelation r in xChild.Record.Relations)
							r.m_Session = this;
						xChild.Record.relationsInitialized = true;
					}
				}
				else 
				{
					// Recursion reaches controls nested in containers at any depth.
					if (child.Controls.Count > 0)
						_InitializeChilds(child);
				}
			}
		}

		public override void ClearError()
		{
			// Besides clearing the base error, this lifts the logon-failure latch so the next
			// Logon tries again.
			base.ClearError ();
			logonFailed = false;
		}

		public override void SetPath (string Path)
		{
			// Only stores the path; unlike the SessionPath setter it does not forward the value to
			// base.SetPath.
			m_SessionPath = Path;
		}

		/// <summary>
		/// Returns null outside design mode or on a CTException, which is shown to the user first.
		/// If the session is inactive it logs on just for the listing and logs out in the finally
		/// block.
		/// </summary>
		public ArrayList GetDbNames()
		{
			bool alreadyLogged = true;
			if (m_curSite != null && m_curSite.DesignMode)
			{
				if (dbNames.Count == 0)
				{
					StringBuilder dbName   = new StringBuilder(128);
					StringBuilder dbFile   = new StringBuilder(256);					

					try
					{
						if (!IsActive())
						{
							// A false Logon is turned into a CTException so it reaches the same
							// catch; alreadyLogged is still true, so the finally block does not
							// log out.
							if (!this.Logon ())
								throw new CTException (133, "Not logged");
							alreadyLogged = false;
						}
						// FirstDatabase/NextDatabase refill the same two buffers on each step, so
						// each name is copied out with ToString before the next call.
						if (FirstDatabase(dbName, dbFile))
						{
							do
							{
								dbNames.Add(dbName.ToString());
							} while(NextDatabase(dbName, dbFile));
						}
					}
					catch (CTException ex)
					{
						dtError.Show(ex);
						return null;
					}
					finally
					{
						if (!alreadyLogged)
							Logout();
					}
				}
				return dbNames;
			}
			else
				return null;
		}

		internal void AddRecord (dtRecord record)
		{
			// Duplicates are ignored, so GetRecord finds at most one entry per record object.
			if (activeRecords.Contains(record) == false)
				activeRecords.Add(record);
		}
		internal dtRecord GetRecord(string Record)
		{
			foreach(dtRecord r in activeRecords)
			{
				// Matches on Instance and returns the first hit, or null when no registered record
				// has that instance name.
				if (r.Instance == Record)
				{
					return r;
				}
			}
			return null;
		}


		private void _Logon()
		{
			if (!logonFailed)
			{
				// A logon-only session calls SetLogonOnly before SetSessionType; every other type
				// calls only SetSessionType.
				if (m_SessionType == SESSION_TYPE.STYPE_LOGONONLY)
					SetLogonOnly();
				SetSessionType (m_SessionType);

				// Each parameter is sent only when it differs from 10, 10, 32 and 513 in turn; for
				// example CT_BUFS = 20 sends SetParam(CT_BUFS, 20), while 10 sends nothing. All of
				// this runs before base.Logon.
				if (m_AdvancedParameters.CT_BUFS != 10)
					SetParam(SESSION_PARAM.CT_BUFS, m_AdvancedParameters.CT_BUFS);
				if (m_AdvancedParameters.CT_DBUFS != 10)
					SetParam(SESSION_PARAM.CT_DBUFS, m_AdvancedParameters.CT_DBUFS);
				if (m_AdvancedParameters.CT_SECT != 32)
					SetParam(SESSION_PARAM.CT_SECT, m_AdvancedParameters.CT_SECT);

				if (m_AdvancedParameters.CT_USERPROF != 513)
					SetParam(SESSION_PARAM.CT_USERPROF, m_AdvancedParameters.CT_USERPROF);

				// In the designer the DesignerPassword is used; at run time the UserPassword.
				if (m_curSite != null && m_curSite.DesignMode == true)
					base.Logon (m_ServerName, m_UserName, m_DesignerPassword);
				else
					base.Logon (m_ServerName, m_UserName, m_UserPassword);
			}
		}

		/// <summary>
		/// Logon performs a standard c-tree logon using the parameter provided by the programmer.
		/// It's called just a single time. If failed, all successive called are ignored. Test
		/// IsActive() to check if you are connected.
		/// </summary>
		public bool Logon()
		{
			// Only shows a message box; the logon continues.
			if (m_curSite != null && !m_curSite.DesignMode && components == null)
			{
				MessageBox.Show ("The \"dtSession\" object has the \"components\" collection = null", "Error");
			}
			// The attach path ignores logonFailed, so after a failure it is tried again on every
			// call.
			if (m_AttachToSession == true && m_curSite == null)
			{
				try
				{
					if (BeforeLogon != null)
						if (BeforeLogon(this, true) == false)
							return true;
					// Attaches to whatever session dtApp reports as logged; with none, the failure
					// is latched.
					dtSession session = dtApp.GetLoggedSession();
					if (session != null)
					{
						Attach(session);
						if (AfterLogon != null)
							AfterLogon(this, new LogonEventArgs(true, new CTException(0)));
						return true;
					}
					dtError.ShowError("Cannot attach session - No logged session");
					logonFailed = true;
					return false;
				}
				catch (CTException ex)
				{
					dtError.Show (ex, "Cannot attach session");
					logonFailed = true;
					return false;
				}
			}
			// The direct path runs only while no earlier failure is latched.
			if (!logonFailed)
			{
				if (BeforeLogon != null)
					if (BeforeLogon(this, false) == false)
						return true;;
				try
				{					
					this._Logon();
					if (AfterLogon != null)
						AfterLogon(this, new LogonEventArgs(true, new CTException(0)));
					return true;
				}
				catch (CTException ex)
				{
					// When an AfterLogon handler exists it alone reports the error and the latch
					// is not set, so a later Logon retries.
					if (AfterLogon != null)
						AfterLogon(this, new LogonEventArgs(false, ex));
					else
					{
						dtError.Show (ex);
						logonFailed = true;
					}
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Logout from database
		/// </summary>
		public override void Logout()
		{
			// Mirrors Logon: an attached session detaches, and an own connection logs out only
			// when it is active.
			if (m_AttachToSession == true && m_curSite == null)
				Detach();
			else
				if (IsActive())
					base.Logout();
		}

		public void Dispose ()
		{
			// The base is disposed only once, but the Disposed event is raised on every call.
			if (disposed == false)
			{
				base.Dispose();
				disposed = true;
			}
			if (Disposed != null)
				Disposed (this, EventArgs.Empty);
		}


		public string Instance
		{
			get
			{
				return m_Instance;
			}
			set
			{
				m_Instance = value;
			}
		}

		[Category("_DT-Parameters"),
		 Description("The type of the Session."),
		 DefaultValue (SESSION_TYPE.STYPE_LOCAL)]
		public SESSION_TYPE SessionType
		{
			get
			{
				return m_SessionType;
			}
			set
			{
				m_SessionType = value;
			}
		}

		[Category("_DT-Parameters"),
		 Description("The User name used for Login."),
		 DefaultValue("ADMIN")]
		public string UserName
		{
			get
			{
				return m_UserName;
			}
			set
			{
				m_UserName = value;
			}
		}

		[Category("_DT-Parameters"),
		 Description("The User password used for Runtime Login."),
		 DefaultValue("ADMIN")]
		public string UserPassword
		{
			get
			{
				return m_UserPassword;
			}
			set
			{
				m_UserPassword = value;
			}
		}

		/// <summary>
		/// Hidden serialization keeps this password out of generated form code; it is used only for
		/// design-mode logons.
		/// </summary>
		[Category("_DT-Parameters"),
		 Description("The User password used for Designer Login."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 DefaultValue("ADMIN")]
		public string DesignerPassword
		{
			get
			{
				return m_DesignerPassword;
			}
			set
			{
				m_DesignerPassword = value;
			}
		}

		[Category("_DT-Parameters"),
		 Description("The Server Name for Login.\nUse \"local\" for \"non server\" applications"),
		 DefaultValue(c_ServerName)]
		public string ServerName
		{
			get
			{
				return m_ServerName;
			}
			set
			{
				m_ServerName = value;
			}
		}

		[Category("_DT-Parameters"),
		 Editor(typeof(TorraTra.Dtree.Design.SessionPathEditor), typeof(System.Drawing.Design.UITypeEditor)),
		 MergableProperty(false),
		 Description("The path to ctdbdict.fsd Session file."),
		 DefaultValue("")]
		public string SessionPath
		{
			get
			{
				return m_SessionPath;
			}
			// Unlike the SetPath override, this setter also forwards the path to base.SetPath.
			set
			{
				m_SessionPath = value;
				base.SetPath (value);
			}
		}


		[Browsable(false), DefaultValue(null)]
		public System.Windows.Forms.Form Form
		{
			get
			{
				return m_Form;
			}
			set
			{
				m_Form = value;
			}
		}

		/// <summary>
		/// When true and the session is not sited, Logon and Logout share the connection of the
		/// session dtApp returns instead of opening one.
		/// </summary>
		private bool m_AttachToSession = false;
		[Category("_DT-Behaviour"),
		 Description("Defines if this dtSession will share the same connection with another dtSession."),
		 DefaultValue (false)]
		public bool AttachToSession
		{
			get
			{
				return m_AttachToSession;
			}
			set
			{
				m_AttachToSession = value;
			}
		}

		private bool m_Debug = false;
		[Category("_DT-Diagnostic"),
		 Description("If true enables a diagnostic window"),
		 DefaultValue (false)]
		public bool Debug
		{
			get
			{
				return m_Debug;
			}
			set
			{
				m_Debug = value;
			}
		}

		[Category("_DT-Parameters"),
		 Description("The Session Advanced Parameters."),
		 MergableProperty(false)]
		public dtSessionAdvancedParams AdvancedParameters
		{
			get
			{
				return m_AdvancedParameters;
			}
			set
			{
				m_AdvancedParameters = value;
			}
		}

		/// <summary>
		/// Follows the designer's ShouldSerialize naming pattern: AdvancedParameters is serialized
		/// only when one of the five compared values differs from the default it is checked
		/// against.
		/// </summary>
		private bool ShouldSerializeAdvancedParameters()
		{
			return ((m_AdvancedParameters.CT_BUFS != 10)
					|| (m_AdvancedParameters.CT_FILS != 32)
					|| (m_AdvancedParameters.CT_SECT != 32)
					|| (m_AdvancedParameters.CT_DBUFS != 10))
					|| (m_AdvancedParameters.CT_USERPROF != 513);
		}

		private void ResetAdvancedParameters()
		{
			// Follows the designer's Reset naming pattern: the parameters object is replaced with
			// a new one rather than changed in place.
			AdvancedParameters = new dtSessionAdvancedParams(10, 32, 32, 10, 513);
		}

		/// <summary>
		/// Carries the logon outcome to AfterLogon handlers.
		/// </summary>
		public sealed class LogonEventArgs : EventArgs
		{
			public bool result;
			public CTException ex;

			public LogonEventArgs (bool result, CTException ex)
			{
				this.result = result;
				this.ex = ex;

			}
		}

	}

	/// <summary>
	/// The OPTION values are distinct powers of two, so they can be combined into one int; for
	/// example HIDE_BUTTONS | DISABLE_CONTROL gives 1 + 8 = 9.
	/// </summary>
	[TypeConverter(typeof(TorraTra.Dtree.Design.StatusOptionsConverter))]
	public sealed class dtStatusOptions
	{
		/// <summary>
		/// Zero matches each property's DefaultValue(0), so unchanged states are not serialized.
		/// </summary>
		private int m_Normal = (int)0;
		private int m_Insert = (int)0;
		private int m_Delete = (int)0;
		private int m_User   = (int)0;

		public enum OPTION
		{
			HIDE_BUTTONS    = 1,
			DISABLE_BUTTONS = 2,
			HIDE_CONTROL    = 4,
			DISABLE_CONTROL = 8
		}

		public dtStatusOptions()
		{
		}

		/// <summary>
		/// Arguments map in order to the Normal, Insert, Delete and User states.
		/// </summary>
		public dtStatusOptions(int Normal, int Insert, int Delete, int User)
		{
			m_Normal = Normal;
			m_Insert = Insert;
			m_Delete = Delete;
			m_User = User;
		}

		[DefaultValue(0),
		 Description("The Options for Status = Normal"),
		 TypeConverter(typeof(TorraTra.Dtree.Design.StatusOptionConverter))]
		public int Normal
		{
			get
			{
				return m_Normal;
			}
			set
			{
				m_Normal = value;
			}
		}

		[DefaultValue(0),
		 Description("The Options for Status = Insert"),
		 TypeConverter(typeof(TorraTra.Dtree.Design.StatusOptionConverter))]
		public int Insert
		{
			get
			{
				return m_Insert;
			}
			set
			{
				m_Insert = value;
			}
		}

		[DefaultValue(0),
		 Description("The Options for Status = Delete"),
		 TypeConverter(typeof(TorraTra.Dtree.Design.StatusOptionConverter))]
		public int Delete
		{
			get
			{
				return m_Delete;
			}
			set
			{
				m_Delete = value;
			}
		}

		[DefaultValue(0),
		 Description("The Options for Status = User"),
		 TypeConverter(typeof(TorraTra.Dtree.Design.StatusOptionConverter))]
		public int User
		{
			get
			{
				return m_User;
			}
			set
			{
				m_User = value;
			}
		}
	}
}
