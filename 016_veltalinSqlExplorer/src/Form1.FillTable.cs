using System;
using System.Data;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;
using TorraTra.Helper;

namespace veltalinSqlExplorer
{
    public partial class Form1 : Form, IPlugin
    {
        /// <summary>
        /// Fills grid with the rows of rdr, one column a field. A long binary or long text field
        /// shows a placeholder in a column tagged "LVB", followed by two hidden columns with the
        /// field's name and the row number, which the large-value viewer reads. The statement grid
        /// is virtual (its rows are kept in objects) and stops at the rows of its Max Rows box or
        /// at Stop Fetch; other grids get all rows. dTable, when given, receives the rows too.
        /// </summary>
        internal void FillTable(VeltalinSqlCommand cmd, VeltalinSqlDataReader rdr, DataGridView grid, DataTable dTable)
        {
            bool virtualGrid = grid.VirtualMode;
            int maxRows = -1;
            if (grid == statementDataGridView && !int.TryParse(stmtMaxRowsCB.Text, out maxRows))
                maxRows = -1;

            grid.Rows.Clear();
            grid.Columns.Clear();
            if (virtualGrid)
                objects.Clear();
            if (dTable != null)
            {
                dTable.Rows.Clear();
                dTable.Columns.Clear();
            }

            int fieldCount = rdr.FieldCount;
            bool[] isLong = new bool[fieldCount];
            int width = 0;
            for (int i = 0; i < fieldCount; i++)
            {
                string name = rdr.GetName(i);
                VeltalinSqlDbType type = rdr.GetDataType(i);
                isLong[i] = type == VeltalinSqlDbType.LVarBinary || type == VeltalinSqlDbType.LVarChar ||
                            type == VeltalinSqlDbType.Blob || type == VeltalinSqlDbType.Clob ||
                            type == VeltalinSqlDbType.NLVC || type == VeltalinSqlDbType.NClob;
                int col = grid.Columns.Add(name, name);
                grid.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
                width++;
                if (isLong[i])
                {
                    grid.Columns[col].Tag = "LVB";
                    grid.Columns[grid.Columns.Add(name + "_field", "field")].Visible = false;
                    grid.Columns[grid.Columns.Add(name + "_row", "row")].Visible = false;
                    width += 2;
                }
                if (dTable != null)
                    dTable.Columns.Add(name);
            }

            stopFetching = false;
            int count = 0;
            while ((maxRows < 0 || count < maxRows) && !stopFetching && rdr.Read())
            {
                string[] row = new string[width];
                object[] values = new object[fieldCount];
                int j = 0;
                for (int i = 0; i < fieldCount; i++)
                {
                    if (rdr.IsDBNull(i))
                        row[j] = "(null)";
                    else if (isLong[i])
                        row[j] = rdr.GetDataType(i) == VeltalinSqlDbType.LVarBinary || rdr.GetDataType(i) == VeltalinSqlDbType.Blob ? "<Binary data>" : "<Long text>";
                    else
                        row[j] = rdr.GetValue(i).ToString();
                    values[i] = row[j];
                    j++;
                    if (isLong[i])
                    {
                        LVBViewerExtensions.Keep(rdr, rdr.GetName(i), count, rdr.GetValue(i));
                        row[j++] = rdr.GetName(i);
                        row[j++] = count.ToString();
                    }
                }
                if (dTable != null)
                    dTable.Rows.Add(values);
                if (virtualGrid)
                    objects.Add(row);
                else
                    grid.Rows.Add(row);
                count++;
                // Every 100 rows the count is shown and the Stop Fetch button can be clicked.
                if (count % 100 == 0)
                {
                    if (virtualGrid)
                        grid.RowCount = objects.Count;
                    toolStripStatusLabel4.Text = count + " record(s)";
                    Application.DoEvents();
                }
            }
            if (virtualGrid)
                grid.RowCount = objects.Count;
            toolStripStatusLabel4.Text = count + " record(s)";
            if (grid == statementDataGridView)
                statementGridRecordCount = toolStripStatusLabel4.Text;
        }
    }
}
