/*
 * Makes Delete remove the grid's current row when that row is selected, and leaves every other key
 * to the base grid.
 */
namespace veltalinSqlExplorer;
using System.Windows.Forms;

class DataGridViewEx : DataGridView
{
  protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
  {
    if (keyData == Keys.Delete)
    {
      if (CurrentRow != null && CurrentRow.Selected == true)
      {
        try
        {
	        Rows.Remove (CurrentRow);
        }
        catch (System.Exception)
        {
        }
        // The key counts as handled even when Remove throws, so the base grid never sees this
        // Delete.
        return true;
      }
      else
      {
        return base.ProcessCmdKey (ref msg, keyData);
      }
    }
    return base.ProcessCmdKey (ref msg, keyData);
  }
}
