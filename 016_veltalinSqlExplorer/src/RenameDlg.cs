/*
 * Keeps the connection, owner, old name and folder from ShowDialog until the OK click. The click
 * then builds and runs a single ALTER ... RENAME TO statement.
 */
using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Renames the selected table, view or synonym; the folder it sits in (the parent node's
    /// text) tells which.
    /// </summary>
    public partial class RenameDlg : Form
    {
        private ServerConnection sql;
        private string owner;
        private string oldName;
        private string folder;

        public RenameDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(ServerConnection sql, string owner, string name, Form1 form, string folder)
        {
            this.sql = sql;
            this.owner = owner;
            this.oldName = name;
            this.folder = folder;
            Text = "Rename " + owner + "." + name;
            nameTB.Text = name;
            return ShowDialog(form);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string newName = nameTB.Text.Trim();
            // An empty or unchanged name closes the dialog as Cancel and sends nothing to the
            // server.
            if (newName.Length == 0 || newName == oldName)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            // "Views" gives VIEW, "Synonyms" gives SYNONYM, and any other folder gives TABLE.
            string kind = folder == "Views" ? "VIEW" : folder == "Synonyms" ? "SYNONYM" : "TABLE";
            // The new name is double-quoted with inner quotes doubled, so my"t becomes "my""t".
            string statement = "ALTER " + kind + " " + DialogSql.Name(owner, oldName) + " RENAME TO \"" + newName.Replace("\"", "\"\"") + "\"";
            // When Execute returns false, DialogResult stays unset and the dialog stays open for
            // another try.
            if (DialogSql.Execute(sql, statement))
                DialogResult = DialogResult.OK;
        }
    }
}
