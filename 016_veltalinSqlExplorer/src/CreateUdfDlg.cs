using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// User Defined Function: with create, a create function statement to fill in and run; else the text of the function to read
    /// and, changed, to run again.
    /// </summary>
    public partial class CreateUdfDlg : Form
    {
        private ServerConnection sql;

        public CreateUdfDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(bool create, ServerConnection sql, string owner, string name, Form1 form)
        {
            this.sql = sql;
            if (create)
            {
                Text = "Create User Defined Function";
                sqlTB.Text = "CREATE FUNCTION \"" + owner + "\".new_function () RETURNS INTEGER\r\nBEGIN\r\nEND";
            }
            else
            {
                Text = "User Defined Function " + owner + "." + name;
                sqlTB.Text = DialogSql.ReadObjectText(sql, "udf", owner, name);
            }
            sqlTB.Modified = false;
            return ShowDialog(form);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (!sqlTB.Modified || DialogSql.Execute(sql, sqlTB.Text.Replace("\r\n", "\n")))
                DialogResult = DialogResult.OK;
        }
    }
}
