using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Stored Procedure: with create, a create procedure statement to fill in and run; else the text of the procedure to read
    /// and, changed, to run again.
    /// </summary>
    public partial class CreateProcDlg : Form
    {
        private ServerConnection sql;

        public CreateProcDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(bool create, ServerConnection sql, string owner, string name, Form1 form)
        {
            this.sql = sql;
            if (create)
            {
                Text = "Create Stored Procedure";
                sqlTB.Text = "CREATE PROCEDURE \"" + owner + "\".new_procedure ()\r\nBEGIN\r\nEND";
            }
            else
            {
                Text = "Stored Procedure " + owner + "." + name;
                sqlTB.Text = DialogSql.ReadObjectText(sql, "stored", owner, name);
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
