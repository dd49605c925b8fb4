using System;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The small window shown while a connection is being opened.
    /// </summary>
    public partial class Connecting : Form
    {
        public Connecting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the connection of sc with connectString and the user's name and password, this
        /// window showing meanwhile. Returns 0 when the connection is open, else the error number;
        /// the server's own errors (-17000 less their code) as their code, for example 133 when the
        /// server is not there and 451 for a wrong password.
        /// </summary>
        public int ShowDialog(ServerConnection sc, string connectString, string user, string password)
        {
            messageLabel.Text = "Connecting to " + sc.ServerName + " ...";
            Show();
            Update();
            try
            {
                if (sc.Connection.State != System.Data.ConnectionState.Closed)
                    sc.Connection.Close();
                sc.Connection.ConnectionString = connectString.TrimEnd(';') + ";User ID=" + user + ";Password=" + password;
                sc.Open();
                return 0;
            }
            catch (VeltalinSqlException ex)
            {
                return ex.ErrorNumber <= -17000 && ex.ErrorNumber > -18000 ? -17000 - ex.ErrorNumber : ex.ErrorNumber;
            }
            finally
            {
                Hide();
            }
        }
    }
}
