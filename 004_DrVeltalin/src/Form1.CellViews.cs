/*
 * Context-menu and grid handlers for the main form's record and header grids, plus the file
 * actions menu and form disposal. The record-grid view menu works on the column stored in
 * recordsGridClickedColumn. It keeps each column's display mode in its RecordsGridColumnTag, then
 * redraws through RefreshRecordGrid. The reread and inspect actions open veltalinFile with
 * openMode, choosing the resource variant when openWithResource is set, and close it the same way.
 * Per-cell raw bytes kept in cell Tags feed the separate viewer window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using TorraTra.Isam;
using TorraTra.Isam.Types;
using TorraTra.Helper;

namespace DrVeltalin
{
  public partial class Form1 : Form, IPlugin
  {
    /// <summary>
    /// Switches the clicked record-grid column to the view mode of the chosen menu item. The column
    /// first goes back to editable with the grid's default font, so only the byte-array and
    /// hex/ASCII cases need to set a read-only, fixed-width look.
    /// </summary>
    private void viewAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ToolStripMenuItem tsmi = (ToolStripMenuItem)(sender);

      RecordsGridColumnTag tag = (RecordsGridColumnTag)dataRecordsGridView.Columns[recordsGridClickedColumn].Tag;
      dataRecordsGridView.Columns[recordsGridClickedColumn].ReadOnly = false;
      dataRecordsGridView.Columns[recordsGridClickedColumn].DefaultCellStyle.Font = dataRecordsGridView.DefaultCellStyle.Font;

      // Columns with no tag, or whose tag has ShowMenu off, are left as reset above, with no mode
      // change or refresh.
      if (tag != null && tag.ShowMenu)
      {
        tsmi.Checked = true;

        // An image view is a separate image column placed just before a hidden copy of the
        // original. Leaving it shows that copy and removes the image column, so the original
        // slides back into the clicked index. For example, clicking image column 5 reveals column
        // 6, and after the removal that column is 5 again. Its tag is then reread.
        if (tag.ColumnMode == CellMode.IMAGE)
        {
          DataGridViewColumn col = dataRecordsGridView.Columns[recordsGridClickedColumn];
          dataRecordsGridView.Columns[(recordsGridClickedColumn + 1)].Visible = true;
          dataRecordsGridView.Columns.Remove(col);
          tag = (RecordsGridColumnTag)dataRecordsGridView.Columns[recordsGridClickedColumn].Tag; // refresh;
        }

        switch (tsmi.Name)
        {
          case "viewAsStandardToolStripMenuItem":
            tag.ColumnMode = CellMode.STANDARD;
            break;
          case "viewAsTextToolStripMenuItem":
            tag.ColumnMode = CellMode.STANDARD;
            break;
          case "viewAsByteArrayToolStripMenuItem":
            tag.ColumnMode = CellMode.BYTEARRAY;
            dataRecordsGridView.Columns[recordsGridClickedColumn].ReadOnly = true;
            dataRecordsGridView.Columns[recordsGridClickedColumn].DefaultCellStyle.Font = new Font("Lucida Sans Typewriter", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            break;
          case "viewAsHexASCIIToolStripMenuItem":
            tag.ColumnMode = CellMode.HEXASCII;
            dataRecordsGridView.Columns[recordsGridClickedColumn].ReadOnly = true;
            dataRecordsGridView.Columns[recordsGridClickedColumn].DefaultCellStyle.Font = new Font("Lucida Sans Typewriter", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            break;
          // The new image column takes the clicked index and pushes the original one place right,
          // where it stays hidden. It still holds the values, and the viewer reads it from there.
          case "viewAsImageToolStripMenuItem":
            DataGridViewColumn col2 = dataRecordsGridView.Columns[recordsGridClickedColumn];
            DataGridViewImageColumn imgCol = new DataGridViewImageColumn();
            RecordsGridColumnTag newtag = new RecordsGridColumnTag();
            newtag.ColumnMode = CellMode.IMAGE;
            newtag.ShowMenu = true;
            imgCol.Tag = newtag;
            imgCol.Name = col2.Name;
            imgCol.HeaderText = col2.HeaderText;
            imgCol.ReadOnly = true;
            dataRecordsGridView.Columns.Insert(recordsGridClickedColumn, imgCol);
            col2.Visible = false;
            break;
        }
        // Only one item in the menu stays checked. The viewer handler below reads the checked item
        // to pick its view type.
        foreach (ToolStripItem ts in recordsMenuStrip.Items)
        {
          if (ts is ToolStripMenuItem && ts != tsmi)
          {
            ((ToolStripMenuItem)(ts)).Checked = false;
          }
        }
        // Cell wrapping is turned on if at least one column shows hex/ASCII. Otherwise it is off.
        wrap = DataGridViewTriState.False;
        foreach (DataGridViewColumn col in dataRecordsGridView.Columns)
        {
          if (col.Tag != null && ((RecordsGridColumnTag)col.Tag).ColumnMode == CellMode.HEXASCII)
          {
            wrap = DataGridViewTriState.True;
            break;
          }
        }
        // Both loading flags are set only while the grid is rebuilt, then cleared.
        loadingRows = true;
        dataRecordsGridView.loading = true;
        RefreshRecordGrid();
        loadingRows = false;
        dataRecordsGridView.loading = false;
      }
    }

    /// <summary>
    /// Opens the current cell's raw bytes in a modal viewer. It does nothing when no cell is
    /// current.
    /// </summary>
    private void ViewInWindowToolStripMenuItem_Click(object sender, EventArgs e)
    {
      LVBViewer viewer = new LVBViewer();
      int index = 0;
      if (dataRecordsGridView.CurrentCell != null)
      {
        LVBViewer.ViewType viewType = LVBViewer.ViewType.GENERIC;

        // The view type follows the checked view-menu item. With none checked it stays GENERIC.
        foreach (ToolStripItem ts in recordsMenuStrip.Items)
        {
          if (ts is ToolStripMenuItem && ((ToolStripMenuItem)(ts)).Checked == true)
          {
            switch (ts.Name)
            {
              case "viewAsStandardToolStripMenuItem":
                viewType = LVBViewer.ViewType.STRING;
                break;
              case "viewAsTextToolStripMenuItem":
                viewType = LVBViewer.ViewType.STRING;
                break;
              case "viewAsByteArrayToolStripMenuItem":
                viewType = LVBViewer.ViewType.GENERIC;
                break;
              case "viewAsHexASCIIToolStripMenuItem":
                viewType = LVBViewer.ViewType.GENERIC;
                break;
              case "viewAsImageToolStripMenuItem":
                viewType = LVBViewer.ViewType.IMAGE;
                // In image mode the bytes sit in the Tag of the hidden original column just right
                // of the image column. For example, with the image column at 3, the data comes
                // from column 4.
                index = 1;
                break;
            }
          }
        }

        int clicked = dataRecordsGridView.CurrentCell.ColumnIndex;
        // The cell Tag is cast to byte[] for the viewer, while the title uses the header of the
        // current column.
        object data = dataRecordsGridView[(clicked + index), dataRecordsGridView.CurrentCell.RowIndex].Tag;
        viewer.ShowDialog((byte[])data, "Column : " + dataRecordsGridView.Columns[dataRecordsGridView.CurrentCell.ColumnIndex].HeaderText, viewType);
      }
    }

    /// <summary>
    /// Reloads the selected row from the file and redraws that row only. The file is opened for
    /// this read and closed after it.
    /// </summary>
    private void rereadCurrentRecordToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        if (openWithResource)
        {
          veltalinFile.OpenFileWithResource(openMode);
        }
        else
        {
          veltalinFile.OpenFile(openMode);
        }

        // Column 1 of the row holds the record ID that SetRecord positions on.
        UInt64 currentID = Convert.ToUInt64(dataRecordsGridView.Rows[dataRecordsGridView.CurrentCell.RowIndex].Cells[1].Value);
        int datalength = veltalinFile.RecordLength; //we obtain the information for this file/index with this API
        byte[] data = new byte[datalength];
        // Variable-length records replace the fixed RecordLength buffer with one sized by
        // VRecordLength after positioning.
        veltalinFile.SetRecord(currentID, null, 0);
        if (veltalinFile.IsVariableLength)
        {
          datalength = veltalinFile.VRecordLength();
          data = new byte[datalength];
          veltalinFile.ReReadVRecord(data, datalength);
        }
        else
        {
          veltalinFile.ReReadRecord(data);
        }
        loadingRows = true;
        dataRecordsGridView.loading = true;
        DisplayRecord(data, dataRecordsGridView.Rows[dataRecordsGridView.CurrentCell.RowIndex]);
        loadingRows = false;
        dataRecordsGridView.loading = false;
        if (openWithResource)
        {
          veltalinFile.CloseFileWithResource();
        }
        else
        {
          veltalinFile.CloseFile();
        }
      }
      catch (VeltalinException ex)
      {
        ShowException(ex);
      }
    }

    /// <summary>
    /// Sorts header grid columns 0, 3 and 4 by number instead of text. Column 4 is parsed as
    /// decimal, and columns 0 and 3 as hexadecimal. For example, "A" and "9" sort as 10 after 9.
    /// Equal values keep the default result of 0. If parsing fails, e.Handled stays false and the
    /// grid's default comparison applies.
    /// </summary>
    private void dataHeaderGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
    {
      if (e.Column.Index == 0 || e.Column.Index == 3 || e.Column.Index == 4)
      {
        try
        {
          Int32 num1, num2;
          if (e.Column.Index == 4)
          {
            num1 = Convert.ToInt32((string)e.CellValue1);
            num2 = Convert.ToInt32((string)e.CellValue2);
          }
          else
          {
            num1 = Convert.ToInt32((string)e.CellValue1, 16);
            num2 = Convert.ToInt32((string)e.CellValue2, 16);
          }
					if (num1 > num2)
					{
						e.SortResult = 1;
					}
					else if (num1 < num2)
					{
						e.SortResult = -1;
					}
					e.Handled = true;
				}
				catch
				{
				}
			}
		}

    /// <summary>
    /// Selects the tree node under the mouse, so a right-click acts on that node rather than on the
    /// previous selection.
    /// </summary>
    private void directoryTree_MouseDown(object sender, MouseEventArgs e)
    {
      TreeNode node = directoryTree.GetNodeAt(e.X, e.Y);
      if (node != null) {
        directoryTree.SelectedNode = node;
      }
    }

    /// <summary>
    /// Decides whether the file actions menu opens, and which actions it offers. With no file
    /// loaded, it does not open.
    /// </summary>
    private void actionsContextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
      if (veltalinFile == null)
      {
        e.Cancel = true;
        return;
      }
      // For an index file only Inspect is enabled, and the tree image check is skipped.
      if (veltalinFile.IsIndex)
      {
        inspectToolStripMenuItem1.Enabled = true;
        rebuildToolStripMenuItem1.Enabled = false;
        compactToolStripMenuItem1.Enabled = false;
        dumpStructureToolStripMenuItem1.Enabled = false;
        countRecordsToolStripMenuItem1.Enabled = false;
      }
      else if (currentTreeNode.ImageIndex == 0 || currentTreeNode.ImageIndex == 2 || currentTreeNode.ImageIndex == 1)
      {
        e.Cancel = true;
        return;
      }
      else if (veltalinFile.IsSuperfileHost)
      {
        inspectToolStripMenuItem1.Enabled = false;
        rebuildToolStripMenuItem1.Enabled = true;
        compactToolStripMenuItem1.Enabled = false;
        dumpStructureToolStripMenuItem1.Enabled = false;
        countRecordsToolStripMenuItem1.Enabled = true;
      }
			else if (veltalinFile.FileName.Contains("!"))
			{
				inspectToolStripMenuItem1.Enabled = true;
				rebuildToolStripMenuItem1.Enabled = false;
				compactToolStripMenuItem1.Enabled = false;
				dumpStructureToolStripMenuItem1.Enabled = true;
				countRecordsToolStripMenuItem1.Enabled = true;
			}
			else
			{
				inspectToolStripMenuItem1.Enabled = true;
				rebuildToolStripMenuItem1.Enabled = true;
				compactToolStripMenuItem1.Enabled = true;
				dumpStructureToolStripMenuItem1.Enabled = true;
				countRecordsToolStripMenuItem1.Enabled = true;
			}
		}

		/// <summary>
		/// Opens the inspect dialog on the current file. It opens the file only if it is closed,
		/// and closes it afterwards only in that case, so an already open file stays open.
		/// </summary>
		private void inspectToolStripMenuItem_Click(object sender, EventArgs e)
		{ //inspect the current index/data file
			bool openHere = false;      
			try
			{
				if (!veltalinFile.IsOpen)
				{
					if (openWithResource)
					{
						veltalinFile.OpenFileWithResource(openMode);
					}
					else
					{
						veltalinFile.OpenFile(openMode);
					}
					openHere = true;
				}
				Inspect inspect = new Inspect(mySession, veltalinFile, this);
				inspect.ShowDialog();

				if (openHere)
				{
					if (openWithResource)
					{
						veltalinFile.CloseFileWithResource();
					}
					else
					{
						veltalinFile.CloseFile();
					}
				}
			}
			catch (VeltalinException ex)
			{
				ShowException(ex);
			}
		}

    /// <summary>
    /// Disposes designer components before the base form releases its own resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    }
}
