using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Creates a user with a password, and grants DBA or RESOURCE when checked.
    /// </summary>
    public partial class CreateUserDlg : Form
    {
        private ServerConnection sql;

        public CreateUserDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(ServerConnection sql, Form1 form)
        {
            this.sql = sql;
            return ShowDialog(form);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string name = nameTB.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Please enter the user name.", "Create User");
                return;
            }
            if (pwdTB.Text != pwd2TB.Text)
            {
                MessageBox.Show("The two passwords differ.", "Create User");
                return;
            }
            string user = "\"" + name.Replace("\"", "\"\"") + "\"";
            if (!DialogSql.Execute(sql, "CREATE USER " + user + " IDENTIFIED BY '" + pwdTB.Text.Replace("'", "''") + "'"))
                return;
            if (dbaCB.Checked && !DialogSql.Execute(sql, "GRANT DBA TO " + user))
                return;
            if (resourceCB.Checked && !DialogSql.Execute(sql, "GRANT RESOURCE TO " + user))
                return;
            DialogResult = DialogResult.OK;
        }
    }
}
