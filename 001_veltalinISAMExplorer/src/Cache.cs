using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace veltalinISAMExplorer
{
    /// <summary>
    /// The records of the virtual records grid: two pages of rows read through the retriever, the
    /// row being added, and the conversion of each value to what its column shows in its mode.
    /// A row outside both pages loads its page in place of the page farther from it.
    /// </summary>
    public class Cache
    {
        private struct DataPage
        {
            public DataTable table;
            public int lowestIndex;

            public DataPage(DataTable table, int lowestIndex)
            {
                this.table = table;
                this.lowestIndex = lowestIndex;
            }

            public bool Holds(int rowIndex)
            {
                return table != null && rowIndex >= lowestIndex && rowIndex < lowestIndex + table.Rows.Count;
            }
        }

        private DataPage[] cachePages = new DataPage[2];
        private IDataPageRetriever dataSupply;
        private int rowsPerPage;
        private DataGridView grid;
        private int maxColChars;
        private Encoding encoding;
        private DataTable schema;
        private DataRow newRow;
        private int newRowIndex = -1;
        private int dirtyRow = -1;

        /// <summary>Bytes skipped at the start of each binary value shown.</summary>
        public int bufferOffset = 0;

        /// <summary>Rows read by the first page.</summary>
        public int ReadRows = 0;

        public Cache(IDataPageRetriever dataSupplier, int rowsPerPage, DataGridView grid, string indexName,
                     int maxColChars, Encoding encoding)
        {
            this.dataSupply = dataSupplier;
            this.rowsPerPage = rowsPerPage;
            this.grid = grid;
            this.maxColChars = maxColChars;
            this.encoding = encoding;
            dataSupply.SetDefaultIndex(indexName);
            LoadFirstPage();
        }

        private void LoadFirstPage()
        {
            cachePages[0] = new DataPage(ReadPage(0), 0);
            cachePages[1] = new DataPage();
            schema = cachePages[0].table.Clone();
            ReadRows = cachePages[0].table.Rows.Count;
        }

        private DataTable ReadPage(int lowerBoundary)
        {
            CTException e = null;
            DataTable table = dataSupply.SupplyPageOfData(lowerBoundary, rowsPerPage, true, ref e);
            if (e != null)
            {
                MessageBox.Show("Error Number= " + e.GetErrorCode() + "\nError Message= " + e.GetErrorMsg(), "ERROR");
            }
            return table;
        }

        /// <summary>
        /// Reads the records again by the named index.
        /// </summary>
        public void SetDefaultIndex(string indexName)
        {
            dataSupply.SetDefaultIndex(indexName);
            Clear();
        }

        /// <summary>
        /// Drops the pages and the pending row: the next cell asked for reads its page again.
        /// </summary>
        public void Clear()
        {
            newRow = null;
            newRowIndex = -1;
            dirtyRow = -1;
            LoadFirstPage();
        }

        /// <summary>
        /// The row at a grid row index: the row being added, a row of a cached page, or the page
        /// read for it; null past the last record.
        /// </summary>
        public DataRow GetRow(int rowIndex)
        {
            if (rowIndex == newRowIndex)
                return newRow;
            for (int i = 0; i < cachePages.Length; i++)
            {
                if (cachePages[i].Holds(rowIndex))
                    return cachePages[i].table.Rows[rowIndex - cachePages[i].lowestIndex];
            }
            int lowerBoundary = (rowIndex / rowsPerPage) * rowsPerPage;
            if (cachePages[0].table != null && cachePages[0].lowestIndex == lowerBoundary)
                return null;
            if (cachePages[1].table != null && cachePages[1].lowestIndex == lowerBoundary)
                return null;
            // The page whose first row is farther from the row asked for makes room.
            int replace = 1;
            if (cachePages[1].table != null &&
                Math.Abs(cachePages[0].lowestIndex - rowIndex) > Math.Abs(cachePages[1].lowestIndex - rowIndex))
                replace = 0;
            cachePages[replace] = new DataPage(ReadPage(lowerBoundary), lowerBoundary);
            if (cachePages[replace].Holds(rowIndex))
                return cachePages[replace].table.Rows[rowIndex - lowerBoundary];
            return null;
        }

        private RecordsGridColumnTag ColumnTag(int columnIndex)
        {
            return grid.Columns[columnIndex].Tag as RecordsGridColumnTag;
        }

        private bool IsUnicode(FIELD_TYPE type)
        {
            return type == FIELD_TYPE.FUNICODE || type == FIELD_TYPE.VUNICODE ||
                   type == FIELD_TYPE.F2UNICODE || type == FIELD_TYPE.V2UNICODE;
        }

        public object RetrieveCell(int rowIndex, int columnIndex, CellMode mode)
        {
            bool truncated, isNull;
            return RetrieveCell(rowIndex, columnIndex, false, mode, out truncated, out isNull);
        }

        /// <summary>
        /// The value of a cell as its column shows it in the mode: binary values as text, bytes,
        /// hex dump or image bytes from bufferOffset on, dates and times as text in the column's
        /// format, the rest as read. With limit, text stops at maxColChars and truncated tells so.
        /// </summary>
        public object RetrieveCell(int rowIndex, int columnIndex, bool limit, CellMode mode,
                                   out bool truncated, out bool isNull)
        {
            truncated = false;
            isNull = false;
            DataRow row = GetRow(rowIndex);
            if (row == null || columnIndex >= row.Table.Columns.Count)
                return null;
            object value = row[columnIndex];
            if (value == DBNull.Value || value == null)
            {
                isNull = true;
                return null;
            }
            RecordsGridColumnTag tag = ColumnTag(columnIndex);
            if (value is byte[])
                return BytesToCell((byte[])value, tag, limit, mode, out truncated);
            if (value is DateTime)
                return DateToCell((DateTime)value, tag == null ? FIELD_TYPE.CT_DATE : tag.Type);
            return value;
        }

        internal object BytesToCell(byte[] bytes, RecordsGridColumnTag tag, bool limit, CellMode mode, out bool truncated)
        {
            truncated = false;
            int start = Math.Min(bufferOffset, bytes.Length);
            int count = bytes.Length - start;
            if (mode == CellMode.FULL || mode == CellMode.IMAGE)
            {
                byte[] part = new byte[count];
                Array.Copy(bytes, start, part, 0, count);
                return part;
            }
            if (limit && count > maxColChars)
            {
                count = maxColChars;
                truncated = true;
            }
            StringBuilder sb = new StringBuilder();
            switch (mode)
            {
                case CellMode.TEXT:
                    for (int i = start; i < start + count; i++)
                        sb.Append(bytes[i] >= 32 && bytes[i] < 127 ? (char)bytes[i] : '.');
                    return sb.ToString();
                case CellMode.BYTEARRAY:
                    for (int i = start; i < start + count; i++)
                        sb.Append(i > start ? " " : "").Append(bytes[i].ToString("X2"));
                    return sb.ToString();
                case CellMode.HEXASCII:
                    for (int line = start; line < start + count; line += 16)
                    {
                        int n = Math.Min(16, start + count - line);
                        sb.Append((line - start).ToString("X4")).Append(": ");
                        for (int i = 0; i < 16; i++)
                            sb.Append(i < n ? bytes[line + i].ToString("X2") + " " : "   ");
                        for (int i = 0; i < n; i++)
                            sb.Append(bytes[line + i] >= 32 && bytes[line + i] < 127 ? (char)bytes[line + i] : '.');
                        if (line + 16 < start + count)
                            sb.Append("\r\n");
                    }
                    return sb.ToString();
                default:
                    // A string ends at its first terminator; Unicode fields are two bytes a
                    // character.
                    string text = (tag != null && IsUnicode(tag.Type))
                        ? Encoding.Unicode.GetString(bytes, start, bytes.Length - start)
                        : encoding.GetString(bytes, start, bytes.Length - start);
                    int end = text.IndexOf('\0');
                    if (end >= 0)
                        text = text.Substring(0, end);
                    truncated = false;
                    if (limit && text.Length > maxColChars)
                    {
                        text = text.Substring(0, maxColChars);
                        truncated = true;
                    }
                    return text;
            }
        }

        internal static string DateToCell(DateTime value, FIELD_TYPE type)
        {
            switch (type)
            {
                case FIELD_TYPE.CT_TIME:
                    return value.ToLongTimeString();
                case FIELD_TYPE.CT_TIMES:
                    return value.ToString("yyyy-MM-dd HH:mm:ss");
                case FIELD_TYPE.CT_TIMEMS:
                    return value.ToString("HH:mm:ss.fff");
                case FIELD_TYPE.CT_TIMESMS:
                    return value.ToString("yyyy-MM-dd HH:mm:ss.fff");
                default:
                    return value.ToShortDateString();
            }
        }

        /// <summary>
        /// The value a cell takes back into its row: text of a binary column in bytes (hex in
        /// BYTEARRAY mode), after the bufferOffset bytes it keeps; text of a date column as a date.
        /// </summary>
        internal object CellToValue(object value, object old, DataColumn column, RecordsGridColumnTag tag)
        {
            if (value == null || value == DBNull.Value || (value is string && ((string)value).Length == 0))
                return DBNull.Value;
            if (column.DataType == typeof(byte[]))
            {
                byte[] bytes;
                if (value is byte[])
                    bytes = (byte[])value;
                else if (tag != null && tag.ColumnMode == CellMode.BYTEARRAY)
                {
                    string[] hex = value.ToString().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    bytes = new byte[hex.Length];
                    for (int i = 0; i < hex.Length; i++)
                        bytes[i] = byte.Parse(hex[i], NumberStyles.HexNumber);
                }
                else if (tag != null && IsUnicode(tag.Type))
                    bytes = Encoding.Unicode.GetBytes(value.ToString());
                else
                    bytes = encoding.GetBytes(value.ToString());
                byte[] oldBytes = old as byte[];
                int keep = oldBytes == null ? 0 : Math.Min(bufferOffset, oldBytes.Length);
                byte[] result = new byte[keep + bytes.Length];
                if (keep > 0)
                    Array.Copy(oldBytes, result, keep);
                Array.Copy(bytes, 0, result, keep, bytes.Length);
                return result;
            }
            if (column.DataType == typeof(DateTime) && !(value is DateTime))
                return DateTime.Parse(value.ToString());
            return value is CheckState ? value.ToString() : value;
        }

        /// <summary>
        /// Puts a value the grid pushed into its row; a value in the grid's last row, past the
        /// records, starts a new record. With keepPending the record is written when the row is
        /// left (CommitRow); otherwise at once.
        /// </summary>
        public DialogResult SaveCell(int rowIndex, int columnIndex, object value, bool keepPending)
        {
            DataRow row = GetRow(rowIndex);
            if (row == null && rowIndex == grid.RowCount - 1)
            {
                NewRow(rowIndex);
                row = newRow;
            }
            if (row == null)
                return DialogResult.Abort;
            row[columnIndex] = CellToValue(value, row[columnIndex], row.Table.Columns[columnIndex], ColumnTag(columnIndex));
            dirtyRow = rowIndex;
            if (keepPending)
                return DialogResult.OK;
            return CommitRow(rowIndex);
        }

        private void NewRow(int rowIndex)
        {
            newRow = schema.NewRow();
            newRowIndex = rowIndex;
        }

        public bool IsPending(int rowIndex)
        {
            return rowIndex == dirtyRow || rowIndex == newRowIndex;
        }

        /// <summary>
        /// Writes the changed row: adds the new row's record, saves an existing one. On OK the
        /// pages are read again, for the row's place in the index may have moved.
        /// </summary>
        public DialogResult CommitRow(int rowIndex)
        {
            DialogResult result = DialogResult.OK;
            if (rowIndex == newRowIndex)
            {
                result = dataSupply.AddRecord(newRow, grid);
            }
            else if (rowIndex == dirtyRow)
            {
                DataRow row = GetRow(rowIndex);
                if (row != null)
                    result = dataSupply.SaveRecord(row, grid);
            }
            else
            {
                return result;
            }
            if (result == DialogResult.OK)
                Clear();
            return result;
        }

        /// <summary>
        /// Forgets the edits of a row: the new row goes, an existing row takes its record again.
        /// </summary>
        public void CancelRow(int rowIndex)
        {
            if (rowIndex == newRowIndex)
            {
                newRow = null;
                newRowIndex = -1;
            }
            else if (rowIndex == dirtyRow)
            {
                DataRow row = GetRow(rowIndex);
                if (row != null)
                    row.RejectChanges();
            }
            dirtyRow = -1;
        }

        /// <summary>
        /// Deletes the record of a row; the row being added is only dropped.
        /// </summary>
        public DialogResult DeleteRow(int rowIndex)
        {
            if (rowIndex == newRowIndex)
            {
                DialogResult res = dataSupply.RemoveRow(newRow, true);
                CancelRow(rowIndex);
                return res;
            }
            DataRow row = GetRow(rowIndex);
            if (row == null)
                return DialogResult.Abort;
            DialogResult result = dataSupply.RemoveRow(row, false);
            if (result == DialogResult.OK)
                Clear();
            return result;
        }
    }
}
