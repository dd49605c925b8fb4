using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// The current record of a dtTable, shared by the controls bound to it. The controls set Form
	/// in their EndInit; on the form's Load the table is opened and, with AutoLoadFirst, the first
	/// record is read before the controls load their values. Insert, Update and Delete take the
	/// values from the bound controls and return 0 or the engine's error code.
	/// </summary>
	[Description("A CTRecord object bound to a Table"), DefaultProperty("Table")]
	public sealed class dtRecord : CTRecord, IComponent, ISupportInitialize
	{
		public delegate void CurrentIsamEvent();

		public event EventHandler Disposed;

		[Category("_DT-Hooks"), Description("Occurs when a record becomes current.")]
		public event CurrentIsamEvent OnCurrentIsam;

		private ISite m_curSite = null;
		private dtTable m_Table = null;
		private IntPtr m_TableHandle = IntPtr.Zero;
		private string m_Instance = null;
		private Form m_Form = null;
		private bool m_AutoLoadFirst = false;
		private ArrayList m_FieldNames = new ArrayList();
		private ArrayList m_FieldTypes = new ArrayList();
		private ArrayList m_FieldLengths = new ArrayList();
		private dtVirtualFields m_VirtualFields = new dtVirtualFields();
		private dtRelationsCollection m_Relations = new dtRelationsCollection();
		internal bool relationsInitialized = false;
		private bool disposed = false;

		/// <summary>
		/// The base gets a throwaway table, as dtTable gets a throwaway session; setting Table
		/// later reallocates the handle from the real one.
		/// </summary>
		public dtRecord() : base(new CTTable(new CTSession()))
		{
		}

		public dtRecord(dtTable Table) : base(Table)
		{
			m_Table = Table;
			m_TableHandle = Table.GetHandle();
			RebuildArrays();
		}

		#region properties

		[Browsable(false)]
		public ISite Site
		{
			get { return m_curSite; }
			set { m_curSite = value; }
		}

		public string Instance
		{
			get { return m_Instance; }
			set { m_Instance = value; }
		}

		[Category("_DT-Data"), DefaultValue(null), Description("The Table of this Record."), RefreshProperties(RefreshProperties.Repaint)]
		public dtTable Table
		{
			get { return m_Table; }
			set
			{
				if (m_Table != value)
				{
					m_Table = value;
					m_TableHandle = IntPtr.Zero;
					RebuildArrays();
				}
			}
		}

		[Browsable(false), DefaultValue(null)]
		public Form Form
		{
			get { return m_Form; }
			set
			{
				if (m_Form != value)
				{
					m_Form = value;
					if (m_Form != null) m_Form.Load += new EventHandler(m_Form_Load);
				}
			}
		}

		[Category("_DT-Behavior"), DefaultValue(false), Description("Read the first record when the form loads.")]
		public bool AutoLoadFirst
		{
			get { return m_AutoLoadFirst; }
			set { m_AutoLoadFirst = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList FieldNames
		{
			get
			{
				if (m_FieldNames.Count == 0) RebuildArrays();
				return m_FieldNames;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList FieldTypes
		{
			get
			{
				if (m_FieldTypes.Count == 0) RebuildArrays();
				return m_FieldTypes;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArrayList FieldLengths
		{
			get
			{
				if (m_FieldLengths.Count == 0) RebuildArrays();
				return m_FieldLengths;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dtVirtualFields VirtualFields
		{
			get { return m_VirtualFields; }
			set { m_VirtualFields = value; }
		}

		[Category("_DT-Data"), Description("The Records read when this one becomes current."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public dtRelationsCollection Relations
		{
			get { return m_Relations; }
		}

		#endregion

		#region init, handle

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			if (m_Table != null && (m_curSite == null || !m_curSite.DesignMode))
			{
				FixHandle();
				dtSession s = m_Table.GetSession();
				if (s != null) s.AddRecord(this);
			}
		}

		/// <summary>
		/// Reallocates the record handle when the table's handle is no longer the one it was
		/// allocated from (dtTable.FixHandle swaps it).
		/// </summary>
		internal void FixHandle()
		{
			if (!m_Table.IsHandleFixed) m_Table.FixHandle();
			if (m_TableHandle != m_Table.GetHandle())
			{
				ctdb.FreeRecord(GetHandle());
				SetHandle(ctdb.AllocRecord(m_Table.GetHandle()));
				m_TableHandle = m_Table.GetHandle();
			}
		}

		private void EnsureOpen()
		{
			if (!m_Table.IsActive()) m_Table.Open();
			FixHandle();
		}

		private void m_Form_Load(object sender, EventArgs e)
		{
			if (m_Table == null) return;
			dtSession s = m_Table.GetSession();
			if (s != null) s.AddRecord(this);
			EnsureOpen();
			if (m_AutoLoadFirst && m_Table.IsActive()) First();
		}

		public new void Dispose()
		{
			if (!disposed)
			{
				base.Dispose();
				disposed = true;
			}
			if (Disposed != null) Disposed(this, EventArgs.Empty);
		}

		#endregion

		#region navigation

		private bool Move(int how)
		{
			try
			{
				EnsureOpen();
				bool found = false;
				switch (how)
				{
					case 0: found = base.First(); break;
					case 1: found = base.Prev(); break;
					case 2: found = base.Next(); break;
					case 3: found = base.Last(); break;
				}
				if (found && OnCurrentIsam != null) OnCurrentIsam();
				return found;
			}
			catch (CTException ex)
			{
				dtError.Show(ex);
				return false;
			}
		}

		public override bool First() { return Move(0); }
		public override bool Prev() { return Move(1); }
		public override bool Next() { return Move(2); }
		public override bool Last() { return Move(3); }

		/// <summary>
		/// Reads the record at the position a Scan returned.
		/// </summary>
		public void ReadRecordByID(long ID)
		{
			try
			{
				EnsureOpen();
				SeekRecord(ID);
				if (OnCurrentIsam != null) OnCurrentIsam();
			}
			catch (CTException ex)
			{
				dtError.Show(ex);
			}
		}

		/// <summary>
		/// Reads the related records; level counts the nesting so that relations pointing back
		/// stop.
		/// </summary>
		public void DoRelations(int level)
		{
			if (level > 8) return;
			foreach (dtRelation r in m_Relations)
			{
				try
				{
					dtRecord rel = r.Do(this);
					if (rel != null) rel.DoRelations(level + 1);
				}
				catch (CTException ex)
				{
					dtError.Show(ex, "Relation : " + r.Record + " ");
				}
			}
		}

		#endregion

		#region controls

		/// <summary>
		/// Shows the record in every control of the form bound to it.
		/// </summary>
		public void SetControls()
		{
			if (m_Form != null) _SetControls(m_Form);
		}

		private void _SetControls(Control container)
		{
			foreach (Control c in container.Controls)
			{
				if (c is dtTextBox && ((dtTextBox)c).Record == this) ((dtTextBox)c).GetRecordValue();
				else if (c is dtComboBox && ((dtComboBox)c).Record == this) ((dtComboBox)c).GetRecordValue();
				else if (c is dtCheckBox && ((dtCheckBox)c).Record == this) ((dtCheckBox)c).GetRecordValue();
				else if (!(c is dtSubfile) && c.Controls.Count > 0) _SetControls(c);
			}
		}

		/// <summary>
		/// Moves the values of the bound controls into the record buffer; returns the first error
		/// code, or 0.
		/// </summary>
		internal int GetControls()
		{
			if (m_Form == null) return 0;
			return _GetControls(m_Form);
		}

		private int _GetControls(Control container)
		{
			int ret = 0;
			foreach (Control c in container.Controls)
			{
				if (c is dtTextBox && ((dtTextBox)c).Record == this) ret = ((dtTextBox)c).SetRecordValue();
				else if (c is dtComboBox && ((dtComboBox)c).Record == this) ret = ((dtComboBox)c).SetRecordValue();
				else if (c is dtCheckBox && ((dtCheckBox)c).Record == this) ret = ((dtCheckBox)c).SetRecordValue();
				else if (!(c is dtSubfile) && c.Controls.Count > 0) ret = _GetControls(c);
				if (ret != 0) return ret;
			}
			return 0;
		}

		/// <summary>
		/// Adds a new record with the controls' values.
		/// </summary>
		public int Insert()
		{
			try
			{
				EnsureOpen();
				Clear();
				int ret = GetControls();
				if (ret != 0) return ret;
				Write();
				if (OnCurrentIsam != null) OnCurrentIsam();
				return 0;
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Insert : ");
				return ex.GetErrorCode();
			}
		}

		/// <summary>
		/// Rewrites the current record with the controls' values. Without a current record
		/// nothing is written.
		/// </summary>
		public int Update()
		{
			try
			{
				EnsureOpen();
				if (IsNew())
				{
					dtError.ShowError("Record_Not_Current");
					return -1;
				}
				int ret = GetControls();
				if (ret != 0) return ret;
				Write();
				return 0;
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Update : ");
				return ex.GetErrorCode();
			}
		}

		/// <summary>
		/// Deletes the current record and clears the buffer.
		/// </summary>
		public new int Delete()
		{
			try
			{
				EnsureOpen();
				if (IsNew())
				{
					dtError.ShowError("Record_Not_Current");
					return -1;
				}
				base.Delete();
				Clear();
				return 0;
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Delete : ");
				return ex.GetErrorCode();
			}
		}

		#endregion

		#region schema

		/// <summary>
		/// Refills FieldNames, FieldTypes and FieldLengths from the table's schema, in field order.
		/// </summary>
		public void RebuildArrays()
		{
			m_FieldNames.Clear();
			m_FieldTypes.Clear();
			m_FieldLengths.Clear();
			if (m_Table == null) return;
			if (m_Table.Schema.Fields.Count == 0 && m_Table.IsActive()) m_Table.GetSchema();
			m_FieldNames.AddRange(m_Table.Schema.GetFieldsNames());
			m_FieldTypes.AddRange(m_Table.Schema.GetFieldsTypes());
			m_FieldLengths.AddRange(m_Table.Schema.GetFieldsLengths());
		}

		/// <summary>
		/// The field names of the index's segments; an empty name means the default index.
		/// </summary>
		internal ArrayList IndexFields(string indexName)
		{
			if (m_Table.Schema.Indexes.Count == 0) m_Table.GetSchema();
			if (indexName == null || indexName.Length == 0) indexName = GetDefaultIndexName();
			if (m_Table.Schema.Indexes[indexName] == null) return new ArrayList();
			return m_Table.Schema.GetSegmentsNames(indexName);
		}

		/// <summary>
		/// True when the record has a table whose fields can be read.
		/// </summary>
		public bool SelfCheck()
		{
			if (m_Table == null) return false;
			RebuildArrays();
			return m_FieldNames.Count > 0;
		}

		#endregion
	}
}
