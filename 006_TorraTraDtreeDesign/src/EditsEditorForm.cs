/*
 * A modal dialog for editing the list of dtEditItem entries attached to a dtTextBox. On load, a
 * working collection Edits is built from the text box's items and shown in listView1 with one row
 * per item, so row i and Edits[i] always refer to the same entry. Selecting a row loads that item
 * into the parameter controls. Combo and checkbox handlers write changes back into Edits at once,
 * while the text fields are saved on Leave or when the row is deselected. The constructor fills
 * the pickers from the designer's component collection. The text box's Edits is replaced by the
 * working copy only after Ok was clicked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
namespace TorraTra.Dtree.Design
{
    public sealed class EditsEditorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
		/// <summary>
		/// The text box being edited: its Edits are read in the Load handler and replaced in the
		/// Closed handler.
		/// </summary>
		private dtTextBox myTbox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox typeCB;
		private System.Windows.Forms.GroupBox validateGBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox editIfGBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox functionNameTBox;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox operCB;
		private System.Windows.Forms.TextBox userEditTBox;
		private System.Windows.Forms.ComboBox tableCB;
		private System.Windows.Forms.ComboBox scanCB;
		private System.Windows.Forms.ComboBox indexCB;
		private System.Windows.Forms.ComboBox mapCB;
		private System.Windows.Forms.ComboBox lvalueCB;
		private System.Windows.Forms.ComboBox rvalueCB;
		private System.Windows.Forms.GroupBox paramGBox;
	    /// <summary>
	    /// Working list of edit items, created in the Load handler; every handler indexes it by the
	    /// listView1 row index, so add, remove and move must change both lists at the same
	    /// position.
	    /// </summary>
	    private dtEditItemsCollection Edits;
        private System.Windows.Forms.TextBox keyCompTBox;
        private System.Windows.Forms.Label label9;
		/// <summary>
		/// Components found by the constructor; the table handler uses these two lists to turn the
		/// chosen name back into a dtRecord or dtSubfile.
		/// </summary>
		private ArrayList records = new ArrayList();
		private ArrayList subfiles = new ArrayList();
		/// <summary>
		/// Scan and map components, searched by Site.Name when scanCB or mapCB changes.
		/// </summary>
		private ArrayList scans = new ArrayList();
		private ArrayList maps = new ArrayList();
        private System.Windows.Forms.CheckBox doDescCB;
        private System.Windows.Forms.CheckBox lookupCB;
        private System.Windows.Forms.Button Down;
        private System.Windows.Forms.Button Up;
        private System.Windows.Forms.GroupBox userEditGBox;
        ToolTip toolTip1;
        System.Windows.Forms.CheckBox warningCB;
        /// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// True while AdjustControls fills the controls from an item, so the type and checkbox
        /// handlers do not write those values back into the item.
        /// </summary>
        bool ItemChanged = false;
        /// <summary>
        /// Set by Up and Down while a row is removed, so the selection change raised by the removal
        /// neither saves the text fields nor reloads the controls.
        /// </summary>
        bool moving = false;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Index of the most recently selected row, or -1 when none; text fields are saved into
        /// this item after the list selection has already cleared.
        /// </summary>
        int selectedItem = -1;
        /// <summary>
        /// Set by the Ok and Cancel click handlers and read on Closed; it stays at its default if
        /// the dialog is closed another way, which leaves the text box unchanged.
        /// </summary>
        DialogResult dlgRes;

		/// <summary>
		/// myTbox is only stored here; its Edits are read later, in the Load handler.
		/// </summary>
		public EditsEditorForm(ref dtTextBox myTbox,
			System.ComponentModel.ComponentCollection formComponents)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.myTbox = myTbox;

			// "(none)" is the first entry of each picker, and the selection handlers turn it into
			// a null component or an empty index name.
			scanCB.Items.Add("(none)");
			mapCB.Items.Add("(none)");
			tableCB.Items.Add("(none)");
			indexCB.Items.Add("(none)");
			// An empty first entry lets the condition operands be blank.
			lvalueCB.Items.Add("");
			rvalueCB.Items.Add("");

			foreach (object c in formComponents)
			{
				// A record is listed under its Instance, and each of its fields is offered as an
				// operand such as "{CUST.NAME}" for instance CUST and field NAME.
				if (c is dtRecord)
				{
					dtRecord rec = (dtRecord)c;
					// A record with a null Instance is left out of the table picker but is still
					// kept in records and its fields are still listed.
					if (rec.Instance != null) tableCB.Items.Add(rec.Instance);
					records.Add(rec);
					foreach (object f in rec.FieldNames)
					{
						string stf = (string) f;
                        lvalueCB.Items.Add("{" + rec.Instance + "." + stf + "}");
                        rvalueCB.Items.Add("{" + rec.Instance + "." + stf + "}");
                    }
				}
				else if (c is dtSubfile)
				{
					// A subfile is listed under its Site.Name, and the operands are built from the
					// fields of its Record.
					dtSubfile sub = (dtSubfile)c;
					tableCB.Items.Add(sub.Site.Name);
					subfiles.Add(sub);
					foreach (object f in sub.Record.FieldNames)
					{
						string stf = (string) f;
                        lvalueCB.Items.Add("{" + sub.Site.Name + "." + stf + "}");
                        rvalueCB.Items.Add("{" + sub.Site.Name + "." + stf + "}");
                    }
				}
				else if (c is dtScan)
				{
                    dtScan scan = (dtScan)c;
					scanCB.Items.Add(scan.Site.Name);
					scans.Add(scan);
				}
				else if (c is dtMaps)
				{
					dtMaps map = (dtMaps)c;
					mapCB.Items.Add(map.Site.Name);
					maps.Add(map);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditsEditorForm));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.paramGBox = new System.Windows.Forms.GroupBox();
            this.userEditGBox = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.userEditTBox = new System.Windows.Forms.TextBox();
            this.validateGBox = new System.Windows.Forms.GroupBox();
            this.doDescCB = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tableCB = new System.Windows.Forms.ComboBox();
            this.scanCB = new System.Windows.Forms.ComboBox();
            this.indexCB = new System.Windows.Forms.ComboBox();
            this.mapCB = new System.Windows.Forms.ComboBox();
            this.keyCompTBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lookupCB = new System.Windows.Forms.CheckBox();
            this.editIfGBox = new System.Windows.Forms.GroupBox();
            this.operCB = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.functionNameTBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lvalueCB = new System.Windows.Forms.ComboBox();
            this.rvalueCB = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.typeCB = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.warningCB = new System.Windows.Forms.CheckBox();
            this.Down = new System.Windows.Forms.Button();
            this.Up = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.paramGBox.SuspendLayout();
            this.userEditGBox.SuspendLayout();
            this.validateGBox.SuspendLayout();
            this.editIfGBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(8, 24);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(134, 208);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView1_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 130;
            // 
            // paramGBox
            // 
            this.paramGBox.Controls.Add(this.userEditGBox);
            this.paramGBox.Controls.Add(this.validateGBox);
            this.paramGBox.Controls.Add(this.editIfGBox);
            this.paramGBox.Location = new System.Drawing.Point(192, 8);
            this.paramGBox.Name = "paramGBox";
            this.paramGBox.Size = new System.Drawing.Size(432, 344);
            this.paramGBox.TabIndex = 2;
            this.paramGBox.TabStop = false;
            this.paramGBox.Text = "Edit Parameters";
            // 
            // userEditGBox
            // 
            this.userEditGBox.Controls.Add(this.label6);
            this.userEditGBox.Controls.Add(this.userEditTBox);
            this.userEditGBox.Location = new System.Drawing.Point(8, 160);
            this.userEditGBox.Name = "userEditGBox";
            this.userEditGBox.Size = new System.Drawing.Size(416, 56);
            this.userEditGBox.TabIndex = 3;
            this.userEditGBox.TabStop = false;
            this.userEditGBox.Text = "User Edit";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(24, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 24);
            this.label6.TabIndex = 1;
            this.label6.Text = "Function Name";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // userEditTBox
            // 
            this.userEditTBox.Location = new System.Drawing.Point(128, 24);
            this.userEditTBox.Name = "userEditTBox";
            this.userEditTBox.Size = new System.Drawing.Size(120, 20);
            this.userEditTBox.TabIndex = 0;
            this.userEditTBox.Leave += new System.EventHandler(this.userEditTBox_Leave);
            // 
            // validateGBox
            // 
            this.validateGBox.Controls.Add(this.doDescCB);
            this.validateGBox.Controls.Add(this.label2);
            this.validateGBox.Controls.Add(this.label3);
            this.validateGBox.Controls.Add(this.label4);
            this.validateGBox.Controls.Add(this.label5);
            this.validateGBox.Controls.Add(this.tableCB);
            this.validateGBox.Controls.Add(this.scanCB);
            this.validateGBox.Controls.Add(this.indexCB);
            this.validateGBox.Controls.Add(this.mapCB);
            this.validateGBox.Controls.Add(this.keyCompTBox);
            this.validateGBox.Controls.Add(this.label9);
            this.validateGBox.Controls.Add(this.lookupCB);
            this.validateGBox.Location = new System.Drawing.Point(8, 24);
            this.validateGBox.Name = "validateGBox";
            this.validateGBox.Size = new System.Drawing.Size(416, 128);
            this.validateGBox.TabIndex = 2;
            this.validateGBox.TabStop = false;
            this.validateGBox.Text = "Validate / Dupkey";
            // 
            // doDescCB
            // 
            this.doDescCB.Location = new System.Drawing.Point(304, 32);
            this.doDescCB.Name = "doDescCB";
            this.doDescCB.Size = new System.Drawing.Size(104, 24);
            this.doDescCB.TabIndex = 2;
            this.doDescCB.Text = "DoDescription";
            this.doDescCB.CheckedChanged += new System.EventHandler(this.doDescCB_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "Record Name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 23);
            this.label3.TabIndex = 1;
            this.label3.Text = "Index Name";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(216, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 23);
            this.label4.TabIndex = 1;
            this.label4.Text = "Map Name";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(216, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 23);
            this.label5.TabIndex = 1;
            this.label5.Text = "Scan Name";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableCB
            // 
            this.tableCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tableCB.Location = new System.Drawing.Point(96, 24);
            this.tableCB.Name = "tableCB";
            this.tableCB.Size = new System.Drawing.Size(192, 21);
            this.tableCB.TabIndex = 0;
            this.tableCB.SelectedIndexChanged += new System.EventHandler(this.tableCB_SelectedIndexChanged);
            // 
            // scanCB
            // 
            this.scanCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scanCB.Location = new System.Drawing.Point(285, 60);
            this.scanCB.Name = "scanCB";
            this.scanCB.Size = new System.Drawing.Size(125, 21);
            this.scanCB.TabIndex = 0;
            this.scanCB.SelectedIndexChanged += new System.EventHandler(this.scanCB_SelectedIndexChanged);
            // 
            // indexCB
            // 
            this.indexCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.indexCB.Location = new System.Drawing.Point(80, 60);
            this.indexCB.Name = "indexCB";
            this.indexCB.Size = new System.Drawing.Size(120, 21);
            this.indexCB.TabIndex = 0;
            this.indexCB.SelectedIndexChanged += new System.EventHandler(this.indexCB_SelectedIndexChanged);
            // 
            // mapCB
            // 
            this.mapCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mapCB.Location = new System.Drawing.Point(285, 96);
            this.mapCB.Name = "mapCB";
            this.mapCB.Size = new System.Drawing.Size(125, 21);
            this.mapCB.TabIndex = 0;
            this.mapCB.SelectedIndexChanged += new System.EventHandler(this.mapCB_SelectedIndexChanged);
            // 
            // keyCompTBox
            // 
            this.keyCompTBox.Location = new System.Drawing.Point(80, 96);
            this.keyCompTBox.Name = "keyCompTBox";
            this.keyCompTBox.Size = new System.Drawing.Size(120, 20);
            this.keyCompTBox.TabIndex = 0;
            this.keyCompTBox.Leave += new System.EventHandler(this.keyCompTBox_Leave);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(8, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(72, 23);
            this.label9.TabIndex = 1;
            this.label9.Text = "Key Compos.";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lookupCB
            // 
            this.lookupCB.Location = new System.Drawing.Point(304, 8);
            this.lookupCB.Name = "lookupCB";
            this.lookupCB.Size = new System.Drawing.Size(104, 24);
            this.lookupCB.TabIndex = 2;
            this.lookupCB.Text = "Lookup Only";
            this.lookupCB.CheckedChanged += new System.EventHandler(this.lookupCB_CheckedChanged);
            // 
            // editIfGBox
            // 
            this.editIfGBox.Controls.Add(this.operCB);
            this.editIfGBox.Controls.Add(this.label7);
            this.editIfGBox.Controls.Add(this.label8);
            this.editIfGBox.Controls.Add(this.functionNameTBox);
            this.editIfGBox.Controls.Add(this.label10);
            this.editIfGBox.Controls.Add(this.label11);
            this.editIfGBox.Controls.Add(this.lvalueCB);
            this.editIfGBox.Controls.Add(this.rvalueCB);
            this.editIfGBox.Location = new System.Drawing.Point(8, 224);
            this.editIfGBox.Name = "editIfGBox";
            this.editIfGBox.Size = new System.Drawing.Size(416, 112);
            this.editIfGBox.TabIndex = 2;
            this.editIfGBox.TabStop = false;
            this.editIfGBox.Text = "Edit If";
            this.editIfGBox.Leave += new System.EventHandler(this.editIfGBox_Leave);
            // 
            // operCB
            // 
            this.operCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.operCB.Items.AddRange(new object[] {
            "=",
            "<>",
            ">",
            ">=",
            "<",
            "<=",
            ">#",
            ">=#",
            "<#",
            "<=#"});
            this.operCB.Location = new System.Drawing.Point(184, 40);
            this.operCB.Name = "operCB";
            this.operCB.Size = new System.Drawing.Size(48, 21);
            this.operCB.TabIndex = 2;
            this.toolTip1.SetToolTip(this.operCB, "# suffix means Numeric Comparison");
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(24, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 23);
            this.label7.TabIndex = 1;
            this.label7.Text = "Left value";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(255, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 23);
            this.label8.TabIndex = 1;
            this.label8.Text = "Right  value";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // functionNameTBox
            // 
            this.functionNameTBox.Location = new System.Drawing.Point(128, 72);
            this.functionNameTBox.Name = "functionNameTBox";
            this.functionNameTBox.Size = new System.Drawing.Size(120, 20);
            this.functionNameTBox.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(24, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(96, 23);
            this.label10.TabIndex = 1;
            this.label10.Text = "Function Name";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(186, 16);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 23);
            this.label11.TabIndex = 1;
            this.label11.Text = "Oper.";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lvalueCB
            // 
            this.lvalueCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lvalueCB.Location = new System.Drawing.Point(8, 40);
            this.lvalueCB.Name = "lvalueCB";
            this.lvalueCB.Size = new System.Drawing.Size(168, 21);
            this.lvalueCB.TabIndex = 0;
            // 
            // rvalueCB
            // 
            this.rvalueCB.Location = new System.Drawing.Point(240, 40);
            this.rvalueCB.Name = "rvalueCB";
            this.rvalueCB.Size = new System.Drawing.Size(168, 21);
            this.rvalueCB.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 285);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Edit Type";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // typeCB
            // 
            this.typeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeCB.Items.AddRange(new object[] {
            "Mandatory",
            "Mandatory_Fill",
            "Scan",
            "Validate",
            "DupKey",
            "UserEdit"});
            this.typeCB.Location = new System.Drawing.Point(66, 285);
            this.typeCB.Name = "typeCB";
            this.typeCB.Size = new System.Drawing.Size(103, 21);
            this.typeCB.TabIndex = 0;
            this.typeCB.SelectedIndexChanged += new System.EventHandler(this.typeCB_SelectedIndexChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(293, 363);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "Ok";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(409, 363);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.Down);
            this.groupBox1.Controls.Add(this.Up);
            this.groupBox1.Controls.Add(this.addButton);
            this.groupBox1.Controls.Add(this.removeButton);
            this.groupBox1.Controls.Add(this.listView1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.typeCB);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(176, 380);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Edits";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.warningCB);
            this.groupBox2.Location = new System.Drawing.Point(11, 320);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(152, 50);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Global Option";
            // 
            // warningCB
            // 
            this.warningCB.Location = new System.Drawing.Point(24, 20);
            this.warningCB.Name = "warningCB";
            this.warningCB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.warningCB.Size = new System.Drawing.Size(96, 24);
            this.warningCB.TabIndex = 5;
            this.warningCB.Text = "Warning only";
            this.warningCB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.warningCB.CheckedChanged += new System.EventHandler(this.warningCB_CheckedChanged);
            // 
            // Down
            // 
            this.Down.Image = ((System.Drawing.Image)(resources.GetObject("Down.Image")));
            this.Down.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Down.Location = new System.Drawing.Point(146, 65);
            this.Down.Name = "Down";
            this.Down.Size = new System.Drawing.Size(23, 23);
            this.Down.TabIndex = 9;
            this.Down.TabStop = false;
            this.toolTip1.SetToolTip(this.Down, "Move Down");
            this.Down.Click += new System.EventHandler(this.Down_Click);
            // 
            // Up
            // 
            this.Up.Image = ((System.Drawing.Image)(resources.GetObject("Up.Image")));
            this.Up.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.Up.Location = new System.Drawing.Point(146, 41);
            this.Up.Name = "Up";
            this.Up.Size = new System.Drawing.Size(23, 23);
            this.Up.TabIndex = 8;
            this.Up.TabStop = false;
            this.toolTip1.SetToolTip(this.Up, "Move Up");
            this.Up.Click += new System.EventHandler(this.Up_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(11, 248);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 2;
            this.addButton.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(91, 248);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 3;
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // EditsEditorForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(634, 396);
            this.Controls.Add(this.paramGBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditsEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edits Editor";
            this.Closed += new System.EventHandler(this.EditsEditorForm_Closed);
            this.Load += new System.EventHandler(this.EditsEditorForm_Load);
            this.paramGBox.ResumeLayout(false);
            this.userEditGBox.ResumeLayout(false);
            this.userEditGBox.PerformLayout();
            this.validateGBox.ResumeLayout(false);
            this.validateGBox.PerformLayout();
            this.editIfGBox.ResumeLayout(false);
            this.editIfGBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the working collection with new dtEditItem objects made from the text box's
		/// items, so edits go into Edits and not into myTbox.Edits until the dialog closes with Ok.
		/// </summary>
		private void EditsEditorForm_Load(object sender, System.EventArgs e)
		{
            Edits = new dtEditItemsCollection();
            foreach (object it in myTbox.Edits)
			{
                dtEditItem item = (dtEditItem)it;
                dtEditItem newItem = new dtEditItem(item);
                Edits.Add(newItem);
			}

			listView1.Items.Clear();
            foreach (object it in Edits)
			{
                dtEditItem item = (dtEditItem)it;
				ListViewItem lvitem = new ListViewItem(item.EditType);
				lvitem.Checked = item.Enabled;
                listView1.Items.Add(lvitem);
			}
			// With no edit items there is nothing to configure, so the parameter groups are
			// disabled.
			if (listView1.Items.Count == 0)
			{
				validateGBox.Enabled = false;
				userEditGBox.Enabled = false;
				editIfGBox.Enabled = false;
			}
            if (listView1.Items.Count > 0)
            {
                // Selecting the first row raises SelectedIndexChanged, which loads that item into
                // the controls.
                listView1.Items[0].Selected = true;
            }
		}

		/// <summary>
		/// Replaces the text box's list with the working items in their current order, but only
		/// when Ok was clicked.
		/// </summary>
		private void EditsEditorForm_Closed(object sender, System.EventArgs e)
		{
			if (dlgRes == DialogResult.OK)
			{
                myTbox.Edits.Clear();
                foreach (dtEditItem item in Edits)
				{
					myTbox.Edits.Add(item);
				}
			}
		}

		/// <summary>
		/// Loads the item at the row's index into every control, then enables only the controls
		/// that apply to its EditType. An item whose EditType is null leaves the controls
		/// unchanged.
		/// </summary>
		private void AdjustControls(ListViewItem LVItem)
		{
            dtEditItem ei = Edits[LVItem.Index];
            if (ei.EditType != null)
            {
                typeCB.Text = ei.EditType;
                keyCompTBox.Text = ei.KeyComp;
                string recordName;
                if (ei.Record != null)
                {
                    recordName = ei.Record.Instance;
                    tableCB.Text = recordName;
                }
                else if (ei.Subfile != null)
                {
                    recordName = ei.Subfile.Instance;
                    tableCB.Text = recordName;
                }
                else
                    tableCB.Text = "(none)";
                if ((ei.Scan != null) && (ei.Scan.Site != null))
                    scanCB.Text = ei.Scan.Site.Name;
                else
                    scanCB.Text = "(none)";
                if ((ei.Maps != null) && (ei.Maps.Site != null))
                    mapCB.Text = ei.Maps.Site.Name;
                else
                    mapCB.Text = "(none)";
                indexCB.Text = ei.IndexName;
                warningCB.Checked = ei.Warning;
                // These are defaults; the switch below turns on the groups that the given edit
                // type uses.
                validateGBox.Enabled = false;
                userEditGBox.Enabled = false;
                editIfGBox.Enabled = true;
                userEditTBox.Text = "";
                tableCB.Enabled = true;
                indexCB.Enabled = true;
                mapCB.Enabled = true;
                scanCB.Enabled = true;
                doDescCB.Enabled = false;
                lookupCB.Enabled = false;
                doDescCB.Checked = ei.DoDescription;
                lookupCB.Checked = ei.Lookup;

                // Fills the condition controls from the stored EditIf text, which must not be
                // null.
                SetEditIfControls(ei.EditIf);

                // For example, "Scan" enables the Validate group but disables the table and index
                // pickers and the Edit If group, while "UserEdit" blanks the lookup fields and
                // shows the stored function name.
                switch (ei.EditType)
                {
                    case "Mandatory":
                    case "Mandatory_Fill":
                        tableCB.Text = "(none)";
                        indexCB.Text = "(none)";
                        scanCB.Text = "(none)";
                        mapCB.Text = "(none)";
                        keyCompTBox.Text = "";
                        break;

                    case "Validate":
                        validateGBox.Enabled = true;
                        doDescCB.Enabled = true;
                        lookupCB.Enabled = true;
                        break;

                    case "DupKey":
                        validateGBox.Enabled = true;
                        mapCB.Enabled = false;
                        scanCB.Enabled = false;
                        break;

                    case "Scan":
                        validateGBox.Enabled = true;
                        editIfGBox.Enabled = false;
                        tableCB.Enabled = false;
                        indexCB.Enabled = false;
                        mapCB.Enabled = true;
                        break;

                    case "UserEdit":
                        tableCB.Text = "(none)";
                        indexCB.Text = "(none)";
                        scanCB.Text = "(none)";
                        mapCB.Text = "(none)";
                        keyCompTBox.Text = "";
                        userEditGBox.Enabled = true;
                        userEditTBox.Text = ei.UserEdit;
                        break;
                }
            }
		}

		/// <summary>
		/// Parses an EditIf string by splitting it on whitespace. One word is a function name, and
		/// three words are left operand, operator and right operand; for example "{CUST.AGE} &gt;=#
		/// 18" fills all three. Any other word count leaves every field blank.
		/// </summary>
		private void SetEditIfControls(string s)
		{
			if (lvalueCB.Items.Count > 0) lvalueCB.SelectedIndex = 0;
			lvalueCB.Text = "";
			rvalueCB.Text = "";
			operCB.Text = "";
			lvalueCB.Text = "";
			rvalueCB.Text = "";
			operCB.Text = "";
			functionNameTBox.Text = "";

			if (s.Length > 0)
			{
				string[] words = s.Split();
				if (words.Length == 1)
					functionNameTBox.Text = words[0];
				else if (words.Length == 3)
				{
					lvalueCB.Text = words[0];
					operCB.Text = words[1];
					rvalueCB.Text = words[2];
				}
			}
		}

		/// <summary>
		/// New items start as enabled Mandatory edits and are appended to Edits and to the list,
		/// which keeps their indices matched; selecting the new row loads it.
		/// </summary>
		private void addButton_Click(object sender, System.EventArgs e)
		{
            dtEditItem newEditItem = new dtEditItem();
            newEditItem.Enabled = true;
            newEditItem.EditType = "Mandatory";
            Edits.Add(newEditItem);
			ListViewItem lvi = new ListViewItem(newEditItem.EditType);
			lvi.Checked = true;
            listView1.Items.Add(lvi);
			lvi.Selected = true;
		}

		private void removeButton_Click(object sender, System.EventArgs e)
		{
			// MultiSelect is off, so at most one row is selected; the same index is removed from
			// the list and from Edits.
			foreach (ListViewItem lvi in listView1.SelectedItems)
			{
				int x = lvi.Index;
				listView1.Items.RemoveAt(x);
                Edits.RemoveAt(x);
            }
            // Reset so that later Leave or deselect events do not save fields into whatever item
            // now sits at the old index.
            selectedItem = -1;
			if (listView1.Items.Count == 0)
			{
				validateGBox.Enabled = false;
				userEditGBox.Enabled = false;
				editIfGBox.Enabled = false;
			}
		}

		/// <summary>
		/// A selection change that leaves no row selected saves the previous row's text fields
		/// through selectedItem. A change that selects a row loads it with ItemChanged set, then
		/// records its index. Both steps are skipped while a row is being moved.
		/// </summary>
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (!moving)
                if (listView1.SelectedItems.Count == 0)
                {
                    if (selectedItem >= 0)
                        SetExtendedItemProperties(selectedItem);
                }
                else
                {
                    ItemChanged = true;
                    AdjustControls(listView1.SelectedItems[0]);
                    ItemChanged = false;
                    selectedItem = listView1.SelectedIndices[0];
                }
        }

        private void Up_Click(object sender, System.EventArgs e)
        {
            dtEditItem ei;
            // Only rows below the first can move up; for example, the row at index 2 moves to
            // index 1 in both Edits and the list.
            if (selectedItem > 0)
            {
                moving = true;
                ei = (dtEditItem)Edits[selectedItem];
                Edits.RemoveAt(selectedItem);
                Edits.Insert(selectedItem - 1, ei);
                ListViewItem lvi = (ListViewItem)listView1.SelectedItems[0];
                listView1.Items.Remove(lvi);
                moving = false;
                listView1.Items.Insert(selectedItem - 1, lvi);
                SetExtendedItemProperties(selectedItem);
                AdjustControls(listView1.SelectedItems[0]);
            }
        }

        private void Down_Click(object sender, System.EventArgs e)
        {
            dtEditItem ei;
            // The last row cannot move down; with three rows, only indices 0 and 1 qualify.
            if ((selectedItem >= 0) && (selectedItem < listView1.Items.Count - 1))
            {
                moving = true;
                ei = (dtEditItem)Edits[selectedItem];
                Edits.RemoveAt(selectedItem);
                Edits.Insert(selectedItem + 1, ei);
                ListViewItem lvi = (ListViewItem)listView1.SelectedItems[0];
                listView1.Items.Remove(lvi);
                moving = false;
                listView1.Items.Insert(selectedItem + 1, lvi);
                SetExtendedItemProperties(selectedItem);
                AdjustControls(listView1.SelectedItems[0]);
            }
        }

		/// <summary>
		/// A user change of type renames the row and reloads the controls so that the groups for
		/// the new type are enabled.
		/// </summary>
		private void typeCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ((!ItemChanged) && (listView1.SelectedItems.Count > 0))
			{
                Edits[listView1.SelectedItems[0].Index].EditType = typeCB.Text;
                listView1.SelectedItems[0].Text = typeCB.Text;
                AdjustControls(listView1.SelectedItems[0]);
			}
		}

		/// <summary>
		/// e.NewValue is the state being applied, which the item's Checked value does not yet show
		/// when this event runs.
		/// </summary>
		private void listView1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (e.Index >= 0)
			{
                Edits[e.Index].Enabled = (e.NewValue == CheckState.Checked)?true:false;
			}
		}

		/// <summary>
		/// Rebuilds the index list for the chosen table each time. "(none)" clears both Record and
		/// Subfile. Otherwise the first word of the text is matched against each record's and
		/// subfile's Instance. Each kind that matches is assigned, each kind that does not is
		/// cleared, and the index names come from the matched component's Table.Schema.Indexes.
		/// </summary>
		private void tableCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count > 0)
			{
				indexCB.Items.Clear();
				indexCB.Items.Add("(none)");
				dtRecord record = null;
				dtSubfile subfile = null;
				if (tableCB.Text == "(none)")
				{
					Edits[listView1.SelectedItems[0].Index].Record = null;
					Edits[listView1.SelectedItems[0].Index].Subfile = null;
				}
				else
				{
					string[] split = tableCB.Text.Split();
					if (split.Length > 0)
					{
						foreach (dtRecord rec in records)
						{
							if (rec.Instance == split[0])
							{
								record = rec;
								Edits[listView1.SelectedItems[0].Index].Record = rec;
								break;
							}
						}
						foreach (dtSubfile sub in subfiles)
						{
							if (sub.Instance == split[0])
							{
								subfile = sub;
								Edits[listView1.SelectedItems[0].Index].Subfile = sub;
								break;
							}
						}
					}

					if (record != null)
					{
                        foreach (Object o in record.Table.Schema.Indexes)
						{
                            dtSchemaIndex idx = (dtSchemaIndex)o;
							indexCB.Items.Add(idx.Name);
						}
					}
					else
						Edits[listView1.SelectedItems[0].Index].Record = null;

					if (subfile != null)
					{
                        foreach (Object o in subfile.Table.Schema.Indexes)
						{
                            dtSchemaIndex idx = (dtSchemaIndex)o;
							indexCB.Items.Add(idx.Name);
						}
					}
					else
						Edits[listView1.SelectedItems[0].Index].Subfile = null;
				}
			}
		}

		private void indexCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0) return;
			string idxname = indexCB.Text;
			// The "(none)" entry is stored as an empty index name.
			if (idxname == "(none)") idxname = "";
			Edits[listView1.SelectedItems[0].Index].IndexName = idxname;
		}

		private void scanCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0) return;
			// "(none)" clears the scan; a name that matches no scan leaves the item's previous
			// Scan in place.
			if (scanCB.Text == "(none)")
				Edits[listView1.SelectedItems[0].Index].Scan = null;
			else
			{
				if (scans.Count > 0)
				{
					foreach (dtScan scan in scans)
					{
						if (scan.Site.Name == scanCB.Text)
						{
							Edits[listView1.SelectedItems[0].Index].Scan = scan;
							break;
						}
					}
				}
			}
		}

		private void mapCB_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listView1.SelectedItems.Count == 0) return;
			// Same rule as the scan picker: "(none)" clears Maps, and an unmatched name keeps the
			// old value.
			if (mapCB.Text == "(none)")
				Edits[listView1.SelectedItems[0].Index].Maps = null;
			else
			{
				if (maps.Count > 0)
				{
					foreach (dtMaps map in maps)
					{
						if (map.Site.Name == mapCB.Text)
						{
							Edits[listView1.SelectedItems[0].Index].Maps = map;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves the text-based fields of the item at index x. A function name takes precedence as
		/// EditIf. Otherwise the three operand fields are joined with single spaces, for example
		/// "{A.B}", "=" and "X" give "{A.B} = X", and only when all three are filled. In every
		/// other case EditIf is empty. This is the form SetEditIfControls parses back.
		/// </summary>
		private void SetExtendedItemProperties(int x)
		{
            Edits[x].UserEdit = userEditTBox.Text;
            Edits[x].KeyComp = keyCompTBox.Text;

            if (functionNameTBox.Text.Length > 0)
                Edits[x].EditIf = functionNameTBox.Text;
			else if ((lvalueCB.Text.Length > 0) &&
                (operCB.Text.Length > 0) &&
                (rvalueCB.Text.Length > 0)
                )
                Edits[x].EditIf = lvalueCB.Text + " " + operCB.Text + " " + rvalueCB.Text;
			else
                Edits[x].EditIf = "";
		}

		private void userEditTBox_Leave(object sender, System.EventArgs e)
		{
            if (selectedItem >= 0)
                SetExtendedItemProperties(selectedItem);
		}

		/// <summary>
		/// Leaving the Edit If group saves the condition; the function name and operand controls
		/// have no handlers of their own.
		/// </summary>
		private void editIfGBox_Leave(object sender, System.EventArgs e)
		{
            if (selectedItem >= 0)
                SetExtendedItemProperties(selectedItem);
        }

		private void keyCompTBox_Leave(object sender, System.EventArgs e)
		{
            if (selectedItem >= 0)
                SetExtendedItemProperties(selectedItem);
            // Also writes the key composition directly into the selected row's item.
            if (listView1.SelectedItems.Count > 0)
                Edits[listView1.SelectedItems[0].Index].KeyComp = keyCompTBox.Text;
        }

        private void warningCB_CheckedChanged(object sender, System.EventArgs e)
        {
            // Stored on the selected item, and ignored while AdjustControls is filling the
            // controls.
            if ((!ItemChanged) && (selectedItem >= 0))
                Edits[selectedItem].Warning = ((CheckBox)sender).Checked;
        }

		/// <summary>
		/// The button's DialogResult closes the form; this flag is what the Closed handler checks.
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			dlgRes = DialogResult.OK;
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			dlgRes = DialogResult.Cancel;
		}

        private void doDescCB_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((!ItemChanged) && (selectedItem >= 0))
                Edits[selectedItem].DoDescription = ((CheckBox)sender).Checked;
        }

        private void lookupCB_CheckedChanged(object sender, System.EventArgs e)
        {
            if ((!ItemChanged) && (selectedItem >= 0))
                Edits[selectedItem].Lookup = ((CheckBox)sender).Checked;
        }

	}
}
