/*
 * Fills the main form's read-only info tabs from the open file. These are general file facts, the
 * extended create block from a header, the head of the conversion map, and the IFIL or one of its
 * indexes. Each Refresh method clears its grid first and returns early when no file is open, so a
 * closed file leaves the tab empty. They share state: veltalinFile, openWithResource and
 * IndexMember choose which header is read, while globalIfil and globalDodaArray hold definitions
 * loaded elsewhere. RefreshIfilView also sets ifilSelectedMember and altseq for use after it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TorraTra.Helper;
using TorraTra.Isam;

namespace DrVeltalin
{
    public partial class Form1 : Form, IPlugin
    {
        #region fields

        private BeforeConnected beforeConnection;

        private VeltalinSession mySession;
        private VeltalinFile veltalinFile;
        private VeltalinFile oldVeltalinFile;
        /// <summary>
        /// The open file's IFIL; the Info and IFIL tabs show nothing from it unless its isValid
        /// flag is set.
        /// </summary>
        private IFIL_STRUCT globalIfil;
        /// <summary>
        /// Field definitions of the open data file; when null the Info tab omits the field count.
        /// </summary>
        private List<DATOBJ_STRUCT> globalDodaArray;
        private Nodes nodes;
        private Node currentNode;
        private TreeNode currentTreeNode;
        private RESOURCE_STRUCT resourceInfo;
        /// <summary>
        /// Collating sequence of the IIDX last shown, or null; the collating button is enabled only
        /// while this is set.
        /// </summary>
        private Int16[] altseq;

        private string arg;
        private string tempPath;
        private bool resetFlag;
        private bool showHiddenDir;
        private bool showNetwork;
        private bool allowUpdates;
        private bool selecting;
        private bool selectingDataFile;
        private bool IsInternalIndex;
        private int counter;

        /// <summary>
        /// Read by Inspect, which opens the same file the same way.
        /// </summary>
        internal bool openWithResource;

        /// <summary>
        /// The index member shown: 0 is the file itself, members count from 1.
        /// </summary>
        internal int IndexMember;

        /// <summary>
        /// The key of the index grid's current row, offered to Find Key.
        /// </summary>
        internal string currentKey = "";

        /// <summary>
        /// Set while Nodes fills the key grid, so its RowEnter doesn't select a node.
        /// </summary>
        internal bool updatingInxedGrid;

        private int ifilSelectedMember;

        private DataGridViewCell clickedCell;
        private int recordsGridClickedColumn = -1;
        private int recordsIndex;
        private bool recordsRowChanged;
        private bool recordInError;
        private bool loadingRows;
        private bool noMoreRecords;
        private int gotoRecord;
        private ulong gotoRecordOffset;

        #endregion fields

        /// <summary>
        /// A full path in the form of the directory tree's FullPath: the drive as FillDirectoryTree
        /// names it ("C:", or "/"), then the folders and the file joined by the tree's '\\'.
        /// </summary>
        private string TreePath(string path)
        {
            // Example: "C:\\Data\\a.dat" has root "C:\\", longer than 2, so drive is "C:" and rest
            // "Data\\a.dat", giving "C:\\Data\\a.dat"; on a "/" root the drive stays "/", so
            // "/home/x" gives "/\\home\\x".
            string root = Path.GetPathRoot(path);
            string drive = root.Length > 2 ? root.Substring(0, 2) : root;
            string rest = path.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '\\');
            // A path that is only a root yields the bare drive, with no trailing separator.
            return rest.Length > 0 ? drive + '\\' + rest : drive;
        }

        #region INFO_TAB

        private void RefreshInfoView()
        {
            dataInfoGridView.Rows.Clear();

            // Rows were already cleared, so a missing or closed file leaves an empty grid rather
            // than stale rows.
            if (veltalinFile == null || !veltalinFile.IsOpen)
                return;

            AddInfoRow("File Name", veltalinFile.FileName);
            AddInfoRow("File Number", veltalinFile.FileNumber.ToString());

            string type;
            // Order decides the label: a superfile host is reported as such even if it also
            // reports as index, and the length checks apply only to non-index files.
            if (veltalinFile.IsSuperfileHost)
                type = "Superfile host";
            else if (veltalinFile.IsIndex)
                type = "Index file";
            else if (veltalinFile.IsVariableLength)
                type = "Variable length data file";
            else
                type = "Fixed length data file";
            AddInfoRow("File Type", type);
            AddInfoRow("Huge File (8 byte offsets)", veltalinFile.IsHuge ? "Yes" : "No");
            AddInfoRow("Opened With Resources", openWithResource ? "Yes" : "No");
            // Enum ToString gives the name of the openMode value, or its number when no name
            // matches.
            AddInfoRow("Open Mode", ((FILE_MODE_DISPLAY)openMode).ToString());

            // Index files show key counts, plain data files show record and definition counts, and
            // superfile hosts list their members, one row each with an empty item cell.
            if (veltalinFile.IsIndex)
            {
                AddInfoRow("Index Members", veltalinFile.NumberOfIndexMembers.ToString());
                AddInfoRow("Key Entries", veltalinFile.NumberOfKeyEntries.ToString());
            }
            else if (!veltalinFile.IsSuperfileHost)
            {
                AddInfoRow("Record Length", veltalinFile.RecordLength.ToString());
                AddInfoRow("Number of Records", veltalinFile.NumberOfRecords.ToString());
                // The index count comes from the IFIL, so it is shown only when one was loaded.
                if (globalIfil.isValid)
                    AddInfoRow("Number of Indices", globalIfil.dnumidx.ToString());
                if (globalDodaArray != null)
                    AddInfoRow("Number of Fields", globalDodaArray.Count.ToString());
            }
            else
            {
                List<string> members = veltalinFile.GetSuperfileMembers();
                AddInfoRow("Superfile Members", members.Count.ToString());
                foreach (string member in members)
                    AddInfoRow("", member);
            }
        }

        private void AddInfoRow(string item, string value)
        {
            dataInfoGridView.Rows.Add(new object[] { item, value });
        }

        #endregion INFO_TAB

        #region XCREBLK_TAB

        /// <summary>
        /// The extended create block a file was made with, as its header keeps it.
        /// </summary>
        private void RefreshXCreBlkView()
        {
            dataXCREblkGridView.Rows.Clear();

            if (veltalinFile == null || !veltalinFile.IsOpen)
                return;

            // With resources the header of member 0, the file itself, is read whatever member is
            // shown; otherwise the header of the shown index member.
            HEADER_STRUCT hs = veltalinFile.GetHeader(openWithResource ? 0 : IndexMember);

            AddXCreBlkRow("x8mode", (uint)hs.flmode2, "flmode2");
            // Get64 joins the two header words into one 64-bit value; the last argument only picks
            // the description text.
            AddXCreBlkRow("segsiz", veltalinFile.Get64(hs.segsiz2, hs.segsiz1), "segsiz1");
            AddXCreBlkRow("mxfilz", veltalinFile.Get64(hs.mxfilz2, hs.mxfilz1), "mxfilz2");
            AddXCreBlkRow("fxtsiz", (uint)hs.fxtsiz, "fxtsiz");
            AddXCreBlkRow("lxtsiz", (uint)hs.lxtsiz, "lxtsiz");
            AddXCreBlkRow("segmax", (uint)hs.segmax, "segmax");
            AddXCreBlkRow("dskful", hs.dskful, "dskful");
            AddXCreBlkRow("prtkey", (uint)hs.prtkey, "prtkey");
        }

        /// <summary>
        /// Each value is shown twice, for example 4096 as "0x1000" and "4096".
        /// </summary>
        private void AddXCreBlkRow(string name, ulong value, string headerField)
        {
            string description = "";
            // On a missing key TryGetValue sets description to null, so the description cell is
            // blank.
            HeaderDesc.TryGetValue(headerField, out description);
            dataXCREblkGridView.Rows.Add(new object[] {
                name, "0x" + value.ToString("X"), value.ToString(), description });
        }

        #endregion XCREBLK_TAB

        #region CONVMAP_TAB

        /// <summary>
        /// The head of the record's conversion (schema) map: a CONVMAP_STRUCT at its start.
        /// </summary>
        private void RefreshConvMapView()
        {
            dataConvMapGridView.Rows.Clear();

            if (veltalinFile == null || !veltalinFile.IsOpen)
                return;

            // Any nonzero result is taken as failure and leaves the tab empty; SchemaMap is read
            // only after a zero return.
            if (veltalinFile.GetSchemaMap() != 0)
                return;

            byte[] map = veltalinFile.SchemaMap;
            // The head needs 16 bytes: four one-byte fields at offsets 0 to 3, then three Int32 at
            // 4, 8 and 12.
            if (map == null || map.Length < 16)
                return;

            CONVMAP_STRUCT cm = new CONVMAP_STRUCT();
            cm.flavor = (sbyte)map[0];
            cm.align = (sbyte)map[1];
            cm.flddelm = (sbyte)map[2];
            cm.padding = (sbyte)map[3];
            // BitConverter reads in the machine's byte order.
            cm.maplen = BitConverter.ToInt32(map, 4);
            cm.nbrflds = BitConverter.ToInt32(map, 8);
            cm.nbrblks = BitConverter.ToInt32(map, 12);

            // Casting back to byte keeps the hex at two digits: sbyte -1 becomes 255 and shows
            // "0xFF", where passed as int it would print "0xFFFFFFFF".
            AddConvMapRow("flavor", (byte)cm.flavor, 2);
            AddConvMapRow("align", (byte)cm.align, 2);
            AddConvMapRow("flddelm", (byte)cm.flddelm, 2);
            AddConvMapRow("padding", (byte)cm.padding, 2);
            AddConvMapRow("maplen", cm.maplen, 8);
            AddConvMapRow("nbrflds", cm.nbrflds, 8);
            AddConvMapRow("nbrblks", cm.nbrblks, 8);
        }

        /// <summary>
        /// digits pads the hex, so maplen 40 with 8 digits shows "0x00000028".
        /// </summary>
        private void AddConvMapRow(string name, int value, int digits)
        {
            dataConvMapGridView.Rows.Add(new object[] {
                name, "0x" + value.ToString("X" + digits), value.ToString() });
        }

        #endregion CONVMAP_TAB

        #region IFIL_TAB

        /// <summary>
        /// Shows the IFIL (root node) or one IIDX with its segments; ifilSelectedMember keeps which
        /// (0 the IFIL, n the IIDX n-1) for the edit menus.
        /// </summary>
        private void RefreshIfilView(TreeNode node)
        {
            dataIfilGridView.Rows.Clear();
            dataIsegGridView.Rows.Clear();
            // Reset before any early return, so a sequence from an earlier index is never offered
            // for a node that has none.
            altseq = null;
            viewCollatingButton.Enabled = false;

            if (node == null || !globalIfil.isValid)
                return;

            // The root node stands for the IFIL; its children follow the IIDX order, so child i
            // shows ix[i].
            if (node.Parent == null)
            {
                ifilSelectedMember = 0;
                IFIL_STRUCT ifil = globalIfil;
                AddIfilRow("pfilnam", ifil.pfilnam, "file name (w/o ext)");
                AddIfilRow("dfilno", ifil.dfilno.ToString(), "data file number");
                AddIfilRow("dreclen", ifil.dreclen.ToString(), "data record length");
                AddIfilRow("dxtdsiz", ifil.dxtdsiz.ToString(), "data file ext size");
                // The mode as four hex digits followed by its FILE_MODE_DISPLAY name passed
                // through StripUnderscore.
                AddIfilRow("dfilmod", "0x" + ((int)ifil.dfilmod).ToString("X4") + "  " + StripUnderscore(((FILE_MODE_DISPLAY)ifil.dfilmod).ToString()), "data file mode");
                AddIfilRow("dnumidx", ifil.dnumidx.ToString(), "number of indices");
                AddIfilRow("ixtdsiz", ifil.ixtdsiz.ToString(), "index file ext size");
                AddIfilRow("ifilmod", "0x" + ((int)ifil.ifilmod).ToString("X4") + "  " + StripUnderscore(((FILE_MODE_DISPLAY)ifil.ifilmod).ToString()), "index file mode");
                AddIfilRow("rfstfld", ifil.rfstfld, "r-tree 1st fld name");
                AddIfilRow("rlstfld", ifil.rlstfld, "r-tree last fld name");
                AddIfilRow("tfilno", ifil.tfilno.ToString(), "temporary file number");
            }
            else
            {
                // Set before the bounds check, so it reflects the selected node even when no IIDX
                // is shown.
                ifilSelectedMember = node.Index + 1;
                // A child node with no matching IIDX leaves both grids empty.
                if (node.Index >= globalIfil.ix.Count)
                    return;

                IIDX_STRUCT iidx = globalIfil.ix[node.Index];
                AddIfilRow("ikeylen", iidx.ikeylen.ToString(), "key length");
                AddIfilRow("ikeytyp", "0x" + ((int)iidx.ikeytyp).ToString("X2") + "  " + StripUnderscore(iidx.ikeytyp.ToString()), "key type");
                AddIfilRow("ikeydup", iidx.ikeydup.ToString(), "duplicate flag");
                AddIfilRow("inulkey", iidx.inulkey.ToString(), "null key flag");
                AddIfilRow("iempchr", iidx.iempchr.ToString(), "empty character");
                AddIfilRow("inumseg", iidx.inumseg.ToString(), "number of segments");
                AddIfilRow("ridxnam", iidx.ridxnam, "r-tree symbolic name");
                AddIfilRow("aidxnam", iidx.aidxnam, "file name of the index");
                AddIfilRow("altseq", iidx.altseq != null ? "present" : "none", "alternate collating sequence");

                if (iidx.seg != null)
                {
                    int i = 0;
                    foreach (ISEG_STRUCT seg in iidx.seg)
                    {
                        // One row per segment numbered from 0; the mode number is padded to three
                        // characters, so segmode 4 reads "(   4 )  " followed by its name.
                        dataIsegGridView.Rows.Add(new object[] {
                            i++, seg.soffset, seg.slength,
                            "( " + ((int)seg.segmode).ToString().PadLeft(3, ' ') + " )  " + StripUnderscore(seg.segmode.ToString()) });
                    }
                }

                // Kept for the collating button, which is enabled only when this index has a
                // sequence.
                altseq = iidx.altseq;
                viewCollatingButton.Enabled = altseq != null;
            }
        }

        private void AddIfilRow(string name, string value, string description)
        {
            dataIfilGridView.Rows.Add(new object[] { name, value, description });
        }

        #endregion IFIL_TAB
    }
}
