/*
 * Quote wraps a string in double quotes, so abc becomes "abc".
 */
namespace veltalinSqlExplorer;
using Veltalin.Data.SqlClient;
using System.Windows.Forms;

class Utils
{
  public void DumpRows (DataGridView grid)
  {
  }

  //
  // Quote the supplied string
  //
  public static string Quote (string s)
  {
    return "\"" + s + "\"";
  }
}
