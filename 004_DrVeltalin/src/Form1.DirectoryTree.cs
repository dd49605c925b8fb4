/*
 * Builds a tree of drives, folders and filtered files, loading each level one step ahead of what
 * is expanded, and turns the selection of a file node into an open, inspect and close cycle.
 * Selection maps a node's tree path to a file name: a superfile member becomes "host!member", and
 * an index member node gives a member number. The file is allocated and opened through the
 * session, and child nodes for superfile members or index members are added the first time. Every
 * pane is then refreshed, menus are set and the file is closed again; on failure the previous file
 * and node are restored. A node's image index also records what kind of node it is, so several
 * methods test ranges of the Images enum, and WalkNode keeps its progress in the shared counter
 * field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using TorraTra.Isam;
using TorraTra.Helper;

namespace DrVeltalin
{
    public partial class Form1 : Form, IPlugin
    {
        /// <summary>
        /// Fills node with sorted subfolder nodes and then sorted file nodes whose extension passes
        /// fileFilter. FillDirectoryTree calls it for each drive, and AddSubDirectories calls it
        /// for every child of a node being expanded, so each visible node's children are already
        /// loaded one level ahead.
        /// </summary>
        private void AddDirectories(TreeNode node)
        {
            // Find the directories inside this directory and then
            // add tree nodes to represent them.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(GetPathFromNode(node));// Cast the object as a directory info object.
                if (dir.Exists)
                {
                    List<string> dirList = new List<string>();

                    #region Show Directories
                    // A refused folder listing leaves this null, so the node gets no subfolders,
                    // but the file listing below is still tried.
                    DirectoryInfo[] dirInfoList = null;
                    try
                    {
                        dirInfoList = dir.GetDirectories(); // Use the directory info object to find subdirectories.
                    }
                    catch (UnauthorizedAccessException)		// Can't get array
                    {
                    }
                    if (dirInfoList != null)
                    {
                        // When showHiddenDir is set every entry passes; otherwise an entry needs
                        // the Directory attribute and must not be Hidden.
                        for (int i = 0; i < dirInfoList.Length; i++)
                        {
                            // Include hidden directories to the list of directories
                            if (showHiddenDir || (((dirInfoList[i].Attributes & FileAttributes.Directory) == FileAttributes.Directory) && ((dirInfoList[i].Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)))
                            {
                                string dirName = dirInfoList[i].Name;
                                // Skips the "." and ".." entries by name so they never become
                                // nodes.
                                if (!dirName.Equals(".") && !dirName.Equals(".."))
                                {
                                    dirList.Add(dirName);
                                }
                            }
                        }
                    }
                    // List.Sort uses the default string comparer, so names are ordered by the
                    // current culture rather than by the order the file system returns them.
                    dirList.Sort();

                    foreach (string dirName in dirList)
                    {
                        DirectoryNode subDir = new DirectoryNode(dirName, Images.CLSDIR);
                        node.Nodes.Add(subDir); // Add directories to the current node.
                    }
                    // The same list is reused for file names, so it is emptied here to keep folder
                    // names from showing up again as files.
                    dirList.Clear();
                    #endregion Show Directories

                    #region Show Files
                    // Entries are separated by ';' and trimmed later, so "dat; idx" gives "dat"
                    // and "idx"; an entry of "*" accepts every file.
                    string[] fileExtensions = fileFilter.Split(';');
                    FileInfo[] fileInfoList = null;
                    try
                    {
                        fileInfoList = dir.GetFiles(); // Use the directory info object to find files.
                    }
                    catch (UnauthorizedAccessException)		// Can't get array
                    {
                        // When files can't be listed, the folder gets image 2 (CLSDIRRED).
                        // BeforeExpand only swaps CLSDIR for OPNDIR, so the red image stays.
                        node.SelectedImageIndex = node.ImageIndex = 2;
                    }

                    if (fileInfoList != null)
                    {
                        for (int i = 0; i < fileInfoList.Length; i++)
                        {
                            // The name is lower-cased and stored that way as the node text, which
                            // is what lets the case-sensitive ".dat" and ".idx" checks in
                            // SetNodeColor match files named in upper case.
                            string fileName = fileInfoList[i].Name.ToLower();
                            int lastDot = fileName.LastIndexOf('.');
                            // The extension is the text after the last dot: "Cust.DAT" becomes
                            // "cust.dat", lastDot 4, Substring(5, 3) gives "dat". With no dot,
                            // lastDot is -1 and the whole name is used, so "readme" matches only
                            // an entry "readme" or "*".
                            string extension = fileName.Substring(lastDot+1, fileName.Length-lastDot-1);

                            foreach (string fileExtension in fileExtensions)
                            {
                                string fileExt = fileExtension.Trim();
                                if (extension.Equals(fileExt, StringComparison.CurrentCultureIgnoreCase) || fileExt == "*")
                                {
                                    dirList.Add(fileName);
                                    // Stops at the first matching filter entry so a file is added
                                    // once even if several entries match it.
                                    break;
                                }
                            }
                        }
                        dirList.Sort();
                        foreach (string fileName in dirList)
                        {
                            DirectoryNode subFile = new DirectoryNode(fileName, Images.FILE);
                            node.Nodes.Add(subFile); // Add files to the current node.
                            // Replaces the initial FILE image with the colour for the current open
                            // mode.
                            SetNodeColor(subFile);
                        }
                    }
                    #endregion Show Files
                }
            }
            catch (Exception ex)
            {
                // Any other failure, for example building the path or reading the folder, is shown
                // as a warning; nodes added before the failure stay in the tree.
                MessageBox.Show(ex.Message, "Warning");
            }
        }

        /// <summary>
        /// Tree node that records whether its children have had their own children loaded. The
        /// expand and collapse handlers cast every node to this type, so all nodes in directoryTree
        /// must be created as DirectoryNode.
        /// </summary>
        public class DirectoryNode : TreeNode
        {
            public DirectoryNode(string text) : base(text) { }

            /// <summary>
            /// Uses the same image for the normal and the selected state.
            /// </summary>
            public DirectoryNode(string text, Images ImageIndex) : base(text, (int)ImageIndex, (int)ImageIndex) { }

            /// <summary>
            /// Set by AddSubDirectories so that a repeated expansion does not load and duplicate
            /// the grandchildren.
            /// </summary>
            public bool SubDirectoriesAdded = false;
        }

        /// <summary>
        /// Values are image positions used as ImageIndex. Code tests ranges such as
        /// SPRFILE..SPRFILEYELLOW and SINDEX..SINDEXYELLOW, and treats 0 to 2 as folders, so each
        /// kind's four variants must stay contiguous and in this order.
        /// </summary>
        public enum Images
        {
            CLSDIR = 0,
            OPNDIR = 1,
            CLSDIRRED = 2,
            SPRFILE = 3,
            SPRFILERED = 4,
            SPRFILEGREEN = 5,
            SPRFILEYELLOW = 6,
            FILE = 7,
            FILERED = 8,
            FILEGREEN = 9,
            FILEYELLOW = 10,
            SINDEX = 11,
            SINDEXRED = 12,
            SINDEXGREEN = 13,
            SINDEXYELLOW = 14,
            INDEX = 15,
            INDEXRED = 16,
            INDEXGREEN = 17,
            INDEXYELLOW = 18,
        }

        /// <summary>
        /// Recolours every file-like node under all roots, so that existing colours follow the
        /// current openWithResource value.
        /// </summary>
        private void SetNodesColor()
        {
            foreach (TreeNode node in directoryTree.Nodes)
            {
                _SetNodesColor(node);
            }
        }

        private void _SetNodesColor(TreeNode node)
        {
            foreach (TreeNode tmpNode in node.Nodes)
            {
                // Indexes 0 to 2 are the three folder images, which are left as they are; the
                // recursion still descends into folders.
                if (tmpNode.ImageIndex > 2)
                {
                    SetNodeColor(tmpNode);
                }
                _SetNodesColor(tmpNode);
            }
        }

        /// <summary>
        /// Chooses a colour first by kind, from the image range, and then by node text. Example:
        /// "orders.idx" with openWithResource true gets INDEXRED (16), and without it INDEXGREEN
        /// (17). A "Member #n" node counts as an index file, and a node that failed to open
        /// (FILERED) is recoloured like any other file.
        /// </summary>
        private void SetNodeColor(TreeNode node)
        {
            if (openWithResource)
            {
                if (node.ImageIndex >= (int)Images.SPRFILE && node.ImageIndex <= (int)Images.SPRFILEYELLOW)
                {
                    // Open with resource and is a SUPERFILE
                    node.ImageIndex = (int)Images.SPRFILERED;
                    node.SelectedImageIndex = (int)Images.SPRFILERED;
                }
                else if (node.ImageIndex >= (int)Images.SINDEX && node.ImageIndex <= (int)Images.SINDEXYELLOW)
                {
                    // Open with resource and is an index
                    node.ImageIndex = (int)Images.SINDEXRED;
                    node.SelectedImageIndex = (int)Images.SINDEXRED;
                }
                else if (node.Text.EndsWith(".dat"))
                {
                    // Open with resource and is a .dat file
                    node.ImageIndex = (int)Images.FILEGREEN;
                    node.SelectedImageIndex = (int)Images.FILEGREEN;
                }
                else if (node.Text.EndsWith(".idx") || node.Text.StartsWith("Member #"))
                {
                    // Open with resource and is a .idx file
                    node.ImageIndex = (int)Images.INDEXRED;
                    node.SelectedImageIndex = (int)Images.INDEXRED;
                }
                else
                {
                    // Open with resource and is a normal file
                    node.ImageIndex = (int)Images.FILEYELLOW;
                    node.SelectedImageIndex = (int)Images.FILEYELLOW;
                }
            }
            else
            {
                if (node.ImageIndex >= (int)Images.SPRFILE && node.ImageIndex <= (int)Images.SPRFILEYELLOW)
                {
                    // Open without resource and is a SUPERFILE
                    node.ImageIndex = (int)Images.SPRFILEGREEN;
                    node.SelectedImageIndex = (int)Images.SPRFILEGREEN;
                }
                else if (node.ImageIndex >= (int)Images.SINDEX && node.ImageIndex <= (int)Images.SINDEXYELLOW)
                {
                    // Open without resource and is an index
                    node.ImageIndex = (int)Images.SINDEXGREEN;
                    node.SelectedImageIndex = (int)Images.SINDEXGREEN;
                }
                else if (node.Text.EndsWith(".dat"))
                {
                    // Open without resource and is a .dat file
                    node.ImageIndex = (int)Images.FILEGREEN;
                    node.SelectedImageIndex = (int)Images.FILEGREEN;
                }
                else if (node.Text.EndsWith(".idx") || node.Text.StartsWith("Member #"))
                {
                    // Open without resources and is a .idx file
                    node.ImageIndex = (int)Images.INDEXGREEN;
                    node.SelectedImageIndex = (int)Images.INDEXGREEN;
                }
                else
                {
                    // Open without resources and is a normal file
                    node.ImageIndex = (int)Images.FILEYELLOW;
                    node.SelectedImageIndex = (int)Images.FILEYELLOW;
                }
            }
        }

        /// <summary>
        /// Loads the grandchildren of node by calling AddDirectories on each child, so every child
        /// shown after the expansion can already show an expand glyph. File children yield nothing,
        /// because their path is not an existing folder.
        /// </summary>
        private void AddSubDirectories(DirectoryNode node)
        {
            // Add directories below to the selected node.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                AddDirectories(node.Nodes[i]);
            }
            // Set only after all children are filled; BeforeExpand checks this flag and skips the
            // load next time.
            node.SubDirectoriesAdded = true;
        }

        /// <summary>
        /// Swaps the closed-folder image for the open one and, on the first expansion only, loads
        /// the next level below the node.
        /// </summary>
        private void directoryTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Called before the node is expanded.  Fill in the directories below it, as required.
            DirectoryNode newSelected = (DirectoryNode)e.Node; // Cast the current node as directory node.
            // Only a plain closed folder changes image; red folders and superfile or index nodes
            // keep theirs.
            if (newSelected.ImageIndex == (int)Images.CLSDIR)
            {
                newSelected.SelectedImageIndex = (int)Images.OPNDIR;
                newSelected.ImageIndex = (int)Images.OPNDIR;
            }
            if (!newSelected.SubDirectoriesAdded)
            {
                // Add directories below the current node.
                AddSubDirectories(newSelected);
            }
        }

        /// <summary>
        /// Restores the closed-folder image. Loaded children are kept and the flag stays true, so
        /// folders created on disk later only appear after FillDirectoryTree rebuilds the tree.
        /// </summary>
        private void directoryTree_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            DirectoryNode newSelected = (DirectoryNode)e.Node; // Cast the current node as directory node.
            if (newSelected.ImageIndex == (int)Images.OPNDIR)
            {
                newSelected.SelectedImageIndex = (int)Images.CLSDIR;
                newSelected.ImageIndex = (int)Images.CLSDIR;
            }
        }

        /// <summary>
        /// Loads the selected file, or the file named in arg, and fills all inspection panes.
        /// Folder nodes only disable the file menus.
        /// </summary>
        private void directoryTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Marks that a selection is being processed; it is cleared after the file is loaded or
            // when allocation fails.
            selecting = true;
            #region preparing
            dataRecordsGridView.autoSize = true;
            CheckUpdates();

            Text = "Dr.c-tree - " + e.Node.Text;

            // The previous node and member are kept so that a failed open, or picking a data file,
            // can put them back.
            TreeNode oldTreeNode = currentTreeNode;
            currentTreeNode = e.Node;

            int oldMember = IndexMember;
            IsInternalIndex = false;
            predButton.Enabled = false;

            // Header descriptions are built once, on the first selection that finds the list
            // empty.
            if (HeaderDesc.Count == 0)
            {
                HeaderDescSetup();
            }

            IndexMember = 0;
            string oldFileName = fileName;

            #endregion preparing

            #region get the file name
            // Goes ahead when arg names a file, or when the node's image is not one of the three
            // folder images (0, 1, 2).
            if (arg != null ||
                (currentTreeNode.ImageIndex != (int)Images.CLSDIR && currentTreeNode.ImageIndex != (int)Images.OPNDIR && currentTreeNode.ImageIndex != (int)Images.CLSDIRRED))
            {
                indexToolStripComboBox.Items.Clear();
                indexToolStripComboBox.Text = "";
                indexToolStripComboBox2.Items.Clear();
                indexToolStripComboBox2.Text = "";

                #region get the filename
                if (arg == null)
                {
                    // FullPath joins node texts with the tree's path separator, so a file under
                    // root "C:" gives "C:\data\cust.dat".
                    fileName = e.Node.FullPath;
                    tableFileName = "";

                    // A child of a superfile is either its internal index or a member.
                    // "C:\data\host.sup\Internal Index" gives file "C:\data\host.sup" with
                    // IndexMember 1, while "C:\data\host.sup\cust" has its last '\' replaced to
                    // give "C:\data\host.sup!cust".
                    if (currentTreeNode.Parent.ImageIndex >= (int)Images.SPRFILE &&
                        currentTreeNode.Parent.ImageIndex <= (int)Images.SPRFILEYELLOW)
                    {
                        // Open with Resource when the parent node is a superfile
                        string s = e.Node.FullPath;
                        if (s.EndsWith("Internal Index"))
                        {
                            // clicked on the Internal Index label. 
                            int index = s.LastIndexOf('\\');
                            fileName = s.Substring(0,index);
                            IndexMember = 1;
                            IsInternalIndex = true;
                        }
                        else
                        {
                            // clicked on a member label.
                            int index = s.LastIndexOf('\\');
                            string str1 = s.Remove(index, 1);
                            s = str1.Insert(index, "!");
                            fileName = s;
                        }
                    }

                    // A child of an index node is a "Member #n" node. "C:\data\orders.idx\Member
                    // #3" sets IndexMember to 3 and fileName to "C:\data\orders.idx".
                    if (currentTreeNode.Parent.ImageIndex >= (int)Images.SINDEX &&
                        currentTreeNode.Parent.ImageIndex <= (int)Images.SINDEXYELLOW)
                    {
                        string s = e.Node.FullPath;
                        int index = s.LastIndexOf('#');
                        string strMember = s.Substring(index + 1, s.Length - index - 1);
                        IndexMember = Convert.ToInt32(strMember);

                        index = s.LastIndexOf('\\');
                        fileName = s.Substring(0, index);

                        // When that index is itself a superfile member, its path gets the same '!'
                        // form, for example "C:\data\host.sup!orders.idx".
                        if (currentTreeNode.Parent.Parent.ImageIndex >= (int)Images.SPRFILE &&
                            currentTreeNode.Parent.Parent.ImageIndex <= (int)Images.SPRFILEYELLOW)
                        {
                            // Open with Resource when the parent node is a superfile
                            s = fileName;
                            index = s.LastIndexOf('\\');
                            string str1 = s.Remove(index, 1);
                            s = str1.Insert(index, "!");
                            fileName = s;
                        }
                    }
                    // In data-file picking mode the selection only supplies tableFileName. The
                    // current file name and member are restored and nothing is opened, but
                    // currentTreeNode already points at the newly clicked node.
                    if (selectingDataFile)
                    {
                        tableFileName = fileName;
                        selectingDataFile = false;
                        ExpandNode(currentNode);
                        fileName = oldFileName;
                        IndexMember = oldMember;
                        return;
                    }
                }
                else
                {
                    // A file named by arg is opened directly, and arg is cleared so the next
                    // selection goes through the tree.
                    Text = "Dr. c-tree - " + arg;
                    fileName = arg;
                    arg = null;
                }
                #endregion get the filename

                // Kept so that the catch block below can restore the previous file object.
                if (veltalinFile != null)
                {
                    oldVeltalinFile = veltalinFile;
                }

                #region open and get infos about veltalinFile
                // res is set only on success and the catch returns, so the loop body runs once.
                bool res = false;
                // If AllocateVeltalinFile throws, the exception is reported and the previous node
                // is selected again.
                while (!res)
                {
                    try
                    {
                        veltalinFile = mySession.AllocateVeltalinFile(fileName, true);
                        res = true;
                    }
                    catch (VeltalinException cte)
                    {
                        ShowException(cte);
                        currentTreeNode = oldTreeNode;
                        directoryTree.SelectedNode = currentTreeNode;
                        selecting = false;
                        return;
                    }
                }
                try
                {
                    // The open mode chosen here must match the close used under "Closing file",
                    // which tests openWithResource the same way.
                    if (openWithResource == true)
                    {
                        veltalinFile.OpenFileWithResource(openMode);
                    }
                    else
                    {
                        veltalinFile.OpenFile(openMode);
                    }

                    // The first time a superfile host is opened (it has no children and no member
                    // was chosen), it gets an "Internal Index" node and one node per member. A
                    // null entry ends the member list.
                    if (veltalinFile.IsSuperfileHost && currentTreeNode.Nodes.Count == 0 && IndexMember == 0)
                    {
                        // add the internal index + the member as nodes
                        currentTreeNode.ImageIndex = (int)Images.SPRFILEGREEN;
                        currentTreeNode.SelectedImageIndex = (int)Images.SPRFILEGREEN;

                        // add internal index
                        DirectoryNode subDir = new DirectoryNode("Internal Index", Images.SINDEXGREEN);
                        currentTreeNode.Nodes.Add(subDir);

                        // add members
                        List<string> members = veltalinFile.GetSuperfileMembers();
                        foreach (string member in members)
                        {
                            if (member == null)
                            {
                                break;
                            }
                            subDir = new DirectoryNode(member, Images.FILEGREEN);
                            currentTreeNode.Nodes.Add(subDir);
                        }
                    }
                    else if (veltalinFile.IsIndex && currentTreeNode.Nodes.Count == 0 && IndexMember == 0)
                    {
                        // add if necessary the index members at the node list
                        int indexMembers = veltalinFile.NumberOfIndexMembers;

                        // An index with members gets "Member #1" to "Member #n" children, and
                        // their texts are parsed back into IndexMember on selection. Example: 2
                        // members gives two child nodes. With no members the node just gets the
                        // plain index image.
                        if (indexMembers > 0)
                        {
                            currentTreeNode.ImageIndex = (int)Images.SINDEXGREEN;
                            currentTreeNode.SelectedImageIndex = (int)Images.SINDEXGREEN;
                            for (int i = 1; i <= indexMembers; i++)
                            {
                                string member = "Member #" + i;
                                DirectoryNode subDir = new DirectoryNode(member, Images.INDEXGREEN);
                                currentTreeNode.Nodes.Add(subDir);
                            }
                        }
                        else
                        {
                            currentTreeNode.ImageIndex = (int)Images.INDEXGREEN;
                            currentTreeNode.SelectedImageIndex = (int)Images.INDEXGREEN;
                        }
                    }

                    #region retrehaving file's info
                    // Cleared on every selection so that an index or superfile never shows the
                    // DODA of the file selected before it.
                    globalDodaArray = null;
                    if (veltalinFile.IsIndex == false && veltalinFile.IsSuperfileHost == false)
                    {
                        try
                        {
                            globalIfil = veltalinFile.GetIfil();
                            globalIfil.isValid = true;
                        }
                        catch
                        {
                            // isValid records whether GetIfil succeeded; a failure leaves the
                            // earlier value in globalIfil but marks it invalid.
                            globalIfil.isValid = false;
                        }

                        try
                        {
                            // If this read fails, globalDodaArray stays null.
                            globalDodaArray = veltalinFile.GetDodaArray();
                        }
                        catch
                        {
                        }
                    }
                    #endregion collecting file's info

                    #region refresh grids
                    // The panes are cleared first and then refreshed while the file is still open;
                    // SetupRecordsPage reads IsOpen and record counts, so all of this must come
                    // before the close below.
                    ClearControls();
                    RefreshInfoView();
                    RefreshHeaderView();
                    RefreshXCreBlkView();
                    RefreshResourceView();
                    SetupRecordsPage();
                    toolStripStatusLabel2.Text = "Current File = " + fileName;

                    #region indexpane
                    // With openWithResource set, IndexMember is forced to 1, which replaces any
                    // member number taken from a "Member #n" node.
                    if (veltalinFile.IsIndex || openWithResource == true || IsInternalIndex)
                    {
                        if (openWithResource == true)
                        {
                            IndexMember = 1;
                        }
                        RefreshWalkTree();
                    }
                    #endregion indexpane

                    #region data pane - IFIL/DODA/RECORDS
                    if (veltalinFile.IsIndex == false && veltalinFile.IsSuperfileHost == false)
                    {
                        RefreshIfilPane();
                        RefreshConvMapView();
                        RefreshDodaView();
                        RefreshRecordsView();
                    }
                    #endregion data pane - IFIL/DODA/RECORDS
                    // The index toolbar and the second combo box are usable only when the file was
                    // opened with resources.
                    indexToolStrip.Enabled = indexToolStripComboBox2.Enabled = openWithResource;

                    #region Menu management
                    // Menus follow the file kind: superfile host, member ("!" in the name, as
                    // built above), index, or plain data file. compactRadio is set only in the
                    // first two branches and keeps its earlier value for the others.
                    if (veltalinFile.IsSuperfileHost == true)
                    {
                        inspectToolStripMenuItem.Enabled = false;
                        rebuildToolStripMenuItem.Enabled = true;
                        compactToolStripMenuItem.Enabled = false;
                        verifyIndexToolStripMenuItem.Enabled = false;
                        dumpStructureToolStripMenuItem.Enabled = false;
                        countRecordsToolStripMenuItem.Enabled = true;
                        compactRadio = false;
                    }
                    else if (veltalinFile.FileName.Contains("!"))
                    {
                        // superfile member
                        inspectToolStripMenuItem.Enabled = true;
                        rebuildToolStripMenuItem.Enabled = false;
                        compactToolStripMenuItem.Enabled = false;
                        verifyIndexToolStripMenuItem.Enabled = false;
                        dumpStructureToolStripMenuItem.Enabled = true;
                        countRecordsToolStripMenuItem.Enabled = true;
                        compactRadio = true;
                    }
                    else if (veltalinFile.IsIndex == true)
                    {
                        inspectToolStripMenuItem.Enabled = true;
                        rebuildToolStripMenuItem.Enabled = false;
                        compactToolStripMenuItem.Enabled = false;
                        verifyIndexToolStripMenuItem.Enabled = true;
                        dumpStructureToolStripMenuItem.Enabled = false;
                        countRecordsToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
                        inspectToolStripMenuItem.Enabled = true;
                        rebuildToolStripMenuItem.Enabled = true;
                        compactToolStripMenuItem.Enabled = true;
                        verifyIndexToolStripMenuItem.Enabled = false;
                        dumpStructureToolStripMenuItem.Enabled = true;
                        countRecordsToolStripMenuItem.Enabled = true;
                    }

                    #endregion Menu management

                    #region Closing file
                    if (openWithResource == true)
                    {
                        veltalinFile.CloseFileWithResource();
                    }
                    else
                    {
                        veltalinFile.CloseFile();
                    }
                    // After a successful load a plain file's image turns green; superfile and
                    // index images were already set above.
                    switch (currentTreeNode.ImageIndex)
                    {
                        case (int)Images.FILE:
                        case (int)Images.FILERED:
                        case (int)Images.FILEYELLOW:
                            currentTreeNode.ImageIndex = (int)Images.FILEGREEN;
                            currentTreeNode.SelectedImageIndex = (int)Images.FILEGREEN;
                            break;
                    }
                    #endregion Closing file
                    #endregion refresh
                }
                catch (VeltalinException cte)
                {
                    if (openWithResource)
                    {					// There was an error
                        // With resources, the message suggests opening again without them.
                        ShowException(cte, "Try to open in \"Open Without Resources\" mode");
                    }
                    else
                    {
                        ShowException(cte);
                    }
                    // Marks a plain file red, then restores the previous file and node. Setting
                    // SelectedNode to a different node raises AfterSelect again, so the previous
                    // file is loaded anew.
                    switch (currentTreeNode.ImageIndex)
                    {
                        case (int)Images.FILE:
                        case (int)Images.FILERED:
                        case (int)Images.FILEYELLOW:
                            currentTreeNode.ImageIndex = (int)Images.FILERED;
                            currentTreeNode.SelectedImageIndex = (int)Images.FILERED;
                            break;
                    }
                    veltalinFile = oldVeltalinFile;
                    currentTreeNode = oldTreeNode;
                    directoryTree.SelectedNode = currentTreeNode;
                }
                #endregion open and get infos about veltalinFile
                selecting = false;
            }
            else
            {
                // For folders, all file-specific menu items are disabled.
                inspectToolStripMenuItem.Enabled = false;
                rebuildToolStripMenuItem.Enabled = false;
                compactToolStripMenuItem.Enabled = false;
                verifyIndexToolStripMenuItem.Enabled = false;
                dumpStructureToolStripMenuItem.Enabled = false;
                countRecordsToolStripMenuItem.Enabled = false;
            }
            #endregion get the file name
        }

        /// <summary>
        /// Resets the records grid and its paging state: start at record 1, forward, more records
        /// available. Backward navigation is allowed only with resources and a recordsIndex above
        /// 0.
        /// </summary>
        private void SetupRecordsPage()
        {
            recordsRowChanged = false;
            dataRecordsGridView.CancelEdit();
            dataRecordsGridView.Rows.Clear();
            dataRecordsGridView.Columns.Clear();
            // Disabled first and then set again by the branch below, so an index file leaves it
            // off.
            recordsBindingNavigator.Enabled = false;
            if (veltalinFile.IsIndex == true)
            {
                recordsBindingNavigator.Enabled = false;
            }
            else
            {
                recordsBindingNavigator.Enabled = true;
                currentFirst = 1;
                noMoreRecords = false;
                forward = true;
                if (openWithResource == true && recordsIndex > 0)
                {
                    bindingNavigatorMovePreviousItem.Enabled = true;
                    bindingNavigatorMoveLastItem.Enabled = true;
                    bindingNavigatorPositionItem.Enabled = true;
                }
                else
                {
                    bindingNavigatorMovePreviousItem.Enabled = false;
                    bindingNavigatorMoveLastItem.Enabled = false;
                    bindingNavigatorPositionItem.Enabled = false;
                }
            }

            if (veltalinFile.IsOpen == true)
            {
                // Variable-length files show a count only with resources, taken from key entries;
                // otherwise the count stays 0. Example label: "of {120}".
                ulong recordQty = 0;
                if (veltalinFile.IsVariableLength)
                {
                    if (openWithResource == true)
                    {
                        recordQty = veltalinFile.NumberOfKeyEntries;
                    }
                }
                else
                {
                    recordQty = (ulong)veltalinFile.NumberOfRecords;
                }
                bindingNavigatorCountItem.Text = "of {" + recordQty + "}";
            }
        }

        /// <summary>
        /// Empties every info, header, IFIL, DODA, resource and index pane, and drops the held
        /// nodes so that treeViewPanel repaints empty.
        /// </summary>
        private void ClearControls()
        {
            dataInfoGridView.Rows.Clear();
            dataHeaderGridView.Rows.Clear();
            dataXCREblkGridView.Rows.Clear();
            ifilTreeView.Nodes.Clear();
            dataIfilGridView.Rows.Clear();
            dataIsegGridView.Rows.Clear();
            dataDODAGridView.Rows.Clear();
            resourceTreeView.Nodes.Clear();
            resourceStructRTB.Text = "";
            resourceDumpRTB.Text = "";
            dataConvMapGridView.Rows.Clear();
            indexHeaderDataGridView.Rows.Clear();
            indexKeyDataGridView.Rows.Clear();
            indexNodeDataGridView.Rows.Clear();
            indexToolStripComboBox.Items.Clear();
            indexToolStripComboBox.Text = "";
            indexToolStripComboBox2.Items.Clear();
            indexToolStripComboBox2.Text = "";
            nodes = null;

            treeViewPanel.Invalidate();
        }

        /// <summary>
        /// Rebuilds a file-system path from node texts, recursing up to the root node.
        /// </summary>
        private string GetPathFromNode(TreeNode node)
        {
            if (node.Parent == null)
            {
                // A root node is a drive name such as "C:". The separator makes it "C:\", because
                // Path.Combine("C:", "data") would give the drive-relative "C:data". A root that
                // is the separator itself ("/") is not doubled.
                return node.Text.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            }
            else
            {
                // Example: root "C:" becomes "C:\", and Path.Combine with "data" then "cust.dat"
                // gives "C:\data\cust.dat".
                return Path.Combine(GetPathFromNode(node.Parent), node.Text);
            }
        }

        /// <summary>
        /// Rebuilds the roots from the drive list: fixed drives always, network drives only with
        /// showNetwork, and removable or CD drives unless showHDOnly. Other drive types are
        /// skipped.
        /// </summary>
        private void FillDirectoryTree()
        {
            Cursor.Current = Cursors.WaitCursor;
            directoryTree.Nodes.Clear();
            DriveInfo[] dirInfoList = DriveInfo.GetDrives();
            foreach (DriveInfo dirInfo in dirInfoList)
            {
                DriveType dirType = dirInfo.DriveType;
                if (dirType == DriveType.Fixed ||
                    (dirType == DriveType.Network && showNetwork) ||
                    ((dirType == DriveType.Removable || dirType == DriveType.CDRom) && !showHDOnly))
                {
                    string Name = "";
                    // Names such as "D:\" are cut to "D:"; shorter names are kept as they are.
                    if (dirInfo.Name.Length > 2)
                    {
                        Name = dirInfo.Name.Substring(0, 2);
                    }
                    else
                    {
                        Name = dirInfo.Name;
                    }
                    DirectoryNode dirNode = new DirectoryNode(Name, Images.CLSDIR);
                    directoryTree.Nodes.Add(dirNode);
                    // Loads one level below each drive, so drives show an expand glyph before they
                    // are opened.
                    AddDirectories(dirNode);
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Finds the loaded node whose lower-cased FullPath equals path, which must already be
        /// lower case. The counter field holds how many path segments have been matched, so it must
        /// be 0 when the search starts at the roots. Only nodes already in the tree are searched.
        /// </summary>
        private TreeNode WalkNode(TreeNodeCollection nodes, string path)
        {
            string s = path;
            string[] paths = s.Split('\\');

            string fullpath = "";
            int n = 0;
            // Builds the prefix of segments 0..counter. For "c:\data\cust.dat", counter 0 gives
            // "c:", and after the root matches counter is 1, giving "c:\data".
            do 
            {
                if (n > 0)
                {
                    fullpath += '\\';
                }
                fullpath += paths[n].ToLower();
                n++;
            } while (n <= counter);

            TreeNode node = null;
            foreach (TreeNode n2 in nodes)
            {
                // A full match ends the search at once, before any prefix test.
                if (n2.FullPath.ToLower() == path)
                {
                    node = n2;
                    break;
                }
                // A prefix match moves counter on and descends into that node's children. A match
                // with no children is only scrolled into view, and the search goes on.
                if (n2.FullPath.ToLower() == fullpath)
                {
                    counter++;
                    if (n2.Nodes.Count == 0)
                    {
                        // if there is no child, then n2 is the expected node
                        n2.EnsureVisible();
                    }
                    if (n2.Nodes.Count > 0)
                    {
                        node = WalkNode(n2.Nodes, path);
                        if (node != null)
                        {
                            break;
                        }
                    }
                }
            }
            return node;
        }
    }
}
