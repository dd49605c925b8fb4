/*
 * Serves the record grid: it pages through records of veltalinFile, jumps to a typed position, and
 * adds, deletes and edits records, and it copies cell bytes to and from disk files. Each
 * navigation handler first sets the paging fields (currentFirst, forward, noMoreRecords,
 * recordsRowChanged). It then opens the file, calls RefreshRecordsView and closes the file again,
 * so the file stays open only for that one operation. Cell edits set recordsRowChanged through
 * CellValueChanged unless loadingRows is set. RowValidating then turns each cell into typed data
 * on the globalDodaArray entries, adds up a byte size and hands it to SaveRow, which adds or
 * rewrites the record inside a TRNLOG transaction and redisplays the row. clickedCell and
 * recordsGridClickedColumn are set on mouse down and drive the context menu and its view, load and
 * save actions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using TorraTra.Isam; 
using TorraTra.Helper;  
using System.Xml.Serialization;
using System.Media;  

namespace DrVeltalin
{
    public partial class Form1 : Form, IPlugin
    {

        #region Events

        #region Test
        /// <summary>
        /// Feeds the values 0, 1 and 2 through the date, time and date-time converters and keeps
        /// none of the results. Every parsed value goes into a local ref variable, so the form's
        /// state is never touched.
        /// </summary>
        private void Test()
        {
            uint dateValue = 0;
            for (uint i = 0; i < 3; i++)
            {
                string text = Converters.ConvertDateToString(i);
                Converters.ConvertStringToDate("01/01/1900", ref dateValue);
                // The time string built from i is passed straight back into
                // ConvertStringToDateTime, so each format call is paired with its parse call.
                text = Converters.ConvertTimesToString((double)i);
                double dateTimeValue = 0;
                Converters.ConvertStringToDateTime(text, ref dateTimeValue);
            }
        }
        #endregion Test

        #region bindingNavigatorMoveFirstItem_Click
        /// <summary>
        /// Sets up a load from the start: currentFirst = 1 together with forward = true.
        /// noMoreRecords is cleared whatever its earlier value, and any pending row-change flag is
        /// dropped. indexToolStripComboBox2_SelectedIndexChanged also calls this handler after
        /// switching the index.
        /// </summary>
        private void bindingNavigatorMoveFirstItem_Click(object sender, EventArgs ee)
        {
            currentFirst = 1;
            noMoreRecords = false;
            forward = true;
            recordsRowChanged = false;
            try
            {
                // A handle that is still open is closed first, so the open below always starts
                // from a closed file. openWithResource selects the WithResource variants for both
                // the open and the close, which keeps each open paired with its matching close.
                if (veltalinFile.IsOpen)
                {
                    if (openWithResource) veltalinFile.CloseFileWithResource();
                    else veltalinFile.CloseFile();
                }
                if (openWithResource) veltalinFile.OpenFileWithResource(openMode);
                else veltalinFile.OpenFile(openMode);

                //Just refreshing for the first time when opened, so full load it will be
                RefreshRecordsView();

                // The file is closed once the grid is refreshed, so it stays open only while this
                // handler runs.
                if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile();
            }
            catch (VeltalinException cEx) { ShowException(cEx); }
        }
        #endregion bindingNavigatorMoveFirstItem_Click
        #region bindingNavigatorMovePreviousItem_Click
        /// <summary>
        /// Moves to the previous page with currentFirst = 0 and forward = false. noMoreRecords is
        /// cleared only when the direction really changes (forward was true). While paging is
        /// already backward, the flag keeps whatever the last refresh left in it.
        /// </summary>
        private void bindingNavigatorMovePreviousItem_Click(object sender, EventArgs ee)
        {
            currentFirst = 0;
            recordsRowChanged = false;
            if (forward) noMoreRecords = false;
            forward = false;
            try
            {
                if (veltalinFile.IsOpen)
                {
                    if (openWithResource) veltalinFile.CloseFileWithResource();
                    else veltalinFile.CloseFile();
                }
                if (openWithResource) veltalinFile.OpenFileWithResource(openMode);
                else veltalinFile.OpenFile(openMode);

                RefreshRecordsView();

                if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile();
            }
            catch (VeltalinException cEx) { ShowException(cEx); }
        }
        #endregion bindingNavigatorMovePreviousItem_Click
        #region bindingNavigatorMoveNextItem_Click
        /// <summary>
        /// Mirror of the previous-page handler: forward becomes true and currentFirst becomes 0.
        /// noMoreRecords is cleared only if the last direction was backward.
        /// </summary>
        private void bindingNavigatorMoveNextItem_Click(object sender, EventArgs ee)
        {
            currentFirst = 0;
            recordsRowChanged = false;
            if (!forward) noMoreRecords = false;
            forward = true;
            try
            {
                if (veltalinFile.IsOpen)
                {
                    if (openWithResource) veltalinFile.CloseFileWithResource();
                    else veltalinFile.CloseFile();
                }
                if (openWithResource) veltalinFile.OpenFileWithResource(openMode);
                else veltalinFile.OpenFile(openMode);

                RefreshRecordsView();

                if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile();
            }
            catch (VeltalinException cEx) { ShowException(cEx); }
        }
        #endregion bindingNavigatorMoveNextItem_Click
        #region bindingNavigatorMoveLastItem_Click
        /// <summary>
        /// Uses currentFirst = 1 like the first-page handler, but with forward = false.
        /// noMoreRecords is cleared in every case.
        /// </summary>
        private void bindingNavigatorMoveLastItem_Click(object sender, EventArgs ee)
        {
            currentFirst = 1;
            recordsRowChanged = false;
            noMoreRecords = false;
            forward = false;
            try
            {
                if (veltalinFile.IsOpen)
                {
                    if (openWithResource) veltalinFile.CloseFileWithResource();
                    else veltalinFile.CloseFile();
                }
                if (openWithResource) veltalinFile.OpenFileWithResource(openMode);
                else veltalinFile.OpenFile(openMode);

                RefreshRecordsView();

                if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile();
            }
            catch (VeltalinException cEx) { ShowException(cEx); }
        }
        #endregion bindingNavigatorMoveLastItem_Click
        #region bindingNavigatorPositionItem_Validated
        /// <summary>
        /// Jumps to the position typed into the navigator box. GetORDKey receives the 0-based
        /// position with zeroed 128-byte key and mask buffers, and its result is kept in
        /// gotoRecordOffset for the refresh. Text that is not a number, or is too large for an int,
        /// raises FormatException or OverflowException. That happens before the file is opened, so
        /// such input only beeps.
        /// </summary>
        private void bindingNavigatorPositionItem_Validated(object sender, EventArgs e)
        {
            try 
            {
                // The box is 1-based and gotoRecord is 0-based: typing "5" gives gotoRecord = 4.
                // An empty box throws FormatException and ends in a beep.
                gotoRecord = Convert.ToInt32(bindingNavigatorPositionItem.Text) -1 ;
                byte[] key = new byte[128];
                byte[] mask = new byte[128];

                if (openWithResource) veltalinFile.OpenFileWithResource(openMode);
                else veltalinFile.OpenFile(openMode);

                gotoRecordOffset = veltalinFile.GetORDKey(key, gotoRecord, mask);

                // Only a positive result switches to forward paging and clears noMoreRecords. For
                // 0 or less those flags stay as they were, but RefreshRecordsView still runs.
                if (gotoRecordOffset > 0)
                {
                    forward = true;
                    noMoreRecords = false;
                }
                RefreshRecordsView();

                if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile();
                // Reset after the refresh, so later paging handlers see an offset of 0.
                gotoRecordOffset = 0;
            }
            catch (VeltalinException cEx) { ShowException(cEx); }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException) { SystemSounds.Beep.Play(); }
        }
        #endregion bindingNavigatorPositionItem_Validated
        #region bindingNavigatorAddNewItem_Click
        /// <summary>
        /// Inserts one blank row at the top and tags it "new"; nothing is written to the file here.
        /// SaveRow checks this tag to choose the add path over the rewrite path, and clears it
        /// after a successful commit.
        /// </summary>
        private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
        {
            dataRecordsGridView.Rows.Insert(0, 1);
            DataGridViewRow row = dataRecordsGridView.Rows[0];
            row.Tag = "new";
        }
        #endregion bindingNavigatorAddNewItem_Click
        #region bindingNavigatorDeleteItem_Click
        /// <summary>
        /// Deletes the record whose file offset sits in column 1 of the current row, then refreshes
        /// the page and puts the selection back at the same row index. Column 0 holds the 1-based
        /// position shown in the navigator box.
        /// </summary>
        private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
        {
            try
            {
                // currentRow2 keeps the starting row index, and currentViewRow is advanced by the
                // empty-bodied loop below. The loop stops at the first row that is not displayed,
                // or at Rows.Count. Example: current row 3, rows 3 to 9 on screen, 20 rows in all,
                // so the loop ends at 10.
                int currentViewRow = dataRecordsGridView.CurrentCell.RowIndex;
                int currentRow2 = currentViewRow;

                for (; currentViewRow < dataRecordsGridView.Rows.Count && dataRecordsGridView.Rows[currentViewRow].Displayed; currentViewRow++)
                    ;

                //Have to go back and find a row that is visible and is the first row of the page
                currentFirst = Convert.ToUInt64(dataRecordsGridView[0, 0].Value);
                // The top row's column 0 value becomes currentFirst for the refresh. The offset
                // comes from column 1 of the row under the cursor.
                ulong offset = Convert.ToUInt64(dataRecordsGridView.Rows[dataRecordsGridView.CurrentCell.RowIndex].Cells[1].Value);

                if (openWithResource) veltalinFile.OpenFileWithResource(openMode);
                else veltalinFile.OpenFile(openMode);

                // An offset of 0 skips the delete and only refreshes the page. This happens for a
                // row added with the new-row button and not yet saved: its column 1 cell is null,
                // and Convert.ToUInt64(null) returns 0.
                if (offset > 0)
                {
                    // Positions the file on the record at this offset with no buffer. Only a
                    // return code of 0 goes on to the delete.
                    int errorCode = veltalinFile.SetRecord((ulong)offset, null,0 );

                    if (errorCode == 0)
                    {
                        // The delete runs inside a TRNLOG transaction. The record is first reread
                        // into a buffer of the right size: VRecordLength for variable-length
                        // files, RecordLength otherwise.
                        veltalinFile.Begin(TRAN_BEGIN_MODE.TRNLOG);

                        System.Byte[] byteBuff;

                        if (veltalinFile.IsVariableLength)
                        {
                            int varDataLength = veltalinFile.VRecordLength();
                            byteBuff = new Byte[varDataLength];
                            errorCode = veltalinFile.ReReadVRecord(byteBuff, varDataLength);
                            errorCode = veltalinFile.DeleteVRecord();
                        }
                        else
                        {
                            byteBuff = new Byte[veltalinFile.RecordLength];
                            errorCode = veltalinFile.ReReadRecord(byteBuff);
                            errorCode = veltalinFile.DeleteRecord();
                        }
                        // On a nonzero code, the transaction is still ended with Commit(KEEP) and
                        // the file is closed before the exception is thrown. ShowException below
                        // therefore runs with the file closed.
                        if (errorCode != 0)
                        {
                            veltalinFile.Commit(TRAN_END_MODE.KEEP);
                            if (openWithResource) veltalinFile.CloseFileWithResource();
                            else veltalinFile.CloseFile();
                            throw new VeltalinException("Delete Error", errorCode);
                        }
                        veltalinFile.Commit(TRAN_END_MODE.KEEP);
                    }

                    // Whenever a delete was attempted, the refresh restarts in the forward
                    // direction with noMoreRecords cleared.
                    forward = true;
                    noMoreRecords = false;
                }
                RefreshRecordsView();

                // CurrentCell is set twice: first two rows above where the visible-row scan
                // stopped, then to currentRow2. The second assignment wins, so the selection lands
                // back on the original row index (row 8, then row 3 in the earlier example).
                if (dataRecordsGridView.RowCount > 1)
                    dataRecordsGridView.CurrentCell = dataRecordsGridView[0, currentViewRow - 2];

                if (dataRecordsGridView.RowCount > 0)
                    dataRecordsGridView.CurrentCell = dataRecordsGridView[0, currentRow2];

                if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile();
                // Cleared so the next refresh does not reuse an earlier goto offset.
                gotoRecordOffset = 0;
            }
            catch (VeltalinException cEx) { ShowException(cEx); }
        }
        #endregion bindingNavigatorDeleteItem_Click
        #region toolStripNumericUpDown1_Validated
        /// <summary>
        /// blockSize is read straight from the up-down control's text when the control loses focus
        /// after validation.
        /// </summary>
        private void toolStripNumericUpDown1_Validated(object sender, EventArgs e)
        {
            blockSize = Convert.ToInt32(toolStripNumericUpDown1.Text);
        }
        #endregion toolStripNumericUpDown1_Validated
        #region indexToolStripComboBox2_SelectedIndexChanged
        /// <summary>
        /// Stores the chosen index, applies it to veltalinFile.CurrentIndex and rebuilds the page
        /// layout. Records are reloaded from the first record only when selecting is false. While
        /// selecting is true, only SetupRecordsPage runs.
        /// </summary>
        private void indexToolStripComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            recordsIndex = indexToolStripComboBox2.SelectedIndex;
            veltalinFile.CurrentIndex = recordsIndex;
            SetupRecordsPage();
            if (!selecting) bindingNavigatorMoveFirstItem_Click(sender, e);
        }
        #endregion indexToolStripComboBox2_SelectedIndexChanged
        #region dataRecordsGridView_RowEnter
        /// <summary>
        /// Keeps the navigator position box in step with the row just entered. A row with a null
        /// column 0, such as a freshly inserted one, leaves the box unchanged.
        /// </summary>
        private void dataRecordsGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataRecordsGridView.Rows[e.RowIndex].Cells[0].Value != null)
                bindingNavigatorPositionItem.Text = dataRecordsGridView.Rows[e.RowIndex].Cells[0].Value.ToString();

            // When the last validation left recordInError set, the pending-change flag is kept, so
            // the next RowValidating tries to save that row again.
            if (!recordInError) recordsRowChanged = false;
        }
        #endregion dataRecordsGridView_RowEnter
        #region viewWholeRecordInWindowToolStripMenuItem_Click
        /// <summary>
        /// Rereads the clicked row's record from the file, using the offset in column 1, and shows
        /// its raw bytes in an LVBViewer dialog in GENERIC mode. The bytes come from the file, not
        /// from the grid, so unsaved edits are not included.
        /// </summary>
        private void viewWholeRecordInWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (clickedCell != null)
            {
                Byte[] recordBuff;
                DataGridViewRow row = dataRecordsGridView.Rows[clickedCell.RowIndex];
                ulong offset = Convert.ToUInt64(row.Cells[1].Value);

                try
                {
                    if (openWithResource) veltalinFile.OpenFileWithResource(openMode);
                    else veltalinFile.OpenFile(openMode);

                    veltalinFile.SetRecord((ulong)offset, null,0);
                    // Variable-length records are sized with VRecordLength before the reread.
                    // Fixed-length records use RecordLength.
                    if (veltalinFile.IsVariableLength)
                    {
                        int varLength = veltalinFile.VRecordLength();
                        recordBuff = new Byte[varLength];
                        veltalinFile.ReReadVRecord(recordBuff, varLength);
                    }
                    else
                    {
                        recordBuff = new Byte[veltalinFile.RecordLength];
                        veltalinFile.ReReadRecord(recordBuff);
                    }
                    // The file is closed before the modal viewer opens, so it is not held open
                    // while the dialog is shown.
                    if (openWithResource) veltalinFile.CloseFileWithResource();
                    else veltalinFile.CloseFile();
                    LVBViewer viewer = new LVBViewer();
                    viewer.ShowDialog(recordBuff, "Record View", LVBViewer.ViewType.GENERIC);
                }
                catch (VeltalinException cEx) { ShowException(cEx); }
            }
        }
        #endregion viewWholeRecordInWindowToolStripMenuItem_Click
        #region dataRecordsGridView_CellMouseDown
        /// <summary>
        /// The column index is stored even for header or out-of-grid clicks (negative values), so
        /// recordsMenuStrip_Opening can cancel the menu in those cases. A right click inside a cell
        /// also moves the current cell there, so menu actions apply to the clicked row.
        /// </summary>
        private void dataRecordsGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            recordsGridClickedColumn = e.ColumnIndex;
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                try
                {
                    recordsGridClickedColumn = e.ColumnIndex;
                    clickedCell = dataRecordsGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                        dataRecordsGridView.CurrentCell = dataRecordsGridView[e.ColumnIndex, e.RowIndex];
                }
                catch
                {
                }
        }
        #endregion dataRecordsGridView_CellMouseDown
        #region dataRecordsGridView_MouseDown
        private void dataRecordsGridView_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion dataRecordsGridView_MouseDown
        #region dataRecordsGridView_RowValidating
        /// <summary>
        /// Runs only for rows that CellValueChanged marked as changed. Each globalDodaArray entry i
        /// maps to grid column i + 2, after the position and offset columns. The cell is parsed
        /// into fieldDefn.data, and the field's byte count is added to valueCount, which SaveRow
        /// uses as its buffer size.
        /// </summary>
        private void dataRecordsGridView_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (recordsRowChanged)
            {
                int valueCount = 0;
                int i = 0;
                recordInError = false;

                DataGridViewRow row = dataRecordsGridView.Rows[e.RowIndex];
                row.ErrorText = "";

                // A bad cell sets the cell's ErrorText, sets recordInError and cancels validation,
                // which keeps focus in the row. Parsing goes on, so every faulty column gets its
                // own message.
                if (globalDodaArray != null)
                    for (; i < globalDodaArray.Count; i++)
                    {
                        DataGridViewCell cell = row.Cells[i + 2];
                        DATOBJ_STRUCT fieldDefn = (DATOBJ_STRUCT)globalDodaArray[i];
                        cell.ErrorText = "";
                        if (fieldDefn != null)
                        {
                            switch (fieldDefn.ftype)
                            {
                                case FIELD_TYPE.FLD_BINARY:
                                    String formattedValue = cell.FormattedValue.ToString();
                                    // Binary text must be two hex digits per byte, each pair
                                    // followed by one separator, so Length + 1 must be a multiple
                                    // of 3. "0A-FF" has length 5, and 6 % 3 == 0, so it passes.
                                    // "0AF" gives 4 % 3 == 1 and fails. This break leaves the
                                    // whole switch, so neither data nor valueCount changes.
                                    if ((formattedValue.Length + 1) % 3 != 0)
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" is invalid";
                                        recordInError = true;
                                        e.Cancel = true;
                                        break;
                                    }
                                    // The array is sized to flen, not to the number of bytes
                                    // typed, so valueCount grows by flen. Bytes not typed stay
                                    // zero: "0A" for an flen of 4 gives {0x0A, 0, 0, 0}.
                                    byte[] data = new Byte[fieldDefn.flen];
                                    Int32 j = 0;
                                    Int32 l = 0;

                                    // The loop reads a pair at j and then jumps 3 characters: for
                                    // "0A-FF" it reads "0A" at 0, "FF" at 3, and stops at 6.
                                    while (j < formattedValue.Length)
                                    {
                                        string aValue = formattedValue.Substring(j, 2); ;
                                        try
                                        {
                                            data[l] = Convert.ToByte(aValue, 16);
                                            j = j + 3;
                                        }
                                        catch
                                        {
                                            cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" is invalid";
                                            recordInError = true;
                                            e.Cancel = true;
                                            // This break leaves only the while loop. The bytes
                                            // parsed so far are still stored in fieldDefn.data,
                                            // but recordInError stops the save.
                                            break;
                                        }
                                        l++;
                                    }
                                    fieldDefn.data = data;
                                    valueCount += data.Length;
                                    break;
                                case FIELD_TYPE.FLD_LOGICAL:
                                    Boolean bValue;
                                    // Boolean.TryParse accepts "true" or "false" in any letter
                                    // case, with surrounding white space. A failed parse still
                                    // stores false, and the field counts as 1 byte.
                                    if (!Boolean.TryParse(cell.FormattedValue.ToString(), out bValue))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be boolean";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = bValue;
                                    valueCount++;
                                    break;
                                case FIELD_TYPE.FLD_CHAR:
                                case FIELD_TYPE.FLD_VARCHAR:
                                case FIELD_TYPE.FLD_VAR_UNICODE:
                                    fieldDefn.data = cell.FormattedValue.ToString();
                                    int stringSize = cell.FormattedValue.ToString().Length;
                                    // Text fields count the larger of flen and the text length.
                                    // With flen 10, "abc" adds 10 and a 12-character value adds
                                    // 12.
                                    if (stringSize < fieldDefn.flen)
                                        valueCount += fieldDefn.flen;
                                    else
                                        valueCount += stringSize;
                                    break;
                                case FIELD_TYPE.FLD_DATE:
                                    decimal numericResult;
                                    // The date text must first parse as a decimal. The same text
                                    // then goes to ConvertStringToDate, and the field counts as 4
                                    // bytes.
                                    if (!decimal.TryParse(cell.FormattedValue.ToString(), out numericResult))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    String sValueD = cell.FormattedValue.ToString();
                                    UInt32 dateValue = 0;
                                    Converters.ConvertStringToDate(sValueD, ref dateValue);
                                    fieldDefn.data = dateValue;
                                    valueCount += 4;
                                    break;
                                case FIELD_TYPE.FLD_ACCNT:
                                    // Same numeric check as the date case. The text is converted
                                    // to an Int64 by ConvertStringToCurrency and counted as 8
                                    // bytes.
                                    if (!decimal.TryParse(cell.FormattedValue.ToString(), out numericResult))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    String sValueC = cell.FormattedValue.ToString();
                                    Int64 curValue = 0;
                                    Converters.ConvertStringToCurrency(sValueC, ref curValue);
                                    fieldDefn.data = curValue;
                                    valueCount += 8;
                                    break;
                                case FIELD_TYPE.FLD_PDT:
                                    String sValue = cell.FormattedValue.ToString();
                                    // An empty date sets data to null and adds nothing to
                                    // valueCount. Any other text must convert with a return code
                                    // of 0.
                                    if (sValue.Length == 0)
                                    {
                                        fieldDefn.data = null;
                                        break;
                                    }
                                    UInt32 pdtValue = 0;
                                    int errorCode = Converters.ConvertStringToDate(sValue, ref pdtValue);
                                    if (errorCode != 0)
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" is invalid (Format = mm/dd/yyyy)";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = pdtValue;
                                    valueCount += 4;
                                    break;
                                case FIELD_TYPE.FLD_PTM:
                                    String sValueT = cell.FormattedValue.ToString();
                                    // Same empty-means-null rule as the date case. A nonzero
                                    // return from ConvertStringToTime marks the cell invalid, and
                                    // the field counts as 4 bytes.
                                    if (sValueT.Length == 0)
                                    {
                                        fieldDefn.data = null;
                                        break;
                                    }
                                    uint ptmValue = 0;
                                    errorCode = Converters.ConvertStringToTime(sValueT, ref ptmValue);
                                    if (errorCode != 0)
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" is invalid (Format = hh:mm:ss)";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = ptmValue;
                                    valueCount += 4;
                                    break;
                                case FIELD_TYPE.FLD_CTS:
                                    String sValueCTS = cell.FormattedValue.ToString();
                                    // An empty date-time is stored as null. Otherwise the text
                                    // becomes a double through ConvertStringToDateTime and counts
                                    // as 8 bytes.
                                    if (sValueCTS.Length == 0)
                                    {
                                        fieldDefn.data = null;
                                        break;
                                    }
                                    double ctsValue = 0;
                                    errorCode = Converters.ConvertStringToDateTime(sValueCTS, ref ctsValue);
                                    if (errorCode != 0)
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" is invalid (Format = mm/dd/yyyy hh:mm:ss)";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = ctsValue;
                                    valueCount += 8;
                                    break;
                                case FIELD_TYPE.FLD_FLOAT32:
                                    float f32Value;
                                    // For every numeric type below, a failed TryParse leaves the
                                    // out value at 0, and that 0 is still stored. The cancel and
                                    // recordInError then keep it from being saved. The byte counts
                                    // are float 4, double 8, short 2, ushort 2, int 4 and uint 4.
                                    if (!float.TryParse(cell.FormattedValue.ToString(), out f32Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = f32Value;
                                    valueCount += 4;
                                    break;
                                case FIELD_TYPE.FLD_FLOAT64:
                                    Double f64Value;
                                    if (!Double.TryParse(cell.FormattedValue.ToString(), out f64Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = f64Value;
                                    valueCount += 8;
                                    break;
                                case FIELD_TYPE.FLD_SIGNED:
                                    short s16Value;
                                    if (!short.TryParse(cell.FormattedValue.ToString(), out s16Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = s16Value;
                                    valueCount += 2;
                                    break;
                                case FIELD_TYPE.FLD_UNSIGNED:
                                    ushort u16Value;
                                    if (!ushort.TryParse(cell.FormattedValue.ToString(), out u16Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = u16Value;
                                    valueCount += 2;
                                    break;
                                case FIELD_TYPE.FLD_INTEGER:
                                    int s32Value;
                                    if (!int.TryParse(cell.FormattedValue.ToString(), out s32Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = s32Value;
                                    valueCount += 4;
                                    break;
                                case FIELD_TYPE.FLD_AUTOINC:
                                    uint u32Value;
                                    if (!uint.TryParse(cell.FormattedValue.ToString(), out u32Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = u32Value;
                                    valueCount += 4;
                                    break;
                                case FIELD_TYPE.FLD_NUMBER:
                                    // The number field always takes a 19-byte buffer filled by
                                    // ConvertStringToNumber. There is no parse check, so its text
                                    // never marks the row invalid here.
                                    byte[] bytes = new byte[19];
                                    String assumedValue = cell.FormattedValue.ToString();
                                    Converters.ConvertStringToNumber(assumedValue, bytes);
                                    fieldDefn.data = bytes;
                                    valueCount += 19;
                                    break;
                                case FIELD_TYPE.FLD_INTEGER48:
                                    Int64 s48Value;
                                    // INTEGER48 accepts any Int64 text and counts 8 bytes. AUTO48
                                    // and TIMESTAMP accept any UInt64 text and also count 8 bytes.
                                    if (!Int64.TryParse(cell.FormattedValue.ToString(), out s48Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = s48Value;
                                    valueCount += 8;
                                    break;
                                case FIELD_TYPE.FLD_AUTO48:
                                case FIELD_TYPE.FLD_TIMESTAMP:
                                    UInt64 u48Value;
                                    if (!UInt64.TryParse(cell.FormattedValue.ToString(), out u48Value))
                                    {
                                        cell.ErrorText = "The value in column \"" + fieldDefn.fsymb + "\" must be numeric";
                                        recordInError = true;
                                        e.Cancel = true;
                                    }
                                    fieldDefn.data = u48Value;
                                    valueCount += 8;
                                    break;
                                default:
                                    // An unknown field type only shows a message. It adds no bytes
                                    // and does not set recordInError, so the row can still be
                                    // saved.
                                    MessageBox.Show("Row Validating\n\nInvalid Field Type " + fieldDefn.ftype, "Error");
                                    break;

                            }
                        }
                    }
                else
                {   //Must be a BLD/Query table with only 1 LVB column and constant length - not a chance for error
                    // With no field definitions, the byte array stored in column 2's Tag is the
                    // whole record, and its length is the size passed on.
                    Byte[] aByteArray = (Byte[])row.Cells[2].Tag;
                    valueCount = aByteArray.Length;
                }

                // Any invalid cell stops here with a beep and a row-level error, before SaveRow is
                // reached. e.Cancel was already set by the failing case.
                if (recordInError)
                {
                    SystemSounds.Beep.Play();
                    row.ErrorText = "One or more columns contain errors";
                    return;
                }
                // SaveRow handles its own VeltalinException, so this catch sees only other
                // exceptions. Retry keeps recordInError set, and Cancel clears it. Both cancel
                // validation, so focus stays in the row.
                try
                {
                    SaveRow(row, valueCount);
                    recordInError = false;
                }
                catch (Exception exErr)
                {
                    DialogResult result;
                    result = MessageBox.Show("SaveRow Error\n\n" + exErr.Message, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    if (result == DialogResult.Cancel)
                    {
                        recordInError = false;
                    };
                    e.Cancel = true;
                }
            }
        }
        #endregion dataRecordsGridView_RowValidating
        #region SaveRow
        //----------------------------Row----------------------------//
        private void SaveRow(DataGridViewRow row, int size)
        {
            // Writes one validated row back to the file. size is valueCount from RowValidating,
            // and every working buffer is twice that size. A file not already open is opened for
            // writing here and closed at the end.
            try
            {
                int errorCode;
                int transferBytes = 0;
                bool saved = false;
                Byte[] buffer = new Byte[size * 2];

                //Need to open with write
                if (!veltalinFile.IsOpen)
                {
                    // Clears the READFIL bit from openMode so the file can be written, and the
                    // open adds SHARED. For example, openMode = READFIL | SHARED leaves only
                    // SHARED.
                    TorraTra.Isam.FILE_MODE mode = openMode &~TorraTra.Isam.FILE_MODE.READFIL;  
                    if (openWithResource) veltalinFile.OpenFileWithResource(mode | FILE_MODE.SHARED); 
                    else veltalinFile.OpenFile(mode  | FILE_MODE.SHARED);
                }

                // Rows tagged "new" are packed from globalDodaArray by FillBuffer, which returns
                // the byte count used by AddVRecord. AddRecord takes the whole buffer. After a
                // successful commit the tag is cleared, so later edits of this row take the
                // rewrite path.
                if (row.Tag != null && row.Tag.ToString() == "new")
                {
                    transferBytes = veltalinFile.FillBuffer(buffer, globalDodaArray);
                    errorCode = veltalinFile.Begin(TRAN_BEGIN_MODE.TRNLOG);
                    if (veltalinFile.IsVariableLength)  errorCode = veltalinFile.AddVRecord(buffer, transferBytes);
                    else errorCode = veltalinFile.AddRecord(buffer);

                    if (errorCode == 0)
                    {
                        errorCode = veltalinFile.Commit(TRAN_END_MODE.KEEP);
                        row.Tag = null;
                        saved = true;
                    }
                }
                else
                {
                    // For existing rows, the offset in column 1 of the current row selects the
                    // record. SetRecord positions on it, and the record is reread before its new
                    // contents are built.
                    ulong offset = Convert.ToUInt64(dataRecordsGridView.Rows[dataRecordsGridView.CurrentCell.RowIndex].Cells[1].Value);

                    errorCode = veltalinFile.SetRecord(offset, buffer, size * 2);
                    if (errorCode == 0)
                    {
                        if (veltalinFile.IsVariableLength)
                            errorCode = veltalinFile.ReReadVRecord(buffer, size * 2);
                        else
                            errorCode = veltalinFile.ReReadRecord(buffer);

                        // The replacement bytes come from FillBuffer when field definitions exist.
                        // Otherwise they are column 2's Tag array, with size as the length.
                        Byte[] recordBuffer = new Byte[size * 2];
                        if (globalDodaArray != null)
                            transferBytes = veltalinFile.FillBuffer(recordBuffer, globalDodaArray);
                        else
                        {
                            recordBuffer = (Byte[])row.Cells[2].Tag;
                            transferBytes = size;
                        }

                        errorCode = veltalinFile.Begin(TRAN_BEGIN_MODE.TRNLOG);
                        if (errorCode == 0)
                        {
                            errorCode = veltalinFile.Uerr_Cod;
                        }
                        else
                        {
                            if (veltalinFile.IsVariableLength)
                                errorCode = veltalinFile.ReWriteVRecord(recordBuffer, transferBytes);
                            else
                                errorCode = veltalinFile.ReWriteRecord(recordBuffer);

                            if (errorCode == 0)
                            {
                                errorCode = veltalinFile.Commit(TRAN_END_MODE.KEEP);
                                saved = true;
                            }
                        }
                    }
                }

                // After a save, the record is reread and redisplayed in the current row.
                // loadingRows and the grid's loading flag are set around DisplayRecord, so the
                // refilled cells do not mark the row as changed again.
                if (saved)
                {
                    buffer = new Byte[transferBytes];
                    if (veltalinFile.IsVariableLength) errorCode = veltalinFile.ReReadVRecord(buffer, transferBytes);
                    else errorCode = veltalinFile.ReReadRecord(buffer);

                    loadingRows = true; dataRecordsGridView.loading = true;
                    DisplayRecord(buffer, dataRecordsGridView.Rows[dataRecordsGridView.CurrentCell.RowIndex]);
                    loadingRows = false; dataRecordsGridView.loading = false;
                }

                // A nonzero code from the last step is shown to the user, and the file is closed
                // on every path that does not throw.
                if (errorCode != 0) System.Windows.Forms.MessageBox.Show("Error writing record.\n\nErr = " + errorCode, "Error");
                if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile();
            }
            catch (VeltalinException cEx) { ShowException(cEx); veltalinFile.Commit(TRAN_END_MODE.KEEP); if (veltalinFile.IsOpen)
            {if (openWithResource) veltalinFile.CloseFileWithResource();
                else veltalinFile.CloseFile(); } }
        }
        #endregion SaveRow
        #region dataRecordsGridView_CellValueChanged
        /// <summary>
        /// Marks the row as changed for RowValidating. loadingRows suppresses this while rows are
        /// filled from the file.
        /// </summary>
        private void dataRecordsGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!loadingRows) recordsRowChanged = true;
        }
        #endregion dataRecordsGridView_CellValueChanged
        #region recordsMenuStrip_Opening
        /// <summary>
        /// A negative clicked column (a header click) cancels the menu. Otherwise every item is
        /// disabled, and then whole-record view and reread are always enabled.
        /// </summary>
        private void recordsMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (recordsGridClickedColumn < 0)
            {
                e.Cancel = true;
                return;
            }
            //Disable all items unless there is something in recordsGridClickedColumn
            foreach (ToolStripItem item in recordsMenuStrip.Items) item.Enabled = false;
            recordsMenuStrip.Items["viewWholeRecordInWindowToolStripMenuItem"].Enabled = true;
            recordsMenuStrip.Items["rereadCurrentRecordToolStripMenuItem"].Enabled = true;

            // Without a column tag, or when ShowMenu is false, only those two items stay enabled.
            RecordsGridColumnTag tag = (RecordsGridColumnTag)dataRecordsGridView.Columns[recordsGridClickedColumn].Tag;

            if (tag != null && tag.ShowMenu)
            {
                // Load-from-file is enabled only when allowUpdates is set. Save-to-file and
                // view-in-window need only ShowMenu.
                if (allowUpdates)
                {
                    recordsMenuStrip.Items["loadFromFileToolStripMenuItem"].Enabled = true;
                }
                else
                {
                    recordsMenuStrip.Items["loadFromFileToolStripMenuItem"].Enabled = false;
                }
                recordsMenuStrip.Items["saveToFileToolStripMenuItem"].Enabled = true;

                recordsMenuStrip.Items["ViewInWindowToolStripMenuItem"].Enabled = true;

                // Each view-mode item is enabled and unchecked, then the one matching the column's
                // ColumnMode is checked. STANDARD checks both the text and the standard items.
                foreach (ToolStripItem item in recordsMenuStrip.Items)
                {
                    if (item is ToolStripMenuItem)
                    {
                        ToolStripMenuItem mItem = (ToolStripMenuItem)item;
                        mItem.Checked = false;
                        switch (item.Name)
                        {
                            case "viewAsTextToolStripMenuItem":
                            case "viewAsStandardToolStripMenuItem":
                                item.Enabled = true;
                                if (tag.ColumnMode == CellMode.STANDARD)
                                    mItem.Checked = true;
                                break;
                            case "viewAsByteArrayToolStripMenuItem":
                                item.Enabled = true;
                                if (tag.ColumnMode == CellMode.BYTEARRAY)
                                    mItem.Checked = true;
                                break;
                            case "viewAsHexASCIIToolStripMenuItem":
                                item.Enabled = true;
                                if (tag.ColumnMode == CellMode.HEXASCII)
                                    mItem.Checked = true;
                                break;
                            case "viewAsImageToolStripMenuItem":
                                item.Enabled = true;
                                if (tag.ColumnMode == CellMode.IMAGE)
                                    mItem.Checked = true;
                                break;
                        }
                    }
                }
            }
        }
        #endregion recordsMenuStrip_Opening
        #region loadFromFileToolStripMenuItem_Click
        /// <summary>
        /// Reads a whole file into the clicked cell. The raw bytes go into the cell's Tag, which
        /// save-to-file and, for column 2, RowValidating and SaveRow use. iso.GetString of the
        /// bytes becomes the displayed value, and setting that value raises CellValueChanged, which
        /// marks the row as changed.
        /// </summary>
        private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dialogResult = openFileDialog1.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    // Handles pending window messages after the dialog closes and before the file
                    // is read.
                    Application.DoEvents();

                    System.IO.BinaryReader aReader = new System.IO.BinaryReader(System.IO.File.Open(openFileDialog1.FileName, System.IO.FileMode.Open));
                    long bytesToRead = aReader.BaseStream.Length;
                    Byte[] ab = aReader.ReadBytes((int)bytesToRead);
                    aReader.Close();

                    dataRecordsGridView[clickedCell.ColumnIndex, clickedCell.RowIndex].Tag = ab;
                    dataRecordsGridView[clickedCell.ColumnIndex, clickedCell.RowIndex].Value = iso.GetString(ab);
                }
            }
            catch (Exception exErr)
            {
                MessageBox.Show(exErr.Message, "Load Error");
            }
        }
        #endregion loadFromFileToolStripMenuItem_Click
        #region saveToFileToolStripMenuItem_Click
        /// <summary>
        /// Writes the clicked cell's Tag bytes to the chosen file, and only when the Tag holds a
        /// byte array. FileMode.Create replaces any existing file with exactly those bytes.
        /// </summary>
        private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            object o = dataRecordsGridView[clickedCell.ColumnIndex, clickedCell.RowIndex].Tag;
            if (o is Byte[])
            {
                DialogResult dialogResult = saveFileDialog1.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    try
                    {
                        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Open(saveFileDialog1.FileName, System.IO.FileMode.Create));
                        writer.Write((Byte[])o);
                        writer.Close();
                    }
                    catch (Exception exErr)
                    {
                        MessageBox.Show(exErr.Message, "Save Error");
                    }
                }
            }
        }
        #endregion saveToFileToolStripMenuItem_Click

        #endregion Events

    }
}
