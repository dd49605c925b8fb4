/*
 * Loads the records of the connection's current table into the record grid, and fills the lookup
 * tables of field types, key types, segment modes and true/false values. ReadTableRecords clears
 * the grid, and on an initializing call rebuilds its columns from the retriever's DataColumns,
 * picking a column kind, width and alignment from each column's "Type" extended property. It
 * creates a new DataRetriever and Cache bound to the grid on every call and then sizes the grid's
 * RowCount from the retriever or the cache. The loading and clearingRows flags are set while this
 * runs and are cleared on the normal exit and on the dataOnly and cache exits. BuildTypesTable
 * needs no table: it rebuilds four DataTables from scratch, choosing SQL-style or native type
 * names from fieldTypes and isSqlDb.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorraTra.VeltalinDb;
using TorraTra.Helper;
using TorraTra.IsamMtc;

namespace veltalinISAMExplorer
{
    public partial class Form1 : Form, IPlugin
    {
        /// <summary>
        /// With initialize true, existing grid columns are dropped, rebuilt from the retriever and
        /// wrap is reset. With false, the current columns are kept and only the rows, retriever and
        /// cache are replaced.
        /// </summary>
        private void ReadTableRecords(bool initialize)
        {
            this.loading = true;
            // With no table selected the method returns before the caption, rows or columns are
            // touched, so the grid keeps showing whatever it held before.
            if (this.CurrentConnection.Table == null)
            {
                return;
            }

            this.previousDeleteConfirmed = true;

            this.recordGridCaption.Text = "Table : " + this.CurrentConnection.Table.TableName +
                                          "  -   ( Database : " + this.CurrentConnection.Database.GetName() + " )";
            // clearingRows is raised before Rows.Clear, so it is already true while the rows are
            // being removed; each later exit lowers it again.
            this.clearingRows = true;
            this.recordsDataGridView.Rows.Clear();

            if (initialize)
            {
                this.wrap = DataGridViewTriState.False;

                this.recordsDataGridView.Columns.Clear();
            }

            // In dataOnly mode the grid has already been emptied (and, when initializing, its
            // columns removed), so the user is left with an empty grid after the warning.
            if (this.dataOnly)
            {
                MessageBox.Show("The table is opened in \"DataOnly\" mode. Records cannot be read", "Warning",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.clearingRows = false;
                this.loading = false;
                return;
            }

            // A fresh retriever and cache replace the previous ones on every call. The cache
            // receives the selected index name from selectIndexCB, the column character limit and
            // the encoding. The 32 passed here is the same record limit quoted in the
            // no-valid-index warning further down.
            this.retriever = new DataRetriever(this.CurrentConnection.Table);
            this.memoryCache = new Cache(this.retriever, 32, this.recordsDataGridView, this.selectIndexCB.Text,
                                         this.maxColChars, this.encoding);
            if (this.memoryCache == null)
            {
                this.clearingRows = false;
                this.loading = false;
                return;
            }

            // The buffer offset is read from the up-down control on every load, so a changed value
            // takes effect on the next reload.
            this.memoryCache.bufferOffset = (int)this.bufferOffsetUpDown.Value;

            if (initialize)
            {
                int index;
                // Grid columns are added in the same order as the retriever's DataColumns.
                // Columns.Add returns the new column's position, which is kept in index for the
                // styling steps after the switch.
                foreach (DataColumn col in this.retriever.Columns)
                {
                    // Columns without a "Type" property skip the switch and get a plain,
                    // right-aligned text column in the else branch.
                    if (col.ExtendedProperties.ContainsKey("Type"))
                    {
                        var type = (FIELD_TYPE)col.ExtendedProperties["Type"];
                        switch (type)
                        {
                            // Booleans become a three-state check box, so a cell can show checked,
                            // unchecked or indeterminate.
                            case FIELD_TYPE.CT_BOOL:
                                {
                                    var tag = new RecordsGridColumnTag { Type = type };
                                    var column = new DataGridViewCheckBoxColumn
                                                     {
                                                         DefaultCellStyle =
                                                             { Alignment = DataGridViewContentAlignment.MiddleLeft },
                                                         HeaderText = col.ColumnName,
                                                         Tag = tag,
                                                         MinimumWidth = 70,
                                                         ThreeState = true
                                                     };
                                    index = this.recordsDataGridView.Columns.Add(column);
                                    break;
                                }
                            // Date, time and timestamp fields use CalendarColumn, which receives
                            // the field type. The width starts at 100 and is then changed to 90
                            // for CT_TIME and 165 for CT_TIMES, so CT_DATE keeps 100.
                            case FIELD_TYPE.CT_DATE:
                            case FIELD_TYPE.CT_TIME:
                            case FIELD_TYPE.CT_TIMES:
                                {
                                    var tag = new RecordsGridColumnTag { Type = type };
                                    var column = new CalendarColumn(type)
                                                     {
                                                         DefaultCellStyle =
                                                             { Alignment = DataGridViewContentAlignment.MiddleLeft },
                                                         HeaderText = col.ColumnName,
                                                         MinimumWidth = 100
                                                     };

                                    if (type == FIELD_TYPE.CT_TIME)
                                    {
                                        column.MinimumWidth = 90;
                                    }
                                    else if (type == FIELD_TYPE.CT_TIMES)
                                    {
                                        column.MinimumWidth = 165;
                                    }

                                    column.Tag = tag;
                                    index = this.recordsDataGridView.Columns.Add(column);
                                    break;
                                }
                            // The millisecond time variants get an ordinary text column instead of
                            // a calendar column. They use the same widths as their non-millisecond
                            // forms: 90 for time and 165 for timestamp.
                            case FIELD_TYPE.CT_TIMEMS:
                            case FIELD_TYPE.CT_TIMESMS:
                                {
                                    var tag = new RecordsGridColumnTag { Type = type };
                                    var column = new DataGridViewTextBoxColumn
                                                     {
                                                         Tag = tag,
                                                         HeaderText = col.ColumnName
                                                     };
                                    if (type == FIELD_TYPE.CT_TIMEMS)
                                    {
                                        column.MinimumWidth = 90;
                                    }
                                    else if (type == FIELD_TYPE.CT_TIMESMS)
                                    {
                                        column.MinimumWidth = 165;
                                    }

                                    index = this.recordsDataGridView.Columns.Add(column);
                                    break;
                                }
                            // Every listed floating, money, number and integer type is
                            // right-aligned. Other typed fields fall to the default case, which
                            // left-aligns them.
                            case FIELD_TYPE.CT_SFLOAT:
                            case FIELD_TYPE.CT_DFLOAT:
                            case FIELD_TYPE.CT_EFLOAT:
                            case FIELD_TYPE.CT_MONEY:
                            case FIELD_TYPE.CT_CURRENCY:
                            case FIELD_TYPE.CT_NUMBER:
                            case FIELD_TYPE.CT_INT4U:
                            case FIELD_TYPE.CT_INT2U:
                            case FIELD_TYPE.CT_BIGINT:
                            case FIELD_TYPE.CT_INT2:
                            case FIELD_TYPE.CT_INT4:
                                {
                                    index = this.recordsDataGridView.Columns.Add(col.ColumnName, col.ColumnName);
                                    this.recordsDataGridView.Columns[index].DefaultCellStyle.Alignment =
                                        DataGridViewContentAlignment.MiddleRight;
                                    break;
                                }
                            default:
                                {
                                    index = this.recordsDataGridView.Columns.Add(col.ColumnName, col.ColumnName);
                                    this.recordsDataGridView.Columns[index].DefaultCellStyle.Alignment =
                                        DataGridViewContentAlignment.MiddleLeft;
                                    break;
                                }
                        }
                    }
                    else
                    {
                        index = this.recordsDataGridView.Columns.Add(col.ColumnName, col.ColumnName);
                        this.recordsDataGridView.Columns[index].DefaultCellStyle.Alignment =
                            DataGridViewContentAlignment.MiddleRight;
                    }

                    // All columns get the same FillWeight of 1, so none is favoured over the
                    // others when widths are shared out.
                    this.recordsDataGridView.Columns[index].FillWeight = 1;

                    // Identity columns are made read-only, and a new tag carrying only IsIdentity
                    // replaces any tag set in the switch above.
                    if (col.ExtendedProperties.ContainsKey("Identity"))
                    {
                        this.recordsDataGridView.Columns[index].ReadOnly = true;
                        var tag = new RecordsGridColumnTag { IsIdentity = true };
                        this.recordsDataGridView.Columns[index].Tag = tag;
                    }

                    // Byte-array columns get another new tag with ShowMenu set. Type is copied
                    // into it again because this tag replaces the earlier one. When the table was
                    // opened raw, the column also takes oldCellMode as its mode and uses a
                    // fixed-width Courier New font.
                    if (col.DataType == typeof(byte[]))
                    {
                        var tag = new RecordsGridColumnTag { ShowMenu = true };
                        if (col.ExtendedProperties.ContainsKey("Type"))
                        {
                            tag.Type = (FIELD_TYPE)col.ExtendedProperties["Type"];
                        }
                        if (this.CurrentConnection.Table.OpenRaw)
                        {
                            tag.ColumnMode = this.oldCellMode;
                            this.recordsDataGridView.Columns[index].DefaultCellStyle.Font =
                                new Font("Courier New", 9.0F, FontStyle.Regular, GraphicsUnit.Point, 0);
                        }
                        this.recordsDataGridView.Columns[index].Tag = tag;
                    }
                }

                // The first three grid columns are hidden unless ShowDebugColumns is set, and they
                // are always read-only. These lines index columns 0 to 2 directly, so the
                // retriever must supply at least three columns.
                this.recordsDataGridView.Columns[1].Visible = this.ShowDebugColumns;
                this.recordsDataGridView.Columns[0].Visible = this.ShowDebugColumns;
                this.recordsDataGridView.Columns[2].Visible = this.ShowDebugColumns;

                this.recordsDataGridView.Columns[1].ReadOnly = true;
                this.recordsDataGridView.Columns[0].ReadOnly = true;
                this.recordsDataGridView.Columns[2].ReadOnly = true;
            }

            // When the cache read no rows, RowCount is first dropped to 0 before it is sized
            // below.
            if (this.memoryCache.ReadRows == 0)
            {
                this.recordsDataGridView.RowCount = 0;
            }

            // A non-negative retriever count gives that many rows plus one; for example, 10
            // records give RowCount 11. A negative count means the table has no valid index, so
            // the grid is instead sized from the rows the cache managed to read plus one (32 read
            // rows give 33), and a warning is shown.
            if (this.retriever.RowCount >= 0)
            {
                this.recordsDataGridView.RowCount = this.retriever.RowCount + 1;
            }
            else
            {
                this.recordsDataGridView.RowCount = this.memoryCache.ReadRows + 1;
                MessageBox.Show("This table does not have a valid index.\n\nReading up to a maximum of 32 records",
                                "Warning");
            }

            // Both flags are lowered only after RowCount has been set.
            this.clearingRows = false;
            this.loading = false;
        }

        /// <summary>
        /// Rebuilds the type lookup tables that back the type, key-type, segment-mode and
        /// true/false choices. Clearing the columns first lets this run again without
        /// duplicate-name errors from Columns.Add.
        /// </summary>
        private void BuildTypesTable()
        {
            this.CTTypes.Columns.Clear();
            // The "Values" columns are typed as strings, so the integer codes added below are
            // stored in their string form.
            this.CTTypes.Columns.Add("Values", typeof(string));
            this.CTTypes.Columns.Add("Names", typeof(string));
            this.CTTypes.Columns.Add("Length", typeof(int));
            this.CTTypes.Columns.Add("Desc", typeof(string));
            this.CTTypes.Rows.Clear();
            // SQL-style names are used when fieldTypes is 2, or when it is 3 and the database is
            // an SQL one. Any other combination, including 3 on a non-SQL database, gets the
            // native CT_ names.
            if (this.fieldTypes == 2 || (this.fieldTypes == 3 && this.isSqlDb))
            {
                this.CTTypes.Rows.Add(231, "BIGINT", 8, "8 bytes signed integer");
                this.CTTypes.Rows.Add(239, "UBIGINT", 8, "8 bytes unsigned integer");
                // A Length of 0 is listed for the array, character, string and long types, which
                // have no single fixed size in this table.
                this.CTTypes.Rows.Add(128, "BINARY", 0, "Fixed array of bytes");
                this.CTTypes.Rows.Add(8, "BIT", 1, "1 byte boolean value");
                this.CTTypes.Rows.Add(144, "CHARS", 0, "Fixed array of characters");
                this.CTTypes.Rows.Add(75, "DATE", 4, "4 bytes date field");
                this.CTTypes.Rows.Add(103, "DOUBLE", 8, "8 bytes floating point number");
                this.CTTypes.Rows.Add(91, "FLOAT", 4, "4 bytes floating point number");
                this.CTTypes.Rows.Add(51, "INTEGER", 4, "4 bytes signed integer");
                this.CTTypes.Rows.Add(170, "LVARBINARY", 0, "SQL long var binary type");
                this.CTTypes.Rows.Add(147, "LVARCHAR", 0, "SQL long var char type");
                this.CTTypes.Rows.Add(143, "MONEY", 8, "8 bytes currency value with 2 decimal places");
                this.CTTypes.Rows.Add(105, "NUMERIC", 17, "17 bytes scaled BCD number");
                this.CTTypes.Rows.Add(33, "SMALLINT", 2, "2 bytes signed integer");
                this.CTTypes.Rows.Add(83, "TIME", 4, "4 bytes time field");
                this.CTTypes.Rows.Add(124, "TIMESTAMP", 8, "8 bytes time stamp");
                this.CTTypes.Rows.Add(16, "TINYINT", 1, "1 byte signed integer");
                this.CTTypes.Rows.Add(162, "VARBINARY", 0, "Variable length array of bytes");
                this.CTTypes.Rows.Add(146, "VARCHAR", 0, "Variable length array of chars");
                // The Unicode character types are offered only when isUnicodeLib is set, in both
                // the SQL and native lists.
                if (this.isUnicodeLib)
                {
                    this.CTTypes.Rows.Add(177, "NCHAR", 0, "Fixed length UNICODE array of chars");
                    this.CTTypes.Rows.Add(185, "NVARCHAR", 0, "Variable length UNICODE array of chars");
                }
            }
            else
            {
                this.CTTypes.Rows.Add(8, "CT_BOOL", 1, "1 byte boolean value");
                this.CTTypes.Rows.Add(16, "CT_CHAR", 1, "1 byte signed integer");
                this.CTTypes.Rows.Add(24, "CT_CHARU", 1, "1 byte unsigned integer");
                this.CTTypes.Rows.Add(33, "CT_INT2", 2, "2 bytes signed integer");
                this.CTTypes.Rows.Add(41, "CT_INT2U", 2, "2 bytes unsigned integer");
                this.CTTypes.Rows.Add(51, "CT_INT4", 4, "4 bytes signed integer");
                this.CTTypes.Rows.Add(59, "CT_INT4U", 4, "4 bytes unsigned integer");
                this.CTTypes.Rows.Add(67, "CT_MONEY", 4, "4 bytes currency value with 2 decimal places");
                this.CTTypes.Rows.Add(75, "CT_DATE", 4, "4 bytes date field");
                this.CTTypes.Rows.Add(83, "CT_TIME", 4, "4 bytes time field");
                // Rows appear in the order they are added, not sorted by code, so the millisecond
                // time types (258, 257) sit next to their plain time counterparts.
                this.CTTypes.Rows.Add(258, "CT_TIMEMS", 4, "4 bytes time field");
                this.CTTypes.Rows.Add(124, "CT_TIMES", 8, "8 bytes time stamp");
                this.CTTypes.Rows.Add(257, "CT_TIMESMS", 8, "8 bytes time stamp");
                this.CTTypes.Rows.Add(91, "CT_SFLOAT", 4, "4 bytes floating point number");
                this.CTTypes.Rows.Add(103, "CT_DFLOAT", 8, "8 bytes floating point number");
                this.CTTypes.Rows.Add(119, "CT_EFLOAT", 8, "Extended precision floating point number");
                this.CTTypes.Rows.Add(128, "CT_ARRAY", 0, "Fixed array of bytes");
                this.CTTypes.Rows.Add(144, "CT_FSTRING", 0, "Fixed length field delimited data");
                this.CTTypes.Rows.Add(152, "CT_FPSTRING", 0, "Fixed length field data with 1-byte length count");
                this.CTTypes.Rows.Add(160, "CT_F2STRING", 0, "Fixed length field data with 2-byte length count");
                this.CTTypes.Rows.Add(168, "CT_F4STRING", 0, "Fixed length field data with 4-byte length count");
                if (this.isUnicodeLib)
                {
                    this.CTTypes.Rows.Add(177, "CT_FUNICODE", 0, "Fixed length UNICODE field data");
                    this.CTTypes.Rows.Add(185, "CT_UNICODE", 0, "Varying length UNICODE field data");
                    this.CTTypes.Rows.Add(193, "CT_F2UNICODE", 0,
                                          "Fixed length UNICODE field data with 2-byte length count");
                    this.CTTypes.Rows.Add(201, "CT_2UNICODE", 0,
                                          "Varying length UNICODE field data with 2-byte length count");
                }

                this.CTTypes.Rows.Add(231, "CT_BIGINT", 8, "8 bytes signed integer");
                this.CTTypes.Rows.Add(239, "CT_UBIGINT", 8, "8 bytes unsigned integer");
                this.CTTypes.Rows.Add(105, "CT_NUMBER", 17, "17 bytes scaled BCD number");
                this.CTTypes.Rows.Add(143, "CT_CURRENCY", 8, "8 bytes currency value with 2 decimal places");
                this.CTTypes.Rows.Add(146, "CT_STRING", 0, "Varying length field delimited data");
                this.CTTypes.Rows.Add(154, "CT_PSTRING", 0, "Varying length field data with 1-byte length count");
                this.CTTypes.Rows.Add(162, "CT_2STRING", 0, "Varying length field data with 2-byte length count");
                this.CTTypes.Rows.Add(170, "CT_4STRING", 0, "Varying length field data with 4-byte length count");
            }

            // Key types list the fixed form and the three compression choices, each with its code.
            this.CTKeyTypes.Columns.Clear();
            this.CTKeyTypes.Columns.Add("Values", typeof(string));
            this.CTKeyTypes.Columns.Add("Names", typeof(string));
            this.CTKeyTypes.Columns.Add("Desc", typeof(string));
            this.CTKeyTypes.Rows.Clear();
            this.CTKeyTypes.Rows.Add(0, "FIXED", "Fixed length key");
            this.CTKeyTypes.Rows.Add(4, "LEADING", "Leading character compression");
            this.CTKeyTypes.Rows.Add(8, "PADDING", "Padding character compression");
            this.CTKeyTypes.Rows.Add(12, "LEADPAD", "Leading / Padding compression combined");

            // Segment modes pair each code with its name. Only the SCHSEG family and SCHSRL carry
            // a description; the others have an empty one.
            this.CTSegModes.Columns.Clear();
            this.CTSegModes.Columns.Add("Values", typeof(string));
            this.CTSegModes.Columns.Add("Names", typeof(string));
            this.CTSegModes.Columns.Add("Desc", typeof(string));
            this.CTSegModes.Rows.Clear();
            this.CTSegModes.Rows.Add(0, "REGSEG", "");
            this.CTSegModes.Rows.Add(1, "INTSEG", "");
            this.CTSegModes.Rows.Add(2, "UREGSEG", "");
            this.CTSegModes.Rows.Add(3, "SRLSEG", "");
            this.CTSegModes.Rows.Add(4, "VARSEG", "");
            this.CTSegModes.Rows.Add(5, "UVARSEG", "");
            this.CTSegModes.Rows.Add(8, "SGNSEG", "");
            this.CTSegModes.Rows.Add(9, "FLTSEG", "");
            this.CTSegModes.Rows.Add(10, "DECSEG", "");
            this.CTSegModes.Rows.Add(11, "BCDSEG", "");
            this.CTSegModes.Rows.Add(12, "SCHSEG", "Absolute field number");
            this.CTSegModes.Rows.Add(13, "USCHSEG", "Absolute field number - uppercase");
            this.CTSegModes.Rows.Add(14, "VSCHSEG", "Absolute field number - pad strings");
            this.CTSegModes.Rows.Add(15, "UVSCHSEG", "Absolute field number - pad strings upper");
            this.CTSegModes.Rows.Add(32, "ALTSEG", "");
            this.CTSegModes.Rows.Add(64, "ENDSEG", "");
            this.CTSegModes.Rows.Add(128, "UNCSEG", "");
            this.CTSegModes.Rows.Add(256, "RECBYT", "");
            this.CTSegModes.Rows.Add(257, "SCHSRL", "Absolute field number - auto increment");
            this.CTSegModes.Rows.Add(1024, "GNXSEG", "");

            this.CTTF.Columns.Clear();
            this.CTTF.Rows.Clear();
            this.CTTF.Columns.Add("Values", typeof(string));
            this.CTTF.Columns.Add("Names", typeof(string));

            // The true and false rows are built through NewRow. The Boolean stored into the
            // string-typed "Values" column is kept in its string form, next to the display names
            // "True" and "False".
            DataRow dr = this.CTTF.NewRow();
            dr[0] = true;
            dr[1] = "True";
            this.CTTF.Rows.Add(dr);

            dr = this.CTTF.NewRow();
            dr[0] = false;
            dr[1] = "False";
            this.CTTF.Rows.Add(dr);
        }
    }
}
