namespace veltalinSqlExplorer
{
	partial class AlterTableDlg
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		enum COLUMN
		{
			ACTION1,
			ACTION2,
			NAME,
			TYPE,
			SIZE,
			SCALE,
			DEFAULT,
			IDEN,
			BASE,
			INCR,
			NULL
		};
		enum Buttons
		{
			DROP,
			ADD,
			MODIFY
		};

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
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
            this.alterTableDG = new veltalinSqlExplorer.DataGridViewEx();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpProviderAlter = new System.Windows.Forms.HelpProvider();
            this.Action = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnScale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DefaultValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.alterTableDG)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // alterTableDG
            // 
            this.alterTableDG.AllowUserToAddRows = false;
            this.alterTableDG.AllowUserToDeleteRows = false;
            this.alterTableDG.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Azure;
            this.alterTableDG.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.alterTableDG.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.alterTableDG.BackgroundColor = System.Drawing.SystemColors.Window;
            this.alterTableDG.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.alterTableDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.alterTableDG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Action,
            this.Column1,
            this.ColumnName,
            this.ColumnType,
            this.ColumnSize,
            this.ColumnScale,
            this.DefaultValue,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column2});
            this.alterTableDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alterTableDG.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.alterTableDG.Location = new System.Drawing.Point(3, 16);
            this.alterTableDG.MultiSelect = false;
            this.alterTableDG.Name = "alterTableDG";
            this.alterTableDG.RowHeadersVisible = false;
            this.alterTableDG.Size = new System.Drawing.Size(772, 311);
            this.alterTableDG.TabIndex = 2;
            this.alterTableDG.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.columnsDG_CellValueChanged);
            this.alterTableDG.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.columnsDG_CellValidating);
            this.alterTableDG.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.columnsDG_RowsAdded);
            this.alterTableDG.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.columnsDG_DataError);
            this.alterTableDG.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.columnsDG_CellEnter);
            this.alterTableDG.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.columnsDG_CellContentClick);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(352, 9);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "&Close";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alterTableDG);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(778, 330);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Columns";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 333);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(778, 41);
            this.panel1.TabIndex = 3;
            // 
            // helpProviderAlter
            // 
            this.helpProviderAlter.HelpNamespace = ".\\Help\\c-treeSQLExplorer.chm";
            // 
            // Action
            // 
            this.Action.FillWeight = 44.88985F;
            this.Action.HeaderText = "Action";
            this.Action.Name = "Action";
            this.Action.Text = "Drop";
            // 
            // Column1
            // 
            this.Column1.FillWeight = 51.30268F;
            this.Column1.HeaderText = "Action";
            this.Column1.Name = "Column1";
            // 
            // ColumnName
            // 
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.BurlyWood;
            this.ColumnName.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnName.FillWeight = 128.2567F;
            this.ColumnName.HeaderText = "Column";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            this.ColumnName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnType
            // 
            this.ColumnType.DisplayStyleForCurrentCellOnly = true;
            this.ColumnType.FillWeight = 102.6054F;
            this.ColumnType.HeaderText = "Data Type";
            this.ColumnType.Items.AddRange(new object[] {
            "CHAR",
            "VARCHAR",
            "LVARCHAR",
            "CLOB",
            "TINYINT",
            "SMALLINT",
            "INTEGER",
            "BIGINT",
            "NUMERIC",
            "DECIMAL",
            "MONEY",
            "REAL",
            "DOUBLE",
            "FLOAT",
            "DATE",
            "TIME",
            "TIMESTAMP",
            "BIT",
            "BINARY",
            "VARBINARY",
            "LVARBINARY",
            "BLOB"});
            this.ColumnType.Name = "ColumnType";
            // 
            // ColumnSize
            // 
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.ColumnSize.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnSize.FillWeight = 38.47702F;
            this.ColumnSize.HeaderText = "Size";
            this.ColumnSize.Name = "ColumnSize";
            this.ColumnSize.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnScale
            // 
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.ColumnScale.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColumnScale.FillWeight = 38.47702F;
            this.ColumnScale.HeaderText = "Scale";
            this.ColumnScale.Name = "ColumnScale";
            this.ColumnScale.ReadOnly = true;
            this.ColumnScale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // DefaultValue
            // 
            this.DefaultValue.FillWeight = 128.2567F;
            this.DefaultValue.HeaderText = "Default Value";
            this.DefaultValue.Name = "DefaultValue";
            this.DefaultValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DefaultValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DefaultValue.ToolTipText = "Possible Values:\nliteral\nUSER\nNULL\nUID\nSYSDATE\nSYSTIME\nSYSTIMESTAMP";
            // 
            // Column3
            // 
            this.Column3.FillWeight = 47.18274F;
            this.Column3.HeaderText = "Identity";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.FillWeight = 37.3857F;
            this.Column4.HeaderText = "Base";
            this.Column4.Name = "Column4";
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.FillWeight = 34.03783F;
            this.Column5.HeaderText = "Incr.";
            this.Column5.Name = "Column5";
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.FillWeight = 64.12836F;
            this.Column2.HeaderText = "Not Null";
            this.Column2.Name = "Column2";
            // 
            // AlterTableDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 377);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.helpProviderAlter.SetHelpKeyword(this, "Alter Table");
            this.helpProviderAlter.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlterTableDlg";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.helpProviderAlter.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alter Table";
            ((System.ComponentModel.ISupportInitialize)(this.alterTableDG)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Button button1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.HelpProvider helpProviderAlter;
		private DataGridViewEx alterTableDG;
		private System.Windows.Forms.DataGridViewButtonColumn Action;
		private System.Windows.Forms.DataGridViewButtonColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
		private System.Windows.Forms.DataGridViewComboBoxColumn ColumnType;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSize;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColumnScale;
		private System.Windows.Forms.DataGridViewTextBoxColumn DefaultValue;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column3;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
		private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
		private System.Windows.Forms.DataGridViewCheckBoxColumn Column2;
	}
}
