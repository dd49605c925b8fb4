/*
 * Provides a WinForms dialog that edits a table's fields and indexes in three grids and writes
 * them back to the dtTable or builds the physical table from them. The constructor copies
 * table.Schema into a private working schema and fills the field, index and segment grids. Grid
 * events then keep that working schema in step for renames, deletions, added indexes and segment
 * edits. SetTableSchema rebuilds table.Schema from the field and index grids plus the working
 * schema's segments, and the Create button calls it before opening a session, removing any
 * existing table and creating it again. Type names in the type column come from one of two maps
 * chosen by the radio buttons, and switching maps converts each typed row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using TorraTra.VeltalinDb;
using DrVeltalin;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Form for editing the fields and indexes of a table schema.
	/// </summary>
	public class TableSchemaEditor  : System.Windows.Forms.Form
	{
        #region Constants
        /// <summary>
        /// Length threshold used by MapType: ARRAY and V2STRING lengths above it map to V4STRING,
        /// and fixed strings with length 0 or above it map to VSTRING.
        /// </summary>
        private const int MaxFieldLen = 8192;
        #endregion
		#region Fields
        /// <summary>
        /// Chooses which map BuildTypesTable fills and which map FieldTypeToString and
        /// StringToFieldType read; starts true to match the initially checked veltalinRB.
        /// </summary>
        private bool typesVeltalin = true;
        /// <summary>
        /// Set by columnsDG_CellValidating when a numeric cell fails to parse, so the CellEnter
        /// that follows does not overwrite oldColumnName or reset the column read-only flags while
        /// focus is held on the bad cell.
        /// </summary>
        private bool inError = false;
        /// <summary>
        /// Name cell value captured on CellEnter; CellValidating compares the edited name against
        /// it to find the working field and segments to rename. Null when the entered row had no
        /// name.
        /// </summary>
        private string oldColumnName;
        /// <summary>
        /// Working copy of the schema. Its Indexes list must stay aligned with indexDG rows by
        /// position, because indexDG_CellEnter, SetTableSchema and hugeCB_CheckedChanged look
        /// indexes up by row index.
        /// </summary>
        private dtTableSchema schema =  new dtTableSchema();
        /// <summary>
        /// Native type names to field types; filled only while typesVeltalin is true and empty
        /// otherwise.
        /// </summary>
        private Dictionary<String, FIELD_TYPE> veltalinTypes = new Dictionary<String, FIELD_TYPE>();
        /// <summary>
        /// SQL type names to field types; several names share one type, e.g. VARCHAR and LVC both
        /// map to VSTRING, so a reverse lookup can yield only one of them.
        /// </summary>
        private Dictionary<String, FIELD_TYPE> sqlTypes = new Dictionary<String, FIELD_TYPE>();
        /// <summary>
        /// Working-schema index whose segments segmentDG shows and into which segmentDG_Leave
        /// writes the grid back; null when no index with segments has been entered yet or a row
        /// past the working list is entered.
        /// </summary>
        private dtSchemaIndex currentIndex;
        /// <summary>
        /// Table being edited; written only by SetTableSchema and read for its name, path and
        /// session when creating.
        /// </summary>
        private dtTable table;
        /// <summary>
        /// Mirrors hugeCB; decides whether a duplicate-allowing index gets 8 or 4 extra bytes in
        /// CalcIndexLength and which create mode createButton_Click uses.
        /// </summary>
        private bool isHuge = false;
        /// <summary>
        /// When true, OKButton_Click closes without writing the grids back into the table.
        /// </summary>
        private bool read_only = false;
        private Panel panel1;
        private Button createButton;
        private Button OKButton;
        private Button cancelButton;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage indexTabPage;
        private SplitContainer splitContainer1;
        private Button downFieldButton;
        private Button upFieldButton;
        private DataGridViewEx columnsDG;
        private Label label1;
        private GroupBox typesGB;
        private RadioButton veltalinRB;
        private RadioButton sqlRB;
        private SplitContainer splitContainer2;
        private DataGridViewEx indexDG;
        private DataGridViewEx segmentDG;
        private Label label2;
        private Label label3;
        private SplitContainer splitContainer3;
        private Button downSegmentButton;
        private Button upSegmentButton;
        private DataGridViewComboBoxColumn fieldCol;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewCheckBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn nameCol;
        private DataGridViewComboBoxColumn typeCol;
        private DataGridViewTextBoxColumn sizeCol;
        private DataGridViewTextBoxColumn precCol;
        private DataGridViewTextBoxColumn scaleCol;
        private DataGridViewCheckBoxColumn nullCol;
        private GroupBox groupBox1;
        private CheckBox hugeCB;
        private System.ComponentModel.IContainer components = null;
		#endregion
		#region Properties
		#endregion
		#region Constructors

        /// <summary>
        /// Constructor 
        /// </summary>
        public TableSchemaEditor(dtTable table, bool ReadOnly)
        {
            // Must run first: the lines below touch the grids, hugeCB and the form's Text, which
            // the designer code creates.
            InitializeComponent();

            this.table = table;
			isHuge = table.IsHuge;
			read_only = ReadOnly;
			// If this changes the box it raises hugeCB_CheckedChanged, which finds the working
			// schema's index list still empty and so only sets isHuge.
			hugeCB.Checked = isHuge;

			// Appends the table name to the designer-set caption.
			this.Text = this.Text + " ( " + table.TableName + " )";

	        // prepare the types map
	        BuildTypesTable();
        	
			// Copy the tables's schema fields
			foreach (dtSchemaField f in table.Schema.Fields)
			{
				// Each field is copied into a new object so grid edits do not touch table.Schema
				// until SetTableSchema replaces it.
				schema.Fields.Add(new dtSchemaField(f.Name, f.Type, f.Length, f.Prec, f.Scale, f.NullFlag, false));

				// Array sized to the grid's columns; entries left unset stay null and show as
				// empty cells.
				string[] row = new string[this.columnsDG.ColumnCount];

				row[(int)ColumnDGCell.NAME]  = f.Name;
				// Runs after BuildTypesTable, so the name comes from the native map; a type with
				// no entry shows as UNKNOWN, which is not among the combo items.
				row[(int)ColumnDGCell.TYPE]  = FieldTypeToString(f.Type);
				row[(int)ColumnDGCell.LENGTH] = f.Length.ToString();
				
                // Precision and scale are shown only for NUMBER; other rows leave those cells
                // empty.
                if (f.Type == FIELD_TYPE.NUMBER)
                {
                    row[(int)ColumnDGCell.PREC]  = f.Prec.ToString();
                    row[(int)ColumnDGCell.SCALE] = f.Scale.ToString();
                }

				// Stored as "True" or "False", which the check box column and later
				// Convert.ToBoolean both accept.
				row[(int)ColumnDGCell.NOTNULL] = f.NullFlag.ToString();
            	
				// Add the field record to the grid
				this.columnsDG.Rows.Add(row);
				// Add the field name to the field name combobox of the index segments'grid
				fieldCol.Items.Add(f.Name);
			}        	

			// Copy the table index and segments
            bool bFirst = true;
            dtSchemaIndex ix;
			foreach (dtSchemaIndex index in table.Schema.Indexes)
			{
                // Created with header values only; its segments are copied in the loop below.
                ix = new dtSchemaIndex(index.Name, index.Type, index.Length, index.Dup, index.Null);
                schema.Indexes.Add(ix);

                string[] indexrow = new string[this.indexDG.ColumnCount];
                
                indexrow[(int)IndexDGCell.NAME]   = index.Name;
                // The enum name matches the items of the index type combo and the cases of
                // StringToIndexMode.
                indexrow[(int)IndexDGCell.TYPE]   = index.Type.ToString();
                indexrow[(int)IndexDGCell.LENGTH] = index.Length.ToString();
                indexrow[(int)IndexDGCell.DUP]    = index.Dup.ToString();
                indexrow[(int)IndexDGCell.NULL]   = index.Null.ToString();
                
                indexDG.Rows.Add(indexrow);

                foreach (dtSchemaSegment segment in index.Segments)
                {
                    ix.Segments.Add( new dtSchemaSegment(segment.Name, segment.Mode, segment.Desc) );
                    
                    // Only the first index's segments are shown at start. bFirst is cleared after
                    // the first index even when it has no segments, in which case currentIndex
                    // stays null until an index row is entered.
                    if (bFirst)
                    {
                        currentIndex = ix;

                        string[] segmentrow = new string[this.segmentDG.ColumnCount];

                        segmentrow[(int)SegmentDGCell.FIELD] = segment.Name;
                        segmentrow[(int)SegmentDGCell.TYPE] = segment.Mode.ToString();
                        segmentrow[(int)SegmentDGCell.DESC] = segment.Desc.ToString();

                        this.segmentDG.Rows.Add(segmentrow);
                    }
                }
                bFirst = false;
			}
			
			// Applied after the grids are filled so the locked grids already show the copied
			// schema.
			if (ReadOnly)
				SetReadOnly();
		}

        /// <summary>
        /// Set the read-only mode
        /// </summary>
        private void SetReadOnly()
        {
        	// Locks the three grids and disables Create, the move buttons and hugeCB; OK stays
        	// enabled, and OKButton_Click skips the write-back through read_only. The type radio
        	// buttons stay enabled, so switching still converts the shown rows.
        	this.columnsDG.ReadOnly = this.indexDG.ReadOnly = this.segmentDG.ReadOnly = true;
        	this.createButton.Enabled = this.upFieldButton.Enabled = this.downFieldButton.Enabled = this.upSegmentButton.Enabled = this.downSegmentButton.Enabled = false;
        	this.hugeCB.Enabled = false;
        }

        /// <summary>
        /// Building the type table with the c-tree token and sql token
        /// </summary>
        private  void BuildTypesTable()
        {
            // Rebuilds the combo items and both maps from scratch, so after a mode switch only the
            // active map holds entries.
            this.typeCol.Items.Clear();
            this.veltalinTypes.Clear();
            this.sqlTypes.Clear();

            if (typesVeltalin)
            {
                this.veltalinTypes.Add("BOOL",     FIELD_TYPE.BOOL);
                this.veltalinTypes.Add("CHAR",     FIELD_TYPE.CHAR);
                this.veltalinTypes.Add("CHARU",    FIELD_TYPE.CHARU);
                this.veltalinTypes.Add("INT2",     FIELD_TYPE.INT2);
                this.veltalinTypes.Add("INT2U",    FIELD_TYPE.INT2U);
                this.veltalinTypes.Add("INT4",     FIELD_TYPE.INT4);
                this.veltalinTypes.Add("INT4U",    FIELD_TYPE.INT4U);
                this.veltalinTypes.Add("SFLOAT",   FIELD_TYPE.SFLOAT);
                this.veltalinTypes.Add("DATE",     FIELD_TYPE.DATE);
                this.veltalinTypes.Add("TIME",     FIELD_TYPE.TIME);
                this.veltalinTypes.Add("MONEY",    FIELD_TYPE.MONEY);
                this.veltalinTypes.Add("DFLOAT",   FIELD_TYPE.DFLOAT);
                this.veltalinTypes.Add("TIMES",    FIELD_TYPE.TIMES);
                // BIGINT appears in both maps with the same field type, so a row with it keeps its
                // name across a switch.
                this.veltalinTypes.Add("BIGINT",   FIELD_TYPE.BFLOAT);
                this.veltalinTypes.Add("CURRENCY", FIELD_TYPE.CURRENCY); 
                this.veltalinTypes.Add("NUMBER",   FIELD_TYPE.NUMBER);
                this.veltalinTypes.Add("ARRAY",    FIELD_TYPE.ARRAY);
            
                this.veltalinTypes.Add("FSTRING",  FIELD_TYPE.FSTRING);
                this.veltalinTypes.Add("VSTRING",  FIELD_TYPE.VSTRING);

                this.veltalinTypes.Add("FPSTRING", FIELD_TYPE.FPSTRING);
                this.veltalinTypes.Add("F2STRING", FIELD_TYPE.F2STRING);
                this.veltalinTypes.Add("F4STRING", FIELD_TYPE.F4STRING);

                this.veltalinTypes.Add("VPSTRING", FIELD_TYPE.VPSTRING);
                this.veltalinTypes.Add("V2STRING", FIELD_TYPE.V2STRING);
                this.veltalinTypes.Add("V4STRING", FIELD_TYPE.V4STRING);

                // Items are added before UNKNOWN, so the combo never offers it while
                // StringToFieldType can still resolve it.
                foreach (KeyValuePair<String, FIELD_TYPE> pair in this.veltalinTypes)
                {
                    this.typeCol.Items.Add(pair.Key);
                }
            
                this.veltalinTypes.Add("UNKNOWN", FIELD_TYPE.BOOL); // NONE
            }
            else
            {
                this.sqlTypes.Add("CHARACTER", FIELD_TYPE.FSTRING);
                this.sqlTypes.Add("VARCHAR", FIELD_TYPE.VSTRING);
                // LVC and VARCHAR share VSTRING, so a VSTRING row shows whichever of the two
                // FieldTypeToString finds first.
                this.sqlTypes.Add("LVC", FIELD_TYPE.VSTRING);
                this.sqlTypes.Add("TINYINT", FIELD_TYPE.CHAR);
                this.sqlTypes.Add("SMALLINT", FIELD_TYPE.INT2);
                this.sqlTypes.Add("INTEGER", FIELD_TYPE.INT4);
                this.sqlTypes.Add("BIGINT", FIELD_TYPE.BFLOAT);
                this.sqlTypes.Add("NUMERIC", FIELD_TYPE.NUMBER);
                this.sqlTypes.Add("MONEY", FIELD_TYPE.MONEY);
                this.sqlTypes.Add("REAL", FIELD_TYPE.SFLOAT);
                this.sqlTypes.Add("DOUBLE", FIELD_TYPE.DFLOAT);
                // EFLOAT has no native entry; when switching to native names, MapType turns it
                // into DFLOAT first.
                this.sqlTypes.Add("FLOAT", FIELD_TYPE.EFLOAT);
                this.sqlTypes.Add("DATE", FIELD_TYPE.DATE);
                this.sqlTypes.Add("TIME", FIELD_TYPE.TIME);
                this.sqlTypes.Add("TIMESTAMP", FIELD_TYPE.TIMES);
                this.sqlTypes.Add("BIT", FIELD_TYPE.BOOL);
                this.sqlTypes.Add("BINARY", FIELD_TYPE.ARRAY);
                this.sqlTypes.Add("VARBINARY", FIELD_TYPE.V2STRING);
                this.sqlTypes.Add("LVARBINARY", FIELD_TYPE.V4STRING);

                foreach (KeyValuePair<String, FIELD_TYPE> pair in this.sqlTypes)
                {
                    this.typeCol.Items.Add(pair.Key);
                }
            
                this.sqlTypes.Add("UNKNOWN", FIELD_TYPE.BOOL); // NONE
            }

        }

        /// <summary>
        /// Retrieve the token corresponding to a FIELD_TYPE
        /// </summary>
        private String FieldTypeToString(FIELD_TYPE type)
        {
            // Linear reverse search of the active map; returns the first name whose type matches,
            // otherwise falls through to UNKNOWN.
            if (typesVeltalin)
            {
                foreach (KeyValuePair<String, FIELD_TYPE> pair in veltalinTypes)
                {
                    if (pair.Value == type) return pair.Key;
                }
            }
            else
            {
                foreach (KeyValuePair<String, FIELD_TYPE> pair in sqlTypes)
                {
                    if (pair.Value == type) return pair.Key;
                }
            }
            
            return "UNKNOWN";
        }

        /// <summary>
        /// Retrieve the FIELD_TYPE from its token
        /// </summary>
        private FIELD_TYPE StringToFieldType(String s)
        {
            // The indexer throws KeyNotFoundException for names absent from the active map, so a
            // name must be looked up in the mode that produced it; veltalinRB_CheckedChanged reads
            // old names before switching maps for this reason.
            return typesVeltalin ? veltalinTypes[s] : sqlTypes[s];
		}	

		/// <summary>
		/// Folds a type into one the target name list can show, using the row's length for string
		/// and array types. Example: ARRAY of length 10000 becomes V4STRING and of length 100 stays
		/// ARRAY; FSTRING of length 0 becomes VSTRING; INT4U becomes INT4, which shows as INTEGER
		/// under SQL names.
		/// </summary>
		private FIELD_TYPE MapType(FIELD_TYPE type, int length)
		{
            switch (type)
            {
                // Return the appropriate corresponding c-tree str type.
                //
                case FIELD_TYPE.CHARU:
                case FIELD_TYPE.CHAR:
                return FIELD_TYPE.CHAR;
                
                case FIELD_TYPE.INT2U:
                case FIELD_TYPE.INT2:
                return FIELD_TYPE.INT2;
                
                case FIELD_TYPE.INT4U:
                case FIELD_TYPE.INT4:
                return FIELD_TYPE.INT4;

                // CURRENCY has no SQL name, so it is folded into MONEY.
                case FIELD_TYPE.CURRENCY:
                return FIELD_TYPE.MONEY;
                
                case FIELD_TYPE.EFLOAT:
                case FIELD_TYPE.DFLOAT:
                return FIELD_TYPE.DFLOAT;
                
                case FIELD_TYPE.ARRAY:
                // Arrays longer than MaxFieldLen become V4STRING.
                if (length > MaxFieldLen)
                    return FIELD_TYPE.V4STRING;
                else
                    return FIELD_TYPE.ARRAY;
                
                case FIELD_TYPE.FSTRING:
                case FIELD_TYPE.FPSTRING:
                case FIELD_TYPE.F2STRING:
                case FIELD_TYPE.F4STRING:
                // A fixed string with no length or one above MaxFieldLen becomes VSTRING.
                if (length == 0 || length > MaxFieldLen)
                    return FIELD_TYPE.VSTRING;
                else
                    return FIELD_TYPE.FSTRING;
                
                case FIELD_TYPE.VSTRING:
                case FIELD_TYPE.VPSTRING:
                return FIELD_TYPE.VSTRING;

                case FIELD_TYPE.V2STRING:
                if (length > MaxFieldLen)
                    return FIELD_TYPE.V4STRING;
                else
                    return FIELD_TYPE.V2STRING;
                
                case FIELD_TYPE.V4STRING:
                return FIELD_TYPE.V4STRING;
                
            }
            // other types don't have a correpsonding type for c-tree, so return the given type.
            return type; 
		}
		#endregion
		#region Methods: Public

		#endregion
		#region Methods: Private
		
		#endregion
		#region Event Handling

        /// <summary>
        /// Handles toggling the binding mode 
        /// </summary>
        private void veltalinRB_CheckedChanged(object sender, System.EventArgs e)
        {
            // Verify the type.
	        // Save all field types into a list
	        List<FIELD_TYPE> orgTypes = new List<FIELD_TYPE>();
        
	        // First pass: collects each typed row's type using the still-current map before
	        // BuildTypesTable swaps maps. Untyped rows are skipped, so orgTypes has one entry per
	        // typed row in grid order.
	        foreach (DataGridViewRow row in this.columnsDG.Rows)
	        {
                // Clears all error marks in the type column
		        row.Cells[1].ErrorText = "";
        	
		        // The cell holds a display name, which StringToFieldType turns back into a field
		        // type.
		        if (row.Cells[1].Value != null)
			        orgTypes.Add(StringToFieldType(row.Cells[1].Value.ToString()));
	        }

	        // Only veltalinRB is wired to this handler, but checking sqlRB unchecks it and raises
	        // the event, so both directions run here.
	        typesVeltalin = this.veltalinRB.Checked;
	        BuildTypesTable();
        	
	        // Advances only on typed rows, matching the order in which the first pass filled
	        // orgTypes.
	        int oid = 0;
	        int length;
	        foreach (DataGridViewRow row in columnsDG.Rows)
	        {
		        length = 0;
		        if (row.Cells[1].Value != null)
		        {			
			        if (row.Cells[2].Value != null)
			        {
				        try
				        {
					        // An unparsable length leaves 0, which MapType treats like an empty
					        // fixed string, e.g. FSTRING becomes VSTRING.
					        length = Convert.ToInt32(row.Cells[2].Value);	
				        }
				        catch {}
			        }
			        // Assigning the cell raises columnsDG_CellValueChanged for the type column.
			        row.Cells[1].Value = FieldTypeToString(MapType(orgTypes[oid++], length)); 
		        }
	        }
        }
        
        /// <summary>
        /// Allows the datagridcombobox to be updated when any other datagrid changes
        /// </summary>
		private void columnsDG_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Applies type-driven defaults after a type cell changes: fixed-size types get their
			// byte length and cleared precision and scale, and the length, precision and scale
			// columns are unlocked only for types that use them.
			if (e.ColumnIndex == 1)
			{
				DataGridViewRow grid = columnsDG.CurrentRow;
				if (grid != null)
				{
					grid.Cells[e.ColumnIndex].ErrorText = "";
					// All three columns start locked and each case unlocks what it needs; ReadOnly
					// is set on whole columns, so it holds for every row until the next CellEnter
					// re-evaluates it.
					columnsDG.Columns[2].ReadOnly = true;
					columnsDG.Columns[3].ReadOnly = true;
					columnsDG.Columns[4].ReadOnly = true;
		
					switch ((string)grid.Cells[1].Value)
					{
						case "BIT" :
						case "BOOL":
							// Boolean types take one byte, with no precision or scale.
							grid.Cells[2].Value = 1;
							grid.Cells[3].Value = null;
							grid.Cells[4].Value = null;
							break;
						case "CHARACTER":
						case "VARCHAR":
						case "BINARY":
						case "VARBINARY":
						case "FLOAT":
						case "ARRAY":
						case "FSTRING":
						case "VSTRING":
						case "FPSTRING":
						case "F2STRING":
						case "F4STRING":
						case "VPSTRING":
						case "V2STRING":
						case "V4STRING":
							// Variable-size string, binary and FLOAT types keep the user's length;
							// precision and scale are cleared.
							columnsDG.Columns[2].ReadOnly = false;
							grid.Cells[3].Value = null;
							grid.Cells[4].Value = null;
							break;
						case "CHAR":
						case "CHARU":
						case "TINYINT":
							grid.Cells[2].Value = 1;
							grid.Cells[3].Value = null;
							grid.Cells[4].Value = null;
							break;
						case "SMALLINT":
						case "INT2":
						case "INT2U":
							// Two-byte integers, e.g. choosing INT2 sets length 2.
							grid.Cells[2].Value = 2;
							grid.Cells[3].Value = null;
							grid.Cells[4].Value = null;
							break;
						case "INTEGER":
						case "REAL":
						case "DATE":
						case "TIME":
						case "INT4":
						case "INT4U":
						case "SFLOAT":
							// Four-byte integer, single float, date and time types.
							grid.Cells[2].Value = 4;
							grid.Cells[3].Value = null;
							grid.Cells[4].Value = null;
							break;
						case "BIGINT":
						case "DOUBLE":
						case "DFLOAT":
						case "EFLOAT":
						case "CURRENCY":
						case "TIMES":
						case "TIMESTAMP":
							// Eight-byte numeric and timestamp types.
							grid.Cells[2].Value = 8;
							grid.Cells[3].Value = null;
							grid.Cells[4].Value = null;
							break;
						case "NUMBER":
						case "NUMERIC":
						case "DECIMAL":
							// Numeric types keep all three values editable and leave them as
							// entered.
							columnsDG.Columns[2].ReadOnly = false;
							columnsDG.Columns[3].ReadOnly = false;
							columnsDG.Columns[4].ReadOnly = false;
							break;
						case "MONEY":
							columnsDG.Columns[2].ReadOnly = false;
							// MONEY gets an editable length and precision preset to 2.
							grid.Cells[3].Value = 2;
							grid.Cells[4].Value = null;
							break;		
						default: 
							// Reached by names with no case, e.g. the SQL names LVC and
							// LVARBINARY, or a cleared type; length, precision and scale are all
							// emptied.
							columnsDG.Columns[3].ReadOnly = true;
							grid.Cells[2].Value = null;
							grid.Cells[3].Value = null;
							grid.Cells[4].Value = null;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Handles whether cells should be selectable after clicking
		/// </summary>
		private void columnsDG_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
            // Recomputes which of length, precision and scale are editable for the entered row's
            // type, since ReadOnly applies to whole columns and must follow the row being edited.
            columnsDG.Rows[e.RowIndex].Cells[1].ErrorText = "";
            // Skipped while a numeric cell failed validation, so the captured name and lock state
            // of the row being corrected are kept.
            if (!inError)
            {
                // Captures the name before editing so CellValidating can detect a rename.
                if (columnsDG.Rows[e.RowIndex].Cells[0].Value != null)
                    oldColumnName = (columnsDG.Rows[e.RowIndex].Cells[0].Value).ToString();
                else
                    oldColumnName = null;

                columnsDG.Columns[2].ReadOnly = true;
                columnsDG.Columns[3].ReadOnly = true;
                columnsDG.Columns[4].ReadOnly = true;
                if (columnsDG.Rows[e.RowIndex].Cells[1].Value != null)
                {                
                    switch (columnsDG.Rows[e.RowIndex].Cells[1].Value.ToString())
                    {
                        //sets binding grids to be read only
                        case "CHAR":
                        case "CHARU":
                        case "INT4":
                        case "INT4U":
                        case "SFLOAT":
                        case "INT2":
                        case "INT2U":
                        case "DFLOAT":
                        case "EFLOAT":
                        case "CURRENCY":
                        case "TIMES":
                        case "BIT":
                        case "BOOL":
                        case "TINYINT":
                        case "SMALLINT":
                        case "INTEGER":
                        case "REAL":
                        case "DATE":
                        case "TIME":
                        case "BIGINT":
                        case "DOUBLE":
                        case "TIMESTAMP":
                        case "MONEY":
                            break;

                        //allows user to edit length
                        case "CHARACTER":
                        case "VARCHAR":
                        case "BINARY":
                        case "VARBINARY":
                        case "FLOAT":
                        case "ARRAY":
                        case "FSTRING":
                        case "VSTRING":
                        case "FPSTRING":
                        case "F2STRING":
                        case "F4STRING":
                        case "VPSTRING":
                        case "V2STRING":
                        case "V4STRING":
                            columnsDG.Columns[2].ReadOnly = false;
                            break;

                        //allows length, prec and scale to be edited
                        case "NUMBER":
                        case "NUMERIC":
                        case "DECIMAL":
                            columnsDG.Columns[2].ReadOnly = false;
                            columnsDG.Columns[3].ReadOnly = false;
                            columnsDG.Columns[4].ReadOnly = false;
                            break;
                    }
                }
            }	
		}

		/// <summary>
		/// Validates numeric cells and propagates a field rename to the segments
		/// </summary>
		private void columnsDG_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
            // Reset first so that passing validation lets the following CellEnter run normally.
            inError = false;
			if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 4)
			{
				// An empty cell is accepted; otherwise the text must convert to an Int32, e.g.
				// "12" passes and "12a" is rejected.
				if (e.FormattedValue.ToString().Length > 0)
				{
					try
					{
						Convert.ToInt32(e.FormattedValue);	
					}
					catch 
					{
						MessageBox.Show("Invalid Value", "Error");
                        inError = true;
						// Cancelling keeps focus in the invalid cell until it is corrected.
						e.Cancel = true;
					}		
				}
			}
            else if (e.ColumnIndex == 0)
            {
                // On rename, the first working field with the old name is renamed, and every
                // visible segment row and every working segment with that name is renamed too.
                if (oldColumnName != (e.FormattedValue.ToString()))
                {
                    foreach (dtSchemaField f in schema.Fields)
                    {
                        if (f.Name == oldColumnName)
                        {
                            f.Name = e.FormattedValue.ToString();
                            break;
                        }
                    }                                    
                    
                    // Visible segment rows are updated as well, so a later segmentDG_Leave does
                    // not write the old name back into currentIndex.
                    foreach (DataGridViewRow row in segmentDG.Rows)
                    {
                        if (row.Cells[0].Value != null)
                        {
                            if (row.Cells[0].Value.ToString() == oldColumnName)
                                row.Cells[0].Value = e.FormattedValue.ToString();
                        }                      
                    }
                    
                    foreach (dtSchemaIndex index in schema.Indexes)
                    {
                        foreach (dtSchemaSegment segment in index.Segments)
                        {
                            if (segment.Name == oldColumnName)
                                segment.Name = e.FormattedValue.ToString();
                        }
                    }                    
                }
            }
		}

		/// <summary>
		/// Shared by all three grids; marks the failing cell with error text, and handling the
		/// event keeps the grid from showing its default error dialog.
		/// </summary>
		private void grids_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
            DataGridView grid = (DataGridView)sender;

			grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Error";
		}		
		
		/// <summary>
		/// Gets newly added columns
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Refreshes the segment field combo from the current field names whenever the Indexes
			// tab is shown, so added or renamed fields can be chosen.
			if (this.tabControl1.SelectedTab == this.indexTabPage)
			{
				fieldCol.Items.Clear();
				foreach (DataGridViewRow row in columnsDG.Rows)
				{
					if (row.Cells[0].Value != null)
						fieldCol.Items.Add(row.Cells[0].Value.ToString());
				}
			}
		}

		/// <summary>
		/// Shows the segments of the entered index
		/// </summary>
        private void indexDG_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Rebuilds the segment grid from the working index at the same row position. Rows at
			// or past the working list's count leave currentIndex null and an empty segment grid.
			segmentDG.Rows.Clear();
			
			if (e.RowIndex < schema.Indexes.Count)
			{
                currentIndex = schema.Indexes[e.RowIndex];

                string[] row = new String[this.segmentDG.ColumnCount];
                foreach (dtSchemaSegment segment in currentIndex.Segments)
                {
                    row = new String[this.segmentDG.ColumnCount];
                    row[(int)SegmentDGCell.FIELD] = segment.Name;
                    row[(int)SegmentDGCell.TYPE]  = segment.Mode.ToString();
                    row[(int)SegmentDGCell.DESC]  = segment.Desc.ToString();

                    this.segmentDG.Rows.Add(row);
                }

                // Recomputes the length of the now current index row from its segments.
                CalcIndexLength();
			}
			else
				currentIndex = null;
		}
		/// <summary>
		/// Handles calcing the row length of an index if coefficient columns are changed
		/// </summary>
		private void indexDG_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			// Recalculates after any index cell is validated, so toggling Dup updates the length.
			CalcIndexLength();
		}

		private void indexDG_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			// Appends a blank working index so schema.Indexes stays aligned with indexDG rows by
			// position.
			currentIndex = new dtSchemaIndex();
			schema.Indexes.Add(currentIndex);
		}

		/// <summary>
		/// Keeps later index rows aligned with their working indexes.
		/// </summary>
		private void indexDG_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			// Removes the index at the position of the row being deleted.
			schema.Indexes.Remove(schema.Indexes[e.Row.Index]);
		}
		
		private void indexDG_Leave(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Calculates new index length
		/// </summary>
		private void CalcIndexLength()
		{
			// Force a refresh of the current cell of the grid
            int total = 0;

			segmentDG.NotifyCurrentCellDirty(true);
			segmentDG.NotifyCurrentCellDirty(false);				

			// Loop through all the rows in the segment grid and sum up the field sizes for this index.
			foreach (DataGridViewRow segment in segmentDG.Rows)
			{
				// Sums the Length cell of each named segment's field in the field grid.
				if (segment.Cells[0].Value != null)
					total += GridFieldLength(segment.Cells[0].Value.ToString());
			}

			// Add the row pointer size for an index allowing duplicates
			if ((total > 0) && (bool)indexDG.CurrentRow.Cells[4].FormattedValue)//DUP
			{
				// Adds the record pointer size when duplicates are allowed. Example: segments on
				// an INT4 field and a 20-byte FSTRING with Dup checked give 4 + 20 + 4 = 28, or 32
				// when huge. An index with no segments stays 0.
				if (isHuge)
					total += 8;
				else
					total += 4;
			}
			
			// Set the index row length
			indexDG.CurrentRow.Cells[2].Value = total;
		}

		/// <summary>
		/// Returns the length shown in the field grid for the named field, or 0.
		/// </summary>
		private int GridFieldLength(string name)
		{
			// Returns the first field row with that name; Convert.ToInt32 gives 0 for a null cell
			// and the catch gives 0 for text that does not parse.
			foreach (DataGridViewRow row in columnsDG.Rows)
			{
				if (row.Cells[0].Value != null && row.Cells[0].Value.ToString() == name)
				{
					try
					{
						return Convert.ToInt32(row.Cells[2].Value);
					}
					catch
					{
						return 0;
					}
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Updates the index segment in the schema object when leaving
		/// </summary>
		private void segmentDG_Leave(object sender, EventArgs e)
		{
            // Wired to the leave event of the panel holding the segment grid, so segment edits
            // reach the working schema only when focus leaves that panel; entering another index
            // row first triggers this write-back into the previous currentIndex.
            if (currentIndex == null)
                return;
            currentIndex.Segments.Clear();
            
            foreach (DataGridViewRow row in segmentDG.Rows)
            {
                if (row.Cells[0].Value != null)
                {
                    dtSchemaSegment seg = new dtSchemaSegment();
                    seg.Name = row.Cells[0].Value.ToString();

                    // An empty mode is written back into the cell as SCHSEG_SEG so the grid shows
                    // the default that is stored.
                    if (row.Cells[1].Value == null)//TYPE
                        row.Cells[1].Value = SEG_MODE.SCHSEG_SEG.ToString();
                    seg.Mode = StringToSegMode(row.Cells[1].Value.ToString());

                    // The column's NullValue is false, so an untouched check box reads as false.
                    seg.Desc = (bool)row.Cells[2].FormattedValue;
                    
                    currentIndex.Segments.Add(seg);
                }
            }

            // Updates the index length after the segments were rewritten.
            CalcIndexLength();
		}

		private void upFieldButton_Click(object sender, EventArgs e)
		{
			MoveRow(true, columnsDG);
		}

		private void downFieldButton_Click(object sender, EventArgs e)
		{
			MoveRow(false, columnsDG);
		}

		private void upSegmentButton_Click(object sender, EventArgs e)
		{
			MoveRow(true, segmentDG);
		}

		private void downSegmentButton_Click(object sender, EventArgs e)
		{
			MoveRow(false, segmentDG);
		}
		
		/// <summary>
		/// Needs exactly one whole selected row; with the grid's cell selection a row counts as
		/// selected only when its header is clicked. Moving field rows changes only the grid, which
		/// SetTableSchema reads in display order; moved segment rows reach the working index on the
		/// next segmentDG_Leave.
		/// </summary>
		private void MoveRow(bool Up, DataGridView grid)
		{
			if (grid.SelectedRows.Count == 1)
			{
				DataGridViewCell c = grid.CurrentCell;
				DataGridViewRow r = grid.SelectedRows[0];
	
				int rowIndex = r.Index;
				
				if (Up)
				{
					// A row cannot move above the first row, and the new-row placeholder cannot
					// move.
					if (rowIndex > 0 && !r.IsNewRow)
					{
						// The same row object is detached and reinserted one place higher.
						grid.Rows.RemoveAt(rowIndex);
						grid.Rows.Insert(rowIndex - 1, r);
					}
				}
				else
				{
					// Count includes the placeholder row, so the last data row cannot move down.
					// Example: three data rows plus the placeholder give Count 4; rows 0 and 1 can
					// move down, row 2 cannot.
					if (rowIndex < grid.Rows.Count - 2)
					{
						grid.Rows.RemoveAt(rowIndex);
						grid.Rows.Insert(rowIndex + 1, r);
					} 
				}
				// Restores the current cell and selection, which the remove and insert disturb.
				grid.CurrentCell = c;
				r.Selected = true;
			}
			else
				MessageBox.Show("You must select a row first", "Error");
		}

		/// <summary>
		/// Handles cancel button click event
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Closes without writing back; the working schema and grid edits are discarded.
			Close();
		}

		/// <summary>
		/// Handles OK button click event
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			// Read-only dialogs close without writing the grids into the table.
			if (!read_only)
				SetTableSchema();

			Close();
		}
		
		private void SetTableSchema()
		{
			// Clears table.Schema and rebuilds it: fields from field-grid rows in display order,
			// index headers from index-grid rows, and segments from the working index at the same
			// row position. Rows without a name are skipped.
			table.IsHuge = isHuge;
			table.Schema.Fields.Clear();
			table.Schema.Indexes.Clear();
			
			dtSchemaField field;
			foreach (DataGridViewRow row in columnsDG.Rows)
			{
				if (row.Cells[0].Value != null)
				{
					field = new dtSchemaField();
						
					field.Name = row.Cells[0].Value.ToString();
		
					// The shown name must exist in the active map or StringToFieldType throws;
					// untyped rows keep the new field's default type.
					if (row.Cells[1].Value != null)
						field.Type = StringToFieldType(row.Cells[1].FormattedValue.ToString());
		
					// One try covers all four conversions, so a failure stops at that cell: an
					// unparsable precision leaves Length set but Prec, Scale and NullFlag at their
					// defaults. Empty cells convert to 0 or false.
					try 
					{
						field.Length = Convert.ToInt32(row.Cells[2].Value);
						field.Prec   = Convert.ToInt32(row.Cells[3].Value);
						field.Scale  = Convert.ToInt32(row.Cells[4].Value);
						field.NullFlag    = Convert.ToBoolean(row.Cells[5].Value);
					}
					catch {}
					table.Schema.Fields.Add(field);
				}
			}

			dtSchemaIndex index, tempIndex;
			foreach (DataGridViewRow row in indexDG.Rows)
			{
				if (row.Cells[0].Value != null)
				{
					index = new dtSchemaIndex();
					index.Name = row.Cells[0].Value.ToString();
					
					if (row.Cells[1].Value != null)
						index.Type = StringToIndexMode(row.Cells[1].FormattedValue.ToString());
						
					try
					{
						// A failed conversion leaves the new index's default length.
						index.Length = Convert.ToInt32(row.Cells[2].FormattedValue);
					}
					catch {}
					index.Null = (bool)row.Cells[3].FormattedValue;
					index.Dup  = (bool)row.Cells[4].FormattedValue;
					// The grid shows segments of one index only, so segments come from the working
					// schema, matched by the row's position.
					tempIndex = (row.Index < schema.Indexes.Count) ? schema.Indexes[row.Index] : null;
					if (tempIndex != null)
					{						
						foreach (dtSchemaSegment segment in tempIndex.Segments)
						{
							index.Segments.Add(segment);
						}
					}

					table.Schema.Indexes.Add(index);
				}
			}
		}
        #endregion

        /// <summary>
        /// Maps the segment mode combo text to its enum; unknown text falls back to SCHSEG_SEG, the
        /// same default segmentDG_Leave writes.
        /// </summary>
        private SEG_MODE StringToSegMode(String mode)
        {
            switch(mode)
            {
                case "SCHSEG_SEG":
                    return SEG_MODE.SCHSEG_SEG;
                case "USCHSEG_SEG":
                    return SEG_MODE.USCHSEG_SEG;
                case "VSCHSEG_SEG":
                    return SEG_MODE.VSCHSEG_SEG;
                case "UVSCHSEG_SEG":
                    return SEG_MODE.UVSCHSEG_SEG;
                case "SCHSRL_SEG":
                    return SEG_MODE.SCHSRL_SEG;
                default:
                    return SEG_MODE.SCHSEG_SEG;
            }		
        }

        /// <summary>
        /// Maps the index type combo text to its enum; unknown or empty text falls back to
        /// FIXED_INDEX.
        /// </summary>
        private KEY_TYPE StringToIndexMode(String mode)
        {
            switch (mode)
            {
                case "FIXED_INDEX":
                    return KEY_TYPE.FIXED_INDEX;
                case "LEADING_INDEX":
                    return KEY_TYPE.LEADING_INDEX;
                case "LEADPAD_INDEX":
                    return KEY_TYPE.LEADPAD_INDEX;
                case "PADDING_INDEX":
                    return KEY_TYPE.PADDING_INDEX;
                default:
                    return KEY_TYPE.FIXED_INDEX;
            }		
        }

        /// <summary>
        /// Writes the grids into table.Schema first, so the table definition is updated even when
        /// the user declines recreation or creation fails. The physical table is then built from
        /// table.Schema.
        /// </summary>
        private void createButton_Click(object sender, System.EventArgs e)
        {
            SetTableSchema();            

            CTSession session = null;
            // Reuses the table's own session when it has one.
            if (table.Session != null)
                session = table.Session;
            else
            {
                // In client mode no local session can be made, so the table must supply one.
                if (dtApp.GetLoggedSession().IsClient)
                {
                    MessageBox.Show("The underlying c-tree dll is compiled in CLIENT mode.\n\n" + 
                        "The session property must be set.", "Error");
                    return;
                }
                else
                {
                    // Otherwise a new session is created for a local logon.
                    session = new CTSession( TorraTra.VeltalinDb.SESSION_TYPE.VELTALIN_SESSION );
                }
            }

            // Table and record objects are bound to the session before logon; rec is used only to
            // count existing records.
            CTTable tb = new CTTable( session );
            CTRecord rec  = new CTRecord( tb );


            try
            {
                try
                {
                    session.SetLogonOnly();
                    // This branch is reached only when table.Session is set, since client mode
                    // without it returned above.
                    if( dtApp.GetLoggedSession().IsClient )
                        session.Logon( table.Session.ServerName, table.Session.UserName, table.Session.DesignerPassword );
                    else
                        session.Logon( "local", "", "" );

                    // Opens the transaction that Commit closes on success or Abort undoes on
                    // failure.
                    tb.Begin();
                    tb.SetPath( table.Path );

                    try
                    {
                        // Opening the existing table lets its record count be checked before it is
                        // removed.
                        tb.Open( table.TableName, OPEN_MODE.NORMAL_OPEN );

                        if( rec.GetRecordCount() != 0 )
                        {	
                            // Answering No returns through the finally block, which logs the
                            // session out.
                            if( System.Windows.Forms.DialogResult.No == MessageBox.Show(
                                    "Table " + table.TableName + " contains records.\nDo you still want to recreate it",
                                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning ) )
                                return;
                        }

                        // Removes the existing table so Create can reuse the name.
                        tb.Remove();
                    }
                    catch (CTException d)
                    {
                        // Error code 12 is swallowed so creation continues; any other code
                        // rethrows to the outer handler.
                        if (d.GetErrorCode() != 12)
                            throw;
                    }

                    CTField cols;
                    // Fields, indexes and segments come from table.Schema, as just written from the
                    // grids. Segment order follows each index's Segments list.
                    foreach (dtSchemaField sofield in table.Schema.Fields)
                    {
                        // Fields are added in table.Schema order, then precision, null flag and
                        // scale are applied to each.
                        cols = tb.AddField(sofield.Name, sofield.Type, sofield.Length);
                        cols.SetPrecision(sofield.Prec);
                        cols.SetNullFlag(sofield.NullFlag);
                        cols.SetScale(sofield.Scale);
                    }

                    SEG_MODE mode;
                    foreach (dtSchemaIndex sofield in table.Schema.Indexes)
                    {
                        // Each index is declared before its segments, which AddSegment attaches by
                        // the index's name.
                        tb.AddIndex(sofield.Name, sofield.Type, sofield.Dup, sofield.Null);

                        foreach (dtSchemaSegment segment in sofield.Segments)
                        {
                            mode = segment.Mode;
                            // The descending flag is ORed into the mode, e.g. VSCHSEG_SEG with
                            // Desc set becomes VSCHSEG_SEG | SCHSEG_DESCENDING.
                            if(segment.Desc)
                                mode |= SEG_MODE.SCHSEG_DESCENDING;
                            tb.AddSegment(sofield.Name, segment.Name, mode);
                        }
                    }

                    tb.SetPath(table.Path);
                    // Huge tables are created with the large-file mode.
                    tb.Create(table.TableName, isHuge ? CREATE_MODE.LARGE_FILE_ENABLED : CREATE_MODE.NORMAL_CREATE);

                    tb.Commit();

                    MessageBox.Show("Table successfully created");
                }
                catch (CTException e2)
                {
                    // Aborts only a still-active transaction, since the failure may come before
                    // Begin or after Commit.
                    if (tb.IsTransActive())
                        tb.Abort();

                    // Reports the library error instead of letting it escape the click handler.
                    dtError.Show(e2, "Create Table : ");
                }
            }
            finally
            {
				// Runs on success, failure and the early return; when the session came from
				// table.Session, that session is logged out too.
				if( session != null && session.IsActive() )
					session.Logout();
            }
        }

        /// <summary>
        /// Keeps the working schema in step with a deleted field row. Each loop breaks right after
        /// its removal, because removing from a collection while a foreach enumerates it would fail
        /// on the next step.
        /// </summary>
        private void columnsDG_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Unnamed rows have nothing to clean up.
            if (e.Row.Cells[0].Value == null)
                return;

            string name = e.Row.Cells[0].Value.ToString();
            foreach (dtSchemaField field in schema.Fields)
            {
                if (field.Name == name)
                {
                    schema.Fields.Remove(field);
                    break;
                }
            }

            // Removes only the first segment row with that name from the segment grid currently
            // shown.
            foreach (DataGridViewRow row in segmentDG.Rows)
            {
                if (row.Cells[0].Value != null)
                {
                    if (row.Cells[0].Value.ToString() == name)
                    {
                        segmentDG.Rows.Remove(row);
                        break;
                    }
                }
            }

            // In each working index, removes the first segment with that name.
            foreach (dtSchemaIndex index in schema.Indexes)
            {
                foreach (dtSchemaSegment segment in index.Segments)
                {
                    if (segment.Name == name)
                    {
                        index.Segments.Remove( segment );
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes every index length by entering each index row in turn, because
        /// CalcIndexLength works only on indexDG.CurrentRow; the loop relies on index rows matching
        /// schema.Indexes by position.
        /// </summary>
        private void hugeCB_CheckedChanged(object sender, System.EventArgs e)
        {
            isHuge = hugeCB.Checked;

            int i = 0;
            // calculate for the rows
            foreach (dtSchemaIndex index in schema.Indexes)
            {
                indexDG.CurrentCell = indexDG.Rows[i].Cells[0];
                indexDG_CellEnter(sender, new DataGridViewCellEventArgs(0, i++));
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Standard designer disposal of the components container before the base form
            // disposes.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region InitializeComponent
        /// <summary>
        /// This method is required for Windows Form designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.createButton = new System.Windows.Forms.Button();
            this.OKButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.columnsDG = new DataGridViewEx();
            this.nameCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.sizeCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.precCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.scaleCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nullCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.hugeCB = new System.Windows.Forms.CheckBox();
            this.typesGB = new System.Windows.Forms.GroupBox();
            this.veltalinRB = new System.Windows.Forms.RadioButton();
            this.sqlRB = new System.Windows.Forms.RadioButton();
            this.downFieldButton = new System.Windows.Forms.Button();
            this.upFieldButton = new System.Windows.Forms.Button();
            this.indexTabPage = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.indexDG = new DataGridViewEx();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.segmentDG = new DataGridViewEx();
            this.fieldCol = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.downSegmentButton = new System.Windows.Forms.Button();
            this.upSegmentButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnsDG)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.typesGB.SuspendLayout();
            this.indexTabPage.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexDG)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDG)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.createButton);
            this.panel1.Controls.Add(this.OKButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 366);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 40);
            this.panel1.TabIndex = 4;
            // 
            // createButton
            // 
            this.createButton.Location = new System.Drawing.Point(48, 8);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(75, 23);
            this.createButton.TabIndex = 1;
            this.createButton.Text = "Create";
            this.createButton.Click += new System.EventHandler(this.createButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(232, 8);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "Ok";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(346, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.indexTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ItemSize = new System.Drawing.Size(100, 18);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(585, 366);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 5;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(577, 340);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Fields";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.columnsDG);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.typesGB);
            this.splitContainer1.Panel2.Controls.Add(this.downFieldButton);
            this.splitContainer1.Panel2.Controls.Add(this.upFieldButton);
            this.splitContainer1.Size = new System.Drawing.Size(571, 334);
            this.splitContainer1.SplitterDistance = 479;
            this.splitContainer1.TabIndex = 0;
            // 
            // columnsDG
            // 
            this.columnsDG.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Azure;
            this.columnsDG.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.columnsDG.BackgroundColor = System.Drawing.SystemColors.Control;
            this.columnsDG.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.columnsDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.columnsDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameCol,
            this.typeCol,
            this.sizeCol,
            this.precCol,
            this.scaleCol,
            this.nullCol});
            this.columnsDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.columnsDG.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.columnsDG.Location = new System.Drawing.Point(0, 18);
            this.columnsDG.MultiSelect = false;
            this.columnsDG.Name = "columnsDG";
            this.columnsDG.Size = new System.Drawing.Size(475, 312);
            this.columnsDG.TabIndex = 1;
            this.columnsDG.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.columnsDG_UserDeletingRow);
            this.columnsDG.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.columnsDG_CellValidating);
            this.columnsDG.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.columnsDG_CellValueChanged);
            this.columnsDG.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grids_DataError);
            this.columnsDG.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.columnsDG_CellEnter);
            // 
            // nameCol
            // 
            this.nameCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameCol.HeaderText = "Name";
            this.nameCol.Name = "nameCol";
            // 
            // typeCol
            // 
            this.typeCol.HeaderText = "Type";
            this.typeCol.MaxDropDownItems = 20;
            this.typeCol.Name = "typeCol";
            this.typeCol.Width = 120;
            // 
            // sizeCol
            // 
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = null;
            this.sizeCol.DefaultCellStyle = dataGridViewCellStyle5;
            this.sizeCol.HeaderText = "Length";
            this.sizeCol.Name = "sizeCol";
            this.sizeCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.sizeCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.sizeCol.Width = 50;
            // 
            // precCol
            // 
            dataGridViewCellStyle1.Format = "N0";
            this.precCol.DefaultCellStyle = dataGridViewCellStyle1;
            this.precCol.HeaderText = "Prec.";
            this.precCol.Name = "precCol";
            this.precCol.Width = 50;
            // 
            // scaleCol
            // 
            this.scaleCol.HeaderText = "Scale";
            this.scaleCol.Name = "scaleCol";
            this.scaleCol.Width = 50;
            // 
            // nullCol
            // 
            this.nullCol.HeaderText = "Null";
            this.nullCol.Name = "nullCol";
            this.nullCol.Width = 40;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Highlight;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.ForeColor = System.Drawing.SystemColors.Window;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(475, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Fields Definition";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.hugeCB);
            this.groupBox1.Location = new System.Drawing.Point(5, 222);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(78, 88);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Table Prop.";
            // 
            // hugeCB
            // 
            this.hugeCB.AutoSize = true;
            this.hugeCB.Location = new System.Drawing.Point(8, 39);
            this.hugeCB.Name = "hugeCB";
            this.hugeCB.Size = new System.Drawing.Size(52, 17);
            this.hugeCB.TabIndex = 7;
            this.hugeCB.Text = "Huge";
            this.hugeCB.UseVisualStyleBackColor = true;
            this.hugeCB.CheckedChanged += new System.EventHandler(this.hugeCB_CheckedChanged);
            // 
            // typesGB
            // 
            this.typesGB.Controls.Add(this.veltalinRB);
            this.typesGB.Controls.Add(this.sqlRB);
            this.typesGB.Location = new System.Drawing.Point(5, 128);
            this.typesGB.Name = "typesGB";
            this.typesGB.Size = new System.Drawing.Size(78, 88);
            this.typesGB.TabIndex = 6;
            this.typesGB.TabStop = false;
            this.typesGB.Text = "Field Types";
            // 
            // veltalinRB
            // 
            this.veltalinRB.Checked = true;
            this.veltalinRB.Location = new System.Drawing.Point(8, 24);
            this.veltalinRB.Name = "veltalinRB";
            this.veltalinRB.Size = new System.Drawing.Size(56, 24);
            this.veltalinRB.TabIndex = 0;
            this.veltalinRB.TabStop = true;
            this.veltalinRB.Text = "c-tree";
            this.veltalinRB.CheckedChanged += new System.EventHandler(this.veltalinRB_CheckedChanged);
            // 
            // sqlRB
            // 
            this.sqlRB.Location = new System.Drawing.Point(8, 56);
            this.sqlRB.Name = "sqlRB";
            this.sqlRB.Size = new System.Drawing.Size(56, 24);
            this.sqlRB.TabIndex = 0;
            this.sqlRB.Text = "SQL";
            // 
            // downFieldButton
            // 
            this.downFieldButton.Location = new System.Drawing.Point(8, 84);
            this.downFieldButton.Name = "downFieldButton";
            this.downFieldButton.Size = new System.Drawing.Size(75, 23);
            this.downFieldButton.TabIndex = 0;
            this.downFieldButton.Text = "Move &Down";
            this.downFieldButton.UseVisualStyleBackColor = true;
            this.downFieldButton.Click += new System.EventHandler(this.downFieldButton_Click);
            // 
            // upFieldButton
            // 
            this.upFieldButton.Location = new System.Drawing.Point(8, 48);
            this.upFieldButton.Name = "upFieldButton";
            this.upFieldButton.Size = new System.Drawing.Size(75, 23);
            this.upFieldButton.TabIndex = 0;
            this.upFieldButton.Text = "Move &Up";
            this.upFieldButton.UseVisualStyleBackColor = true;
            this.upFieldButton.Click += new System.EventHandler(this.upFieldButton_Click);
            // 
            // indexTabPage
            // 
            this.indexTabPage.Controls.Add(this.splitContainer2);
            this.indexTabPage.Location = new System.Drawing.Point(4, 22);
            this.indexTabPage.Name = "indexTabPage";
            this.indexTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.indexTabPage.Size = new System.Drawing.Size(577, 340);
            this.indexTabPage.TabIndex = 1;
            this.indexTabPage.Text = "Indexes";
            this.indexTabPage.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.indexDG);
            this.splitContainer2.Panel1.Controls.Add(this.label3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer2.Panel2.Controls.Add(this.label2);
            this.splitContainer2.Panel2.Leave += new System.EventHandler(this.segmentDG_Leave);
            this.splitContainer2.Size = new System.Drawing.Size(571, 334);
            this.splitContainer2.SplitterDistance = 167;
            this.splitContainer2.TabIndex = 0;
            // 
            // indexDG
            // 
            this.indexDG.AllowUserToResizeRows = false;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Azure;
            this.indexDG.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle6;
            this.indexDG.BackgroundColor = System.Drawing.SystemColors.Control;
            this.indexDG.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.indexDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewComboBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn3});
            this.indexDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexDG.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.indexDG.Location = new System.Drawing.Point(0, 18);
            this.indexDG.Name = "indexDG";
            this.indexDG.Size = new System.Drawing.Size(567, 145);
            this.indexDG.TabIndex = 2;
            this.indexDG.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.indexDG_UserAddedRow);
            this.indexDG.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.indexDG_UserDeletingRow);
            this.indexDG.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.indexDG_CellValidated);
            this.indexDG.Leave += new System.EventHandler(this.indexDG_Leave);
            this.indexDG.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grids_DataError);
            this.indexDG.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.indexDG_CellEnter);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.HeaderText = "Type";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "FIXED_INDEX",
            "LEADING_INDEX",
            "PADDING_INDEX",
            "LEADPAD_INDEX"});
            this.dataGridViewComboBoxColumn1.MaxDropDownItems = 20;
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.Format = "N0";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTextBoxColumn2.HeaderText = "Length";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 50;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "Null";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = false;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn3.HeaderText = "Dup";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn3.Width = 50;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.SystemColors.Highlight;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Dock = System.Windows.Forms.DockStyle.Top;
            this.label3.ForeColor = System.Drawing.SystemColors.Window;
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(567, 18);
            this.label3.TabIndex = 3;
            this.label3.Text = "Indexes Definition";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer3.Location = new System.Drawing.Point(0, 18);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.segmentDG);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.downSegmentButton);
            this.splitContainer3.Panel2.Controls.Add(this.upSegmentButton);
            this.splitContainer3.Size = new System.Drawing.Size(571, 145);
            this.splitContainer3.SplitterDistance = 475;
            this.splitContainer3.TabIndex = 4;
            // 
            // segmentDG
            // 
            this.segmentDG.AllowUserToResizeRows = false;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Azure;
            this.segmentDG.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            this.segmentDG.BackgroundColor = System.Drawing.SystemColors.Control;
            this.segmentDG.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.segmentDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.segmentDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fieldCol,
            this.dataGridViewComboBoxColumn2,
            this.dataGridViewTextBoxColumn5});
            this.segmentDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.segmentDG.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.segmentDG.Location = new System.Drawing.Point(0, 0);
            this.segmentDG.Name = "segmentDG";
            this.segmentDG.Size = new System.Drawing.Size(471, 141);
            this.segmentDG.TabIndex = 2;
            this.segmentDG.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grids_DataError);
            // 
            // fieldCol
            // 
            this.fieldCol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fieldCol.HeaderText = "Field";
            this.fieldCol.Name = "fieldCol";
            this.fieldCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.fieldCol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.HeaderText = "Type";
            this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "SCHSEG_SEG",
            "USCHSEG_SEG",
            "VSCHSEG_SEG",
            "UVSCHSEG_SEG",
            "SCHSRL_SEG"});
            this.dataGridViewComboBoxColumn2.MaxDropDownItems = 20;
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Width = 150;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Format = "N0";
            dataGridViewCellStyle9.NullValue = false;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn5.HeaderText = "Descending";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // downSegmentButton
            // 
            this.downSegmentButton.Location = new System.Drawing.Point(8, 77);
            this.downSegmentButton.Name = "downSegmentButton";
            this.downSegmentButton.Size = new System.Drawing.Size(75, 23);
            this.downSegmentButton.TabIndex = 2;
            this.downSegmentButton.Text = "Move &Down";
            this.downSegmentButton.UseVisualStyleBackColor = true;
            this.downSegmentButton.Click += new System.EventHandler(this.downSegmentButton_Click);
            // 
            // upSegmentButton
            // 
            this.upSegmentButton.Location = new System.Drawing.Point(8, 41);
            this.upSegmentButton.Name = "upSegmentButton";
            this.upSegmentButton.Size = new System.Drawing.Size(75, 23);
            this.upSegmentButton.TabIndex = 1;
            this.upSegmentButton.Text = "Move &Up";
            this.upSegmentButton.UseVisualStyleBackColor = true;
            this.upSegmentButton.Click += new System.EventHandler(this.upSegmentButton_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Highlight;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.ForeColor = System.Drawing.SystemColors.Window;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(571, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "Segments Definition";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TableSchemaEditor
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(585, 406);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Name = "TableSchemaEditor";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " TableSchema Editor";
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.columnsDG)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.typesGB.ResumeLayout(false);
            this.indexTabPage.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indexDG)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.segmentDG)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion        
        /// <summary>
        /// Column positions of the field grid used by the constructor to build row arrays; the
        /// event handlers use the same positions as literal numbers, so reordering the columns
        /// means updating both.
        /// </summary>
        public enum ColumnDGCell
        {
            NAME    = 0,
            TYPE    = 1,
            LENGTH  = 2,
            PREC    = 3,
            SCALE   = 4,
            NOTNULL = 5
        }

        /// <summary>
        /// Column positions of the index grid, matching its designer order Name, Type, Length,
        /// Null, Dup that SetTableSchema and CalcIndexLength read by number.
        /// </summary>
        public enum IndexDGCell
        {
            NAME    = 0,
            TYPE    = 1,
            LENGTH  = 2,
            NULL    = 3,
            DUP     = 4
        }

        /// <summary>
        /// Column positions of the segment grid, matching the literal cell numbers used in
        /// segmentDG_Leave.
        /// </summary>
        public enum SegmentDGCell
        {
            FIELD  = 0,
            TYPE   = 1,
            DESC   = 2
        }
    }
}
