/*
 * Loads one object's column list and view text from the admin catalog under the connection's
 * current user, then shows the dialog modally over the main form. The column rows reach the grid
 * through the main form's FillTable, and the definition goes into the text box. A catalog error is
 * shown in a message box, and the dialog still opens with whatever was loaded before the error.
 */
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The properties of a view: its columns, and its definition.
    /// </summary>
    public partial class PropertiesDlg : Form
    {
        public PropertiesDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(ServerConnection sql, OBJECT type, string name, Form1 form)
        {
            // The owner is always the connection's current user, so an object is looked up only
            // under this user's name.
            string owner = sql.CurrentUser;
            Text = "Properties - " + owner + "." + name;
            VeltalinSqlDataReader reader = null;
            try
            {
                VeltalinSqlCommand cmd = sql.CreateCommand("select col, coltype, width, scale, nullflag from admin.syscolumns where tbl = ? and owner = ? order by id");
                cmd.Parameters.Add("name", name);
                cmd.Parameters.Add("owner", owner);
                reader = cmd.ExecuteReader();
                form.FillTable(reader, propertiesGrid, null);
                reader.Close();
                // Setting the reader to null after closing it stops the finally block from closing
                // it twice. The finally block closes it only when an error struck while it was
                // open.
                reader = null;
                cmd = sql.CreateCommand("select viewtext from admin.sysviews where viewname = ? and owner = ?");
                cmd.Parameters.Add("name", name);
                cmd.Parameters.Add("owner", owner);
                object text = cmd.ExecuteScalar();
                // When no view row matches, the result is null and the definition shows as empty.
                textTB.Text = text == null ? "" : text.ToString().Trim();
            }
            catch (VeltalinSqlException ex)
            {
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return ShowDialog(form);
        }
    }
}
