/*
 * Serves a database table to a data grid one page of rows at a time, and writes grid edits, new
 * rows and deletions back to the table. One shared record cursor is created in the constructor and
 * moved by both RowCount and SupplyPageOfData. Writes and deletes each create, use and dispose
 * their own record inside a transaction. Columns builds the grid schema once and caches it: three
 * bookkeeping columns (grid row number, RowID, Recbyt) come first, then either one raw-buffer
 * column or one column per field. Because of that layout, field number i is always read from and
 * written to column i + 3. Database errors are reported in message boxes, and for writes and
 * deletes the user's Retry/Cancel choice is returned to the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using TorraTra.VeltalinDb;

namespace veltalinISAMExplorer
{

    public class DataRetriever : IDataPageRetriever
    {
        // Built-in index numbers
        private const IDXNO RecbytIndex = IDXNO.RECBYT_NO;
        /// <summary>
        /// Only selected when the user picks the "Internal ROWNUM Index" entry in SetDefaultIndex.
        /// </summary>
        private const IDXNO RownumIndex = IDXNO.ROWID_NO;
        /// <summary>
        /// Reads records in data order with no index; chosen for tables opened raw that have no
        /// indexes of their own.
        /// </summary>
        private const IDXNO NoIndex = IDXNO.DATA_NO;

        // Field type codes
        private const FIELD_TYPE CtBool = FIELD_TYPE.BOOL;
        private const FIELD_TYPE CtChar = FIELD_TYPE.CHAR;
        private const FIELD_TYPE CtCharU = FIELD_TYPE.CHARU;
        private const FIELD_TYPE CtDate = FIELD_TYPE.DATE;
        private const FIELD_TYPE CtTime = FIELD_TYPE.TIME;
        private const FIELD_TYPE CtNumber = FIELD_TYPE.NUMBER;
        private const FIELD_TYPE CtTimes = FIELD_TYPE.TIMES;
        private const FIELD_TYPE CtArray = FIELD_TYPE.ARRAY;
        private const FIELD_TYPE CtFString = FIELD_TYPE.FSTRING;
        private const FIELD_TYPE CtString = FIELD_TYPE.VSTRING;
        private const FIELD_TYPE CtFPString = FIELD_TYPE.FPSTRING;
        private const FIELD_TYPE CtPString = FIELD_TYPE.VPSTRING;
        private const FIELD_TYPE CtF2String = FIELD_TYPE.F2STRING;
        private const FIELD_TYPE Ct2String = FIELD_TYPE.V2STRING;
        private const FIELD_TYPE CtF4String = FIELD_TYPE.F4STRING;
        private const FIELD_TYPE Ct4String = FIELD_TYPE.V4STRING;
        private const FIELD_TYPE CtFUnicode = FIELD_TYPE.FUNICODE;
        private const FIELD_TYPE CtVUnicode = FIELD_TYPE.VUNICODE;
        private const FIELD_TYPE CtF2Unicode = FIELD_TYPE.F2UNICODE;
        private const FIELD_TYPE CtV2Unicode = FIELD_TYPE.V2UNICODE;
        private const FIELD_TYPE CtBigInt = FIELD_TYPE.BIGINT;
        private const FIELD_TYPE CtTimesMs = FIELD_TYPE.TIMES_MS;
        private const FIELD_TYPE CtTimeMs = FIELD_TYPE.TIME_MS;

        // Lock modes
        private const LOCK_MODE NoLock = LOCK_MODE.FREE_LOCK;
        private const LOCK_MODE WriteLock = LOCK_MODE.WRITE_LOCK;

        /// <summary>
        /// Exact-match mode, so FindRowid succeeds only on the precise rowid taken from the grid.
        /// </summary>
        private const FIND_MODE RowidFindMode = FIND_MODE.EQ;

        // Error codes
        private const int RecordNotFoundError = (int)CTDBRET.NOT_FND;
        /// <summary>
        /// The start and end of this range are exclusive: only codes strictly between NODATA and
        /// OVERFLOW are treated as cell-level errors in SupplyPageOfData. The two invalid-date
        /// codes are checked before this range test.
        /// </summary>
        private const int FieldErrorRangeStart = (int)CTDBRET.NODATA;
        private const int InvalidDateError = (int)CTDBRET.INVDATE;
        private const int FieldErrorRangeEnd = (int)CTDBRET.OVERFLOW;
        private const int InvalidDateTimeError = (int)CTDBRET.INVDATETIME;
        /// <summary>
        /// When counting raises this code, RowCount returns -1 without caching it, so the count is
        /// retried on the next call.
        /// </summary>
        private const int NotSupportedError = (int)CTDBRET.NOTSUPPORTED;

        /// <summary>
        /// The table passed to the constructor; every record this class creates is bound to it.
        /// </summary>
        private CTTableEx myTable;
        /// <summary>
        /// The shared cursor used for counting and paging. SupplyPageOfData repositions it at the
        /// start of every call, so it does not depend on where RowCount left it.
        /// </summary>
        private CTRecord myRecord;
        /// <summary>
        /// Stays null until the first Columns call builds the schema; after that the same
        /// collection is returned every time.
        /// </summary>
        private DataColumnCollection columnsValue;
        /// <summary>
        /// -1 means the count has not been computed yet; any other value is a cached count.
        /// </summary>
        private int rowCountValue = -1;

        /// <summary>
        /// A table with no user indexes gets a built-in default index. Both checks can run, and the
        /// second one wins, so a raw-opened table that also has RECBYT ends up on the no-index
        /// path. Tables that have indexes keep the library's default.
        /// </summary>
        public DataRetriever(CTTableEx table)
        {
            this.myTable = table;
            this.myRecord = new CTRecord(table);

            int icount = table.GetIndexCount();
            if (icount == 0)
            {
                if (table.HasRecbyt())
                    myRecord.SetDefaultIndex(RecbytIndex);
                if (table.OpenRaw)
                    myRecord.SetDefaultIndex(NoIndex);
            }
        }
        /// <summary>
        /// Three fixed display names map to built-in index numbers. An empty name leaves the
        /// current index unchanged. Any other text is passed to the library as a real index name.
        /// </summary>
        public void SetDefaultIndex(string IndexName)
        {
            switch (IndexName)
            {
                case "":
                    return;
                case "Internal RECBYT Index":
                    myRecord.SetDefaultIndex(RecbytIndex);
                    return;
                case "Internal ROWNUM Index":
                    myRecord.SetDefaultIndex(RownumIndex);
                    return;
                case "DATA (No Index)":
                    myRecord.SetDefaultIndex(NoIndex);
                    return;
            }
            myRecord.SetDefaultIndex(IndexName);
        }

        /// <summary>
        /// Clears the cache first, so the table is always counted again rather than using a stale
        /// value.
        /// </summary>
        public int UpdatedRowCount
        {
            get
            {
                rowCountValue = -1;
                return RowCount;
            }
        }
        /// <summary>
        /// Returns the cached count when one exists. Otherwise it counts the records: 0 if First
        /// finds nothing; a step-by-step walk for a raw-opened table with no indexes; and the
        /// library's record count in every other case.
        /// </summary>
        public int RowCount
        {
            get
            {
                if (rowCountValue != -1)
                    return rowCountValue;

                ulong count = 0;
                try
                {
                    try
                    {
                        // Moves the shared cursor to the first record; the result also decides
                        // which counting path runs.
                        bool b = myRecord.First();
                        if (!b)
                        {
                            count = 0;
                        }
                        // Horrible hack to get the count
                        else if (myTable.OpenRaw && b && myTable.GetIndexCount() == 0)
                        {
                            // No index
                            count++;
                            // The walk visits every record, so the wait cursor is shown; it is
                            // cleared in the finally block even if Next throws. Example: with 3
                            // records, First gives a count of 1, two successful Next calls raise
                            // it to 3, and the third Next returns false.
                            Application.UseWaitCursor = true;
                            while (myRecord.Next())
                                count++;
                        }
                        else
                        {
                            count = myRecord.GetRecordCount();
                        }
                    }
                    catch (CTException ex)
                    {
                        // Any other CTException is swallowed here, so whatever count had been
                        // reached (0 or a partial walk) is cached below.
                        if (ex.GetErrorCode() == NotSupportedError)
                        {
                            // this just means we don't have access
                            // to the record count, just return -1
                            return -1;
                        }
                    }
                }
                finally
                {
                    Application.UseWaitCursor = false;
                }
                // The count is a ulong but the grid works with int, so any larger total is
                // reported to the user and cached as 0 rows.
                if (count > int.MaxValue)
                {
                    MessageBox.Show("The table has too many records to be handled", "Error");
                    rowCountValue = 0;
                }
                else
                {
                    rowCountValue = (int)count;
                }
                return rowCountValue;
            }
        }

        public DataColumnCollection Columns
        {
            get
            {
                if (columnsValue != null)
                    return columnsValue;

                // This DataTable exists only to own the column collection. SupplyPageOfData copies
                // the columns by name and type into each page it builds.
                var myrow = new DataTable();
                columnsValue = myrow.Columns;

                DataColumn col;
                int count = myTable.GetFieldCount();
                string identity = "";
                try
                {
                    // If the native library lacks this entry point, identity stays empty and no
                    // column gets the Identity mark.
                    identity = myTable.GetIdentityField();
                }
                catch (EntryPointNotFoundException)
                {
                    /* Just supply no Identity field. */
                }
                // These three columns always take positions 0, 1 and 2. This is why field numbers
                // elsewhere are the column number minus 3.
                col = columnsValue.Add("Grid Row #");
                col.DataType = typeof(double);

                col = columnsValue.Add("RowID");
                col.DataType = typeof(double);

                col = columnsValue.Add("Recbyt");
                col.DataType = typeof(double);

                // A raw-opened table is shown as a single byte-array column that holds the whole
                // record buffer.
                if (myTable.OpenRaw)
                {
                    string name = "Raw Buffer";
                    col = columnsValue.Add(name);
                    col.ExtendedProperties.Add("Type", CtArray);
                    col.DataType = typeof(byte[]);
                }
                else
                {
                    for (int i = 0; i < count; i++)
                    {
                        CTField field = myTable.GetField(i);

                        FIELD_TYPE type = field.GetCTType();
                        string name = field.GetName();
                        col = columnsValue.Add(name);
                        // The field type is stored on the column so that later code can read it
                        // back from the schema.
                        col.ExtendedProperties.Add("Type", type);

                        if (name == identity)
                            col.ExtendedProperties.Add("Identity", name);


                        // String and array types are kept as byte arrays so their bytes are
                        // preserved exactly. All date/time types become DateTime. BOOL becomes a
                        // string that holds a CheckState name. CHAR, CHARU and BIGINT become
                        // decimal. Every other type falls to double.
                        switch (type)
                        {
                            case CtArray:
                            case CtFString:
                            case CtString:
                            case CtFPString:
                            case CtPString:
                            case CtF2String:
                            case Ct2String:
                            case CtF4String:
                            case Ct4String:
                            case CtFUnicode:
                            case CtVUnicode:
                            case CtF2Unicode:
                            case CtV2Unicode:
                                col.DataType = typeof(byte[]);
                                break;
                            case CtDate:
                            case CtTime:
                            case CtTimes:
                            case CtTimeMs:
                            case CtTimesMs:
                                col.DataType = typeof(DateTime);
                                break;
                            case CtBool:
                                col.DataType = typeof(string);
                                break;
                            case CtChar:
                            case CtCharU:
                            case CtBigInt:
                                col.DataType = typeof(decimal);
                                break;
                            default:
                                col.DataType = typeof(double);
                                break;
                        }

                    }
                }

                return columnsValue;
            }
        }

        /* supply a page of data */
        public DataTable SupplyPageOfData(long rowNumber, int rowsPerPage,
            bool forward, ref CTException e)
        {
            // position is overwritten before use on both the raw path and the offset path.
            long position = rowNumber;
            // Each page is a new table with invariant culture, built with the same column names
            // and types as the cached schema.
            DataTable res = new DataTable();
            res.Locale = CultureInfo.InvariantCulture;
            bool OK = false;
            foreach (DataColumn col in Columns)
            {
                res.Columns.Add(col.ColumnName, col.DataType);
            }
            try
            {
                // Row number 0 always starts from the first record in the current index order.
                if (rowNumber == 0) // use first/last.
                {
                    OK = myRecord.First();
                }
                else if (myTable.OpenRaw && myTable.GetIndexCount() == 0)
                {
                    // The walk starts at First and calls Next once for each step of the decrement
                    // loop. For rowNumber 3, position goes 2, 1, 0, giving three Next calls. For
                    // rowNumber 1, the loop is skipped and the cursor stays on the first record.
                    Application.UseWaitCursor = true;
                    // No index, clumsily loop through the first offest records to get to where we need to be.
                    OK = myRecord.First();
                    if (OK && rowNumber > 1)
                    {
                        while (--position >= 0)
                            myRecord.Next();
                    }
                }
                else
                {
                    // The library fills position through the out parameter. SeekRecord then moves
                    // the cursor there. If the seek fails, the error goes back through e, OK stays
                    // false, and no rows are read.
                    myRecord.GetRecordPosAtOffset(out position);
                    try
                    {
                        myRecord.SeekRecord(position); // Need to relocate after out variable is changed
                        OK = true;
                    }
                    catch (CTException ex)
                    {
                        e = ex;
                    }
                }
                DataRow row;
                // The post-decrement means a rowsPerPage of 0 reads no rows. Reading also stops as
                // soon as Next or Prev reports no further record.
                while (OK && rowsPerPage-- > 0)
                {
                    row = res.NewRow();
                    int cellNum = 0;
                    foreach (DataColumn col in Columns)
                    {
                        try
                        {
                            if (cellNum == 0)
                            {
                                // Column 0 gets the running row number. It changes by one for each
                                // row read, upward when going forward and downward when going
                                // backward.
                                row[cellNum] = rowNumber;
                            }
                            else if (cellNum == 1)
                            {
                                // Tables without a rowid leave this cell as DBNull.
                                if (myTable.HasRowid())
                                {
                                    row[cellNum] = myRecord.GetRowid();
                                }
                            }
                            else if (cellNum == 2)
                            {
                                // The record position stored here is what WriteRecord and
                                // RemoveRow use to find the record again when the table has no
                                // rowid.
                                row[cellNum] = myRecord.GetRecordPos();
                            }
                            else if (myTable.OpenRaw)
                            {
                                // In raw mode the only data column is column 3, so cellNum - 3 is
                                // 0. The whole record buffer, GetRecordSize bytes long, is copied
                                // into it.
                                if (myRecord.IsNullField(cellNum - 3))
                                {
                                    row[cellNum] = DBNull.Value;
                                }
                                else
                                {
                                    long size = myRecord.GetRecordSize();
                                    byte[] loc = new byte[size];
                                    myRecord.GetRecordBuffer(loc);
                                    row[cellNum] = loc;
                                }
                            }
                            else
                            {
                                // The field number is the column number minus the three
                                // bookkeeping columns.
                                FIELD_TYPE ft = myRecord.GetFieldType(cellNum - 3);
                                if (col.DataType == typeof(byte[]))
                                {
                                    if (myRecord.IsNullField(cellNum - 3))
                                    {
                                        row[cellNum] = DBNull.Value;
                                    }
                                    else
                                    {
                                        long length = myRecord.GetFieldLength(cellNum - 3);
                                        byte[] loc = new byte[length];
                                        myRecord.GetFieldValue(cellNum - 3, loc);
                                        // For variable-length strings the last byte is forced to
                                        // zero. For example, a field of length 6 gets loc[5] = 0.
                                        if (ft == CtString)
                                            // Terminate with a \0
                                            loc[length - 1] = 0;
                                        row[cellNum] = loc;
                                    }
                                }
                                else if (col.DataType == typeof(DateTime))
                                {
                                    if (myRecord.IsNullField(cellNum - 3))
                                    {
                                        row[cellNum] = DBNull.Value;
                                    }
                                    else
                                    {
                                        // The MinValue check below turns an empty stored date into
                                        // a blank cell. It does not apply to TIME fields, whose
                                        // MinValue result is kept as a value.
                                        DateTime time = new DateTime();
                                        try
                                        {
                                            myRecord.GetFieldValue(cellNum - 3, out time);
                                            if (time == DateTime.MinValue && ft != CtTime)
                                                row[cellNum] = System.DBNull.Value;
                                            else
                                                row[cellNum] = time;
                                        }
                                        catch
                                        {
                                            // Any failure while reading a date shows as an empty
                                            // cell instead of ending the page.
                                            row[cellNum] = System.DBNull.Value;
                                        }
                                    }
                                }
                                else if (ft == CtBool)
                                {
                                    // Boolean cells hold CheckState names. A null field becomes
                                    // "Indeterminate". Only the exact strings "True" and "False"
                                    // become "Checked" or "Unchecked"; any other text also becomes
                                    // "Indeterminate".
                                    if (myRecord.IsNullField(cellNum - 3))
                                        row[cellNum] = CheckState.Indeterminate.ToString();
                                    else
                                    {
                                        string val = myRecord.GetFieldAsString(cellNum - 3);
                                        if (val == "True")
                                            row[cellNum] = System.Windows.Forms.CheckState.Checked.ToString();
                                        else if (val == "False")
                                            row[cellNum] = System.Windows.Forms.CheckState.Unchecked.ToString();
                                        else
                                            row[cellNum] = System.Windows.Forms.CheckState.Indeterminate.ToString();
                                    }
                                }
                                else
                                {
                                    // Everything else can be converted to a string
                                    if (myRecord.IsNullField(cellNum - 3))
                                        row[cellNum] = DBNull.Value;
                                    else
                                        row[cellNum] = myRecord.GetFieldAsString(cellNum - 3);
                                }
                            }
                        }
                        catch (CTException we)
                        {
                            // The only string-typed columns are the BOOL fields, so only those
                            // cells show the error message text; other column types get DBNull.
                            int err = we.GetErrorCode();
                            // Invalid date and invalid date/time errors show as empty cells. Other
                            // field-level codes strictly inside the range show their message in
                            // the cell. Any other error is passed back through e, but the row is
                            // still added.
                            if (err == InvalidDateError
                                || err == InvalidDateTimeError)
                            {
                                row[col.ColumnName] = DBNull.Value;
                            }
                            else if (err > FieldErrorRangeStart
                                && err < FieldErrorRangeEnd)
                            {
                                row[col.ColumnName] = col.DataType == typeof(string) ? (object)we.GetErrorMsg() : DBNull.Value;
                            }
                            else
                            {
                                e = we;
                            }
                        }
                        catch (Exception)
                        {
                            // Any non-database failure while filling a cell puts 0 in that cell
                            // (or leaves byte-array and date cells empty), so one bad value does
                            // not stop the page.
                            row[col.ColumnName] = (col.DataType == typeof(byte[]) || col.DataType == typeof(DateTime))
                                ? (object)DBNull.Value : 0;
                        }
                        cellNum++;
                    }
                    // Going backward, each row is inserted at position 0, so the finished page is
                    // still in ascending order.
                    if (forward)
                    {
                        res.Rows.Add(row);
                    }
                    else
                    {
                        res.Rows.InsertAt(row, 0);
                    }
                    if (forward)
                    {
                        // When Next or Prev returns false the loop ends, and the rows collected so
                        // far make up the page.
                        OK = myRecord.Next();
                        rowNumber++;
                    }
                    else
                    {
                        OK = myRecord.Prev();
                        rowNumber--;
                    }
                }
            }
            catch (CTException we)
            {
                // An error while positioning or reading stops the page, but the rows already built
                // are still returned along with the error.
                e = we;
            }
            finally
            {
                Application.UseWaitCursor = false;
            }

            // Mark the changes as permanent
            res.AcceptChanges();
            return res;
        }

        /// <summary>
        /// Adds a new record built from the grid row; see WriteRecord.
        /// </summary>
        public DialogResult AddRecord(DataRow row, DataGridView grid)
        {
            return WriteRecord(row, true, grid);
        }

        /// <summary>
        /// Writes the grid row back over the existing record it was loaded from.
        /// </summary>
        public DialogResult SaveRecord(DataRow row, DataGridView grid)
        {
            return WriteRecord(row, false, grid);
        }

        /// <summary>
        /// For a new record, position is set to 1 only so it passes the position &gt; 0 check. An
        /// existing record is found by the RowID column if the table has rowids, otherwise by the
        /// Recbyt column. A DBNull or non-numeric cell makes Convert.ToInt64 throw, which leads to
        /// the message box and Abort.
        /// </summary>
        private DialogResult WriteRecord(DataRow row, bool newRecord, DataGridView grid)
        {
            long position = 0;
            if (newRecord)
            {
                // Add a new record.
                position = 1;
            }
            else
            {
                try
                {
                    if (myTable.HasRowid())
                        position = Convert.ToInt64(row[1]);
                    else
                        position = Convert.ToInt64(row[2]);
                }
                catch
                {
                    // Failed to convert RowId or offset - must forget it.
                    MessageBox.Show("Bad record offset or rowId", "Error");
                    return DialogResult.Abort;
                }
            }
            // A position of zero or less writes nothing and returns Abort.
            if (position > 0)
            {
                CTRecord writeRecord = null;
                // Declared outside the try so the catch block can name the field being written
                // when an error occurred.
                int index = 0;
                try
                {
                    // A separate record is used for writing, so the paging cursor myRecord is not
                    // used here.
                    writeRecord = new CTRecord(myTable);
                    int count = myTable.GetFieldCount();
                    if (!newRecord)
                    {
                        if (myTable.HasRowid())
                        {
                            // A missing rowid is raised as NOT_FND, so it goes through the same
                            // catch block and Retry/Cancel prompt as library errors.
                            if (!writeRecord.FindRowid(position, RowidFindMode))
                                throw new CTException(RecordNotFoundError,
                                    "Record not found");
                        }
                        else
                        {
                            writeRecord.SeekRecord(position);
                        }
                    }
                    for (index = 0; index < count; index++)
                    {
                        // Grid column index + 3 holds field number index.
                        object obj = row[index + 3];
                        if (obj is byte[])
                        {
                            // Special binary mode.
                            if (((byte[])obj).Length == 0)
                            {
                                // Treat as null. No value here.
                                writeRecord.ClearField(index);
                            }
                            else
                            {
                                // The grid column's tag gives the field type for byte-array cells.
                                // Unicode types are decoded from UTF-16 (Encoding.Unicode) and
                                // stored as a string; every other type is stored as raw bytes.
                                RecordsGridColumnTag tag = (RecordsGridColumnTag)grid.Columns[index + 3].Tag;
                                FIELD_TYPE ft = tag.Type;
                                switch (ft)
                                {
                                    case CtFUnicode:
                                    case CtVUnicode:
                                    case CtF2Unicode:
                                    case CtV2Unicode:
                                        string val = Encoding.Unicode.GetString((byte[])obj);
                                        writeRecord.SetFieldValue(index, val);
                                        break;
                                    default:
                                        writeRecord.SetFieldValue(index, (byte[])obj);
                                        break;
                                }
                            }
                        }
                        else if (row[index + 3].ToString().Length == 0)
                        {
                            // Treat as null.
                            writeRecord.ClearField(index);
                        }
                        else
                        {
                            // The cell's text. DBNull and empty strings never reach this point,
                            // because their ToString() is empty and they are cleared above.
                            string val = row[index + 3].ToString();
                            RecordsGridColumnTag tag = (RecordsGridColumnTag)grid.Columns[index + 3].Tag;
                            // Columns without a tag fall back to the field type reported by the
                            // record. Number values are normalised to invariant-culture text, so a
                            // value typed as "1.234,5" under a comma-decimal culture becomes
                            // "1234.5".
                            if (tag != null)
                            {
                                FIELD_TYPE FT = tag.Type;
                                switch (FT)
                                {
                                    // Turns the CheckState names written by SupplyPageOfData back
                                    // into true or false. "Indeterminate" or any other text clears
                                    // the field.
                                    case CtBool:
                                        if (val == System.Windows.Forms.CheckState.Checked.ToString())
                                            writeRecord.SetFieldValue(index, true);
                                        else if (val == System.Windows.Forms.CheckState.Unchecked.ToString())
                                            writeRecord.SetFieldValue(index, false);
                                        else
                                            writeRecord.ClearField(index);

                                        break;
                                    case CtDate:
                                    case CtTime:
                                    case CtTimes:

                                        // DateTime.Parse reads the text in the current culture.
                                        DateTime tm = DateTime.Parse(val);
                                        writeRecord.SetFieldValue(index, tm);
                                        break;

                                    case CtTimeMs:
                                    case CtTimesMs:

                                        // The cell's DateTime is used directly rather than its
                                        // text. The default DateTime text format drops
                                        // milliseconds, which these field types store.
                                        DateTime dt = (DateTime)row[index + 3];
                                        writeRecord.SetFieldValue(index, dt);
                                        break;
                                    default:
                                        writeRecord.SetFieldAsString(index,
                                            val);
                                        break;
                                }

                            }
                            else
                            {
                                // Without a tag, the record's own field type is used.
                                // decimal.Parse reads the text in the current culture before it is
                                // rewritten in invariant form.
                                FIELD_TYPE FT = writeRecord.GetFieldType(index);
                                switch (FT)
                                {
                                    case CtNumber:
                                        decimal d = decimal.Parse(val);
                                        val = d.ToString(CultureInfo.InvariantCulture);
                                        break;
                                }
                                writeRecord.SetFieldAsString(index, val);
                            }
                        }
                    }
                    // The transaction begins only after all fields are set. An existing record is
                    // write-locked before Write and unlocked after it. SetNew makes Write insert a
                    // new record instead of updating one.
                    writeRecord.Begin();
                    if (!newRecord)
                        writeRecord.LockRecord(WriteLock);
                    else
                        writeRecord.SetNew(true);
                    writeRecord.Write();
                    if (!newRecord)
                        writeRecord.LockRecord(NoLock);
                    else
                    {
                        // The new record's position and rowid are copied back into the grid row,
                        // so later saves or deletes of that row can find it.
                        long n = writeRecord.GetRecordPos();
                        // Update offset in Recbyt column
                        row[2] = n;
                        if (myTable.HasRowid())
                        {
                            long r = writeRecord.GetRowid();
                            // Update the RowId column if there is one.
                            row[1] = r;
                        }
                    }
                    writeRecord.Commit();
                    return DialogResult.OK;
                }
                catch (CTException err)
                {
                    // If the failure happened after the field loop, index equals the field count.
                    // The name lookup may then throw, and msg stays empty.
                    string msg = "";
                    try
                    {
                        string name = writeRecord.GetFieldName(index);
                        msg = String.Concat("\n\nField in error = ", name);
                    }
                    catch { }
                    // The user's Retry or Cancel choice is returned. The transaction is aborted
                    // only if it is still active, and any error from Abort is ignored.
                    DialogResult res = DoException(err, msg);
                    try
                    {
                        if (writeRecord != null && writeRecord.IsTransActive())
                            writeRecord.Abort();
                    }
                    catch { }
                    return res;
                }
                finally
                {
                    // The write record is always disposed, whether the write succeeded, failed or
                    // returned early.
                    if (writeRecord != null)
                        writeRecord.Dispose();
                }
            }
            return DialogResult.Abort;
        }


        /// <summary>
        /// A row already marked Deleted returns OK with no database work. A new row that was never
        /// saved only gets position 1, and since the delete block runs only when newRecord is
        /// false, nothing is deleted and OK is returned.
        /// </summary>
        public DialogResult RemoveRow(DataRow row, bool newRecord)
        {
            long position = 0;
            if (row.RowState == DataRowState.Deleted)
                return DialogResult.OK;

            if (newRecord)
            {
                // No other rows to deal with.
                position = 1;
            }
            else
            {
                try
                {
                    // Same lookup rule as WriteRecord: the RowID column if the table has rowids,
                    // otherwise the Recbyt column.
                    if (myTable.HasRowid())
                        position = Convert.ToInt64(row[1]);
                    else
                        position = Convert.ToInt64(row[2]);
                }
                catch
                {
                    // Failed to convert RowId or offset - must forget it.
                    MessageBox.Show("Bad record offset or rowId", "Error");
                    return DialogResult.Abort;
                }
            }

            if (position > 0)
            {
                CTRecord writeRecord = null;
                try
                {
                    writeRecord = new CTRecord(myTable);
                    if (!newRecord)
                    {
                        if (myTable.HasRowid())
                        {
                            if (!writeRecord.FindRowid(position, RowidFindMode))
                                throw new CTException(RecordNotFoundError,
                                    "Record not found");
                        }
                        else
                        {
                            writeRecord.SeekRecord(position);
                        }
                        // The record is locked inside the transaction before it is deleted.
                        writeRecord.Begin();
                        writeRecord.LockRecord(WriteLock);
                        writeRecord.Delete();
                        try
                        {
                            // Errors from unlocking are ignored so that Commit still runs after a
                            // successful Delete.
                            writeRecord.LockRecord(NoLock);
                        }
                        catch { }
                        writeRecord.Commit();
                    }
                }
                catch (CTException err)
                {
                    // On failure the user chooses Retry or Cancel, and any active transaction is
                    // aborted.
                    DialogResult res = DoException(err, "");
                    try
                    {
                        if (writeRecord != null && writeRecord.IsTransActive())
                            writeRecord.Abort();
                    }
                    catch { }
                    return res;
                }
                finally
                {
                    if (writeRecord != null)
                        writeRecord.Dispose();
                }
            }
            return DialogResult.OK;
        }

        /// <summary>
        /// Shows the error code and message in a box that has only an OK button, and returns
        /// nothing.
        /// </summary>
        void DoException(CTException err)
        {

            String s = "Error Number= ";
            s += err.GetErrorCode().ToString();
            s += "\nError Message= ";
            s += err.GetErrorMsg();
            MessageBox.Show(s, "ERROR");
        }

        /// <summary>
        /// Adds the extra text after the message and returns the button the user pressed, Retry or
        /// Cancel.
        /// </summary>
        DialogResult DoException(
            CTException err,
            String extra)
        {

            String s = "Error Number= ";
            s += err.GetErrorCode().ToString();
            s += "\nError Message= ";
            s += err.GetErrorMsg();
            s += extra;
            return MessageBox.Show(s, "ERROR", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
        }

    }
}
