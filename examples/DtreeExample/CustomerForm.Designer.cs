namespace DtreeExample
{
	partial class CustomerForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.components = new System.ComponentModel.Container();
			TorraTra.Dtree.dtEditItem dtEditItem1 = new TorraTra.Dtree.dtEditItem();
			TorraTra.Dtree.dtEditItem dtEditItem2 = new TorraTra.Dtree.dtEditItem();
			TorraTra.Dtree.dtEditItem dtEditItem3 = new TorraTra.Dtree.dtEditItem();
			TorraTra.Dtree.dtEditItem dtEditItem4 = new TorraTra.Dtree.dtEditItem();
			this.dtSession1 = new TorraTra.Dtree.dtSession();
			this.dtDB_dtreedemo = new TorraTra.Dtree.dtDatabase();
			this.tblCustomers = new TorraTra.Dtree.dtTable();
			this.tblTypes = new TorraTra.Dtree.dtTable();
			this.recCustomers = new TorraTra.Dtree.dtRecord();
			this.scanCustomers = new TorraTra.Dtree.dtScan();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new TorraTra.Dtree.dtTextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new TorraTra.Dtree.dtTextBox();
			this.lblBalance = new System.Windows.Forms.Label();
			this.txtBalance = new TorraTra.Dtree.dtTextBox();
			this.lblType = new System.Windows.Forms.Label();
			this.cboType = new TorraTra.Dtree.dtComboBox();
			this.chkActive = new TorraTra.Dtree.dtCheckBox();
			this.lblInsert = new TorraTra.Dtree.dtLabel();
			this.dtButtons1 = new TorraTra.Dtree.dtButtons();
			this.sfCustomers = new TorraTra.Dtree.dtSubfile();
			this.dataTable1 = new System.Data.DataTable();
			this.DC_DT1_CODE = new System.Data.DataColumn();
			this.DC_DT1_NAME = new System.Data.DataColumn();
			this.DC_DT1_BALANCE = new System.Data.DataColumn();
			this.DC_DT1_offset = new System.Data.DataColumn();
			this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
			this.DGC_DT1_CODE = new TorraTra.Dtree.DataGridTxtBoxColumn();
			this.DGC_DT1_NAME = new TorraTra.Dtree.DataGridTxtBoxColumn();
			this.DGC_DT1_BALANCE = new TorraTra.Dtree.DataGridTxtBoxColumn();
			this.dtButtons2 = new TorraTra.Dtree.dtButtons();
			this.statusCombo = new System.Windows.Forms.ComboBox();
			this.schemaButton = new System.Windows.Forms.Button();
			this.editsButton = new System.Windows.Forms.Button();
			this.optionsButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dtSession1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtDB_dtreedemo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblCustomers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tblTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.recCustomers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBalance)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkActive)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInsert)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtButtons1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sfCustomers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DGC_DT1_CODE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DGC_DT1_NAME)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DGC_DT1_BALANCE)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dtButtons2)).BeginInit();
			this.SuspendLayout();
			// 
			// dtSession1
			// 
			this.dtSession1.Form = this;
			this.dtSession1.Instance = "dtSession1";
			this.dtSession1.ServerName = "local";
			// 
			// dtDB_dtreedemo
			// 
			this.dtDB_dtreedemo.DatabaseName = "dtreedemo";
			this.dtDB_dtreedemo.Instance = "dtDB_dtreedemo";
			this.dtDB_dtreedemo.Session = this.dtSession1;
			// 
			// tblCustomers
			// 
			this.tblCustomers.Database = this.dtDB_dtreedemo;
			this.tblCustomers.Instance = "tblCustomers";
			this.tblCustomers.TableName = "customers";
			// 
			// tblTypes
			// 
			this.tblTypes.Instance = "tblTypes";
			this.tblTypes.Session = this.dtSession1;
			this.tblTypes.TableName = "types";
			this.tblTypes.Type = TorraTra.Dtree.dtTable.TABLETYPE.Temp;
			this.tblTypes.Schema.Fields.Add(new TorraTra.Dtree.dtSchemaField("CODE", TorraTra.VeltalinDb.FIELD_TYPE.FSTRING, 1, 0, 0, false, false));
			this.tblTypes.Schema.Fields.Add(new TorraTra.Dtree.dtSchemaField("DESCR", TorraTra.VeltalinDb.FIELD_TYPE.FSTRING, 20, 0, 0, false, false));
			// 
			// recCustomers
			// 
			this.recCustomers.AutoLoadFirst = true;
			this.recCustomers.Instance = "recCustomers";
			this.recCustomers.Table = this.tblCustomers;
			// 
			// scanCustomers
			// 
			this.scanCustomers.Fields = "CODE, NAME";
			this.scanCustomers.IndexName = "CODE_IDX";
			this.scanCustomers.Instance = "scanCustomers";
			this.scanCustomers.Table = this.tblCustomers;
			this.scanCustomers.Title = "Customers";
			// 
			// lblCode
			// 
			this.lblCode.Location = new System.Drawing.Point(12, 15);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(70, 20);
			this.lblCode.Text = "Code";
			// 
			// txtCode
			// 
			this.txtCode.Attributes.MaxChars = 6;
			this.txtCode.Attributes.Mask = "UU-999";
			dtEditItem1.EditType = "Mandatory";
			dtEditItem2.EditType = "Scan";
			dtEditItem2.Scan = this.scanCustomers;
			dtEditItem3.EditType = "DupKey";
			dtEditItem3.IndexName = "CODE_IDX";
			dtEditItem4.EditType = "UserEdit";
			dtEditItem4.UserEdit = "CheckCode";
			this.txtCode.Edits.AddRange(new TorraTra.Dtree.dtEditItem[] {
			dtEditItem1,
			dtEditItem2,
			dtEditItem3,
			dtEditItem4});
			this.txtCode.Field = "CODE";
			this.txtCode.Location = new System.Drawing.Point(88, 12);
			this.txtCode.Name = "txtCode";
			this.txtCode.Record = this.recCustomers;
			this.txtCode.Size = new System.Drawing.Size(100, 20);
			this.txtCode.TabIndex = 0;
			// 
			// lblName
			// 
			this.lblName.Location = new System.Drawing.Point(12, 41);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(70, 20);
			this.lblName.Text = "Name";
			// 
			// txtName
			// 
			this.txtName.Attributes.AutoCaps = 2;
			this.txtName.Attributes.MaxChars = 30;
			this.txtName.Field = "NAME";
			this.txtName.Location = new System.Drawing.Point(88, 38);
			this.txtName.Name = "txtName";
			this.txtName.Record = this.recCustomers;
			this.txtName.Size = new System.Drawing.Size(220, 20);
			this.txtName.TabIndex = 1;
			// 
			// lblBalance
			// 
			this.lblBalance.Location = new System.Drawing.Point(12, 67);
			this.lblBalance.Name = "lblBalance";
			this.lblBalance.Size = new System.Drawing.Size(70, 20);
			this.lblBalance.Text = "Balance";
			// 
			// txtBalance
			// 
			this.txtBalance.Attributes.DecPos = 2;
			this.txtBalance.Attributes.FieldType = TorraTra.Dtree.dtTextBox.DT_FLDTYPE.NUMERIC;
			this.txtBalance.Attributes.MaxChars = 7;
			this.txtBalance.Attributes.NumMode = 9;
			this.txtBalance.Attributes.Range = ">= 0 <= 100000";
			this.txtBalance.Field = "BALANCE";
			this.txtBalance.Location = new System.Drawing.Point(88, 64);
			this.txtBalance.Name = "txtBalance";
			this.txtBalance.Record = this.recCustomers;
			this.txtBalance.Size = new System.Drawing.Size(100, 20);
			this.txtBalance.StatusOptions = new TorraTra.Dtree.dtStatusOptions(0, 0, 8, 0);
			this.txtBalance.TabIndex = 2;
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(12, 93);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(70, 20);
			this.lblType.Text = "Type";
			// 
			// cboType
			// 
			this.cboType.Default = "\"A\"";
			this.cboType.Field = "TYPE";
			this.cboType.Location = new System.Drawing.Point(88, 90);
			this.cboType.LookupDisplayField = "DESCR";
			this.cboType.LookupRecordField = "CODE";
			this.cboType.LookupTable = this.tblTypes;
			this.cboType.Mandatory = true;
			this.cboType.Name = "cboType";
			this.cboType.Record = this.recCustomers;
			this.cboType.Size = new System.Drawing.Size(150, 21);
			this.cboType.TabIndex = 3;
			// 
			// chkActive
			// 
			this.chkActive.Default = "Checked";
			this.chkActive.FalseText = "Inactive";
			this.chkActive.FalseValue = "N";
			this.chkActive.Field = "ACTIVE";
			this.chkActive.Location = new System.Drawing.Point(88, 117);
			this.chkActive.Name = "chkActive";
			this.chkActive.Record = this.recCustomers;
			this.chkActive.Size = new System.Drawing.Size(150, 20);
			this.chkActive.TabIndex = 4;
			this.chkActive.TrueText = "Active";
			this.chkActive.TrueValue = "Y";
			// 
			// lblInsert
			// 
			this.lblInsert.ForeColor = System.Drawing.Color.DarkRed;
			this.lblInsert.Location = new System.Drawing.Point(200, 15);
			this.lblInsert.Name = "lblInsert";
			this.lblInsert.Size = new System.Drawing.Size(120, 20);
			this.lblInsert.StatusOptions = new TorraTra.Dtree.dtStatusOptions(4, 0, 4, 4);
			this.lblInsert.Text = "New customer";
			// 
			// dtButtons1
			// 
			this.dtButtons1.Location = new System.Drawing.Point(330, 12);
			this.dtButtons1.Name = "dtButtons1";
			this.dtButtons1.Record = this.recCustomers;
			this.dtButtons1.TabIndex = 5;
			// 
			// sfCustomers
			// 
			this.sfCustomers.AutoLoad = true;
			this.sfCustomers.DataMember = "";
			this.sfCustomers.DataSource = this.dataTable1;
			this.sfCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.sfCustomers.IndexName = "CODE_IDX";
			this.sfCustomers.Instance = "sfCustomers";
			this.sfCustomers.Location = new System.Drawing.Point(12, 150);
			this.sfCustomers.Name = "sfCustomers";
			this.sfCustomers.PageSize = 5;
			this.sfCustomers.Size = new System.Drawing.Size(420, 150);
			this.sfCustomers.TabIndex = 6;
			this.sfCustomers.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
			this.dataGridTableStyle1});
			this.sfCustomers.Table = this.tblCustomers;
			// 
			// dataTable1
			// 
			this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
			this.DC_DT1_CODE,
			this.DC_DT1_NAME,
			this.DC_DT1_BALANCE,
			this.DC_DT1_offset});
			this.dataTable1.TableName = "dataTable1";
			// 
			// DC_DT1_CODE
			// 
			this.DC_DT1_CODE.ColumnName = "DC_DT1_CODE";
			this.DC_DT1_CODE.DefaultValue = "";
			// 
			// DC_DT1_NAME
			// 
			this.DC_DT1_NAME.ColumnName = "DC_DT1_NAME";
			this.DC_DT1_NAME.DefaultValue = "";
			// 
			// DC_DT1_BALANCE
			// 
			this.DC_DT1_BALANCE.ColumnName = "DC_DT1_BALANCE";
			this.DC_DT1_BALANCE.DataType = typeof(decimal);
			this.DC_DT1_BALANCE.DefaultValue = 0m;
			// 
			// DC_DT1_offset
			// 
			this.DC_DT1_offset.ColumnName = "DC_DT1_offset";
			this.DC_DT1_offset.DataType = typeof(long);
			// 
			// dataGridTableStyle1
			// 
			this.dataGridTableStyle1.DataGrid = this.sfCustomers;
			this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
			this.DGC_DT1_CODE,
			this.DGC_DT1_NAME,
			this.DGC_DT1_BALANCE});
			this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridTableStyle1.MappingName = "dataTable1";
			// 
			// DGC_DT1_CODE
			// 
			this.DGC_DT1_CODE.Attributes = new TorraTra.Dtree.dtAttributes(0, false, 6, 1, 0, "UU-999", false);
			this.DGC_DT1_CODE.HeaderText = "CODE";
			this.DGC_DT1_CODE.MappingName = "DC_DT1_CODE";
			this.DGC_DT1_CODE.Subfile = this.sfCustomers;
			this.DGC_DT1_CODE.Width = 80;
			// 
			// DGC_DT1_NAME
			// 
			this.DGC_DT1_NAME.Attributes = new TorraTra.Dtree.dtAttributes(0, false, 30, 2, 0, "", false);
			this.DGC_DT1_NAME.HeaderText = "NAME";
			this.DGC_DT1_NAME.MappingName = "DC_DT1_NAME";
			this.DGC_DT1_NAME.Subfile = this.sfCustomers;
			this.DGC_DT1_NAME.Width = 180;
			// 
			// DGC_DT1_BALANCE
			// 
			this.DGC_DT1_BALANCE.AccCaption = "Total ";
			this.DGC_DT1_BALANCE.AccFunction = "SUM";
			this.DGC_DT1_BALANCE.Attributes = new TorraTra.Dtree.dtAttributes(1, false, 7, 2, 9, ">= 0 <= 100000", 0);
			this.DGC_DT1_BALANCE.HeaderText = "BALANCE";
			this.DGC_DT1_BALANCE.MappingName = "DC_DT1_BALANCE";
			this.DGC_DT1_BALANCE.Subfile = this.sfCustomers;
			this.DGC_DT1_BALANCE.Width = 100;
			// 
			// dtButtons2
			// 
			this.dtButtons2.Location = new System.Drawing.Point(440, 150);
			this.dtButtons2.Name = "dtButtons2";
			this.dtButtons2.NavigationButtonsStyle = TorraTra.Dtree.dtButtons.BUTTONSTYLE.GRAPHICS;
			this.dtButtons2.Subfile = this.sfCustomers;
			this.dtButtons2.TabIndex = 7;
			// 
			// statusCombo
			// 
			this.statusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.statusCombo.Items.AddRange(new object[] {
			"NORMAL",
			"INSERT",
			"DELETE",
			"USER"});
			this.statusCombo.Location = new System.Drawing.Point(12, 315);
			this.statusCombo.Name = "statusCombo";
			this.statusCombo.Size = new System.Drawing.Size(120, 21);
			this.statusCombo.TabIndex = 8;
			this.statusCombo.SelectedIndexChanged += new System.EventHandler(this.statusCombo_SelectedIndexChanged);
			// 
			// schemaButton
			// 
			this.schemaButton.Location = new System.Drawing.Point(150, 314);
			this.schemaButton.Name = "schemaButton";
			this.schemaButton.Size = new System.Drawing.Size(100, 23);
			this.schemaButton.TabIndex = 9;
			this.schemaButton.Text = "Types Schema...";
			this.schemaButton.Click += new System.EventHandler(this.schemaButton_Click);
			// 
			// editsButton
			// 
			this.editsButton.Location = new System.Drawing.Point(256, 314);
			this.editsButton.Name = "editsButton";
			this.editsButton.Size = new System.Drawing.Size(100, 23);
			this.editsButton.TabIndex = 10;
			this.editsButton.Text = "Code Edits...";
			this.editsButton.Click += new System.EventHandler(this.editsButton_Click);
			// 
			// optionsButton
			// 
			this.optionsButton.Location = new System.Drawing.Point(362, 314);
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Size = new System.Drawing.Size(120, 23);
			this.optionsButton.TabIndex = 11;
			this.optionsButton.Text = "Balance Options...";
			this.optionsButton.Click += new System.EventHandler(this.optionsButton_Click);
			// 
			// components
			// 
			this.components.Add(this.recCustomers, "recCustomers");
			this.components.Add(this.scanCustomers, "scanCustomers");
			// 
			// CustomerForm
			// 
			this.ClientSize = new System.Drawing.Size(720, 350);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblBalance);
			this.Controls.Add(this.txtBalance);
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.cboType);
			this.Controls.Add(this.chkActive);
			this.Controls.Add(this.lblInsert);
			this.Controls.Add(this.dtButtons1);
			this.Controls.Add(this.sfCustomers);
			this.Controls.Add(this.dtButtons2);
			this.Controls.Add(this.statusCombo);
			this.Controls.Add(this.schemaButton);
			this.Controls.Add(this.editsButton);
			this.Controls.Add(this.optionsButton);
			this.Name = "CustomerForm";
			this.Text = "Customers";
			((System.ComponentModel.ISupportInitialize)(this.dtSession1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtDB_dtreedemo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblCustomers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tblTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.recCustomers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBalance)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkActive)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblInsert)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtButtons1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sfCustomers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DGC_DT1_CODE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DGC_DT1_NAME)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DGC_DT1_BALANCE)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dtButtons2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private TorraTra.Dtree.dtSession dtSession1;
		private TorraTra.Dtree.dtDatabase dtDB_dtreedemo;
		private TorraTra.Dtree.dtTable tblCustomers;
		private TorraTra.Dtree.dtTable tblTypes;
		private TorraTra.Dtree.dtRecord recCustomers;
		private TorraTra.Dtree.dtScan scanCustomers;
		private System.Windows.Forms.Label lblCode;
		private TorraTra.Dtree.dtTextBox txtCode;
		private System.Windows.Forms.Label lblName;
		private TorraTra.Dtree.dtTextBox txtName;
		private System.Windows.Forms.Label lblBalance;
		private TorraTra.Dtree.dtTextBox txtBalance;
		private System.Windows.Forms.Label lblType;
		private TorraTra.Dtree.dtComboBox cboType;
		private TorraTra.Dtree.dtCheckBox chkActive;
		private TorraTra.Dtree.dtLabel lblInsert;
		private TorraTra.Dtree.dtButtons dtButtons1;
		private TorraTra.Dtree.dtSubfile sfCustomers;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn DC_DT1_CODE;
		private System.Data.DataColumn DC_DT1_NAME;
		private System.Data.DataColumn DC_DT1_BALANCE;
		private System.Data.DataColumn DC_DT1_offset;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private TorraTra.Dtree.DataGridTxtBoxColumn DGC_DT1_CODE;
		private TorraTra.Dtree.DataGridTxtBoxColumn DGC_DT1_NAME;
		private TorraTra.Dtree.DataGridTxtBoxColumn DGC_DT1_BALANCE;
		private TorraTra.Dtree.dtButtons dtButtons2;
		private System.Windows.Forms.ComboBox statusCombo;
		private System.Windows.Forms.Button schemaButton;
		private System.Windows.Forms.Button editsButton;
		private System.Windows.Forms.Button optionsButton;
	}
}
