/*
 * Backs the main window's start-up, shutdown and much of its event handling. The args constructor
 * reads the command line. Load restores window placement from application settings and viewing
 * options from the per-user registry key. Shown creates a random temporary directory for the
 * session's logs and temp files, fills the directory tree and selects any file named on the
 * command line. The filter and view menu handlers write their choices back to the same registry
 * key, then refresh or rebuild the tree. Selecting a resource decodes its raw bytes into labelled
 * fields through AppendBytes, which advances a shared position; the index pane keeps nodes,
 * currentNode and currentKey in step across clicks, grid rows and the find-key and jump dialogs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using TorraTra.Helper;

using TorraTra.Isam;

namespace DrVeltalin
{
    ///
    /// <summary>
    /// Main Window of Dr. c-tree
    /// </summary>
    ///
    public partial class Form1 : Form, IPlugin
    {
        #region fields

        /// <summary>
        /// Starts true, so the tree shows fixed disks only until a ShowHDOnly registry value or the
        /// menu toggle changes it.
        /// </summary>
        private bool showHDOnly = true;
        private bool compactRadio = true;
        private bool forward = true;

        private int blockSize = 100;
        private ulong currentFirst = 1;
        /// <summary>
        /// Semicolon-separated extension list. Load replaces it with the FileFilter registry value
        /// and the filter dialog replaces it with whatever text the user enters, unchecked.
        /// </summary>
        private string fileFilter = "dat;idx;fdd";
        private string fileName = "";
        private string tableFileName = "";
        private DataGridViewTriState wrap = DataGridViewTriState.False;
        /// <summary>
        /// Mode handed to OpenFile and OpenFileWithResource when find-key opens the file; only the
        /// open-mode dialog changes it.
        /// </summary>
        private FILE_MODE openMode = FILE_MODE.READFIL;
        /// <summary>
        /// Latin-1 maps every byte 0-255 to the character with the same code, so byte data
        /// round-trips through strings without loss.
        /// </summary>
        private Encoding iso = Encoding.GetEncoding("iso-8859-1");

        #endregion fields

        private Dictionary<string, string> HeaderDesc = new Dictionary<string, string>();


        #region constructors

        /// <summary>
        /// This constructor does not call InitializeComponent, so none of the form's controls exist
        /// when it is used; the args constructor builds the UI.
        /// </summary>
        public Form1()
        {
        }

        /// <summary>
        /// Each "-reset" sets resetFlag and every other argument overwrites arg, so the last
        /// non-flag argument wins; for { "a.dat", "-reset" } arg is "a.dat" and resetFlag is true.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();

            if (args.Length > 0)
            {

                foreach (string s in args)
                {
                    if (s == "-reset")
                        resetFlag = true;
                    else arg = s;
                }
            }
        }

        #endregion constructors

        #region event handlers

        /// <summary>
        /// Runs before the form is first shown. It clears the tree, builds the tools menu, restores
        /// placement unless -reset was given, then applies the saved registry options before
        /// positioning the tool strips.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            this.directoryTree.Nodes.Clear();

            SetToolsMenu();

            if (!resetFlag)
            {
                try
                {
                    // Reload rereads the persisted settings. If reading them or applying location
                    // and size throws, only the index strip is placed and the form keeps its
                    // designer geometry.
                    DrVeltalin.Properties.Settings.Default.Reload();
                    this.Location = DrVeltalin.Properties.Settings.Default.form_Location;
                    this.Size = DrVeltalin.Properties.Settings.Default.form_Size;
                }
                catch
                {
                    this.indexToolStrip.Location = new System.Drawing.Point(400, 0);
                }
            }

            // Opened read-only; when the key does not exist yet, every option keeps its field
            // default.
            RegistryKey r = Registry.CurrentUser.OpenSubKey(@"Software\TorraTra\DrVeltalin");

            if (r != null)
            {
                object o = r.GetValue("FileFilter");

                if (o != null)
                {
                    // The cast assumes a string value, which is what the filter dialog stores.
                    fileFilter = (string)o;
                }

                o = r.GetValue("ShowHiddenDir");

                if (o != null)
                {
                    // The toggle handlers pass a bool to SetValue, which stores its string form,
                    // so "True" and "False" are the only values expected here.
                    showHiddenDir = ((string)o == "True");
                    showHiddenDirectoriesToolStripMenuItem.Checked = showHiddenDir;
                }

                o = r.GetValue("ShowHDOnly");

                if (o != null)
                {
                    showHDOnly = ((string)o == "True");
                    showFixedDiskOnlyToolStripMenuItem.Checked = showHDOnly;
                }

                o = r.GetValue("ShowNetwork");

                if (o != null)
                {
                    showNetwork = ((string)o == "True");
                    showNetworkToolStripMenuItem.Checked = showNetwork;
                }

                o = r.GetValue("OpenWithResource");

                if (o != null)
                {
                    openWithResource = ((string)o == "True");
                    openResToolStripButton.Checked = openWithResource;
                }

            }

            // The index strip is placed while visible and then hidden;
            // tabControl1_SelectedIndexChanged shows it again only on the index tab.
            this.indexToolStrip.Visible = true;
            this.indexToolStrip.Location = new System.Drawing.Point(400, 0);
            this.indexToolStrip.Visible = false;

            this.recordsBindingNavigator.Visible = false;
            this.recordsBindingNavigator.Location = new System.Drawing.Point(200, 0);
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            
            // Every navigator item is enabled first so that only the add and delete buttons end up
            // disabled and records cannot be added or removed from the navigator.
            foreach (ToolStripItem item in this.recordsBindingNavigator.Items)
                item.Enabled = true;

            bindingNavigatorAddNewItem.Enabled = false;
            bindingNavigatorDeleteItem.Enabled = false;
        }


        /// <summary>
        /// Runs once the window is on screen. DoEvents lets it finish painting before the session
        /// set-up and tree fill, which may take a while.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();

            this.dataRecordsGridView.loading = true;
            
            // A random name under the system temp folder keeps each instance's files apart.
            // FormClosing deletes this directory recursively.
            tempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            try
            {
                // If creation fails the error is only reported; start-up continues and the session
                // is still pointed at this path.
                Directory.CreateDirectory(tempPath);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message,"Error");
            }

            // The log path is set on the session type before the instance is constructed, and it
            // gets a trailing backslash because it is used as a directory prefix.
            VeltalinSession.SetLogFilesPath(tempPath + "\\", LOG_MODE.TEMPORARY);

            mySession = new VeltalinSession();
            mySession.SetTempPath(tempPath + "\\");

            FillDirectoryTree();

            // now check to see if we were given a file to open
            //		and if we do then traverse the tree to find it
            if (arg != null)
            {
                // A relative argument is resolved against the current directory so the tree walk
                // can match it from a drive root.
                if (!Path.IsPathRooted(arg))
                    arg = Path.GetFullPath(arg);

                // Reset before each WalkNode call.
                counter = 0;

                TreeNode n = WalkNode(this.directoryTree.Nodes,
                    TreePath(arg).ToLower());

                // Cleared so the command-line file is looked up only this once.
                arg = null;

                if (n != null)
                {
                    this.directoryTree.SelectedNode = n;
                }
            }

            // Updates can be switched on from the menu, but the grid starts read-only.
            this.allowUpdatesToolStripMenuItem.Enabled = true;
            
            this.dataRecordsGridView.ReadOnly = true;
            
        }



        /// <summary>
        /// ExternalTools fills the Tools drop-down, and each resulting item gets newTool_Click,
        /// which launches a program named after the item's text.
        /// </summary>
        void SetToolsMenu()
        {
            // get the menus info...
            ExternalTools et = new ExternalTools();

            // put the menus in the drop-down
            et.SetMenu(this.toolsToolStripMenuItem);

            // re-connect the event handlers
            foreach (ToolStripMenuItem tsmi in this.toolsToolStripMenuItem.DropDownItems)
            {
                // Items added to the drop-down after this loop do not get the handler.
                tsmi.Click += new EventHandler(this.newTool_Click);
            }
        }



        /// <summary>
        /// The program name is the menu text plus ".exe"; an item "Notepad" starts "Notepad.exe",
        /// which Process.Start resolves like the shell does, including the search path.
        /// </summary>
        void newTool_Click(object sender, EventArgs e)
        {
            // Preset so the error box still names something if the cast or the text lookup throws.
            string msg = "unknown";

            try
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

                msg = tsmi.Text + ".exe";

                System.Diagnostics.Process.Start(msg);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Cannot Start " + msg + "\n\n" +
                    ex.Message, "Error");
            }
        }



        /// <summary>
        /// Does not touch veltalinFile, so it can report errors when no file object exists. The
        /// error code is added only when non-zero.
        /// </summary>
        private void ShowException(TorraTra.Isam.VeltalinException ex,
            string msg)
        {
            if (ex.Error != 0)
                msg += " Error = " + ex.Error;

            if (ex.Message != null)
            {
                msg += "\n\n" + ex.Message;
            }

            MessageBox.Show(msg, "Error");
        }


        /// <summary>
        /// Also appends the file object's own error fields, so it needs veltalinFile to be
        /// non-null.
        /// </summary>
        private void ShowException(TorraTra.Isam.VeltalinException ex)
        {
            string msg = "";

            if (ex.Error != 0)
                msg += " Error = " + ex.Error;

            if (ex.Message != null)
            {
                msg += "\n\n" + ex.Message;
            }

            msg += "\n\nUerrCod = " + veltalinFile.Uerr_Cod;
            msg += "   IsamErr = " + veltalinFile.Isam_Err;
            msg += "   IsamFil = " + veltalinFile.Isam_Fil;
            msg += "   SysIoCod = " + veltalinFile.SysIoCod;

            // For this user error code, a hint is added to the message.
            if (veltalinFile.Uerr_Cod == 920)
                msg += "\nMaybe you have this File Opened in another tool?";


            MessageBox.Show(msg, "Error");
        }

        /// <summary>
        /// CheckUpdates runs first, while the file and session are still usable.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            CheckUpdates();

            // Placement is saved only when not minimized, since a minimized window reports an
            // off-screen location that would be restored on the next start.
            if (this.WindowState != FormWindowState.Minimized)
            {
                try
                {
                    DrVeltalin.Properties.Settings.Default.form_Location = this.Location;
                    DrVeltalin.Properties.Settings.Default.form_Size = this.Size;
                    // Any failure to save settings is ignored so it cannot block closing.
                    DrVeltalin.Properties.Settings.Default.Save();
                }
                catch
                {
                }
            }

            try
            {
                // The session is closed before its temp directory is deleted because the session's
                // log and temp files live there.
                if (mySession != null)
                    mySession.Close();

                if (tempPath != null)
                    Directory.Delete(tempPath, true);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
                // If clean-up fails, the error is shown and the process ends with exit code 1.
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Chooses a layout by the text of the resource's root node and decodes st.info field by
        /// field. Every known layout starts with Rtype (4 bytes), Rtnum (4 bytes) and an 8-byte
        /// Rname, so the data after the header starts at offset 16.
        /// </summary>
        private void ShowResourceStruct(TreeNode rootNode, RESOURCE_STRUCT st)
        {
            byte[] bytes = st.info;
            StringBuilder text = new StringBuilder(1024);
            int pos = 0;

            if (rootNode.Text == "FC!DPAD")
            {   // Pad resource
                text.Append("Rtype:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRtnum:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRname:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(string), 8);

                text.Append("\nVersion:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\n\n");

                text.Append("High:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));

                text.Append("\nLow:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));

                text.Append("\nPadchar:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Int32));

                text.Append("\nDlmchar:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Int32));
   
                this.resourceStructRTB.Text = text.ToString();                
            }
            else if (rootNode.Text == "FC!DFLD")
            {   // Fields resource
                // The capacity estimate allows about 100 characters per field plus 100 for the
                // header.
                int fieldCount = veltalinFile.NumberOfFields;
                int size = 100 + (fieldCount * 100);
                text = new StringBuilder(size);

                text.Append("Rtype:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRtnum:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRname:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(string), 8);

                text.Append("\nVersion:\t\t");
                // The version is taken from the single byte at offset 16 before AppendBytes
                // consumes the four-byte field, and that byte value drives the layout choices
                // below.
                UInt32 version = bytes[pos];
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));

                text.Append("\n\n----- Fields data -----");

                // Labels in the output start at 3 for versions 2 and up; for lower versions they
                // start at 0 and nothing is skipped.
                int fieldOffset = 0;

                // user fields begins at index 3
                if (version == 2)
                {
                    fieldOffset = 3;
                    // Version 2 has a 64-byte block between the header and the field entries.
                    pos += 64; // 4 length bytes + 60 (5 fields x (8 char name + 4byte uint)
                }
                else if (version >= 3)
                {
                    fieldOffset = 3;
                }
              
                
                // Runs fieldCount - 3 times, so with 5 fields it prints Field[3] and Field[4].
                // Every entry is consumed as 32 bytes: 6 read + 26 skipped, 8 + 24 for version 4,
                // and 8 + 4 + 20 for version 5 and up.
                for (int i = 0; i < fieldCount - 3; i++)
                {
                    text.Append("\n\nField[" + fieldOffset + "] data:\t\t");
                    text.Append("\nNull Flag:\t\t");
                    this.AppendBytes(ref text, bytes, ref pos, typeof(Int16));
                    text.Append("\nPrecision:\t\t");
                    this.AppendBytes(ref text, bytes, ref pos, typeof(Int16));
                    text.Append("\nScale:\t\t");
                    this.AppendBytes(ref text, bytes, ref pos, typeof(Int16));
                    if (version >= 4)
                    {   // binary flag
                        text.Append("\nBinFlag:\t\t");
                        this.AppendBytes(ref text, bytes, ref pos, typeof(Int16));

                        if (version >= 5)
                        {   // blank default values
                            text.Append("\nDefLen:\t\t");
                            this.AppendBytes(ref text, bytes, ref pos, typeof(Int32));
                            pos += 20; // skip to the beginning of the next FLDINFO entry
                        }
                        else
                            pos += 24;
                    }
                    else
                        pos += 26;

                    fieldOffset++;
                }

                this.resourceStructRTB.Text = text.ToString();
                
            }
            else if (rootNode.Text == "FC!COBF")
            {
                // Only the header and a one-byte sign setting are decoded for this resource.
                text.Append("Rtype:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRtnum:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRname:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(string), 8);

                text.Append("\n\nCobol Sign:\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Byte));


                this.resourceStructRTB.Text = text.ToString();
            }
            else if (rootNode.Text == "FC!COBN")
            {
                text.Append("Rtype:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRtnum:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRname:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(string), 8);

                text.Append("\n\nMax Record Len:\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Int32));
                text.Append("\nBlocking Factor:\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Int32));
                text.Append("\nPreallocation:\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Int32));
                text.Append("\nExtension:\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Int32));
                text.Append("\nCompress:\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(Byte));
                text.Append("\nComment:\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(string), 31);
                // The header (16) plus four Int32 (16), one byte (1) and a 31-byte comment make 64
                // bytes, so a 68-byte resource has exactly one more UInt32 to show.
                if (st.length == 68)
                {    // Min Record Len (c-tree 8.2 +)
                    text.Append("\nMin Record Len:\t");
                    this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                }


                this.resourceStructRTB.Text = text.ToString();
            }
            else if (rootNode.Text == "FC!COBX")
            {
                text.Append("Rtype:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRtnum:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(UInt32));
                text.Append("\nRname:\t\t");
                this.AppendBytes(ref text, bytes, ref pos, typeof(string), 8);

                text.Append("\n\nDefinition:\t\t");
                // A size of -1 makes the string run to the first zero byte or to the end of the
                // data.
                this.AppendBytes(ref text, bytes, ref pos, typeof(string), -1);

                this.resourceStructRTB.Text = text.ToString();
            }
            else if (rootNode.Text == "FC!DEF") 
            {
                // This resource type gets no byte decoding, only a pointer to the IFIL and DATOBJ
                // panes.
                this.resourceStructRTB.Text = "This resource contains SCHEMA informations\n\n" +
                    "Please switch to IFIL and DATOBJ panes";
            }
            else
            {
                this.resourceStructRTB.Text = "Unknown structure";
            }
        }



        /// <summary>
        /// Appends one field read at pos and advances pos past it. When pos is already past the end
        /// it appends nothing, and types not listed append nothing and leave pos unchanged.
        /// </summary>
        private void AppendBytes(ref StringBuilder text, byte[] bytes, ref int pos, Type type, int size)
        {
            if (pos < bytes.Length)
            {
                switch (type.FullName)
                {
                    case "System.Byte":
                        text.Append(bytes[pos]);
                        pos += 1;
                        break;
                    case "System.Int16":
                        // BitConverter reads in the machine's byte order, and it throws if the
                        // value would run past the end of the array.
                        text.Append(BitConverter.ToInt16(bytes, pos));
                        pos += 2;
                        break;
                    case "System.UInt16":
                        text.Append(BitConverter.ToUInt16(bytes, pos));
                        pos += 2;
                        break;
                    case "System.Int32":
                        text.Append(BitConverter.ToInt32(bytes, pos));
                        pos += 4;
                        break;
                    case "System.UInt32":
                        text.Append(BitConverter.ToUInt32(bytes, pos));
                        pos += 4;
                        break;
                    // Each byte becomes one char with the same code. Reading stops at a zero byte,
                    // and the rest of the fixed size is then skipped: with size 8 and "ABC"
                    // followed by zeros, "ABC" is shown and pos moves 3 + 5 = 8.
                    case "System.String":
                        {
                            if (size == -1) size = bytes.Length - pos;
                            StringBuilder s = new StringBuilder(128);
                            while (size > 0 && pos < bytes.Length && bytes[pos] != 0)
                            {
                                s.Append((char)bytes[pos]);
                                pos += 1;
                                size -= 1;
                            }
                            text.Append(s);
                            pos += size; // it makes sure to skip the remaining empty bytes
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Passes size 0, so a string read through this overload appends nothing and does not
        /// advance; strings need the sized overload.
        /// </summary>
        private void AppendBytes(ref StringBuilder text, 
            byte[] bytes, ref int pos, Type type)
        {
            AppendBytes(ref text, bytes, ref pos, type, 0);
        }

        /// <summary>
        /// Splits on spaces and commas, drops empty pieces, trims trailing underscores and joins
        /// with ", ": "A_B__ , C__" gives "A_B, C", and empty input gives "".
        /// </summary>
        private string StripUnderscore(string input)
        {
            bool first = true;
            string result = "";
            char[] underscore = new char[] { '_' };

            string[] words = input.Split(new char[] { ' ', ',' },
                StringSplitOptions.RemoveEmptyEntries);

            foreach (string word in words)
            {
                if (first)
                    first = false;
                else
                    result += ", ";

                result += word.TrimEnd(underscore);
            }

            return result;
        }

        #endregion event handlers



        /// <summary>
        /// CheckUpdates runs before the tab-specific state is reset. Each tab then restores its own
        /// strip and status text, with "Ready" as the fallback.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckUpdates();

            TabControl tc = (TabControl)sender;

            this.toolStripStatusLabel1.Text = "Ready   ";
            this.recordsBindingNavigator.Visible = false;
            // The combo box is usable only when files are opened together with their resources.
            this.indexToolStripComboBox2.Enabled = this.openWithResource;

            indexToolStrip.Visible = false;

            if (tc.SelectedTab == this.indexTWTabPage)
            {
                indexToolStrip.Visible = true;
                indexToolStrip.Location = new System.Drawing.Point(400, 0);
            }
            else if (tc.SelectedTab == this.dataResourcesTabPage)
            {
                toolStripStatusLabel1.Text = "Right Click to Change Address Base   ";
            }
            else if (tc.SelectedTab == this.dataRecordsTabPage)
            {
                recordsBindingNavigator.Visible = true;
                recordsBindingNavigator.Location =
                    new System.Drawing.Point(250, 0);
                toolStripStatusLabel1.Text = "Right Click for Options   ";
                // Columns are sized to the rows on screen, not to all rows.
                dataRecordsGridView.AutoResizeColumns(
                    DataGridViewAutoSizeColumnsMode.DisplayedCells);
            }

            // Edit hints on the IFIL and DATOBJ tabs appear only while updates are allowed,
            // replacing "Ready".
            if (this.allowUpdatesToolStripMenuItem.Checked)
                {
                    if (tc.SelectedTab == this.dataIFILTabPage)
                    {
                        toolStripStatusLabel1.Text = "Right Click to Edit Values   ";
                    }
                    else if (tc.SelectedTab == this.dataDODATabPage)
                    {
                        toolStripStatusLabel1.Text = "Right Click to Edit Values   ";
                    }
                }
        }

        /// <summary>
        /// The RESOURCE_STRUCT is kept in the Tag of the top-level node, so any child selection
        /// climbs to the root first. The cast requires that root Tag to hold one.
        /// </summary>
        private void resourceTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode n = e.Node;

            resourceDumpRTB.Text = "";
            resourceStructRTB.Text = "";

            while (n.Parent != null)
                n = n.Parent;

            RESOURCE_STRUCT st =
                (RESOURCE_STRUCT)n.Tag;

            // Kept in resourceInfo for use outside this handler.
            resourceInfo = st;

            ShowResourceDump(st);
            ShowResourceStruct(n, st);

        }


        /// <summary>
        /// Refreshing rebuilds the tree nodes, so the selection is remembered by FullPath and found
        /// again afterwards.
        /// </summary>
        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            string nodeFullPath = null;

            if (this.directoryTree.SelectedNode != null)
            {
                nodeFullPath = this.directoryTree.SelectedNode.FullPath;
            }

            foreach (TreeNode n in this.directoryTree.Nodes)
                Refresh(n);

            if (nodeFullPath != null)
            {
                foreach (TreeNode n in this.directoryTree.Nodes)
                    ReselectNode(n, nodeFullPath);
            }
        }



        /// <summary>
        /// Descends only through expanded nodes, depth first, comparing each child's full path; a
        /// match inside a subtree does not stop the search of later siblings at the outer levels.
        /// </summary>
        private void ReselectNode(TreeNode node, string path)
        {
            if(node.IsExpanded == true)
            {
                foreach(TreeNode subNode in node.Nodes)
                {
                    if(subNode.FullPath == path)
                    {
                        this.directoryTree.SelectedNode = subNode;
                        break;
                    }
                    else
                    {
                        ReselectNode(subNode, path);
                    }
                }
            }
        }



        #region improved the H refresh

        /// <summary>
        /// For an expanded node it records the texts of expanded nodes below, rebuilds the
        /// children, re-expands the node, and re-expands every child whose text is in the list.
        /// Matching is by text, not path, so a differently placed folder with the same name as one
        /// that was expanded is also expanded.
        /// </summary>
        private void Refresh(TreeNode node)
        {
            if (node.Nodes.Count > 0)
            {
                if (node.IsExpanded == true)
                {
                    string[] ExpandedNodes =
                        new string[node.GetNodeCount(true)];
                    // Returns the number of names stored; the copy trims the array to that length.
                    int Index = Refresh_GetExpanded(node, ExpandedNodes, 0);
                    string[] ResizedExpandedNodes = new string[Index];
                    System.Array.Copy(ExpandedNodes, 0,
                        ResizedExpandedNodes, 0, Index);

                    node.Nodes.Clear();
                    this.AddDirectories(node);
                    this.AddSubDirectories((DirectoryNode)node);
                    node.Expand();

                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        if (node.Nodes[i].Nodes.Count > 0)
                        {
                            this.Refresh_Expand(node.Nodes[i], ResizedExpandedNodes);
                        }
                    }
                }
                else
                {
                    // Collapsed nodes, and nodes with no children, are only rebuilt one level
                    // deep.
                    node.Nodes.Clear();
                    AddDirectories(node);
                }
            }
            else
            {
                node.Nodes.Clear();
                this.AddDirectories(node);
            }
        }

        /// <summary>
        /// Walks in pre-order, storing the Text of each expanded node and recursing only into
        /// expanded ones. It returns the next free slot, or -1 when StartIndex already equals the
        /// array length.
        /// </summary>
        private int Refresh_GetExpanded(TreeNode Node,
            string[] ExpandedNodes, int StartIndex)
        {
            if (StartIndex < ExpandedNodes.Length)
            {
                if (Node.IsExpanded == true)
                {
                    ExpandedNodes[StartIndex] = Node.Text;
                    StartIndex++;

                    for (int i = 0; i < Node.Nodes.Count; i++)
                    {
                        StartIndex = Refresh_GetExpanded(Node.Nodes[i],
                    ExpandedNodes, StartIndex);
                    }
                }

                return StartIndex;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Searches the saved names from the end. On a match it loads the node's subdirectories,
        /// expands it and repeats for its children; nodes with no match stay collapsed.
        /// </summary>
        private void Refresh_Expand(TreeNode Node, string[] ExpandedNodes)
        {
            for (int i = (ExpandedNodes.Length - 1); i >= 0; i--)
            {
                if (ExpandedNodes[i] == Node.Text)
                {
                    this.AddSubDirectories((DirectoryNode)Node);
                    Node.Expand();

                    for (int o = 0; o < Node.Nodes.Count; o++)
                    {
                        Refresh_Expand(Node.Nodes[o], ExpandedNodes);
                    }

                    return;
                }
            }
        }

        #endregion improved the H refresh



        /// <summary>
        /// The icon is optional; the About box opens without a bitmap when the resource is missing.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TorraTra.Helper.About about = new TorraTra.Helper.About();

            System.Drawing.Icon ico = GetImages();

            if (ico != null)
            {
                Bitmap bmp = ico.ToBitmap();
                about.Bmp = bmp;
            }
            
            about.Product = "Dr. c-tree";
            
            about.ShowDialog();
        }


        /// <summary>
        /// Manifest resource names follow namespace.folder.file. The 48x48 size asks Icon for the
        /// closest image in the .ico.
        /// </summary>
        public System.Drawing.Icon GetImages()
        {
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

            // we need the full namespace and the name of the image 
            // in this string in this format:
            //   <Default namespace>.<Folder name>.<image name with extension>
            Stream s = asm.GetManifestResourceStream("DrVeltalin.DrVeltalin.ico");

            // make sure that the resource is found
            if (s != null)
                return (new Icon(s, 48, 48));
            // Null when the icon is not embedded under that name.
            return null;
        }

        /// <summary>
        /// The key is opened writable, and created if missing, before the dialog shows, so the key
        /// exists even when the user cancels.
        /// </summary>
        private void filterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegistryKey r = Registry.CurrentUser;
            RegistryKey sk = r.OpenSubKey(@"Software\TorraTra\DrVeltalin", true);

            if (sk == null)
            {
                sk = r.CreateSubKey(@"Software\TorraTra\DrVeltalin");
            }

            FileFilter f = new FileFilter();
            f.filter.Text = fileFilter;

            DialogResult dr = f.ShowDialog();

            if (dr == DialogResult.OK)
            {
                fileFilter = f.filter.Text;

                sk.SetValue("FileFilter", fileFilter);

                // Only on OK: the filter is saved and each root is refreshed so the new extensions
                // apply while expanded folders stay open.
                for (int i = 0; i < this.directoryTree.Nodes.Count; i++)
                    this.Refresh(directoryTree.Nodes[i]);
            }
        }

        /// <summary>
        /// The handler flips Checked itself and saves the bool, which is stored as "True" or
        /// "False" and read back by Form1_Load.
        /// </summary>
        private void showHiddenDirectoriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegistryKey r = Registry.CurrentUser;
            RegistryKey sk = r.OpenSubKey(@"Software\TorraTra\DrVeltalin", true);
            if (sk == null)
            {
                sk = r.CreateSubKey(@"Software\TorraTra\DrVeltalin");
            }

            ToolStripMenuItem m = (ToolStripMenuItem)sender;

            m.Checked = !m.Checked;

            sk.SetValue("ShowHiddenDir", m.Checked);

            showHiddenDir = m.Checked;

            // A refresh is enough here because the set of roots does not change; the disk and
            // network toggles rebuild the whole tree with FillDirectoryTree.
            for (int i = 0; i < this.directoryTree.Nodes.Count; i++)
                this.Refresh(directoryTree.Nodes[i]);
        }

        private void showFixedDiskOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegistryKey r = Registry.CurrentUser;
            RegistryKey sk = r.OpenSubKey(@"Software\TorraTra\DrVeltalin", true);
            if (sk == null)
            {
                sk = r.CreateSubKey(@"Software\TorraTra\DrVeltalin");
            }

            ToolStripMenuItem m = (ToolStripMenuItem)sender;
            m.Checked = !m.Checked;
            sk.SetValue("ShowHDOnly", m.Checked);
            this.showHDOnly = m.Checked;
            this.FillDirectoryTree();
        }

        private void showNetworkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RegistryKey r = Registry.CurrentUser;
            RegistryKey sk = r.OpenSubKey(@"Software\TorraTra\DrVeltalin", true);
            if (sk == null)
            {
                sk = r.CreateSubKey(@"Software\TorraTra\DrVeltalin");
            }

            ToolStripMenuItem m = (ToolStripMenuItem)sender;
            m.Checked = !m.Checked;
            sk.SetValue("ShowNetwork", m.Checked);
            this.showNetwork = m.Checked;
            this.FillDirectoryTree();
        }

        private void openModeToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // The dialog starts from the current mode and resource flag.
            OpenModeDialog om = new OpenModeDialog(openMode, openWithResource);

            if (om.ShowDialog() == DialogResult.OK)
            {
                openMode = om.OpenMode;
                // The chained assignment updates the resource flag and the toolbar button's
                // checked state together.
                openResToolStripButton.Checked =
                    openWithResource = om.OpenWithResource;
            }
        }



        /// <summary>
        /// Draws only for index files, or data files with a deleted-space index, once nodes exists.
        /// It paints through CreateGraphics and disposes the Graphics afterwards rather than using
        /// e.Graphics.
        /// </summary>
        private void treeViewPanel_Paint(object sender, PaintEventArgs e)
        {
            if (this.veltalinFile != null)
            {
                if (this.veltalinFile.IsIndex ||
                    this.veltalinFile.HasDelSpaceIndex)
                {
                    Panel tp = (Panel)sender;

                    if (nodes != null)
                    {
                        System.Drawing.Graphics g = tp.CreateGraphics();
                        nodes.Paint(g, tp);
                        g.Dispose();
                    }
                }
            }
        }


        /// <summary>
        /// Hit-tests the current mouse position, converted to panel coordinates, against the drawn
        /// nodes.
        /// </summary>
        private void treeViewPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (selectingDataFile)
                selectingDataFile = false;

            if (nodes != null)
            {
                Panel tp = (Panel)sender;

                tp.Focus();

                Point p = tp.PointToClient(Control.MousePosition);
                Node n = nodes.SelectNode(p, tp);

                if (n != null)
                {
                    // A click selects a node, not a key row, so any key chosen earlier is
                    // forgotten.
                    currentKey = "";
                    currentNode = n;

                    if (n != null && n.Key != 1)
                    {
                        // Nodes whose Key is 1 are not flashed.
                        n.Flash(false);
                    }

                    ExpandNode(n);

                    // The predecessor button is enabled only when the node has a non-zero
                    // predecessor pointer.
                    if (n.Predsr == 0)
                    {
                        predButton.Enabled = false;
                    }
                    else
                    {
                        predButton.Enabled = true;

                    }
                }
            }
        }



        private void treeViewVScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            // The node drawing depends on the scroll position, so any scroll change repaints the
            // panel.
            treeViewPanel.Invalidate();
        }


        private void treeViewVScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            treeViewPanel.Invalidate();
        }



        private void treeViewPanel_MouseMove(object sender, MouseEventArgs e)
        {
            Panel t = (Panel)sender;

            panel1.Focus();

            if (nodes != null)
            {
                // Passes the mouse event to nodes to show a tool tip for the node under the
                // pointer.
                nodes.ToolTip(e, t);
            }
        }


        private void treeViewPanel_Resize(object sender, EventArgs e)
        {
            Panel t = (Panel)sender;

            // Refresh repaints at once instead of queuing an invalidate.
            t.Refresh();

        }



        /// <summary>
        /// Opens the file in the current mode, lets FindKey search the current index member
        /// starting from currentKey, and rebuilds the node tree along the path FindKey reports.
        /// </summary>
        private void findKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FindKey f = new FindKey();

            if (veltalinFile != null)
            {

                try
                {
                    if (openWithResource)
                        this.veltalinFile.OpenFileWithResource(this.openMode);
                    else
                        this.veltalinFile.OpenFile(this.openMode);

                    if (veltalinFile.IsOpen)
                    {
                        ulong result = f.ShowDialog(this.veltalinFile, IndexMember, currentKey);

                        if (f.Nodes != null && f.Nodes.Length > 0)
                        {
                            // f.Nodes holds pairs of whitespace-separated hex words, high word
                            // first: "0 1A2B 0 3C" gives pnode = { 0x1A2B, 0x3C }. An odd trailing
                            // word is ignored because of the halving.
                            string[] s = f.Nodes.Split();
                            ulong[] pnode = new ulong[s.Length / 2];

                            for (int i = 0, j = 0; i < s.Length / 2; i++)
                            {
                                try
                                {
                                    long lsr = Convert.ToInt64(s[j + 1], 16);
                                    long msr = Convert.ToInt64(s[j], 16);

                                    pnode[i] = (((ulong)msr) << 32);
                                    pnode[i] += ((ulong)lsr);
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(ex.Message +
                                        "\nFindKey: " + s[j] + " - " + s[j + 1],
                                        "Error");
                                    // One bad hex word stops the whole operation.
                                    return;
                                }

                                j += 2;
                            }

                            // A new Nodes replaces whatever tree was shown, with the first pointer
                            // of the path as the root node.
                            nodes = new Nodes(this);
                            treeViewHScrollBar.Value = 50;
                            Node n = nodes.AddNode(veltalinFile, IndexMember, pnode[0], true);

                            nodes.UpdateNodeListView(veltalinFile, IndexMember, n);

                            nodes.ExpandNode(this, veltalinFile, IndexMember, n);

                            Graphics g = treeViewPanel.CreateGraphics();

                            nodes.Paint(g, treeViewPanel);

                            // The file is closed before the remaining path nodes are selected and
                            // expanded.
                            if (this.openWithResource)
                                veltalinFile.CloseFileWithResource();
                            else
                                veltalinFile.CloseFile();

                            for (int i = 1; i < pnode.Length; i++)
                            {
                                n = nodes.SelectNode(pnode[i], true);
                                ExpandNode(n);
                            }

                            // Selects the node FindKey returned as its result.
                            n = nodes.SelectNode(result, true);

                            g.Dispose();
                        }
                        else
                        {
                            if (this.openWithResource)
                                veltalinFile.CloseFileWithResource();
                            else
                                veltalinFile.CloseFile();
                        }
                    }
                }
                catch (VeltalinException ex)
                {
                    this.ShowException(ex);
                }
            }
        }


        /// <summary>
        /// RemoveNodes is given the current node's level, and the panel is repainted afterwards.
        /// </summary>
        private void closeLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                this.nodes.RemoveNodes(this.currentNode.Level);
                this.treeViewPanel.Invalidate();
            }
        }



        /// <summary>
        /// Skipped while updatingInxedGrid is set. Each node occupies two grid rows, so an odd row
        /// maps to the even row above it: entering row 5 uses row 4.
        /// </summary>
        private void indexKeyDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (!updatingInxedGrid)
            {
                DataGridView m = (DataGridView)sender;

                int index = e.RowIndex;

                if ((index % 2) != 0)
                    index--;

                DataGridViewRow r = m.Rows[index];

                Node n = this.SelectNode(r);
                currentNode = n;
                Graphics g = this.treeViewPanel.CreateGraphics();
                nodes.Paint(g, this.treeViewPanel);
                g.Dispose();

            }

        }



        /// <summary>
        /// Cell 1 holds the node pointer in hex and cell 2 the key. A blank pointer cell returns
        /// null and leaves currentKey as it was, and parse errors or empty cells are reported and
        /// also return null.
        /// </summary>
        private Node SelectNode(DataGridViewRow row)
        {
            Node node = null;

            if (row != null)
            {
                string s = "";

                try
                {
                    s = row.Cells[1].Value.ToString().Trim();

                    if (s.Length > 0)
                    {
                        ulong pnode = Convert.ToUInt64(s, 16);

                        node = nodes.SelectNode(pnode, false);

                        currentKey = row.Cells[2].Value.ToString().Trim();

                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message + "\nSelectNode: " + s,
                        "Error");
                }
            }

            return node;
        }



        /// <summary>
        /// Needs a current node. If the pointer entered is already in the list, that node is
        /// selected and expanded; otherwise a placeholder copying the current node's level, parent
        /// pointer and leaf flag is inserted before it and used instead.
        /// </summary>
        private void jumpButton_Click(object sender, EventArgs e)
        {
            if (currentNode != null)
            {
                Node cNode = currentNode;

                JumpToNode j = new JumpToNode();

                if (System.Windows.Forms.DialogResult.OK == j.ShowDialog())
                {
                    ulong pnode = j.NodeValue;

                    Node n = nodes.SelectNode(pnode, false);

                    if (n != null)
                    {
                        currentNode = n;
                        ExpandNode(n);
                    }
                    else
                    {
                        /* put a dummy node in the nodes list */
                        Node inserted = new Node(pnode, cNode.Level, cNode.ParentPointer);
                        inserted.Leaf = cNode.Leaf;
                        // Marks the placeholder as lying outside the tree that was loaded.
                        inserted.OutTree = true;

                        nodes.nodes.Insert(nodes.nodes.IndexOf(cNode), inserted);

                        nodes.SelectNode(inserted.Pointer, true);
                        currentNode = inserted;
                        ExpandNode(inserted);
                    }

                    treeViewPanel.Invalidate();
                }
            }
        }
    }
}
