using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using TorraTra.Dtree;
using TorraTra.Dtree.Design;
namespace TorraTra.Dtree
{
	/// <summary>
	/// A DataGridColumnStyle that adds a ComboBox to the list of controls the DataGrid grid can support. 
	/// This control allows a dtComboBox control to be added to a grid so that end users can 
	/// select from pre-existing records in the Dtree database.
	/// </summary>
	[ToolboxItem( false ), DefaultProperty( "ControlType" )]
	public sealed class DataGridComboBoxColumn: DataGridColumnStyle,ISupportInitialize{
		private int _xMargin = 0;
		private int _yMargin = 2;
		private dtComboBox _comboBox = new dtComboBox();
		private string _oldValue = "";
		private bool _inEdit = false;
		internal bool initializing = false;
		internal bool DoingDefaults = false;
		private bool startedEdit = false;
		private bool lookupLoaded = false;
		private string _accCaption = "";
		private string _accFunction = "(none)";
		private dtSubfile _dataGrid;
		private bool _protected = false;
		
		/// <summary>
		/// Construct a new DataGridComboBoxColumn.
		/// </summary>
		public DataGridComboBoxColumn(){
			_comboBox.Visible = false;
			_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		}
		
		/// <summary>
		/// Gets the ValueTable of the contained ComboBox.
		/// </summary>
		[ Category( "_DT-Behavior" ), DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public KeyValuePairs ValueTable {
			get{
				return _comboBox.ValueTable;
			}
		}

		/// <summary>
		/// The lookup dtTable that provides the data for this ComboBox.
		/// </summary>
		[DefaultValue( null ) ,Category( "_DT-Behavior" ), RefreshProperties(RefreshProperties.Repaint)]
		public dtTable LookupTable{
			get{
				return _comboBox.LookupTable;
			}
			set{
				if (value != _comboBox.LookupTable){
					_comboBox.LookupTable = value;
					if (!initializing){
						LookupDisplayField = "";
						LookupRecordField = "";
					}
				}
			}
		}

		/// <summary>
		/// When inside a grid bound to a dtSubfile, specifies a field in the Lookup Table to display.
		/// </summary>
		[ Category( "_DT-Behavior" ), DefaultValue( "" ), TypeConverter( typeof ( TorraTra.Dtree.Design.LookupFieldNameConverter ) ) ]
		public string LookupDisplayField {
			get{
				return _comboBox.LookupDisplayField;
			}
			set{
				_comboBox.LookupDisplayField = value;
			}
		}

		/// <summary>
		/// When inside a grid bound to a dtSubfile, specifies the field in the Lookup Table that holds the stored value.
		/// </summary>
		[ Category( "_DT-Behavior" ), DefaultValue( "" ), TypeConverter( typeof ( TorraTra.Dtree.Design.LookupFieldNameConverter ) ) ]
		public string LookupRecordField {
			get{
				return _comboBox.LookupRecordField;
			}
			set{
				_comboBox.LookupRecordField = value;
			}
		}

		/// <summary>
		/// A caption that will appear in the grid cell used for Accumulators.  Can contain string tokens.
		/// </summary>
		[ Category( "_DT-Accumulator" ), DefaultValue( "" ), Description( "The Column Accumulator Caption." ) ]
		public String AccCaption {
			get{
				return _accCaption;
			}
			set{
				_accCaption = value;
			}
		}

		/// <summary>
		/// A function that will get or set the value in this ComboBox.  
		/// Functions of the following form are supported:<br></br>
		/// <list type="bullet">
		/// <item>VM - prints the value of the overriden value member</item>
		/// <item>DM[fld] - prints the value of the display member</item>
		/// <item>DM[tbl,recfld,fld] - prints the value of the display member using 
		/// the table object tbl, where recfld is the relation on the record and fld is the 
		/// relation on tbl.</item>
		/// </list>
		/// </summary>
		[ Category( "_DT-Accumulator" ), DefaultValue( "(none)" ), TypeConverter( typeof( TorraTra.Dtree.Design.AccumConverter ) ), Description( "The Column Accumulator Function." ) ]
		public string AccFunction {
			get{
				return _accFunction;
			}
			set{
				_accFunction = value;
			}
		}

		/// <summary>
		/// Gets or sets the default value for the field tied to the ComboBox control.
		/// </summary>
		[ Category( "_DT-Behavior" ), DefaultValue( "(none)" ), TypeConverter( typeof( TorraTra.Dtree.Design.DefaultConverter ) ), Description( "The Field Default Value." ) ]
		public string Default {
			get{
				return _comboBox.Default;
			}
			set{
				_comboBox.Default = value;
			}
		}

		/// <summary>
		/// If True no editing is allowed in this ComboBox column
		/// </summary>
		[ Category( "_DT-Behavior" ), DefaultValue( false ) ]
		public bool Protected {
			get{
				return _protected;
			}
			set{
				_protected = value;
			}
		}
		
		/// <summary>
		/// If True The Field Must Contain Data
		/// </summary>
		[ Category( "_DT-Behavior" ), DefaultValue( false ), Description( "If True The Field Must Contain Data" ) ]
		public bool Mandatory {
			get{
				return _comboBox.Mandatory;
			}
			set{
				_comboBox.Mandatory = value;
			}
		}

		/// <summary>
		/// Get the control type (for Designer support)
		/// </summary>
		[ Category( "__DT-Type" ) ]
		public string ControlType {
			get{ 
				return "dtComboBox"; 
			}
		}
		
		/// <summary>
		/// Gets or sets the dtSubfile to which this DataGrid is bound
		/// </summary>
		[ Browsable( false ) ]
		public dtSubfile Subfile{
			get{
				return _dataGrid;
			}
			set{
				_dataGrid = value;
			}
		}

		/// <summary>
		/// dtSubfile DataGrid columns don't support Field.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string Field{
			get{
				return "";
			}
			set{
			}
		}

		/// <summary>
		/// The local ComboBox used by this subclass of DataGridColumnStyle
		/// </summary>
		[ Browsable( false ) ]
		public dtComboBox ComboBox{
			get{
				return _comboBox;
			}
		}

		#region ISupportInitialize implementation
		void ISupportInitialize.BeginInit() {
			initializing = true;
			_comboBox.BeginInit();
		}
		/// <summary>
		/// The combo is wired to the subfile and added to the grid's controls only at run time.
		/// Subfile must already be set here, or adding the combo fails.
		/// </summary>
		void ISupportInitialize.EndInit(){
			this.initializing = false;
			if ( !this.DesignMode ) {
				_comboBox.Subfile = _dataGrid;
				_comboBox.EndInit();
				// These handlers call ColumnStartedEditing only once per edit, on the first key
				// press or drop-down, so a cell with no user action stays clean.
				_comboBox.KeyPress += new KeyPressEventHandler( _comboBox_KeyPress );
				_comboBox.DropDown += new EventHandler( _comboBox_DropDown );
				this._dataGrid.Controls.Add( this._comboBox );
			}
		}
		#endregion

		#region Overrides of DataGridColumnStyle
		protected override void ConcedeFocus(){
			_comboBox.Hide();
			_inEdit = false;
		}
		protected override void Abort( int rowNum ){
			_inEdit = false;
			_comboBox.Hide();
			startedEdit = false;
		}
		
		/// <summary>
		/// Resolves a stored key to its display text; a key with no matching lookup row comes back
		/// as DBNull, so the cell draws NullText instead of the raw key.
		/// </summary>
		protected override Object GetColumnValueAtRow( CurrencyManager source, int rowNum ){
			// The lookup rows are loaded once, on the first value request, and are never reloaded
			// here, so later changes to LookupTable do not refresh this cache.
			if ( !lookupLoaded ) { 
				_comboBox.LoadLookup();
				lookupLoaded = true;
			}
			object s = base.GetColumnValueAtRow( source, rowNum );
			DataTable dt = (DataTable)_comboBox.DataSource;
			int c = dt.Rows.Count;
			int rn = 0;
			while ( rn < c ) {
				// The key is compared as a string against the row's value, so the stored value and
				// the lookup value must produce the same text to match.
				if ( s.ToString().Equals( dt.Rows[rn][_comboBox.ValueMember] ) ) {
					break;
				}
				rn++;
			}
			if ( rn < c ) return dt.Rows[rn][_comboBox.DisplayMember];
			else return DBNull.Value;
		}
		
		/// <summary>
		/// The reverse of GetColumnValueAtRow: the combo hands back display text, which is swapped
		/// for its key before it is stored. If no row has that text, the text itself is stored
		/// unchanged.
		/// </summary>
		protected override void SetColumnValueAtRow( CurrencyManager source, int rowNum, Object value ){
			object s = value;
			DataTable dt = (DataTable)_comboBox.DataSource;
			int c = dt.Rows.Count;
			int rn = 0;
			while ( rn < c ) {
				// The first row with matching display text wins, so duplicate display texts always
				// resolve to the earlier row's key.
				if ( s.ToString().Equals( dt.Rows[rn][_comboBox.DisplayMember] ) ) {
					break;
				}
				rn++;
			}
			if ( rn < c ) s = dt.Rows[rn][_comboBox.ValueMember];
			base.SetColumnValueAtRow( source, rowNum, s );
		}

		protected override bool Commit( CurrencyManager dataSource, int rowNum ){
			_comboBox.Hide();
			// Returning true without writing lets the grid move on when nothing was edited or the
			// row index is past the end of the source.
			if ( !_inEdit || rowNum >= dataSource.Count ) {
				return true;
			}
			// The edit belongs to a different row than the current one; the edit is dropped and
			// the grid is told the commit failed, so no value lands on the wrong row.
			if ( rowNum != dataSource.Position ) {
				dataSource.Position = rowNum;
				Abort( rowNum );
				return false;
			}
			
			try {
				Object newValue = _comboBox.Text;
				// Choosing the grid's NullText is stored as DBNull rather than as that text.
				if ( NullText.Equals( newValue ) ) {
					newValue = Convert.DBNull;
				}
				// Only a changed text is written back; an unchanged text is handled as an abort so
				// the row is not marked dirty.
				if ( _oldValue != _comboBox.Text ) {
					SetColumnValueAtRow( dataSource, rowNum, newValue );
				} else Abort( rowNum );
			}
			catch {
				Abort( rowNum );
			} finally {
				_inEdit = false;
				startedEdit = false;
			}
			return true;
		}
		
		protected override void Edit( CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible ){
			// A grid that disallows editing, or a protected column, never shows the combo and
			// never enters edit mode.
			if ( !Subfile.AllowEdit || _protected ) return;
			_inEdit = true;
			if ( cellIsVisible ){

				// Moves the editor up one pixel and makes it five pixels shorter, so it sits
				// inside the cell borders.
				bounds.Offset( 0, -1 );
				bounds.Height -= 5;
				_comboBox.Bounds = bounds;
				_comboBox.Visible = true;
				// The raw key is read from the base class, not the display text, because
				// SelectedValue matches on the value member.
				_comboBox.SelectedValue = base.GetColumnValueAtRow( source, rowNum ).ToString();
				// Keeps the starting text so Commit can tell whether the user changed anything.
				_oldValue = _comboBox.Text;
				_comboBox.Select();
			}
		}
		
		protected override int GetMinimumHeight(){
			// Relies on the grid having at least one table style.
			return _dataGrid.TableStyles[0].PreferredRowHeight + 4;
		}
		
		protected override int GetPreferredHeight( Graphics g, Object val ){
			return FontHeight + _yMargin;
		}
		
		protected override Size GetPreferredSize( Graphics g, Object val ){
			Size size = Size.Ceiling( g.MeasureString( GetText(val), DataGridTableStyle.DataGrid.Font ) );
			size.Width += _xMargin * 2;
			size.Height += _yMargin;
			return size;
		}
		
		protected override void Paint( Graphics g, Rectangle bounds, CurrencyManager source, int rowNum ){
			Paint( g, bounds, source, rowNum, false );
		}
		
		protected override void Paint( Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, bool alignToRight ){
			Graphics gfx;
			float xpt, ypt, width;
			Pen penControlDark;
			Pen penControlLight;
			float gridWidth;
			Rectangle rect;

			// The accumulator caption is drawn on the subfile's parent, just below the grid, lined
			// up with this column; each paint of a cell draws it again.
			if ( Subfile.hasAccumulators ) {
				gfx = Graphics.FromHwnd( Subfile.Parent.Handle );
				xpt = Subfile.Location.X;
				ypt = Subfile.Location.Y + Subfile.Size.Height;
				width = 0;
				penControlDark = new Pen( Color.FromKnownColor( KnownColor.ControlDark ) );
				penControlLight = new Pen( Color.FromKnownColor( KnownColor.ControlLightLight ) );
				// A column partly scrolled under the row headers is clipped to start just right of
				// the header strip, and its width is shrunk by the hidden part.
				if ( bounds.X < DataGridTableStyle.RowHeaderWidth ) {
					xpt = DataGridTableStyle.RowHeaderWidth + Subfile.Location.X + 1;
					width = ( bounds.Width + bounds.X - DataGridTableStyle.RowHeaderWidth - 2 );
				}
				else {
					xpt = bounds.X + Subfile.Location.X - 1;
					width = bounds.Width;
				}
				gridWidth = ( xpt + width );
				// Keeps the caption box from spilling past the grid's right edge.
				if ( gridWidth > Subfile.Size.Width ) gridWidth = Subfile.Size.Width - xpt + 6;
				rect = new Rectangle( (int)xpt, (int)ypt, (int)gridWidth, bounds.Height );
				gfx.Clip = new Region( rect );
				gfx.DrawRectangle( penControlDark, xpt, ypt, width + 1, bounds.Height - 3 );
				gfx.DrawLine( penControlLight, xpt + 1, ypt + 1, xpt + 1 + width - 1, ypt + 1 );
				gfx.DrawLine( penControlLight, xpt + 1, ypt + 1, xpt + 1, ypt + bounds.Height - 4 );
				// The text comes from Subfile.Accumulators by MappingName; a missing entry draws
				// nothing.
				gfx.DrawString( (string)Subfile.Accumulators[ MappingName ], DataGridTableStyle.HeaderFont, new SolidBrush( Color.Black ), new Point( bounds.X + Subfile.Location.X, (int)ypt + 3 ) );
				penControlDark.Dispose();
				penControlLight.Dispose();
				gfx.Dispose();
			}
			string text = GetColumnValueAtRow( source, rowNum ).ToString();
			PaintText( g, bounds, text, alignToRight, rowNum, source );
		}

		private void PaintText( Graphics g, Rectangle bounds, string text, bool alignToRight, int rowNum, CurrencyManager source ) {
			Brush backBrush = new SolidBrush( DataGridTableStyle.BackColor );
			Brush altBackBrush = new SolidBrush( DataGridTableStyle.AlternatingBackColor );
			Brush foreBrush;
			if ( _protected ) foreBrush = new SolidBrush( Color.Gray );
			else foreBrush = new SolidBrush( DataGridTableStyle.ForeColor );
			Brush selForeBrush = new SolidBrush( DataGridTableStyle.SelectionForeColor );
			Brush selBackBrush = new SolidBrush( DataGridTableStyle.SelectionBackColor );
			Rectangle newBounds = bounds;
			RectangleF newBoundsF = (RectangleF)newBounds;
			StringFormat stringFormat = new StringFormat();
			if ( alignToRight ) {
				stringFormat.FormatFlags = StringFormatFlags.DirectionRightToLeft;
			}
			switch ( Alignment ) {
				case HorizontalAlignment.Left:
					stringFormat.Alignment = StringAlignment.Near;
					break;
				case HorizontalAlignment.Right:
					stringFormat.Alignment = StringAlignment.Far;
					break;
				case HorizontalAlignment.Center:
					stringFormat.Alignment = StringAlignment.Center;
					break;
			}
			// Overwrites the right-to-left flag set above, so only NoWrap is ever in effect.
			stringFormat.FormatFlags = StringFormatFlags.NoWrap;
			if ( _dataGrid.IsSelected( rowNum ) ) g.FillRectangle( selBackBrush, newBounds );
			else if ( rowNum % 2 == 0 ) g.FillRectangle( backBrush, newBounds );
			else g.FillRectangle( altBackBrush, newBounds );
			// Insets the text two pixels from the left and three from the top of the cell.
			newBoundsF.Offset( 2, 3 );
			newBoundsF.Height -= _yMargin;
			if ( _dataGrid.IsSelected( rowNum ) ) g.DrawString( text, DataGridTableStyle.DataGrid.Font, selForeBrush, newBoundsF, stringFormat );
			else g.DrawString( text, DataGridTableStyle.DataGrid.Font, foreBrush, newBoundsF, stringFormat );
			stringFormat.Dispose();
		}
		#endregion
		
		private string GetText( Object val ){
			
			if ( val == DBNull.Value ){
				return NullText;
			} else if ( val != null ){
				return val.ToString();
			} else {
				return string.Empty;
			}
		}
		internal void SetText( Object val ){
			ComboBox.SelectedValue = val;
		}
		private void _comboBox_KeyPress( object sender, KeyPressEventArgs e ) {
			// The combo is built as DropDownList, so under that style typing alone never starts an
			// edit. Only a drop-down does.
			if ( ComboBox.DropDownStyle == ComboBoxStyle.DropDown && !startedEdit ) {
				ColumnStartedEditing( ComboBox );
				ComboBox.Focus();
				startedEdit = true;
			}
		}
		private void _comboBox_DropDown( object sender, EventArgs e ) {
			if ( !startedEdit ) {
				ColumnStartedEditing( ComboBox );
				ComboBox.Focus();
				startedEdit = true;
			}
		}
	}
}
