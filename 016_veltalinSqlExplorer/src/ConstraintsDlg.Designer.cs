namespace veltalinSqlExplorer
{
    partial class ConstraintsDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.topPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pkGridView = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.g1Owner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g1Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.g1IndexName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.puGridView = new System.Windows.Forms.DataGridView();
            this.Column5 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.g2Pos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g2Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g2ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.refGridView = new System.Windows.Forms.DataGridView();
            this.Column6 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.g3Owner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g3Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g3RefOwner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g3RefCon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g3RefTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g3DelRule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkGridView = new System.Windows.Forms.DataGridView();
            this.Column7 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.g4Owner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g4Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g4ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.g4Clause = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.helpProviderConstr = new System.Windows.Forms.HelpProvider();
            this.bottomPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pkGridView)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.puGridView)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refGridView)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.button1);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 451);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(752, 48);
            this.bottomPanel.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(339, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "&Close";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.splitContainer1);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(752, 451);
            this.topPanel.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer3);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.splitContainer1.Size = new System.Drawing.Size(752, 451);
            this.splitContainer1.SplitterDistance = 193;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(3, 0);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer3.Panel1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer3.Size = new System.Drawing.Size(746, 193);
            this.splitContainer3.SplitterDistance = 66;
            this.splitContainer3.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pkGridView);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(746, 63);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Primary Key";
            // 
            // pkGridView
            // 
            this.pkGridView.AllowUserToAddRows = false;
            this.pkGridView.AllowUserToDeleteRows = false;
            this.pkGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Azure;
            this.pkGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.pkGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.pkGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.pkGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pkGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pkGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.g1Owner,
            this.g1Name,
            this.Columns,
            this.Column8,
            this.g1IndexName});
            this.pkGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pkGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.pkGridView.Location = new System.Drawing.Point(3, 16);
            this.pkGridView.Name = "pkGridView";
            this.pkGridView.RowHeadersVisible = false;
            this.pkGridView.Size = new System.Drawing.Size(740, 44);
            this.pkGridView.TabIndex = 0;
            this.pkGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.puGridView_RowsAdded);
            this.pkGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.tableGridView_DataError);
            this.pkGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pkGridView_CellContentClick);
            // 
            // Column4
            // 
            this.Column4.FillWeight = 25F;
            this.Column4.HeaderText = "Action";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Text = "";
            // 
            // g1Owner
            // 
            this.g1Owner.FillWeight = 60F;
            this.g1Owner.HeaderText = "Owner";
            this.g1Owner.Name = "g1Owner";
            this.g1Owner.ReadOnly = true;
            this.g1Owner.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g1Name
            // 
            this.g1Name.FillWeight = 60F;
            this.g1Name.HeaderText = "Name";
            this.g1Name.Name = "g1Name";
            this.g1Name.ReadOnly = true;
            this.g1Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Columns
            // 
            this.Columns.HeaderText = "Columns";
            this.Columns.Name = "Columns";
            this.Columns.ReadOnly = true;
            this.Columns.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "...";
            this.Column8.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column8.HeaderText = "...";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column8.Text = "...";
            this.Column8.ToolTipText = "Select Columns";
            this.Column8.Width = 22;
            // 
            // g1IndexName
            // 
            this.g1IndexName.FillWeight = 60F;
            this.g1IndexName.HeaderText = "Index Name";
            this.g1IndexName.Name = "g1IndexName";
            this.g1IndexName.ReadOnly = true;
            this.g1IndexName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.puGridView);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(746, 123);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Unique";
            // 
            // puGridView
            // 
            this.puGridView.AllowUserToAddRows = false;
            this.puGridView.AllowUserToDeleteRows = false;
            this.puGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Azure;
            this.puGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
            this.puGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.puGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.puGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.puGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.puGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column5,
            this.g2Pos,
            this.g2Name,
            this.g2ColName,
            this.Column9,
            this.Column1});
            this.puGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.puGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.puGridView.Location = new System.Drawing.Point(3, 16);
            this.puGridView.MultiSelect = false;
            this.puGridView.Name = "puGridView";
            this.puGridView.RowHeadersVisible = false;
            this.puGridView.Size = new System.Drawing.Size(740, 104);
            this.puGridView.TabIndex = 0;
            this.puGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.puGridView_RowsAdded);
            this.puGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.tableGridView_DataError);
            this.puGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.puGridView_CellContentClick);
            // 
            // Column5
            // 
            this.Column5.FillWeight = 29.48947F;
            this.Column5.HeaderText = "Action";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Text = "";
            // 
            // g2Pos
            // 
            this.g2Pos.FillWeight = 70.77473F;
            this.g2Pos.HeaderText = "Owner";
            this.g2Pos.Name = "g2Pos";
            this.g2Pos.ReadOnly = true;
            this.g2Pos.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g2Name
            // 
            this.g2Name.FillWeight = 70.77473F;
            this.g2Name.HeaderText = "Name";
            this.g2Name.Name = "g2Name";
            this.g2Name.ReadOnly = true;
            this.g2Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g2ColName
            // 
            this.g2ColName.FillWeight = 117.9579F;
            this.g2ColName.HeaderText = "Columns";
            this.g2ColName.Name = "g2ColName";
            this.g2ColName.ReadOnly = true;
            this.g2ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "...";
            this.Column9.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column9.FillWeight = 45.22843F;
            this.Column9.HeaderText = "...";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column9.Text = "...";
            this.Column9.ToolTipText = "Select Columns";
            this.Column9.Width = 22;
            // 
            // Column1
            // 
            this.Column1.FillWeight = 70.77473F;
            this.Column1.HeaderText = "Index Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.groupBox3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer2.Size = new System.Drawing.Size(746, 254);
            this.splitContainer2.SplitterDistance = 126;
            this.splitContainer2.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.refGridView);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(746, 126);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Foreign Key / References";
            // 
            // refGridView
            // 
            this.refGridView.AllowUserToAddRows = false;
            this.refGridView.AllowUserToDeleteRows = false;
            this.refGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Azure;
            this.refGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.refGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.refGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.refGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.refGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.refGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column6,
            this.g3Owner,
            this.g3Name,
            this.Column2,
            this.dataGridViewButtonColumn1,
            this.Column3,
            this.g3RefOwner,
            this.g3RefCon,
            this.g3RefTable,
            this.g3DelRule});
            this.refGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.refGridView.Location = new System.Drawing.Point(3, 16);
            this.refGridView.Name = "refGridView";
            this.refGridView.RowHeadersVisible = false;
            this.refGridView.Size = new System.Drawing.Size(740, 107);
            this.refGridView.TabIndex = 0;
            this.refGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.refGridView_RowsAdded);
            this.refGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.tableGridView_DataError);
            this.refGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.refGridView_CellContentClick);
            // 
            // Column6
            // 
            this.Column6.FillWeight = 60F;
            this.Column6.HeaderText = "Action";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // g3Owner
            // 
            this.g3Owner.FillWeight = 60F;
            this.g3Owner.HeaderText = "Owner";
            this.g3Owner.Name = "g3Owner";
            this.g3Owner.ReadOnly = true;
            this.g3Owner.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g3Name
            // 
            this.g3Name.FillWeight = 110.2538F;
            this.g3Name.HeaderText = "Name";
            this.g3Name.Name = "g3Name";
            this.g3Name.ReadOnly = true;
            this.g3Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 150F;
            this.Column2.HeaderText = "Columns";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = "...";
            this.dataGridViewButtonColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewButtonColumn1.HeaderText = "...";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            this.dataGridViewButtonColumn1.Text = "...";
            this.dataGridViewButtonColumn1.ToolTipText = "Select Columns";
            this.dataGridViewButtonColumn1.Width = 22;
            // 
            // Column3
            // 
            this.Column3.FillWeight = 120F;
            this.Column3.HeaderText = "Index Name";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g3RefOwner
            // 
            this.g3RefOwner.FillWeight = 70F;
            this.g3RefOwner.HeaderText = "Reference Owner";
            this.g3RefOwner.Name = "g3RefOwner";
            this.g3RefOwner.ReadOnly = true;
            this.g3RefOwner.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g3RefCon
            // 
            this.g3RefCon.FillWeight = 120F;
            this.g3RefCon.HeaderText = "Reference Name";
            this.g3RefCon.Name = "g3RefCon";
            this.g3RefCon.ReadOnly = true;
            this.g3RefCon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g3RefTable
            // 
            this.g3RefTable.FillWeight = 80F;
            this.g3RefTable.HeaderText = "Reference Table";
            this.g3RefTable.Name = "g3RefTable";
            this.g3RefTable.ReadOnly = true;
            this.g3RefTable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g3DelRule
            // 
            this.g3DelRule.FillWeight = 35F;
            this.g3DelRule.HeaderText = "Del. Rule";
            this.g3DelRule.Name = "g3DelRule";
            this.g3DelRule.ReadOnly = true;
            this.g3DelRule.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.g3DelRule.Visible = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkGridView);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(746, 124);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Check";
            // 
            // checkGridView
            // 
            this.checkGridView.AllowUserToAddRows = false;
            this.checkGridView.AllowUserToDeleteRows = false;
            this.checkGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Azure;
            this.checkGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.checkGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.checkGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.checkGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.checkGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.checkGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column7,
            this.g4Owner,
            this.g4Name,
            this.g4ColName,
            this.g4Clause});
            this.checkGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.checkGridView.Location = new System.Drawing.Point(3, 16);
            this.checkGridView.Name = "checkGridView";
            this.checkGridView.RowHeadersVisible = false;
            this.checkGridView.Size = new System.Drawing.Size(740, 105);
            this.checkGridView.TabIndex = 0;
            this.checkGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.checkGridView_RowsAdded);
            this.checkGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.tableGridView_DataError);
            this.checkGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.checkGridView_CellContentClick);
            // 
            // Column7
            // 
            this.Column7.FillWeight = 30F;
            this.Column7.HeaderText = "Action";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            // 
            // g4Owner
            // 
            this.g4Owner.FillWeight = 30F;
            this.g4Owner.HeaderText = "Owner";
            this.g4Owner.Name = "g4Owner";
            this.g4Owner.ReadOnly = true;
            this.g4Owner.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g4Name
            // 
            this.g4Name.FillWeight = 61.54822F;
            this.g4Name.HeaderText = "Name";
            this.g4Name.Name = "g4Name";
            this.g4Name.ReadOnly = true;
            this.g4Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g4ColName
            // 
            this.g4ColName.HeaderText = "Columns";
            this.g4ColName.Name = "g4ColName";
            this.g4ColName.ReadOnly = true;
            this.g4ColName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // g4Clause
            // 
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.g4Clause.DefaultCellStyle = dataGridViewCellStyle8;
            this.g4Clause.FillWeight = 161.5482F;
            this.g4Clause.HeaderText = "Check Clause";
            this.g4Clause.Name = "g4Clause";
            this.g4Clause.ReadOnly = true;
            this.g4Clause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // helpProviderConstr
            // 
            this.helpProviderConstr.HelpNamespace = ".\\Help\\c-treeSQLExplorer.chm";
            // 
            // ConstraintsDlg
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(752, 499);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.helpProviderConstr.SetHelpKeyword(this, "Table Constraints");
            this.helpProviderConstr.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstraintsDlg";
            this.helpProviderConstr.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Constraints on Table";
            this.Activated += new System.EventHandler(this.ConstraintsDlg_Activated);
            this.bottomPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pkGridView)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.puGridView)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.refGridView)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView pkGridView;
        private System.Windows.Forms.DataGridView puGridView;
        private System.Windows.Forms.DataGridView refGridView;
        private System.Windows.Forms.DataGridView checkGridView;
        private System.Windows.Forms.DataGridViewButtonColumn Column7;
        private System.Windows.Forms.DataGridViewButtonColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn g1Owner;
        private System.Windows.Forms.DataGridViewTextBoxColumn g1Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Columns;
        private System.Windows.Forms.DataGridViewButtonColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn g1IndexName;
        private System.Windows.Forms.DataGridViewButtonColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn g2Pos;
        private System.Windows.Forms.DataGridViewTextBoxColumn g2Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn g2ColName;
        private System.Windows.Forms.DataGridViewButtonColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewButtonColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn g3Owner;
        private System.Windows.Forms.DataGridViewTextBoxColumn g3Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn g3RefOwner;
        private System.Windows.Forms.DataGridViewTextBoxColumn g3RefCon;
        private System.Windows.Forms.DataGridViewTextBoxColumn g3RefTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn g3DelRule;
        private System.Windows.Forms.DataGridViewTextBoxColumn g4Owner;
        private System.Windows.Forms.DataGridViewTextBoxColumn g4Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn g4ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn g4Clause;
        private System.Windows.Forms.HelpProvider helpProviderConstr;
    }
}
