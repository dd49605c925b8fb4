/*
 * Modal dialog that shows and changes the DBA and RESOURCE privileges of one user. ShowDialog must
 * be called first: it keeps the connection for the OK handler, looks the user up in the result of
 * admin.fc_get_userlist, and pre-checks a box for each column that reads "Yes". Pressing OK
 * revokes both privileges and then grants the checked ones.
 */
using System;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    public class Privileges : System.Windows.Forms.Form
    {
        private ServerConnection sql;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox user;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox dbaCB;
        private System.Windows.Forms.CheckBox resourceCB;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.HelpProvider helpProviderPrivileges;

        public Privileges()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The user name must match the first column exactly, including case; when no row matches,
        /// only a warning is shown and the dialog never opens. For the user named admin, in any
        /// case, the boxes are shown but disabled.
        /// </summary>
        public void ShowDialog(ServerConnection sql, string currentUser, Form1 parent)
        {
            this.sql = sql;
            user.Text = currentUser;
            if (currentUser.ToLower() == "admin")
            {
                dbaCB.Enabled = false;
                resourceCB.Enabled = false;
            }

            string query = "call admin.fc_get_userlist()";
            VeltalinSqlCommand cmd = sql.CreateCommand(query);
            try
            {
                cmd.Prepare();
            }
            catch (VeltalinSqlException ex)
            {
                // For these two error numbers the dialog is not shown. Any other prepare error is
                // reported, and the dialog still opens with both boxes unchecked.
                if (ex.ErrorNumber == -20122 || ex.ErrorNumber == -20228)
                {
                    MessageBox.Show("Unable To Get User Privileges", "Error");
                    return;
                }
                ShowError(ex);
                base.ShowDialog();
                return;
            }

            VeltalinSqlDataReader rdr = null;
            try
            {
                rdr = cmd.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
                base.ShowDialog();
                return;
            }

            bool userFound = false;
            if (rdr != null)
            {
                while (rdr.Read())
                {
                    string value = rdr.GetString(0);
                    if (value == currentUser)
                    {
                        userFound = true;
                        value = rdr.GetString(1);
                        if (value == "Yes")
                        {
                            dbaCB.Checked = true;
                        }
                        value = rdr.GetString(2);
                        if (value == "Yes")
                        {
                            resourceCB.Checked = true;
                        }
                        break;
                    }
                }
                rdr.Close();
            }

            if (!userFound)
            {
                MessageBox.Show("The Selected User is not a \"real\" user but a \"Schema\".\n\nPrivileges cannot be set.", "Warning");
                return;
            }
            base.ShowDialog();
        }

        private void ShowError(VeltalinSqlException ex)
        {
            MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside it, so ab"c becomes "ab""c";
        /// null is treated as an empty name.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Revokes before granting, so that an unchecked box removes a privilege. Error -20004 from
        /// the revoke is tolerated and granting goes on, while any other revoke error stops here.
        /// With both boxes checked the second statement is grant dba, resource to "name"; with none
        /// checked, no grant is sent. The button's DialogResult closes the dialog after this
        /// handler returns, even when an error was shown.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            bool hasPrivilege = false;
            string query = "revoke dba, resource from " + QuoteIdentifier(user.Text);
            VeltalinSqlCommand cmd = sql.CreateCommand(query);
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (VeltalinSqlException ex)
            {
                if (ex.ErrorNumber != -20004)
                {
                    ShowError(ex);
                    return;
                }
            }

            query = "grant ";
            if (dbaCB.Checked)
            {
                query += "dba";
                hasPrivilege = true;
            }
            if (resourceCB.Checked)
            {
                if (hasPrivilege)
                {
                    query += ", ";
                }
                query += "resource";
                hasPrivilege = true;
            }
            query = query + " to " + QuoteIdentifier(user.Text) + " ";

            if (hasPrivilege)
            {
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
        /// Builds the controls. The user box is read-only because it is disabled, and F1 opens the
        /// help file at the Set Privileges keyword.
        /// </summary>
        private void InitializeComponent()
        {
            this.user = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dbaCB = new System.Windows.Forms.CheckBox();
            this.resourceCB = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.helpProviderPrivileges = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // user
            // 
            this.user.Enabled = false;
            this.user.Location = new System.Drawing.Point(114, 29);
            this.user.Name = "user";
            this.user.Size = new System.Drawing.Size(124, 20);
            this.user.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "User name";
            // 
            // dbaCB
            // 
            this.dbaCB.AutoSize = true;
            this.dbaCB.Location = new System.Drawing.Point(40, 82);
            this.dbaCB.Name = "dbaCB";
            this.dbaCB.Size = new System.Drawing.Size(48, 17);
            this.dbaCB.TabIndex = 1;
            this.dbaCB.Text = "DBA";
            this.dbaCB.UseVisualStyleBackColor = true;
            // 
            // resourceCB
            // 
            this.resourceCB.AutoSize = true;
            this.resourceCB.Location = new System.Drawing.Point(40, 121);
            this.resourceCB.Name = "resourceCB";
            this.resourceCB.Size = new System.Drawing.Size(72, 17);
            this.resourceCB.TabIndex = 2;
            this.resourceCB.Text = "Resource";
            this.resourceCB.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(54, 169);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(163, 169);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // helpProviderPrivileges
            // 
            this.helpProviderPrivileges.HelpNamespace = ".\\Help\\c-treeSQLExplorer.chm";
            // 
            // Privileges
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(292, 215);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resourceCB);
            this.Controls.Add(this.dbaCB);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.user);
            this.helpProviderPrivileges.SetHelpKeyword(this, "Set Privileges");
            this.helpProviderPrivileges.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Privileges";
            this.helpProviderPrivileges.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Privileges";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
