/*
 * Binds a Windows Forms combo box to one field of a database record: items come from a fixed
 * key/value list plus, optionally, rows read from a lookup table, and each item holds a stored
 * value and a display text. Designer initialization (BeginInit/EndInit) builds the item table and
 * hooks the owning form's Load event, which loads the lookup, applies the configured default and
 * may read the record. On focus the current text is remembered; on validation the mandatory edit
 * runs and, if the text changed and no subfile owns the control, the selection is written back to
 * the record. A static application status event switches the option flags that enable or hide the
 * control, and WndProc draws the site name in design mode or a flat border when inside a subfile.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using TorraTra.Dtree.Design;
using TorraTra.VeltalinDb;

#endregion

namespace TorraTra.Dtree {
	/// <summary>
	/// Summary description for ComboBox.
	/// </summary>
	[Description("Custom ComboBox control with Field bindings"),
	System.ComponentModel.DefaultProperty("Record"),
	System.Drawing.ToolboxBitmap(typeof(ComboBoxDesigner), "Icons.combobox.ico"),
        System.ComponentModel.Designer(typeof(ComboBoxDesigner), typeof(System.ComponentModel.Design.IDesigner)),
	System.ComponentModel.DefaultEvent("BeforeInput")]
	public sealed class dtComboBox : System.Windows.Forms.ComboBox, System.ComponentModel.ISupportInitialize {
		#region WINDOW MESSAGES

		// ------- win messages ----------
		private const int WM_ERASEBKGND = 0x14;
		private const int WM_PAINT = 0x0F;
		private const int WM_NC_PAINT = 0x85;
		private const int WM_PRINTCLIENT = 0x0318;
		private const int WM_KEYUP = 0x101;
		//--------------------------------
		#endregion

		public delegate void InputHooksHandler(dtComboBox control, System.EventArgs e);
		/// <summary>
		/// Record and field the control reads from and writes to; m_Table follows m_Record.Table
		/// whenever Record is assigned.
		/// </summary>
		private dtRecord m_Record;
		private string m_Field;
		private dtTable m_Table;

		/// <summary>
		/// Optional lookup source; its two field names pick the column copied into the stored value
		/// and the column shown to the user.
		/// </summary>
		private dtTable m_LookupTable;
		private string m_LookupRecordField;
		private string m_LookupDisplayField;

		private ErrorProvider errProvider;
		/// <summary>
		/// Item table with "Record" (stored value, the ValueMember) and "Display" columns, created
		/// in EndInit outside design mode; lookup rows are appended after the ValueTable rows.
		/// </summary>
		internal DataTable dataTable;
		/// <summary>
		/// Bit flags from StatusOptions for the current application status, tested by
		/// AdjustControl.
		/// </summary>
		private int currentOptions;
		
		// Events
		[Category("_DT-Hooks"), Description("Occurs when then control becomes the active control of the form.")]
		public event InputHooksHandler BeforeInput;
		[Category("_DT-Hooks"), Description("Occurs when then control is no longer the active control of the form.")]
		public event InputHooksHandler AfterInput;
		// --------------------------------------------------------
		[DllImport("user32.dll")]
		public static extern int SendMessage(nint hwnd, int wMsg,
			nint wParam, object lParam);
		[DllImport("user32")]
		public static extern nint GetWindowDC(nint hWnd); 
		[DllImport("user32")]
		public static extern int ReleaseDC(nint hWnd, nint hDC); 
		// --------------------------------------------------------

		internal bool initializing = false;
		private System.ComponentModel.Container components = null;

		internal dtSession m_Session = null;
		private string m_Default = "(none)";
		private bool m_Protected = false;
		private bool m_Mandatory = false;
		private KeyValuePairs m_KeyValuePairs = new KeyValuePairs();
		
		internal string OldTable = null;

		/// <summary>
		/// Text captured on entry or after a programmatic SetValue, compared at validation to
		/// decide whether the record must be updated.
		/// </summary>
		private string oldValue = "";
		private bool doHooks = true;
		private bool validating = false;

		private Form theForm = null;
		private dtSubfile m_Subfile = null;

		private bool lookupLoaded = false;
		private dtStatusOptions m_StatusOptions = new dtStatusOptions();
		private dtApp.STATUS currentStatus = dtApp.STATUS.NORMAL;
		/// <summary>
		/// Cached field number, resolved by name on the first record read or write and never reset
		/// afterwards.
		/// </summary>
		private int fieldNo = -1;

		public dtComboBox()
		{
			// ErrorProvider
			errProvider = new ErrorProvider();
			errProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			errProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleRight);
			// The status event is static, so it keeps this control referenced until Dispose
			// unsubscribes it.
			dtApp.OnStatusChanged += new dtApp.StatusChangedDelegate(dtApp_OnStatusChanged);
		}

		/// <summary>
		/// Picks the option flags for the new status and reapplies them; for example, if the Insert
		/// options include DISABLE_CONTROL, switching to INSERT disables the control.
		/// </summary>
		private void dtApp_OnStatusChanged(dtApp.STATUS Status)
		{
			currentStatus = Status;
			switch(Status)
			{
				case (dtApp.STATUS.NORMAL):
					currentOptions = m_StatusOptions.Normal;
					break;
				case (dtApp.STATUS.INSERT):
					currentOptions = m_StatusOptions.Insert;
					break;
				case (dtApp.STATUS.USER):
					currentOptions = m_StatusOptions.User;
					break;
				case (dtApp.STATUS.DELETE):
					currentOptions = m_StatusOptions.Delete;
					break;
			}
			AdjustControl();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				dtApp.OnStatusChanged -= new dtApp.StatusChangedDelegate(dtApp_OnStatusChanged);
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		void ISupportInitialize.BeginInit()
		{
			BeginInit();
		}

		/// <summary>
		/// While initializing is true the Table and LookupTable setters keep their field names,
		/// since the designer may assign properties in any order.
		/// </summary>
		internal void BeginInit()
		{
			initializing = true;
		}
		
		void ISupportInitialize.EndInit()
		{
			EndInit();
		}

		/// <summary>
		/// Outside design mode, clears the design-time text, builds the item table from ValueTable
		/// and binds it before any value is set. Protected is applied after AdjustControl because
		/// AdjustControl sets Enabled to true whenever DISABLE_CONTROL is not set.
		/// </summary>
		internal void EndInit()
		{
			if(!DesignMode)Text = "";
			initializing = false;
			if (m_Record != null)
			{
				m_Table = m_Record.Table;
				theForm = FindForm();
				if(theForm != null)
				{
					Record.Form = theForm;
					// The lookup and default are applied on the form's Load, once the whole form
					// has been initialized.
					theForm.Load += new EventHandler(theForm_Load);
				}
			}
			
			// Fill ComboBox
			if(!DesignMode)
			{
					dataTable = new DataTable();
					dataTable.Columns.Add("Record");
					dataTable.Columns.Add("Display");
					DataRow r = dataTable.NewRow();
					r["Record"] = "";
					r["Display"] = "";
					foreach(KeyValuePair k in m_KeyValuePairs)
					{
						r = dataTable.NewRow();
						r["Record"] = k.RecordValue;
						r["Display"] = k.DisplayValue;
						dataTable.Rows.Add(r);
					}
					DataSource = dataTable;
					ValueMember = "Record";
					DisplayMember = "Display";
			}
			currentOptions = m_StatusOptions.Normal;
			AdjustControl();
			if(Protected & !DesignMode)this.Enabled = false;
		}

		/// <summary>
		/// Applies only when no subfile hosts the control: each flag set disables or hides it, each
		/// flag clear re-enables or shows it.
		/// </summary>
		public void AdjustControl()
		{
			if(m_Subfile == null)
			{
				if( (currentOptions & (int)dtStatusOptions.OPTION.DISABLE_CONTROL) != 0)this.Enabled = false; else this.Enabled = true;
				if( (currentOptions & (int)dtStatusOptions.OPTION.HIDE_CONTROL) != 0)this.Visible = false;else this.Visible = true;
			}
		}

		/// <summary>
		/// Runs at most once; it needs dataTable, which only EndInit creates outside design mode.
		/// Reads every lookup record from the first onward, adding one item per record; a
		/// CTException is reported and lookupLoaded is still set, so the read is not retried.
		/// </summary>
		public void LoadLookup()
		{
			if(!lookupLoaded && LookupTable != null && LookupRecordField != "" && LookupDisplayField != "") 
			{
				DataRow r = dataTable.NewRow();
				r["Record"] = "";
				r["Display"] = "";
				dtRecord lookUpRec = new dtRecord(LookupTable);
				try
				{
					LookupTable.Open();
					lookUpRec.First();
					do
					{
						r = dataTable.NewRow();
						r["Record"] = lookUpRec.GetFieldAsString(LookupRecordField);
						r["Display"] = lookUpRec.GetFieldAsString(LookupDisplayField);
						dataTable.Rows.Add(r);
					} while(lookUpRec.Next());
				}
				catch (CTException dex)
				{
					dtError.Show(dex, "dtComboBox Lookup");
				}
				finally
				{
					lookUpRec.Dispose();
				}
				lookupLoaded = true;
			}
		}

		/// <summary>
		/// Order matters: the lookup is loaded before the default so SetValue can match lookup
		/// values, and a record read when AutoLoadFirst is set replaces the default.
		/// </summary>
		private void theForm_Load(object sender, EventArgs e)
		{
			if(!lookupLoaded) LoadLookup();
			DoDefault();
			if( m_Record != null )if(m_Record.AutoLoadFirst)GetRecordValue();
		}

		#region Class Properties

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dtTable Table
		{
			get{return m_Table;}
			set
			{
				// Outside initialization a new table clears Field, so a name chosen for the
				// previous table is not kept.
				if( m_Table != value )
				{
					m_Table = value;
					if(!initializing)
					{
						m_Field = null;
					}
				}
			}
		}

		[RefreshProperties(RefreshProperties.Repaint),
		Category("_DT-Data"),
		TypeConverter(typeof(ComboBoxFieldNameConverter)),
		MergableProperty(false), 
		Description("The Table Field.")]
		public string Field
		{
			get { return m_Field; }
			set 
			
			{ 
				if ( m_Field != value ) 
				{
					m_Field = value; 
					// In the designer the control shows its site name in place of data.
					if(DesignMode){Text=this.Site.Name;}
				}
			}
		}

		[Category("_DT-Data"), 
		Description("The Table Record object.")  
		]
		public dtRecord Record
		{ 
			get{ return m_Record;}
			set{ m_Record = value; if(m_Record != null)m_Table = m_Record.Table;}
		}

		[Category("_DT-Parameters"),  
		DefaultValue("(none)"), 
		TypeConverter(typeof(DefaultConverter)), 
		Description("The Field Default Value.")]
		public string Default
		{
			get { return m_Default; }
			set { m_Default = value; }
		}

		[Category("_DT-Behavior"),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue((string)null),  
		Description("The Lookup Table.")
		]
		public dtTable LookupTable
		{
			get{return m_LookupTable;}
			set
			{
				// A changed lookup table clears both lookup field names unless initializing.
				if(value != m_LookupTable)
				{
					m_LookupTable = value;
					if(!initializing)
					{
						m_LookupDisplayField = "";m_LookupRecordField = "";
					}
				}
			}
		}

		[Category("_DT-Behavior"),
		TypeConverter(typeof(LookupFieldNameConverter)), 
		DefaultValue((string)null),  
		Description("The Lookup Table Field for Display Value.")
		]
		public string LookupDisplayField
		{
			get{ return m_LookupDisplayField; }
			set{ m_LookupDisplayField = value; }
		}


		[Category("_DT-Behavior"),
		TypeConverter(typeof(LookupFieldNameConverter)), 
		DefaultValue((string)null),  
		Description("The Lookup Table Field for Record Value.")
		]
		public string LookupRecordField
		{
			get{ return m_LookupRecordField; }
			set{ m_LookupRecordField = value;}
		}

		[Category("_DT-Behavior"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("The Mapping Table.")]
		public KeyValuePairs ValueTable
		{
			get
			{return m_KeyValuePairs;}
		}

		[Category("_DT-Parameters"),
		DefaultValue(false), 
		Description("If True The Field Will Not Get Focus")]
		public bool Protected
		{
			get { return m_Protected; }
			set { m_Protected = value; }
		}

		[Category("_DT-Parameters"),
		DefaultValue(false), 
		Description("If True The Field Must Contain Data")]
		public bool Mandatory
		{
			get { return m_Mandatory; }
			set { m_Mandatory = value; }
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dtSubfile Subfile
		{
			get { return m_Subfile; }
			set { m_Subfile = value; }
		}

		[Category("_DT-Parameters"), 
		Description("The Options for the various Application's Statuses.")]
		[Editor(typeof(TorraTra.Dtree.Design.StatusOptionsUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public dtStatusOptions StatusOptions
		{
			get{return m_StatusOptions;}
			set{m_StatusOptions = value;}
		}
		
		/// <summary>
		/// Designer convention: StatusOptions is persisted only if at least one status has a
		/// nonzero option set.
		/// </summary>
		private bool ShouldSerializeStatusOptions()
		{
			bool serialize = false;
			if(m_StatusOptions.Normal != 0 || m_StatusOptions.Insert != 0 || m_StatusOptions.Delete != 0 || m_StatusOptions.User != 0)serialize=true;
			return serialize;
		}

		#endregion


		/// <summary>
		/// Raises BeforeInput and snapshots the text for the comparison in OnValidating.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if(!lookupLoaded) LoadLookup();
			if(!validating)
			{
				if(doHooks)
				{
					if( BeforeInput != null )BeforeInput(this,e);
				}
				oldValue = Text;
			}
		}

		/// <summary>
		/// AfterInput fires first, then the edits; a failed edit moves focus back here. Inside a
		/// subfile the record write is left to the subfile, which calls DoEdits itself.
		/// </summary>
		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			base.OnValidating(e);
			if( AfterInput != null )AfterInput(this,e);
			if(!DoEdits(dtApp.ShowEditErrors))Focus();
			if(oldValue != Text && Subfile == null)SetRecordValue();
		}

		#region EDIT Controls
		/// <summary>
		/// Only the mandatory rule is checked: an empty Text fails, reporting the error when
		/// ShowErrors is true.
		/// </summary>
		public bool DoEdits(bool ShowErrors) // called from dtSubfile
		{
			if(m_Mandatory && Text.Length == 0)
			{
				dtError.ShowEditError("Edit_Mandatory", ShowErrors, this);
				return false;
			}
			
			return true;
		}
		#endregion

		#region Usefull Functions

		/// <summary>
		/// SelectedValue is matched against the "Record" column. Updating oldValue afterwards keeps
		/// a programmatic change from counting as a user edit at validation.
		/// </summary>
		public void SetValue(string value)
		{
			if(!lookupLoaded && LookupTable != null)LoadLookup();
			SelectedValue = value;
			oldValue = Text;
		}
		
		/// <summary>
		/// Returns the stored value of the selected item, or an empty string when nothing is
		/// selected.
		/// </summary>
		public string GetValue()
		{
			if(!lookupLoaded && LookupTable != null)LoadLookup();
			if(SelectedValue != null)return SelectedValue.ToString();
			else return "";
		}
		#endregion

		/// <summary>
		/// Default forms: "(none)" clears the selection; SYSDATE/SYSTIME set the current short date
		/// or time; FIRSTREC/LASTREC move the record and read the field; "{...}" reads another
		/// field; a quoted string is a literal; any other text names a user method.
		/// </summary>
		internal void DoDefault()
		{
			if(Default != "(none)")
			{
				try
				{
					switch(Default)
					{
						case "SYSDATE":
							DateTime now = DateTime.Now;
							SetValue(now.ToShortDateString());
							return;
						case "SYSTIME":
							now = DateTime.Now;
							SetValue(now.ToShortTimeString());
							return;
						case "FIRSTREC":
							if(Record != null)
							{
								Record.First();
								GetRecordValue();
							}
							return;
						case "LASTREC":
							if(Record != null)
							{
								Record.Last();
								GetRecordValue();
							}
							return;
					}

					// Cross Record Data
					if(Default.StartsWith("{"))
					{
						string fld = null; string rec = null;
						// The first and last characters are dropped. "{Orders.Total}" gives names
						// ["Orders","Total"], reading field Total from the session record Orders;
						// "{Total}" reads Total from this control's own Record.
						string d = Default.Substring(1, Default.Length - 2);
						string[] names = d.Split('.');
						if(names.Length >	1)
						{
							fld = names[0];
							rec = names[1];
						}
						else if(names.Length > 0) rec = names[0];
						dtRecord r = null;
						string value = null;

						if(fld != null)r = m_Session.GetRecord(fld);
						else r = Record;
						if(r != null && rec != null)
						{
							try
							{
								value = r.GetFieldAsString(rec);
								SetValue(value);
							}
							catch (CTException dex) 
							{
								dtError.Show("Default: " + Name + " = " + dex.GetErrorMsg());
							}
						}
						else 
						{
							dtError.Show("Default: " + Name + " = Field or Table not found");
						}
						return;
					}

					// Literal
					if(Default.StartsWith("\""))
					{
						// "\"ABC\"" sets ABC; an empty literal "\"\"" leaves the value unchanged.
						string d = Default.Substring(1, Default.Length - 2);
						if(d.Length > 0)SetValue(d);
						return;
					}

					// User Funcions
					System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetEntryAssembly();
					Type[] a = myAssembly.GetTypes();
					foreach(Type t in a)
					{
						try
						{
							System.Reflection.MethodInfo m = t.GetMethod(Default); // search 4 Method Name
							if(m != null && theForm != null)
							{
								try
								{
									string value = (string)m.Invoke(theForm,new Object[1] { this });
									SetValue(value);
								}
								catch(Exception mex) 
								{
									dtError.Show("User Function: " + Default + "\n\n" + mex.Message);
								}
								return;
							}
						}
						catch(Exception fex)
						{
							dtError.Show("User Function: " + Default + "\n\n" + fex.Message);
							return;
						}
					}
				}
				catch(Exception ex)
				{
					dtError.Show(ex, Field + " - ComBoBox - DoDefault");
				}
			}
			else SetValue("");
		}
		#region Record Accessing
		/// <summary>
		/// Returns false without a database session, when the field number is negative, or when
		/// Record is missing or bound to another table; a CTException is reported and the method
		/// still returns true.
		/// </summary>
		internal bool SelfCheck()
		{
			try
			{
				if(m_Table.Database != null && m_Table.Database.Session != null)
				{
					System.Text.StringBuilder b = new System.Text.StringBuilder(256);
					int fld =  ctdb.GetFieldNumber(Table.GetHandle(), m_Field);
					if(fld < 0)return false;
				}
				else return false;
				if( m_Record == null || m_Record.Table != m_Table)
				{
					return false;
				}
			}
			catch(CTException dex) 
			{
				dtError.Show(dex);
			}
			return true;
		}

		/// <summary>
		/// Loads the lookup first so the record value can match a lookup item, then selects the
		/// item whose stored value equals the field's string value.
		/// </summary>
		public void GetRecordValue()
		{
			if(!lookupLoaded && LookupTable != null)LoadLookup();
			if(m_Record != null && m_Field != null)
			{
				try
				{
					if(fieldNo == -1)fieldNo = m_Record.GetFieldByName(m_Field);
					string r =  m_Record.GetFieldAsString(fieldNo);
					SetValue(r);
				}
				catch (CTException dex) 
				{
					dtError.Show(dex);
				}
			}
		}
		
		/// <summary>
		/// Writes the selected item's stored value, or the typed Text when no item is selected.
		/// Returns 0, or the database error code after reporting it.
		/// </summary>
		public int SetRecordValue()
		{
			if(m_Record != null)
			{
				try
				{
					if(fieldNo == -1)fieldNo = m_Record.GetFieldByName(m_Field);
					if(SelectedValue == null)m_Record.SetFieldAsString(fieldNo, Text);
					else m_Record.SetFieldAsString(fieldNo, SelectedValue.ToString());
				}
				catch (CTException dex) 
				{
					dtError.Show(dex, "ComboBox : " + Field + " ");
					return dex.GetErrorCode();
				}
			}
			return 0;
		}
		#endregion

		protected override void WndProc(ref Message m)
		{
			nint hDC;
			Graphics g;
			// In design mode the normal paint runs first, then the site name is drawn over it
			// through the window DC at offset (1,3).
			if(DesignMode && m.Msg == WM_PAINT)
			{
				base.WndProc (ref m);
				hDC = GetWindowDC(Handle);
				g = Graphics.FromHdc(hDC);
				Rectangle r = new Rectangle(1,3,Width,Height);
				g.DrawString(Site.Name, Font, new SolidBrush(Color.Black), r);
				ReleaseDC(m.HWnd, hDC);
				g.Dispose();
				return;
			}
			// Inside a subfile every message obtains a window DC; paint gets the flat border drawn
			// over the standard one, and WM_KEYUP is dropped without reaching the base handler.
			if(Subfile != null)
			{
				hDC = GetWindowDC(Handle);
				g = Graphics.FromHdc(hDC);
				switch(m.Msg)
				{
					case WM_PAINT:
						base.WndProc (ref m);
						PaintFlatControlBorder(this, g);
						break;
					case WM_KEYUP:
						break;
					default:
						base.WndProc (ref m);
						break;
				}
				ReleaseDC(m.HWnd, hDC);
				g.Dispose();
			}
			else base.WndProc (ref m);
		}

		/// <summary>
		/// A white 4-pixel pen centered on the control's outer edge covers the standard border, so
		/// the combo box looks flat inside the subfile grid.
		/// </summary>
		private void PaintFlatControlBorder(Control ctrl, Graphics g)
		{
			Pen p = new Pen(Color.White,4);
			Rectangle rc = new Rectangle(0,0,ctrl.Width,ctrl.Height);
			g.DrawRectangle(p, rc);
		}
	}
}
