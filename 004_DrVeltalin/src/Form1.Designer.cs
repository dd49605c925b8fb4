namespace DrVeltalin
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.showHiddenDirectoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showFixedDiskOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showNetworkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inspectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verifyIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rebuildToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.countRecordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dumpStructureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.allowUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.directoryTree = new System.Windows.Forms.TreeView();
            this.actionsContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.inspectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.rebuildToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.compactToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dumpStructureToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.countRecordsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.dataInfoTabPage = new System.Windows.Forms.TabPage();
            this.dataInfoGridView = new System.Windows.Forms.DataGridView();
            this.infoItemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.infoValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataHeaderTabPage = new System.Windows.Forms.TabPage();
            this.dataHeaderGridView = new System.Windows.Forms.DataGridView();
            this.headerOffsetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headerNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headerDescColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headerHexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headerDecColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headerTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.updateHeaderButton = new System.Windows.Forms.Button();
            this.dataXCREblkTabPage = new System.Windows.Forms.TabPage();
            this.dataXCREblkGridView = new System.Windows.Forms.DataGridView();
            this.xcreNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xcreHexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xcreDecColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.xcreDescColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataConvMapTabPage = new System.Windows.Forms.TabPage();
            this.dataConvMapGridView = new System.Windows.Forms.DataGridView();
            this.convNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.convHexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.convDecColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataIFILTabPage = new System.Windows.Forms.TabPage();
            this.ifilSplitContainer = new System.Windows.Forms.SplitContainer();
            this.ifilTreeView = new System.Windows.Forms.TreeView();
            this.ifilPanel = new System.Windows.Forms.Panel();
            this.viewCollatingButton = new System.Windows.Forms.Button();
            this.updateIfilButton = new System.Windows.Forms.Button();
            this.ifilGridsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.dataIfilGridView = new System.Windows.Forms.DataGridView();
            this.ifilNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifilValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ifilDescColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataIsegGridView = new System.Windows.Forms.DataGridView();
            this.isegNumColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isegOffsetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isegLengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isegModeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataDODATabPage = new System.Windows.Forms.TabPage();
            this.dataDODAGridView = new System.Windows.Forms.DataGridView();
            this.dodaNumColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dodaAddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dodaPositionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dodaLengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dodaTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dodaNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dodaPanel = new System.Windows.Forms.Panel();
            this.updateDodaButton = new System.Windows.Forms.Button();
            this.dataResourcesTabPage = new System.Windows.Forms.TabPage();
            this.resourceSplitContainer = new System.Windows.Forms.SplitContainer();
            this.resourceTreeView = new System.Windows.Forms.TreeView();
            this.resourceTextSplitContainer = new System.Windows.Forms.SplitContainer();
            this.resourceDumpRTB = new System.Windows.Forms.RichTextBox();
            this.resourceContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showAddressInHexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourceStructRTB = new System.Windows.Forms.RichTextBox();
            this.dataRecordsTabPage = new System.Windows.Forms.TabPage();
            this.dataRecordsGridView = new DrVeltalin.DataGridViewEx();
            this.recordsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewWholeRecordInWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rereadCurrentRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.viewAsStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsByteArrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsHexASCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewInWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.loadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indexTWTabPage = new System.Windows.Forms.TabPage();
            this.indexSplitContainer = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.treeViewPanel = new System.Windows.Forms.Panel();
            this.treeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.findKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.treeViewHScrollBar = new System.Windows.Forms.HScrollBar();
            this.treeViewVScrollBar = new System.Windows.Forms.VScrollBar();
            this.indexGridsSplitContainer = new System.Windows.Forms.SplitContainer();
            this.indexHeaderDataGridView = new System.Windows.Forms.DataGridView();
            this.indexHeaderDescColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexHeaderHexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexHeaderDecColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexNodeDataGridView = new System.Windows.Forms.DataGridView();
            this.indexNodeItemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexNodeValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexKeyDataGridView = new System.Windows.Forms.DataGridView();
            this.indexKeyNumColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexKeyOffsetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.indexKeyValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.refreshToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openResToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.recordsBindingNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.indexToolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.blockSizeToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripNumericUpDown1 = new DrVeltalin.ToolStripNumericUpDown();
            this.indexToolStrip = new System.Windows.Forms.ToolStrip();
            this.indexToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.indexToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.predButton = new System.Windows.Forms.ToolStripButton();
            this.succButton = new System.Windows.Forms.ToolStripButton();
            this.jumpButton = new System.Windows.Forms.ToolStripButton();
            this.ifilContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editIFILToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editSelectedIIDXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertNewIIDXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedIIDXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iidxContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodaIsegContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertBeforeSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertAfterSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.actionsContextMenuStrip.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.dataInfoTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataInfoGridView)).BeginInit();
            this.dataHeaderTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataHeaderGridView)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.dataXCREblkTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataXCREblkGridView)).BeginInit();
            this.dataConvMapTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataConvMapGridView)).BeginInit();
            this.dataIFILTabPage.SuspendLayout();
            this.ifilSplitContainer.Panel1.SuspendLayout();
            this.ifilSplitContainer.Panel2.SuspendLayout();
            this.ifilSplitContainer.SuspendLayout();
            this.ifilPanel.SuspendLayout();
            this.ifilGridsSplitContainer.Panel1.SuspendLayout();
            this.ifilGridsSplitContainer.Panel2.SuspendLayout();
            this.ifilGridsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataIfilGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataIsegGridView)).BeginInit();
            this.dataDODATabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataDODAGridView)).BeginInit();
            this.dodaPanel.SuspendLayout();
            this.dataResourcesTabPage.SuspendLayout();
            this.resourceSplitContainer.Panel1.SuspendLayout();
            this.resourceSplitContainer.Panel2.SuspendLayout();
            this.resourceSplitContainer.SuspendLayout();
            this.resourceTextSplitContainer.Panel1.SuspendLayout();
            this.resourceTextSplitContainer.Panel2.SuspendLayout();
            this.resourceTextSplitContainer.SuspendLayout();
            this.resourceContextMenuStrip.SuspendLayout();
            this.dataRecordsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRecordsGridView)).BeginInit();
            this.recordsMenuStrip.SuspendLayout();
            this.indexTWTabPage.SuspendLayout();
            this.indexSplitContainer.Panel1.SuspendLayout();
            this.indexSplitContainer.Panel2.SuspendLayout();
            this.indexSplitContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            this.treeContextMenuStrip.SuspendLayout();
            this.indexGridsSplitContainer.Panel1.SuspendLayout();
            this.indexGridsSplitContainer.Panel2.SuspendLayout();
            this.indexGridsSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexHeaderDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexNodeDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexKeyDataGridView)).BeginInit();
            this.mainToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordsBindingNavigator)).BeginInit();
            this.recordsBindingNavigator.SuspendLayout();
            this.indexToolStrip.SuspendLayout();
            this.ifilContextMenuStrip.SuspendLayout();
            this.iidxContextMenuStrip.SuspendLayout();
            this.dodaIsegContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.actionsToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openModeToolStripMenuItem,
            this.filterToolStripMenuItem,
            this.toolStripSeparator1,
            this.showHiddenDirectoriesToolStripMenuItem,
            this.showFixedDiskOnlyToolStripMenuItem,
            this.showNetworkToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openModeToolStripMenuItem
            // 
            this.openModeToolStripMenuItem.Name = "openModeToolStripMenuItem";
            this.openModeToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.openModeToolStripMenuItem.Text = "Open &Mode...";
            this.openModeToolStripMenuItem.Click += new System.EventHandler(this.openModeToolStripMenuItem_Click);
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.filterToolStripMenuItem.Text = "File &Filter...";
            this.filterToolStripMenuItem.Click += new System.EventHandler(this.filterToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // showHiddenDirectoriesToolStripMenuItem
            // 
            this.showHiddenDirectoriesToolStripMenuItem.Name = "showHiddenDirectoriesToolStripMenuItem";
            this.showHiddenDirectoriesToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.showHiddenDirectoriesToolStripMenuItem.Text = "Show &Hidden Directories";
            this.showHiddenDirectoriesToolStripMenuItem.Click += new System.EventHandler(this.showHiddenDirectoriesToolStripMenuItem_Click);
            // 
            // showFixedDiskOnlyToolStripMenuItem
            // 
            this.showFixedDiskOnlyToolStripMenuItem.Checked = true;
            this.showFixedDiskOnlyToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showFixedDiskOnlyToolStripMenuItem.Name = "showFixedDiskOnlyToolStripMenuItem";
            this.showFixedDiskOnlyToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.showFixedDiskOnlyToolStripMenuItem.Text = "Show Fixed &Disks Only";
            this.showFixedDiskOnlyToolStripMenuItem.Click += new System.EventHandler(this.showFixedDiskOnlyToolStripMenuItem_Click);
            // 
            // showNetworkToolStripMenuItem
            // 
            this.showNetworkToolStripMenuItem.Name = "showNetworkToolStripMenuItem";
            this.showNetworkToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.showNetworkToolStripMenuItem.Text = "Show &Network Drives";
            this.showNetworkToolStripMenuItem.Click += new System.EventHandler(this.showNetworkToolStripMenuItem_Click);
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inspectToolStripMenuItem,
            this.verifyIndexToolStripMenuItem,
            this.rebuildToolStripMenuItem,
            this.compactToolStripMenuItem,
            this.countRecordsToolStripMenuItem,
            this.dumpStructureToolStripMenuItem,
            this.toolStripSeparator2,
            this.allowUpdatesToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.actionsToolStripMenuItem.Text = "&Actions";
            // 
            // inspectToolStripMenuItem
            // 
            this.inspectToolStripMenuItem.Enabled = false;
            this.inspectToolStripMenuItem.Name = "inspectToolStripMenuItem";
            this.inspectToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.inspectToolStripMenuItem.Text = "&Inspect...";
            this.inspectToolStripMenuItem.Click += new System.EventHandler(this.inspectToolStripMenuItem_Click);
            // 
            // verifyIndexToolStripMenuItem
            // 
            this.verifyIndexToolStripMenuItem.Enabled = false;
            this.verifyIndexToolStripMenuItem.Name = "verifyIndexToolStripMenuItem";
            this.verifyIndexToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.verifyIndexToolStripMenuItem.Text = "&Verify Index";
            this.verifyIndexToolStripMenuItem.Click += new System.EventHandler(this.verifyIndexToolStripMenuItem_Click);
            // 
            // rebuildToolStripMenuItem
            // 
            this.rebuildToolStripMenuItem.Enabled = false;
            this.rebuildToolStripMenuItem.Name = "rebuildToolStripMenuItem";
            this.rebuildToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.rebuildToolStripMenuItem.Text = "&Rebuild...";
            this.rebuildToolStripMenuItem.Click += new System.EventHandler(this.rebuildToolStripMenuItem_Click);
            // 
            // compactToolStripMenuItem
            // 
            this.compactToolStripMenuItem.Enabled = false;
            this.compactToolStripMenuItem.Name = "compactToolStripMenuItem";
            this.compactToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.compactToolStripMenuItem.Text = "&Compact...";
            this.compactToolStripMenuItem.Click += new System.EventHandler(this.compactToolStripMenuItem_Click);
            // 
            // countRecordsToolStripMenuItem
            // 
            this.countRecordsToolStripMenuItem.Enabled = false;
            this.countRecordsToolStripMenuItem.Name = "countRecordsToolStripMenuItem";
            this.countRecordsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.countRecordsToolStripMenuItem.Text = "C&ount Records...";
            this.countRecordsToolStripMenuItem.Click += new System.EventHandler(this.countRecordsToolStripMenuItem_Click);
            // 
            // dumpStructureToolStripMenuItem
            // 
            this.dumpStructureToolStripMenuItem.Enabled = false;
            this.dumpStructureToolStripMenuItem.Name = "dumpStructureToolStripMenuItem";
            this.dumpStructureToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.dumpStructureToolStripMenuItem.Text = "&Dump Structure";
            this.dumpStructureToolStripMenuItem.Click += new System.EventHandler(this.dumpStructureToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(177, 6);
            // 
            // allowUpdatesToolStripMenuItem
            // 
            this.allowUpdatesToolStripMenuItem.Enabled = false;
            this.allowUpdatesToolStripMenuItem.Name = "allowUpdatesToolStripMenuItem";
            this.allowUpdatesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.allowUpdatesToolStripMenuItem.Text = "Allow &Updates...";
            this.allowUpdatesToolStripMenuItem.Click += new System.EventHandler(this.allowUpdatesToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(984, 591);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(984, 638);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mainToolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.recordsBindingNavigator);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.indexToolStrip);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(46, 17);
            this.toolStripStatusLabel1.Text = "Ready   ";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(923, 17);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.directoryTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(984, 591);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 0;
            // 
            // directoryTree
            // 
            this.directoryTree.ContextMenuStrip = this.actionsContextMenuStrip;
            this.directoryTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.directoryTree.HideSelection = false;
            this.directoryTree.ImageIndex = 0;
            this.directoryTree.ImageList = this.treeImageList;
            this.directoryTree.Location = new System.Drawing.Point(0, 0);
            this.directoryTree.Name = "directoryTree";
            this.directoryTree.PathSeparator = "\\";
            this.directoryTree.SelectedImageIndex = 0;
            this.directoryTree.Size = new System.Drawing.Size(250, 591);
            this.directoryTree.TabIndex = 0;
            this.directoryTree.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.directoryTree_BeforeCollapse);
            this.directoryTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.directoryTree_BeforeExpand);
            this.directoryTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.directoryTree_AfterSelect);
            this.directoryTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.directoryTree_MouseDown);
            // 
            // actionsContextMenuStrip
            // 
            this.actionsContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inspectToolStripMenuItem1,
            this.rebuildToolStripMenuItem1,
            this.compactToolStripMenuItem1,
            this.dumpStructureToolStripMenuItem1,
            this.countRecordsToolStripMenuItem1});
            this.actionsContextMenuStrip.Name = "actionsContextMenuStrip";
            this.actionsContextMenuStrip.Size = new System.Drawing.Size(163, 114);
            this.actionsContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.actionsContextMenuStrip_Opening);
            // 
            // inspectToolStripMenuItem1
            // 
            this.inspectToolStripMenuItem1.Name = "inspectToolStripMenuItem1";
            this.inspectToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.inspectToolStripMenuItem1.Text = "Inspect...";
            this.inspectToolStripMenuItem1.Click += new System.EventHandler(this.inspectToolStripMenuItem_Click);
            // 
            // rebuildToolStripMenuItem1
            // 
            this.rebuildToolStripMenuItem1.Name = "rebuildToolStripMenuItem1";
            this.rebuildToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.rebuildToolStripMenuItem1.Text = "Rebuild...";
            this.rebuildToolStripMenuItem1.Click += new System.EventHandler(this.rebuildToolStripMenuItem_Click);
            // 
            // compactToolStripMenuItem1
            // 
            this.compactToolStripMenuItem1.Name = "compactToolStripMenuItem1";
            this.compactToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.compactToolStripMenuItem1.Text = "Compact...";
            this.compactToolStripMenuItem1.Click += new System.EventHandler(this.compactToolStripMenuItem_Click);
            // 
            // dumpStructureToolStripMenuItem1
            // 
            this.dumpStructureToolStripMenuItem1.Name = "dumpStructureToolStripMenuItem1";
            this.dumpStructureToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.dumpStructureToolStripMenuItem1.Text = "Dump Structure";
            this.dumpStructureToolStripMenuItem1.Click += new System.EventHandler(this.dumpStructureToolStripMenuItem_Click);
            // 
            // countRecordsToolStripMenuItem1
            // 
            this.countRecordsToolStripMenuItem1.Name = "countRecordsToolStripMenuItem1";
            this.countRecordsToolStripMenuItem1.Size = new System.Drawing.Size(162, 22);
            this.countRecordsToolStripMenuItem1.Text = "Count Records...";
            this.countRecordsToolStripMenuItem1.Click += new System.EventHandler(this.countRecordsToolStripMenuItem_Click);
            // 
            // treeImageList
            // 
            this.treeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.treeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImageList.Images.AddStrip(DrVeltalin.Properties.Resources.TreeImages);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.dataInfoTabPage);
            this.tabControl1.Controls.Add(this.dataHeaderTabPage);
            this.tabControl1.Controls.Add(this.dataXCREblkTabPage);
            this.tabControl1.Controls.Add(this.dataConvMapTabPage);
            this.tabControl1.Controls.Add(this.dataIFILTabPage);
            this.tabControl1.Controls.Add(this.dataDODATabPage);
            this.tabControl1.Controls.Add(this.dataResourcesTabPage);
            this.tabControl1.Controls.Add(this.dataRecordsTabPage);
            this.tabControl1.Controls.Add(this.indexTWTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(730, 591);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // dataInfoTabPage
            // 
            this.dataInfoTabPage.Controls.Add(this.dataInfoGridView);
            this.dataInfoTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataInfoTabPage.Name = "dataInfoTabPage";
            this.dataInfoTabPage.Size = new System.Drawing.Size(722, 565);
            this.dataInfoTabPage.TabIndex = 0;
            this.dataInfoTabPage.Text = "Info";
            this.dataInfoTabPage.UseVisualStyleBackColor = true;
            // 
            // dataInfoGridView
            // 
            this.dataInfoGridView.AllowUserToAddRows = false;
            this.dataInfoGridView.AllowUserToDeleteRows = false;
            this.dataInfoGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataInfoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.infoItemColumn,
            this.infoValueColumn});
            this.dataInfoGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataInfoGridView.Location = new System.Drawing.Point(0, 0);
            this.dataInfoGridView.Name = "dataInfoGridView";
            this.dataInfoGridView.ReadOnly = true;
            this.dataInfoGridView.RowHeadersVisible = false;
            this.dataInfoGridView.Size = new System.Drawing.Size(722, 565);
            this.dataInfoGridView.TabIndex = 0;
            // 
            // infoItemColumn
            // 
            this.infoItemColumn.HeaderText = "Item";
            this.infoItemColumn.Name = "infoItemColumn";
            this.infoItemColumn.ReadOnly = true;
            this.infoItemColumn.Width = 200;
            // 
            // infoValueColumn
            // 
            this.infoValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.infoValueColumn.HeaderText = "Value";
            this.infoValueColumn.Name = "infoValueColumn";
            this.infoValueColumn.ReadOnly = true;
            // 
            // dataHeaderTabPage
            // 
            this.dataHeaderTabPage.Controls.Add(this.dataHeaderGridView);
            this.dataHeaderTabPage.Controls.Add(this.headerPanel);
            this.dataHeaderTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataHeaderTabPage.Name = "dataHeaderTabPage";
            this.dataHeaderTabPage.Size = new System.Drawing.Size(722, 565);
            this.dataHeaderTabPage.TabIndex = 1;
            this.dataHeaderTabPage.Text = "Header";
            this.dataHeaderTabPage.UseVisualStyleBackColor = true;
            // 
            // dataHeaderGridView
            // 
            this.dataHeaderGridView.AllowUserToAddRows = false;
            this.dataHeaderGridView.AllowUserToDeleteRows = false;
            this.dataHeaderGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataHeaderGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.headerOffsetColumn,
            this.headerNameColumn,
            this.headerDescColumn,
            this.headerHexColumn,
            this.headerDecColumn,
            this.headerTypeColumn});
            this.dataHeaderGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataHeaderGridView.Location = new System.Drawing.Point(0, 0);
            this.dataHeaderGridView.Name = "dataHeaderGridView";
            this.dataHeaderGridView.ReadOnly = true;
            this.dataHeaderGridView.RowHeadersVisible = false;
            this.dataHeaderGridView.Size = new System.Drawing.Size(722, 530);
            this.dataHeaderGridView.TabIndex = 0;
            this.dataHeaderGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataHeaderGridView_SortCompare);
            // 
            // headerOffsetColumn
            // 
            this.headerOffsetColumn.HeaderText = "Offset";
            this.headerOffsetColumn.Name = "headerOffsetColumn";
            this.headerOffsetColumn.ReadOnly = true;
            this.headerOffsetColumn.Width = 60;
            // 
            // headerNameColumn
            // 
            this.headerNameColumn.HeaderText = "Field";
            this.headerNameColumn.Name = "headerNameColumn";
            this.headerNameColumn.ReadOnly = true;
            // 
            // headerDescColumn
            // 
            this.headerDescColumn.HeaderText = "Description";
            this.headerDescColumn.Name = "headerDescColumn";
            this.headerDescColumn.ReadOnly = true;
            this.headerDescColumn.Width = 240;
            // 
            // headerHexColumn
            // 
            this.headerHexColumn.HeaderText = "Hex";
            this.headerHexColumn.Name = "headerHexColumn";
            this.headerHexColumn.ReadOnly = true;
            this.headerHexColumn.Width = 130;
            // 
            // headerDecColumn
            // 
            this.headerDecColumn.HeaderText = "Decimal";
            this.headerDecColumn.Name = "headerDecColumn";
            this.headerDecColumn.ReadOnly = true;
            // 
            // headerTypeColumn
            // 
            this.headerTypeColumn.HeaderText = "Type";
            this.headerTypeColumn.Name = "headerTypeColumn";
            this.headerTypeColumn.ReadOnly = true;
            this.headerTypeColumn.Width = 70;
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.updateHeaderButton);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.headerPanel.Location = new System.Drawing.Point(0, 530);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(722, 35);
            this.headerPanel.TabIndex = 1;
            // 
            // updateHeaderButton
            // 
            this.updateHeaderButton.Enabled = false;
            this.updateHeaderButton.Location = new System.Drawing.Point(6, 6);
            this.updateHeaderButton.Name = "updateHeaderButton";
            this.updateHeaderButton.Size = new System.Drawing.Size(110, 23);
            this.updateHeaderButton.TabIndex = 0;
            this.updateHeaderButton.Text = "Update Header...";
            this.updateHeaderButton.UseVisualStyleBackColor = true;
            this.updateHeaderButton.Click += new System.EventHandler(this.updateHeaderButton_Click);
            // 
            // dataXCREblkTabPage
            // 
            this.dataXCREblkTabPage.Controls.Add(this.dataXCREblkGridView);
            this.dataXCREblkTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataXCREblkTabPage.Name = "dataXCREblkTabPage";
            this.dataXCREblkTabPage.Size = new System.Drawing.Size(722, 565);
            this.dataXCREblkTabPage.TabIndex = 2;
            this.dataXCREblkTabPage.Text = "XCREblk";
            this.dataXCREblkTabPage.UseVisualStyleBackColor = true;
            // 
            // dataXCREblkGridView
            // 
            this.dataXCREblkGridView.AllowUserToAddRows = false;
            this.dataXCREblkGridView.AllowUserToDeleteRows = false;
            this.dataXCREblkGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataXCREblkGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.xcreNameColumn,
            this.xcreHexColumn,
            this.xcreDecColumn,
            this.xcreDescColumn});
            this.dataXCREblkGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataXCREblkGridView.Location = new System.Drawing.Point(0, 0);
            this.dataXCREblkGridView.Name = "dataXCREblkGridView";
            this.dataXCREblkGridView.ReadOnly = true;
            this.dataXCREblkGridView.RowHeadersVisible = false;
            this.dataXCREblkGridView.Size = new System.Drawing.Size(722, 565);
            this.dataXCREblkGridView.TabIndex = 0;
            // 
            // xcreNameColumn
            // 
            this.xcreNameColumn.HeaderText = "Member";
            this.xcreNameColumn.Name = "xcreNameColumn";
            this.xcreNameColumn.ReadOnly = true;
            // 
            // xcreHexColumn
            // 
            this.xcreHexColumn.HeaderText = "Hex";
            this.xcreHexColumn.Name = "xcreHexColumn";
            this.xcreHexColumn.ReadOnly = true;
            this.xcreHexColumn.Width = 130;
            // 
            // xcreDecColumn
            // 
            this.xcreDecColumn.HeaderText = "Decimal";
            this.xcreDecColumn.Name = "xcreDecColumn";
            this.xcreDecColumn.ReadOnly = true;
            this.xcreDecColumn.Width = 130;
            // 
            // xcreDescColumn
            // 
            this.xcreDescColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.xcreDescColumn.HeaderText = "Description";
            this.xcreDescColumn.Name = "xcreDescColumn";
            this.xcreDescColumn.ReadOnly = true;
            // 
            // dataConvMapTabPage
            // 
            this.dataConvMapTabPage.Controls.Add(this.dataConvMapGridView);
            this.dataConvMapTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataConvMapTabPage.Name = "dataConvMapTabPage";
            this.dataConvMapTabPage.Size = new System.Drawing.Size(722, 565);
            this.dataConvMapTabPage.TabIndex = 3;
            this.dataConvMapTabPage.Text = "Conv. Map";
            this.dataConvMapTabPage.UseVisualStyleBackColor = true;
            // 
            // dataConvMapGridView
            // 
            this.dataConvMapGridView.AllowUserToAddRows = false;
            this.dataConvMapGridView.AllowUserToDeleteRows = false;
            this.dataConvMapGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataConvMapGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.convNameColumn,
            this.convHexColumn,
            this.convDecColumn});
            this.dataConvMapGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataConvMapGridView.Location = new System.Drawing.Point(0, 0);
            this.dataConvMapGridView.Name = "dataConvMapGridView";
            this.dataConvMapGridView.ReadOnly = true;
            this.dataConvMapGridView.RowHeadersVisible = false;
            this.dataConvMapGridView.Size = new System.Drawing.Size(722, 565);
            this.dataConvMapGridView.TabIndex = 0;
            // 
            // convNameColumn
            // 
            this.convNameColumn.HeaderText = "Member";
            this.convNameColumn.Name = "convNameColumn";
            this.convNameColumn.ReadOnly = true;
            // 
            // convHexColumn
            // 
            this.convHexColumn.HeaderText = "Hex";
            this.convHexColumn.Name = "convHexColumn";
            this.convHexColumn.ReadOnly = true;
            // 
            // convDecColumn
            // 
            this.convDecColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.convDecColumn.HeaderText = "Decimal";
            this.convDecColumn.Name = "convDecColumn";
            this.convDecColumn.ReadOnly = true;
            // 
            // dataIFILTabPage
            // 
            this.dataIFILTabPage.Controls.Add(this.ifilSplitContainer);
            this.dataIFILTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataIFILTabPage.Name = "dataIFILTabPage";
            this.dataIFILTabPage.Size = new System.Drawing.Size(722, 565);
            this.dataIFILTabPage.TabIndex = 4;
            this.dataIFILTabPage.Text = "IFIL";
            this.dataIFILTabPage.UseVisualStyleBackColor = true;
            // 
            // ifilSplitContainer
            // 
            this.ifilSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ifilSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.ifilSplitContainer.Name = "ifilSplitContainer";
            // 
            // ifilSplitContainer.Panel1
            // 
            this.ifilSplitContainer.Panel1.Controls.Add(this.ifilTreeView);
            this.ifilSplitContainer.Panel1.Controls.Add(this.ifilPanel);
            // 
            // ifilSplitContainer.Panel2
            // 
            this.ifilSplitContainer.Panel2.Controls.Add(this.ifilGridsSplitContainer);
            this.ifilSplitContainer.Size = new System.Drawing.Size(722, 565);
            this.ifilSplitContainer.SplitterDistance = 180;
            this.ifilSplitContainer.TabIndex = 0;
            // 
            // ifilTreeView
            // 
            this.ifilTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ifilTreeView.HideSelection = false;
            this.ifilTreeView.Location = new System.Drawing.Point(0, 0);
            this.ifilTreeView.Name = "ifilTreeView";
            this.ifilTreeView.Size = new System.Drawing.Size(180, 500);
            this.ifilTreeView.TabIndex = 0;
            this.ifilTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ifilTreeView_AfterSelect);
            this.ifilTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ifilTreeView_MouseDown);
            // 
            // ifilPanel
            // 
            this.ifilPanel.Controls.Add(this.viewCollatingButton);
            this.ifilPanel.Controls.Add(this.updateIfilButton);
            this.ifilPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ifilPanel.Location = new System.Drawing.Point(0, 500);
            this.ifilPanel.Name = "ifilPanel";
            this.ifilPanel.Size = new System.Drawing.Size(180, 65);
            this.ifilPanel.TabIndex = 1;
            // 
            // viewCollatingButton
            // 
            this.viewCollatingButton.Enabled = false;
            this.viewCollatingButton.Location = new System.Drawing.Point(6, 35);
            this.viewCollatingButton.Name = "viewCollatingButton";
            this.viewCollatingButton.Size = new System.Drawing.Size(166, 23);
            this.viewCollatingButton.TabIndex = 1;
            this.viewCollatingButton.Text = "View Collating Sequence...";
            this.viewCollatingButton.UseVisualStyleBackColor = true;
            this.viewCollatingButton.Click += new System.EventHandler(this.viewCollatingButton_Click);
            // 
            // updateIfilButton
            // 
            this.updateIfilButton.Enabled = false;
            this.updateIfilButton.Location = new System.Drawing.Point(6, 6);
            this.updateIfilButton.Name = "updateIfilButton";
            this.updateIfilButton.Size = new System.Drawing.Size(166, 23);
            this.updateIfilButton.TabIndex = 0;
            this.updateIfilButton.Text = "Save IFIL";
            this.updateIfilButton.UseVisualStyleBackColor = true;
            this.updateIfilButton.Click += new System.EventHandler(this.updateIfilButton_Click);
            // 
            // ifilGridsSplitContainer
            // 
            this.ifilGridsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ifilGridsSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.ifilGridsSplitContainer.Name = "ifilGridsSplitContainer";
            this.ifilGridsSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ifilGridsSplitContainer.Panel1
            // 
            this.ifilGridsSplitContainer.Panel1.Controls.Add(this.dataIfilGridView);
            // 
            // ifilGridsSplitContainer.Panel2
            // 
            this.ifilGridsSplitContainer.Panel2.Controls.Add(this.dataIsegGridView);
            this.ifilGridsSplitContainer.Size = new System.Drawing.Size(538, 565);
            this.ifilGridsSplitContainer.SplitterDistance = 330;
            this.ifilGridsSplitContainer.TabIndex = 0;
            // 
            // dataIfilGridView
            // 
            this.dataIfilGridView.AllowUserToAddRows = false;
            this.dataIfilGridView.AllowUserToDeleteRows = false;
            this.dataIfilGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataIfilGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ifilNameColumn,
            this.ifilValueColumn,
            this.ifilDescColumn});
            this.dataIfilGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataIfilGridView.Location = new System.Drawing.Point(0, 0);
            this.dataIfilGridView.Name = "dataIfilGridView";
            this.dataIfilGridView.ReadOnly = true;
            this.dataIfilGridView.RowHeadersVisible = false;
            this.dataIfilGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataIfilGridView.Size = new System.Drawing.Size(538, 330);
            this.dataIfilGridView.TabIndex = 0;
            // 
            // ifilNameColumn
            // 
            this.ifilNameColumn.HeaderText = "Member";
            this.ifilNameColumn.Name = "ifilNameColumn";
            this.ifilNameColumn.ReadOnly = true;
            // 
            // ifilValueColumn
            // 
            this.ifilValueColumn.HeaderText = "Value";
            this.ifilValueColumn.Name = "ifilValueColumn";
            this.ifilValueColumn.ReadOnly = true;
            this.ifilValueColumn.Width = 180;
            // 
            // ifilDescColumn
            // 
            this.ifilDescColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ifilDescColumn.HeaderText = "Description";
            this.ifilDescColumn.Name = "ifilDescColumn";
            this.ifilDescColumn.ReadOnly = true;
            // 
            // dataIsegGridView
            // 
            this.dataIsegGridView.AllowUserToAddRows = false;
            this.dataIsegGridView.AllowUserToDeleteRows = false;
            this.dataIsegGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataIsegGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.isegNumColumn,
            this.isegOffsetColumn,
            this.isegLengthColumn,
            this.isegModeColumn});
            this.dataIsegGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataIsegGridView.Location = new System.Drawing.Point(0, 0);
            this.dataIsegGridView.MultiSelect = false;
            this.dataIsegGridView.Name = "dataIsegGridView";
            this.dataIsegGridView.ReadOnly = true;
            this.dataIsegGridView.RowHeadersVisible = false;
            this.dataIsegGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataIsegGridView.Size = new System.Drawing.Size(538, 231);
            this.dataIsegGridView.TabIndex = 0;
            this.dataIsegGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataIsegGridView_MouseDown);
            // 
            // isegNumColumn
            // 
            this.isegNumColumn.HeaderText = "ISEG #";
            this.isegNumColumn.Name = "isegNumColumn";
            this.isegNumColumn.ReadOnly = true;
            this.isegNumColumn.Width = 60;
            // 
            // isegOffsetColumn
            // 
            this.isegOffsetColumn.HeaderText = "soffset";
            this.isegOffsetColumn.Name = "isegOffsetColumn";
            this.isegOffsetColumn.ReadOnly = true;
            // 
            // isegLengthColumn
            // 
            this.isegLengthColumn.HeaderText = "slength";
            this.isegLengthColumn.Name = "isegLengthColumn";
            this.isegLengthColumn.ReadOnly = true;
            // 
            // isegModeColumn
            // 
            this.isegModeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.isegModeColumn.HeaderText = "segmode";
            this.isegModeColumn.Name = "isegModeColumn";
            this.isegModeColumn.ReadOnly = true;
            // 
            // dataDODATabPage
            // 
            this.dataDODATabPage.Controls.Add(this.dataDODAGridView);
            this.dataDODATabPage.Controls.Add(this.dodaPanel);
            this.dataDODATabPage.Location = new System.Drawing.Point(4, 22);
            this.dataDODATabPage.Name = "dataDODATabPage";
            this.dataDODATabPage.Size = new System.Drawing.Size(722, 565);
            this.dataDODATabPage.TabIndex = 5;
            this.dataDODATabPage.Text = "DODA";
            this.dataDODATabPage.UseVisualStyleBackColor = true;
            // 
            // dataDODAGridView
            // 
            this.dataDODAGridView.AllowUserToAddRows = false;
            this.dataDODAGridView.AllowUserToDeleteRows = false;
            this.dataDODAGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataDODAGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dodaNumColumn,
            this.dodaAddressColumn,
            this.dodaPositionColumn,
            this.dodaLengthColumn,
            this.dodaTypeColumn,
            this.dodaNameColumn});
            this.dataDODAGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataDODAGridView.Location = new System.Drawing.Point(0, 0);
            this.dataDODAGridView.MultiSelect = false;
            this.dataDODAGridView.Name = "dataDODAGridView";
            this.dataDODAGridView.ReadOnly = true;
            this.dataDODAGridView.RowHeadersVisible = false;
            this.dataDODAGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataDODAGridView.Size = new System.Drawing.Size(722, 530);
            this.dataDODAGridView.TabIndex = 0;
            this.dataDODAGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataDODAGridView_MouseDown);
            // 
            // dodaNumColumn
            // 
            this.dodaNumColumn.HeaderText = "#";
            this.dodaNumColumn.Name = "dodaNumColumn";
            this.dodaNumColumn.ReadOnly = true;
            this.dodaNumColumn.Width = 40;
            // 
            // dodaAddressColumn
            // 
            this.dodaAddressColumn.HeaderText = "fadr";
            this.dodaAddressColumn.Name = "dodaAddressColumn";
            this.dodaAddressColumn.ReadOnly = true;
            this.dodaAddressColumn.Width = 60;
            // 
            // dodaPositionColumn
            // 
            this.dodaPositionColumn.HeaderText = "Position";
            this.dodaPositionColumn.Name = "dodaPositionColumn";
            this.dodaPositionColumn.ReadOnly = true;
            this.dodaPositionColumn.Width = 60;
            // 
            // dodaLengthColumn
            // 
            this.dodaLengthColumn.HeaderText = "flen";
            this.dodaLengthColumn.Name = "dodaLengthColumn";
            this.dodaLengthColumn.ReadOnly = true;
            this.dodaLengthColumn.Width = 60;
            // 
            // dodaTypeColumn
            // 
            this.dodaTypeColumn.HeaderText = "ftype";
            this.dodaTypeColumn.Name = "dodaTypeColumn";
            this.dodaTypeColumn.ReadOnly = true;
            this.dodaTypeColumn.Width = 220;
            // 
            // dodaNameColumn
            // 
            this.dodaNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dodaNameColumn.HeaderText = "fsymb";
            this.dodaNameColumn.Name = "dodaNameColumn";
            this.dodaNameColumn.ReadOnly = true;
            // 
            // dodaPanel
            // 
            this.dodaPanel.Controls.Add(this.updateDodaButton);
            this.dodaPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dodaPanel.Location = new System.Drawing.Point(0, 530);
            this.dodaPanel.Name = "dodaPanel";
            this.dodaPanel.Size = new System.Drawing.Size(722, 35);
            this.dodaPanel.TabIndex = 1;
            // 
            // updateDodaButton
            // 
            this.updateDodaButton.Enabled = false;
            this.updateDodaButton.Location = new System.Drawing.Point(6, 6);
            this.updateDodaButton.Name = "updateDodaButton";
            this.updateDodaButton.Size = new System.Drawing.Size(110, 23);
            this.updateDodaButton.TabIndex = 0;
            this.updateDodaButton.Text = "Save DODA";
            this.updateDodaButton.UseVisualStyleBackColor = true;
            this.updateDodaButton.Click += new System.EventHandler(this.updateDodaButton_Click);
            // 
            // dataResourcesTabPage
            // 
            this.dataResourcesTabPage.Controls.Add(this.resourceSplitContainer);
            this.dataResourcesTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataResourcesTabPage.Name = "dataResourcesTabPage";
            this.dataResourcesTabPage.Size = new System.Drawing.Size(722, 565);
            this.dataResourcesTabPage.TabIndex = 6;
            this.dataResourcesTabPage.Text = "Resources";
            this.dataResourcesTabPage.UseVisualStyleBackColor = true;
            // 
            // resourceSplitContainer
            // 
            this.resourceSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.resourceSplitContainer.Name = "resourceSplitContainer";
            // 
            // resourceSplitContainer.Panel1
            // 
            this.resourceSplitContainer.Panel1.Controls.Add(this.resourceTreeView);
            // 
            // resourceSplitContainer.Panel2
            // 
            this.resourceSplitContainer.Panel2.Controls.Add(this.resourceTextSplitContainer);
            this.resourceSplitContainer.Size = new System.Drawing.Size(722, 565);
            this.resourceSplitContainer.SplitterDistance = 180;
            this.resourceSplitContainer.TabIndex = 0;
            // 
            // resourceTreeView
            // 
            this.resourceTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceTreeView.HideSelection = false;
            this.resourceTreeView.Location = new System.Drawing.Point(0, 0);
            this.resourceTreeView.Name = "resourceTreeView";
            this.resourceTreeView.Size = new System.Drawing.Size(180, 565);
            this.resourceTreeView.TabIndex = 0;
            this.resourceTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.resourceTreeView_AfterSelect);
            // 
            // resourceTextSplitContainer
            // 
            this.resourceTextSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceTextSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.resourceTextSplitContainer.Name = "resourceTextSplitContainer";
            this.resourceTextSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // resourceTextSplitContainer.Panel1
            // 
            this.resourceTextSplitContainer.Panel1.Controls.Add(this.resourceDumpRTB);
            // 
            // resourceTextSplitContainer.Panel2
            // 
            this.resourceTextSplitContainer.Panel2.Controls.Add(this.resourceStructRTB);
            this.resourceTextSplitContainer.Size = new System.Drawing.Size(538, 565);
            this.resourceTextSplitContainer.SplitterDistance = 280;
            this.resourceTextSplitContainer.TabIndex = 0;
            // 
            // resourceDumpRTB
            // 
            this.resourceDumpRTB.BackColor = System.Drawing.Color.White;
            this.resourceDumpRTB.ContextMenuStrip = this.resourceContextMenuStrip;
            this.resourceDumpRTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceDumpRTB.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resourceDumpRTB.Location = new System.Drawing.Point(0, 0);
            this.resourceDumpRTB.Name = "resourceDumpRTB";
            this.resourceDumpRTB.ReadOnly = true;
            this.resourceDumpRTB.Size = new System.Drawing.Size(538, 280);
            this.resourceDumpRTB.TabIndex = 0;
            this.resourceDumpRTB.Text = "";
            this.resourceDumpRTB.WordWrap = false;
            // 
            // resourceContextMenuStrip
            // 
            this.resourceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showAddressInHexToolStripMenuItem});
            this.resourceContextMenuStrip.Name = "resourceContextMenuStrip";
            this.resourceContextMenuStrip.Size = new System.Drawing.Size(197, 26);
            // 
            // showAddressInHexToolStripMenuItem
            // 
            this.showAddressInHexToolStripMenuItem.CheckOnClick = true;
            this.showAddressInHexToolStripMenuItem.Name = "showAddressInHexToolStripMenuItem";
            this.showAddressInHexToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.showAddressInHexToolStripMenuItem.Text = "Show Address in Hex";
            this.showAddressInHexToolStripMenuItem.Click += new System.EventHandler(this.showAddressInHexToolStripMenuItem_Click);
            // 
            // resourceStructRTB
            // 
            this.resourceStructRTB.BackColor = System.Drawing.Color.White;
            this.resourceStructRTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resourceStructRTB.Location = new System.Drawing.Point(0, 0);
            this.resourceStructRTB.Name = "resourceStructRTB";
            this.resourceStructRTB.ReadOnly = true;
            this.resourceStructRTB.Size = new System.Drawing.Size(538, 281);
            this.resourceStructRTB.TabIndex = 0;
            this.resourceStructRTB.Text = "";
            // 
            // dataRecordsTabPage
            // 
            this.dataRecordsTabPage.Controls.Add(this.dataRecordsGridView);
            this.dataRecordsTabPage.Location = new System.Drawing.Point(4, 22);
            this.dataRecordsTabPage.Name = "dataRecordsTabPage";
            this.dataRecordsTabPage.Size = new System.Drawing.Size(722, 565);
            this.dataRecordsTabPage.TabIndex = 7;
            this.dataRecordsTabPage.Text = "Records";
            this.dataRecordsTabPage.UseVisualStyleBackColor = true;
            // 
            // dataRecordsGridView
            // 
            this.dataRecordsGridView.AllowUserToAddRows = false;
            this.dataRecordsGridView.AllowUserToDeleteRows = false;
            this.dataRecordsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataRecordsGridView.ContextMenuStrip = this.recordsMenuStrip;
            this.dataRecordsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataRecordsGridView.Location = new System.Drawing.Point(0, 0);
            this.dataRecordsGridView.Name = "dataRecordsGridView";
            this.dataRecordsGridView.ReadOnly = true;
            this.dataRecordsGridView.Size = new System.Drawing.Size(722, 565);
            this.dataRecordsGridView.TabIndex = 0;
            this.dataRecordsGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataRecordsGridView_CellMouseDown);
            this.dataRecordsGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataRecordsGridView_CellValueChanged);
            this.dataRecordsGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataRecordsGridView_RowEnter);
            this.dataRecordsGridView.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataRecordsGridView_RowValidating);
            this.dataRecordsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataRecordsGridView_MouseDown);
            // 
            // recordsMenuStrip
            // 
            this.recordsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewWholeRecordInWindowToolStripMenuItem,
            this.rereadCurrentRecordToolStripMenuItem,
            this.toolStripSeparator3,
            this.viewAsStandardToolStripMenuItem,
            this.viewAsByteArrayToolStripMenuItem,
            this.viewAsHexASCIIToolStripMenuItem,
            this.viewAsImageToolStripMenuItem,
            this.ViewInWindowToolStripMenuItem,
            this.toolStripSeparator4,
            this.loadFromFileToolStripMenuItem,
            this.saveToFileToolStripMenuItem});
            this.recordsMenuStrip.Name = "recordsMenuStrip";
            this.recordsMenuStrip.Size = new System.Drawing.Size(233, 214);
            this.recordsMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.recordsMenuStrip_Opening);
            // 
            // viewWholeRecordInWindowToolStripMenuItem
            // 
            this.viewWholeRecordInWindowToolStripMenuItem.Name = "viewWholeRecordInWindowToolStripMenuItem";
            this.viewWholeRecordInWindowToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.viewWholeRecordInWindowToolStripMenuItem.Text = "View Whole Record in Window";
            this.viewWholeRecordInWindowToolStripMenuItem.Click += new System.EventHandler(this.viewWholeRecordInWindowToolStripMenuItem_Click);
            // 
            // rereadCurrentRecordToolStripMenuItem
            // 
            this.rereadCurrentRecordToolStripMenuItem.Name = "rereadCurrentRecordToolStripMenuItem";
            this.rereadCurrentRecordToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.rereadCurrentRecordToolStripMenuItem.Text = "Reread Current Record";
            this.rereadCurrentRecordToolStripMenuItem.Click += new System.EventHandler(this.rereadCurrentRecordToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(229, 6);
            // 
            // viewAsStandardToolStripMenuItem
            // 
            this.viewAsStandardToolStripMenuItem.Name = "viewAsStandardToolStripMenuItem";
            this.viewAsStandardToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.viewAsStandardToolStripMenuItem.Text = "View as String";
            this.viewAsStandardToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // viewAsByteArrayToolStripMenuItem
            // 
            this.viewAsByteArrayToolStripMenuItem.Name = "viewAsByteArrayToolStripMenuItem";
            this.viewAsByteArrayToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.viewAsByteArrayToolStripMenuItem.Text = "View as Byte Array";
            this.viewAsByteArrayToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // viewAsHexASCIIToolStripMenuItem
            // 
            this.viewAsHexASCIIToolStripMenuItem.Name = "viewAsHexASCIIToolStripMenuItem";
            this.viewAsHexASCIIToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.viewAsHexASCIIToolStripMenuItem.Text = "View as Hex/ASCII";
            this.viewAsHexASCIIToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // viewAsImageToolStripMenuItem
            // 
            this.viewAsImageToolStripMenuItem.Name = "viewAsImageToolStripMenuItem";
            this.viewAsImageToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.viewAsImageToolStripMenuItem.Text = "View as Image";
            this.viewAsImageToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // ViewInWindowToolStripMenuItem
            // 
            this.ViewInWindowToolStripMenuItem.Name = "ViewInWindowToolStripMenuItem";
            this.ViewInWindowToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.ViewInWindowToolStripMenuItem.Text = "View in Window";
            this.ViewInWindowToolStripMenuItem.Click += new System.EventHandler(this.ViewInWindowToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(229, 6);
            // 
            // loadFromFileToolStripMenuItem
            // 
            this.loadFromFileToolStripMenuItem.Name = "loadFromFileToolStripMenuItem";
            this.loadFromFileToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.loadFromFileToolStripMenuItem.Text = "Load from File...";
            this.loadFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadFromFileToolStripMenuItem_Click);
            // 
            // saveToFileToolStripMenuItem
            // 
            this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
            this.saveToFileToolStripMenuItem.Size = new System.Drawing.Size(232, 22);
            this.saveToFileToolStripMenuItem.Text = "Save to File...";
            this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
            // 
            // indexTWTabPage
            // 
            this.indexTWTabPage.Controls.Add(this.indexSplitContainer);
            this.indexTWTabPage.Location = new System.Drawing.Point(4, 22);
            this.indexTWTabPage.Name = "indexTWTabPage";
            this.indexTWTabPage.Size = new System.Drawing.Size(722, 565);
            this.indexTWTabPage.TabIndex = 8;
            this.indexTWTabPage.Text = "Index Tree";
            this.indexTWTabPage.UseVisualStyleBackColor = true;
            this.indexTWTabPage.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.indexTWTabPage_MouseWheel);
            // 
            // indexSplitContainer
            // 
            this.indexSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.indexSplitContainer.Name = "indexSplitContainer";
            this.indexSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // indexSplitContainer.Panel1
            // 
            this.indexSplitContainer.Panel1.Controls.Add(this.panel1);
            // 
            // indexSplitContainer.Panel2
            // 
            this.indexSplitContainer.Panel2.Controls.Add(this.indexGridsSplitContainer);
            this.indexSplitContainer.Size = new System.Drawing.Size(722, 565);
            this.indexSplitContainer.SplitterDistance = 300;
            this.indexSplitContainer.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.treeViewPanel);
            this.panel1.Controls.Add(this.treeViewHScrollBar);
            this.panel1.Controls.Add(this.treeViewVScrollBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(722, 300);
            this.panel1.TabIndex = 0;
            // 
            // treeViewPanel
            // 
            this.treeViewPanel.BackColor = System.Drawing.Color.White;
            this.treeViewPanel.ContextMenuStrip = this.treeContextMenuStrip;
            this.treeViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewPanel.Location = new System.Drawing.Point(0, 0);
            this.treeViewPanel.Name = "treeViewPanel";
            this.treeViewPanel.Size = new System.Drawing.Size(705, 283);
            this.treeViewPanel.TabIndex = 0;
            this.treeViewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.treeViewPanel_Paint);
            this.treeViewPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewPanel_MouseDown);
            this.treeViewPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeViewPanel_MouseMove);
            this.treeViewPanel.Resize += new System.EventHandler(this.treeViewPanel_Resize);
            // 
            // treeContextMenuStrip
            // 
            this.treeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.findKeyToolStripMenuItem,
            this.closeLevelToolStripMenuItem});
            this.treeContextMenuStrip.Name = "treeContextMenuStrip";
            this.treeContextMenuStrip.Size = new System.Drawing.Size(140, 48);
            // 
            // findKeyToolStripMenuItem
            // 
            this.findKeyToolStripMenuItem.Name = "findKeyToolStripMenuItem";
            this.findKeyToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.findKeyToolStripMenuItem.Text = "Find Key...";
            this.findKeyToolStripMenuItem.Click += new System.EventHandler(this.findKeyToolStripMenuItem_Click);
            // 
            // closeLevelToolStripMenuItem
            // 
            this.closeLevelToolStripMenuItem.Name = "closeLevelToolStripMenuItem";
            this.closeLevelToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.closeLevelToolStripMenuItem.Text = "Close Level";
            this.closeLevelToolStripMenuItem.Click += new System.EventHandler(this.closeLevelToolStripMenuItem_Click);
            // 
            // treeViewHScrollBar
            // 
            this.treeViewHScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeViewHScrollBar.LargeChange = 1;
            this.treeViewHScrollBar.Location = new System.Drawing.Point(0, 283);
            this.treeViewHScrollBar.Name = "treeViewHScrollBar";
            this.treeViewHScrollBar.Size = new System.Drawing.Size(705, 17);
            this.treeViewHScrollBar.TabIndex = 1;
            this.treeViewHScrollBar.Value = 50;
            this.treeViewHScrollBar.Visible = false;
            this.treeViewHScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.treeViewVScrollBar_Scroll);
            // 
            // treeViewVScrollBar
            // 
            this.treeViewVScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.treeViewVScrollBar.LargeChange = 1;
            this.treeViewVScrollBar.Location = new System.Drawing.Point(705, 0);
            this.treeViewVScrollBar.Maximum = 12;
            this.treeViewVScrollBar.Name = "treeViewVScrollBar";
            this.treeViewVScrollBar.Size = new System.Drawing.Size(17, 300);
            this.treeViewVScrollBar.TabIndex = 2;
            this.treeViewVScrollBar.Visible = false;
            this.treeViewVScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.treeViewVScrollBar_Scroll);
            this.treeViewVScrollBar.VisibleChanged += new System.EventHandler(this.treeViewVScrollBar_VisibleChanged);
            // 
            // indexGridsSplitContainer
            // 
            this.indexGridsSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexGridsSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.indexGridsSplitContainer.Name = "indexGridsSplitContainer";
            // 
            // indexGridsSplitContainer.Panel1
            // 
            this.indexGridsSplitContainer.Panel1.Controls.Add(this.indexNodeDataGridView);
            this.indexGridsSplitContainer.Panel1.Controls.Add(this.indexHeaderDataGridView);
            // 
            // indexGridsSplitContainer.Panel2
            // 
            this.indexGridsSplitContainer.Panel2.Controls.Add(this.indexKeyDataGridView);
            this.indexGridsSplitContainer.Size = new System.Drawing.Size(722, 261);
            this.indexGridsSplitContainer.SplitterDistance = 300;
            this.indexGridsSplitContainer.TabIndex = 0;
            // 
            // indexHeaderDataGridView
            // 
            this.indexHeaderDataGridView.AllowUserToAddRows = false;
            this.indexHeaderDataGridView.AllowUserToDeleteRows = false;
            this.indexHeaderDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexHeaderDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexHeaderDescColumn,
            this.indexHeaderHexColumn,
            this.indexHeaderDecColumn});
            this.indexHeaderDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexHeaderDataGridView.Location = new System.Drawing.Point(0, 0);
            this.indexHeaderDataGridView.Name = "indexHeaderDataGridView";
            this.indexHeaderDataGridView.ReadOnly = true;
            this.indexHeaderDataGridView.RowHeadersVisible = false;
            this.indexHeaderDataGridView.Size = new System.Drawing.Size(300, 111);
            this.indexHeaderDataGridView.TabIndex = 0;
            // 
            // indexHeaderDescColumn
            // 
            this.indexHeaderDescColumn.HeaderText = "Header";
            this.indexHeaderDescColumn.Name = "indexHeaderDescColumn";
            this.indexHeaderDescColumn.ReadOnly = true;
            this.indexHeaderDescColumn.Width = 140;
            // 
            // indexHeaderHexColumn
            // 
            this.indexHeaderHexColumn.HeaderText = "Hex";
            this.indexHeaderHexColumn.Name = "indexHeaderHexColumn";
            this.indexHeaderHexColumn.ReadOnly = true;
            this.indexHeaderHexColumn.Width = 70;
            // 
            // indexHeaderDecColumn
            // 
            this.indexHeaderDecColumn.HeaderText = "Decimal";
            this.indexHeaderDecColumn.Name = "indexHeaderDecColumn";
            this.indexHeaderDecColumn.ReadOnly = true;
            this.indexHeaderDecColumn.Width = 70;
            // 
            // indexNodeDataGridView
            // 
            this.indexNodeDataGridView.AllowUserToAddRows = false;
            this.indexNodeDataGridView.AllowUserToDeleteRows = false;
            this.indexNodeDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexNodeDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexNodeItemColumn,
            this.indexNodeValueColumn});
            this.indexNodeDataGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.indexNodeDataGridView.Location = new System.Drawing.Point(0, 111);
            this.indexNodeDataGridView.Name = "indexNodeDataGridView";
            this.indexNodeDataGridView.ReadOnly = true;
            this.indexNodeDataGridView.RowHeadersVisible = false;
            this.indexNodeDataGridView.Size = new System.Drawing.Size(300, 150);
            this.indexNodeDataGridView.TabIndex = 1;
            // 
            // indexNodeItemColumn
            // 
            this.indexNodeItemColumn.HeaderText = "Node";
            this.indexNodeItemColumn.Name = "indexNodeItemColumn";
            this.indexNodeItemColumn.ReadOnly = true;
            this.indexNodeItemColumn.Width = 110;
            // 
            // indexNodeValueColumn
            // 
            this.indexNodeValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.indexNodeValueColumn.HeaderText = "Value";
            this.indexNodeValueColumn.Name = "indexNodeValueColumn";
            this.indexNodeValueColumn.ReadOnly = true;
            // 
            // indexKeyDataGridView
            // 
            this.indexKeyDataGridView.AllowUserToAddRows = false;
            this.indexKeyDataGridView.AllowUserToDeleteRows = false;
            this.indexKeyDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexKeyDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.indexKeyNumColumn,
            this.indexKeyOffsetColumn,
            this.indexKeyValueColumn});
            this.indexKeyDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexKeyDataGridView.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indexKeyDataGridView.Location = new System.Drawing.Point(0, 0);
            this.indexKeyDataGridView.MultiSelect = false;
            this.indexKeyDataGridView.Name = "indexKeyDataGridView";
            this.indexKeyDataGridView.ReadOnly = true;
            this.indexKeyDataGridView.RowHeadersVisible = false;
            this.indexKeyDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.indexKeyDataGridView.Size = new System.Drawing.Size(418, 261);
            this.indexKeyDataGridView.TabIndex = 0;
            this.indexKeyDataGridView.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.indexKeyDataGridView_RowEnter);
            // 
            // indexKeyNumColumn
            // 
            this.indexKeyNumColumn.HeaderText = "#";
            this.indexKeyNumColumn.Name = "indexKeyNumColumn";
            this.indexKeyNumColumn.ReadOnly = true;
            this.indexKeyNumColumn.Width = 50;
            // 
            // indexKeyOffsetColumn
            // 
            this.indexKeyOffsetColumn.HeaderText = "Offset";
            this.indexKeyOffsetColumn.Name = "indexKeyOffsetColumn";
            this.indexKeyOffsetColumn.ReadOnly = true;
            this.indexKeyOffsetColumn.Width = 140;
            // 
            // indexKeyValueColumn
            // 
            this.indexKeyValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.indexKeyValueColumn.HeaderText = "Key Value";
            this.indexKeyValueColumn.Name = "indexKeyValueColumn";
            this.indexKeyValueColumn.ReadOnly = true;
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripButton,
            this.openResToolStripButton});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(200, 25);
            this.mainToolStrip.TabIndex = 0;
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Size = new System.Drawing.Size(50, 22);
            this.refreshToolStripButton.Text = "Refresh";
            this.refreshToolStripButton.ToolTipText = "Refresh the directory tree";
            this.refreshToolStripButton.Click += new System.EventHandler(this.refreshToolStripButton_Click);
            // 
            // openResToolStripButton
            // 
            this.openResToolStripButton.CheckOnClick = true;
            this.openResToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.openResToolStripButton.Name = "openResToolStripButton";
            this.openResToolStripButton.Size = new System.Drawing.Size(110, 22);
            this.openResToolStripButton.Text = "Open with Resources";
            this.openResToolStripButton.ToolTipText = "Open the files with their resources (IFIL, DODA, indexes)";
            this.openResToolStripButton.CheckedChanged += new System.EventHandler(this.openResToolStripButton_CheckedChanged);
            this.openResToolStripButton.Click += new System.EventHandler(this.openResToolStripButton_Click);
            // 
            // recordsBindingNavigator
            // 
            this.recordsBindingNavigator.AddNewItem = null;
            this.recordsBindingNavigator.CountItem = null;
            this.recordsBindingNavigator.DeleteItem = null;
            this.recordsBindingNavigator.Dock = System.Windows.Forms.DockStyle.None;
            this.recordsBindingNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorCountItem,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorAddNewItem,
            this.bindingNavigatorDeleteItem,
            this.bindingNavigatorSeparator3,
            this.indexToolStripComboBox2,
            this.blockSizeToolStripLabel,
            this.toolStripNumericUpDown1});
            this.recordsBindingNavigator.Location = new System.Drawing.Point(200, 0);
            this.recordsBindingNavigator.MoveFirstItem = null;
            this.recordsBindingNavigator.MoveLastItem = null;
            this.recordsBindingNavigator.MoveNextItem = null;
            this.recordsBindingNavigator.MovePreviousItem = null;
            this.recordsBindingNavigator.Name = "recordsBindingNavigator";
            this.recordsBindingNavigator.PositionItem = null;
            this.recordsBindingNavigator.Size = new System.Drawing.Size(560, 25);
            this.recordsBindingNavigator.TabIndex = 1;
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "|<";
            this.bindingNavigatorMoveFirstItem.ToolTipText = "First records";
            this.bindingNavigatorMoveFirstItem.Click += new System.EventHandler(this.bindingNavigatorMoveFirstItem_Click);
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "<";
            this.bindingNavigatorMovePreviousItem.ToolTipText = "Previous records";
            this.bindingNavigatorMovePreviousItem.Click += new System.EventHandler(this.bindingNavigatorMovePreviousItem_Click);
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.AutoSize = false;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(60, 23);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Record number to go to";
            this.bindingNavigatorPositionItem.Validated += new System.EventHandler(this.bindingNavigatorPositionItem_Validated);
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
            this.bindingNavigatorCountItem.Text = "of {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Total number of records";
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = ">";
            this.bindingNavigatorMoveNextItem.ToolTipText = "Next records";
            this.bindingNavigatorMoveNextItem.Click += new System.EventHandler(this.bindingNavigatorMoveNextItem_Click);
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = ">|";
            this.bindingNavigatorMoveLastItem.ToolTipText = "Last records";
            this.bindingNavigatorMoveLastItem.Click += new System.EventHandler(this.bindingNavigatorMoveLastItem_Click);
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorAddNewItem
            // 
            this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
            this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorAddNewItem.Text = "+";
            this.bindingNavigatorAddNewItem.ToolTipText = "Add a record";
            this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
            // 
            // bindingNavigatorDeleteItem
            // 
            this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
            this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorDeleteItem.Text = "X";
            this.bindingNavigatorDeleteItem.ToolTipText = "Delete the current record";
            this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
            // 
            // bindingNavigatorSeparator3
            // 
            this.bindingNavigatorSeparator3.Name = "bindingNavigatorSeparator3";
            this.bindingNavigatorSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // indexToolStripComboBox2
            // 
            this.indexToolStripComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.indexToolStripComboBox2.Name = "indexToolStripComboBox2";
            this.indexToolStripComboBox2.Size = new System.Drawing.Size(160, 25);
            this.indexToolStripComboBox2.ToolTipText = "Order of the records";
            this.indexToolStripComboBox2.SelectedIndexChanged += new System.EventHandler(this.indexToolStripComboBox2_SelectedIndexChanged);
            // 
            // blockSizeToolStripLabel
            // 
            this.blockSizeToolStripLabel.Name = "blockSizeToolStripLabel";
            this.blockSizeToolStripLabel.Size = new System.Drawing.Size(62, 22);
            this.blockSizeToolStripLabel.Text = "Block size:";
            // 
            // toolStripNumericUpDown1
            // 
            this.toolStripNumericUpDown1.AutoSize = false;
            this.toolStripNumericUpDown1.Name = "toolStripNumericUpDown1";
            this.toolStripNumericUpDown1.Size = new System.Drawing.Size(70, 22);
            this.toolStripNumericUpDown1.Text = "100";
            this.toolStripNumericUpDown1.Validated += new System.EventHandler(this.toolStripNumericUpDown1_Validated);
            // 
            // indexToolStrip
            // 
            this.indexToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.indexToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.indexToolStripLabel,
            this.indexToolStripComboBox,
            this.predButton,
            this.succButton,
            this.jumpButton});
            this.indexToolStrip.Location = new System.Drawing.Point(400, 0);
            this.indexToolStrip.Name = "indexToolStrip";
            this.indexToolStrip.Size = new System.Drawing.Size(360, 25);
            this.indexToolStrip.TabIndex = 2;
            this.indexToolStrip.Visible = false;
            // 
            // indexToolStripLabel
            // 
            this.indexToolStripLabel.Name = "indexToolStripLabel";
            this.indexToolStripLabel.Size = new System.Drawing.Size(39, 22);
            this.indexToolStripLabel.Text = "Index:";
            // 
            // indexToolStripComboBox
            // 
            this.indexToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.indexToolStripComboBox.Name = "indexToolStripComboBox";
            this.indexToolStripComboBox.Size = new System.Drawing.Size(160, 25);
            this.indexToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.indexToolStripComboBox_SelectedIndexChanged);
            // 
            // predButton
            // 
            this.predButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.predButton.Enabled = false;
            this.predButton.Name = "predButton";
            this.predButton.Size = new System.Drawing.Size(23, 22);
            this.predButton.Text = "<";
            this.predButton.ToolTipText = "Predecessor node";
            this.predButton.Click += new System.EventHandler(this.predButton_Click);
            // 
            // succButton
            // 
            this.succButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.succButton.Name = "succButton";
            this.succButton.Size = new System.Drawing.Size(23, 22);
            this.succButton.Text = ">";
            this.succButton.ToolTipText = "Successor node";
            this.succButton.Click += new System.EventHandler(this.succButton_Click);
            // 
            // jumpButton
            // 
            this.jumpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.jumpButton.Name = "jumpButton";
            this.jumpButton.Size = new System.Drawing.Size(40, 22);
            this.jumpButton.Text = "Jump";
            this.jumpButton.ToolTipText = "Jump to a node";
            this.jumpButton.Click += new System.EventHandler(this.jumpButton_Click);
            // 
            // ifilContextMenuStrip
            // 
            this.ifilContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editIFILToolStripMenuItem,
            this.editSelectedIIDXToolStripMenuItem,
            this.insertNewIIDXToolStripMenuItem,
            this.deleteSelectedIIDXToolStripMenuItem});
            this.ifilContextMenuStrip.Name = "ifilContextMenuStrip";
            this.ifilContextMenuStrip.Size = new System.Drawing.Size(187, 92);
            // 
            // editIFILToolStripMenuItem
            // 
            this.editIFILToolStripMenuItem.Name = "editIFILToolStripMenuItem";
            this.editIFILToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.editIFILToolStripMenuItem.Text = "Edit IFIL...";
            this.editIFILToolStripMenuItem.Click += new System.EventHandler(this.editIFILToolStripMenuItem_Click);
            // 
            // editSelectedIIDXToolStripMenuItem
            // 
            this.editSelectedIIDXToolStripMenuItem.Name = "editSelectedIIDXToolStripMenuItem";
            this.editSelectedIIDXToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.editSelectedIIDXToolStripMenuItem.Text = "Edit Selected IIDX...";
            this.editSelectedIIDXToolStripMenuItem.Click += new System.EventHandler(this.editSelectedIIDXToolStripMenuItem_Click);
            // 
            // insertNewIIDXToolStripMenuItem
            // 
            this.insertNewIIDXToolStripMenuItem.Name = "insertNewIIDXToolStripMenuItem";
            this.insertNewIIDXToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.insertNewIIDXToolStripMenuItem.Text = "Insert New IIDX";
            this.insertNewIIDXToolStripMenuItem.Click += new System.EventHandler(this.insertNewIIDXToolStripMenuItem_Click);
            // 
            // deleteSelectedIIDXToolStripMenuItem
            // 
            this.deleteSelectedIIDXToolStripMenuItem.Name = "deleteSelectedIIDXToolStripMenuItem";
            this.deleteSelectedIIDXToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.deleteSelectedIIDXToolStripMenuItem.Text = "Delete Selected IIDX";
            this.deleteSelectedIIDXToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedIIDXToolStripMenuItem_Click);
            // 
            // iidxContextMenuStrip
            // 
            this.iidxContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.iidxContextMenuStrip.Name = "iidxContextMenuStrip";
            this.iidxContextMenuStrip.Size = new System.Drawing.Size(104, 26);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.editToolStripMenuItem.Text = "Edit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // dodaIsegContextMenuStrip
            // 
            this.dodaIsegContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editSelectedToolStripMenuItem,
            this.insertBeforeSelectedToolStripMenuItem,
            this.insertAfterSelectedToolStripMenuItem,
            this.deleteSelectedToolStripMenuItem});
            this.dodaIsegContextMenuStrip.Name = "dodaIsegContextMenuStrip";
            this.dodaIsegContextMenuStrip.Size = new System.Drawing.Size(197, 92);
            // 
            // editSelectedToolStripMenuItem
            // 
            this.editSelectedToolStripMenuItem.Name = "editSelectedToolStripMenuItem";
            this.editSelectedToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.editSelectedToolStripMenuItem.Text = "Edit Selected...";
            this.editSelectedToolStripMenuItem.Click += new System.EventHandler(this.editSelectedToolStripMenuItem_Click);
            // 
            // insertBeforeSelectedToolStripMenuItem
            // 
            this.insertBeforeSelectedToolStripMenuItem.Name = "insertBeforeSelectedToolStripMenuItem";
            this.insertBeforeSelectedToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.insertBeforeSelectedToolStripMenuItem.Text = "Insert Before Selected";
            this.insertBeforeSelectedToolStripMenuItem.Click += new System.EventHandler(this.insertBeforeSelectedToolStripMenuItem_Click);
            // 
            // insertAfterSelectedToolStripMenuItem
            // 
            this.insertAfterSelectedToolStripMenuItem.Name = "insertAfterSelectedToolStripMenuItem";
            this.insertAfterSelectedToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.insertAfterSelectedToolStripMenuItem.Text = "Insert After Selected";
            this.insertAfterSelectedToolStripMenuItem.Click += new System.EventHandler(this.insertAfterSelectedToolStripMenuItem_Click);
            // 
            // deleteSelectedToolStripMenuItem
            // 
            this.deleteSelectedToolStripMenuItem.Name = "deleteSelectedToolStripMenuItem";
            this.deleteSelectedToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.deleteSelectedToolStripMenuItem.Text = "Delete Selected";
            this.deleteSelectedToolStripMenuItem.Click += new System.EventHandler(this.deleteSelectedToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "Load Column from File";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Title = "Save Column to File";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 662);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = DrVeltalin.Properties.Resources.DrVeltalin;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Dr.c-tree";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.actionsContextMenuStrip.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.dataInfoTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataInfoGridView)).EndInit();
            this.dataHeaderTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataHeaderGridView)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.dataXCREblkTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataXCREblkGridView)).EndInit();
            this.dataConvMapTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataConvMapGridView)).EndInit();
            this.dataIFILTabPage.ResumeLayout(false);
            this.ifilSplitContainer.Panel1.ResumeLayout(false);
            this.ifilSplitContainer.Panel2.ResumeLayout(false);
            this.ifilSplitContainer.ResumeLayout(false);
            this.ifilPanel.ResumeLayout(false);
            this.ifilGridsSplitContainer.Panel1.ResumeLayout(false);
            this.ifilGridsSplitContainer.Panel2.ResumeLayout(false);
            this.ifilGridsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataIfilGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataIsegGridView)).EndInit();
            this.dataDODATabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataDODAGridView)).EndInit();
            this.dodaPanel.ResumeLayout(false);
            this.dataResourcesTabPage.ResumeLayout(false);
            this.resourceSplitContainer.Panel1.ResumeLayout(false);
            this.resourceSplitContainer.Panel2.ResumeLayout(false);
            this.resourceSplitContainer.ResumeLayout(false);
            this.resourceTextSplitContainer.Panel1.ResumeLayout(false);
            this.resourceTextSplitContainer.Panel2.ResumeLayout(false);
            this.resourceTextSplitContainer.ResumeLayout(false);
            this.resourceContextMenuStrip.ResumeLayout(false);
            this.dataRecordsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRecordsGridView)).EndInit();
            this.recordsMenuStrip.ResumeLayout(false);
            this.indexTWTabPage.ResumeLayout(false);
            this.indexSplitContainer.Panel1.ResumeLayout(false);
            this.indexSplitContainer.Panel2.ResumeLayout(false);
            this.indexSplitContainer.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.treeContextMenuStrip.ResumeLayout(false);
            this.indexGridsSplitContainer.Panel1.ResumeLayout(false);
            this.indexGridsSplitContainer.Panel2.ResumeLayout(false);
            this.indexGridsSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indexHeaderDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexNodeDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.indexKeyDataGridView)).EndInit();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordsBindingNavigator)).EndInit();
            this.recordsBindingNavigator.ResumeLayout(false);
            this.recordsBindingNavigator.PerformLayout();
            this.indexToolStrip.ResumeLayout(false);
            this.indexToolStrip.PerformLayout();
            this.ifilContextMenuStrip.ResumeLayout(false);
            this.iidxContextMenuStrip.ResumeLayout(false);
            this.dodaIsegContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem showHiddenDirectoriesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showFixedDiskOnlyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showNetworkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inspectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verifyIndexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rebuildToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem countRecordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dumpStructureToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem allowUpdatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView directoryTree;
        private System.Windows.Forms.ContextMenuStrip actionsContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem inspectToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem rebuildToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem compactToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dumpStructureToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem countRecordsToolStripMenuItem1;
        private System.Windows.Forms.ImageList treeImageList;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage dataInfoTabPage;
        private System.Windows.Forms.DataGridView dataInfoGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn infoItemColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn infoValueColumn;
        private System.Windows.Forms.TabPage dataHeaderTabPage;
        private System.Windows.Forms.DataGridView dataHeaderGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn headerOffsetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn headerNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn headerDescColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn headerHexColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn headerDecColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn headerTypeColumn;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Button updateHeaderButton;
        private System.Windows.Forms.TabPage dataXCREblkTabPage;
        private System.Windows.Forms.DataGridView dataXCREblkGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn xcreNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn xcreHexColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn xcreDecColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn xcreDescColumn;
        private System.Windows.Forms.TabPage dataConvMapTabPage;
        private System.Windows.Forms.DataGridView dataConvMapGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn convNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn convHexColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn convDecColumn;
        private System.Windows.Forms.TabPage dataIFILTabPage;
        private System.Windows.Forms.SplitContainer ifilSplitContainer;
        private System.Windows.Forms.TreeView ifilTreeView;
        private System.Windows.Forms.Panel ifilPanel;
        private System.Windows.Forms.Button viewCollatingButton;
        private System.Windows.Forms.Button updateIfilButton;
        private System.Windows.Forms.SplitContainer ifilGridsSplitContainer;
        private System.Windows.Forms.DataGridView dataIfilGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifilNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifilValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ifilDescColumn;
        private System.Windows.Forms.DataGridView dataIsegGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn isegNumColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn isegOffsetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn isegLengthColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn isegModeColumn;
        private System.Windows.Forms.TabPage dataDODATabPage;
        private System.Windows.Forms.DataGridView dataDODAGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dodaNumColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dodaAddressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dodaPositionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dodaLengthColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dodaTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dodaNameColumn;
        private System.Windows.Forms.Panel dodaPanel;
        private System.Windows.Forms.Button updateDodaButton;
        private System.Windows.Forms.TabPage dataResourcesTabPage;
        private System.Windows.Forms.SplitContainer resourceSplitContainer;
        private System.Windows.Forms.TreeView resourceTreeView;
        private System.Windows.Forms.SplitContainer resourceTextSplitContainer;
        private System.Windows.Forms.RichTextBox resourceDumpRTB;
        private System.Windows.Forms.ContextMenuStrip resourceContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem showAddressInHexToolStripMenuItem;
        private System.Windows.Forms.RichTextBox resourceStructRTB;
        private System.Windows.Forms.TabPage dataRecordsTabPage;
        private DrVeltalin.DataGridViewEx dataRecordsGridView;
        private System.Windows.Forms.ContextMenuStrip recordsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem viewWholeRecordInWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rereadCurrentRecordToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem viewAsStandardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsByteArrayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsHexASCIIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ViewInWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem loadFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToFileToolStripMenuItem;
        private System.Windows.Forms.TabPage indexTWTabPage;
        private System.Windows.Forms.SplitContainer indexSplitContainer;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Panel treeViewPanel;
        private System.Windows.Forms.ContextMenuStrip treeContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem findKeyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeLevelToolStripMenuItem;
        internal System.Windows.Forms.HScrollBar treeViewHScrollBar;
        internal System.Windows.Forms.VScrollBar treeViewVScrollBar;
        private System.Windows.Forms.SplitContainer indexGridsSplitContainer;
        private System.Windows.Forms.DataGridView indexHeaderDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexHeaderDescColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexHeaderHexColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexHeaderDecColumn;
        internal System.Windows.Forms.DataGridView indexNodeDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexNodeItemColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexNodeValueColumn;
        internal System.Windows.Forms.DataGridView indexKeyDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexKeyNumColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexKeyOffsetColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn indexKeyValueColumn;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.ToolStripButton openResToolStripButton;
        private System.Windows.Forms.BindingNavigator recordsBindingNavigator;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator3;
        private System.Windows.Forms.ToolStripComboBox indexToolStripComboBox2;
        private System.Windows.Forms.ToolStripLabel blockSizeToolStripLabel;
        private DrVeltalin.ToolStripNumericUpDown toolStripNumericUpDown1;
        private System.Windows.Forms.ToolStrip indexToolStrip;
        private System.Windows.Forms.ToolStripLabel indexToolStripLabel;
        private System.Windows.Forms.ToolStripComboBox indexToolStripComboBox;
        private System.Windows.Forms.ToolStripButton predButton;
        private System.Windows.Forms.ToolStripButton succButton;
        private System.Windows.Forms.ToolStripButton jumpButton;
        private System.Windows.Forms.ContextMenuStrip ifilContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editIFILToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editSelectedIIDXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertNewIIDXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedIIDXToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip iidxContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip dodaIsegContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertBeforeSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertAfterSelectedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSelectedToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
