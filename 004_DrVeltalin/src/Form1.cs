/*
 * Fills the form's inspection views from the open file held in `veltalinFile` and the cached
 * `globalIfil` and `globalDodaArray` structures. Those views are the IFIL tree and index combo
 * boxes, a paged record grid, the DODA field list, a field-by-field header table and a resource
 * tree with a hex dump. Records flow from `RefreshRecordsView` through `DisplayRow` into
 * `DisplayRecord`, which stores raw field bytes in cell Tags. `RefreshRecordGrid` later re-renders
 * those Tags according to each column's display mode. Paging state (`currentFirst`, `forward`,
 * `noMoreRecords`, `gotoRecordOffset`, `blockSize`) persists between calls, so each refresh
 * continues from where the grid was left.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TorraTra.Helper;
using TorraTra.Isam;

namespace DrVeltalin
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form, IPlugin
	{
		/// <summary>
		/// Rebuilds the IFIL tree with a root "IFIL" node and one "IIDX[j]" child per index, then
		/// selects a node. An iidxNum of 0 selects the root and n selects child n-1, so 2 selects
		/// IIDX[1]; iidxNum must not exceed the index count. The returned string is never assigned,
		/// and failures go through ShowException instead.
		/// </summary>
		private string RefreshIfilPane(int iidxNum = 0)
		{
			string errorMsg = "";
			TreeNode parentNode = null;
			ifilTreeView.Nodes.Clear();
			dataIfilGridView.Rows.Clear();
			dataIsegGridView.Rows.Clear();

			try
			{
				// When the IFIL is not valid, the tree and both grids are left empty and the combo
				// boxes keep their old items.
				if (globalIfil.isValid)
				{
					IFIL_STRUCT ifil = globalIfil;

					parentNode = new TreeNode("IFIL");
					ifilTreeView.Nodes.Add(parentNode);
					int j = 0;

					indexToolStripComboBox.Items.Clear();
					indexToolStripComboBox2.Items.Clear();

					if (ifil.dnumidx > 0)
					{
						TreeNode node1;
						// The second combo box gets an extra leading entry, so index j sits at
						// item j in the first box but at item j+1 in the second.
						indexToolStripComboBox2.Items.Add("None (Data File Order)");
						foreach (IIDX_STRUCT iidx in ifil.ix)
						{
							node1 = new TreeNode("IIDX[" + j + "]");
							parentNode.Nodes.Add(node1);

							// The combo boxes are filled only for files opened with a resource;
							// otherwise only the tree nodes are added.
							if (openWithResource)
							{

								// An index without a name is listed as "Index # j" so that both
								// boxes keep one entry per index.
								if (iidx.ridxnam.Length > 0)
								{
									indexToolStripComboBox.Items.Add(iidx.ridxnam);
									indexToolStripComboBox2.Items.Add(iidx.ridxnam);
								}
								else
								{
									indexToolStripComboBox.Items.Add("Index # " + j);
									indexToolStripComboBox2.Items.Add("Index # " + j);
								}
								// Resetting Text on every pass leaves item 0 showing after the
								// loop: the first index in the first box and "None" in the second.
								indexToolStripComboBox.Text = indexToolStripComboBox.Items[0].ToString();
								indexToolStripComboBox2.Text = indexToolStripComboBox2.Items[0].ToString();
							}

							j++;
						}
					}
					ifilTreeView.ExpandAll();
					// Assigning SelectedNode raises AfterSelect, which fills the detail grids
					// through RefreshIfilView.
					if (iidxNum == 0)
					{
						ifilTreeView.SelectedNode = ifilTreeView.Nodes[0];
					}
					else
					{
						ifilTreeView.SelectedNode = ifilTreeView.Nodes[0].Nodes[iidxNum - 1];
					}

				}
			}
			catch (VeltalinException fe)
			{
				// Exceptions with error codes 408, 438 and 401 are dropped silently; any other
				// VeltalinException is shown to the user.
				if (fe.Error != 408 &&
					fe.Error != 438 &&
					fe.Error != 401)
				{
					ShowException(fe);
				}
			}

			return errorMsg;
		}

		/// <summary>
		/// Loads up to blockSize records into the grid, forward or backward. Column 0 holds the
		/// record number and column 1 the file offset; both are read back from the edge rows to
		/// decide where the next page starts.
		/// </summary>
		private void RefreshRecordsView()
		{
			bool newRec = false;

			this.dataRecordsGridView.loading = true;
			this.loadingRows = true;
			// Once a read has run past the end, later calls leave the grid unchanged while
			// noMoreRecords stays set.
			if (noMoreRecords) 
			{
				return;
			}

			ulong off = 0;

			// A pending jump offset takes priority over continuing from the rows already shown,
			// which in turn takes priority over restarting from the first or last record.
			if (gotoRecordOffset > 0)
			{
				off = gotoRecordOffset;
				currentFirst = (ulong)gotoRecord;
			}
			else if (dataRecordsGridView.Rows.Count > 0)
			{
				// Going forward resumes from the last row's offset. If currentFirst is already
				// nonzero, newRec is raised instead, so reading restarts at the first record.
				if (forward)
				{
					off = Convert.ToUInt64(dataRecordsGridView.Rows[dataRecordsGridView.Rows.Count - 1].Cells[1].Value);
					if (currentFirst == 0)
					{
						currentFirst = Convert.ToUInt64(dataRecordsGridView.Rows[dataRecordsGridView.Rows.Count - 1].Cells[0].Value);
					}
					else
					{
						newRec = true;
					}
				}
				else
				{
					// Going backward resumes from the first row's offset. If currentFirst is
					// already set, numbering restarts at NumberOfKeyEntries and reading starts
					// from the last record.
					off = Convert.ToUInt64(dataRecordsGridView.Rows[0].Cells[1].Value);
					if (currentFirst == 0)
					{
						currentFirst = Convert.ToUInt64(dataRecordsGridView.Rows[0].Cells[0].Value);
					}
					else
					{
						currentFirst = veltalinFile.NumberOfKeyEntries;
						newRec = true;
					}
				}
			}
			else
			{
				// With an empty grid the read starts at the first record, or at the last one with
				// numbering from NumberOfKeyEntries when going backward.
				newRec = true;
				if (!forward)
				{
					currentFirst = veltalinFile.NumberOfKeyEntries;
				}
			}

			// Rows and columns are rebuilt on every call, so all cell Tags and column modes from
			// the previous page are discarded.
			dataRecordsGridView.Rows.Clear();
			dataRecordsGridView.Columns.Clear();
			
			// size it large enough

			if (globalDodaArray != null)
			{
				// There are two fixed columns plus one per DODA field; for example, 5 fields give
				// 7 columns.
				for (int j = 0; j < globalDodaArray.Count + 2; j++)
				{
					dataRecordsGridView.Columns.Add("", "");
					DataGridViewColumn column = dataRecordsGridView.Columns[j];
					column.FillWeight = 1;
				}
				dataRecordsGridView.ColumnCount = globalDodaArray.Count + 2;
			} else 
			{
				// Without a DODA, a single raw column follows the two fixed ones, tagged so that
				// its display mode can be switched.
				dataRecordsGridView.ColumnCount = 2 + 1;
				RecordsGridColumnTag g = new RecordsGridColumnTag();
				g.ShowMenu = true;
				dataRecordsGridView.Columns[2].Tag = g;
			}

			try
			{
				int i = 0;

				Cursor.Current = Cursors.WaitCursor;

				//row number column
				dataRecordsGridView.Columns[i].HeaderText = "Rec. #";
				dataRecordsGridView.Columns[i].ReadOnly = true;
				dataRecordsGridView.Columns[i].DefaultCellStyle.BackColor = Color.LightYellow;
				dataRecordsGridView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataRecordsGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataRecordsGridView.Columns[i].Width = 70;
				// Freezing the record-number column keeps it visible when wide records scroll
				// horizontally.
				dataRecordsGridView.Columns[i].Frozen = true;

				i++;
				dataRecordsGridView.Columns[i].HeaderText = "RecPnt";
				dataRecordsGridView.Columns[i].ReadOnly = true;
				dataRecordsGridView.Columns[i].DefaultCellStyle.BackColor = Color.LightYellow;
				dataRecordsGridView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataRecordsGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				dataRecordsGridView.Columns[i].Width = 70;


				i++;
				if (globalDodaArray != null)
				{
					//create and name the columns
					foreach (DATOBJ_STRUCT doda in globalDodaArray)
					{
						dataRecordsGridView.Columns[i].HeaderText = doda.fsymb;
						dataRecordsGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
						// Only string-type fields get a RecordsGridColumnTag, and
						// RefreshRecordGrid re-renders only tagged columns.
						switch (doda.ftype)
						{
							case FIELD_TYPE.CT_FSTRING:
							case FIELD_TYPE.CT_STRING:
							case FIELD_TYPE.CT_F2STRING:
							case FIELD_TYPE.CT_2STRING:
							case FIELD_TYPE.CT_F4STRING:
							case FIELD_TYPE.CT_4STRING:
								{
									RecordsGridColumnTag g = new RecordsGridColumnTag();
									g.ShowMenu = true;
									dataRecordsGridView.Columns[i].Tag = g;
									break;
								}
							default:
								{
									break;
								}
						}
						i++;
					}
				}
				else
				{
					dataRecordsGridView.Columns[i].HeaderText = "DATOBJ structure not available - Raw record view";
					dataRecordsGridView.Columns[i].ReadOnly = true;
					dataRecordsGridView.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				}


				//set up the buffer of the appropriate size
				int recLen = veltalinFile.RecordLength;
				// A zero record length is raised to 1 so the first buffer is never empty;
				// variable-length reads grow it as needed.
				if (recLen == 0)
				{
					recLen = 1;
				}
				int bufLen = recLen;
				byte[] buffer = new byte[recLen];

				//insert the next records
				int ret = 0;
				i = 0;

				if (newRec)
				{
					if (veltalinFile.IsVariableLength)
					{
						if (forward)
						{
							ret = veltalinFile.FirstVRecord(buffer, ref recLen);
						}
						else
						{
							ret = veltalinFile.LastVRecord(buffer, ref recLen);
						}
						// recLen is passed by reference and comes back as the record's real
						// length. For example, with a 1-byte buffer and a 250-byte record, the
						// buffer is reallocated to 250 bytes and the same first or last record is
						// read again.
						if (recLen > bufLen)
						{
							buffer = new byte[recLen];
							bufLen = recLen;
							if (forward)
							{
								ret = veltalinFile.FirstVRecord(buffer, ref recLen);
							}
							else
							{
								ret = veltalinFile.LastVRecord(buffer, ref recLen);
							}
						}
					}
					else
					{
						if (forward)
						{
							ret = veltalinFile.FirstRecord(buffer);
						}
						else
						{
							ret = veltalinFile.LastRecord(buffer);
						}
					}
					
					// i counts the rows displayed so far against blockSize.
					if (ret == 0)
					{
						DisplayRow(buffer, currentFirst, forward);
						i++;
					}
				}
				else
				{
					// Continuing from an existing row repositions on its offset and rereads it.
					// That record is already on screen, so it is displayed again only for a jump.
					ret = veltalinFile.SetRecord(off, null, 0);
					if (veltalinFile.IsVariableLength)
					{
						recLen = veltalinFile.VRecordLength();
						buffer = new byte[recLen];
						bufLen = recLen;
						ret = veltalinFile.ReReadVRecord(buffer, recLen);
					}
					else
					{
						ret = veltalinFile.ReReadRecord(buffer);
					}

					// A jump target appears as the first row, numbered gotoRecord + 1 because
					// currentFirst is incremented first; gotoRecord 10 shows as 11.
					if (gotoRecordOffset > 0)
					{
						currentFirst++;
						i++;
						DisplayRow(buffer, currentFirst, forward);
					}
				}

				// Reading stops after blockSize rows, or at the first nonzero return, which also
				// sets noMoreRecords.
				while (ret == 0 &&
					i < blockSize)
				{
					if (veltalinFile.IsVariableLength)
					{
						// The call overwrites recLen, so it is reset to the current buffer
						// capacity before every read.
						recLen = bufLen;
						buffer = new byte[recLen];
						if (forward)
						{
							ret = veltalinFile.NextVRecord(buffer, ref recLen);
						}
						else
						{
							ret = veltalinFile.PreviousVRecord(buffer, ref recLen);
						}
						// A record larger than any seen so far is read again into a buffer of its
						// exact size, and that size becomes the new capacity.
						if (recLen > bufLen)
						{
							buffer = new byte[recLen];
							bufLen = recLen;
							ret = veltalinFile.ReReadVRecord(buffer, recLen);
						}
					}
					else
					{
						if (forward)
						{
							ret = veltalinFile.NextRecord(buffer);
						}
						else
						{
							ret = veltalinFile.PreviousRecord(buffer);
						}
					}
					if (ret == 0)
					{
						// Numbers rise going forward and fall going backward; backward rows are
						// inserted at the top, so the grid still reads in ascending order.
						if (forward)
						{
							currentFirst++;
						}
						else
						{
							currentFirst--;
						}
						DisplayRow(buffer, currentFirst, forward);
					}
					else
					{
						noMoreRecords = true;
					}
					i++;
				}
				// The loading flags are cleared here and in the catch block, after all rows are in
				// place.
				dataRecordsGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
				loadingRows = false;
				this.dataRecordsGridView.loading = false;
				Cursor.Current = Cursors.Default;
			}
			catch (VeltalinException fe)
			{
				loadingRows = false;
				this.dataRecordsGridView.loading = false;
				Cursor.Current = Cursors.Default;
				if (fe.Error != 408 &&
					fe.Error != 438 &&
					fe.Error != 401)
				{
					ShowException(fe);
				}
			}
		}

		/// <summary>
		/// Going forward appends a row and going backward inserts it at position 0, with n as the
		/// record-number cell; DisplayRecord fills the remaining cells.
		/// </summary>
		private void DisplayRow(byte[] buffer, ulong n, bool forward)
		{
			int j;
			DataGridViewRow row;
			if (forward)
			{
				j = dataRecordsGridView.Rows.Add(n.ToString());
			}
			else
			{
				dataRecordsGridView.Rows.Insert(0, n.ToString());
				j = 0;
			}
			row = dataRecordsGridView.Rows[j];
			row.Cells[0].Style.BackColor = Color.LightYellow;
			row.Cells[1].Style.BackColor = Color.LightYellow;
			DisplayRecord(buffer, row);

		}

		/// <summary>
		/// With a DODA, FillDodaFormatted turns the buffer into one formattedValue per field,
		/// written from column 2 onward. Column 1 receives the current file offset, which
		/// RefreshRecordsView later reads back to resume paging.
		/// </summary>
		private void DisplayRecord(byte[] buffer, DataGridViewRow row)
		{

			if (globalDodaArray != null)
			{
				veltalinFile.GetSchemaMap();
				veltalinFile.FillDodaFormatted(globalDodaArray, buffer);
			}
			long off = veltalinFile.CurrentFileOffset();
			row.Cells[0].Style.BackColor = Color.LightYellow;
			row.Cells[1].Style.BackColor = Color.LightYellow;
			row.Cells[1].Value = off.ToString();
			int i = 2;
			if (globalDodaArray != null)
			{
				foreach (DATOBJ_STRUCT doda in globalDodaArray)
				{
					// A field with a null formatted value leaves its cell empty, but i still
					// advances so that later fields stay in their own columns.
					if (doda.formattedValue != null)
					{
						// Only the first 256 characters are shown; the cell's error text tells the
						// user the value was truncated.
						if (doda.formattedValue.Length > 256)
						{
							row.Cells[i].Value = doda.formattedValue.Substring(0, 256);
							row.Cells[i].ErrorText = "Column has been truncated to 256 bytes\nClick \"View in Window\" to view the whole column";
						}
						else
						{
							row.Cells[i].Value = doda.formattedValue;
						}
						// String fields keep their raw bytes in the cell Tag, which is the source
						// RefreshRecordGrid renders from.
						switch (doda.ftype)
						{
							case FIELD_TYPE.CT_FSTRING:
							case FIELD_TYPE.CT_STRING:
							case FIELD_TYPE.CT_F2STRING:
							case FIELD_TYPE.CT_2STRING:
							case FIELD_TYPE.CT_F4STRING:
							case FIELD_TYPE.CT_4STRING:
								{
									row.Cells[i].Tag = doda.data;
									break;
								}
							default:
								{
									break;
								}
						}
					}
					i++;

				}
			}
			else
			{

				// In raw mode the whole buffer is decoded as text into column 2, and the Tag holds
				// a separate copy of the bytes.
				row.Cells[2].Value = iso.GetString(buffer);
				byte[] tagBuffer = new byte[buffer.Length];
				Array.Copy(buffer, tagBuffer, buffer.Length);
				row.Cells[2].Tag = tagBuffer;

			}

		}

		/// <summary>
		/// Walks every cell and re-renders tagged columns from the raw bytes in each cell's Tag,
		/// according to the column's ColumnMode. At most 256 bytes per cell are rendered.
		/// </summary>
		private void RefreshRecordGrid()
		{
			int maxCellSize = 256;
			int maxInfoSize = 0;
			foreach (DataGridViewRow row in dataRecordsGridView.Rows)
			{
				int i = 0;
				foreach (DataGridViewColumn column in dataRecordsGridView.Columns)
				{
					// Cells left wrapped by an earlier hex dump are unwrapped once the wrap
					// setting is off.
					if (row.Cells[i].Style.WrapMode == DataGridViewTriState.True &&
						wrap != DataGridViewTriState.True)
					{
						row.Cells[i].Style.WrapMode = wrap;
					}
					if (column.Tag != null)
					{
						// maxInfoSize is the Tag length capped at maxCellSize; for example, 300
						// bytes give 256 and 40 bytes give 40.
						byte[] ba = (byte[])row.Cells[i].Tag;
						if (ba != null)
						{
							maxInfoSize = ba.Length;
							if (maxInfoSize > maxCellSize)
							{
								maxInfoSize = maxCellSize;
							}
						}
						RecordsGridColumnTag cTag = (RecordsGridColumnTag)column.Tag;
						switch (cTag.ColumnMode)
						{
							case CellMode.BYTEARRAY:
								{
									// Bytes are shown as hyphen-separated hex pairs, such as
									// "41-42".
									row.Cells[i].Value = BitConverter.ToString((byte[])row.Cells[i].Tag, 0,
										maxInfoSize);
									row.Cells[i].Style.BackColor = Color.LightYellow;
									break;
								}
							case CellMode.STANDARD:
								{
									// Bytes are decoded back to text with the default background,
									// undoing the yellow of the hex modes.
									row.Cells[i].Style.BackColor = Color.Empty;
									row.Cells[i].Value = iso.GetString((byte[])row.Cells[i].Tag, 0,
										maxInfoSize);
									break;
								}
							case CellMode.HEXASCII:
								{
									// Builds 16-byte lines, each an 8-digit hex offset with "h:",
									// then hex pairs, padding, ";" and the characters with control
									// characters shown as '.'. For example, 20 bytes give two
									// lines, the second with 4 pairs and 12 padding slots; empty
									// data still gives one offset-only line because this is a
									// do-while loop.
									int cursor = 0;
									int hexas = 0;
									char[] cell = iso.GetChars((byte[])row.Cells[i].Tag, 0,
										maxInfoSize);
									StringBuilder hexline = new StringBuilder(64);
									StringBuilder hexDump = new StringBuilder(64);
									StringBuilder charstring = new StringBuilder(64);
									char current;
									do
									{
										hexline.Length = 0;
										charstring.Length = 0;

										hexline.Append(cursor.ToString("x8"));
										// Non-breaking spaces ('\xA0') act as the separators
										// inside each line.
										hexline.Append("h:" + '\xA0');
										hexas = 0;
										while (hexas < 16 && cursor < cell.Length)
										{
											current = cell[cursor];
											hexline.Append(((int)current).ToString("X2") + '\xA0');
											if (Char.IsControl(current))
											{
												current = '.';
											}
											charstring.Append(current);
											hexas++;
											cursor++;
										}
										if (hexas > 0)
										{
											while (hexas++ < 16)
											{
												hexline.Append('\xA0' + "." + '\xA0');
											}
											hexDump.AppendLine(hexline + ";" + '\xA0' + charstring);
										}
										else
										{
											hexDump.AppendLine(hexline.ToString());
										}
									}
									while (cursor < cell.Length);

									row.Cells[i].Style.WrapMode = wrap;
									row.Cells[i].Value = hexDump.ToString();
									row.Cells[i].Style.BackColor = Color.LightYellow;
									break;
								}
							case CellMode.IMAGE:
								{
									// The image bytes come from the next column's Tag. They are
									// scaled to a 120x120 bitmap and stored as BMP bytes; data
									// that cannot be decoded leaves the cell empty.
									byte[] thumbnail = (byte[])row.Cells[i + 1].Tag;
									if (thumbnail.Length > 0)
									{
										try
										{
											Image im = Image.FromStream(new MemoryStream(thumbnail));
											Bitmap bm = new Bitmap(im, new Size(120, 120));
											MemoryStream ms = new MemoryStream();
											bm.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
											row.Cells[i].Value = ms.ToArray();
										}
										catch
										{
											row.Cells[i].Value = null;
										}
									}
									else
									{
										row.Cells[i].Value = null;
									}
									break;
								}
						}

					}
					i++;
				}

			}

			// Columns and rows are resized to the new content, which matters most for multi-line
			// hex dumps.
			dataRecordsGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
			dataRecordsGridView.AutoResizeRows(DataGridViewAutoSizeRowsMode.DisplayedCells);

		}

		/// <summary>
		/// Lists one row per DODA field: ordinal, fadr, running position, length, type code in
		/// decimal and hex with its name, and symbol. The position is the sum of earlier flen
		/// values; for example, lengths 4 and 10 give positions 0 and 4, and the next field starts
		/// at 14.
		/// </summary>
		private void RefreshDodaView()
		{
			dataDODAGridView.Rows.Clear();
			try
			{
				int i = 0;
				int pos = 0;
				if (globalDodaArray != null)
				{
					foreach (DATOBJ_STRUCT doda in globalDodaArray)
					{
						string fmtName = "CT_" + doda.ftype.ToString();
						string lenName = doda.flen.ToString();
						// The listed types get a fixed name in place of "CT_" plus the enum name.
						// CT_STRING and CT_4STRING show a blank length, but their flen still
						// advances pos.
						switch (doda.ftype)
						{
							case FIELD_TYPE.CT_STRING:
								fmtName = "CT_STRING";
								lenName = "";
								break;
							case FIELD_TYPE.CT_PTRING:
								fmtName = "CT_PTRING";
								break;
							case FIELD_TYPE.CT_2STRING:
								fmtName = "CT_2STRING";
								break;
							case FIELD_TYPE.CT_4STRING:
								lenName = "";
								fmtName = "CT_4STRING";
								break;
							case FIELD_TYPE.CT_F2UNICODE:
								fmtName = "CT_F2UNICODE";
								break;
							case FIELD_TYPE.CT_UNICODE:
								fmtName = "CT_UNICODE";
								break;
							case FIELD_TYPE.CT_2UNICODE:
								fmtName = "CT_2UNICODE";
								break;
						}
						dataDODAGridView.Rows.Add(new object[] {
							i++,doda.fadr,
							pos,lenName,
							"( " + ((int)doda.ftype).ToString().PadLeft(3, ' ') + " - 0x" + ((int)doda.ftype).ToString("X") + " )  " + fmtName,
							doda.fsymb });
						pos += doda.flen;
					}
				}
			}
			catch (VeltalinException fe)
			{
				if (fe.Error != 408 &&
					fe.Error != 438 &&
					fe.Error != 401)
				{
					ShowException(fe);
				}
			}
		}

		/// <summary>
		/// This also runs when RefreshIfilPane assigns SelectedNode, so the detail grids follow the
		/// tree selection.
		/// </summary>
		private void ifilTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			RefreshIfilView(e.Node);
		}


		#region HEADER_TAB

		/// <summary>
		/// Copies the header struct into a local, takes its address and, for each public field,
		/// reads the bytes at its marshalled offset with a width chosen by the field's type name.
		/// Each row shows offset, name, description from HeaderDesc, hex, decimal and type.
		/// </summary>
		unsafe private void RefreshHeaderView()
		{
			// kill any crud, just in case
			dataHeaderGridView.Rows.Clear();

			if (veltalinFile.IsOpen)
			{
				HEADER_STRUCT hs;
				// Files opened with a resource show header 0; otherwise the header of IndexMember
				// is shown.
				if (openWithResource)
				{
					hs = veltalinFile.GetHeader(0);
				}
				else
				{
					hs = veltalinFile.GetHeader(IndexMember);
				}
				IntPtr hsPtr = (System.IntPtr)(&hs);
				Type t = typeof(HEADER_STRUCT);
				FieldInfo[] finfos = t.GetFields();
				foreach (FieldInfo hinfo in finfos)
				{
					string type = hinfo.FieldType.ToString();
					IntPtr offset;
					try
					{
						// Fields for which Marshal.OffsetOf fails are left out of the table.
						offset = Marshal.OffsetOf(typeof(HEADER_STRUCT), hinfo.Name);
					}
					catch (Exception)
					{
						continue;
					}
					string attribute = "";
					HeaderDesc.TryGetValue(hinfo.Name, out attribute);

					string dec = "";
					string hex = "";
					switch (type)
					{
						case "System.SByte":
						case "System.Byte":
							{
								byte valb = Marshal.ReadByte(hsPtr, (int)offset);
								dec = valb.ToString();
								valb = Marshal.ReadByte(hsPtr, (int)offset);
								hex = valb.ToString("X2");
								break;
							}
						case "System.Int16":
						case "System.UInt16":
							{
								// Signed types are read as unsigned, so an Int16 of -1 shows as
								// 65535 and FFFF.
								ushort vals = (ushort)Marshal.ReadInt16(hsPtr, (int)offset);
								dec = vals.ToString();
								hex = vals.ToString("X4");
								break;
							}
						case "System.Int32":
						case "System.UInt32":
							{
								uint vali = (uint)Marshal.ReadInt32(hsPtr, (int)offset);
								dec = vali.ToString();
								hex = vali.ToString("X8");
								break;
							}
						case "System.Int64":
						case "System.UInt64":
							{
								ulong vall = (ulong)Marshal.ReadInt64(hsPtr, (int)offset);
								dec = vall.ToString();
								hex = vall.ToString("X16");
								break;
							}
						// Pointer-like and MHL fields are read as 32 bits, with unpadded hex.
						case "TorraTra.Isam.MHL":
						case "System.SByte*":
						case "System.SByte**":
						case "System.Int16*":
						case "System.Int32*":
						case "System.Void*":
						case "wfils*":
						case "idxlst*":
						case "partmbr*":
						case "cticon*":
						case "abtlst*":
						case "convmap*":
							{
								uint vali = (uint)Marshal.ReadInt32(hsPtr, (int)offset);
								dec = vali.ToString();
								hex = vali.ToString("X");
								break;
							}
						// For unknown types the hex column stays empty and shows just "0x".
						default:
							{
								dec = "Unknown type";
								break;
							}
					}

					// The "System." prefix is removed so the type column reads Int32 rather than
					// System.Int32.
					if (type.StartsWith("System."))
					{
						type = type.Replace("System.", "");
					}
					dataHeaderGridView.Rows.Add(new object[] {
						"0x" + offset.ToString("X"),
						hinfo.Name,
						attribute,
						"0x" + hex,
						dec,
						type
					});
				}
			}

		}

		#endregion // HEADER_TAB

		#region RESOURCE_TAB

		/// <summary>
		/// Walks the resources one by one. A RESOURCE_INFO call reads a length from byte 8; a
		/// second call fills nextRes and returns the resource offset, from which type (byte 0),
		/// number (byte 4) and name (from byte 8) are taken. Each resource becomes a tree node with
		/// its RESOURCE_STRUCT in the Tag.
		/// </summary>
		private void RefreshResourceView()
		{
			int cnt = 0;

			resourceTreeView.Nodes.Clear();
			resourceDumpRTB.Text = "";
			resourceStructRTB.Text = "";
			ulong nextpos = 0;

			byte[] CT_RESOURCE_HEADER = new byte[100];
			byte[] nextRes = new byte[1024 * 1024];
			if (veltalinFile.IsOpen)
			{
				do
				{
					cnt++;
					// Before each call, the first 50 bytes of the previous result become the
					// header passed to GetCtResource; the first pass uses zeros.
					Array.Copy(nextRes, 0, CT_RESOURCE_HEADER, 0, 50);
					nextpos = veltalinFile.GetCtResource(CT_RESOURCE_HEADER, nextRes, RESOURCE_MODE.RESOURCE_NEXT | RESOURCE_MODE.RESOURCE_INFO);
					if (nextpos > 0)
					{
						uint infolen = BitConverter.ToUInt32(nextRes, 8);
						RESOURCE_STRUCT rs = new RESOURCE_STRUCT(infolen);
						nextpos = rs.offset = veltalinFile.GetCtResource(CT_RESOURCE_HEADER, nextRes, RESOURCE_MODE.RESOURCE_NEXT);
						rs.type = BitConverter.ToUInt32(nextRes, 0);
						rs.number = BitConverter.ToUInt32(nextRes, 4);
						rs.length = infolen;
						//get the name
						rs.name = Converters.ByteArrayToString(nextRes, 8);
						Array.Copy(nextRes, 0, rs.info, 0, infolen);

						TreeNode nd = resourceTreeView.Nodes.Add(rs.name);
						nd.Tag = rs;
						nd.Nodes.Add("Type = " + rs.type);
						nd.Nodes.Add("Number = " + rs.number);
						nd.Nodes.Add("Length = " + rs.length);
					}
				} while (nextpos > 0 && cnt < 1000);
			}

			resourceTreeView.ExpandAll();
			// Reaching the 1000-pass cap raises a warning that the file may be corrupt.
			if (cnt == 1000)
			{
				MessageBox.Show("More than " + 1000 + " resources found.\n\nCorrupt File ?", "Error");
			}
		}

		/// <summary>
		/// Writes st.info as 8 bytes per line, with an address in hex or decimal depending on the
		/// menu check, hex pairs, then characters. Bytes from 32 to 125 are printed and all others
		/// appear as '.'.
		/// </summary>
		private void ShowResourceDump(RESOURCE_STRUCT st)
		{
			byte[] info = st.info;
			ASCIIEncoding ASCII = new ASCIIEncoding();
			StringBuilder dump = new StringBuilder(info.Length * 3);
			StringBuilder text = new StringBuilder(info.Length);
			resourceDumpRTB.Text = "";

			int i = 0;
			if (showAddressInHexToolStripMenuItem.Checked)
			{
				// With the custom format, address 0 renders as "0x000000", matching the "0x" + X6
				// addresses written at each line break.
				dump.Append(i.ToString("0x000000") + ": ");
			}
			else
			{
				dump.Append(i.ToString("000000") + ": ");
			}
			if (info != null)
			{
				foreach (byte b in info)
				{
					dump.Append(b.ToString("X2") + " ");
					if (b >= 32 && b <= 125) //Trap out of Range ASCII
					{
						text.Append(ASCII.GetString(info, i, 1) + " ");
					}
					else
					{
						text.Append(". ");
					}
					i++;
					if ((i % 8) == 0)
					{
						if (showAddressInHexToolStripMenuItem.Checked)
						{
							dump.Append(" " + text + "\n0x" + i.ToString("X6") + ": ");
						}
						else
						{
							dump.Append(" " + text + "\n" + i.ToString("000000") + ": ");
						}
						text.Length = 0;
					}
				}
				// A partial last line is padded with 3 spaces per missing byte so its text lines
				// up; for example, 10 bytes leave 2 on the last line and 18 spaces of padding.
				int rem = i % 8;
				if (rem != 0)
				{
					dump.Append(' ', (8 - rem) * 3);
					dump.Append(" " + text);
				}
			}
			resourceDumpRTB.Text = dump.ToString();
		}
		#endregion // RESOURCE_TAB
	}
}
