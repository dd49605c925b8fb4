/*
 * Shows one header element of a member in an open file as decimal and hex low/high words, and
 * writes a replacement value back through UpdateHdr. The constructor fills dataTable1 with one row
 * per element, binds it to modeComboBox and reads the header once. Picking an element copies its
 * current value out of the header snapshot and enables either the choice list or the free-entry
 * boxes, as its ValueString entry decides. Edits set changed, so switching element or exiting
 * first asks whether to save. SaveHeader builds a 64-bit value, writes it with the element's mode
 * code, then rereads the header and reselects the element to refresh the display.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace DrVeltalin
{
	public class UpdateHeaderForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox modeComboBox;
		private System.Data.DataSet dataSet1;
		private System.Data.DataTable dataTable1;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ComboBox newValueComboBox;
		/// <summary>
		/// File whose member header is read and written; ReadHeader reads it only while IsOpen is
		/// true.
		/// </summary>
		private TorraTra.Isam.VeltalinFile veltalinFile;
		private int IndexMember;
		/// <summary>
		/// Values column of the current element split on '|', compared against the current value to
		/// preselect a choice.
		/// </summary>
		private String[] valArr;
		private String[,] proper = new String[5, 86];
		private String[] values = new String[86];
		private System.Windows.Forms.Button save;
		private System.Windows.Forms.Button exit;
		/// <summary>
		/// Set by every edit handler; cleared after an element is loaded and after a save, so only
		/// user edits trigger the save prompt.
		/// </summary>
		private bool changed;
		private int cbIndex;
		/// <summary>
		/// Row index in dataTable1 of the element on display; row 0 is the blank entry, and
		/// SaveHeader writes nothing for it.
		/// </summary>
		private int selectedItem;
		private System.Data.DataColumn dataColumn3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox decValueOldH;
		private System.Windows.Forms.TextBox hexValueOldH;
		private System.Windows.Forms.TextBox decValueNewH;
		private System.Windows.Forms.TextBox hexValueNewH;
		private System.Windows.Forms.TextBox hexValueOldL;
		private System.Windows.Forms.TextBox decValueOldL;
		private System.Windows.Forms.TextBox decValueNewL;
		private System.Windows.Forms.TextBox hexValueNewL;
		/// <summary>
		/// Snapshot of the header that the element switch reads from; refreshed only by ReadHeader.
		/// </summary>
		private TorraTra.Isam.HEADER_STRUCT header;
		private System.ComponentModel.Container components = null;

		public UpdateHeaderForm(TorraTra.Isam.VeltalinFile veltalinFile, int IndexMember)
		{
			
			InitializeComponent();

			this.veltalinFile = veltalinFile;
			this.IndexMember = IndexMember;
			changed = false;
			
			//Create dataSource of ComboBox modeComboBox
			modeComboBox.DataSource = null;
			// Columns run ModeString, ModeValue, Member, Member2, ValueString, Values. The blank
			// first row gives the list an empty starting entry.
			dataTable1.Rows.Add(new Object[] {"", 0, "", "", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctSERNUMhdr", 1, "sernum1", "sernum2", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctTSTAMPhdr", 2, "tstamp", "tstamp2", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctNUMENThdr", 3, "nument1", "nument2", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctTIMEIDhdr", 4, "timeid", "", "", ""});
			// A ValueString with '|' lists choice labels whose values sit at the same positions in
			// Values, so LOW_HIGH saves 1 and HIGH_LOW saves 2.
			dataTable1.Rows.Add(new Object[] {"ctFLAVORhdr", 18, "flflvr", "", "LOW_HIGH|HIGH_LOW", "1|2"});
			dataTable1.Rows.Add(new Object[] {"ctALIGNhdr", 17, "flalgn", "", "BYTE|WORD|DOUBLE WORD|QUAD WORD", "1|2|4|8" });
			dataTable1.Rows.Add(new Object[] {"ctISAMKBUFhdr", 33, "tflmod", "", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctEXTSIZhdr", 22, "extsiz", "", "", ""});
			// A one-character ValueString marks an element as read-only; an empty one allows free
			// decimal or hex entry.
			dataTable1.Rows.Add(new Object[] {"ctSPLSTOPhdr", 35, "????", "", "x", ""});
			dataTable1.Rows.Add(new Object[] {"ctSPLREFRESHhdr", 34, "????", "", "x", ""});
			dataTable1.Rows.Add(new Object[] {"ctSPLRESUMEhdr", 36, "????", "", "x", ""});
			dataTable1.Rows.Add(new Object[] {"ctLOGEOFhdr", 5, "numrec1", "numrec2", "", ""});
			dataTable1.Rows.Add(new object[] {"ctPHYEOFhdr", 6, "phyrec1", "phyrec2", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctDELSTKhdr", 7, "delstk1", "delstk2", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctMXFILZhdr", 65, "mxfilz1", "mxfilz1", "", ""});
			dataTable1.Rows.Add(new Object[] {"ctLXTSIZhdr", 66, "lxtsiz", "", "", ""});
			// Choice values written with "0x" are parsed as hex on save, so ctTRANMODE stores
			// 0x200, which is 512.
			dataTable1.Rows.Add(new Object[] {"ctXFLSEThdr", 19, "xflmod", "", "ctTRANDEP|ctTRANMODE|ctPIMGMODE|ctRSTRDEL", "0x00000010|0x00000200|0x00000400|0x00000800"});
			dataTable1.Rows.Add(new Object[] {"ctXFL_ONhdr", 20, "xflmod", "", "ctTRANDEP|ctTRANMODE|ctPIMGMODE|ctRSTRDEL", "0x00000010|0x00000200|0x00000400|0x00000800"});
			dataTable1.Rows.Add(new Object[] {"ctXFLOFFhdr", 21, "xflmod", "", "ctTRANDEP|ctTRANMODE|ctPIMGMODE|ctRSTRDEL", "0x00000010|0x00000200|0x00000400|0x00000800"});

			modeComboBox.DataSource = dataTable1;
			modeComboBox.DisplayMember = "ModeString";
			modeComboBox.ValueMember = "ModeValue";
			
			// Done after binding, so elements picked by the user read a filled header.
			ReadHeader();
		}
		
	
		//*******************
		//*    Methods      *
		//*******************
		private void ReadHeader(){
			// On a read error the message is shown and header keeps its previous contents.
			if(veltalinFile.IsOpen){
				try{
					header = veltalinFile.GetHeader(IndexMember);
				}catch(TorraTra.Isam.VeltalinException ex){
					MessageBox.Show(ex.Message + "Error : " + ex.Error ,"Error");
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.label1 = new System.Windows.Forms.Label();
			this.modeComboBox = new System.Windows.Forms.ComboBox();
			this.dataTable1 = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataSet1 = new System.Data.DataSet();
			this.label2 = new System.Windows.Forms.Label();
			this.decValueOldH = new System.Windows.Forms.TextBox();
			this.hexValueOldH = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.decValueNewH = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.hexValueNewH = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.hexValueOldL = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.decValueOldL = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.newValueComboBox = new System.Windows.Forms.ComboBox();
			this.decValueNewL = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.hexValueNewL = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.save = new System.Windows.Forms.Button();
			this.exit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Header Element";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// modeComboBox
			// 
			this.modeComboBox.DataSource = this.dataTable1;
			this.modeComboBox.DisplayMember = "ModeString";
			this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.modeComboBox.Location = new System.Drawing.Point(128, 16);
			this.modeComboBox.Name = "modeComboBox";
			this.modeComboBox.Size = new System.Drawing.Size(121, 21);
			this.modeComboBox.TabIndex = 1;
			this.modeComboBox.ValueMember = "ModeValue";
			this.modeComboBox.SelectedIndexChanged += new System.EventHandler(this.modeComboBox_SelectedIndexChanged);
			// 
			// dataTable1
			// 
			this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
									this.dataColumn1,
									this.dataColumn6,
									this.dataColumn2,
									this.dataColumn3,
									this.dataColumn4,
									this.dataColumn5});
			this.dataTable1.TableName = "Table1";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "ModeString";
			// 
			// dataColumn6
			// 
			this.dataColumn6.ColumnName = "ModeValue";
			this.dataColumn6.DataType = typeof(System.Int16);
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "Member";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "Member2";
			// 
			// dataColumn4
			// 
			this.dataColumn4.ColumnName = "ValueString";
			// 
			// dataColumn5
			// 
			this.dataColumn5.ColumnName = "Values";
			// 
			// dataSet1
			// 
			this.dataSet1.DataSetName = "NewDataSet";
			this.dataSet1.Locale = new System.Globalization.CultureInfo("it-IT");
			this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
									this.dataTable1});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "High Word (dec.)";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// decValueOldH
			// 
			this.decValueOldH.Location = new System.Drawing.Point(120, 24);
			this.decValueOldH.Name = "decValueOldH";
			this.decValueOldH.ReadOnly = true;
			this.decValueOldH.Size = new System.Drawing.Size(80, 20);
			this.decValueOldH.TabIndex = 2;
			// 
			// hexValueOldH
			// 
			this.hexValueOldH.Location = new System.Drawing.Point(256, 24);
			this.hexValueOldH.Name = "hexValueOldH";
			this.hexValueOldH.ReadOnly = true;
			this.hexValueOldH.Size = new System.Drawing.Size(80, 20);
			this.hexValueOldH.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(208, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 23);
			this.label3.TabIndex = 0;
			this.label3.Text = "(hex.)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// decValueNewH
			// 
			this.decValueNewH.Enabled = false;
			this.decValueNewH.Location = new System.Drawing.Point(120, 24);
			this.decValueNewH.Name = "decValueNewH";
			this.decValueNewH.Size = new System.Drawing.Size(80, 20);
			this.decValueNewH.TabIndex = 2;
			this.decValueNewH.TextChanged += new System.EventHandler(this.decValueNewH_TextChanged);
			this.decValueNewH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.decValueNew_KeyPress);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(208, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 0;
			this.label4.Text = "(hex.)";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// hexValueNewH
			// 
			this.hexValueNewH.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.hexValueNewH.Enabled = false;
			this.hexValueNewH.Location = new System.Drawing.Point(256, 24);
			this.hexValueNewH.Name = "hexValueNewH";
			this.hexValueNewH.Size = new System.Drawing.Size(80, 20);
			this.hexValueNewH.TabIndex = 2;
			this.hexValueNewH.TextChanged += new System.EventHandler(this.hexValueNewH_TextChanged);
			this.hexValueNewH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexValueNew_KeyPress);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 23);
			this.label5.TabIndex = 0;
			this.label5.Text = "High Word (dec.)";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.decValueOldH);
			this.groupBox1.Controls.Add(this.hexValueOldH);
			this.groupBox1.Controls.Add(this.hexValueOldL);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.decValueOldL);
			this.groupBox1.Location = new System.Drawing.Point(8, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 96);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Current  Value";
			// 
			// hexValueOldL
			// 
			this.hexValueOldL.Location = new System.Drawing.Point(256, 56);
			this.hexValueOldL.Name = "hexValueOldL";
			this.hexValueOldL.ReadOnly = true;
			this.hexValueOldL.Size = new System.Drawing.Size(80, 20);
			this.hexValueOldL.TabIndex = 2;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(208, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 23);
			this.label6.TabIndex = 0;
			this.label6.Text = "(hex.)";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "Low Word (dec.)";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// decValueOldL
			// 
			this.decValueOldL.Location = new System.Drawing.Point(120, 56);
			this.decValueOldL.Name = "decValueOldL";
			this.decValueOldL.ReadOnly = true;
			this.decValueOldL.Size = new System.Drawing.Size(80, 20);
			this.decValueOldL.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.newValueComboBox);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.hexValueNewH);
			this.groupBox2.Controls.Add(this.decValueNewH);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.decValueNewL);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.hexValueNewL);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Location = new System.Drawing.Point(8, 168);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(352, 128);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "New  Value";
			// 
			// newValueComboBox
			// 
			this.newValueComboBox.Enabled = false;
			this.newValueComboBox.Location = new System.Drawing.Point(120, 88);
			this.newValueComboBox.Name = "newValueComboBox";
			this.newValueComboBox.Size = new System.Drawing.Size(121, 21);
			this.newValueComboBox.TabIndex = 3;
			this.newValueComboBox.SelectedIndexChanged += new System.EventHandler(this.newValueComboBox_SelectedIndexChanged);
			// 
			// decValueNewL
			// 
			this.decValueNewL.Enabled = false;
			this.decValueNewL.Location = new System.Drawing.Point(120, 56);
			this.decValueNewL.Name = "decValueNewL";
			this.decValueNewL.Size = new System.Drawing.Size(80, 20);
			this.decValueNewL.TabIndex = 2;
			this.decValueNewL.TextChanged += new System.EventHandler(this.decValueNewL_TextChanged);
			this.decValueNewL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.decValueNew_KeyPress);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(208, 56);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 23);
			this.label8.TabIndex = 0;
			this.label8.Text = "(hex.)";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// hexValueNewL
			// 
			this.hexValueNewL.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.hexValueNewL.Enabled = false;
			this.hexValueNewL.Location = new System.Drawing.Point(256, 56);
			this.hexValueNewL.Name = "hexValueNewL";
			this.hexValueNewL.Size = new System.Drawing.Size(80, 20);
			this.hexValueNewL.TabIndex = 2;
			this.hexValueNewL.TextChanged += new System.EventHandler(this.hexValueNewL_TextChanged);
			this.hexValueNewL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.hexValueNew_KeyPress);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 56);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(96, 23);
			this.label9.TabIndex = 0;
			this.label9.Text = "Low Word (dec.)";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// save
			// 
			this.save.Location = new System.Drawing.Point(80, 312);
			this.save.Name = "save";
			this.save.Size = new System.Drawing.Size(75, 23);
			this.save.TabIndex = 5;
			this.save.Text = "Save";
			this.save.Click += new System.EventHandler(this.save_Click);
			// 
			// exit
			// 
			this.exit.Location = new System.Drawing.Point(216, 312);
			this.exit.Name = "exit";
			this.exit.Size = new System.Drawing.Size(75, 23);
			this.exit.TabIndex = 5;
			this.exit.Text = "Exit";
			this.exit.Click += new System.EventHandler(this.exit_Click);
			// 
			// UpdateHeaderForm
			// 
			this.AcceptButton = this.save;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(370, 348);
			this.Controls.Add(this.save);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.modeComboBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.exit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "UpdateHeaderForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Update Header";
			((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		//***********************
		//*    Event Handlers   *
		//***********************
		private void modeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//if member was changed,gave option to save changes
			if(changed){
				// SaveYN runs before selectedItem is updated, so a pending edit is saved against
				// the element being left, not the new one.
				SaveYN();
			}
			
			ComboBox cb = (ComboBox) sender;
			selectedItem = cb.SelectedIndex;
			// The list is bound to dataTable1 in row order, so the list index is also the row
			// index.
			DataRow temp = dataTable1.Rows[selectedItem];
			String Member = (String) temp["Member"];
			String Member2 = (String) temp["Member2"];
			
			String valueOld = "";
			String valueOld2 = "";
			
			//Clear all textboxes and Combobox
			newValueComboBox.Items.Clear();
			// Clearing the new-value boxes raises their TextChanged, but those handlers ignore
			// empty text.
			newValueComboBox.Text = "";
			decValueOldH.Text = "";
			hexValueOldH.Text = "";
			decValueOldL.Text = "";
			hexValueOldL.Text = "";
			decValueNewH.Text = "";
			hexValueNewH.Text = "";
			decValueNewL.Text = "";
			hexValueNewL.Text = "";
			
			//Value is choose by Member and shows in dec.
		switch(Member){
			case "sernum1":
				valueOld = header.sernum1.ToString();
				valueOld2 = header.sernum2.ToString();
				break;
			case "tstamp":
				valueOld = header.tstamp.ToString();
				valueOld2 = header.tstamp2.ToString();
				break;
			case "nument1":
				valueOld = header.nument1.ToString();
				valueOld2 = header.nument2.ToString();
				break;
			case "timeid":
				valueOld = header.timeid.ToString();
				valueOld2 = header.timeid2.ToString();
				break;
			case "flflvr":
				valueOld = header.flflvr.ToString();
				break;
			case "flalgn":
				valueOld = header.flalgn.ToString();
				break;
			case "tflmod":
				valueOld = header.tflmod.ToString();
				break;	
			case "extsiz":
				valueOld = header.extsiz.ToString();
				break;
			case "lxtsiz":
				valueOld = header.lxtsiz.ToString();
				break;
			case "numrec1":
				valueOld = header.numrec1.ToString();
				valueOld2 = header.numrec2.ToString();
				break;
			case "phyrec1":
				valueOld = header.phyrec1.ToString();
				valueOld2 = header.phyrec2.ToString();
				break;
			case "delstk1":
				valueOld = header.delstk1.ToString();
				valueOld2 = header.delstk2.ToString();
				break;
			case "xflmod":
				valueOld = header.xflmod.ToString();
				break;
			case "mxfilz1":
				valueOld = header.mxfilz1.ToString();
				valueOld2 = header.mxfilz2.ToString();
				break;
			}
			
			//write values in TextBox
			decValueOldL.Text = valueOld;			//Dec Low
			// Convert.ToInt64 throws on an empty string; the catch leaves the hex box blank. "255"
			// shows as "FF".
			try{
				hexValueOldL.Text = Convert.ToInt64(valueOld).ToString("X");		//Hex Low
			}catch(Exception){}							//error if valueOld is empty
			
			decValueOldH.Text = valueOld2;			//Dec High
			try{
				hexValueOldH.Text = Convert.ToInt64(valueOld2).ToString("X");		//Hex High
			}catch(Exception){}
			
			String valString = (String) temp["ValueString"];
			
			//if more then one value exist, populate Combobox newValueComboBox
			if(valString.Length > 1){
				// For flflvr this yields the labels LOW_HIGH and HIGH_LOW, and valArr becomes "1"
				// and "2".
				String[] str = valString.Split( '|' );
				String values = (String) temp["Values"];
				valArr = values.Split( '|' );
				if(str.Length > 1){
					foreach(String value in str){
						newValueComboBox.Items.Add(value);
					}
					// Setting SelectedIndex here raises the choice handler and sets changed, which
					// is cleared at the end of this method.
					newValueComboBox.SelectedIndex = 0;
					int count = 0;
					foreach(String values2 in valArr){
						// Matching is on the raw Values text, and the last match wins; a header
						// value of 2 for flflvr selects index 1.
						if(values2==valueOld){
							newValueComboBox.SelectedIndex = count;	//search for current value
					}
						count++;
					}
					
					newValueComboBox.Enabled = true;				//enable Combobox and disable TextBoxes
					decValueNewH.Enabled = false;
					hexValueNewH.Enabled = false;
					decValueNewL.Enabled = false;
					hexValueNewL.Enabled = false;
				}
			}
			else if(valString.Length == 1){					//if none changeable item
					// Read-only element: every input is disabled and the Save check reports no
					// value.
					decValueNewH.Enabled = false;
					hexValueNewH.Enabled = false;
					decValueNewL.Enabled = false;
					hexValueNewL.Enabled = false;
					newValueComboBox.Enabled = false;
				}
				else{										//if changeable item and none fix value
					// Free entry always allows the low word; the high word is only enabled when
					// the file is huge.
					decValueNewL.Enabled = true;			//enable TextBoxes and disable Combobox
					hexValueNewL.Enabled = true;
					newValueComboBox.Enabled = false;
					
					if(veltalinFile.IsHuge){					//if fileHUge enable HighWord
						decValueNewH.Enabled = true;
						hexValueNewH.Enabled = true;
					}
				}
			// Undoes changed flags raised by the programmatic updates above, so loading an element
			// never counts as an edit.
			changed = false;
		}

		private void exit_Click(object sender, System.EventArgs e)
		{
			// With no pending edit the form closes at once; otherwise it asks, then closes
			// whatever the answer.
			if(!changed){								//changesinside changed
				Close();
				return;
			}
			SaveYN();
			Close();
		}

		private void save_Click(object sender, System.EventArgs e)
		{
			SaveHeader();
		}
		
		
		private void newValueComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox) sender;
			// The index is stored here, but SaveHeader reads SelectedIndex from the list directly.
			cbIndex = cb.SelectedIndex;
			changed = true;
		}

		private void decValueNewH_TextChanged(object sender, System.EventArgs e)
		{
			// Updates the hex twin on each keystroke. Writing it raises the hex handler, which
			// writes the decimal back normalized, so "0012" becomes hex "C" and then "12".
			if(((TextBox) sender).Text.Length > 0){
				try{														//Value from dec convert in hex
					Int64 val = Convert.ToInt64(((TextBox) sender).Text); 
					hexValueNewH.Text = val.ToString("X");
				}catch(Exception ex){
					MessageBox.Show(ex.Message, "Error");
				}
				// Set even when conversion failed and the message was shown.
				changed = true;
			}
		}

		private void decValueNewL_TextChanged(object sender, System.EventArgs e)
		{
			// Same decimal-to-hex mirroring as the high word, here for the low word boxes.
			if(((TextBox) sender).Text.Length > 0){
				try{
					Int64 val = Convert.ToInt64(((TextBox) sender).Text);	//Value from dec convert in hex
					hexValueNewL.Text = val.ToString("X");
				}catch(Exception ex){
					MessageBox.Show(ex.Message, "Error");
				}
				changed = true;
			}
		}

		private void hexValueNewH_TextChanged(object sender, System.EventArgs e)
		{
			if(((TextBox) sender).Text.Length > 0){					//Value from hex convert in dec
				// Base-16 parse, so "FF" gives 255 in the decimal box; sixteen hex digits from 8
				// upward parse as a negative Int64.
				Int64 val = Convert.ToInt64(((TextBox) sender).Text,16);
				decValueNewH.Text = val.ToString();
				changed = true;
			}
		}

		private void hexValueNewL_TextChanged(object sender, System.EventArgs e)
		{
			if(((TextBox) sender).Text.Length > 0){					//Value from hex convert in dec
				// Same hex-to-decimal mirroring as the high word, for the low word pair.
				Int64 val = Convert.ToInt64(((TextBox) sender).Text,16);
				decValueNewL.Text = val.ToString();
				changed = true;
			}
		}
		
		private void hexValueNew_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Every key is rejected first, then accepted again for A to F (lower case passes via
			// ToUpper), digits and control keys such as Backspace.
			e.Handled = true;										//just insert hex. character
			char c = Char.ToUpper(e.KeyChar);
			
			if (c.Equals('A') || c.Equals('B') || c.Equals('C') || c.Equals('D') || c.Equals('E') || c.Equals('F')){
				e.Handled = false;	
				}
			if (Char.IsDigit(c)){
				e.Handled = false;
				}
			if(Char.IsControl(c)){
				e.Handled = false;
				}
			}

		private void decValueNew_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and control keys reach the decimal boxes.
			if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar)){	//just insert digit
				e.Handled = true;
			}
		}
		
		//***************
		//*   Methods   *
		//***************
		private void SaveYN(){										//QuestionMessageBox if changes was done 
			// Yes saves through SaveHeader; No leaves the edits unsaved and the caller goes on.
			if (DialogResult.Yes == MessageBox.Show("The item has been changed." +
				"\n\nDo you want to save changes ?","Warning",MessageBoxButtons.YesNo)){
				SaveHeader();
			}	
		}
		private void SaveHeader(){
			// Row 0 is the blank entry, so nothing is written while it is selected.
			if (selectedItem > 0){
				UInt64 value = 0;
				// The empty-input check applies only to free entry; a choice list always has a
				// selection.
				if(!newValueComboBox.Enabled && (decValueNewH.Text.Length == 0) && (decValueNewL.Text.Length == 0)){
						MessageBox.Show("No value to write","Error");
						return;
				}
				
				try{
					DataRow temp = dataTable1.Rows[selectedItem];
					// ModeValue is an Int16 column, so the cell unboxes straight to short.
					short modeValue = (short) temp["ModeValue"];
					
					if (!newValueComboBox.Enabled){						//read value from TextBox(es)
						UInt32 vLow =Convert.ToUInt32(decValueNewL.Text);
						UInt32 vHigh =0;
						if(decValueNewH.Text.Length > 0){
							vHigh =Convert.ToUInt32(decValueNewH.Text);
						}
						// The high word fills the top 32 bits: high 1 and low 5 give 0x100000005,
						// which is 4294967301.
						value = (UInt64)(vHigh) << 32;
						value = (value + vLow);
					}else{
						int index = newValueComboBox.SelectedIndex;		//read value from ComboBox
						String valuesStr = (String) temp["Values"];
						String[] values = valuesStr.Split( '|' );
						String val = values[index];
						// Values with an 'x' are hex like "0x00000010", which the base-16 parse
						// reads as 16; others are decimal.
						if (val.IndexOf("x")!=-1){						//if hex convert value in dec or dec2
							value =Convert.ToUInt64(values[index],16);
						}else{
							value =Convert.ToUInt64(values[index]);
						}
					}
						
					// A nonzero return code is shown, but the header is still reread below.
					int rtc = veltalinFile.UpdateHdr(value, modeValue);	//write on Header
					if(rtc != 0){										//write verify
						MessageBox.Show("Update Header error:" + rtc,"Error");
					}
					
					// The header is reread so the redisplay shows what the file now holds.
					ReadHeader();										
					// Cleared before reselecting so the element switch below does not ask to save
					// again.
					changed = false;
					int reselectIndex = selectedItem;							//renew Form
					// Setting the same index again raises no event, so the list goes to the blank
					// row first and then back, forcing a reload of the element.
					modeComboBox.SelectedIndex = 0;
					modeComboBox.SelectedIndex = reselectIndex;
					
				}catch(Exception ex){
					MessageBox.Show(ex.Message,"Error");
				}
			
			}
		}
	}
}
