/*
 * A modal dialog that adds a table to a given database from a name and a path, with optional SQL
 * import settings. ShowDialog stores the session and database, seeds the long-field size from a
 * server option, fills in the name and path, and shows the form. Clicking OK turns the padding
 * radio buttons into a PADTYPE value, installs Method as the session's SQL callback, calls
 * AddTable or AddTableXtd, and then removes the callback. While the add runs, the library calls
 * Method, which answers each question from the advanced-option controls. A CTException from the
 * add is reported by DoException.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;
using veltalinISAMExplorer;
using TorraTra.VeltalinDb;
using TorraTra.ServerMonitor;
namespace veltalinISAMExplorer
{
	/// <summary>
	/// Summary description for AddTable.
	/// </summary>
	public class AddTable : Form
	{
		/// <summary>
        /// forward references to TorraTra c-treeDb API
		/// </summary>
		CTDatabase myDb;
		/// <summary>
		/// forward references to TorraTra c-treeDb API
		/// </summary>
		CTSession mySession;
		/// <summary>
		/// Defines the types of padding available
		/// </summary>
		enum PADTYPE
		{
			/// <summary>
			/// Only DEFAULT, ZEROES, SPACESWITHZERO and SPACES are assigned by button1_Click, and
			/// Method only tests whether padding differs from DEFAULT.
			/// </summary>
			DEFAULT_PADTYPE			= 0,
			ZEROES_PADTYPE			= 1,
			SPACE_PADDING			= 2,
			SPACESWITHZERO_PADTYPE	= 3,
			SPACE_DELIMITER			= 4,
			SPACES_PADTYPE			= 7,
		};

		/// <summary>
		/// Specify the type of padding for the Cb
		/// </summary>
		PADTYPE padding;
        /// <summary>
        /// True if user elected to show advanced options
        /// </summary>
        public bool showAdvanced=false;
        /// <summary>
        /// Initial width of this Window
        /// </summary>
        int _Width;
        /// <summary>
        /// Initial height of this Window
        /// </summary>
        int _Height;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private TextBox tableName;
		private Button button1;
		private Label label1;
		private Label label2;
		private Button button2;
		private TextBox tablePath;
		private NumericUpDown LVarSizeNUP;
		private GroupBox groupBox1;
		private Label label3;
		private GroupBox groupBox2;
		private RadioButton noneRB;
		private RadioButton bothRB;
		private RadioButton zeroRB;
		private RadioButton spaceRB;
		private CheckBox allowIndexCB;
		private CheckBox promoteCB;
		private CheckBox skipIndexCB;
		private CheckBox setIdxNameCB;
		private TextBox idxNameTB;
		private CheckBox setTableNameCB;
		private TextBox tableNameTB;
		private CheckBox skipFieldsCB;
		private Button advanced;
        /// <summary>
        /// Make sure we set the advance flag up before showing this window
        /// </summary>
        bool firstTime = true;
        /// <summary>
        /// Class Constructor as created by .NET GUI
        /// </summary>
        public AddTable()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		/// <summary>
		/// Displays the Add Table Data Entry Dialog
		/// </summary>
        /// <param name="session"></param>
        /// <param name="db"></param>
        /// <param name="dbPath"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
		public DialogResult ShowDialog(CTSession session, CTDatabase db, string dbPath, string filename)
		{
			// Kept in fields because button1_Click and Method run later, while the dialog is open.
			myDb=db;
			mySession=session;
            StringBuilder pLVarSize = new StringBuilder(128);
            StringBuilder poValue = new StringBuilder(128);

            int max = 1;

            // The server is asked for its maxfldlen SQL option, and the reply is written into
            // poValue.
            ctmon.SQLCTL(pLVarSize,         // pszQuery
                          "getsqlopt:maxfldlen",  // pszValue
                          poValue);

            String s = poValue.ToString();
            // The reply may arrive wrapped in braces, so "{4096}" becomes "4096" and then parses
            // to 4096.
            s = s.Replace("{", "");
            s = s.Replace("}", "");
            // A reply that does not parse leaves max at its starting value of 1.
            try
            {
                max = System.Convert.ToInt32(s);
            }
            catch (Exception)
            {

            }

            // The designer range is 0 to 1000000, and setting a value outside that range throws
            // from NumericUpDown.
            LVarSizeNUP.Value = max;

			tablePath.Text=dbPath;
			tableName.Text=filename;
			
			DialogResult result = ShowDialog();

			return result;
		}
		/// <summary>
		/// Enable Enabled State of Index Name Text Box
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void setIdxNameCB_CheckedChanged(object sender, EventArgs e)
		{
			idxNameTB.Enabled=setIdxNameCB.Checked;
		}
		/// <summary>
		/// Enable Enabled State of Alternate Table Name Text Box
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void setTableNameCB_CheckedChanged(object sender, EventArgs e)
		{
			tableNameTB.Enabled=setTableNameCB.Checked;
		}
		/// <summary>
		/// OnClick for the button1, wherein we save/add   table to database 
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void button1_Click(object sender, EventArgs e)
		{
			// With an empty name the click does nothing.
			if(tableName.Text.Length>0)
			{
				// noneRB starts checked and the radio buttons share one group, so exactly one
				// branch sets padding.
				if(noneRB.Checked)
				{
					padding = PADTYPE.DEFAULT_PADTYPE;
				}
				else if(spaceRB.Checked)
				{
					padding = PADTYPE.SPACES_PADTYPE;
				}
				else if(zeroRB.Checked)
				{
					padding = PADTYPE.ZEROES_PADTYPE;
				}
				else if(bothRB.Checked)
				{
					padding = PADTYPE.SPACESWITHZERO_PADTYPE;
				}
				
				try 
				{
					// The callback must be installed before the add call, because the library
					// queries Method during that call.
					mySession.SetSqlCallBack(	new ctdb.SqlCallBack(Method));
				
					// The choice between the two calls depends only on the alternate-name text,
					// not on setTableNameCB.
					if(tableNameTB.Text.Length>0)
					{
						myDb.AddTableXtd(tableNameTB.Text, tableName.Text, tablePath.Text);
					}
					else
					{
						// invoke Sqladd procedure
						myDb.AddTable(tableName.Text, tablePath.Text);
					}
					
					// Removing the callback stops later operations on the shared session from
					// calling back into this form.
					mySession.SetSqlCallBack((ctdb.SqlCallBack)null);
				}
				catch(CTException err)
				{
					DoException(err);
				}
			}
		}
		/// <summary>
		/// Sql callback invoked while the table is added to the database
		/// </summary>
        /// <param name="mode"></param>
        /// <param name="msg"></param>
        /// <param name="def"></param>
        /// <param name="extra"></param>
        /// <returns></returns>
		public bool Method (SQLCB_MODE mode, String msg, bool def, IntPtr extra) 
		{ 
			// Each mode is a question from the library: the return value is the answer, def is the
			// library's default answer, and extra points to memory that some modes fill in.
			switch (mode) 
			{ 
				case SQLCB_MODE.SQLCBM_ALLOWDUPKEYS: 
					return true;
				case SQLCB_MODE.SQLCBM_ALLOWLVARCHR: 
					return true;	//  allow LVAR types to be processed 
				case SQLCB_MODE.SQLCBM_GETLVARSIZE: 
					//  set the max LONGVARxxx field size
					Marshal.WriteInt32(extra, (int)LVarSizeNUP.Value);
					return true;
				case SQLCB_MODE.SQLCBM_CHECKNULLENDSEG: 
					return false;
				case SQLCB_MODE.SQLCBM_FORCESPACEPAD: 
					// Any padding other than DEFAULT answers true; which kind of padding was
					// chosen is not passed on.
					if ( padding != PADTYPE.DEFAULT_PADTYPE )
						return true;
					else
						return false;
				case SQLCB_MODE.SQLCBM_GETPROMOTETYPE: 
					if (promoteCB.Checked)
						return true;	//promote unsigned
					else
						return false;	//do not
				case SQLCB_MODE.SQLCBM_IDX_DUPKEYS:
					return allowIndexCB.Checked;	// allow dup keys
				case SQLCB_MODE.SQLCBM_MAKEALLKEYS: 
					// The box is unchecked by default, so all keys are built unless the user asks
					// to skip indices.
					return !skipIndexCB.Checked;	//skip index if false
				case SQLCB_MODE.SQLCBM_MAKEPRIKEY: 
				{
					// When unchecked, false keeps the library's own primary key name.
					if (setIdxNameCB.Checked)
					{
						// set the key name 
						ASCIIEncoding   MyEncoder  = new ASCIIEncoding(); 
						// clear it out
						byte[] MyByteArray = new byte [512];
						// Zeroing 512 bytes first leaves the copied name null-terminated. For
						// example, "pk_id" writes 5 bytes followed by zeros. This step writes 512
						// bytes at extra.
						Marshal.Copy(MyByteArray, 0, extra, 512);
						// now copy
						byte[] MyByteArray2 = MyEncoder.GetBytes(idxNameTB.Text);
						// ASCIIEncoding yields one byte per character, so the text length equals
						// the byte count; characters outside ASCII become '?'.
						Marshal.Copy(MyByteArray2, 0, extra, idxNameTB.Text.Length);
						return true;	
					}
					else
						return false;
				}	
				case SQLCB_MODE.SQLCBM_NEWTABLENAME: 
				{
											
					if (setTableNameCB.Checked)
					{
						//	set the new table name 
						ASCIIEncoding   MyEncoder  = new ASCIIEncoding(); 
						byte[] MyByteArray = new byte [512];
						// Same zero-then-copy step as the key name, here for the new SQL table
						// name.
						Marshal.Copy(MyByteArray, 0, extra, 512);
						// now copy
						byte[] MyByteArray2 = MyEncoder.GetBytes(tableNameTB.Text);
						Marshal.Copy(MyByteArray2, 0, extra, tableNameTB.Text.Length);
						return true;
					}
					else
						return false;	//allow default
				}
				case SQLCB_MODE.SQLCBM_GETDELSKIP: 
					// Returns the state of skipFieldsCB.
					return skipFieldsCB.Checked;	//  cont if false
				default: 
					// Modes not handled above keep the library's default answer.
					return def; 
			} 
		}
		/// <summary>
        /// /Handles all exceptions caught by try/catch function
		/// </summary>
        /// <param name="err"></param>
		private void DoException(CTException err)
		{
			String msg = "Error Number= ";
			msg = msg + err.GetErrorCode();
			msg = msg + "\nError Message= ";
			// Some error codes get an extra hint: 17 asks whether the directory exists, and 401,
			// 408 and 438 say the table lacks the needed schema meta-data.
			switch (err.GetErrorCode())
			{
				case 17:
					msg = msg + err.GetErrorMsg() + "\n\nDoes the directory exist ?";
					break;
				case 401:
				case 408:
				case 438:
					msg = msg + err.GetErrorMsg() + "\n\nThis table does not have the required schema meta-data\n to allow its use with this utility";
					break;
				default:
					msg += err.GetErrorMsg();
					break;
			}

			String src = err.GetSourceFile();
			
			// The source file and line are appended only when the exception carries a non-empty
			// source file.
			if ( (src != null ) &&  (src.Length > 0) )
			{
				msg = msg + "\nSource File= ";
				msg += src;
				msg = msg + "\nLine Number= ";
				msg += err.GetLineNbr();
			}
			
			MessageBox.Show(msg, "ERROR");
		}
		/// <summary>
		/// Event Handler Invoked when user clicks on show/hide Advanced Sql Options
		/// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void advanced_Click(object sender, EventArgs e)
		{
			// Each click flips the flag, and ShowAdvanced then redraws the dialog to match it.
			showAdvanced=!showAdvanced;
            ShowAdvanced();
		}
        /// <summary>
        /// Show or hide Advanced Options,  Also Increase or decrese Window Size
        /// </summary>
        private void ShowAdvanced()
        {
            // The first call records the designer size, taken while the group is still shown, as
            // the full size. Later shrinking is measured from that saved size, not from the
            // current size.
            if (firstTime)
            {
                _Width = Size.Width;
                _Height = Size.Height;
                firstTime = false;
            }

            groupBox1.Visible = showAdvanced;
            if (showAdvanced)
            {
                advanced.Text = "Hide  Advanced  Options";
                this.Size = new System.Drawing.Size(_Width, _Height);
            }
            else
            {
                advanced.Text = "Show  Advanced  Options";
                // With the designer group height of 266, the window becomes 276 pixels shorter
                // than the full size.
                int offset = 10 + groupBox1.Height;
                this.Size = new System.Drawing.Size(_Width, _Height - offset);
            }
        }
        /// <summary>
        /// VisibleChanged fires when the form is shown, so the first display opens collapsed
        /// because showAdvanced starts false; it also fires on hide and simply applies the current
        /// state again.
        /// </summary>
        private void AddTable_VisibleChanged(object sender, EventArgs e)
        {
            ShowAdvanced();
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			this.tableName = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.tablePath = new System.Windows.Forms.TextBox();
			this.LVarSizeNUP = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.skipFieldsCB = new System.Windows.Forms.CheckBox();
			this.setTableNameCB = new System.Windows.Forms.CheckBox();
			this.tableNameTB = new System.Windows.Forms.TextBox();
			this.setIdxNameCB = new System.Windows.Forms.CheckBox();
			this.idxNameTB = new System.Windows.Forms.TextBox();
			this.skipIndexCB = new System.Windows.Forms.CheckBox();
			this.allowIndexCB = new System.Windows.Forms.CheckBox();
			this.promoteCB = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.noneRB = new System.Windows.Forms.RadioButton();
			this.bothRB = new System.Windows.Forms.RadioButton();
			this.zeroRB = new System.Windows.Forms.RadioButton();
			this.spaceRB = new System.Windows.Forms.RadioButton();
			this.label3 = new System.Windows.Forms.Label();
			this.advanced = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.LVarSizeNUP)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableName
			// 
			this.tableName.Location = new System.Drawing.Point(87, 21);
			this.tableName.Name = "tableName";
			this.tableName.Size = new System.Drawing.Size(139, 20);
			this.tableName.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(93, 413);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(69, 24);
			this.button1.TabIndex = 2;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(23, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Name :";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(23, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 22);
			this.label2.TabIndex = 7;
			this.label2.Text = "Path :";
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(232, 413);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(69, 24);
			this.button2.TabIndex = 3;
			this.button2.Text = "Cancel";
			// 
			// tablePath
			// 
			this.tablePath.Location = new System.Drawing.Point(87, 58);
			this.tablePath.Name = "tablePath";
			this.tablePath.Size = new System.Drawing.Size(271, 20);
			this.tablePath.TabIndex = 1;
			// 
			// LVarSizeNUP
			// 
			this.LVarSizeNUP.Increment = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.LVarSizeNUP.Location = new System.Drawing.Point(200, 23);
			this.LVarSizeNUP.Maximum = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			this.LVarSizeNUP.Name = "LVarSizeNUP";
			this.LVarSizeNUP.Size = new System.Drawing.Size(89, 20);
			this.LVarSizeNUP.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.skipFieldsCB);
			this.groupBox1.Controls.Add(this.setTableNameCB);
			this.groupBox1.Controls.Add(this.tableNameTB);
			this.groupBox1.Controls.Add(this.setIdxNameCB);
			this.groupBox1.Controls.Add(this.idxNameTB);
			this.groupBox1.Controls.Add(this.skipIndexCB);
			this.groupBox1.Controls.Add(this.allowIndexCB);
			this.groupBox1.Controls.Add(this.promoteCB);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.LVarSizeNUP);
			this.groupBox1.Location = new System.Drawing.Point(17, 137);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(363, 266);
			this.groupBox1.TabIndex = 13;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Sql Import Options";
			// 
			// skipFieldsCB
			// 
			this.skipFieldsCB.AutoSize = true;
			this.skipFieldsCB.Location = new System.Drawing.Point(26, 239);
			this.skipFieldsCB.Name = "skipFieldsCB";
			this.skipFieldsCB.Size = new System.Drawing.Size(306, 17);
			this.skipFieldsCB.TabIndex = 8;
			this.skipFieldsCB.Text = "Skip Fields not Compling with Conventional Identifiers Rules";
			this.skipFieldsCB.UseVisualStyleBackColor = true;
			// 
			// setTableNameCB
			// 
			this.setTableNameCB.AutoSize = true;
			this.setTableNameCB.Location = new System.Drawing.Point(26, 215);
			this.setTableNameCB.Name = "setTableNameCB";
			this.setTableNameCB.Size = new System.Drawing.Size(139, 17);
			this.setTableNameCB.TabIndex = 6;
			this.setTableNameCB.Text = "Set Sql Table Name to :";
			this.setTableNameCB.UseVisualStyleBackColor = true;
			this.setTableNameCB.CheckedChanged += new System.EventHandler(this.setTableNameCB_CheckedChanged);
			// 
			// tableNameTB
			// 
			this.tableNameTB.Enabled = false;
			this.tableNameTB.Location = new System.Drawing.Point(208, 213);
			this.tableNameTB.Name = "tableNameTB";
			this.tableNameTB.Size = new System.Drawing.Size(131, 20);
			this.tableNameTB.TabIndex = 7;
			// 
			// setIdxNameCB
			// 
			this.setIdxNameCB.AutoSize = true;
			this.setIdxNameCB.Location = new System.Drawing.Point(26, 192);
			this.setIdxNameCB.Name = "setIdxNameCB";
			this.setIdxNameCB.Size = new System.Drawing.Size(171, 17);
			this.setIdxNameCB.TabIndex = 4;
			this.setIdxNameCB.Text = "Set IdxName as Primary Key ->";
			this.setIdxNameCB.UseVisualStyleBackColor = true;
			this.setIdxNameCB.CheckedChanged += new System.EventHandler(this.setIdxNameCB_CheckedChanged);
			// 
			// idxNameTB
			// 
			this.idxNameTB.Enabled = false;
			this.idxNameTB.Location = new System.Drawing.Point(208, 189);
			this.idxNameTB.Name = "idxNameTB";
			this.idxNameTB.Size = new System.Drawing.Size(131, 20);
			this.idxNameTB.TabIndex = 5;
			// 
			// skipIndexCB
			// 
			this.skipIndexCB.AutoSize = true;
			this.skipIndexCB.Location = new System.Drawing.Point(26, 168);
			this.skipIndexCB.Name = "skipIndexCB";
			this.skipIndexCB.Size = new System.Drawing.Size(84, 17);
			this.skipIndexCB.TabIndex = 3;
			this.skipIndexCB.Text = "Skip Indices";
			this.skipIndexCB.UseVisualStyleBackColor = true;
			// 
			// allowIndexCB
			// 
			this.allowIndexCB.AutoSize = true;
			this.allowIndexCB.Location = new System.Drawing.Point(26, 144);
			this.allowIndexCB.Name = "allowIndexCB";
			this.allowIndexCB.Size = new System.Drawing.Size(313, 17);
			this.allowIndexCB.TabIndex = 2;
			this.allowIndexCB.Text = "Allow Indices with Missing String Terminator in Key Segments";
			this.allowIndexCB.UseVisualStyleBackColor = true;
			// 
			// promoteCB
			// 
			this.promoteCB.AutoSize = true;
			this.promoteCB.Location = new System.Drawing.Point(26, 120);
			this.promoteCB.Name = "promoteCB";
			this.promoteCB.Size = new System.Drawing.Size(258, 17);
			this.promoteCB.TabIndex = 1;
			this.promoteCB.Text = "Promote Unsigned Types to Greater Signed Type";
			this.promoteCB.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.noneRB);
			this.groupBox2.Controls.Add(this.bothRB);
			this.groupBox2.Controls.Add(this.zeroRB);
			this.groupBox2.Controls.Add(this.spaceRB);
			this.groupBox2.Location = new System.Drawing.Point(10, 52);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(341, 49);
			this.groupBox2.TabIndex = 14;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Force String Padding";
			// 
			// noneRB
			// 
			this.noneRB.AutoSize = true;
			this.noneRB.Checked = true;
			this.noneRB.Location = new System.Drawing.Point(17, 19);
			this.noneRB.Name = "noneRB";
			this.noneRB.Size = new System.Drawing.Size(51, 17);
			this.noneRB.TabIndex = 0;
			this.noneRB.TabStop = true;
			this.noneRB.Text = "None";
			this.noneRB.UseVisualStyleBackColor = true;
			// 
			// bothRB
			// 
			this.bothRB.AutoSize = true;
			this.bothRB.Location = new System.Drawing.Point(278, 19);
			this.bothRB.Name = "bothRB";
			this.bothRB.Size = new System.Drawing.Size(47, 17);
			this.bothRB.TabIndex = 0;
			this.bothRB.Text = "Both";
			this.bothRB.UseVisualStyleBackColor = true;
			// 
			// zeroRB
			// 
			this.zeroRB.AutoSize = true;
			this.zeroRB.Location = new System.Drawing.Point(186, 19);
			this.zeroRB.Name = "zeroRB";
			this.zeroRB.Size = new System.Drawing.Size(58, 17);
			this.zeroRB.TabIndex = 0;
			this.zeroRB.Text = "Zeroes";
			this.zeroRB.UseVisualStyleBackColor = true;
			// 
			// spaceRB
			// 
			this.spaceRB.AutoSize = true;
			this.spaceRB.Location = new System.Drawing.Point(100, 19);
			this.spaceRB.Name = "spaceRB";
			this.spaceRB.Size = new System.Drawing.Size(56, 17);
			this.spaceRB.TabIndex = 0;
			this.spaceRB.Text = "Space";
			this.spaceRB.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(145, 13);
			this.label3.TabIndex = 13;
			this.label3.Text = "Max LONGVARxxx Field Size";
			// 
			// advanced
			// 
			this.advanced.Location = new System.Drawing.Point(13, 98);
			this.advanced.Name = "advanced";
			this.advanced.Size = new System.Drawing.Size(368, 23);
			this.advanced.TabIndex = 14;
			this.advanced.Text = "Show Advanced Option";
			this.advanced.Click += new System.EventHandler(this.advanced_Click);
			// 
			// AddTable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(395, 448);
			this.Controls.Add(this.advanced);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.tableName);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.tablePath);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddTable";
			this.RightToLeftLayout = true;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Add Table To Database";
			this.VisibleChanged += new System.EventHandler(this.AddTable_VisibleChanged);
			((System.ComponentModel.ISupportInitialize)(this.LVarSizeNUP)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
