/*
 * Tests the records grid's Cache against Records, an in-memory IDataPageRetriever that serves
 * pages from a DataTable and logs every page request and every write. Each test builds a grid with
 * Grid, whose column tags set the field type and display mode of the name and date columns, then
 * builds a Cache over the Records. Paging order is checked through records.Pages, cell conversions
 * through RetrieveCell, and edits made through SaveCell, CommitRow, CancelRow and DeleteRow
 * through records.Writes. In every test the Cache constructor reads page 0 and calls
 * SetDefaultIndex, so Pages and Writes each hold one entry before the first test step.
 * Records.Answer decides what every write returns, so a test can make the retriever refuse a
 * commit.
 */
extern alias ISAMExplorer;

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TorraTra.VeltalinDb;
using ISAMExplorer::veltalinISAMExplorer;
using CellMode = ISAMExplorer::CellMode;
using Xunit;

namespace Tests.ISAMExplorer
{
    /// <summary>
    /// The records grid's cache: its paging over the retriever, the conversions of the values to
    /// what the cells show and back, and the edits it hands to the retriever.
    /// </summary>
    public class ISAMExplorerRuleTests
    {
        /// <summary>
        /// Records as DataRetriever hands them out (grid row, RowID, offset, then the fields),
        /// noting each page asked for and each write.
        /// </summary>
        private class Records : IDataPageRetriever
        {
            /// <summary>
            /// Holds every record, with the same five columns in the same order as the grid, so
            /// column indexes 0 to 4 mean the same thing in Table, in each page and in the grid.
            /// </summary>
            public readonly DataTable Table = new DataTable();
            /// <summary>
            /// Lower bound of every page request, in call order; tests compare the whole list to
            /// show which pages were read, skipped or read again.
            /// </summary>
            public readonly List<long> Pages = new List<long>();
            /// <summary>
            /// One line of text per index set, save, add or remove, built from the offset column
            /// and the decoded name bytes, so tests can assert exactly what reached the retriever.
            /// </summary>
            public readonly List<string> Writes = new List<string>();
            /// <summary>
            /// Returned by every write; setting Retry makes CommitRow report Retry and leaves the
            /// row pending.
            /// </summary>
            public DialogResult Answer = DialogResult.OK;

            public Records(int count)
            {
                Table.Columns.Add("Grid Row #", typeof(double));
                Table.Columns.Add("RowID", typeof(double));
                Table.Columns.Add("Recbyt", typeof(double));
                Table.Columns.Add("name", typeof(byte[]));
                Table.Columns.Add("when", typeof(DateTime));
                // Row i gets grid row i, RowID i + 1 and offset 100 * i, so record 1 has offset
                // 100, which is the number the save and remove lines show; every name holds a zero
                // byte before its last letter.
                for (int i = 0; i < count; i++)
                    Table.Rows.Add(i, i + 1, 100 * i, Encoding.ASCII.GetBytes("AB\0C"), new DateTime(2020, 1, 2, 3, 4, 5));
            }

            /// <summary>
            /// Copies rows lower through lower + rowsPerPage - 1 and stops at the end of the table;
            /// with 100 records, a request at 96 returns four rows. forward and ex are not used.
            /// </summary>
            public DataTable SupplyPageOfData(long lower, int rowsPerPage, bool forward, ref CTException ex)
            {
                Pages.Add(lower);
                // Clone copies only the schema, so ImportRow can fill an empty table with the same
                // columns.
                DataTable page = Table.Clone();
                for (long i = lower; i < lower + rowsPerPage && i < Table.Rows.Count; i++)
                    page.ImportRow(Table.Rows[(int)i]);
                // ImportRow keeps the Added state of the source rows; AcceptChanges marks them
                // unchanged, so any changed state the cache later sees comes from its own edits.
                page.AcceptChanges();
                return page;
            }

            public void SetDefaultIndex(string name)
            {
                Writes.Add("index " + name);
            }

            public DialogResult SaveRecord(DataRow row, DataGridView grid)
            {
                // Column 2 is the offset and column 3 holds the name bytes, so saving grid row 1
                // with hex 58 59 logs "save 100 XY".
                Writes.Add("save " + row[2] + " " + Encoding.ASCII.GetString((byte[])row[3]));
                return Answer;
            }

            public DialogResult AddRecord(DataRow row, DataGridView grid)
            {
                Writes.Add("add " + Encoding.ASCII.GetString((byte[])row[3]));
                return Answer;
            }

            public DialogResult RemoveRow(DataRow row, bool newRecord)
            {
                // The flag is logged as True or False; removing a stored record logs False.
                Writes.Add("remove " + row[2] + " " + newRecord);
                return Answer;
            }
        }

        /// <summary>
        /// Builds a grid whose columns match the Records table. Only columns 3 and 4 carry a
        /// RecordsGridColumnTag: column 3 gets the chosen field type and mode, column 4 a time
        /// type. RowCount is one more than the record count while AllowUserToAddRows is off, so the
        /// grid's last row is the one LastGridRowAddsARecord types a new record into.
        /// </summary>
        private static DataGridView Grid(int rows, FIELD_TYPE nameType, CellMode mode)
        {
            DataGridView grid = new DataGridView();
            grid.AllowUserToAddRows = false;
            foreach (string name in new string[] { "Grid Row #", "RowID", "Recbyt", "name", "when" })
                grid.Columns.Add(name, name);
            grid.Columns[3].Tag = new RecordsGridColumnTag { ShowMenu = true, Type = nameType, ColumnMode = mode };
            grid.Columns[4].Tag = new RecordsGridColumnTag { Type = FIELD_TYPE.CT_TIMES };
            grid.RowCount = rows + 1;
            return grid;
        }

        /// <summary>
        /// Calls the full RetrieveCell overload with true and drops the null flag; only the
        /// truncation flag reaches the test.
        /// </summary>
        private static object Cell(Cache cache, int row, int col, CellMode mode, out bool truncated)
        {
            bool isNull;
            return cache.RetrieveCell(row, col, true, mode, out truncated, out isNull);
        }

        [Fact]
        public void PagesAreReadOnceAndTheFartherPageMakesRoom()
        {
            Records records = new Records(100);
            Cache cache = new Cache(records, 32, Grid(100, FIELD_TYPE.FSTRING, CellMode.STANDARD), "idx", 10, Encoding.ASCII);
            // The constructor alone read page 0, and ReadRows counts its 32 rows.
            Assert.Equal(new long[] { 0 }, records.Pages);
            Assert.Equal(32, cache.ReadRows);
            Assert.Equal("index idx", records.Writes[0]);

            // Row 40 loads the page at 32. Row 10 still comes from page 0 without a read, so two
            // pages are held at once.
            Assert.Equal(40.0, cache.GetRow(40)[0]);
            Assert.Equal(10.0, cache.GetRow(10)[0]);
            Assert.Equal(new long[] { 0, 32 }, records.Pages);
            // Row 70 is nearer the page of row 32 than that of row 0: page 0 goes.
            Assert.Equal(70.0, cache.GetRow(70)[0]);
            // Row 70 loads the page at 64. Row 33 is then served without a read, which shows that
            // page 32 was kept and page 0 dropped.
            Assert.Equal(33.0, cache.GetRow(33)[0]);
            Assert.Equal(new long[] { 0, 32, 64 }, records.Pages);
            // Row 1 needs page 0 again, so it is read a second time.
            Assert.Equal(1.0, cache.GetRow(1)[0]);
            Assert.Equal(new long[] { 0, 32, 64, 0 }, records.Pages);

            // Past the last record: the last page is read once and holds no such row.
            Assert.Null(cache.GetRow(100));
            // Row 101 falls in the page at 96, which is already held, so no further read is
            // logged.
            Assert.Null(cache.GetRow(101));
            Assert.Equal(new long[] { 0, 32, 64, 0, 96 }, records.Pages);
        }

        [Fact]
        public void EmptyTableReadsNoRows()
        {
            Records records = new Records(0);
            Cache cache = new Cache(records, 32, Grid(0, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 10, Encoding.ASCII);
            Assert.Equal(0, cache.ReadRows);
            bool truncated;
            // With no records the first page is empty: ReadRows is 0 and a cell returns null
            // instead of failing.
            Assert.Null(Cell(cache, 0, 3, CellMode.STANDARD, out truncated));
        }

        [Fact]
        public void BinaryValuesShowInEachMode()
        {
            Cache cache = new Cache(new Records(2), 32, Grid(2, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 10, Encoding.ASCII);
            bool truncated;
            // STANDARD stops at the first zero byte, so "AB\0C" shows as AB. TEXT shows the zero
            // as a dot, and BYTEARRAY writes spaced hex pairs. HEXASCII puts a 0000 offset first
            // and pads the four pairs (12 characters) with 36 spaces to the width of 16 pairs, 48
            // characters, before the text. IMAGE returns the bytes themselves.
            Assert.Equal("AB", Cell(cache, 0, 3, CellMode.STANDARD, out truncated));
            Assert.Equal("AB.C", Cell(cache, 0, 3, CellMode.TEXT, out truncated));
            Assert.Equal("41 42 00 43", Cell(cache, 0, 3, CellMode.BYTEARRAY, out truncated));
            Assert.Equal("0000: 41 42 00 43 " + new string(' ', 36) + "AB.C", Cell(cache, 0, 3, CellMode.HEXASCII, out truncated));
            Assert.Equal(new byte[] { 0x41, 0x42, 0, 0x43 }, Cell(cache, 0, 3, CellMode.IMAGE, out truncated));
            Assert.False(truncated);

            // The buffer offset skips the first bytes of every mode.
            cache.bufferOffset = 1;
            Assert.Equal("B", Cell(cache, 0, 3, CellMode.STANDARD, out truncated));
            Assert.Equal("42 00 43", Cell(cache, 0, 3, CellMode.BYTEARRAY, out truncated));
            // The three-argument RetrieveCell with FULL returns the raw bytes from the offset
            // onward.
            Assert.Equal(new byte[] { 0x42, 0, 0x43 }, cache.RetrieveCell(0, 3, CellMode.FULL));
            // An offset of 9 lies past the four-byte value, and FULL then yields an empty array.
            cache.bufferOffset = 9;
            Assert.Equal(new byte[0], cache.RetrieveCell(0, 3, CellMode.FULL));
        }

        [Fact]
        public void LongValuesAreCutAtTheColumnLimit()
        {
            Records records = new Records(1);
            records.Table.Rows[0][3] = Encoding.ASCII.GetBytes("ABCDEFGHIJKL");
            Cache cache = new Cache(records, 32, Grid(1, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 5, Encoding.ASCII);
            bool truncated;
            // The column limit is the constructor's sixth argument. With 5, STANDARD and BYTEARRAY
            // show only the first five bytes and set truncated, while IMAGE returns all twelve
            // bytes and does not.
            Assert.Equal("ABCDE", Cell(cache, 0, 3, CellMode.STANDARD, out truncated));
            Assert.True(truncated);
            Assert.Equal("41 42 43 44 45", Cell(cache, 0, 3, CellMode.BYTEARRAY, out truncated));
            Assert.True(truncated);
            Assert.Equal(Encoding.ASCII.GetBytes("ABCDEFGHIJKL"), Cell(cache, 0, 3, CellMode.IMAGE, out truncated));
            Assert.False(truncated);
        }

        [Fact]
        public void UnicodeFieldsAndDatesShowAsText()
        {
            Records records = new Records(1);
            // The column is typed VUNICODE, so its bytes are read as UTF-16 even though the cache
            // was given ASCII, and the zero character ends the text.
            records.Table.Rows[0][3] = Encoding.Unicode.GetBytes("é\0");
            Cache cache = new Cache(records, 32, Grid(1, FIELD_TYPE.VUNICODE, CellMode.STANDARD), "", 10, Encoding.ASCII);
            bool truncated;
            Assert.Equal("é", Cell(cache, 0, 3, CellMode.STANDARD, out truncated));
            // The CT_TIMES column shows the DateTime as year-month-day and 24-hour time.
            Assert.Equal("2020-01-02 03:04:05", Cell(cache, 0, 4, CellMode.STANDARD, out truncated));

            bool isNull;
            records.Table.Rows[0][4] = DBNull.Value;
            // Clear drops the held pages, so the DBNull is read fresh; without it, the old date
            // would still come from memory.
            cache.Clear();
            Assert.Null(cache.RetrieveCell(0, 4, true, CellMode.STANDARD, out truncated, out isNull));
            Assert.True(isNull);
        }

        [Fact]
        public void EditedRowIsSavedWhenLeftAndHexIsTakenBack()
        {
            Records records = new Records(3);
            Cache cache = new Cache(records, 32, Grid(3, FIELD_TYPE.FSTRING, CellMode.BYTEARRAY), "", 10, Encoding.ASCII);
            // In BYTEARRAY mode the text is parsed as hex pairs. With true the edit stays pending,
            // and nothing beyond the index entry is written.
            Assert.Equal(DialogResult.OK, cache.SaveCell(1, 3, "58 59", true));
            Assert.True(cache.IsPending(1));
            Assert.Single(records.Writes);

            Assert.Equal(DialogResult.OK, cache.CommitRow(1));
            Assert.Equal("save 100 XY", records.Writes[1]);
            Assert.False(cache.IsPending(1));
            // The pages are read again after the write.
            Assert.Equal(new long[] { 0, 0 }, records.Pages);
        }

        [Fact]
        public void TextBehindTheBufferOffsetKeepsTheBytesBeforeIt()
        {
            Records records = new Records(1);
            Cache cache = new Cache(records, 32, Grid(1, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 10, Encoding.ASCII);
            cache.bufferOffset = 2;
            // The offset of 2 keeps the bytes AB and replaces everything after them with Z, so the
            // saved name is ABZ; with false the save is written at once.
            Assert.Equal(DialogResult.OK, cache.SaveCell(0, 3, "Z", false));
            Assert.Equal("save 0 ABZ", records.Writes[1]);
        }

        [Fact]
        public void CancelledEditTakesTheRecordBack()
        {
            Records records = new Records(2);
            Cache cache = new Cache(records, 32, Grid(2, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 10, Encoding.ASCII);
            // CancelRow throws away the pending text, so the next read shows the stored AB.
            // CommitRow then has nothing to write, and Writes keeps only its index entry.
            cache.SaveCell(0, 3, "new", true);
            cache.CancelRow(0);
            bool truncated;
            Assert.Equal("AB", Cell(cache, 0, 3, CellMode.STANDARD, out truncated));
            Assert.False(cache.IsPending(0));
            Assert.Equal(DialogResult.OK, cache.CommitRow(0));
            Assert.Single(records.Writes);
        }

        [Fact]
        public void LastGridRowAddsARecord()
        {
            Records records = new Records(2);
            Cache cache = new Cache(records, 32, Grid(2, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 10, Encoding.ASCII);
            // A row between the records and the grid's last row is no record.
            Assert.Equal(DialogResult.Abort, new Cache(records, 32, Grid(5, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 10, Encoding.ASCII).SaveCell(3, 3, "x", true));

            // Grid row 2 equals the record count and is the grid's last row, so the edit starts a
            // new record. The cell shows it before the commit, and CommitRow writes it through
            // AddRecord.
            cache.SaveCell(2, 3, "NEW", true);
            Assert.True(cache.IsPending(2));
            bool truncated;
            Assert.Equal("NEW", Cell(cache, 2, 3, CellMode.STANDARD, out truncated));
            Assert.Equal(DialogResult.OK, cache.CommitRow(2));
            Assert.Equal("add NEW", records.Writes[records.Writes.Count - 1]);
        }

        [Fact]
        public void FailedWriteKeepsTheRowPendingAndDeleteRemovesTheRecord()
        {
            Records records = new Records(2);
            Cache cache = new Cache(records, 32, Grid(2, FIELD_TYPE.FSTRING, CellMode.STANDARD), "", 10, Encoding.ASCII);
            records.Answer = DialogResult.Retry;
            // When the retriever answers Retry, CommitRow passes the answer up and keeps the row
            // pending so the write can be tried again.
            cache.SaveCell(1, 3, "Q", true);
            Assert.Equal(DialogResult.Retry, cache.CommitRow(1));
            Assert.True(cache.IsPending(1));

            records.Answer = DialogResult.OK;
            // The edit is cancelled first. DeleteRow then removes record 1, offset 100, through
            // RemoveRow, while row 5 lies past every record and returns Abort.
            cache.CancelRow(1);
            Assert.Equal(DialogResult.OK, cache.DeleteRow(1));
            Assert.Equal("remove 100 False", records.Writes[records.Writes.Count - 1]);
            Assert.Equal(DialogResult.Abort, cache.DeleteRow(5));
        }
    }
}
