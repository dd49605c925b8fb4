/*
 * Paints subfile cells itself and, for editing, moves a single hidden dtTextBox over the current
 * cell. Edit loads the cell value into the box and shows it, and StartedEdit tells the grid that
 * editing began. Commit checks the box's edits, converts the text to the bound column's type and
 * writes it back; Abort and ConcedeFocus only hide the box. The _inEdit flag ties these together,
 * so only a Commit that follows an Edit writes anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorraTra.Dtree
{
	/// <summary>
	/// A DataGridColumnStyle that edits its cells with a dtTextBox, so a subfile column has the
	/// text box's attributes (mask, digits, range) and edits.
	/// </summary>
	[ToolboxItem(false), DefaultProperty("ControlType")]
	public sealed class DataGridTxtBoxColumn : DataGridColumnStyle, ISupportInitialize
	{
		/// <summary>
		/// The one editor control shared by every row of the column. It stays hidden until Edit
		/// shows it.
		/// </summary>
		internal dtTextBox _textBox = new dtTextBox();
		private dtAttributes _attributes = new dtAttributes();
		private dtSubfile _dataGrid = null;
		/// <summary>
		/// The box text captured at Edit time. Commit writes only when the new text differs from
		/// it.
		/// </summary>
		private string _oldValue = "";
		private bool _inEdit = false;
		private string _accCaption = "";
		private string _accFunction = "(none)";
		internal bool DoingDefaults = false;

		public DataGridTxtBoxColumn()
		{
			_textBox.Visible = false;
		}

		[Category("_DT-Parameters"), Description("The Column Attributes."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public dtAttributes Attributes
		{
			get { return _attributes; }
			set { _attributes = value; }
		}

		[Category("_DT-Parameters"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor(typeof(TorraTra.Dtree.Design.EditsUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public dtEditItemsCollection Edits
		{
			get { return _textBox.Edits; }
		}

		[Category("_DT-Behavior"), DefaultValue("(none)"), TypeConverter(typeof(TorraTra.Dtree.Design.DefaultConverter)), Description("The Field Default Value.")]
		public string Default
		{
			get { return _textBox.Default; }
			set { _textBox.Default = value; }
		}

		[Category("_DT-Accumulator"), DefaultValue(""), Description("The Column Accumulator Caption.")]
		public string AccCaption
		{
			get { return _accCaption; }
			set { _accCaption = value; }
		}

		[Category("_DT-Accumulator"), DefaultValue("(none)"), TypeConverter(typeof(TorraTra.Dtree.Design.AccumConverter)), Description("The Column Accumulator Function.")]
		public string AccFunction
		{
			get { return _accFunction; }
			set { _accFunction = value; }
		}

		[Category("__DT-Type")]
		public string ControlType
		{
			get { return "dtTextBox"; }
		}

		[Browsable(false)]
		public dtSubfile Subfile
		{
			get { return _dataGrid; }
			set { _dataGrid = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Field
		{
			// Always returns empty, and any assigned value is dropped.
			get { return ""; }
			set { }
		}

		[Browsable(false)]
		public dtTextBox TextBox
		{
			get { return _textBox; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// At run time the text box takes the column's attributes and joins the grid's controls.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			// In design mode the box is never configured or added to the grid.
			if (!DesignMode)
			{
				_textBox.Attributes.CopyFrom(_attributes);
				_textBox.Subfile = _dataGrid;
				_textBox.EndInit();
				// _dataGrid must be non-null here, so Subfile has to be assigned before
				// initialization ends.
				_dataGrid.Controls.Add(_textBox);
			}
		}

		/// <summary>
		/// Called by the subfile when the user types in the text box.
		/// </summary>
		internal void StartedEdit()
		{
			ColumnStartedEditing(_textBox);
		}

		protected override void ConcedeFocus()
		{
			_textBox.Hide();
			_inEdit = false;
		}

		protected override void Abort(int rowNum)
		{
			// Clearing _inEdit makes any later Commit return true without writing.
			_inEdit = false;
			_textBox.Hide();
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			_textBox.Hide();
			// When no edit is active, or the row is no longer in the source (rowNum at or past
			// Count), nothing is written and the commit still succeeds.
			if (!_inEdit || rowNum >= dataSource.Count) return true;
			try
			{
				// If the box's edits fail, the edit is aborted and false is returned, so the grid
				// does not accept the cell.
				if (!_textBox.DoEdits(dtApp.ShowEditErrors))
				{
					Abort(rowNum);
					return false;
				}
				string newValue = _textBox.GetValue();
				if (_oldValue != newValue)
				{
					object v = newValue;
					// The source list is cast to a DataView, and the target type comes from the
					// bound DataTable column.
					Type t = ((System.Data.DataView)dataSource.List).Table.Columns[MappingName].DataType;
					// Empty text stores DBNull in a non-string column. Other text is converted:
					// "12" into an Int32 column gives 12, while "abc" throws, lands in the catch,
					// aborts and returns false.
					if (newValue.Length == 0 && t != typeof(string)) v = DBNull.Value;
					else if (t != typeof(string)) v = Convert.ChangeType(newValue, t);
					SetColumnValueAtRow(dataSource, rowNum, v);
				}
			}
			catch
			{
				Abort(rowNum);
				return false;
			}
			finally
			{
				// This runs on every path, so each Edit allows at most one write.
				_inEdit = false;
			}
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			// For protected columns, or when the grid has editing turned off, the box is never
			// shown and _inEdit is never set.
			if (!Subfile.AllowEdit || _attributes.Protected) return;
			_inEdit = true;
			if (cellIsVisible)
			{
				object value = GetColumnValueAtRow(source, rowNum);
				_textBox.SetValue(value == DBNull.Value ? "" : value.ToString());
				// Reading the value back through GetValue, rather than using value.ToString(),
				// means Commit compares text with the same formatting the box applies.
				_oldValue = _textBox.GetValue();
				bounds.Offset(0, -1);
				_textBox.Bounds = bounds;
				_textBox.Visible = true;
				_textBox.Focus();
			}
		}

		protected override int GetMinimumHeight()
		{
			// Uses the first table style's preferred row height plus 4, so at least one table
			// style must exist.
			return _dataGrid.TableStyles[0].PreferredRowHeight + 4;
		}

		protected override int GetPreferredHeight(Graphics g, object value)
		{
			return FontHeight + 2;
		}

		protected override Size GetPreferredSize(Graphics g, object value)
		{
			Size size = Size.Ceiling(g.MeasureString(value == null ? "" : value.ToString(), DataGridTableStyle.DataGrid.Font));
			size.Height += 2;
			return size;
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight)
		{
			object value = GetColumnValueAtRow(source, rowNum);
			// A DBNull cell shows the column's NullText.
			string text = value == DBNull.Value ? NullText : value.ToString();
			Brush back = new SolidBrush(_dataGrid.IsSelected(rowNum) ? DataGridTableStyle.SelectionBackColor : DataGridTableStyle.BackColor);
			// Selected rows use the selection colors. Otherwise, protected columns draw gray text
			// and others use the style's fore color.
			Brush fore = new SolidBrush(_dataGrid.IsSelected(rowNum) ? DataGridTableStyle.SelectionForeColor : (_attributes.Protected ? Color.Gray : DataGridTableStyle.ForeColor));
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			// FieldType 1 is drawn right-aligned, and every other type left-aligned.
			format.Alignment = _attributes.FieldType == 1 ? StringAlignment.Far : StringAlignment.Near;
			g.FillRectangle(back, bounds);
			RectangleF r = bounds;
			r.Offset(2, 2);
			g.DrawString(text, DataGridTableStyle.DataGrid.Font, fore, r, format);
			format.Dispose();
			back.Dispose();
			fore.Dispose();
		}
	}
}
