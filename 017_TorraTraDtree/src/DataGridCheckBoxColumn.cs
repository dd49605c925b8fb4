/*
 * Presents a data grid column whose cells are painted as a check box with a caption, and edited
 * through one hidden dtCheckBox control that is laid over the current cell. Edit loads the cell
 * value into that control and shows it. The control's CheckedChanged handler tells the grid that
 * editing began. Commit reads the control back and writes it to the row only when it differs from
 * the value captured at Edit. Paint maps the stored value to TrueText or FalseText and, when the
 * Subfile has accumulators, also draws this column's total below the grid. Subfile must be
 * assigned before EndInit, Edit and any painting, since each of them dereferences it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;

using TorraTra.Dtree.Design;


namespace TorraTra.Dtree
{

    [ToolboxItem(false), DefaultPropertyAttribute("ControlType")]
    public sealed class DataGridCheckBoxColumn : DataGridColumnStyle, IComponent, ISupportInitialize
	{
		/// <summary>
		/// Extra pixels added to the preferred height and size; nothing here changes it from 0.
		/// </summary>
		int				_yMargin = 0;
		dtCheckBox		_checkBox = new dtCheckBox ();
		dtSubfile		_dataGrid = null;
		/// <summary>
		/// Control value captured at the end of Edit; Commit skips the write when the control still
		/// returns this same string.
		/// </summary>
		string			_oldValue = "";
		bool			_inEdit = false;
		/// <summary>
		/// Set while Edit loads a value and after the first user change, so CheckedChanged reports
		/// editing to the grid once per edit and not for programmatic loads.
		/// </summary>
		bool			startedEdit = false;
		string			_accCaption = "";
		string			_accFunction = "(none)";

		bool			_protected = false;

		/// <summary>
		/// While true, CheckedChanged raises no edit start, so changing the control's value does
		/// not mark the row as edited.
		/// </summary>
		internal bool DoingDefaults = false;




		#region Properties
		[Browsable(false)]
		public dtSubfile Subfile
		{
			get {return _dataGrid;}
			set { 
				_dataGrid = value; 
			}
		}

    	[Browsable (false)]
		public dtCheckBox CheckBox
		{
			get { return _checkBox; }
		}

		/// <summary>
		/// Always reads as an empty string and ignores assignments; it is hidden from the property
		/// grid and from serialization.
		/// </summary>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden), Browsable (false)]
		public string Field
		{
			get { return ""; }
			set { }
		}

		[Category ("__DT-Type")]
		public string ControlType
		{
			get { return ("dtCheckBox"); }
		}

		[Category ("_DT-Parameters"), Description ("The Field True Value."), DefaultValue ("")]
		public string TrueValue
		{
			get { return _checkBox.TrueValue; }
			set { _checkBox.TrueValue = value; }
		}

		[Category ("_DT-Parameters"), Description ("The String displayed for True Values."), DefaultValue ("")]
		public string TrueText
		{
			get { return _checkBox.TrueText; }
			set { _checkBox.TrueText = value; }
		}

		[Category ("_DT-Parameters"), Description ("The Field False Value."), DefaultValue ("")]
		public string FalseValue
		{
			get { return _checkBox.FalseValue; }
			set { _checkBox.FalseValue = value; }
		}

		[Category ("_DT-Parameters"), Description ("The String displayed for False Values."), DefaultValue ("")]
		public string FalseText
		{
			get { return _checkBox.FalseText; }
			set { _checkBox.FalseText = value; }
		}

		[Category ("_DT-Behavior"), Description ("The Field Default Value."), DefaultValue ("(none)")]
		[TypeConverter (typeof (DefaultCheckBoxConverter))]
		public string Default
		{
			get { return _checkBox.Default; }
			set { _checkBox.Default = value; }
		}
		                                                        
		[Category ("_DT-Accumulator"), Description ("The Column Accumulator Caption."), DefaultValue ("")]
		public string AccCaption
		{
			get { return _accCaption; }
			set { _accCaption = value; }
		}

		[Category ("_DT-Accumulator"), Description ("The Column Accumulator Function."), DefaultValue ("(none)")]
		[TypeConverter (typeof (AccumConverter))]
		public string AccFunction
		{
			get { return _accFunction; }
			set { _accFunction = value; }
		}

		[Category ("_DT-Behavior"), DefaultValue (false)]
		public bool Protected
		{
			get { return _protected; }
			set { _protected = value; }
		}
            
		#endregion

		#region Methods
		/// <summary>
		/// The control stays hidden until Edit positions it over a cell.
		/// </summary>
		public DataGridCheckBoxColumn()
		{
			_checkBox.Visible = false;
		}

		protected override void ConcedeFocus()
		{
			_checkBox.Hide ();
			_inEdit = false;
		}

		protected override void Abort(int rowNum)
		{
			_inEdit = false;
			_checkBox.Hide ();
			startedEdit = false;
		}
		
		/// <summary>
		/// Returns true when there was nothing to write or the write succeeded. It returns false,
		/// after aborting, when the edited row is not the current position or the write throws.
		/// Hiding comes first so the control is off screen on every path.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			_checkBox.Hide ();
			if (!_inEdit || rowNum >= dataSource.Count)
			{
				return true;
			}

			// If the grid moved to another row, the currency manager is moved to rowNum and the
			// edit is dropped rather than written.
			if (rowNum != dataSource.Position)
			{
				dataSource.Position = rowNum;
				Abort(rowNum);
				return false;
			}

			try
			{
				Object newValue = _checkBox.GetValue();
				// A value equal to the column's NullText is stored as DBNull. Since "as string"
				// then yields null, that value compares unequal to a non-null _oldValue and is
				// written.
				if(NullText.Equals(newValue))
				{
					newValue = Convert.DBNull;
				}
				if (_oldValue != newValue as string)
					SetColumnValueAtRow (dataSource, rowNum, newValue);
			}
			catch 
			{
				Abort(rowNum);
				return false;
			}
			finally
			{
				// Runs on success and on failure, so the next Edit starts with both flags cleared.
				_inEdit = false;
				startedEdit = false;
			}
			return true;
		}

		protected override void Edit(CurrencyManager source, int rowNum,
			System.Drawing.Rectangle bounds, bool readOnly,
			string instantText, bool cellIsVisible)
		{
			// Protected columns, and grids that disallow editing, never show the control.
			if (!Subfile.AllowEdit || _protected)
				return;
			Rectangle orgRect = bounds;

			if (cellIsVisible)
			{
				_inEdit = true;
				Object value = GetColumnValueAtRow (source, rowNum);
				// A DBNull cell leaves the control hidden, but _inEdit stays set, so Commit still
				// reads the control.
				if (value != System.DBNull.Value)
				{
					// Raised around SetValue so any CheckedChanged this causes is not taken as a
					// user edit.
					startedEdit = true;
					_checkBox.SetValue (value.ToString ());
					startedEdit = false;

					// Shifts the control one pixel left and one down to line it up with the
					// painted box.
					bounds.Offset (-1, 1);
					_checkBox.Bounds = bounds;
					_checkBox.Visible = true;
					_checkBox.Select();
				}
				_oldValue = _checkBox.GetValue();
			}
		}

		protected override int GetMinimumHeight()
		{
			// Based on the first table style's row height plus 4 pixels, whatever the content.
			return (_dataGrid.TableStyles[0].PreferredRowHeight + 4);
		}

		protected override int GetPreferredHeight(System.Drawing.Graphics g, object val)
		{   
			return FontHeight + _yMargin;
		}

		protected override Size GetPreferredSize(System.Drawing.Graphics g, object val)
		{
			Size s = new Size();
			s.Height = _dataGrid.TableStyles[0].PreferredRowHeight + _yMargin;
			// The width is fixed at 10 pixels.
			s.Width = 10;
			return s;
		}

		/// <summary> 
		/// Required by DataGrid Column Style
		/// </summary>
		/// <param name="g">The graphic context to use.</param>
		/// <param name="bounds">The bounds to use within the graphic area.</param>
		/// <param name="source">the source Currency Manager.</param>
		/// <param name="rowNum">The current row number.</param>
		protected override void Paint(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			CurrencyManager source,
			int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}

		/// <summary> Other form of Paint or DataGridColumnStyle</summary>
		protected override void Paint(
			System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			CurrencyManager source,
			int rowNum,
			bool alignToRight)
		{
            // Draws this column's accumulator cell directly on the parent control, in a strip just
            // below the grid's bottom edge, clipped to the column's horizontal span.
            if (Subfile.hasAccumulators)
            {
				Graphics n = Graphics.FromHwnd(Subfile.Parent.Handle);
	            float lx = Subfile.Location.X;
	            float ly = Subfile.Location.Y + Subfile.Size.Height;
	            float x1 = 0f;

	            Pen redPen = new Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlDark));
	            Pen redPen2 = new Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight));

	            // A column scrolled partly under the row header is trimmed to start right of it.
	            // For example, with RowHeaderWidth 35, bounds.X 20 and width 60, the strip starts
	            // 36 pixels into the grid and x1 is 60+20-35-2 = 43.
	            if (bounds.X < DataGridTableStyle.RowHeaderWidth)
	            {
		            lx = DataGridTableStyle.RowHeaderWidth + Subfile.Location.X +1;
		            x1 = bounds.Width + bounds.X - DataGridTableStyle.RowHeaderWidth - 2;
	            }
	            else
	            {
	                lx = bounds.X + Subfile.Location.X -1;
	                x1 = bounds.Width;
	            }

	            float totWidth = lx + x1;
	            // Keeps the clip region from reaching past the grid's right edge.
	            if (totWidth > Subfile.Size.Width) totWidth = Subfile.Size.Width - lx +6;

	            System.Drawing.Rectangle ir = new Rectangle((int)lx, (int)ly, (int)totWidth, bounds.Height);
	            n.Clip = new Region(ir);
	            // A ControlDark frame with ControlLightLight top and left edges inside it gives
	            // the cell a raised look. The text comes from Accumulators keyed by this column's
	            // MappingName.
	            n.DrawRectangle (redPen, lx, ly, (x1+1), bounds.Height-3);

	            n.DrawLine(redPen2, lx+1, ly+1, lx+1 +x1 -1, ly+1);
	            n.DrawLine(redPen2, lx+1, ly+1, lx+1, ly + bounds.Height -4);
	            n.DrawString((string)Subfile.Accumulators[MappingName], DataGridTableStyle.HeaderFont, new SolidBrush (Color.Black), new Point(bounds.X + Subfile.Location.X, (int)ly +3));
	            redPen.Dispose ();
	            redPen2.Dispose ();
				n.Dispose();
			}
			// DBNull.ToString gives an empty string, so a null value shows FalseText. Any value
			// matching neither TrueValue nor FalseValue is shown as it is, unchecked.
			string text = GetColumnValueAtRow (source, rowNum).ToString ();
			bool _checked = false;

			if (text == _checkBox.TrueValue)
			{
				text = _checkBox.TrueText;
				_checked = true;
			}
			else if (text == _checkBox.FalseValue || text.Length  == 0)
				text = _checkBox.FalseText;

			PaintText (g, bounds, text, alignToRight, rowNum, source);
			DrawBox (g, bounds, _checked);
		}

		private void PaintText(Graphics g, Rectangle bounds, string text, bool alignToRight, int rowNum, CurrencyManager source)
		{
			Brush backBrush = new SolidBrush(DataGridTableStyle.BackColor);
			Brush altBackBrush = new SolidBrush(DataGridTableStyle.AlternatingBackColor);
			Brush foreBrush;
			if (_protected)
				foreBrush = new SolidBrush (Color.Gray);
			else
				foreBrush = new SolidBrush(DataGridTableStyle.ForeColor);
			Brush selForeBrush = new SolidBrush(DataGridTableStyle.SelectionForeColor);
			Brush  selBackBrush = new SolidBrush(DataGridTableStyle.SelectionBackColor);
			Rectangle stringBounds = bounds;
			RectangleF stringBoundsF = stringBounds;

			// Selected rows take the selection colors; other rows alternate between BackColor on
			// even rows and AlternatingBackColor on odd rows.
			if (_dataGrid.IsSelected(rowNum))
				g.FillRectangle(selBackBrush, stringBounds);
			else 
			{
				if (rowNum % 2 == 0)
					g.FillRectangle(backBrush, stringBounds);
				else
					g.FillRectangle(altBackBrush, stringBounds);
			}

			// offset the string to half of height above and right of box
			float x = (stringBoundsF.Height - 9)/2;
			if (x < 1)
				x = 1;
			// Moves the text 16 pixels right to clear the 11-pixel box, and down by half of x. For
			// a 21-pixel row, x is 6, so the text drops 3 pixels.
			stringBoundsF.Offset(16, x/2);
			if (_dataGrid.IsSelected(rowNum))
			{
				g.DrawString (text, DataGridTableStyle.DataGrid.Font,
					selForeBrush, stringBoundsF);
			}
			else
			{
				g.DrawString (text, DataGridTableStyle.DataGrid.Font,
					foreBrush, stringBoundsF);
			}
		}
		/// <summary>Draw the Text box with appropriate check mark</summary>
		private void DrawBox(Graphics g, Rectangle rect, bool _checked)
		{
			const int x = 0 ;

			const int size = 11; // use fixed nice size
			const int offset = 0;
			// Places the box vertically, never less than 1 pixel from the top; a 20-pixel row
			// gives y = 4.
			int y = (rect.Height - 12)/2;
			if (y < 1)
				y = 1;


			PointF loc = new PointF(rect.Left + x, rect.Top + y);
	
			// Builds a sunken box from three polylines: ControlDark outer top and left edges,
			// ControlDarkDark inner top and left edges, then ControlLight bottom and right edges.
			Pen p = new Pen(Color.FromKnownColor(KnownColor.ControlDark), 1f);

			g.DrawLines(p, new PointF[] {
				new PointF(loc.X + offset, loc.Y+offset+size),
				new PointF(loc.X            , loc.Y+offset     ),
				new PointF(loc.X + offset+size, loc.Y+offset     )} );

							     
			p = new Pen(Color.FromKnownColor(KnownColor.ControlDarkDark), 1f);

			g.DrawLines(p, new PointF[] {
				new PointF(loc.X + offset+1, loc.Y-1+offset+size),
				new PointF(loc.X + offset+1, loc.Y+1			),
				new PointF(loc.X -1+offset+size, loc.Y+1			)} );


			p = new Pen(Color.FromKnownColor(KnownColor.ControlLight), 1f);

			g.DrawLines(p, new PointF[] {
				new PointF(loc.X+1          , loc.Y+offset+size),
				new PointF(loc.X+offset+size, loc.Y+offset+size),
				new PointF(loc.X+offset+size, loc.Y+1           )} );

			if(_checked)
			{
				p = new Pen(Color.Black, 1f);
                        

				// One polyline passes three times, each pass one pixel lower, giving a tick three
				// pixels thick inside the box.
				g.DrawLines(p, new PointF[] {
					new PointF(loc.X+ 3, loc.Y+5),
					new PointF(loc.X+ 5, loc.Y+7),
					new PointF(loc.X+ 9, loc.Y+3), 
					/*above is line 1, next line */
					new PointF(loc.X+ 9, loc.Y+4),
					new PointF(loc.X+ 5, loc.Y+8),
					new PointF(loc.X+ 3, loc.Y+6), 
					/*above is line 2, next line */
					new PointF(loc.X+ 3, loc.Y+7),
					new PointF(loc.X+ 5, loc.Y+9),
					new PointF(loc.X+ 9, loc.Y+5)} );
			}
		}

		/// <summary>
		/// Reports the start of editing to the grid the first time the user changes the box during
		/// an edit, then focuses the control.
		/// </summary>
		private void _checkBox_CheckedChanged(object sender, EventArgs e)
		{
			// protect against loop
			if (!startedEdit && !DoingDefaults)
			{
				ColumnStartedEditing (CheckBox);
				CheckBox.Focus();
				startedEdit = true;
			}
		}

		#endregion



#region interface ISupportInitialize
		void ISupportInitialize.BeginInit()
		{

		}

		void ISupportInitialize.EndInit()
		{
			// Outside the designer, this binds the control to the grid, finishes its
			// initialization and hooks its change event. It then adds the control to the grid's
			// controls so Edit can overlay it on cells, which needs Subfile already set.
			if (!this.DesignMode)
			{
				_checkBox.Subfile = _dataGrid;
				_checkBox.EndInit();
				_checkBox.CheckedChanged += new EventHandler(_checkBox_CheckedChanged);
				_dataGrid.Controls.Add(CheckBox);
			}
		}
#endregion
	}

}
