/*
 * Lists the owner's tables and views in the combo box, shows the dialog modally, and on OK builds
 * a CREATE SYNONYM statement, adding PUBLIC when the box is checked, then closes with OK only when
 * DialogSql.Execute returns true. Callers must open it through the ShowDialog overload taking the
 * connection and owner, since that overload sets the two fields the OK handler reads later.
 */
using System;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Creates a synonym (public when checked) for one of the user's tables or views.
    /// </summary>
    public partial class CreateSynonymDlg : Form
    {
        private ServerConnection sql;
        private string owner;

        public CreateSynonymDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(ServerConnection sql, string owner, Form1 form)
        {
            this.sql = sql;
            this.owner = owner;
            VeltalinSqlDataReader reader = null;
            try
            {
                // Only rows of type 'T' or 'V' for this owner are listed, sorted by name, and each
                // name is trimmed before it is added.
                VeltalinSqlCommand cmd = sql.CreateCommand("select tbl from admin.systables where owner = ? and tbltype in ('T','V') order by tbl");
                cmd.Parameters.Add("owner", owner);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                    tableCB.Items.Add(reader.GetString(0).Trim());
            }
            catch (VeltalinSqlException ex)
            {
                // After a query error the dialog still opens, with an empty or partial list.
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
            }
            finally
            {
                // The reader stays null when CreateCommand or ExecuteReader threw, so there is
                // nothing to close.
                if (reader != null)
                    reader.Close();
            }
            return ShowDialog(form);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, and the dialog stays open.
            if (nameTB.Text.Trim().Length == 0 || tableCB.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter the synonym and the table.", "Create Synonym");
                return;
            }
            // Doubling embedded quotes keeps the name one quoted identifier: with Public checked,
            // the name a"b gives CREATE PUBLIC SYNONYM "a""b" FOR plus the owner-qualified table
            // name.
            string statement = "CREATE " + (publicCB.Checked ? "PUBLIC " : "") + "SYNONYM \"" + nameTB.Text.Trim().Replace("\"", "\"\"") +
                               "\" FOR " + DialogSql.Name(owner, tableCB.Text.Trim());
            // On failure DialogResult is left unchanged, so the dialog stays open for another try.
            if (DialogSql.Execute(sql, statement))
                DialogResult = DialogResult.OK;
        }
    }
}
