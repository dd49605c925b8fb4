using System.Text;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// What the create and properties dialogs share: running the statement they built, and
    /// reading back the text of a procedure, function or trigger from the catalog.
    /// </summary>
    internal static class DialogSql
    {
        /// <summary>
        /// Runs one statement with its values as parameters; an error is shown and gives false.
        /// </summary>
        internal static bool Execute(ServerConnection sql, string statement, params object[] values)
        {
            VeltalinSqlCommand cmd = sql.CreateCommand(statement);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add("p" + i, values[i]);
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (VeltalinSqlException ex)
            {
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
                return false;
            }
        }

        /// <summary>
        /// "owner"."name" with embedded quotes doubled.
        /// </summary>
        internal static string Name(string owner, string name)
        {
            return "\"" + owner.Replace("\"", "\"\"") + "\".\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The source text of a stored procedure (kind "stored"), function ("udf") or trigger
        /// ("trigger"), as the catalog keeps it in pieces.
        /// </summary>
        internal static string ReadObjectText(ServerConnection sql, string kind, string owner, string name)
        {
            string idQuery;
            string procType;
            if (kind == "trigger")
            {
                idQuery = "select rssid, triggerid from admin.systrigger where triggername = ? and owner = ?";
                procType = "TP";
            }
            else
            {
                idQuery = "select rssid, proc_id from admin.sysprocedures where proc_type = '" + kind + "' and proc_name = ? and owner = ?";
                procType = "SP";
            }
            string rssid = null, id = null;
            VeltalinSqlDataReader reader = null;
            StringBuilder text = new StringBuilder();
            try
            {
                VeltalinSqlCommand cmd = sql.CreateCommand(idQuery);
                cmd.Parameters.Add("name", name);
                cmd.Parameters.Add("owner", owner);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    rssid = reader.GetValue(0).ToString();
                    id = reader.GetValue(1).ToString();
                }
                reader.Close();
                reader = null;
                if (rssid == null)
                    return "";
                cmd = sql.CreateCommand("select proc_text from admin.sysproctext where proc_type = ? and id = ? and rssid = ? order by seq");
                cmd.Parameters.Add("type", procType);
                cmd.Parameters.Add("id", id);
                cmd.Parameters.Add("rssid", rssid);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                    text.Append(reader.GetString(0));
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
            return text.ToString();
        }
    }
}
