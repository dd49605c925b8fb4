using System;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Sets the debug flags of the server session (the -adv Debug menu).
    /// </summary>
    public partial class DebugFlags : Form
    {
        private ServerConnection sql;

        public DebugFlags()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(ServerConnection sql)
        {
            this.sql = sql;
            return ShowDialog();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            VeltalinSqlCommand cmd = sql.CreateCommand("call fc_set_debug(?)");
            cmd.Parameters.Add("flags", flagsTB.Text);
            try
            {
                cmd.ExecuteNonQuery();
                DialogResult = DialogResult.OK;
            }
            catch (VeltalinSqlException ex)
            {
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
            }
        }
    }
}
