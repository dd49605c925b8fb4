using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TorraTra.Dtree
{
	/// <summary>
	/// dtCheckBox.
	/// A custom control that links a checkbox to a table field.
	/// </summary>
	[Designer(typeof(TorraTra.Dtree.Design.CheckBoxDesigner), typeof(System.ComponentModel.Design.IDesigner) ),
	DefaultProperty("Record"),
	Description("Custom CheckBox control with Field bindings"),
	ToolboxBitmap(typeof(TorraTra.Dtree.Design.CheckBoxDesigner), "Icons.checkbox.ico")
	]
	[DefaultEvent("BeforeInput")]
	public sealed class dtCheckBox 
		: CheckBox, ISupportInitialize
	{
		public delegate	void InputHooksHandler( dtCheckBox control, EventArgs e );


		/// <summary>
		/// Occurs when then control becomes the active control of the form.
		/// </summary>
		[Category("_DT-Hooks"),
		Description("Occurs when then control becomes the active control of the form.")]
		public event InputHooksHandler BeforeInput;

		/// <summary>
		/// Occurs when then control is no longer the active control of the form.
		/// </summary>
		[Category("_DT-Hooks"),
		Description("Occurs when then control is no longer the active control of the form.")]
		public event InputHooksHandler AfterInput;

		private dtRecord m_Record;

		private bool initializing = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string m_Field;
		internal string OldTable = null;
		private System.Windows.Forms.ErrorProvider m_ErrProvider;
		internal TorraTra.Dtree.dtSession m_Session = null;
		private string m_Default = "(none)";
		private bool oldValue;
		private dtTable m_Table;

		private bool doHooks = true;
		bool validating = false;
		System.Windows.Forms.Form theForm = null;
		private string m_TrueValue;
		private string m_TrueText = "";
		private string m_FalseValue;
		private string m_FalseText = "";
		private bool m_Protected = false;
		private dtSubfile m_Subfile = null;
		private dtStatusOptions m_StatusOptions = new dtStatusOptions();
		private dtApp.STATUS currentStatus = dtApp.STATUS.NORMAL;
		private int currentOptions;
		private int fieldNo = -1;
    
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public dtCheckBox()
		{
			m_ErrProvider = new System.Windows.Forms.ErrorProvider();
			m_ErrProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			m_ErrProvider.SetIconAlignment( this, ErrorIconAlignment.MiddleRight );

			// Subscribes to a static event; Dispose removes the handler.
			dtApp.OnStatusChanged += new dtApp.StatusChangedDelegate( dtApp_OnStatusChanged );
		}

		private void dtApp_OnStatusChanged( dtApp.STATUS Status )
		{
			currentStatus = Status;
			switch( Status )
			{
				case dtApp.STATUS.NORMAL:
					currentOptions = m_StatusOptions.Normal;
					break;
				case dtApp.STATUS.INSERT:
					currentOptions = m_StatusOptions.Insert;
					break;
				case dtApp.STATUS.USER:
					currentOptions = m_StatusOptions.User;
					break;
				case dtApp.STATUS.DELETE:
					currentOptions = m_StatusOptions.Delete;
					break;
			}
			AdjustControl();
		}

		/// <summary>Adjusts the control depending on the StatusOptions.</summary>
		public void AdjustControl()
		{
			// Controls inside a subfile ignore the status options here, so the subfile governs
			// their state.
			if(m_Subfile==null)
			{
				// READONLY and BLANK are independent bits, so a mode can both disable and hide the
				// control.
				if( (currentOptions&(int)dtStatusOptions.OPTION.DISABLE_CONTROL)!=0 )
					this.Enabled = false;
				else
					this.Enabled = true;

				if( (currentOptions&(int)dtStatusOptions.OPTION.HIDE_CONTROL)!=0 )
					this.Visible = false;
				else
					this.Visible = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				dtApp.OnStatusChanged -= new dtApp.StatusChangedDelegate( dtApp_OnStatusChanged );
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		void ISupportInitialize.BeginInit()
		{
			initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			EndInit();
		}

		internal void EndInit()
		{
			initializing = false;
			// Binding to the form happens only after designer initialization, when Record, Field
			// and the parent form are all set. Without a Record, no Load handler is attached, so
			// no default is applied at load.
			if( this.m_Record != null )
			{
				m_Table = m_Record.Table;
				theForm = FindForm();
				if( theForm!=null )
				{
					Record.Form = theForm;
					theForm.Load += new EventHandler( theForm_Load );
				}
			}
			// Starts in the Normal options regardless of the application's current status until
			// the next status change.
			currentOptions = m_StatusOptions.Normal;
			AdjustControl();

			// Protected overrides the status options at startup. A later status change can
			// re-enable the control through AdjustControl.
			if(Protected & !this.DesignMode) Enabled = false;
		}

		void theForm_Load( object sender, EventArgs e )
		{
			// The default is applied first, then the first record may overwrite it when
			// AutoLoadFirst is set.
			DoDefault();
			if( m_Record!=null )
				if( m_Record.AutoLoadFirst )
					GetRecordValue();
		}

		/// <summary>
		/// The associated Table object, defaults to the one on the associated Record. 
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dtTable Table
		{
			get{ return m_Table;}
			set
			{
				if( m_Table!=value)
				{
					m_Table = value;

					// Switching tables outside designer initialization clears Field, because a
					// field name belongs to one table.
					if( !initializing )
					{
						m_Field = null;
					}
				}
			}
		}

		/// <summary>
		/// The Name of the field to be associated to. 
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint),
		TypeConverter(typeof(TorraTra.Dtree.Design.CheckBoxFieldNameConverter)),
		Description("The Table Field."),
		Category("_DT-Data"),
		MergableProperty(false)]
		public string Field
		{
			get{ return m_Field;}
			set
			{
				if( m_Field!=value )
				{
					m_Field = value;
					if( DesignMode )
					{
						// At design time the caption shows the component name, so unbound boxes
						// are told apart on the form.
						Text = this.Site.Name;
					}
				}
			}
		}

		public new string Name
		{
			get{ return base.Name;}
			set{ base.Name = value;}
		}

		/// <summary>
		/// The associated Record object.
		/// </summary>
		[Category("_DT-Data"),
		Description("The Table Record object.")]
		public dtRecord Record
		{
			get{ return m_Record;}
			set
			{
				// Assigning a Record also rebinds Table to the record's table. A null Record keeps
				// the previous Table.
				m_Record = value;
				if( m_Record!=null )
					m_Table = m_Record.Table;
			}
		}
		/// <summary>
		/// The Field value the control should display for a True value.
		/// </summary>
		[Category("_DT-Parameters"),
		DefaultValue(""),
		Description("The Field True Value.")]
		public string TrueValue
		{
			get{ return m_TrueValue;}
			set{ m_TrueValue = value;}
		}
		/// <summary>
		/// The text the control should display for a True value.
		/// </summary>
		[Category("_DT-Parameters"),
		DefaultValue(""),
		Description("The String displayed for True Values.")]
		public string TrueText
		{
			get{ return m_TrueText;}
			set{ m_TrueText = value;}
		}
		/// <summary>
		/// The Field value the control should display for a False value.
		/// </summary>
		[Category("_DT-Parameters"),
		DefaultValue(""),
		Description("The Field False Value.")]
		public string FalseValue
		{
			get{ return m_FalseValue;}
			set{ m_FalseValue = value;}
		}
		/// <summary>
		/// The text the control should display for a False value.
		/// </summary>
		[Category("_DT-Parameters"),
		DefaultValue(""),
		Description("The String displayed for False Values.")]
		public string FalseText
		{
			get{ return m_FalseText;}
			set{ m_FalseText = value;}
		}
		/// <summary>
		/// The default value, if any, for the associated Field.
		/// </summary>
		[TypeConverter(typeof(TorraTra.Dtree.Design.DefaultCheckBoxConverter)),
		Description("The Field Default Value."),
		Category("_DT-Behavior"),
		DefaultValue("(none)")]
		public string Default
		{
			get{return m_Default;}
			set{m_Default = value;}
		}
		/// <summary>
		/// Specifies if the field is protected or not
		/// </summary>
		[Category("_DT-Parameters"),
		Description("If True The Field Will Not Get Focus"),
		DefaultValue(false)]
		public bool Protected
		{
			get{ return m_Protected;}
			set{ m_Protected = value;}
		}

		/// <summary>The dtSubfile parent control.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public dtSubfile Subfile
		{
			get{ return m_Subfile;}
			set{ m_Subfile = value;}
		}
		/// <summary>The Options for an Application's Status.</summary>
		[Category("_DT-Parameters"),
		Editor(typeof(TorraTra.Dtree.Design.StatusOptionsUIEditor),
			typeof(System.Drawing.Design.UITypeEditor)),
		Description("The Options for the various Application's Statuses.")]
		public dtStatusOptions StatusOptions
		{
			get{ return m_StatusOptions;}
			set{ m_StatusOptions = value;}
		}

		private bool ShouldSerializeStatusOptions()
		{
			// Serializes the options only when at least one status has flags set.
			bool serialize = m_StatusOptions.Normal!=0 | m_StatusOptions.Insert!=0 | m_StatusOptions.Delete!=0 | m_StatusOptions.User!=0;
			return serialize;
		}



		/// <summary>
		/// Overridden OnEnter Event procedure.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnter( EventArgs e )
		{
			base.OnEnter( e );
			if( !validating )
			{
				if(doHooks)
				{
					if( BeforeInput != null)
						BeforeInput( this, e );
				}

				// Snapshot of the state on entry. It is skipped while validating so the comparison
				// in OnValidating stays against the entry state.
				oldValue = Checked;
			}
		}
		/// <summary>
		/// Overridden OnValidating Event procedure.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidating( System.ComponentModel.CancelEventArgs e )
		{
			base.OnValidating( e );
			if( AfterInput != null )
				AfterInput( this, e );

			// Writes to the record only when the state differs from the one captured on enter or
			// load. Inside a subfile the record is never written here.
			if( oldValue!=Checked )
				if(Subfile==null)
					SetRecordValue();
		}

		/// <summary>
		/// User callable public method to set the value displayed.
		/// </summary>
		public void SetValue( string value )
		{
			// Only an exact match with TrueValue checks the box. A null, or a value that matches
			// neither TrueValue nor FalseValue and is not empty, leaves Checked and Text
			// unchanged. oldValue is set too, so a loaded value does not count as a user change at
			// validation.
			if( value!=null && value==TrueValue )
			{
				Checked = oldValue = true;
				Text = TrueText;
			}
			else if(value!=null && (value==FalseValue || value.Length==0))
			{
				Checked = oldValue = false;
				Text = FalseText;
			}
		}

		/// <summary>
		/// User callable public method to get the value as a string
		/// </summary>
		public string GetValue()
		{
			if( Checked == true )
				return TrueValue;
			else
				return FalseValue;
		}

		/// <summary>
		/// Sets the default value.
		/// </summary>
		public void DoDefault()
		{
			// "(none)" means no default, and then the box is forced to FalseValue. "Checked" means
			// TrueValue. Text in braces reads a field, either {fld} from this Record or {key.fld}
			// from the session record named key. Quoted text is used as a literal value. Any other
			// text names a public method returning bool, found by name on the entry assembly's
			// types and invoked on the form with this control.
			if( Default!="(none)" )
			{
				try
				{
					if( Default=="Checked" )
					{
						SetValue( TrueValue );
						return;
					}
					if( Default.StartsWith("{") )
					{
						string key = null;
						string fld = null;

						// Strips the first and last characters. For example, "{CUST.FLAG}" becomes
						// "CUST.FLAG", giving key "CUST" and fld "FLAG". Only the first two dot
						// parts are used.
						string val = Default.Substring(1, Default.Length - 2);

						string[] s = val.Split(new char[] { '.' });
						if (s.Length > 1) { key = s[0]; fld = s[1]; }
						else if (s.Length > 0)
							fld = s[0];

						dtRecord rec = null;
						string sval = null;

						if (key != null)
							rec = m_Session.GetRecord(key);
						else
							rec = this.Record;

						if (rec != null && fld != null)
						{
							try
							{
								sval = rec.GetFieldAsString(fld);
                                SetValue(sval);
                            }
                            catch ( TorraTra.VeltalinDb.CTException ex )
                            {
                                dtError.Show("Default: " + Name + " = " + ex.GetErrorMsg());
                            }
							
						}
						else
						{
							dtError.Show("Default: " + this.Name + " = Field or Table not found");
						}
					}
					else if( Default.StartsWith("\"") )
					{
						string val = Default.Substring(1, Default.Length - 2);
							
						// An empty literal ("") leaves the box as it is instead of clearing it.
						if(val.Length>0) SetValue(val);
					}
					else
					{	
						System.Reflection.Assembly asm = System.Reflection.Assembly.GetEntryAssembly();
						Type[] types = asm.GetTypes();
						foreach( Type type in types )
						{
							try
							{
								System.Reflection.MethodInfo method = type.GetMethod(Default);
								// The first type that has a method with this name wins. If no form
								// was found at EndInit, the method is never called and the loop
								// moves on to the next type.
								if( method!=null && theForm!=null )
								{
									try
									{
										// The method must return bool, otherwise the cast throws
										// and the error is shown.
										bool value = (bool)method.Invoke(theForm, new object[]{ this });
										if( value )
										    SetValue( TrueValue );
										else
										    SetValue( FalseValue );
									}
									catch( Exception err )
									{
										dtError.Show("User Function: "+Default +"\n\n"+ err.Message);
									}
									break;
								}
							}
							catch( Exception err )
							{
								dtError.Show("User Function: "+Default +"\n\n"+ err.Message);
								break;
							}
						}
					}
				}
				catch( Exception err)
				{
					dtError.Show( err, Field + " - CheckBox - DoDefault" );
				}
			}
			else SetValue( FalseValue );
        }

		/// <summary>
		/// Private method to check if the associated Record object is healthy.
		/// </summary>
		internal bool SelfCheck()
		{
			try
			{
				// Fails when the table is not attached to a database with a session, when the
				// field name is unknown, or when Record is null or points at another table. A
				// database exception is shown, and the method still returns true.
				if( m_Table.Database != null && m_Table.Database.Session!=null)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder(256);
					int fld = TorraTra.VeltalinDb.ctdb.GetFieldNumber(m_Table.GetHandle(), m_Field);
					if( fld<0 )
						return false;
				}
				else
					return false;

				if( m_Record == null || m_Record.Table!=m_Table )
				{
					return false;
				}
			}
			catch( TorraTra.VeltalinDb.CTException ex)
			{
				dtError.Show( ex );
			}

			return true;
		}

		/// <summary>
		/// Transfer the associated Record object value to the control.
		/// </summary>
		public void GetRecordValue()
		{
			if( m_Record != null && m_Field!=null )
			{
				try
				{
					// The field number is looked up once and cached. Changing Field later does not
					// refresh it, because fieldNo is never reset.
					if( fieldNo==-1 )fieldNo = m_Record.GetFieldByName( m_Field );
					string value = m_Record.GetFieldAsString( fieldNo );
					SetValue(value);
				}
				catch( TorraTra.VeltalinDb.CTException ex )
				{
					dtError.Show(ex);
				}
			}
		}

		/// <summary>
		/// Transfer the control value to the associated Record object.
		/// </summary>
		public int SetRecordValue()
		{
			if( m_Record!=null )
			{
				try
				{
					if( fieldNo==-1 )fieldNo = m_Record.GetFieldByName( m_Field );
					if( Checked == true )
						m_Record.SetFieldAsString( fieldNo, TrueValue );
					else
						m_Record.SetFieldAsString( fieldNo, FalseValue );
				}
				catch( TorraTra.VeltalinDb.CTException ex )
				{
					dtError.Show(ex, "CheckBox : " + Field + " ");
					// Returns the database error code, or 0 when the write succeeds or there is no
					// Record.
					return ex.GetErrorCode();
				}
			}
			return 0;
		}

        /// <summary>
        /// The caption follows the state on every change, including changes made in code.
        /// </summary>
        protected override void OnCheckedChanged( EventArgs e )
        {
            if( this.Checked == true )
                this.Text = this.TrueText;
            else
                this.Text = this.FalseText;

            base.OnCheckedChanged( e );
        }
        /// <summary>
		/// Specialized WndProc override to help with Accessiblity
		/// </summary>
		/// <param name="m"></param>
		protected override void WndProc( ref Message m )
		{
			// Swallows key-up (0x101) before the base CheckBox sees it, except for the space bar,
			// whose release toggles the box. Any key-up logic added to this control must run
			// before this return.
			if( m.Msg==0x101 && (Keys)(int)m.WParam!=Keys.Space )
			{
				return;
			}
			base.WndProc (ref m);
		}
	}
}
