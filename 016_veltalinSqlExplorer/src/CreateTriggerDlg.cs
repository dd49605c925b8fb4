using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Trigger: with create, a create trigger statement to fill in and run; else the text of the trigger to read
    /// and, changed, to run again.
    /// </summary>
    public partial class CreateTriggerDlg : Form
    {
        private ServerConnection sql;

        public CreateTriggerDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(bool create, ServerConnection sql, string owner, string name, Form1 form)
        {
            this.sql = sql;
            if (create)
            {
                Text = "Create Trigger";
                sqlTB.Text = "CREATE TRIGGER \"" + owner + "\".new_trigger AFTER INSERT ON \"" + owner + "\".table_name\r\nFOR EACH ROW\r\nBEGIN\r\nEND";
            }
            else
            {
                Text = "Trigger " + owner + "." + name;
                sqlTB.Text = DialogSql.ReadObjectText(sql, "trigger", owner, name);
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
