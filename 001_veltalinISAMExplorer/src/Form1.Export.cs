/*
 * Generates C header files describing the structure of the checked ISAM tables, and handles the
 * export menu, the tree colour options and the records grid's per-column view menu and cell file
 * commands. DumpStructure walks the three-level tree and switches CurrentConnection's database and
 * table to each checked table node. It writes one .h file per table into dumpOutDir and gathers
 * the table names in selectedFiles, then writes files.h, which includes those headers and lists
 * their IFIL and DODA symbols. The grid handlers share recordsGridClickedColumn: CellMouseDown
 * sets it, and the menu Opening and view handlers read and change that column's tag. memoryCache
 * supplies and stores the cell bytes used by the viewer and by the load and save commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorraTra.VeltalinDb;
using TorraTra.Helper;
using TorraTra.Isam;
using FIELD_TYPE = TorraTra.Isam.FIELD_TYPE;

namespace veltalinISAMExplorer
{
	public partial class Form1 : Form, IPlugin
	{
		/// <summary>
		/// Only third-level tree nodes that carry the TABLE image and are checked get exported. A
		/// CTException on one table sets hasErrors and the loop moves on to the next table.
		/// selectedFiles is cleared first, so files.h lists only this run's tables, in tree order.
		/// </summary>
		private void DumpStructure()
		{
			selectedFiles.Clear();
			bool hasfiles = false;
			bool hasErrors = false;
			foreach (TreeNode treenode in treeView1.Nodes)
			{
				foreach (TreeNode item in treenode.Nodes)
				{
					foreach (TreeNode tables in item.Nodes)
					{
						if (tables.ImageIndex != (int)Item.TABLE || !tables.Checked)
						{
							continue;
						}
						hasfiles = true;
						StreamWriter outfile = null;
						try
						{
							// When the table's parent node names another database, the connection
							// disconnects and reconnects to it. A new table object is then built
							// on that database and opened by the node's name, so the name check
							// below usually finds it already current.
							if (CurrentConnection.Database.GetName() != tables.Parent.Text)
							{
								CurrentConnection.Database.Disconnect();
								CurrentConnection.Database.Connect(tables.Parent.Text);
								isSqlDb = CurrentConnection.Database.IsSQL();
								if (CurrentConnection.Table.IsActive())
								{
									CurrentConnection.Table.Dispose();
								}
								CurrentConnection.Table = new CTTableEx(CurrentConnection.Database, this);
								CurrentConnection.Table.Open(tables.Text, OPEN_MODE.NORMAL_OPEN);
							}
							// When opening the requested table leaves no active table, the name
							// held in TableName is opened again. The header then describes
							// whichever table that name refers to.
							if (CurrentConnection.Table.TableName != tables.Text)
							{
								if (CurrentConnection.Table.IsActive())
								{
									CurrentConnection.Table.Close();
								}
								CurrentConnection.Table.Open(tables.Text, OPEN_MODE.NORMAL_OPEN);
								if (!CurrentConnection.Table.IsActive())
								{
									CurrentConnection.Table.Open(CurrentConnection.Table.TableName, OPEN_MODE.NORMAL_OPEN);
								}
							}
							if (!CurrentConnection.Table.IsActive())
							{
								CurrentConnection.Table.Open(CurrentConnection.Table.TableName, OPEN_MODE.NORMAL_OPEN);
							}
							// The header file is named after TableName, and that same name, in its
							// own case, goes into selectedFiles. The upper-cased form prefixes
							// every C symbol: a table orders gives orders.h with ORDERS_ISEGS,
							// ORDERS_IIDXS, ORDERS_IFIL and ORDERS_DODA.
							string filename = CurrentConnection.Table.TableName;
							string fileoutput = dumpOutDir + "\\" + filename + ".h";
							outfile = new StreamWriter(fileoutput);
							selectedFiles.Add(filename);
							filename = filename.ToUpper();
							// The table's data file number selects its IFIL description from
							// mVeltalin, and the DODA list below is read with the same number.
							int fno = CurrentConnection.Table.GetDatno();
							IFIL_STRUCT ifil = mVeltalin.GetIFile((short)fno);
							int idxs = ifil.dnumidx;
							if (idxs > 0)
							{
								// The segments of all indices are flattened into one ISEGS array,
								// in index order, with each segment written as {offset, length,
								// mode}.
								outfile.WriteLine("ISEG " + filename + "_ISEGS[] = { /* ISEGS */");
								for (int index = 0; index < idxs; index++)
								{
									IIDX_STRUCT idx = ifil.ix[index];
									int nsegs = idx.inumseg;
									for (int k = 0; k < nsegs; k++)
									{
										ISEG_STRUCT idxseg = idx.seg[k];
										outfile.Write("{" + idxseg.soffset);
										outfile.Write(", " + idxseg.slength);
										outfile.Write(", " + (int)idxseg.segmode);
										outfile.WriteLine("},");
									}
								}
								outfile.WriteLine("};\n");
								// segmentOffset records where each index's segments start in the
								// flat ISEGS array. With two indices of 2 and 3 segments, the
								// first points at ISEGS+0 and the second at ISEGS+2.
								int segmentOffset = 0;
								outfile.WriteLine("IIDX " + filename + "_IIDXS[] = { /*IIDXS */");
								for (int index2 = 0; index2 < idxs; index2++)
								{
									IIDX_STRUCT idx2 = ifil.ix[index2];
									outfile.WriteLine("{");
									outfile.WriteLine(idx2.ikeylen + ", /*key length*/");
									outfile.WriteLine((int)idx2.ikeytyp + ", /*key type*/");
									outfile.WriteLine(idx2.ikeydup + ", /*duplicate flag*/");
									outfile.WriteLine(idx2.inulkey + ", /*null key flag*/");
									outfile.WriteLine(idx2.iempchr + ", /*empty character*/");
									outfile.WriteLine(idx2.inumseg + ", /*number of segments*/");
									outfile.WriteLine(filename + "_ISEGS+" + segmentOffset + ", /*segment info*/");
									segmentOffset += idx2.inumseg;
									outfile.WriteLine("\"" + idx2.ridxnam + "\"  /*r-tree symbolic name*/");
									outfile.WriteLine("},\n");
								}
								outfile.WriteLine("};\n");
							}
							outfile.WriteLine("IFIL " + filename + "_IFIL = { /* IFIL */");
							outfile.WriteLine("\"" + ifil.pfilnam + "\", /* file name (w/o ext) */");
							// The data file number is written as -1 and the temporary file number
							// as 0, instead of the values of the open file.
							outfile.WriteLine("-1, /* data file number */");
							outfile.WriteLine(ifil.dreclen + ", /* data record length */");
							outfile.WriteLine(ifil.dxtdsiz + ", /* data file ext size */");
							// Both file modes are written with 4096 subtracted from the value read
							// from ifil.
							ifil.dfilmod -= 4096;
							outfile.WriteLine((int)ifil.dfilmod + ", /* data file mode */");
							outfile.WriteLine(ifil.dnumidx + ", /* number of indices */");
							outfile.WriteLine(ifil.ixtdsiz + ", /* index file ext size */");
							ifil.ifilmod -= 4096;
							outfile.WriteLine((int)ifil.ifilmod + ", /* index file mode */");
							outfile.WriteLine(filename + "_IIDXS+0, /* index information */");
							// A stored text of "(null)" in either r-tree field name is written as
							// an empty C string.
							string firstfieldname = ifil.rfstfld;
							if (firstfieldname == "(null)")
							{
								firstfieldname = "";
							}
							outfile.WriteLine("\"" + firstfieldname + "\", /* r-tree 1st fld name */");
							string lastfieldname = ifil.rlstfld;
							if (lastfieldname == "(null)")
							{
								lastfieldname = "";
							}
							outfile.WriteLine("\"" + lastfieldname + "\", /* r-tree last fld name */");
							outfile.WriteLine("0 /* temporary file number */");
							outfile.WriteLine("};\n");
							// recName is the lower-cased table name plus _rcd, so ORDERS gives
							// orders_rcd. Each DODA entry below takes the address of a member of
							// this record variable.
							string recName = filename.ToLower() + "_rcd";
							outfile.WriteLine("typedef struct " + filename + "__RECORD {");
							// The column count adds one for each of the delete field, null-field
							// support and rowid that the table has. Both loops below read exactly
							// that many entries from the DODA list.
							int colsno = CurrentConnection.Table.GetFieldCount();
							if (CurrentConnection.Table.HasDelField())
							{
								colsno++;
							}
							if (CurrentConnection.Table.HasNullFieldSupport())
							{
								colsno++;
							}
							if (CurrentConnection.Table.HasRowid())
							{
								colsno++;
							}
							if (colsno > 0)
							{
								List<DATOBJ_STRUCT> datoblist = mVeltalin.GetDodaArray((short)fno);
								for (int index3 = 0; index3 < colsno; index3++)
								{
									DATOBJ_STRUCT datobj = datoblist[index3];
									FIELD_TYPE fldtype = datobj.ftype;
									// Each numeric field type code maps to a C type name. A code
									// not listed here writes the text "unknow type" into the
									// struct instead.
									switch ((int)fldtype)
									{
									case 8:
										outfile.Write("bool");
										break;
									case 16:
									case 24:
									case 128:
									case 144:
									case 146:
									case 152:
									case 154:
									case 160:
									case 162:
									case 168:
									case 170:
										outfile.Write("char");
										break;
									case 33:
										outfile.Write("int");
										break;
									case 41:
										outfile.Write("unsigned int");
										break;
									case 51:
									case 67:
										outfile.Write("long");
										break;
									case 59:
									case 75:
									case 83:
									case 258:
										outfile.Write("unsigned long");
										break;
									case 91:
										outfile.Write("float");
										break;
									case 103:
									case 119:
									case 124:
									case 257:
										outfile.Write("double");
										break;
									case 231:
										outfile.Write("long long");
										break;
									default:
										outfile.Write("unknow type");
										break;
									}
									outfile.Write("\t\t" + datobj.fsymb);
									// Only the codes listed here get an array suffix of the field
									// length, so a length of 20 gives name[20]. The other codes
									// mapped to char stay a single char.
									switch ((int)fldtype)
									{
									case 128:
									case 144:
									case 146:
									case 152:
									case 154:
									case 160:
									case 162:
									case 168:
									case 170:
										outfile.Write("[" + datobj.flen + "]");
										break;
									}
									outfile.WriteLine(";");
								}
							}
							outfile.WriteLine("} " + filename + "_RECORD;");
							outfile.WriteLine(filename + "_RECORD " + recName + ";\n");
							// Each DODA entry holds the field name, the address of the matching
							// recName member cast to TEXT *, the numeric type code and the length.
							// The list ends with a terminating entry of empty strings, zeros and
							// -1.
							outfile.WriteLine("DATOBJ " + filename + "_DODA[] = {");
							for (int index4 = 0; index4 < colsno; index4++)
							{
								List<DATOBJ_STRUCT> datoblist2 = mVeltalin.GetDodaArray((short)fno);
								DATOBJ_STRUCT datobj2 = datoblist2[index4];
								outfile.Write("\t{\"" + datobj2.fsymb + "\"");
								outfile.Write(",\t(TEXT *)&" + recName + "." + datobj2.fsymb);
								outfile.Write(",   " + (int)datobj2.ftype);
								outfile.Write(", " + datobj2.flen);
								outfile.WriteLine("},");
							}
							outfile.WriteLine("\t{\"\",\"\",0,0,-1}");
							outfile.WriteLine("};");
						}
						catch (CTException exception)
						{
							// A database error is reported through DoException, and the loop
							// continues with the next checked table.
							hasErrors = true;
							DoException(exception);
						}
						finally
						{
							// The header is closed even after an error, so a partly written .h
							// file can stay in dumpOutDir.
							outfile?.Close();
						}
					}
				}
			}
			// files.h is written only when at least one table was checked. It includes every table
			// whose header writer was created, since the name is added right after that point,
			// even if the rest of that header then failed.
			if (hasfiles)
			{
				StreamWriter outfile2 = new StreamWriter(dumpOutDir + "\\files.h");
				foreach (string tableName in selectedFiles)
				{
					outfile2.WriteLine("#include \"" + tableName + ".h\"");
				}
				outfile2.WriteLine("\n/* Here is an array of IFIL pointers which lists all our database files to be created/opened */");
				outfile2.WriteLine("pIFIL MY_DATA_FILES [] = {");
				// firstRecord places ",\n" before each entry except the first, so the C
				// initializer ends without a trailing comma.
				bool firstRecord = true;
				foreach (string tableName2 in selectedFiles)
				{
					if (firstRecord)
					{
						firstRecord = false;
					}
					else
					{
						outfile2.WriteLine(",");
					}
					outfile2.Write("(IFIL *)&" + tableName2.ToUpper() + "_IFIL");
				}
				outfile2.WriteLine("\n};");
				// The C macro divides the array's total size by the size of one pointer, so it
				// counts the entries in MY_DATA_FILES. MY_DODAS below uses the same pattern.
				outfile2.WriteLine("\n#define NO_OF_DATABASE_FILES (sizeof(MY_DATA_FILES) / sizeof(pIFIL))\n");
				outfile2.WriteLine("pDATOBJ MY_DODAS[] = {");
				firstRecord = true;
				foreach (string tableName3 in selectedFiles)
				{
					if (firstRecord)
					{
						firstRecord = false;
					}
					else
					{
						outfile2.WriteLine(",");
					}
					outfile2.Write("(DATOBJ *)&" + tableName3.ToUpper() + "_DODA");
				}
				outfile2.WriteLine("\n};");
				outfile2.WriteLine("\n#define NO_OF_DODAS (sizeof(MY_DODAS) / sizeof(pDATOBJ))");
				outfile2.WriteLine("\n\n/* end of files.h */");
				outfile2.Close();
				if (hasErrors)
				{
					MessageBox.Show("Export completed with errors!", "Export ISAM Level Header File");
				}
				else
				{
					MessageBox.Show("Export successfully completed !", "Export ISAM Level Header File");
				}
			}
			else
			{
				MessageBox.Show("Nothing to Export.\n\nPlease \"check\" at least one table", "Export ISAM Level Header File");
			}
		}

		/// <summary>
		/// Export mode shows the tree check boxes that DumpStructure uses to pick tables, and it
		/// enables the output-directory command. The menu text names the action the next click will
		/// take.
		/// </summary>
		private void enableToolStripMenuItem_Click(object sender, EventArgs e)
		{
			exportMode = !exportMode;
			if (exportMode)
			{
				enableToolStripMenuItem.Text = "&Disable";
				treeView1.CheckBoxes = true;
				selectOutputDirectoryToolStripMenuItem.Enabled = true;
			}
			else
			{
				enableToolStripMenuItem.Text = "&Enable";
				treeView1.CheckBoxes = false;
				selectOutputDirectoryToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// The picker starts in the current output directory, or in the executable's folder while
		/// none is set. Cancelling leaves dumpOutDir unchanged.
		/// </summary>
		private void selectOutputDirectoryToolStripMenuItem_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fd = new FolderBrowserDialog();
			fd.Description = "Please select the output directory";
			if (dumpOutDir.Length > 0)
			{
				fd.SelectedPath = dumpOutDir;
			}
			else
			{
				fd.SelectedPath = Path.GetDirectoryName(Application.ExecutablePath);
			}
			if (System.Windows.Forms.DialogResult.OK == fd.ShowDialog())
			{
				dumpOutDir = fd.SelectedPath;
			}
		}

		private void ExportIsam_Click(object sender, EventArgs e)
		{
			// If no output directory was chosen yet, the picker is shown first. When it is
			// cancelled, dumpOutDir stays empty and nothing is exported.
			if (dumpOutDir.Length == 0)
			{
				selectOutputDirectoryToolStripMenuItem_Click(sender, e);
			}
			if (dumpOutDir.Length == 0)
			{
				return;
			}
			DumpStructure();
		}

		private void dataOnlyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// dataOnly follows the menu's check state, and the tree colour is recomputed to show
			// which open options are on.
			dataOnly = dataOnlyToolStripMenuItem.Checked;
			SetTreeColor();
		}

		private void corruptToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTreeColor();
		}

		private void exclusiveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTreeColor();
		}

		private void rawToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Raw mode clears data-only, shows the buffer offset controls reset to zero and
			// recolours the tree. It then replays the selection of the current node so its view is
			// rebuilt under the new mode.
			dataOnlyToolStripMenuItem.Checked = (dataOnly = false);
			openRaw = rawToolStripMenuItem.Checked;
			bufferOffsetPanel.Visible = openRaw;
			bufferOffsetUpDown.Value = 0m;
			SetTreeColor();
			if (currentTreeNode != null)
			{
				treeView1_AfterSelect(null, new TreeViewEventArgs(currentTreeNode));
			}
		}

		/// <summary>
		/// Each later check overrides the earlier ones. With several options on, the colour follows
		/// the last one: raw (purple) over exclusive (red) over corrupt (blue) over data-only
		/// (green), and black when none is set.
		/// </summary>
		private void SetTreeColor()
		{
			treeView1.ForeColor = Color.Black;
			if (dataOnlyToolStripMenuItem.Checked)
			{
				treeView1.ForeColor = Color.Green;
			}
			if (corruptToolStripMenuItem.Checked)
			{
				treeView1.ForeColor = Color.Blue;
			}
			if (exclusiveToolStripMenuItem.Checked)
			{
				treeView1.ForeColor = Color.Red;
			}
			if (rawToolStripMenuItem.Checked)
			{
				treeView1.ForeColor = Color.Purple;
			}
		}

		/// <summary>
		/// The menu opens only for the clicked column when its tag exists and allows it; otherwise
		/// opening is cancelled. Every view item is unchecked and then checked again only if it
		/// matches the column's current mode, so exactly the active mode shows a tick.
		/// </summary>
		private void recordsMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			RecordsGridColumnTag tag = (RecordsGridColumnTag)recordsDataGridView.Columns[recordsGridClickedColumn].Tag;
			if (tag != null && tag.ShowMenu)
			{
				foreach (ToolStripItem toolitem in recordsMenuStrip.Items)
				{
					if (!(toolitem is ToolStripMenuItem))
					{
						continue;
					}
					ToolStripMenuItem toolmenuitem = (ToolStripMenuItem)toolitem;
					toolmenuitem.Checked = false;
					string name = toolitem.Name;
					if (name == null)
					{
						continue;
					}
					switch (name)
					{
					case "viewAsStandardToolStripMenuItem":
						if (tag.ColumnMode == CellMode.STANDARD)
						{
							toolmenuitem.Checked = true;
						}
						break;
					case "viewAsTextToolStripMenuItem":
						if (tag.ColumnMode == CellMode.TEXT)
						{
							toolmenuitem.Checked = true;
						}
						break;
					case "viewAsByteArrayToolStripMenuItem":
						if (tag.ColumnMode == CellMode.BYTEARRAY)
						{
							toolmenuitem.Checked = true;
						}
						break;
					case "viewAsHexASCIIToolStripMenuItem":
						if (tag.ColumnMode == CellMode.HEXASCII)
						{
							toolmenuitem.Checked = true;
						}
						break;
					case "viewAsImageToolStripMenuItem":
						if (tag.ColumnMode == CellMode.IMAGE)
						{
							toolmenuitem.Checked = true;
						}
						break;
					}
				}
				e.Cancel = false;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Header clicks, which have a negative index, are ignored. Otherwise the clicked column is
		/// remembered for the menu handlers, and the current cell moves there so a right-click acts
		/// on the cell under the mouse. A failure to move the current cell is ignored.
		/// </summary>
		private void recordsDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				recordsGridClickedColumn = e.ColumnIndex;
				if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
				{
					try
					{
						recordsDataGridView.CurrentCell = recordsDataGridView[e.ColumnIndex, e.RowIndex];
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// A check box cell edited in place holds its new state in EditedFormattedValue until the
		/// edit is committed. Copying it to Value on mouse up applies the toggle right away, and it
		/// is skipped when both already agree.
		/// </summary>
		private void recordsDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				DataGridViewCell cell = recordsDataGridView[e.ColumnIndex, e.RowIndex];
				if (cell is DataGridViewCheckBoxCell && cell.Value?.ToString() != cell.EditedFormattedValue.ToString())
				{
					cell.Value = cell.EditedFormattedValue;
				}
			}
		}

		/// <summary>
		/// The current cell is fetched from memoryCache as bytes in IMAGE mode. The checked view
		/// item picks the viewer mode: standard and text as a string, byte array and hex as
		/// generic, image as image. When no item is checked, the mode stays generic.
		/// </summary>
		private void ViewInWindowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LVBViewer viewer = new LVBViewer();
			if (recordsDataGridView.CurrentCell != null)
			{
				bool multipleRowsSelected = false;
				LVBViewer.ViewType viewType = LVBViewer.ViewType.GENERIC;
				byte[] binaryvalue = (byte[])memoryCache.RetrieveCell(recordsDataGridView.CurrentCell.RowIndex, recordsDataGridView.CurrentCell.ColumnIndex, false, CellMode.IMAGE, out multipleRowsSelected, out multipleRowsSelected);
				foreach (ToolStripItem toolitem in recordsMenuStrip.Items)
				{
					if (!(toolitem is ToolStripMenuItem) || !((ToolStripMenuItem)toolitem).Checked)
					{
						continue;
					}
					string name = toolitem.Name;
					if (name == null)
					{
						continue;
					}
					switch (name)
					{
					case "viewAsStandardToolStripMenuItem":
					case "viewAsTextToolStripMenuItem":
						viewType = LVBViewer.ViewType.STRING;
						break;
					case "viewAsByteArrayToolStripMenuItem":
					case "viewAsHexASCIIToolStripMenuItem":
						viewType = LVBViewer.ViewType.GENERIC;
						break;
					case "viewAsImageToolStripMenuItem":
						viewType = LVBViewer.ViewType.IMAGE;
						break;
					}
				}
				viewer.ShowDialog(binaryvalue, viewType);
			}
		}

		/// <summary>
		/// Switching a column's view mode can swap its column type while keeping its name, header
		/// and tag. Leaving IMAGE puts a text box column at the same index, and choosing image puts
		/// an image column there. The column is first reset to writable with the grid's font, and
		/// the chosen mode then sets read-only and a fixed-pitch font where it needs them. loading
		/// stays true while this runs.
		/// </summary>
		private void viewAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			loading = true;
			suspendAutoSize = false;
			ToolStripMenuItem tsmen = (ToolStripMenuItem)sender;
			RecordsGridColumnTag tag = (RecordsGridColumnTag)recordsDataGridView.Columns[recordsGridClickedColumn].Tag;
			recordsDataGridView.Columns[recordsGridClickedColumn].ReadOnly = false;
			recordsDataGridView.Columns[recordsGridClickedColumn].DefaultCellStyle.Font = recordsDataGridView.DefaultCellStyle.Font;
			recordsDataGridView.SuspendLayout();
			if (tag != null && tag.ShowMenu)
			{
				tsmen.Checked = true;
				// The old image column is replaced before the new mode is applied, so the lines
				// below act on the new text column at the same index.
				if (tag.ColumnMode == CellMode.IMAGE)
				{
					DataGridViewColumn oldCol = recordsDataGridView.Columns[recordsGridClickedColumn];
					DataGridViewTextBoxColumn textImageColumn = new DataGridViewTextBoxColumn();
					textImageColumn.Name = oldCol.Name;
					textImageColumn.HeaderText = oldCol.HeaderText;
					textImageColumn.Tag = tag;
					recordsDataGridView.Columns.Insert(recordsGridClickedColumn, textImageColumn);
					recordsDataGridView.Columns.Remove(oldCol);
				}
				string name = tsmen.Name;
				if (name != null)
				{
					switch (name)
					{
					case "viewAsStandardToolStripMenuItem":
						tag.ColumnMode = CellMode.STANDARD;
						break;
					case "viewAsTextToolStripMenuItem":
						tag.ColumnMode = CellMode.TEXT;
						recordsDataGridView.Columns[recordsGridClickedColumn].ReadOnly = true;
						recordsDataGridView.Columns[recordsGridClickedColumn].DefaultCellStyle.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
						break;
					case "viewAsByteArrayToolStripMenuItem":
						tag.ColumnMode = CellMode.BYTEARRAY;
						recordsDataGridView.Columns[recordsGridClickedColumn].DefaultCellStyle.Font = new Font("Courier New", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
						break;
					case "viewAsHexASCIIToolStripMenuItem":
						tag.ColumnMode = CellMode.HEXASCII;
						recordsDataGridView.Columns[recordsGridClickedColumn].ReadOnly = true;
						recordsDataGridView.Columns[recordsGridClickedColumn].DefaultCellStyle.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
						break;
					case "viewAsImageToolStripMenuItem":
					{
						tag.ColumnMode = CellMode.IMAGE;
						DataGridViewColumn oldCol2 = recordsDataGridView.Columns[recordsGridClickedColumn];
						DataGridViewImageColumn imgcol = new DataGridViewImageColumn();
						imgcol.Tag = tag;
						imgcol.Name = oldCol2.Name;
						imgcol.HeaderText = oldCol2.HeaderText;
						imgcol.ReadOnly = true;
						recordsDataGridView.Columns.Insert(recordsGridClickedColumn, imgcol);
						recordsDataGridView.Columns.Remove(oldCol2);
						break;
					}
					}
				}
				// Every other menu item is unchecked, so only the item for the mode the tag now
				// holds stays ticked.
				foreach (ToolStripItem toolitem in recordsMenuStrip.Items)
				{
					if (toolitem is ToolStripMenuItem && toolitem != tsmen)
					{
						((ToolStripMenuItem)toolitem).Checked = false;
					}
				}
				// wrap becomes True when any column is shown as HEXASCII and False otherwise, so
				// it reflects the whole grid and not just this column.
				wrap = DataGridViewTriState.False;
				foreach (DataGridViewColumn c2 in recordsDataGridView.Columns)
				{
					if (c2.Tag != null && ((RecordsGridColumnTag)c2.Tag).ColumnMode == CellMode.HEXASCII)
					{
						wrap = DataGridViewTriState.True;
						break;
					}
				}
				oldCellMode = tag.ColumnMode;
				// The width and the horizontal scroll offset are each changed and then restored,
				// so the net change is nothing. mustSize is set and timer2 started once layout
				// resumes.
				recordsDataGridView.Columns[recordsGridClickedColumn].Width--;
				recordsDataGridView.Columns[recordsGridClickedColumn].Width++;
				mustSize = true;
				if (recordsDataGridView.HorizontalScrollingOffset > 0)
				{
					recordsDataGridView.HorizontalScrollingOffset--;
					recordsDataGridView.HorizontalScrollingOffset++;
				}
				recordsDataGridView.ResumeLayout();
				timer2.Start();
			}
			loading = false;
		}

		/// <summary>
		/// Columns and rows are sized to the cells now displayed, with header cells left out of row
		/// sizing, and loading is set while the resize runs.
		/// </summary>
		private void recordsDataGridViewSize()
		{
			loading = true;
			recordsDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
			recordsDataGridView.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders);
			loading = false;
		}

		/// <summary>
		/// An empty handler stops the grid from showing its default error dialog when a cell value
		/// cannot be formatted or parsed.
		/// </summary>
		private void recordsDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
		}

		/// <summary>
		/// The whole chosen file is read into memory and stored in memoryCache at the current cell,
		/// and the grid is then resized to fit the new content. Any exception is shown as a message
		/// box. Nothing happens when there is no current cell.
		/// </summary>
		private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (recordsDataGridView.CurrentCell == null)
			{
				return;
			}
			try
			{
				if (DialogResult.OK == openFileDialog1.ShowDialog())
				{
					BinaryReader r = new BinaryReader(File.Open(openFileDialog1.FileName, FileMode.Open));
					long length = r.BaseStream.Length;
					byte[] data = r.ReadBytes((int)length);
					r.Close();
					memoryCache.SaveCell(recordsDataGridView.CurrentCell.RowIndex, recordsDataGridView.CurrentCell.ColumnIndex, data, false);
					recordsDataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
					recordsDataGridView.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCells);
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message);
			}
		}

		/// <summary>
		/// The current cell's FULL value from memoryCache is written to the chosen file, which is
		/// created or truncated. Only a byte array value is written, so any other value leaves the
		/// file empty.
		/// </summary>
		private void saveToFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (recordsDataGridView.CurrentCell == null)
			{
				return;
			}
			try
			{
				if (DialogResult.OK == saveFileDialog1.ShowDialog())
				{
					BinaryWriter w = new BinaryWriter(File.Open(saveFileDialog1.FileName, FileMode.Create));
					object data = memoryCache.RetrieveCell(recordsDataGridView.CurrentCell.RowIndex, recordsDataGridView.CurrentCell.ColumnIndex, CellMode.FULL);
					if (data != null && data is byte[])
					{
						w.Write((byte[])data);
					}
					w.Close();
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message);
			}
		}
	}
}
