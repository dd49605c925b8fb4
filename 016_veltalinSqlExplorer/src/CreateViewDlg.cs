using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// View: with create, a create view statement to fill in and run; else the text of the view to read
    /// and, changed, to run again.
    /// </summary>
    public partial class CreateViewDlg : Form
    {
        private ServerConnection sql;

        public CreateViewDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(bool create, ServerConnection sql, string owner, string name, Form1 form)
        {
            this.sql = sql;
            if (create)
            {
                Text = "Create View";
                sqlTB.Text = "CREATE VIEW \"" + owner + "\".new_view AS SELECT ";
            }
            else
            {
                Text = "View " + owner + "." + name;
                sqlTB.Text = ReadViewText(owner, name);
            }
            sqlTB.Modified = false;
            return ShowDialog(form);
        }

        /// <summary>
        /// The view's definition as the catalog keeps it, after "CREATE VIEW owner.name AS".
        /// </summary>
        private string ReadViewText(string owner, string name)
        {
            Veltalin.Data.SqlClient.VeltalinSqlCommand cmd = sql.CreateCommand("select viewtext from admin.sysviews where viewname = ? and owner = ?");
            cmd.Parameters.Add("name", name);
            cmd.Parameters.Add("owner", owner);
            try
            {
                object text = cmd.ExecuteScalar();
                return "CREATE VIEW " + DialogSql.Name(owner, name) + " AS " + (text == null ? "" : text.ToString().Trim());
            }
            catch (Veltalin.Data.SqlClient.VeltalinSqlException ex)
            {
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
                return "";
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (!sqlTB.Modified || DialogSql.Execute(sql, sqlTB.Text.Replace("\r\n", "\n")))
                DialogResult = DialogResult.OK;
        }
    }
}
