using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	/// <summary>
	/// A grid that pages through a table, PageSize records at a time, through its own dtRecord.
	/// The DataSource is a DataTable whose columns are named "DC_DTn_FIELD" after the table's
	/// fields, plus a long column "DC_DTn_offset" holding each row's record position (the
	/// SubfileDesigner builds it). Rows added with InsertRow or edited in the grid reach the table
	/// on Write; DeleteRows deletes the selected rows' records.
	/// </summary>
	[Designer(typeof(TorraTra.Dtree.Design.SubfileDesigner)),
	Description("A DataGrid that pages through a Table"),
	DefaultProperty("AutoLoad")]
	public sealed class dtSubfile : DataGrid, ISupportInitialize
	{
		private dtTable m_Table = null;
		private dtRecord m_Record = null;
		private string m_Instance = null;
		private bool m_AutoLoad = false;
		private bool m_AllowEdit = true;
		private int m_PageSize = 10;
		private string m_IndexName = "";
		private dtVirtualFields m_VirtualFields = new dtVirtualFields();
		private Hashtable m_Accumulators = new Hashtable();
		internal bool hasAccumulators = false;
		internal dtTable OldTable = null;
		private Form theForm = null;

		#region properties

		public string Instance
		{
			get { return m_Instance; }
			set { m_Instance = value; }
		}

		[Category("_DT-Data"), DefaultValue(null), Description("The Table for this Subfile.")]
		public dtTable Table
		{
			get { return m_Table; }
			set
			{
				if (m_Table != value)
				{
					m_Table = value;
					m_Record = value != null ? new dtRecord(value) : null;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public dtRecord Record
		{
			get { return m_Record; }
		}

		[Category("_DT-Behavior"), DefaultValue(false), Description("Load the first page when the form loads.")]
		public bool AutoLoad
		{
			get { return m_AutoLoad; }
			set { m_AutoLoad = value; }
		}

		[Category("_DT-Behavior"), DefaultValue(true), Description("Allow editing the cells.")]
		public bool AllowEdit
		{
			get { return m_AllowEdit; }
			set { m_AllowEdit = value; }
		}

		[Category("_DT-Behavior"), DefaultValue(10), Description("The number of records in a page.")]
		public int PageSize
		{
			get { return m_PageSize; }
			set { m_PageSize = value; }
		}

		[Category("_DT-Data"), DefaultValue(""), Description("The Index the pages follow."),
		TypeConverter(typeof(TorraTra.Dtree.Design.SubfileIndexConverter))]
		public string IndexName
		{
			get { return m_IndexName; }
			set { m_IndexName = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public dtVirtualFields VirtualFields
		{
			get { return m_VirtualFields; }
		}

		/// <summary>
		/// The accumulator caption of each column, by MappingName.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Hashtable Accumulators
		{
			get { return m_Accumulators; }
		}

		#endregion

		#region init

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			if (DesignMode || m_Record == null) return;
			m_Record.VirtualFields = m_VirtualFields;
			theForm = FindForm();
			if (theForm != null) theForm.Load += new EventHandler(theForm_Load);
		}

		private void theForm_Load(object sender, EventArgs e)
		{
			dtSession s = m_Table.GetSession();
			if (s != null) s.AddRecord(m_Record);
			if (m_AutoLoad) FirstPage();
		}

		private DataTable Data
		{
			get { return DataSource as DataTable; }
		}

		/// <summary>
		/// Opens the table and sets the index; false when the table cannot be opened.
		/// </summary>
		private bool Ready()
		{
			if (m_Record == null || Data == null) return false;
			if (!m_Table.IsActive() && !m_Table.Open()) return false;
			m_Record.FixHandle();
			if (m_Record.FieldNames.Count == 0) m_Record.RebuildArrays();
			if (m_IndexName.Length > 0) m_Record.SetDefaultIndex(m_IndexName);
			return true;
		}

		#endregion

		#region rows

		/// <summary>
		/// The field a column shows: "DC_DT1_NAME" gives "NAME".
		/// </summary>
		internal static string FieldOf(DataColumn c)
		{
			string name = c.ColumnName;
			if (!name.StartsWith("DC_")) return name;
			string rest = name.Substring(3);
			int i = rest.IndexOf('_');
			return i < 0 ? rest : rest.Substring(i + 1);
		}

		private DataColumn OffsetColumn()
		{
			foreach (DataColumn c in Data.Columns)
				if (FieldOf(c) == "offset" && c.DataType == typeof(long)) return c;
			return null;
		}

		private bool IsField(DataColumn c)
		{
			return c != OffsetColumn() && m_Record.FieldNames.Contains(FieldOf(c));
		}

		private DataRow ReadRow()
		{
			DataRow r = Data.NewRow();
			foreach (DataColumn c in Data.Columns)
			{
				if (!IsField(c)) continue;
				string fld = FieldOf(c);
				if (m_Record.IsNullField(fld)) r[c] = DBNull.Value;
				else if (c.DataType == typeof(DateTime))
				{
					DateTime d;
					m_Record.GetFieldValue(fld, out d);
					r[c] = d;
				}
				else
				{
					string s = m_Record.GetFieldAsString(fld).TrimEnd();
					if (c.DataType == typeof(string)) r[c] = s;
					else if (s.Length == 0) r[c] = DBNull.Value;
					else r[c] = Convert.ChangeType(s, c.DataType, CultureInfo.InvariantCulture);
				}
			}
			DataColumn off = OffsetColumn();
			if (off != null) r[off] = m_Record.GetRecordPos();
			return r;
		}

		private void WriteRow(DataRow r)
		{
			foreach (DataColumn c in Data.Columns)
			{
				if (!IsField(c)) continue;
				string fld = FieldOf(c);
				object v = r[c];
				if (v == DBNull.Value) m_Record.ClearField(fld);
				else if (v is DateTime) m_Record.SetFieldValue(fld, (DateTime)v);
				else m_Record.SetFieldAsString(fld, Convert.ToString(v, CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Positions the record on the row's record, so that Next and Prev go on from it.
		/// </summary>
		private bool SeekRow(DataRow r)
		{
			DataColumn off = OffsetColumn();
			if (off == null || r[off] == DBNull.Value) return false;
			m_Record.SeekRecord((long)r[off]);
			return m_Record.Find(FIND_MODE.EQ);
		}

		/// <summary>
		/// Shows PageSize records going forward from the current one.
		/// </summary>
		private void LoadForward()
		{
			Data.Rows.Clear();
			do
			{
				Data.Rows.Add(ReadRow());
			} while (Data.Rows.Count < m_PageSize && m_Record.Next());
			Data.AcceptChanges();
			Accumulate();
		}

		/// <summary>
		/// Shows up to PageSize records ending with the current one.
		/// </summary>
		private void LoadBackward()
		{
			ArrayList rows = new ArrayList();
			do
			{
				rows.Insert(0, ReadRow());
			} while (rows.Count < m_PageSize && m_Record.Prev());
			Data.Rows.Clear();
			foreach (DataRow r in rows) Data.Rows.Add(r);
			Data.AcceptChanges();
			Accumulate();
		}

		public void FirstPage()
		{
			try
			{
				if (!Ready()) return;
				if (m_Record.First()) LoadForward();
				else Clear();
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Subfile : ");
			}
		}

		public void NextPage()
		{
			try
			{
				if (!Ready()) return;
				if (Data.Rows.Count == 0 || !SeekRow(Data.Rows[Data.Rows.Count - 1])) { FirstPage(); return; }
				if (m_Record.Next()) LoadForward();
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Subfile : ");
			}
		}

		public void PreviousPage()
		{
			try
			{
				if (!Ready()) return;
				if (Data.Rows.Count == 0 || !SeekRow(Data.Rows[0])) { FirstPage(); return; }
				if (!m_Record.Prev()) return;
				LoadBackward();
				// Fewer rows than a page means the start was reached: show the first page whole.
				if (Data.Rows.Count < m_PageSize) FirstPage();
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Subfile : ");
			}
		}

		public void LastPage()
		{
			try
			{
				if (!Ready()) return;
				if (m_Record.Last()) LoadBackward();
				else Clear();
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Subfile : ");
			}
		}

		/// <summary>
		/// Empties the grid; the table is not touched.
		/// </summary>
		public void Clear()
		{
			if (Data == null) return;
			Data.Rows.Clear();
			Data.AcceptChanges();
			Accumulate();
		}

		/// <summary>
		/// Adds an empty row with the columns' defaults; it reaches the table on Write.
		/// </summary>
		public void InsertRow()
		{
			if (Data == null || !m_AllowEdit) return;
			DataRow r = Data.NewRow();
			if (TableStyles.Count > 0)
			{
				foreach (DataGridColumnStyle cs in TableStyles[0].GridColumnStyles)
				{
					string value = null;
					if (cs is DataGridTxtBoxColumn && ((DataGridTxtBoxColumn)cs).Default != "(none)")
					{
						DataGridTxtBoxColumn tc = (DataGridTxtBoxColumn)cs;
						tc.DoingDefaults = true;
						tc._textBox.DoDefault();
						value = tc._textBox.GetValue();
						tc.DoingDefaults = false;
					}
					else if (cs is DataGridComboBoxColumn && ((DataGridComboBoxColumn)cs).Default != "(none)")
					{
						DataGridComboBoxColumn cc = (DataGridComboBoxColumn)cs;
						cc.DoingDefaults = true;
						cc.ComboBox.DoDefault();
						value = cc.ComboBox.GetValue();
						cc.DoingDefaults = false;
					}
					else if (cs is DataGridCheckBoxColumn && ((DataGridCheckBoxColumn)cs).Default != "(none)")
					{
						DataGridCheckBoxColumn kc = (DataGridCheckBoxColumn)cs;
						kc.DoingDefaults = true;
						kc.CheckBox.DoDefault();
						value = kc.CheckBox.GetValue();
						kc.DoingDefaults = false;
					}
					if (value != null && value.Length > 0 && Data.Columns.Contains(cs.MappingName))
					{
						DataColumn c = Data.Columns[cs.MappingName];
						r[c] = c.DataType == typeof(string) ? (object)value : Convert.ChangeType(value, c.DataType);
					}
				}
			}
			Data.Rows.Add(r);
			CurrentRowIndex = Data.Rows.Count - 1;
		}

		/// <summary>
		/// Writes the added and changed rows to the table; stops at the first error.
		/// </summary>
		public void Write()
		{
			if (Data == null) return;
			try
			{
				BindingContext[DataSource].EndCurrentEdit();
				if (!Ready()) return;
				DataColumn off = OffsetColumn();
				foreach (DataRow r in Data.Rows)
				{
					if (r.RowState == DataRowState.Added)
					{
						m_Record.Clear();
						WriteRow(r);
						m_Record.Write();
						if (off != null) r[off] = m_Record.GetRecordPos();
					}
					else if (r.RowState == DataRowState.Modified)
					{
						if (off == null || r[off] == DBNull.Value) continue;
						m_Record.SeekRecord((long)r[off]);
						WriteRow(r);
						m_Record.Write();
					}
					r.AcceptChanges();
				}
				Accumulate();
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Subfile Write : ");
			}
		}

		/// <summary>
		/// Deletes the records of the selected rows (or of the current row when none is
		/// selected) and removes the rows.
		/// </summary>
		public void DeleteRows()
		{
			if (Data == null || !m_AllowEdit) return;
			ArrayList rows = new ArrayList();
			// Selected and current rows are positions in the view, which a sorted grid reorders.
			DataView view = (DataView)((CurrencyManager)BindingContext[DataSource]).List;
			for (int i = 0; i < view.Count; i++)
				if (IsSelected(i)) rows.Add(view[i].Row);
			if (rows.Count == 0 && CurrentRowIndex >= 0 && CurrentRowIndex < view.Count)
				rows.Add(view[CurrentRowIndex].Row);
			try
			{
				DataColumn off = OffsetColumn();
				foreach (DataRow r in rows)
				{
					// A row not written yet has no record to delete.
					if (off != null && r[off] != DBNull.Value)
					{
						if (!Ready()) return;
						m_Record.SeekRecord((long)r[off]);
						if (m_Record.Delete() != 0) break;
					}
					Data.Rows.Remove(r);
				}
				Data.AcceptChanges();
				Accumulate();
			}
			catch (CTException ex)
			{
				dtError.Show(ex, "Subfile Delete : ");
			}
		}

		#endregion

		#region accumulators, editing

		/// <summary>
		/// Computes each column's AccFunction (SUM, AVERAGE, ITEM COUNT, MIN, MAX) over the rows
		/// shown, as AccCaption followed by the result.
		/// </summary>
		private void Accumulate()
		{
			m_Accumulators.Clear();
			hasAccumulators = false;
			if (TableStyles.Count == 0 || Data == null) return;
			foreach (DataGridColumnStyle cs in TableStyles[0].GridColumnStyles)
			{
				string func = "(none)", caption = "";
				if (cs is DataGridTxtBoxColumn) { func = ((DataGridTxtBoxColumn)cs).AccFunction; caption = ((DataGridTxtBoxColumn)cs).AccCaption; }
				else if (cs is DataGridComboBoxColumn) { func = ((DataGridComboBoxColumn)cs).AccFunction; caption = ((DataGridComboBoxColumn)cs).AccCaption; }
				else if (cs is DataGridCheckBoxColumn) { func = ((DataGridCheckBoxColumn)cs).AccFunction; caption = ((DataGridCheckBoxColumn)cs).AccCaption; }
				if (func == "(none)" || !Data.Columns.Contains(cs.MappingName)) continue;
				hasAccumulators = true;
				double sum = 0, min = double.MaxValue, max = double.MinValue;
				int count = 0;
				foreach (DataRow r in Data.Rows)
				{
					object v = r[cs.MappingName];
					if (v == DBNull.Value) continue;
					count++;
					double d;
					if (!double.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) continue;
					sum += d;
					if (d < min) min = d;
					if (d > max) max = d;
				}
				double result = 0;
				switch (func)
				{
					case "SUM": result = sum; break;
					case "AVERAGE": result = count > 0 ? sum / count : 0; break;
					case "ITEM COUNT": result = count; break;
					case "MIN": result = count > 0 ? min : 0; break;
					case "MAX": result = count > 0 ? max : 0; break;
				}
				m_Accumulators[cs.MappingName] = caption + result.ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>
		/// The text box of a column tells the grid that its cell is being edited.
		/// </summary>
		internal void ColumnStartedEdit(dtTextBox tb)
		{
			if (TableStyles.Count == 0) return;
			foreach (DataGridColumnStyle cs in TableStyles[0].GridColumnStyles)
				if (cs is DataGridTxtBoxColumn && ((DataGridTxtBoxColumn)cs)._textBox == tb)
					((DataGridTxtBoxColumn)cs).StartedEdit();
		}

		#endregion
	}
}
