/*
 * Shows a modal grid listing the users from the parent form's tree, plus public, with each user's
 * DBA flag and six rights on one owner's table, and turns the rows the user edits into GRANT and
 * REVOKE statements. ShowDialog stores the connection, owner, table and mode in fields, reads
 * admin.sysdbauth and admin.systabauth once per user into dataTable1, accepts the changes and then
 * opens the form. On OK, buttonOK_Click compares each edited row's original and current values,
 * builds privilege lists and passes them to SetPermissions once per target table. SQL errors go
 * through ShowError, and loading or applying carries on after a failed statement.
 */
using Veltalin.Data.SqlClient;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Text;

namespace veltalinSqlExplorer
{
    public class PermissionsDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Error codes compared against VeltalinSqlException.ErrorNumber. The first is ignored only
        /// when a REVOKE fails. The second is never shown by ShowError, whatever statement raised
        /// it.
        /// </summary>
        private const int NoSuchPermissionError = -20004;
        private const int UserHasNoSuchPrivsError = -20159;

        /// <summary>
        /// Set by ShowDialog and read again by the OK handler, so the dialog must be opened through
        /// that overload before OK can send anything.
        /// </summary>
        private ServerConnection sql;
        private Form1 form;
        /// <summary>
        /// Owner of the table: it filters the systabauth lookup and qualifies every statement built
        /// in SetPermissions.
        /// </summary>
        private string tableUser;
        /// <summary>
        /// Text of the node the dialog was opened on; in multi mode SetPermissions uses the checked
        /// child nodes' text instead.
        /// </summary>
        private string table;
        /// <summary>
        /// When true, current rights are not loaded and the OK handler applies the same edits to
        /// every checked child of currentNode.
        /// </summary>
        private bool multi;
        private TreeNode currentNode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DataGridView dataGridView1;
        private Button buttonOK;
        private DataSet dataSet1;
        private DataTable dataTable1;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;
        private DataColumn dataColumn3;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private DataColumn dataColumn6;
        private Button button2;
        private System.Windows.Forms.HelpProvider helpProviderPerm;
        private DataColumn dataColumn7;
        private DataColumn dataColumn8;
        /// <summary>
        /// Grid columns bind to dataTable1 by DataPropertyName, so their display order (Alter
        /// before Index) need not match the table's column order (Index before Alter).
        /// </summary>
        private DataGridViewTextBoxColumn userDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn isDBADataGridViewCheckBoxColumn;
        private DataGridViewComboBoxColumn hasSelectDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn hasInsertDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn hasDeleteDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn hasUpdateDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn hasAlterDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn hasIndexDataGridViewTextBoxColumn;
        /// <summary>
        /// InitializeComponent creates dataTable1 and its columns, which ShowDialog fills; it must
        /// run before any rows are added.
        /// </summary>
        public PermissionsDlg()
        {
            
            InitializeComponent();
           
        }

        /// <summary>
        /// Fills dataTable1 first and only then calls the parameterless ShowDialog, so this call
        /// returns after the dialog has closed. The mode string only picks the help keyword.
        /// </summary>
        public void ShowDialog(ServerConnection sql, string currentUser, TreeNode currentNode, Form1 parent, string mode, bool multi)
        {
            this.sql = sql;
            this.setHelp(mode);
            this.form = parent;
            this.multi = multi;
            this.currentNode = currentNode;
            this.tableUser = currentUser;
            this.table = currentNode.Text;

            VeltalinSqlCommand cmd = sql.CreateCommand();
            VeltalinSqlDataReader reader = null;
            string query;

            // One slot larger than the tree's user list so that "public" can be appended as the
            // last entry.
            String[] users = new String[form.treeView1.Users.Count + 1];
            form.treeView1.Users.CopyTo(users);
            users[form.treeView1.Users.Count] = "public";

            this.Text = "Object Permissions - " + currentUser + "." + table;

            foreach (string user in users)
            {
                // Only the user name is lowercased here, so a name matches currentUser only when
                // currentUser is itself in lowercase.
                if (user.ToLower() == "admin" || user.ToLower() == currentUser)
                    continue;

              
                DataRow row = dataTable1.NewRow();
                row["user"] = user;
                row["isDBA"] = "No";


                // Single quotes are doubled before the name is put in the literal, e.g. O'Neil
                // becomes 'O''Neil'.
                query = "select dba_acc from admin.sysdbauth where grantee = '" + EscapeLiteral(user) + "'";
                cmd.CommandText = query;
                // Reset so that, when ExecuteReader throws, reader stays null and the row keeps
                // its "No" default.
                reader = null;
                try
                {
                    reader = cmd.ExecuteReader(); 
                }
                catch (VeltalinSqlException ex)
                {
                    ShowError(ex);
                }
                if( reader != null )
                {
                    if (reader.Read())
                    {
                        string admin = reader.GetString(0);
                        // Any value other than "y" leaves the column at "No".
                        row["isDBA"] = admin == "y" ? "Yes" : "No";
                    }
                    reader.Close();
                }

                // No rights are read in multi mode: hasSelect is set to an empty string and the
                // other five right columns stay DBNull, so no original value is ever WithGrant.
                if (multi)
                {
                    row[2] = "";
                }
                else
                {
                    // The six columns are read in the same order as dataTable1's columns 2 to 7
                    // (hasSelect, hasInsert, hasDelete, hasUpdate, hasIndex, hasAlter), which the
                    // index i + 2 below relies on.
                    query = "select sel, ins, del, upd, ndx, alt from admin.systabauth where tbl = '" +
                                    EscapeLiteral(table) + "' and grantee = '" + EscapeLiteral(user) + "'and tblowner = '" + EscapeLiteral(currentUser) + "'";
                    cmd.CommandText = query;
                    reader = null;
                    try
                    {
                        reader = cmd.ExecuteReader(); 
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                    }
                    if (reader != null)
                    {
                        if (reader.Read())
                        {
                            // Maps each flag: "y" gives Yes, "g" gives WithGrant, and anything
                            // else stays No.
                            for (int i = 0; i < 6; i++)
                            {
                                row[i + 2] = "No";
                                string s = reader.GetString(i);
                                switch (s)
                                {
                                    case "y":
                                        row[i + 2] = "Yes";
                                        break;
                                    case "g":
                                        row[i + 2] = "WithGrant";
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // A user with no systabauth row for this table holds none of the six
                            // rights.
                            for (int i = 0; i < 6; i++)
                            {
                                row[i + 2] = "No";
                            }
                        }
                        reader.Close();
                    }
                }
                dataTable1.Rows.Add(row);
            }
            // Makes the loaded values each row's Original version and marks every row Unchanged,
            // so the OK handler sees only the edits made in the grid.
            dataTable1.AcceptChanges();
            this.ShowDialog();
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL string literal; null is returned
        /// unchanged.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles each double quote so that the value can sit inside a double-quoted identifier,
        /// e.g. ab"c becomes "ab""c".
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? value : value.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Only "Tables" and "Views" change the keyword; any other mode keeps the keyword set in
        /// InitializeComponent.
        /// </summary>
        private void setHelp(string mode)
        {
            switch (mode)
            {
                case "Tables":
                     
                    helpProviderPerm.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
                    helpProviderPerm.SetHelpKeyword(this, "Table Permissions");
                
                 break;
                case "Views":

                    helpProviderPerm.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
                    helpProviderPerm.SetHelpKeyword(this, "View Permissions");

                break;
            }
        }

        /// <summary>
        /// Builds up to four comma-separated privilege lists per edited row, one each for grant,
        /// revoke, grant-with-option and the grant option taken back. Example: Select=Yes,
        /// Delete=No, Insert=Yes, Alter=WithGrant gives grant "SELECT,INSERT", revoke "DELETE" and
        /// with "ALTER"; a right set from WithGrant to Yes goes into the last list too.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // GetChanges returns null when no row was edited, and then no statement is sent. The
            // button's DialogResult closes the form after this handler returns.
            DataTable modified = dataTable1.GetChanges(DataRowState.Modified);
            if (modified != null)
            {
                 
                foreach (DataRow row in modified.Rows)
                {
                    string grant = "";
                    string revoke = "";
                    string with = "";
                    bool grantV = false;
                    bool revokeV = false;
                    bool withV = false;
                    string user = (string)row["user"];
                    string option = "";
                    // Collects rights lowered from WithGrant to Yes, in this fixed order, as
                    // upper-case names for REVOKE GRANT OPTION FOR.
                    foreach (string right in new string[] { "Select", "Insert", "Delete", "Update", "Index", "Alter" })
                        if ("WithGrant".Equals(row["has" + right, DataRowVersion.Original]) && "Yes".Equals(row["has" + right]))
                            option += (option.Length > 0 ? "," : "") + right.ToUpperInvariant();

                    // Each changed right joins one list by its new value: Yes goes to grant, No to
                    // revoke, WithGrant to with. The flag records whether a list already has an
                    // entry, so a comma is added only between names; e.g. Insert and Update both
                    // set to Yes give "INSERT,UPDATE".
                    if (row["hasSelect", DataRowVersion.Original] != row["hasSelect", DataRowVersion.Current])
                    {
                        if ((string)row["hasSelect"] == "Yes")
                        {
                            grant += "SELECT";
                            grantV = true;
                        }
                        else if ((string)row["hasSelect"] == "No")
                        {
                            revoke += "SELECT";
                            revokeV = true;
                        }
                        else if ((string)row["hasSelect"] == "WithGrant")
                        {
                            with += "SELECT";
                            withV = true;
                        }
                    }
                    if (row["hasInsert", DataRowVersion.Original] != row["hasInsert", DataRowVersion.Current])
                    {
                        if ((string)row["hasInsert"] == "Yes")
                        {
                            if (grantV)
                                grant += ",";
                            grant += "INSERT";
                            grantV = true;
                        }
                        else if ((string)row["hasInsert"] == "No")
                        {
                            if (revokeV)
                                revoke += ",";
                            revoke += "INSERT";
                            revokeV = true;
                        }
                        else if ((string)row["hasInsert"] == "WithGrant")
                        {
                            if (withV)
                                with += ",";
                            with += "INSERT";
                            withV = true;
                        }
                    }
                    if (row["hasDelete", DataRowVersion.Original] != row["hasDelete", DataRowVersion.Current])
                    {
                        if ((string)row["hasDelete"] == "Yes")
                        {
                            if (grantV)
                                grant += ",";
                            grant += "DELETE";
                            grantV = true;
                        }
                        else if ((string)row["hasDelete"] == "No")
                        {
                            if (revokeV)
                                revoke += ",";
                            revoke += "DELETE";
                            revokeV = true;
                        }
                        else if ((string)row["hasDelete"] == "WithGrant")
                        {
                            if (withV)
                                with += ",";
                            with += "DELETE";
                            withV = true;
                        }
                    }
                    if (row["hasUpdate", DataRowVersion.Original] != row["hasUpdate", DataRowVersion.Current])
                    {
                        if ((string)row["hasUpdate"] == "Yes")
                        {
                            if (grantV)
                                grant += ",";
                            grant += "UPDATE";
                            grantV = true;
                        }
                        else if ((string)row["hasUpdate"] == "No")
                        {
                            if (revokeV)
                                revoke += ",";
                            revoke += "UPDATE";
                            revokeV = true;
                        }
                        else if ((string)row["hasUpdate"] == "WithGrant")
                        {
                            if (withV)
                                with += ",";
                            with += "UPDATE";
                            withV = true;
                        }
                    }
                    if (row["hasIndex", DataRowVersion.Original] != row["hasIndex", DataRowVersion.Current])
                    {
                        if ((string)row["hasIndex"] == "Yes")
                        {
                            if (grantV)
                                grant += ",";
                            grant += "INDEX";
                            grantV = true;
                        }
                        else if ((string)row["hasIndex"] == "No")
                        {
                            if (revokeV)
                                revoke += ",";
                            revoke += "INDEX";
                            revokeV = true;
                        }
                        else if ((string)row["hasIndex"] == "WithGrant")
                        {
                            if (withV)
                                with += ",";
                            with += "INDEX";
                            withV = true;
                        }
                    }
                    if (row["hasAlter", DataRowVersion.Original] != row["hasAlter", DataRowVersion.Current])
                    {
                        if ((string)row["hasAlter"] == "Yes")
                        {
                            if (grantV)
                                grant += ",";
                            grant += "ALTER";
                            grantV = true;
                        }
                        else if ((string)row["hasAlter"] == "No")
                        {
                            if (revokeV)
                                revoke += ",";
                            revoke += "ALTER";
                            revokeV = true;
                        }
                        else if ((string)row["hasAlter"] == "WithGrant")
                        {
                            if (withV)
                                with += ",";
                            with += "ALTER";
                            withV = true;
                        }
                    }
                    // In multi mode the same lists go to every checked child node, using its text
                    // as the table name; if none is checked, nothing is sent for this user.
                    if (multi)
                    {
                        foreach (TreeNode node in currentNode.Nodes)
                        {
                            if(node.Checked)
                                SetPermissions(user, node.Text, grantV, grant, revokeV, revoke, withV, with, option);
                        }
                    }
                    else
                        SetPermissions(user, table, grantV, grant, revokeV, revoke, withV, with, option);
                }
            }
        }
        /// <summary>
        /// Runs up to four statements in a fixed order: GRANT, then REVOKE, then GRANT ... WITH
        /// GRANT OPTION, then REVOKE GRANT OPTION FOR. A statement is sent only when its flag is
        /// set, or its list is not empty. A failure is reported and the next statement still runs.
        /// </summary>
        private void SetPermissions(string user, string table, bool grantv, string grant, bool revokev, string revoke, bool withv, string with, string option)
        {
            string query;

            // One command object is reused, with its CommandText replaced before each statement.
            VeltalinSqlCommand cmd = sql.CreateCommand();
  
            if (grantv)
            {
                // Gives, for example, GRANT SELECT,INSERT ON owner.table TO "user", with the owner
                // and table passed through Utils.Quote and the user through EscapeIdentifier.
                query = "GRANT " + grant + " ON " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " TO \"" + EscapeIdentifier(user) + "\"";

                cmd.CommandText = query;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (VeltalinSqlException ex)
                {
                    ShowError(ex);
                }

            }
            // Runs after the plain GRANT, so a right that is granted and a different right that is
            // revoked are both handled for the same user in one pass.
            if (revokev)
            {
                query = "REVOKE " + revoke + " ON " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " FROM \"" + EscapeIdentifier(user) + "\"";
                cmd.CommandText = query;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (VeltalinSqlException ex)
                {
                    // Failures with this number are dropped without a message; any other error
                    // goes to ShowError.
                    if (ex.ErrorNumber != NoSuchPermissionError)
                        ShowError(ex);
                }

            }
            if (withv)    
            {
                query = "GRANT " + with + " ON " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " TO \"" + EscapeIdentifier(user) + "\" WITH GRANT OPTION";
                cmd.CommandText = query;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (VeltalinSqlException ex)
                {
                    ShowError(ex);
                }

            }
            // A right lowered from WithGrant to Yes is also in the grant list, so its GRANT has
            // already run before the grant option is taken back here.
            if (option.Length > 0)
            {
                query = "REVOKE GRANT OPTION FOR " + option + " ON " + Utils.Quote(tableUser) + "." + Utils.Quote(table) + " FROM \"" + EscapeIdentifier(user) + "\"";
                cmd.CommandText = query;
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (VeltalinSqlException ex)
                {
                    ShowError(ex);
                }
            }
        }
        /// <summary>
        /// Shows the server's error number and message in a message box; the error number excluded
        /// by the check is ignored.
        /// </summary>
        private void ShowError(VeltalinSqlException ex)
        {
            if (ex.ErrorNumber != UserHasNoSuchPrivsError)
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\n" + "Description : " + ex.ErrorMessage, "Error");
        }

        /// <summary>
        /// Because a handler is attached, the grid does not raise its default error dialog; the
        /// failing row and cell are marked with the text "Error" instead.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            
            DataGridView dgv = (DataGridView)sender;

          
            dgv.Rows[e.RowIndex].ErrorText = "Error";
            dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = "Error";
        }

        /// 
        /// Clean up any resources being used.
        /// 
        protected override void Dispose( bool disposing )
        {
            // components is disposed only on an explicit Dispose; the base class cleanup runs in
            // either case.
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
        /// 
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.helpProviderPerm = new System.Windows.Forms.HelpProvider();
            this.userDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.isDBADataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hasSelectDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.hasInsertDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.hasDeleteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.hasUpdateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.hasAlterDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.hasIndexDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 234);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(696, 58);
            this.panel1.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(385, 20);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 0;
            this.button2.Text = "&Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(236, 20);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Azure;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.userDataGridViewTextBoxColumn,
        this.isDBADataGridViewCheckBoxColumn,
        this.hasSelectDataGridViewTextBoxColumn,
        this.hasInsertDataGridViewTextBoxColumn,
        this.hasDeleteDataGridViewTextBoxColumn,
        this.hasUpdateDataGridViewTextBoxColumn,
        this.hasAlterDataGridViewTextBoxColumn,
        this.hasIndexDataGridViewTextBoxColumn});
            this.dataGridView1.DataMember = "Table1";
            this.dataGridView1.DataSource = this.dataSet1;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(696, 234);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
        this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
        this.dataColumn1,
        this.dataColumn2,
        this.dataColumn3,
        this.dataColumn4,
        this.dataColumn5,
        this.dataColumn6,
        this.dataColumn7,
        this.dataColumn8});
            this.dataTable1.TableName = "Table1";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "user";
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "isDBA";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "hasSelect";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "hasInsert";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "hasDelete";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "hasUpdate";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "hasIndex";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "hasAlter";
            // 
            // helpProviderPerm
            // 
            this.helpProviderPerm.HelpNamespace = ".\\Help\\c-treeSQLExplorer.chm";
            // 
            // userDataGridViewTextBoxColumn
            // 
            this.userDataGridViewTextBoxColumn.DataPropertyName = "user";
            this.userDataGridViewTextBoxColumn.HeaderText = "User";
            this.userDataGridViewTextBoxColumn.Name = "userDataGridViewTextBoxColumn";
            this.userDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // isDBADataGridViewCheckBoxColumn
            // 
            this.isDBADataGridViewCheckBoxColumn.DataPropertyName = "isDBA";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.isDBADataGridViewCheckBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.isDBADataGridViewCheckBoxColumn.FillWeight = 70F;
            this.isDBADataGridViewCheckBoxColumn.HeaderText = "Is DBA";
            this.isDBADataGridViewCheckBoxColumn.Name = "isDBADataGridViewCheckBoxColumn";
            this.isDBADataGridViewCheckBoxColumn.ReadOnly = true;
            this.isDBADataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.isDBADataGridViewCheckBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // hasSelectDataGridViewTextBoxColumn
            // 
            this.hasSelectDataGridViewTextBoxColumn.DataPropertyName = "hasSelect";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.hasSelectDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.hasSelectDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.hasSelectDataGridViewTextBoxColumn.DisplayStyleForCurrentCellOnly = true;
            this.hasSelectDataGridViewTextBoxColumn.HeaderText = "Has Select";
            this.hasSelectDataGridViewTextBoxColumn.Items.AddRange(new object[] {
        "No",
        "Yes",
        "WithGrant"});
            this.hasSelectDataGridViewTextBoxColumn.Name = "hasSelectDataGridViewTextBoxColumn";
            this.hasSelectDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hasSelectDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hasInsertDataGridViewTextBoxColumn
            // 
            this.hasInsertDataGridViewTextBoxColumn.DataPropertyName = "hasInsert";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.hasInsertDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.hasInsertDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.hasInsertDataGridViewTextBoxColumn.DisplayStyleForCurrentCellOnly = true;
            this.hasInsertDataGridViewTextBoxColumn.HeaderText = "Has Insert";
            this.hasInsertDataGridViewTextBoxColumn.Items.AddRange(new object[] {
        "No",
        "Yes",
        "WithGrant"});
            this.hasInsertDataGridViewTextBoxColumn.Name = "hasInsertDataGridViewTextBoxColumn";
            this.hasInsertDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hasInsertDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hasDeleteDataGridViewTextBoxColumn
            // 
            this.hasDeleteDataGridViewTextBoxColumn.DataPropertyName = "hasDelete";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.hasDeleteDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.hasDeleteDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.hasDeleteDataGridViewTextBoxColumn.DisplayStyleForCurrentCellOnly = true;
            this.hasDeleteDataGridViewTextBoxColumn.HeaderText = "Has Delete";
            this.hasDeleteDataGridViewTextBoxColumn.Items.AddRange(new object[] {
        "No",
        "Yes",
        "WithGrant"});
            this.hasDeleteDataGridViewTextBoxColumn.Name = "hasDeleteDataGridViewTextBoxColumn";
            this.hasDeleteDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hasDeleteDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hasUpdateDataGridViewTextBoxColumn
            // 
            this.hasUpdateDataGridViewTextBoxColumn.DataPropertyName = "hasUpdate";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.hasUpdateDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.hasUpdateDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.hasUpdateDataGridViewTextBoxColumn.DisplayStyleForCurrentCellOnly = true;
            this.hasUpdateDataGridViewTextBoxColumn.HeaderText = "Has Update";
            this.hasUpdateDataGridViewTextBoxColumn.Items.AddRange(new object[] {
        "No",
        "Yes",
        "WithGrant"});
            this.hasUpdateDataGridViewTextBoxColumn.Name = "hasUpdateDataGridViewTextBoxColumn";
            this.hasUpdateDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hasUpdateDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hasAlterDataGridViewTextBoxColumn
            // 
            this.hasAlterDataGridViewTextBoxColumn.DataPropertyName = "hasAlter";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.hasAlterDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.hasAlterDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.hasAlterDataGridViewTextBoxColumn.DisplayStyleForCurrentCellOnly = true;
            this.hasAlterDataGridViewTextBoxColumn.HeaderText = "Has Alter";
            this.hasAlterDataGridViewTextBoxColumn.Items.AddRange(new object[] {
        "No",
        "Yes",
        "WithGrant"});
            this.hasAlterDataGridViewTextBoxColumn.Name = "hasAlterDataGridViewTextBoxColumn";
            this.hasAlterDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hasAlterDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // hasIndexDataGridViewTextBoxColumn
            // 
            this.hasIndexDataGridViewTextBoxColumn.DataPropertyName = "hasIndex";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.hasIndexDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle9;
            this.hasIndexDataGridViewTextBoxColumn.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.hasIndexDataGridViewTextBoxColumn.DisplayStyleForCurrentCellOnly = true;
            this.hasIndexDataGridViewTextBoxColumn.HeaderText = "Has Index";
            this.hasIndexDataGridViewTextBoxColumn.Items.AddRange(new object[] {
        "No",
        "Yes",
        "WithGrant"});
            this.hasIndexDataGridViewTextBoxColumn.Name = "hasIndexDataGridViewTextBoxColumn";
            this.hasIndexDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.hasIndexDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // PermissionsDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(696, 292);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.helpProviderPerm.SetHelpKeyword(this, "\"Table Permissions\"");
            this.helpProviderPerm.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PermissionsDlg";
            this.helpProviderPerm.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Object Permissions";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
