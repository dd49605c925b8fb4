namespace veltalinISAMExplorer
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
            this.recordsMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openExternalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSessionFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDatabaseFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.serversManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.showSystemTablesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDebugColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fieldTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nativeTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sqlTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.corruptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exclusiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectOutputDirectoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportIsamToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsStandardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsByteArrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsHexASCIIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAsImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.viewInWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.serversCB = new System.Windows.Forms.ToolStripComboBox();
            this.connectTSB = new System.Windows.Forms.ToolStripButton();
            this.disconnectTSB = new System.Windows.Forms.ToolStripButton();
            this.refreshTSB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.discoverTSB = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.sessionTabPage = new System.Windows.Forms.TabPage();
            this.fieldsTabPage = new System.Windows.Forms.TabPage();
            this.indexesTabPage = new System.Windows.Forms.TabPage();
            this.recordsTabPage = new System.Windows.Forms.TabPage();
            this.sessionDataGridView = new System.Windows.Forms.DataGridView();
            this.sessionGridCaption = new System.Windows.Forms.Label();
            this.tableDataGridView = new System.Windows.Forms.DataGridView();
            this.tableGridCaption = new System.Windows.Forms.Label();
            this.fld_name_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_type_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_len_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_null_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_prec_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_scale_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_offset_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_identity_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_seed_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_incr_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fld_pos_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.indexDataGridView = new System.Windows.Forms.DataGridView();
            this.indexGridCaption = new System.Windows.Forms.Label();
            this.idx_name_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idx_filename_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idx_type_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idx_len_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idx_dup_col = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.idx_null_col = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.idx_cndx_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.segmentDataGridView = new System.Windows.Forms.DataGridView();
            this.segmentGridCaption = new System.Windows.Forms.Label();
            this.seg_name_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.seg_mode_col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.seg_desc_col = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.recordsDataGridView = new veltalinISAMExplorer.DataGridViewEx();
            this.recordGridCaption = new System.Windows.Forms.Label();
            this.recordsToolPanel = new System.Windows.Forms.Panel();
            this.indexLabel = new System.Windows.Forms.Label();
            this.selectIndexCB = new System.Windows.Forms.ComboBox();
            this.bufferOffsetPanel = new System.Windows.Forms.Panel();
            this.bufferOffsetLabel = new System.Windows.Forms.Label();
            this.bufferOffsetUpDown = new System.Windows.Forms.NumericUpDown();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1.SuspendLayout();
            this.recordsMenuStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.sessionTabPage.SuspendLayout();
            this.fieldsTabPage.SuspendLayout();
            this.indexesTabPage.SuspendLayout();
            this.recordsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sessionDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordsDataGridView)).BeginInit();
            this.recordsToolPanel.SuspendLayout();
            this.bufferOffsetPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bufferOffsetUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.fileToolStripMenuItem,
            this.serverToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.openModeToolStripMenuItem,
            this.exportToolStripMenuItem,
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
                        this.openExternalMenuItem,
            this.openSessionFileToolStripMenuItem,
            this.openDatabaseFileToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // serverToolStripMenuItem
            // 
            this.serverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripSeparator2,
            this.serversManagerToolStripMenuItem});
            this.serverToolStripMenuItem.Name = "serverToolStripMenuItem";
            this.serverToolStripMenuItem.Text = "&Server";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.refreshToolStripMenuItem,
            this.toolStripSeparator3,
            this.showSystemTablesToolStripMenuItem,
            this.showDebugColumnsToolStripMenuItem,
            this.fieldTypesToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // openModeToolStripMenuItem
            // 
            this.openModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.dataOnlyToolStripMenuItem,
            this.corruptToolStripMenuItem,
            this.exclusiveToolStripMenuItem,
            this.rawToolStripMenuItem});
            this.openModeToolStripMenuItem.Name = "openModeToolStripMenuItem";
            this.openModeToolStripMenuItem.Text = "&Open Mode";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.enableToolStripMenuItem,
            this.selectOutputDirectoryToolStripMenuItem,
            this.exportIsamToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "&Export ISAM Header";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // openExternalMenuItem
            // 
            this.openExternalMenuItem.Name = "openExternalMenuItem";
            this.openExternalMenuItem.Text = "Open &External Table...";
            this.openExternalMenuItem.Click += new System.EventHandler(this.openExternalMenuItem_Click);
            // 
            // openSessionFileToolStripMenuItem
            // 
            this.openSessionFileToolStripMenuItem.Name = "openSessionFileToolStripMenuItem";
            this.openSessionFileToolStripMenuItem.Text = "Open &Session File";
            this.openSessionFileToolStripMenuItem.Click += new System.EventHandler(this.openSessionFileToolStripMenuItem_Click);
            // 
            // openDatabaseFileToolStripMenuItem
            // 
            this.openDatabaseFileToolStripMenuItem.Name = "openDatabaseFileToolStripMenuItem";
            this.openDatabaseFileToolStripMenuItem.Text = "Open &Database File";
            this.openDatabaseFileToolStripMenuItem.Click += new System.EventHandler(this.openDatabaseFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // connectToolStripMenuItem
            // 
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            this.connectToolStripMenuItem.Text = "&Connect";
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connect_Click);
            // 
            // disconnectToolStripMenuItem
            // 
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            this.disconnectToolStripMenuItem.Text = "&Disconnect";
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // serversManagerToolStripMenuItem
            // 
            this.serversManagerToolStripMenuItem.Name = "serversManagerToolStripMenuItem";
            this.serversManagerToolStripMenuItem.Text = "Servers &Manager...";
            this.serversManagerToolStripMenuItem.Click += new System.EventHandler(this.serversManagerToolStripMenuItem_Click);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.refreshToolStripMenuItem.Text = "&Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refresh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // showSystemTablesToolStripMenuItem
            // 
            this.showSystemTablesToolStripMenuItem.Name = "showSystemTablesToolStripMenuItem";
            this.showSystemTablesToolStripMenuItem.CheckOnClick = true;
            this.showSystemTablesToolStripMenuItem.Text = "Show &System Tables";
            this.showSystemTablesToolStripMenuItem.Click += new System.EventHandler(this.showSystemTablesToolStripMenuItem_Click);
            // 
            // showDebugColumnsToolStripMenuItem
            // 
            this.showDebugColumnsToolStripMenuItem.Name = "showDebugColumnsToolStripMenuItem";
            this.showDebugColumnsToolStripMenuItem.CheckOnClick = true;
            this.showDebugColumnsToolStripMenuItem.Text = "Show &Debug Columns";
            this.showDebugColumnsToolStripMenuItem.Click += new System.EventHandler(this.showDebugColumnsToolStripMenuItem_Click);
            // 
            // fieldTypesToolStripMenuItem
            // 
            this.fieldTypesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.nativeTypesToolStripMenuItem,
            this.sqlTypesToolStripMenuItem,
            this.databaseTypesToolStripMenuItem});
            this.fieldTypesToolStripMenuItem.Name = "fieldTypesToolStripMenuItem";
            this.fieldTypesToolStripMenuItem.Text = "Field &Types";
            // 
            // nativeTypesToolStripMenuItem
            // 
            this.nativeTypesToolStripMenuItem.Name = "nativeTypesToolStripMenuItem";
            this.nativeTypesToolStripMenuItem.Checked = true;
            this.nativeTypesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nativeTypesToolStripMenuItem.Tag = "1";
            this.nativeTypesToolStripMenuItem.Text = "&Native";
            this.nativeTypesToolStripMenuItem.Click += new System.EventHandler(this.fieldTypesToolStripMenuItem_Click);
            // 
            // sqlTypesToolStripMenuItem
            // 
            this.sqlTypesToolStripMenuItem.Name = "sqlTypesToolStripMenuItem";
            this.sqlTypesToolStripMenuItem.Tag = "2";
            this.sqlTypesToolStripMenuItem.Text = "&SQL";
            this.sqlTypesToolStripMenuItem.Click += new System.EventHandler(this.fieldTypesToolStripMenuItem_Click);
            // 
            // databaseTypesToolStripMenuItem
            // 
            this.databaseTypesToolStripMenuItem.Name = "databaseTypesToolStripMenuItem";
            this.databaseTypesToolStripMenuItem.Tag = "3";
            this.databaseTypesToolStripMenuItem.Text = "By &Database";
            this.databaseTypesToolStripMenuItem.Click += new System.EventHandler(this.fieldTypesToolStripMenuItem_Click);
            // 
            // dataOnlyToolStripMenuItem
            // 
            this.dataOnlyToolStripMenuItem.Name = "dataOnlyToolStripMenuItem";
            this.dataOnlyToolStripMenuItem.CheckOnClick = true;
            this.dataOnlyToolStripMenuItem.Text = "&Data Only";
            this.dataOnlyToolStripMenuItem.Click += new System.EventHandler(this.dataOnlyToolStripMenuItem_Click);
            // 
            // corruptToolStripMenuItem
            // 
            this.corruptToolStripMenuItem.Name = "corruptToolStripMenuItem";
            this.corruptToolStripMenuItem.CheckOnClick = true;
            this.corruptToolStripMenuItem.Text = "&Corrupt";
            this.corruptToolStripMenuItem.Click += new System.EventHandler(this.corruptToolStripMenuItem_Click);
            // 
            // exclusiveToolStripMenuItem
            // 
            this.exclusiveToolStripMenuItem.Name = "exclusiveToolStripMenuItem";
            this.exclusiveToolStripMenuItem.CheckOnClick = true;
            this.exclusiveToolStripMenuItem.Text = "&Exclusive";
            this.exclusiveToolStripMenuItem.Click += new System.EventHandler(this.exclusiveToolStripMenuItem_Click);
            // 
            // rawToolStripMenuItem
            // 
            this.rawToolStripMenuItem.Name = "rawToolStripMenuItem";
            this.rawToolStripMenuItem.CheckOnClick = true;
            this.rawToolStripMenuItem.Text = "&Raw";
            this.rawToolStripMenuItem.Click += new System.EventHandler(this.rawToolStripMenuItem_Click);
            // 
            // enableToolStripMenuItem
            // 
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            this.enableToolStripMenuItem.Text = "&Enable";
            this.enableToolStripMenuItem.Click += new System.EventHandler(this.enableToolStripMenuItem_Click);
            // 
            // selectOutputDirectoryToolStripMenuItem
            // 
            this.selectOutputDirectoryToolStripMenuItem.Name = "selectOutputDirectoryToolStripMenuItem";
            this.selectOutputDirectoryToolStripMenuItem.Enabled = false;
            this.selectOutputDirectoryToolStripMenuItem.Text = "Select &Output Directory...";
            this.selectOutputDirectoryToolStripMenuItem.Click += new System.EventHandler(this.selectOutputDirectoryToolStripMenuItem_Click);
            // 
            // exportIsamToolStripMenuItem
            // 
            this.exportIsamToolStripMenuItem.Name = "exportIsamToolStripMenuItem";
            this.exportIsamToolStripMenuItem.Text = "E&xport";
            this.exportIsamToolStripMenuItem.Click += new System.EventHandler(this.ExportIsam_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // viewAsStandardToolStripMenuItem
            // 
            this.viewAsStandardToolStripMenuItem.Name = "viewAsStandardToolStripMenuItem";
            this.viewAsStandardToolStripMenuItem.Text = "View as &Standard";
            this.viewAsStandardToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // viewAsTextToolStripMenuItem
            // 
            this.viewAsTextToolStripMenuItem.Name = "viewAsTextToolStripMenuItem";
            this.viewAsTextToolStripMenuItem.Text = "View as &Text";
            this.viewAsTextToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // viewAsByteArrayToolStripMenuItem
            // 
            this.viewAsByteArrayToolStripMenuItem.Name = "viewAsByteArrayToolStripMenuItem";
            this.viewAsByteArrayToolStripMenuItem.Text = "View as &Byte Array";
            this.viewAsByteArrayToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // viewAsHexASCIIToolStripMenuItem
            // 
            this.viewAsHexASCIIToolStripMenuItem.Name = "viewAsHexASCIIToolStripMenuItem";
            this.viewAsHexASCIIToolStripMenuItem.Text = "View as &Hex/ASCII";
            this.viewAsHexASCIIToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // viewAsImageToolStripMenuItem
            // 
            this.viewAsImageToolStripMenuItem.Name = "viewAsImageToolStripMenuItem";
            this.viewAsImageToolStripMenuItem.Text = "View as &Image";
            this.viewAsImageToolStripMenuItem.Click += new System.EventHandler(this.viewAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // viewInWindowToolStripMenuItem
            // 
            this.viewInWindowToolStripMenuItem.Name = "viewInWindowToolStripMenuItem";
            this.viewInWindowToolStripMenuItem.Text = "View in &Window...";
            this.viewInWindowToolStripMenuItem.Click += new System.EventHandler(this.ViewInWindowToolStripMenuItem_Click);
            // 
            // loadFromFileToolStripMenuItem
            // 
            this.loadFromFileToolStripMenuItem.Name = "loadFromFileToolStripMenuItem";
            this.loadFromFileToolStripMenuItem.Text = "&Load from File...";
            this.loadFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadFromFileToolStripMenuItem_Click);
            // 
            // saveToFileToolStripMenuItem
            // 
            this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
            this.saveToFileToolStripMenuItem.Text = "Sa&ve to File...";
            this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
            // 
            // recordsMenuStrip
            // 
            this.recordsMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.viewAsStandardToolStripMenuItem,
            this.viewAsTextToolStripMenuItem,
            this.viewAsByteArrayToolStripMenuItem,
            this.viewAsHexASCIIToolStripMenuItem,
            this.viewAsImageToolStripMenuItem,
            this.toolStripSeparator4,
            this.viewInWindowToolStripMenuItem,
            this.loadFromFileToolStripMenuItem,
            this.saveToFileToolStripMenuItem});
            this.recordsMenuStrip.Name = "recordsMenuStrip";
            this.recordsMenuStrip.Size = new System.Drawing.Size(190, 186);
            this.recordsMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.recordsMenuStrip_Opening);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.serversCB,
            this.connectTSB,
            this.disconnectTSB,
            this.refreshTSB,
            this.toolStripSeparator5,
            this.discoverTSB});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(984, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // serversCB
            // 
            this.serversCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serversCB.Name = "serversCB";
            this.serversCB.Size = new System.Drawing.Size(180, 25);
            this.serversCB.ToolTipText = "Server";
            this.serversCB.SelectedIndexChanged += new System.EventHandler(this.serversCB_SelectedIndexChanged);
            // 
            // connectTSB
            // 
            this.connectTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.connectTSB.Name = "connectTSB";
            this.connectTSB.Text = "Connect";
            this.connectTSB.ToolTipText = "Connect to the server";
            this.connectTSB.Click += new System.EventHandler(this.connect_Click);
            // 
            // disconnectTSB
            // 
            this.disconnectTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.disconnectTSB.Name = "disconnectTSB";
            this.disconnectTSB.Text = "Disconnect";
            this.disconnectTSB.ToolTipText = "Disconnect from the server";
            this.disconnectTSB.Click += new System.EventHandler(this.disconnect_Click);
            // 
            // refreshTSB
            // 
            this.refreshTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshTSB.Name = "refreshTSB";
            this.refreshTSB.Text = "Refresh";
            this.refreshTSB.ToolTipText = "Refresh the selected node";
            this.refreshTSB.Click += new System.EventHandler(this.refresh_Click);
            // 
            // discoverTSB
            // 
            this.discoverTSB.CheckOnClick = true;
            this.discoverTSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.discoverTSB.Name = "discoverTSB";
            this.discoverTSB.Text = "Discover";
            this.discoverTSB.ToolTipText = "Discover the servers on the network";
            this.discoverTSB.Click += new System.EventHandler(this.discoverTSB_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.statusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 639);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Text = "Disconnected";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(984, 590);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(260, 590);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.sessionTabPage);
            this.tabControl1.Controls.Add(this.fieldsTabPage);
            this.tabControl1.Controls.Add(this.indexesTabPage);
            this.tabControl1.Controls.Add(this.recordsTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(720, 590);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // sessionTabPage
            // 
            this.sessionTabPage.Controls.Add(this.sessionDataGridView);
            this.sessionTabPage.Controls.Add(this.sessionGridCaption);
            this.sessionTabPage.Name = "sessionTabPage";
            this.sessionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.sessionTabPage.Text = "Properties";
            this.sessionTabPage.UseVisualStyleBackColor = true;
            // 
            // fieldsTabPage
            // 
            this.fieldsTabPage.Controls.Add(this.tableDataGridView);
            this.fieldsTabPage.Controls.Add(this.tableGridCaption);
            this.fieldsTabPage.Name = "fieldsTabPage";
            this.fieldsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.fieldsTabPage.Text = "Fields";
            this.fieldsTabPage.UseVisualStyleBackColor = true;
            // 
            // indexesTabPage
            // 
            this.indexesTabPage.Controls.Add(this.splitContainer2);
            this.indexesTabPage.Name = "indexesTabPage";
            this.indexesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.indexesTabPage.Text = "Indexes";
            this.indexesTabPage.UseVisualStyleBackColor = true;
            // 
            // recordsTabPage
            // 
            this.recordsTabPage.Controls.Add(this.recordsDataGridView);
            this.recordsTabPage.Controls.Add(this.recordsToolPanel);
            this.recordsTabPage.Controls.Add(this.recordGridCaption);
            this.recordsTabPage.Name = "recordsTabPage";
            this.recordsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.recordsTabPage.Text = "Records";
            this.recordsTabPage.UseVisualStyleBackColor = true;
            // 
            // sessionDataGridView
            // 
            this.sessionDataGridView.AllowUserToAddRows = false;
            this.sessionDataGridView.AllowUserToDeleteRows = false;
            this.sessionDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.sessionDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sessionDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sessionDataGridView.Name = "sessionDataGridView";
            this.sessionDataGridView.ReadOnly = true;
            this.sessionDataGridView.RowHeadersVisible = false;
            this.sessionDataGridView.TabIndex = 1;
            // 
            // sessionGridCaption
            // 
            this.sessionGridCaption.BackColor = System.Drawing.SystemColors.ControlDark;
            this.sessionGridCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.sessionGridCaption.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.sessionGridCaption.Name = "sessionGridCaption";
            this.sessionGridCaption.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.sessionGridCaption.Size = new System.Drawing.Size(600, 20);
            this.sessionGridCaption.Text = "Session";
            this.sessionGridCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableDataGridView
            // 
            this.tableDataGridView.AllowUserToAddRows = false;
            this.tableDataGridView.AllowUserToDeleteRows = false;
            this.tableDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.tableDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tableDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.fld_name_col,
            this.fld_type_col,
            this.fld_len_col,
            this.fld_null_col,
            this.fld_prec_col,
            this.fld_scale_col,
            this.fld_offset_col,
            this.fld_identity_col,
            this.fld_seed_col,
            this.fld_incr_col,
            this.fld_pos_col});
            this.tableDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableDataGridView.Name = "tableDataGridView";
            this.tableDataGridView.ReadOnly = true;
            this.tableDataGridView.RowHeadersVisible = false;
            this.tableDataGridView.TabIndex = 1;
            // 
            // fld_name_col
            // 
            this.fld_name_col.HeaderText = "Name";
            this.fld_name_col.Name = "fld_name_col";
            this.fld_name_col.ReadOnly = true;
            // 
            // fld_type_col
            // 
            this.fld_type_col.HeaderText = "Type";
            this.fld_type_col.Name = "fld_type_col";
            this.fld_type_col.ReadOnly = true;
            // 
            // fld_len_col
            // 
            this.fld_len_col.HeaderText = "Length";
            this.fld_len_col.Name = "fld_len_col";
            this.fld_len_col.ReadOnly = true;
            // 
            // fld_null_col
            // 
            this.fld_null_col.HeaderText = "Allow Null";
            this.fld_null_col.Name = "fld_null_col";
            this.fld_null_col.ReadOnly = true;
            // 
            // fld_prec_col
            // 
            this.fld_prec_col.HeaderText = "Precision";
            this.fld_prec_col.Name = "fld_prec_col";
            this.fld_prec_col.ReadOnly = true;
            // 
            // fld_scale_col
            // 
            this.fld_scale_col.HeaderText = "Scale";
            this.fld_scale_col.Name = "fld_scale_col";
            this.fld_scale_col.ReadOnly = true;
            // 
            // fld_offset_col
            // 
            this.fld_offset_col.HeaderText = "Offset";
            this.fld_offset_col.Name = "fld_offset_col";
            this.fld_offset_col.ReadOnly = true;
            // 
            // fld_identity_col
            // 
            this.fld_identity_col.HeaderText = "Auto Increment";
            this.fld_identity_col.Name = "fld_identity_col";
            this.fld_identity_col.ReadOnly = true;
            // 
            // fld_seed_col
            // 
            this.fld_seed_col.HeaderText = "Initial Value";
            this.fld_seed_col.Name = "fld_seed_col";
            this.fld_seed_col.ReadOnly = true;
            // 
            // fld_incr_col
            // 
            this.fld_incr_col.HeaderText = "Step Value";
            this.fld_incr_col.Name = "fld_incr_col";
            this.fld_incr_col.ReadOnly = true;
            // 
            // fld_pos_col
            // 
            this.fld_pos_col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fld_pos_col.HeaderText = "Field #";
            this.fld_pos_col.Name = "fld_pos_col";
            this.fld_pos_col.ReadOnly = true;
            // 
            // tableGridCaption
            // 
            this.tableGridCaption.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tableGridCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableGridCaption.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tableGridCaption.Name = "tableGridCaption";
            this.tableGridCaption.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.tableGridCaption.Size = new System.Drawing.Size(600, 20);
            this.tableGridCaption.Text = "Table";
            this.tableGridCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.indexDataGridView);
            this.splitContainer2.Panel1.Controls.Add(this.indexGridCaption);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.segmentDataGridView);
            this.splitContainer2.Panel2.Controls.Add(this.segmentGridCaption);
            this.splitContainer2.Size = new System.Drawing.Size(706, 558);
            this.splitContainer2.SplitterDistance = 300;
            this.splitContainer2.TabIndex = 0;
            // 
            // indexDataGridView
            // 
            this.indexDataGridView.AllowUserToAddRows = false;
            this.indexDataGridView.AllowUserToDeleteRows = false;
            this.indexDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.indexDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.indexDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.idx_name_col,
            this.idx_filename_col,
            this.idx_type_col,
            this.idx_len_col,
            this.idx_dup_col,
            this.idx_null_col,
            this.idx_cndx_col});
            this.indexDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.indexDataGridView.Name = "indexDataGridView";
            this.indexDataGridView.ReadOnly = true;
            this.indexDataGridView.RowHeadersVisible = false;
            this.indexDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.indexDataGridView.TabIndex = 1;
            this.indexDataGridView.SelectionChanged += new System.EventHandler(this.indexDataGridView_SelectionChanged);
            // 
            // idx_name_col
            // 
            this.idx_name_col.HeaderText = "Name";
            this.idx_name_col.Name = "idx_name_col";
            this.idx_name_col.ReadOnly = true;
            // 
            // idx_filename_col
            // 
            this.idx_filename_col.HeaderText = "File Name";
            this.idx_filename_col.Name = "idx_filename_col";
            this.idx_filename_col.ReadOnly = true;
            // 
            // idx_type_col
            // 
            this.idx_type_col.HeaderText = "Key Type";
            this.idx_type_col.Name = "idx_type_col";
            this.idx_type_col.ReadOnly = true;
            // 
            // idx_len_col
            // 
            this.idx_len_col.HeaderText = "Key Length";
            this.idx_len_col.Name = "idx_len_col";
            this.idx_len_col.ReadOnly = true;
            // 
            // idx_dup_col
            // 
            this.idx_dup_col.HeaderText = "Duplicates";
            this.idx_dup_col.Name = "idx_dup_col";
            this.idx_dup_col.ReadOnly = true;
            // 
            // idx_null_col
            // 
            this.idx_null_col.HeaderText = "Null Key";
            this.idx_null_col.Name = "idx_null_col";
            this.idx_null_col.ReadOnly = true;
            // 
            // idx_cndx_col
            // 
            this.idx_cndx_col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.idx_cndx_col.HeaderText = "Conditional Expression";
            this.idx_cndx_col.Name = "idx_cndx_col";
            this.idx_cndx_col.ReadOnly = true;
            // 
            // indexGridCaption
            // 
            this.indexGridCaption.BackColor = System.Drawing.SystemColors.ControlDark;
            this.indexGridCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.indexGridCaption.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.indexGridCaption.Name = "indexGridCaption";
            this.indexGridCaption.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.indexGridCaption.Size = new System.Drawing.Size(600, 20);
            this.indexGridCaption.Text = "Indexes";
            this.indexGridCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // segmentDataGridView
            // 
            this.segmentDataGridView.AllowUserToAddRows = false;
            this.segmentDataGridView.AllowUserToDeleteRows = false;
            this.segmentDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.segmentDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.segmentDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.seg_name_col,
            this.seg_mode_col,
            this.seg_desc_col});
            this.segmentDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.segmentDataGridView.Name = "segmentDataGridView";
            this.segmentDataGridView.ReadOnly = true;
            this.segmentDataGridView.RowHeadersVisible = false;
            this.segmentDataGridView.TabIndex = 1;
            // 
            // seg_name_col
            // 
            this.seg_name_col.HeaderText = "Field";
            this.seg_name_col.Name = "seg_name_col";
            this.seg_name_col.ReadOnly = true;
            // 
            // seg_mode_col
            // 
            this.seg_mode_col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.seg_mode_col.HeaderText = "Mode";
            this.seg_mode_col.Name = "seg_mode_col";
            this.seg_mode_col.ReadOnly = true;
            // 
            // seg_desc_col
            // 
            this.seg_desc_col.HeaderText = "Descending";
            this.seg_desc_col.Name = "seg_desc_col";
            this.seg_desc_col.ReadOnly = true;
            // 
            // segmentGridCaption
            // 
            this.segmentGridCaption.BackColor = System.Drawing.SystemColors.ControlDark;
            this.segmentGridCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.segmentGridCaption.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.segmentGridCaption.Name = "segmentGridCaption";
            this.segmentGridCaption.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.segmentGridCaption.Size = new System.Drawing.Size(600, 20);
            this.segmentGridCaption.Text = "Segments";
            this.segmentGridCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // recordsDataGridView
            // 
            this.recordsDataGridView.AllowUserToAddRows = false;
            this.recordsDataGridView.AllowUserToDeleteRows = false;
            this.recordsDataGridView.AllowUserToResizeRows = false;
            this.recordsDataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.recordsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.recordsDataGridView.ContextMenuStrip = this.recordsMenuStrip;
            this.recordsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordsDataGridView.Name = "recordsDataGridView";
            this.recordsDataGridView.TabIndex = 2;
            this.recordsDataGridView.VirtualMode = true;
            this.recordsDataGridView.CancelRowEdit += new System.Windows.Forms.QuestionEventHandler(this.recordsDataGridView_CancelRowEdit);
            this.recordsDataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.recordsDataGridView_CellMouseDown);
            this.recordsDataGridView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.recordsDataGridView_CellMouseUp);
            this.recordsDataGridView.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.recordsDataGridView_CellValueNeeded);
            this.recordsDataGridView.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.recordsDataGridView_CellValuePushed);
            this.recordsDataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.recordsDataGridView_ColumnWidthChanged);
            this.recordsDataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.recordsDataGridView_DataError);
            this.recordsDataGridView.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.recordsDataGridView_RowValidating);
            this.recordsDataGridView.OnRowRemoved += new veltalinISAMExplorer.DataGridViewEx.RowRemoved(this.recordsDataGridView_OnRowRemoved);
            // 
            // recordGridCaption
            // 
            this.recordGridCaption.BackColor = System.Drawing.SystemColors.ControlDark;
            this.recordGridCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.recordGridCaption.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.recordGridCaption.Name = "recordGridCaption";
            this.recordGridCaption.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.recordGridCaption.Size = new System.Drawing.Size(600, 20);
            this.recordGridCaption.Text = "Records";
            this.recordGridCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // recordsToolPanel
            // 
            this.recordsToolPanel.Controls.Add(this.bufferOffsetPanel);
            this.recordsToolPanel.Controls.Add(this.selectIndexCB);
            this.recordsToolPanel.Controls.Add(this.indexLabel);
            this.recordsToolPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.recordsToolPanel.Name = "recordsToolPanel";
            this.recordsToolPanel.Size = new System.Drawing.Size(706, 30);
            this.recordsToolPanel.TabIndex = 1;
            // 
            // indexLabel
            // 
            this.indexLabel.AutoSize = true;
            this.indexLabel.Location = new System.Drawing.Point(4, 8);
            this.indexLabel.Name = "indexLabel";
            this.indexLabel.Size = new System.Drawing.Size(39, 13);
            this.indexLabel.TabIndex = 0;
            this.indexLabel.Text = "Index :";
            // 
            // selectIndexCB
            // 
            this.selectIndexCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.selectIndexCB.Location = new System.Drawing.Point(50, 4);
            this.selectIndexCB.Name = "selectIndexCB";
            this.selectIndexCB.Size = new System.Drawing.Size(200, 21);
            this.selectIndexCB.TabIndex = 1;
            this.selectIndexCB.SelectedIndexChanged += new System.EventHandler(this.selectIndexCB_SelectedIndexChanged);
            // 
            // bufferOffsetPanel
            // 
            this.bufferOffsetPanel.Controls.Add(this.bufferOffsetUpDown);
            this.bufferOffsetPanel.Controls.Add(this.bufferOffsetLabel);
            this.bufferOffsetPanel.Location = new System.Drawing.Point(270, 0);
            this.bufferOffsetPanel.Name = "bufferOffsetPanel";
            this.bufferOffsetPanel.Size = new System.Drawing.Size(200, 30);
            this.bufferOffsetPanel.TabIndex = 2;
            this.bufferOffsetPanel.Visible = false;
            // 
            // bufferOffsetLabel
            // 
            this.bufferOffsetLabel.AutoSize = true;
            this.bufferOffsetLabel.Location = new System.Drawing.Point(4, 8);
            this.bufferOffsetLabel.Name = "bufferOffsetLabel";
            this.bufferOffsetLabel.Size = new System.Drawing.Size(73, 13);
            this.bufferOffsetLabel.TabIndex = 0;
            this.bufferOffsetLabel.Text = "Buffer Offset :";
            // 
            // bufferOffsetUpDown
            // 
            this.bufferOffsetUpDown.Location = new System.Drawing.Point(84, 5);
            this.bufferOffsetUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.bufferOffsetUpDown.Name = "bufferOffsetUpDown";
            this.bufferOffsetUpDown.Size = new System.Drawing.Size(100, 20);
            this.bufferOffsetUpDown.TabIndex = 1;
            this.bufferOffsetUpDown.ValueChanged += new System.EventHandler(this.bufferOffset_ValueChanged);
            // 
            // timer2
            // 
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "All files (*.*)|*.*";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "All files (*.*)|*.*";
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 661);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "ISAM Explorer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.recordsMenuStrip.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.sessionTabPage.ResumeLayout(false);
            this.fieldsTabPage.ResumeLayout(false);
            this.indexesTabPage.ResumeLayout(false);
            this.recordsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sessionDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDataGridView)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.indexDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.segmentDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordsDataGridView)).EndInit();
            this.recordsToolPanel.ResumeLayout(false);
            this.recordsToolPanel.PerformLayout();
            this.bufferOffsetPanel.ResumeLayout(false);
            this.bufferOffsetPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bufferOffsetUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ContextMenuStrip recordsMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serverToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openExternalMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openSessionFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDatabaseFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem serversManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem showSystemTablesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showDebugColumnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fieldTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nativeTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sqlTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseTypesToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem dataOnlyToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem corruptToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem exclusiveToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem rawToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectOutputDirectoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportIsamToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsStandardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsByteArrayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsHexASCIIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAsImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem viewInWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox serversCB;
        private System.Windows.Forms.ToolStripButton connectTSB;
        private System.Windows.Forms.ToolStripButton disconnectTSB;
        private System.Windows.Forms.ToolStripButton refreshTSB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton discoverTSB;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage sessionTabPage;
        private System.Windows.Forms.TabPage fieldsTabPage;
        private System.Windows.Forms.TabPage indexesTabPage;
        private System.Windows.Forms.TabPage recordsTabPage;
        private System.Windows.Forms.DataGridView sessionDataGridView;
        private System.Windows.Forms.Label sessionGridCaption;
        private System.Windows.Forms.DataGridView tableDataGridView;
        private System.Windows.Forms.Label tableGridCaption;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_name_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_type_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_len_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_null_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_prec_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_scale_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_offset_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_identity_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_seed_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_incr_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn fld_pos_col;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.DataGridView indexDataGridView;
        private System.Windows.Forms.Label indexGridCaption;
        private System.Windows.Forms.DataGridViewTextBoxColumn idx_name_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn idx_filename_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn idx_type_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn idx_len_col;
        private System.Windows.Forms.DataGridViewCheckBoxColumn idx_dup_col;
        private System.Windows.Forms.DataGridViewCheckBoxColumn idx_null_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn idx_cndx_col;
        private System.Windows.Forms.DataGridView segmentDataGridView;
        private System.Windows.Forms.Label segmentGridCaption;
        private System.Windows.Forms.DataGridViewTextBoxColumn seg_name_col;
        private System.Windows.Forms.DataGridViewTextBoxColumn seg_mode_col;
        private System.Windows.Forms.DataGridViewCheckBoxColumn seg_desc_col;
        private veltalinISAMExplorer.DataGridViewEx recordsDataGridView;
        private System.Windows.Forms.Label recordGridCaption;
        private System.Windows.Forms.Panel recordsToolPanel;
        private System.Windows.Forms.Label indexLabel;
        private System.Windows.Forms.ComboBox selectIndexCB;
        private System.Windows.Forms.Panel bufferOffsetPanel;
        private System.Windows.Forms.Label bufferOffsetLabel;
        private System.Windows.Forms.NumericUpDown bufferOffsetUpDown;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
