/*
 * Shows a modal dialog that edits one field definition (symbol, type code and length) of a
 * DATOBJ_STRUCT passed by reference. The type list lives in the CTTypes table, which
 * BuildTypesTable fills from the fieldTypes setting that the two check boxes change, and which is
 * bound to the type combo box. ShowDialog loads the struct into the controls with initializing set
 * so the selection handler stays quiet, shows the form, and writes back only the values that
 * differ. The selection handler and the rebuild step share newTypeValue, which ShowDialog copies
 * into ftype when the shown type name has changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
	/// <summary>
	/// Summary description for DodaEditor.
	/// </summary>
	public class DodaEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox fsymbTB;
		private System.Windows.Forms.ComboBox ftypeCB;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.CheckBox veltalinCheckBox;
		private System.Windows.Forms.CheckBox sqlCheckBox;
		private System.Windows.Forms.NumericUpDown flenUD;
		/// <summary>
		/// Rows of type code (held as text), display name and fixed byte length; a length of 0
		/// marks a type whose length the user sets.
		/// </summary>
		DataTable CTTypes = new DataTable("CTTypes");
		/// <summary>
		/// Selects which name sets BuildTypesTable adds: 1 for c-tree names plus 2 for SQL names,
		/// so 0 to 3; it starts at 1 to match the c-tree box being checked in the designer.
		/// </summary>
		int fieldTypes = 1;
		/// <summary>
		/// Type code of the most recent handled combo selection; ShowDialog writes it to ftype only
		/// when the shown name differs from the one it loaded.
		/// </summary>
		int newTypeValue;
		/// <summary>
		/// While true, ftype_SelectedIndexChanged ignores selection changes made by code, such as
		/// data binding or setting the combo text.
		/// </summary>
		private bool initializing = true;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DodaEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			initializing = true;

			// Columns must exist before BuildTypesTable adds rows by position: value, name,
			// length.
			CTTypes.Columns.Clear();
			CTTypes.Columns.Add("Values", typeof(string));
			CTTypes.Columns.Add("Names", typeof(string));
			CTTypes.Columns.Add("Length", typeof(int));
			BuildTypesTable();

			// Member names are set before DataSource and replace the designer's Display and Value
			// names, which this table does not have.
			ftypeCB.DisplayMember = "Names";
			ftypeCB.ValueMember = "Values";
			ftypeCB.DataSource = CTTypes;
			initializing = false;
		}

		/// <summary>
		/// Twelve rows are always added; SQL names follow when fieldTypes is 2 or 3, then c-tree
		/// names when it is 1 or 3. Several codes repeat under different names and lookups by code
		/// take the first row, so with fieldTypes 3 the code 51 shows as CT_INTEGER rather than
		/// CT_INT4. With fieldTypes 0 only the twelve shared rows remain.
		/// </summary>
		private void BuildTypesTable()
		{
			CTTypes.Rows.Clear();
			CTTypes.Rows.Add(new object[] { 8, "CT_BOOL (8)", 1});
			CTTypes.Rows.Add(new object[] { 67, "CT_MONEY (67)", 4});
			CTTypes.Rows.Add(new object[] { 75, "CT_DATE (75)", 4});
			CTTypes.Rows.Add(new object[] { 83, "CT_TIME (83)", 4});
			CTTypes.Rows.Add(new object[] { 119, "CT_EFLOAT (119)", 0});
			CTTypes.Rows.Add(new object[] { 152, "CT_FPSTRING (152)", 0});
			CTTypes.Rows.Add(new object[] { 160, "CT_F2STRING (160)", 0});
			CTTypes.Rows.Add(new object[] { 168, "CT_F4STRING (168)", 0});
			CTTypes.Rows.Add(new object[] { 231, "CT_BIGINT (231)", 8});
			CTTypes.Rows.Add(new object[] { 105, "CT_NUMBER (105)", 17});
			CTTypes.Rows.Add(new object[] { 143, "CT_CURRENCY (143)", 8});
			CTTypes.Rows.Add(new object[] { 154, "CT_PSTRING (154)", 0});
			if (fieldTypes > 1)
			{
				CTTypes.Rows.Add(new object[] { 16, "CT_TINYINT (16)", 1});
				CTTypes.Rows.Add(new object[] { 24, "CT_UTINYINT (24)", 1});
				CTTypes.Rows.Add(new object[] { 33, "CT_SMALLINT (33)", 2});
				CTTypes.Rows.Add(new object[] { 41, "CT_USMALLINT (41)", 2});
				CTTypes.Rows.Add(new object[] { 51, "CT_INTEGER (51)", 4});
				CTTypes.Rows.Add(new object[] { 59, "CT_UINTEGER (59)", 4});
				CTTypes.Rows.Add(new object[] { 91, "CT_FLOAT (91)", 4});
				CTTypes.Rows.Add(new object[] { 103, "CT_DOUBLE (103)", 8});
				CTTypes.Rows.Add(new object[] { 124, "CT_TIMESTAMP (124)", 8});
				CTTypes.Rows.Add(new object[] { 128, "CT_CHARS (128)", 0});
				CTTypes.Rows.Add(new object[] { 128, "CT_BINARY (128)", 0});
				CTTypes.Rows.Add(new object[] { 162, "CT_VARBINARY (162)", 0});
				CTTypes.Rows.Add(new object[] { 170, "CT_LVB (170)", 0});
				CTTypes.Rows.Add(new object[] { 146, "CT_VARCHAR (146)", 0});
				CTTypes.Rows.Add(new object[] { 146, "CT_LVC (146)", 0});
			}
			if (fieldTypes == 1 || fieldTypes == 3)
			{
				CTTypes.Rows.Add(new object[] { 16, "CT_CHAR (16)", 1});
				CTTypes.Rows.Add(new object[] { 24, "CT_CHARU (24)", 1});
				CTTypes.Rows.Add(new object[] { 33, "CT_INT2 (33)", 2});
				CTTypes.Rows.Add(new object[] { 41, "CT_INT2U (41)", 2});
				CTTypes.Rows.Add(new object[] { 51, "CT_INT4 (51)", 4});
				CTTypes.Rows.Add(new object[] { 59, "CT_INT4U (59)", 4});
				CTTypes.Rows.Add(new object[] { 91, "CT_SFLOAT (91)", 4});
				CTTypes.Rows.Add(new object[] { 103, "CT_DFLOAT (103)", 8});
				CTTypes.Rows.Add(new object[] { 124, "CT_TIMES (124)", 8});
				CTTypes.Rows.Add(new object[] { 128, "CT_ARRAY (128)", 0});
				CTTypes.Rows.Add(new object[] { 144, "CT_FSTRING (144)", 0});
				CTTypes.Rows.Add(new object[] { 162, "CT_2STRING (162)", 0});
				CTTypes.Rows.Add(new object[] { 170, "CT_4STRING (170)", 0});
				CTTypes.Rows.Add(new object[] { 146, "CT_STRING (146)", 0});
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.fsymbTB = new System.Windows.Forms.TextBox();
			this.ftypeCB = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.veltalinCheckBox = new System.Windows.Forms.CheckBox();
			this.sqlCheckBox = new System.Windows.Forms.CheckBox();
			this.flenUD = new System.Windows.Forms.NumericUpDown();
			this.flenUD.BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label2.Location = new System.Drawing.Point(8, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "flen";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label3.Location = new System.Drawing.Point(8, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "ftype";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label4.Location = new System.Drawing.Point(8, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "fsymb";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// fsymbTB
			// 
			this.fsymbTB.Location = new System.Drawing.Point(56, 16);
			this.fsymbTB.Name = "fsymbTB";
			this.fsymbTB.Size = new System.Drawing.Size(128, 20);
			this.fsymbTB.TabIndex = 0;
			// 
			// ftypeCB
			// 
			this.ftypeCB.DisplayMember = "Display";
			this.ftypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ftypeCB.Location = new System.Drawing.Point(56, 48);
			this.ftypeCB.Name = "ftypeCB";
			this.ftypeCB.Size = new System.Drawing.Size(128, 21);
			this.ftypeCB.TabIndex = 1;
			this.ftypeCB.ValueMember = "Value";
			this.ftypeCB.SelectedIndexChanged += new System.EventHandler(this.ftype_SelectedIndexChanged);
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(20, 152);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 3;
			this.button1.Text = "Ok";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(108, 152);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 3;
			this.button2.Text = "Cancel";
			// 
			// veltalinCheckBox
			// 
			this.veltalinCheckBox.Checked = true;
			this.veltalinCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.veltalinCheckBox.Location = new System.Drawing.Point(17, 112);
			this.veltalinCheckBox.Name = "veltalinCheckBox";
			this.veltalinCheckBox.Size = new System.Drawing.Size(88, 24);
			this.veltalinCheckBox.TabIndex = 3;
			this.veltalinCheckBox.Text = "c-tree Types";
			this.veltalinCheckBox.CheckedChanged += new System.EventHandler(this.veltalinCheckBox_CheckedChanged);
			// 
			// sqlCheckBox
			// 
			this.sqlCheckBox.Location = new System.Drawing.Point(113, 112);
			this.sqlCheckBox.Name = "sqlCheckBox";
			this.sqlCheckBox.Size = new System.Drawing.Size(72, 24);
			this.sqlCheckBox.TabIndex = 4;
			this.sqlCheckBox.Text = "sql Types";
			this.sqlCheckBox.CheckedChanged += new System.EventHandler(this.sqlCheckBox_CheckedChanged);
			// 
			// flenUD
			// 
			this.flenUD.Location = new System.Drawing.Point(56, 83);
			this.flenUD.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.flenUD.Name = "flenUD";
			this.flenUD.Size = new System.Drawing.Size(120, 20);
			this.flenUD.TabIndex = 5;
			// 
			// DodaEditor
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(202, 187);
			this.ControlBox = false;
			this.Controls.Add(this.flenUD);
			this.Controls.Add(this.veltalinCheckBox);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.ftypeCB);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.fsymbTB);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.sqlCheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DodaEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Doda Editor";
			this.flenUD.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		/// <summary>
		/// Returns OK only when at least one of length, type or symbol changed; both the Cancel
		/// button and an unchanged OK return Cancel, and on Cancel the struct is left as passed.
		/// </summary>
		public DialogResult ShowDialog(ref DATOBJ_STRUCT doda)
		{
			string origType = "";
			bool modified = false;
			initializing = true;

			DataRow[] foundRows = null;

			fsymbTB.Text = doda.fsymb;
			flenUD.Value = (decimal)(doda.flen);
			// Values is a string column, so the code is compared as quoted text, e.g. Values
			// ='51'.
			string filterString = "Values ='" + (int)(doda.ftype) + "'";
			try
			{
				foundRows  = CTTypes.Select(filterString);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, "Error");
			}
			if (foundRows != null && foundRows.Length > 0)
			{
				// Setting the text selects the matching row, but with initializing set the handler
				// does not replace flen with the table length; only whether flenUD is editable
				// follows the type.
				origType = ftypeCB.Text = foundRows[0][1].ToString();
				int typeLen = (int)(foundRows[0][2]);
				if (typeLen == 0)
				{
					flenUD.Enabled = true;
				}
				else
				{
					flenUD.Enabled = false;
				}
			}
			else
			{
				// For a code not in the list, origType takes whatever the combo shows, so ftype is
				// written back only if the user picks another name.
				origType = ftypeCB.Text;
			}

			// Cleared before showing so that picks made by the user run the selection handler.
			initializing = false;

			DialogResult result = base.ShowDialog();
			if (result == DialogResult.Cancel)
			{
				return result;
			}
			
			// flenUD's maximum of 65535 keeps the value within UInt16 range.
			if (Convert.ToUInt16(flenUD.Value) != doda.flen)
			{
				doda.flen = Convert.ToUInt16(flenUD.Value);
				modified = true;
			}
			
			// Compared by name, not code: picking another name with the same code, such as
			// CT_CHARS after CT_ARRAY (both 128), still counts as a change.
			if (ftypeCB.Text != origType)
			{
				doda.ftype = (FIELD_TYPE)newTypeValue;
				modified = true;
			}
				
			if (fsymbTB.Text != doda.fsymb)
			{
				doda.fsymb = fsymbTB.Text;
				modified = true;
			}
			
			if (modified)
			{
				return DialogResult.OK;
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// Adds or removes the SQL set (2) in fieldTypes and rebuilds the list; with both boxes
		/// checked the value is 1 + 2 = 3.
		/// </summary>
		private void sqlCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			sqlCheckBox.Refresh();
			if (sqlCheckBox.Checked)
			{
				fieldTypes += 2;
			}
			else
			{
				fieldTypes -= 2;
			}
			RebuildTypesKeepingTheShownOne();
		}

		/// <summary>
		/// Rebuilds the type list for the ticked type boxes and shows the type that was shown before.
		/// </summary>
		private void RebuildTypesKeepingTheShownOne()
		{
			// Text and value are read before the rebuild, which clears the rows the combo is bound
			// to.
			string curType = ftypeCB.Text;
			object curValue = ftypeCB.SelectedValue;
			initializing = true;
			BuildTypesTable();
			ftypeCB.Text = curType;
			initializing = false;
			// A name the new list lacks leaves the box empty; the type shown before stays the one written.
			if (ftypeCB.Text != curType && curValue != null) newTypeValue = Convert.ToInt32(curValue);
		}

		private void veltalinCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			veltalinCheckBox.Refresh();
			if (veltalinCheckBox.Checked)
			{
				fieldTypes += 1;
			}
			else
			{
				fieldTypes -= 1;
			}
			RebuildTypesKeepingTheShownOne();
		}

		/// <summary>
		/// For a user pick, finds the row by display name, records its code in newTypeValue, and
		/// either enables and focuses flenUD for a variable-length type (length 0) or sets and
		/// locks the fixed size, e.g. CT_BIGINT forces 8.
		/// </summary>
		private void ftype_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!initializing)
			{
				ComboBox cbox = (ComboBox)sender;
				DataRow[] foundRows = null;
				string filterString = "Names ='" + cbox.Text + "'";
				try
				{
					foundRows = CTTypes.Select(filterString);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, "Error");
				}
				if (foundRows != null && foundRows.Length > 0)
				{
					int typeLen = (int)(foundRows[0][2]);
					newTypeValue = System.Convert.ToInt32(foundRows[0][0]);
					if (typeLen == 0)
					{
						flenUD.Select();
						flenUD.Enabled = true;
					}
					else
					{
						flenUD.Value = (decimal)typeLen;
						flenUD.Enabled = false;
					}
				}
			}
		}

	}
}
