/*
 * Event handlers for the main form's diagnostic actions on an ISAM file held in veltalinFile:
 * stepping along index tree nodes through their predecessor and successor pointers, counting
 * records, rebuilding or compacting, writing a C header that describes the file's IFIL and DODA,
 * unlocking updates, and editing IFIL, IIDX, ISEG and DODA entries. Edits change the in-memory
 * globalIfil and globalDodaArray. The Enabled state of updateIfilButton and updateDodaButton marks
 * unsaved changes; UpdateIfil and UpdateDoda either write those changes back or reload from disk,
 * then clear the mark. Several handlers open the file only for their own work and close it again
 * in both their normal and their error paths. ifilSelectedMember picks the IIDX being shown: 0
 * means the IFIL node and n means globalIfil.ix[n - 1].
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Security.Cryptography;

using TorraTra.Helper;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// ISAM Doctor
    /// </summary>
    public partial class Form1 : Form, IPlugin
    {
        #region TreeView specific
        /// <summary>
        /// Moves the tree view to the predecessor of the current node. If that node is not yet in
        /// the nodes list, a placeholder node is built for it so the user can keep walking the
        /// chain.
        /// </summary>
        private void predButton_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                Node curNode = currentNode;

                // A Predsr of 0 means there is no predecessor, so the click does nothing.
                if (curNode.Predsr != 0)
                {
                    // SelectNode with false is used here as a lookup. A null result means the
                    // predecessor has not been loaded into the list yet.
                    Node n = nodes.SelectNode(curNode.Predsr, false);

                    if (n != null)
                    {
						currentNode = n;
                        ExpandNode(n);
                    }
                    else
                    {
						// The new node takes the current node's level, parent pointer and leaf
						// flag. OutTree is set on it to flag that it was reached through the
						// sibling chain rather than through the loaded tree.
						Node node = new Node(curNode.Predsr, curNode.Level, curNode.ParentPointer);
                        node.Leaf = curNode.Leaf;
                        node.OutTree = true;
                        // Inserting at the current node's index puts the predecessor just before
                        // it in the list. The successor handler appends instead.
                        int pos = nodes.nodes.IndexOf(curNode);
                        nodes.nodes.Insert(pos, node);
                        nodes.SelectNode(node.Pointer, true);
                        currentNode = node;
                        ExpandNode(node);
                    }

                    // Repaints the panel so that the new current node shows.
                    treeViewPanel.Invalidate();
                }
            }
        }

        /// <summary>
        /// Mirror of predButton_Click that follows Sucesr. The difference is that a newly created
        /// node is appended to the end of the nodes list.
        /// </summary>
        private void succButton_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                Node curNode = currentNode;

                // A Sucesr of 0 means there is no successor, so the click does nothing.
                if (curNode.Sucesr != 0)
                {
                    Node n = nodes.SelectNode(curNode.Sucesr, false);

                    if (n != null)
                    {
						currentNode = n;
                        ExpandNode(n);
                    }
                    else
                    {
						Node node = new Node(curNode.Sucesr, curNode.Level, curNode.ParentPointer);
                        node.Leaf = curNode.Leaf;
                        node.OutTree = true;
                        nodes.nodes.Add(node);
                        nodes.SelectNode(node.Pointer, true);
						currentNode = node;
                        ExpandNode(node);
                    }

                    treeViewPanel.Invalidate();
                }
            }
        }
        #endregion

        private void indexToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
			// The index chosen in the combo box only counts while the file is opened with its
			// resource.
			if (openWithResource)
			{
				string selectedIndex = indexToolStripComboBox.SelectedItem.ToString();
				// Combo positions are zero-based but IndexMember is one-based. For example, the
				// first entry in the list gives IndexMember 1.
				IndexMember = indexToolStripComboBox.SelectedIndex + 1;
				RefreshWalkTree();
			}
        }

        /// <summary>
        /// Switching the resource mode resets IndexMember to 0 and recolours the nodes. It then
        /// replays the directory tree selection so the views reload in the new mode.
        /// </summary>
        private void openResToolStripButton_CheckedChanged(object sender, EventArgs e)
        {
            openWithResource = openResToolStripButton.Checked;
			IndexMember = 0;
			SetNodesColor();
			if (currentTreeNode != null)
				directoryTree_AfterSelect(sender, new TreeViewEventArgs(currentTreeNode));
        }

        private void openResToolStripButton_Click(object sender, EventArgs e)
        {

        }

        private void indexTWTabPage_MouseWheel(object sender, MouseEventArgs e)
        {
            // Converts the wheel delta into text lines using the standard 120-unit notch. For
            // example, one notch up (Delta 120) with 3 lines per notch gives 3, and one notch down
            // gives -3.
            int numberOfTextLinesToMove = e.Delta * SystemInformation.MouseWheelScrollLines / 120;

            if (treeViewVScrollBar.Visible)
            {
                if (numberOfTextLinesToMove != 0)
                {
                    // The scrollbar value drops as the wheel moves up, so the line count is
                    // subtracted.
                    int newScrollValue = treeViewVScrollBar.Value - numberOfTextLinesToMove;

                    // A move that would leave the range 0..12 is ignored entirely rather than
                    // clamped. For example, from value 11 one notch down (-3) would give 14, so
                    // the scroll does not happen.
                    if (newScrollValue >= 0 && newScrollValue <= 12)
                    {
                        treeViewVScrollBar.Value -= numberOfTextLinesToMove;
                        treeViewPanel.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the file if it is not already open and shows the CountRecords dialog over it.
        /// Errors from the library are reported through ShowException.
        /// </summary>
        private void countRecordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool closeFile = false;

            try
            {
                if (!veltalinFile.IsOpen)
                {
                    veltalinFile.OpenFile(openMode);
                }

                CountRecords countRecords = new CountRecords(veltalinFile);
                countRecords.ShowDialog();

                // closeFile is only set to false in this method, so this branch is not taken here.
                if (closeFile)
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
        /// Mode 0 opens the Rebuild dialog with rebuild preselected, and mode 1 opens it with
        /// compact preselected.
        /// </summary>
        private void rebuildToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RebuildFile(0);
        }

        private void compactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RebuildFile(1);
        }

        /// <summary>
        /// Nothing happens unless a file is selected in the directory tree. The Rebuild dialog
        /// receives the session, the file name, the open mode and the open veltalinFile.
        /// </summary>
        private void RebuildFile(int mode)
        {
            if (currentTreeNode != null)
            {
                Rebuild rebuild = new Rebuild(mySession, fileName, openMode);
                // compactRadio decides whether compaction can be chosen at all. Even when compact
                // is preselected below, the radio button may stay disabled.
                rebuild.compactRadioButton.Enabled = compactRadio;

                if (mode == 0)
                    rebuild.rebuildRadioButton.Checked = true;
                else
                    rebuild.compactRadioButton.Checked = true;

                rebuild.fileName = fileName;
                rebuild.veltalinFile = veltalinFile;
                rebuild.ShowDialog();
            }
        }

        private void dumpStructureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DumpStruct();
        }

        /// <summary>
        /// Writes a C header next to the data file that describes its IFIL: an ISEG array, an IIDX
        /// array, the IFIL block, a record struct built from the DODA, and a DATOBJ array. Every
        /// error is shown in a message box, and the finally block closes both the writer and the
        /// file.
        /// </summary>
        private void DumpStruct()
        {
            StreamWriter fout = null;

            try
            {
                veltalinFile.OpenFile(openMode);

                // create an ASCII character encoding
                ASCIIEncoding enc = new ASCIIEncoding();

                // fetch a name for this file and therefore this IFIL
                // (just use the filename without its extension)
                int numDODAs = veltalinFile.NumberOfFields;

                // Builds the output path from the data file's path. For example, C:\data\cust.dat
                // becomes C:\data\cust, and ".h" is added below.
                String basename = Path.GetFileNameWithoutExtension(fileName);
                String path = Path.GetDirectoryName(fileName);
                path = path + Path.DirectorySeparatorChar;
                path = path + basename;

                fout = new StreamWriter(path + ".h");
                // The upper-cased base name prefixes every C identifier, for example CUST_ISEGS
                // and CUST_IFIL.
                basename = basename.ToUpper();

                // call structured IFIL -get function now
                IFIL_STRUCT ifil;
                try
                {
                    ifil = veltalinFile.GetIfil();
                }
                catch (VeltalinException e)
                {
                    // This return still passes through the finally block below, which closes fout
                    // and the file a second time.
                    MessageBox.Show(e.Message + "Error : " + e.Error.ToString(), "Error");
                    veltalinFile.CloseFile();
                    fout.Close();
                    return;
                }

                // Now dump some pieces of this data structure...
                int numIIDXs = veltalinFile.NumberOfIndices;

                // Dump ISEGS first
                if (numIIDXs > 0)
                {
                    // The segments of all indices go into one flat array. Each IIDX entry later
                    // points into that array by an offset.
                    fout.WriteLine("ISEG " + basename + "_ISEGS[] = { /* ISEGS */");
                    for (int aix = 0; aix < numIIDXs; aix++)
                    {
                        IIDX_STRUCT iidx = ifil.ix[aix];
                        int numsegs = iidx.inumseg;

                        if (numsegs > 0)
                        {
                            for (int i = 0; i < numsegs; i++)
                            {
                                ISEG_STRUCT iseg = iidx.seg[i];
                                fout.Write("{" + iseg.soffset);
                                fout.Write(", " + iseg.slength);
                                string mode = iseg.segmode.ToString();

                                // A trailing underscore on the enum name is dropped before it is
                                // written as the segment mode.
                                if (mode.EndsWith("_"))
                                    mode = mode.Substring(0, mode.Length - 1);
                                fout.Write(", " + mode);
                                fout.WriteLine("},");
                            }
                        }
                    }
                    fout.WriteLine("};\n");

                    // Now dump the IIDXS
                    int segsSoFar = 0;

                    fout.WriteLine("IIDX " + basename + "_IIDXS[] = { /*IIDXS */");
                    for (int aix = 0; aix < numIIDXs; aix++)
                    {
                        IIDX_STRUCT iidx = ifil.ix[aix];
                        fout.WriteLine("{");
                        fout.WriteLine(iidx.ikeylen + ", /*key length*/");
                        fout.WriteLine(((int)iidx.ikeytyp) + ", /*key type*/");
                        fout.WriteLine(iidx.ikeydup + ", /*duplicate flag*/");
                        fout.WriteLine(iidx.inulkey + ", /*null key flag*/");
                        fout.WriteLine(iidx.iempchr + ", /*empty character*/");

                        int numsegs = iidx.inumseg;

                        fout.WriteLine(numsegs + ", /*number of segments*/");
                        fout.WriteLine(basename + "_ISEGS+" + segsSoFar + ", /*segment info*/");

                        segsSoFar += numsegs;

                        fout.WriteLine("\"" + iidx.ridxnam + "\"  /*r-tree symbolic name*/");
                        fout.WriteLine("},\n");
                    }
                    fout.WriteLine("};\n");
                }

                fout.WriteLine("IFIL " + basename + "_IFIL = { /* IFIL */");
                fout.WriteLine("\"" + ifil.pfilnam + "\", /* file name (w/o ext) */");
                // The data file number and the temporary file number are written as fixed values
                // (-1 and 0), not taken from ifil.
                fout.WriteLine("-1, /* data file number */");
                fout.WriteLine(ifil.dreclen + ", /* data record length */");
                fout.WriteLine(ifil.dxtdsiz + ", /* data file ext size */");
                fout.WriteLine(((int)ifil.dfilmod) + ", /* data file mode */");
                fout.WriteLine(ifil.dnumidx + ", /* number of indices */");
                fout.WriteLine(ifil.ixtdsiz + ", /* index file ext size */");
                fout.WriteLine(((int)ifil.ifilmod) + ", /* index file mode */");
                fout.WriteLine(basename + "_IIDXS+" + 0 + ", /* index information */");

                string ss = ifil.rfstfld;

                // The string "(null)" from the library is written as an empty C string.
                if (ss == "(null)")
                    ss = "";

                fout.WriteLine("\"" + ss + "\", /* r-tree 1st fld name */");
                ss = ifil.rlstfld;

                if (ss == "(null)")
                    ss = "";

                fout.WriteLine("\"" + ss + "\", /* r-tree last fld name */");
                fout.WriteLine("0 /* temporary file number */");
                fout.WriteLine("};\n");

                // At this point, the IFIL structure has been completed.
                // The next thing to dump would be the DODAS, so first
                // generate a structure representing them.
                String reclabel = basename.ToLower() + "_rcd";
                // The DODA list drives two loops below: first the record struct, then the DATOBJ
                // array, in the same field order.
                List<DATOBJ_STRUCT> dodaa = veltalinFile.GetDodaArray();

                fout.WriteLine("typedef struct " + basename + "__RECORD {");

                foreach (DATOBJ_STRUCT dod in dodaa)
                {
                    // The field type enum name with "CT_" in front is matched as a string to
                    // choose the C type of the struct member.
                    string ctname = "CT_" + dod.ftype.ToString();

                    switch (ctname)   // dod.ftype
                    {
                        case "CT_BOOL":
                            fout.Write("bool");
                            break;
                        case "CT_CHAR":
                        case "CT_CHARU":
                        case "CT_FSTRING":
                        case "CT_FPSTRING":
                        case "CT_F2STRING":
                        case "CT_F4STRING":
                        case "CT_VPSTRING":
                        case "CT_V2STRING":
                        case "CT_V4STRING":
                        case "CT_VSTRING":
                        case "CT_ARRAY":
                        case "CT_FUNICODE":
                        case "CT_FUNICODE2":
                        case "CT_UNICODE_":
                        case "CT_UNICODE2":
                        case "CT_NUMBER":
                            fout.Write("char");
                            break;
                        case "CT_INT2":
                            fout.Write("int");
                            break;
                        case "CT_INT2U":
                            fout.Write("unsigned int");
                            break;
                        case "CT_INT4":
                        case "CT_MONEY":
                        case "CT_CURRENCY":
                            fout.Write("long");
                            break;
                        case "CT_INT4U":
                        case "CT_DATE":
                        case "CT_TIME":
                            fout.Write("unsigned long");
                            break;
                        case "CT_INT8":
                            fout.Write("long long");
                            break;
                        case "CT_SFLOAT":
                            fout.Write("float");
                            break;
                        case "CT_DFLOAT":
                        case "CT_EFLOAT":
                        case "CT_TIMES":
                            fout.Write("double");
                            break;
                        default:
                            fout.Write("unknow type");
                            break;
                    }

                    fout.Write("\t\t" + dod.fsymb);

                    // Only string, array, Unicode and number types get an array size. For example,
                    // a CT_FSTRING field "name" with flen 30 becomes "char name[30];", while
                    // CT_CHAR stays a single char.
                    switch (ctname)
                    {
                        case "CT_FSTRING":
                        case "CT_FPSTRING":
                        case "CT_F2STRING":
                        case "CT_F4STRING":
                        case "CT_VSTRING":
                        case "CT_VPSTRING":
                        case "CT_V2STRING":
                        case "CT_V4STRING":
                        case "CT_ARRAY":
                        case "CT_FUNICODE":
                        case "CT_FUNICODE2":
                        case "CT_UNICODE_":
                        case "CT_UNICODE2":
                        case "CT_NUMBER":
                            fout.Write("[" + dod.flen + "]");
                            break;
                    }

                    fout.WriteLine(";");
                }

                fout.WriteLine("} " + basename + "_RECORD;");
                fout.WriteLine(basename + "_RECORD " + reclabel + ";\n");

                // Do MIDO data next...it should have the same
                // number of fields as the DODA data did...
                fout.WriteLine("DATOBJ " + basename + "_DODA[] = {");

                foreach (DATOBJ_STRUCT dod in dodaa)
                {
                    fout.Write("\t{\"" + dod.fsymb + "\"");
                    // Each entry points at its member in the global record variable declared
                    // above, for example (TEXT *)&cust_rcd.name.
                    fout.Write(",\t(TEXT *)&" + reclabel + "." + dod.fsymb);

                    string typename = "CT_" + dod.ftype.ToString();

                    // Two characters are removed here, not one. For example, "CT_UNICODE_" becomes
                    // "CT_UNICOD", which the switch below maps to "CT_UNICODE".
                    if (typename.EndsWith("_"))
                        typename = typename.Substring(0, typename.Length - 2);

                    // Turns variable-length enum names into the names written to the DODA. For
                    // example, CT_VSTRING becomes CT_STRING and CT_V2STRING becomes CT_2STRING.
                    switch (typename)
                    {
                        case "CT_VSTRING":
                            typename = "CT_STRING";
                            break;
                        case "CT_VPSTRING":
                            typename = "CT_PSTRING";
                            break;
                        case "CT_V2STRING":
                            typename = "CT_2STRING";
                            break;
                        case "CT_V4STRING":
                            typename = "CT_4STRING";
                            break;
                        case "CT_UNICOD":
                            typename = "CT_UNICODE";
                            break;
                        case "CT_UNICODE2":
                            typename = "CT_2UNICODE";
                            break;
                        case "CT_FUNICODE2":
                            typename = "CT_F2UNICODE";
                            break;
                    }

                    fout.Write(",   " + typename);
                    fout.Write(", " + dod.flen);
                    fout.WriteLine("},");
                }

                // Writes an empty entry to end the DATOBJ array.
                fout.WriteLine("\t{\"\",\"\",0,0,-1}");
                fout.WriteLine("};");

                fout.Close();

                MessageBox.Show("The file structure has been dumped to :\n\n" + path + ".h", "Dump Structure");
                veltalinFile.CloseFile();
            }
            catch (VeltalinException ex)
            {
                MessageBox.Show(ex.Message + "Error : " + ex.Error.ToString(), "Error");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
            finally
            {
                // Runs on success and on failure, so the writer and the file are closed whatever
                // the outcome. On success they were already closed above.
                if (fout != null)
                    fout.Close();

                veltalinFile.CloseFile();
            }
        }

        private void verifyIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void showAddressInHexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowResourceDump(resourceInfo);
        }

        /// <summary>
        /// Unchecking the item, cancelling the dialog or entering a non-matching password all fall
        /// through to the lock-down code below.
        /// </summary>
        private void allowUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!allowUpdatesToolStripMenuItem.Checked)
            {
                UpdatePassword up = new UpdatePassword();

                if (up.ShowDialog() == DialogResult.OK)
                {
                    // The password is compared after ToLower, so the match ignores letter case.
                    if (up.password.Text.ToLower() == "admin")
                    {
                        // Unlocking sets openMode to 0, enables the header, add and delete
                        // controls, attaches the editing context menus to the IFIL, IIDX, ISEG and
                        // DODA views, and makes the record grid editable.
                        openMode = 0;
                        allowUpdates = true;
                        allowUpdatesToolStripMenuItem.Checked = true;
                        updateHeaderButton.Enabled = true;
                        bindingNavigatorAddNewItem.Enabled = true;
                        bindingNavigatorDeleteItem.Enabled = true;
                        this.dataIsegGridView.ContextMenuStrip = dodaIsegContextMenuStrip;
                        this.ifilTreeView.ContextMenuStrip = ifilContextMenuStrip;
                        this.dataIfilGridView.ContextMenuStrip = iidxContextMenuStrip;
                        this.dataDODAGridView.ContextMenuStrip = dodaIsegContextMenuStrip;
                        dataRecordsGridView.ReadOnly = false;
                        return;
                    }
                }
            }

            // Lock-down state: updates are turned off, the grids become read-only, and the context
            // menus are removed. Both pending-save buttons are disabled as well, without saving.
            allowUpdates = false;
            dataRecordsGridView.ReadOnly = true;
            allowUpdatesToolStripMenuItem.Checked = false;
            updateHeaderButton.Enabled = false;
            bindingNavigatorAddNewItem.Enabled = false;
            bindingNavigatorDeleteItem.Enabled = false;
            updateDodaButton.Enabled = false;
            updateIfilButton.Enabled = false;
            this.dataIsegGridView.ContextMenuStrip = null;
            this.ifilTreeView.ContextMenuStrip = null;
            this.dataIfilGridView.ContextMenuStrip = null;
            this.dataDODAGridView.ContextMenuStrip = null;
        }

        /// <summary>
        /// Opens the file with its resource, using the open mode minus OPEN_USE_RESOURCE_FORK, and
        /// runs the header editor on it. The header view is refreshed after the dialog closes, and
        /// then the file is closed.
        /// </summary>
        private void updateHeaderButton_Click(object sender, EventArgs e)
        {
            try
            {
                FILE_MODE tempMode = openMode;
                tempMode &= ~FILE_MODE.OPEN_USE_RESOURCE_FORK;
                veltalinFile.OpenFileWithResource(tempMode);
                UpdateHeaderForm head;

                // In resource mode the editor gets member 0. Otherwise it gets the IndexMember
                // chosen in the combo box.
                if (openWithResource)
                {
                    head = new UpdateHeaderForm(veltalinFile, 0);
                }
                else
                {
                    head = new UpdateHeaderForm(veltalinFile, IndexMember);
                }

                head.ShowDialog();
                RefreshHeaderView();
                veltalinFile.CloseFileWithResource();
            }
            catch (VeltalinException ex)
            {

                // Closes the file only if the failure happened after it was opened.
                if (veltalinFile.IsOpen)
                    veltalinFile.CloseFileWithResource();

                MessageBox.Show(ex.Message + "Error : " + ex.Error.ToString(), "Error");
            }
        }

        private void viewCollatingButton_Click(object sender, EventArgs e)
        {
            AlternateSeq altform = new AlternateSeq(altseq);
            altform.ShowDialog();
        }

        /// <summary>
        /// Only the first dropped file is used. Its path is turned into a tree path, lower-cased,
        /// and searched for in directoryTree.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            // Get list of file names from the data object and save it
            // (We use the first file name element in the list only)

            string[] AllFiles = (string[])e.Data.GetData("FileDrop", false);
            arg = AllFiles[0];

            if (arg != null)
            {
                // counter is reset before WalkNode runs, and arg is cleared after it returns. Both
                // appear to serve as state for that search.
                counter = 0;
                TreeNode foundNode = WalkNode(directoryTree.Nodes, TreePath(arg).ToLower());
                arg = null;

                if (foundNode != null)
                {
                    // Collapses the tree first so that only the branch leading to the found node
                    // is expanded when it is selected.
                    directoryTree.CollapseAll();
                    directoryTree.SelectedNode = foundNode;
                }
            }
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. Anything else shows the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }

        #region DODA and ISEGS Grids Actions

        /// <summary>
        /// A right-click on a cell selects that row so the context menu acts on it. A row that is
        /// already selected keeps the current selection, including any multi-row selection.
        /// </summary>
        private void dataDODAGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit;
                hit = dataDODAGridView.HitTest(e.X, e.Y);

                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    // 	If this cell is already selected, do nothing...
                    if (!dataDODAGridView.Rows[hit.RowIndex].Selected)
                    {
                        // 	...otherwise, select it.
                        dataDODAGridView.ClearSelection();
                        dataDODAGridView.Rows[hit.RowIndex].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same right-click selection rule as the DODA grid, applied to the ISEG grid.
        /// </summary>
        private void dataIsegGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit;
                hit = dataIsegGridView.HitTest(e.X, e.Y);

                if (hit.Type == DataGridViewHitTestType.Cell)
                {
                    // 	If this cell is already selected, do nothing...
                    if (!dataIsegGridView.Rows[hit.RowIndex].Selected)
                    {
                        // 	...otherwise, select it.
                        dataIsegGridView.ClearSelection();
                        dataIsegGridView.Rows[hit.RowIndex].Selected = true;
                    }
                }
            }
        }

        #endregion

        #region IFIL TreeView Actions

        private void ifilTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button selects the node under the pointer. The context menu handlers read
            // SelectedNode, so they act on the clicked node.
            TreeNode node = ifilTreeView.GetNodeAt(e.X, e.Y);

            if (node != null )
                ifilTreeView.SelectedNode = node;
        }

        #endregion

        #region IFIL and DODA Context Menu
        /// <summary>
        /// Uses the Enabled state of the two update buttons as dirty flags and asks the user about
        /// each in turn. Yes saves, and No reloads from disk to discard the edits.
        /// </summary>
        private void CheckUpdates()
        {
            // Update needed on either IFIL or DODA
            if (updateDodaButton.Enabled)
            {
                // Dodas updates
                if (DialogResult.Yes == MessageBox.Show("Doda has changed.\n\n" + "Do you want to save changes ?", "Warning", MessageBoxButtons.YesNo))
                    UpdateDoda(true);
                else
                    UpdateDoda(false); //Called to cancel update and reload from disk.
            }

            if (updateIfilButton.Enabled)
            {
                // Ifil updates
                if (DialogResult.Yes == MessageBox.Show("Ifil has changed.\n\n" + "Do you want to save changes ?", "Warning", MessageBoxButtons.YesNo))
                    UpdateIfil(true);
                else
                    UpdateIfil(false); //Called to cancel update and reload from disk.
            }
        }

        /// <summary>
        /// The IFIL editor changes globalIfil in place through ref. OK marks the IFIL as unsaved
        /// and redraws the pane.
        /// </summary>
        private void editIFILToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IfilEditor ed = new IfilEditor();
            DialogResult ret = ed.ShowDialog(ref globalIfil);

            if (ret == DialogResult.OK)
            {
                updateIfilButton.Enabled = true;
                RefreshIfilPane();
            }
        }

        private void editSelectedIIDXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode curNode = ifilTreeView.SelectedNode;

            // Only tree nodes whose text begins with "IIDX" are handled. The node's position among
            // its siblings is used as the index into globalIfil.ix.
            if (curNode.Text.Substring(0, 4) == "IIDX")
            {
                IIDX_STRUCT iidx = globalIfil.ix[curNode.Index];
                IidxEditor ed = new IidxEditor();
                DialogResult ret = ed.ShowDialog(ref iidx);

                if (ret == DialogResult.OK)
                {
                    // The edited IIDX is stored back at its slot. The pane is then redrawn with
                    // that member selected, which is the one-based index + 1.
                    globalIfil.ix[curNode.Index] = iidx;
                    updateIfilButton.Enabled = true;
                    RefreshIfilPane(curNode.Index + 1);
                }
            }
        }

        /// <summary>
        /// Removes the selected IIDX node from the tree and the entry at its index from ix. dnumidx
        /// is decremented so the count follows the list.
        /// </summary>
        private void deleteSelectedIIDXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode curNode = ifilTreeView.SelectedNode;

            if (curNode.Text.Substring(0, 4) == "IIDX")
            {
                ifilTreeView.Nodes[0].Nodes.Remove(curNode);
                globalIfil.ix.RemoveAt(curNode.Index);
                globalIfil.dnumidx--;
                updateIfilButton.Enabled = true;
            }
        }

        private void insertNewIIDXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts a blank index with no segments and no names. iempchr is set to 32, the ASCII
            // space.
            IIDX_STRUCT iidx = new IIDX_STRUCT();

            iidx.iempchr = 32;
            iidx.ikeydup = 0;
            iidx.ikeylen = 0;
            iidx.ikeytyp = 0;
            iidx.inulkey = 0;
            iidx.inumseg = 0;
            iidx.ridxnam = "";
            iidx.aidxnam = "";
            List<ISEG_STRUCT> seglist = new List<ISEG_STRUCT>();
            iidx.seg= seglist;

            globalIfil.ix.Add(iidx);
            globalIfil.dnumidx++;
            // The placeholder label begins with "IIDX", so the edit and delete handlers accept the
            // new node.
            TreeNode node = new TreeNode("IIDX[?]");
            ifilTreeView.Nodes[0].Nodes.Add(node);
        }

        private void updateIfilButton_Click(object sender, EventArgs e)
        {
            UpdateIfil(true);
        }

        /// <summary>
        /// When saving, writes globalDodaArray through PutDoda with the resource-fork flag cleared.
        /// In both modes it then reloads the DODA from disk and clears the dirty mark.
        /// </summary>
        private void UpdateDoda(bool save)
        // bool save: True-> the DODA is saved, false the DODA is reloaded.
        // true in updateDodaButton_Click; false into CheckUpdates.
        {
            if (save)
            {
                try
                {
                    FILE_MODE tempMode = openMode;
                    tempMode &= ~FILE_MODE.OPEN_USE_RESOURCE_FORK;
                    veltalinFile.OpenFileWithResource(tempMode);

                    // Call PUTDODA
                    int ret = veltalinFile.PutDoda(globalDodaArray);

                    // A non-zero PutDoda result is only reported. The code carries on and reloads
                    // from disk, so the view then shows what the file holds.
                    if (ret != 0)
                    {
                        MessageBox.Show("PutDoda error: " + ret, "Error"); //'globalDodaArray' contains last Saved DODA
                    }
                    veltalinFile.CloseFileWithResource();
                }
                catch (VeltalinException ex)
                {
                    MessageBox.Show(ex.Message + "Error : " + ex.Error.ToString(), "Error");

                    if (veltalinFile.IsOpen)
                        veltalinFile.CloseFileWithResource();
                    // An exception returns early and skips the reload, so updateDodaButton stays
                    // enabled and the edits are kept.
                    return;
                }
                catch (Exception)
                {
                    MessageBox.Show("Unknown Error.\nCheck DODA validity", "Error");

                    if (veltalinFile.IsOpen)
                        veltalinFile.CloseFileWithResource();
                    return;
                }
            }

            try //Get DODA from fileName.
            {
                veltalinFile.OpenFile(openMode);
                globalDodaArray = veltalinFile.GetDodaArray();
                RefreshDodaView();
                veltalinFile.CloseFile();
            }
            catch (VeltalinException ex)
            {
                MessageBox.Show(ex.Message + "Error : " + ex.Error.ToString(), "Error");

                if (veltalinFile.IsOpen)
                    veltalinFile.CloseFile();
            }
            updateDodaButton.Enabled = false;
        }

        /// <summary>
        /// When saving, writes only the IFIL part through PutIFileXtd8. In both modes it then
        /// reloads globalIfil from disk, marks it valid, redraws the pane and clears the dirty
        /// mark.
        /// </summary>
        private void UpdateIfil(bool save)
        // bool save: True-> the IFIL is saved, false the IFIL is reloaded.
        // true in updateIfilButton_Click; false into CheckUpdates.
        {
            if (save)
            {
                try
                {
                    FILE_MODE tempMode = openMode;
                    tempMode &= ~FILE_MODE.OPEN_USE_RESOURCE_FORK;
                    // Clears OPEN_USE_RESOURCE_FORK from a copy of openMode, so openMode itself
                    // stays unchanged.
                    veltalinFile.OpenFile(tempMode);

                    //This is new option to only write IFIL part of FRH.
                    XCREBLK_STRUCT xblk = new XCREBLK_STRUCT();
                    xblk.splval = 1; // == PUTIFILE_ONLY flag.

                    // Call PutIFileXtd8 only to write IFIL.
                    int ret = veltalinFile.PutIFileXtd8(globalIfil, null, null, "", xblk);

                    // A non-zero result is only reported. The code continues to the reload below,
                    // so the pane then shows the IFIL as stored.
                    if (ret != 0)
                    {
                        MessageBox.Show("PutIfileXtd8 error: " + ret, "Error"); //'globalIfil' contains last Saved IFIL
                    }
                    veltalinFile.CloseFile();
                }
                catch (VeltalinException ex)
                {
                    MessageBox.Show(ex.Message + "Error : " + ex.Error.ToString(), "Error");

                    if (veltalinFile.IsOpen)
                        veltalinFile.CloseFile();
                    // An exception returns before the reload, so updateIfilButton stays enabled
                    // and the in-memory edits are kept.
                    return;
                }
                catch (Exception)
                {
                    MessageBox.Show("Unknown Error.\nCheck IFIL validity", "Error");

                    if (veltalinFile.IsOpen)
                        veltalinFile.CloseFile();
                    return;
                }
            }

            try // Get ifil member from fileName.
            {
                veltalinFile.OpenFile(openMode);
                globalIfil = veltalinFile.GetIfil();
                globalIfil.isValid = true;
                veltalinFile.CloseFile();
                RefreshIfilPane();
            }
            catch (VeltalinException ex)
            {
                MessageBox.Show(ex.Message + "Error : " + ex.Error.ToString(), "Error");

                if (veltalinFile.IsOpen)
                    veltalinFile.CloseFile();
            }
            updateIfilButton.Enabled = false;
        }

        /// <summary>
        /// This method edits the selected field
        /// </summary>
        private void editSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // On the IFIL tab the selected grid row indexes the segments of the IIDX shown, which
            // is ix[ifilSelectedMember - 1]. On any other tab the row indexes globalDodaArray.
            if (tabControl1.SelectedTab == dataIFILTabPage)
            {
                if (dataIsegGridView.SelectedRows.Count > 0)
                {
                    int row = dataIsegGridView.SelectedRows[0].Index;
                    IIDX_STRUCT iidx = globalIfil.ix[ifilSelectedMember - 1];
                    ISEG_STRUCT iseg = iidx.seg[row];
                    IsegEditor ed = new IsegEditor();
                    // The ISEG editor receives the DODA list along with the segment to edit.
                    DialogResult ret = ed.ShowDialog(ref iseg, globalDodaArray);

                    if (ret == DialogResult.OK)
                    {
                        // Writes the edited segment back into the list entry, marks the IFIL as
                        // unsaved, and redraws with the same member selected.
                        globalIfil.ix[ifilSelectedMember - 1].seg[row] = iseg;
                        updateIfilButton.Enabled = true;
                        RefreshIfilPane(ifilSelectedMember);
                    }
                }
            }
            else // tabControl1.SelectedTab == dataDODATabPage
            {
                if (dataDODAGridView.SelectedRows.Count > 0)
                {
                    DATOBJ_STRUCT doda = globalDodaArray[dataDODAGridView.SelectedRows[0].Index];
                    DodaEditor ed = new DodaEditor();
                    DialogResult ret = ed.ShowDialog(ref doda);

                    if (ret == DialogResult.OK)
                    {
                        // Writes the edited field back at the same row, marks the DODA as unsaved,
                        // and redraws the grid.
                        globalDodaArray[dataDODAGridView.SelectedRows[0].Index] = doda;
                        updateDodaButton.Enabled = true;
                        RefreshDodaView();
                    }
                }
            }
        }

        /// <summary>
        /// This method insert a field before the selected field
        /// </summary>
        private void insertBeforeSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == dataIFILTabPage)
            {
                // Member 0 is the IFIL node itself, which has no segments, so there is nowhere to
                // insert.
                if (ifilSelectedMember == 0)
                    return;
                IIDX_STRUCT iidx = globalIfil.ix[ifilSelectedMember - 1];
                // The new segment has all values at zero. It goes before the selected row, or at
                // the end if no row is selected.
                ISEG_STRUCT seg = new ISEG_STRUCT(0, 0, 0);

                if (dataIsegGridView.SelectedRows.Count > 0)
                {
                    int rowIndex = dataIsegGridView.SelectedRows[0].Index;
                    iidx.seg.Insert(rowIndex, seg);
                }
                else
                {
                    iidx.seg.Add(seg);
                }
                // inumseg is raised together with the list so that the count and the list length
                // stay equal.
                iidx.inumseg++;

                globalIfil.ix[ifilSelectedMember - 1] = iidx;
                RefreshIfilPane(ifilSelectedMember);
                updateIfilButton.Enabled = true;
            }
            else if (dataDODAGridView.SelectedRows.Count > 0) //dataDODATabPage
            {
                int rowIndex = dataDODAGridView.SelectedRows[0].Index;
                // The new DODA field is a one-byte BOOL named after its position. For example,
                // inserting before row 3 creates "Field_3".
                DATOBJ_STRUCT doda = new DATOBJ_STRUCT("Field_" + rowIndex.ToString(), FIELD_TYPE.BOOL, 1);
                globalDodaArray.Insert(rowIndex, doda);
                RefreshDodaView();
                updateDodaButton.Enabled = true;
            }
        }

        /// <summary>
        /// This method insert a field after the selected field
        /// </summary>
        private void insertAfterSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == dataIFILTabPage)
            {
                if (ifilSelectedMember == 0)
                    return;
                IIDX_STRUCT iidx = globalIfil.ix[ifilSelectedMember - 1];
                ISEG_STRUCT seg = new ISEG_STRUCT(0, 0, 0);

                if (dataIsegGridView.SelectedRows.Count > 0)
                {
                    int rowIndex = dataIsegGridView.SelectedRows[0].Index;
                    // Inserting at rowIndex + 1 places the segment just after the selected one.
                    // For example, with row 2 selected the new segment becomes row 3.
                    iidx.seg.Insert(rowIndex + 1, seg);
                }
                else
                {
                    iidx.seg.Add(seg);
                }
                iidx.inumseg++;

                globalIfil.ix[ifilSelectedMember - 1] = iidx;
                RefreshIfilPane(ifilSelectedMember);
                updateIfilButton.Enabled = true;
            }
            else if (dataDODAGridView.SelectedRows.Count > 0) //dataDODATabPage
            {
                int rowIndex = dataDODAGridView.SelectedRows[0].Index;
                // Here the name uses the position after the selected row. For example, with row 3
                // selected the new field is "Field_4".
                DATOBJ_STRUCT doda = new DATOBJ_STRUCT("Field_" + (rowIndex + 1).ToString(), FIELD_TYPE.BOOL, 1);
                globalDodaArray.Insert(rowIndex + 1, doda);
                RefreshDodaView();
                updateDodaButton.Enabled = true;
            }
        }

        /// <summary>
        /// This method deletes the selected field
        /// </summary>
        private void deleteSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == dataIFILTabPage)
            {

                if (dataIsegGridView.SelectedRows.Count > 0)
                {
                    // Removes the selected segment and lowers inumseg to match, then stores the
                    // IIDX back and marks the IFIL as unsaved.
                    int rowIndex = dataIsegGridView.SelectedRows[0].Index;
                    IIDX_STRUCT iidx = globalIfil.ix[ifilSelectedMember - 1];
                    iidx.seg.RemoveAt(rowIndex);
                    iidx.inumseg--;
                    globalIfil.ix[ifilSelectedMember - 1] = iidx;
                    RefreshIfilPane(ifilSelectedMember);
                    updateIfilButton.Enabled = true;
                }
            }
            else if (dataDODAGridView.SelectedRows.Count > 0) //dataDODATabPage
            {
                // Removes the selected field from globalDodaArray. The change stays in memory
                // until updateDodaButton saves it.
                int rowIndex = dataDODAGridView.SelectedRows[0].Index;
                globalDodaArray.RemoveAt(rowIndex);
                RefreshDodaView();
                updateDodaButton.Enabled = true;
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 0 == IFIL Node
            if (ifilSelectedMember == 0)
                editIFILToolStripMenuItem_Click(sender, e);
            else
                editSelectedIIDXToolStripMenuItem_Click(sender, e);
        }

        private void updateDodaButton_Click(object sender, EventArgs e)
        {
            UpdateDoda(true);
        }
        #endregion
    }

}
