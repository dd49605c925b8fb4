using System.Collections.Generic;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Asks for a database name: a new one to create or an existing one to add (typed in
    /// DbTB), or, when not new, one of the server's databases to change to.
    /// </summary>
    public partial class ChangeDb : Form
    {
        public ChangeDb()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With newDb the name is typed; else the server's databases are offered and the one
        /// picked is copied to DbTB.
        /// </summary>
        public DialogResult ShowDialog(ServerConnection sql, bool newDb)
        {
            if (!newDb)
            {
                List<string> dbs = sql.ReadDatabases();
                foreach (string db in dbs)
                    DbCB.Items.Add(db);
                DbCB.Text = sql.Database;
                DbCB.Visible = true;
                DbTB.Visible = false;
            }
            DialogResult result = ShowDialog();
            if (!newDb)
                DbTB.Text = DbCB.Text;
            return result;
        }
    }
}
