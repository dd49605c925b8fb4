/*
 * A data-entry text box that binds one field of a record to an InnerTextBox and shows a Scan
 * button beside it. Designer code brackets its property settings with BeginInit and EndInit.
 * EndInit then hooks the host form's Load, which applies the Default and, when the record asks,
 * loads the first record's value. Status changes raised by dtApp pick a set of option flags that
 * enable, hide or disable the control and its button. Entering the control remembers the text.
 * Validating runs AfterInput and DoEdits, then writes the field back only when the text changed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// A text box bound to a record's field: an InnerTextBox that applies the Attributes (type,
	/// mask, capitals, digits, range) and a button that opens the Scan of the text box's Scan edit.
	/// The Edits run on DoEdits, the Default on the form's Load.
	/// </summary>
	[Description("Custom TextBox control with Field bindings"),
	DefaultProperty("Record"),
	DefaultEvent("BeforeInput")]
	public sealed class dtTextBox : UserControl, ISupportInitialize
	{
		public enum DT_FLDTYPE : int
		{
			STRING = 0,
			NUMERIC = 1
		}

		/// <summary>
		/// How the text box enters and shows its value; InnerTextBox reads these.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public sealed class FieldAttributes
		{
			private DT_FLDTYPE m_FieldType = DT_FLDTYPE.STRING;
			private string m_Mask = "";
			private string m_Range = "";
			private bool m_Protected = false;
			private bool m_CharAsChar = false;
			private int m_MaxChars = 0;
			private int m_AutoCaps = 0;
			private int m_DecPos = 0;
			private int m_Special = 0;
			private int m_NumMode = 0;

			[DefaultValue(DT_FLDTYPE.STRING)]
			public DT_FLDTYPE FieldType { get { return m_FieldType; } set { m_FieldType = value; } }
			[DefaultValue(""), Description("The Mask Used For String Fields Input: 9 digit, A letter, L lower, U upper, X any")]
			public string Mask { get { return m_Mask; } set { m_Mask = value; } }
			[DefaultValue(""), Description("The Acceptable Range For Numeric Fields, as \">= 1 <= 99\"")]
			public string Range { get { return m_Range; } set { m_Range = value; } }
			[DefaultValue(false), Description("If True The Field Will Not Get Focus")]
			public bool Protected { get { return m_Protected; } set { m_Protected = value; } }
			[DefaultValue(false), Description("Handle CTCHAR as Char")]
			public bool CharAsChar { get { return m_CharAsChar; } set { m_CharAsChar = value; } }
			[DefaultValue(0), Description("The Maximun Number Of Chars / Digits Accepted\n0 = No Limit")]
			public int MaxChars { get { return m_MaxChars; } set { m_MaxChars = value; } }
			[DefaultValue(0), Description("The Automatic UpperCasing (InnerTextBox.DT_CAPS_MODE)")]
			public int AutoCaps { get { return m_AutoCaps; } set { m_AutoCaps = value; } }
			[DefaultValue(0), Description("The Decimal Positions")]
			public int DecPos { get { return m_DecPos; } set { m_DecPos = value; } }
			[DefaultValue(0), Description("Special Field Behaviour (InnerTextBox.DT_SPECIAL)")]
			public int Special { get { return m_Special; } set { m_Special = value; } }
			[DefaultValue(0), Description("The Numeric Fields Display Mode (InnerTextBox.DT_NUM_MODE)")]
			public int NumMode { get { return m_NumMode; } set { m_NumMode = value; } }

			/// <summary>
			/// Takes the settings of a grid column's dtAttributes (FieldType 1 is numeric).
			/// </summary>
			internal void CopyFrom(dtAttributes a)
			{
				// Only 1 maps to NUMERIC; any other value, such as 2, becomes STRING.
				m_FieldType = a.FieldType == 1 ? DT_FLDTYPE.NUMERIC : DT_FLDTYPE.STRING;
				m_Mask = a.Mask;
				m_Range = a.Range;
				m_Protected = a.Protected;
				m_CharAsChar = a.CharAsChar;
				m_MaxChars = a.MaxChars;
				m_AutoCaps = a.AutoCaps;
				m_DecPos = a.DecPos;
				m_Special = a.Special;
				m_NumMode = a.NumMode;
			}
		}

		public delegate void InputHooksHandler(dtTextBox control, EventArgs e);

		[Category("_DT-Hooks"), Description("Occurs when then control becomes the active control of the form.")]
		public event InputHooksHandler BeforeInput;
		[Category("_DT-Hooks"), Description("Occurs when then control is no longer the active control of the form.")]
		public event InputHooksHandler AfterInput;

		internal InnerTextBox m_TextBox;
		private Button m_Button;
		private ErrorProvider m_ErrProvider;
		/// <summary>
		/// This class never assigns it; it is only handed to the resolver that DoDefault builds for
		/// {record.field} defaults.
		/// </summary>
		internal dtSession m_Session = null;
		/// <summary>
		/// The text as last loaded, set or entered; OnValidating writes to the record only when
		/// Text differs from it.
		/// </summary>
		internal string oldValue = "";
		private dtRecord m_Record = null;
		private dtTable m_Table = null;
		private string m_Field = null;
		private FieldAttributes m_Attributes = new FieldAttributes();
		private dtEditItemsCollection m_Edits = new dtEditItemsCollection();
		private string m_Default = "(none)";
		private dtStatusOptions m_StatusOptions = new dtStatusOptions();
		private dtSubfile m_Subfile = null;
		/// <summary>
		/// True between BeginInit and EndInit, so the Table setter does not clear Field while
		/// designer code assigns properties in its own order.
		/// </summary>
		private bool initializing = false;
		/// <summary>
		/// Guards OnValidating against running inside itself.
		/// </summary>
		private bool validating = false;
		/// <summary>
		/// Bit flags from StatusOptions for the current status; AdjustControl tests them.
		/// </summary>
		private int currentOptions;
		/// <summary>
		/// -1 means the field number has not been looked up yet; it is cached after the first
		/// GetFieldByName, and setting Field resets it.
		/// </summary>
		private int fieldNo = -1;
		/// <summary>
		/// Found in EndInit; DoDefault passes it to the user function as the form to call.
		/// </summary>
		private Form theForm = null;

		public dtTextBox()
		{
			m_ErrProvider = new ErrorProvider();
			m_ErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			m_TextBox = new InnerTextBox();
			m_TextBox.Outer = this;
			m_TextBox.m_ErrProvider = m_ErrProvider;
			m_TextBox.Multiline = true;
			m_TextBox.Dock = DockStyle.Fill;
			m_Button = new Button();
			m_Button.Text = "...";
			m_Button.Width = 20;
			m_Button.Dock = DockStyle.Right;
			// Stays hidden until AdjustControl finds an enabled Scan edit.
			m_Button.Visible = false;
			m_Button.TabStop = false;
			m_Button.Click += new EventHandler(m_Button_Click);
			Controls.Add(m_TextBox);
			Controls.Add(m_Button);
			Size = new Size(100, 20);
			// A static event holds a reference to this control, so Dispose unsubscribes; otherwise
			// status changes would keep reaching a disposed control.
			dtApp.OnStatusChanged += new dtApp.StatusChangedDelegate(dtApp_OnStatusChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				dtApp.OnStatusChanged -= new dtApp.StatusChangedDelegate(dtApp_OnStatusChanged);
			base.Dispose(disposing);
		}

		#region properties

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dtTable Table
		{
			get { return m_Table; }
			set
			{
				if (m_Table != value)
				{
					m_Table = value;
					// A field name from the old table may not exist in the new one, so it is
					// cleared, but not while initializing.
					if (!initializing) m_Field = null;
				}
			}
		}

		[RefreshProperties(RefreshProperties.Repaint), Category("_DT-Data"),
		TypeConverter(typeof(TorraTra.Dtree.Design.ComboBoxFieldNameConverter)),
		MergableProperty(false), Description("The Table Field.")]
		public string Field
		{
			get { return m_Field; }
			set { m_Field = value; fieldNo = -1; }
		}

		[Category("_DT-Data"), Description("The Table Record object.")]
		public dtRecord Record
		{
			get { return m_Record; }
			// Assigns m_Table directly, bypassing the Table setter, so Field survives a change of
			// record.
			set { m_Record = value; if (m_Record != null) m_Table = m_Record.Table; }
		}

		[Category("_DT-Parameters"), Description("The Field Attributes."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public FieldAttributes Attributes
		{
			get { return m_Attributes; }
		}

		[Category("_DT-Parameters"), Description("The Field Edits."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor(typeof(TorraTra.Dtree.Design.EditsUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public dtEditItemsCollection Edits
		{
			get { return m_Edits; }
		}

		[Category("_DT-Parameters"), DefaultValue("(none)"),
		TypeConverter(typeof(TorraTra.Dtree.Design.DefaultConverter)), Description("The Field Default Value.")]
		public string Default
		{
			get { return m_Default; }
			set { m_Default = value; }
		}

		[Category("_DT-Parameters"), Description("The Options for the various Application's Statuses."),
		Editor(typeof(TorraTra.Dtree.Design.StatusOptionsUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public dtStatusOptions StatusOptions
		{
			get { return m_StatusOptions; }
			set { m_StatusOptions = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dtSubfile Subfile
		{
			get { return m_Subfile; }
			set { m_Subfile = value; }
		}

		/// <summary>The Scan button beside the text.</summary>
		[Browsable(false)]
		public Button Button
		{
			get { return m_Button; }
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			get { return m_TextBox.Text; }
			set { m_TextBox.Text = value; }
		}

		#endregion

		#region init, status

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
			// The inner box finishes its own initialization before the options are applied.
			m_TextBox.EndInit();
			if (m_Record != null)
			{
				m_Table = m_Record.Table;
				// FindForm gives null when the control is not yet on a form; then no Load hook is
				// added and the default is never applied automatically.
				theForm = FindForm();
				if (theForm != null)
				{
					m_Record.Form = theForm;
					theForm.Load += new EventHandler(theForm_Load);
				}
			}
			// Starts from the Normal options; later status events switch them.
			currentOptions = m_StatusOptions.Normal;
			AdjustControl();
			// Applied only at run time, so the designer can still select and edit the box.
			if (m_Attributes.Protected && !DesignMode)
			{
				m_TextBox.ReadOnly = true;
				m_TextBox.TabStop = false;
			}
		}

		private void theForm_Load(object sender, EventArgs e)
		{
			DoDefault();
			// Runs after DoDefault, so a loaded record value overwrites the default.
			if (m_Record != null && m_Record.AutoLoadFirst) GetRecordValue();
		}

		private void dtApp_OnStatusChanged(dtApp.STATUS Status)
		{
			// A status outside these four keeps the previous options, but AdjustControl still
			// runs.
			switch (Status)
			{
				case dtApp.STATUS.NORMAL: currentOptions = m_StatusOptions.Normal; break;
				case dtApp.STATUS.INSERT: currentOptions = m_StatusOptions.Insert; break;
				case dtApp.STATUS.USER: currentOptions = m_StatusOptions.User; break;
				case dtApp.STATUS.DELETE: currentOptions = m_StatusOptions.Delete; break;
			}
			AdjustControl();
		}

		/// <summary>
		/// Applies the current status options to the text and to the Scan button; inside a
		/// subfile the grid decides.
		/// </summary>
		public void AdjustControl()
		{
			// Inside a subfile the control's state is not changed here.
			if (m_Subfile != null) return;
			Enabled = (currentOptions & (int)dtStatusOptions.OPTION.DISABLE_CONTROL) == 0;
			Visible = (currentOptions & (int)dtStatusOptions.OPTION.HIDE_CONTROL) == 0;
			// For example, a Scan edit with HIDE_BUTTONS set in the options still leaves the
			// button hidden.
			m_Button.Visible = ScanItem() != null && (currentOptions & (int)dtStatusOptions.OPTION.HIDE_BUTTONS) == 0;
			m_Button.Enabled = (currentOptions & (int)dtStatusOptions.OPTION.DISABLE_BUTTONS) == 0;
		}

		/// <summary>
		/// Returns the first qualifying item in Edits order, or null.
		/// </summary>
		private dtEditItem ScanItem()
		{
			foreach (dtEditItem item in m_Edits)
				if (item.EditType == "Scan" && item.Enabled && item.Scan != null) return item;
			return null;
		}

		#endregion

		#region input

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// Passes focus to the inner box so that typing goes to it.
			m_TextBox.Focus();
			if (BeforeInput != null) BeforeInput(this, e);
			// Taken after BeforeInput, so a value the handler sets counts as the starting value
			// and is only written back if the user then changes it.
			oldValue = Text;
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			// The error dialog takes the focus, which validates the box again under Mono; the
			// nested pass is skipped.
			if (validating) return;
			validating = true;
			try
			{
				if (AfterInput != null) AfterInput(this, e);
				// A failing edit pulls focus back to the control; e is not cancelled.
				if (!DoEdits(dtApp.ShowEditErrors)) Focus();
				// Inside a subfile this control does not write the record.
				if (oldValue != Text && m_Subfile == null) SetRecordValue();
			}
			finally
			{
				validating = false;
			}
		}

		/// <summary>
		/// The Scan button does what the Scan shortcut does in the text.
		/// </summary>
		private void m_Button_Click(object sender, EventArgs e)
		{
			dtEditItem item = ScanItem();
			if (item == null) return;
			// ShowScan returns a record ID; 0 or less means nothing was chosen and nothing is
			// read.
			long rec = item.Scan.ShowScan(this, item);
			if (m_Record != null && rec > 0)
			{
				// Read, refill the controls, follow relations, then run Maps last, so their values
				// are the final ones.
				m_Record.ReadRecordByID(rec);
				m_Record.SetControls();
				m_Record.DoRelations(0);
				if (item.Maps != null) item.Maps.Do(this, m_Record);
			}
		}

		/// <summary>
		/// Checks the text against the Attributes, then runs the Edits in order. The first failing
		/// edit is reported (dialog or EditsErrorHandler) and stops the check unless it is a
		/// Warning.
		/// </summary>
		public bool DoEdits(bool ShowErrors)
		{
			// If the Attributes check fails, none of the Edits run.
			if (!m_TextBox.CheckValue(ShowErrors)) return false;
			foreach (dtEditItem item in m_Edits)
			{
				string error;
				try
				{
					error = item.Check(this);
				}
				catch (CTException ex)
				{
					// A CTException thrown by a check ends the run as failed, reported with the
					// field name.
					dtError.Show(ex, "TextBox : " + Field + " ");
					return false;
				}
				if (error != null)
				{
					m_ErrProvider.SetError(this, dtError.GetError(error));
					dtError.ShowEditError(error, ShowErrors, this, item);
					// With a failing Warning followed by a passing edit, the warning is shown and
					// the result is still true.
					if (!item.Warning) return false;
				}
			}
			return true;
		}

		#endregion

		#region values

		public string GetValue()
		{
			return m_TextBox.GetValue();
		}

		/// <summary>
		/// The value as the record stores it: a string without its mask's literals.
		/// </summary>
		internal string GetRecordText()
		{
			// Numeric fields return GetValue unchanged.
			if (m_Attributes.FieldType == DT_FLDTYPE.STRING) return m_TextBox.StripMask(m_TextBox.Text);
			return m_TextBox.GetValue();
		}

		internal double GetDouble()
		{
			return m_TextBox.GetDouble();
		}

		public void SetValue(string value)
		{
			m_TextBox.SetValue(value);
			oldValue = Text;
		}

		internal bool SelfCheck()
		{
			try
			{
				// Each link must be present: table, its database and session, the field in the
				// table, and a record on this same table.
				if (m_Table == null || m_Table.Database == null || m_Table.Database.Session == null) return false;
				if (ctdb.GetFieldNumber(m_Table.GetHandle(), m_Field) < 0) return false;
				if (m_Record == null || m_Record.Table != m_Table) return false;
			}
			catch (CTException ex)
			{
				dtError.Show(ex);
			}
			return true;
		}

		public void GetRecordValue()
		{
			if (m_Record != null && m_Field != null)
			{
				try
				{
					// Looked up once per field name, then taken from fieldNo.
					if (fieldNo == -1) fieldNo = m_Record.GetFieldByName(m_Field);
					// The inner box is handed the current record on every call, so it reads from
					// whichever record is bound now.
					m_TextBox.m_Record = m_Record;
					m_TextBox.GetRecordValue(fieldNo);
					// Resetting oldValue keeps the value just loaded from being written back on
					// validation.
					oldValue = Text;
				}
				catch (CTException ex)
				{
					dtError.Show(ex);
				}
			}
		}

		public int SetRecordValue()
		{
			if (m_Record != null && m_Field != null)
			{
				try
				{
					if (fieldNo == -1) fieldNo = m_Record.GetFieldByName(m_Field);
				}
				catch (CTException ex)
				{
					dtError.Show(ex, "TextBox : " + Field + " ");
					// Returns the lookup's error code; without a record or field the method
					// returns 0.
					return ex.GetErrorCode();
				}
				m_TextBox.m_Record = m_Record;
				return m_TextBox.SetRecordValue(fieldNo);
			}
			return 0;
		}

		/// <summary>
		/// As the combo box's default: SYSDATE, SYSTIME, FIRSTREC, LASTREC, {record.field},
		/// a quoted literal or the name of a user function returning string.
		/// </summary>
		internal void DoDefault()
		{
			// "(none)" clears the text.
			if (Default == "(none)")
			{
				SetValue("");
				return;
			}
			try
			{
				switch (Default)
				{
					case "SYSDATE":
						SetValue(DateTime.Now.ToShortDateString());
						return;
					case "SYSTIME":
						SetValue(DateTime.Now.ToShortTimeString());
						return;
					case "FIRSTREC":
						// If First fails, for example on an empty table, the text is left as it
						// was.
						if (Record != null && Record.First()) GetRecordValue();
						return;
					case "LASTREC":
						if (Record != null && Record.Last()) GetRecordValue();
						return;
				}
				if (Default.StartsWith("{"))
				{
					dtEditItem resolver = new dtEditItem();
					resolver.m_Session = m_Session;
					SetValue(resolver.Resolve(Default, Record));
					return;
				}
				if (Default.StartsWith("\""))
				{
					// Drops the first and last characters: "\"ABC\"" gives ABC, while "\"\"" gives
					// an empty string and leaves the text unchanged.
					string d = Default.Substring(1, Default.Length - 2);
					if (d.Length > 0) SetValue(d);
					return;
				}
				// Any other text is taken as a user function name on the form, called with this
				// control; a non-string result is ignored.
				object value = dtEditItem.CallUserFunction(Default, theForm, new object[] { this });
				if (value is string) SetValue((string)value);
			}
			catch (Exception ex)
			{
				// Exceptions from any branch are shown with the field name and not rethrown.
				dtError.Show(ex, Field + " - TextBox - DoDefault");
			}
		}

		#endregion
	}
}
