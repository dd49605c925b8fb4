/*
 * Reads the current EXECUTE grantees of one object and lists the other users as checkboxes, each
 * pre-checked from that list. On OK it sends only the GRANT or REVOKE statements that turn the
 * saved state into the checked one. ShowDialog fills the granted list, and okButton_Click compares
 * against it, so ShowDialog must run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Who may execute a stored procedure or function: the checked users are granted EXECUTE,
    /// the unchecked ones lose it. The "public" grantee is offered when asked.
    /// </summary>
    public partial class SpPermissionsDlg : Form
    {
        private ServerConnection sql;
        private string objectName;
        private List<string> granted = new List<string>();

        public SpPermissionsDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(ServerConnection sql, string owner, TreeNode node, Form1 form, string folder, bool hasPublic)
        {
            this.sql = sql;
            objectName = DialogSql.Name(owner, node.Text);
            Text = "Execute Permissions - " + owner + "." + node.Text;
            VeltalinSqlDataReader reader = null;
            try
            {
                // A row with exe 'y' or 'g' counts as granted. Names are trimmed before they are
                // stored, so they compare equal to the user names listed below.
                VeltalinSqlCommand cmd = sql.CreateCommand("select grantee from admin.systabauth where tblowner = ? and tbl = ? and (exe = 'y' or exe = 'g')");
                cmd.Parameters.Add("owner", owner);
                cmd.Parameters.Add("name", node.Text);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                    granted.Add(reader.GetString(0).Trim());
            }
            catch (VeltalinSqlException ex)
            {
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            foreach (string user in form.treeView1.Users)
            {
                // The admin user (in any case) and the object's owner are never listed, so their
                // rights are never changed here.
                if (user.ToLower() != "admin" && user != owner)
                    usersLB.Items.Add(user, granted.Contains(user));
            }
            if (hasPublic)
                usersLB.Items.Add("public", granted.Contains("public"));
            return ShowDialog(form);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < usersLB.Items.Count; i++)
            {
                string user = (string)usersLB.Items[i];
                bool check = usersLB.GetItemChecked(i);
                // The public entry becomes the PUBLIC keyword. Other names are double-quoted with
                // inner quotes doubled, so a"b becomes "a""b".
                string grantee = user == "public" ? "PUBLIC" : "\"" + user.Replace("\"", "\"\"") + "\"";
                // An unchanged entry sends nothing: either a checked user who is already in
                // granted, or an unchecked user who is not in it.
                if (check && !granted.Contains(user))
                {
                    // The first failing statement ends the loop and leaves the dialog open.
                    // Statements that ran before it stay applied.
                    if (!DialogSql.Execute(sql, "GRANT EXECUTE ON " + objectName + " TO " + grantee))
                        return;
                }
                else if (!check && granted.Contains(user))
                {
                    if (!DialogSql.Execute(sql, "REVOKE EXECUTE ON " + objectName + " FROM " + grantee))
                        return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
