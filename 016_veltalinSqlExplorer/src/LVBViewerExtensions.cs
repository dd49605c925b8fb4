using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using TorraTra.Helper;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The large-value viewer's forms that take a connection: a field of a table row read by
    /// its rowid, or a field of a statement's result, kept while the result was read.
    /// </summary>
    internal static class LVBViewerExtensions
    {
        private static VeltalinSqlDataReader keptReader;
        private static Dictionary<string, byte[]> keptValues = new Dictionary<string, byte[]>();

        private static byte[] Bytes(object value)
        {
            if (value == null || value == DBNull.Value)
                return null;
            if (value is byte[])
                return (byte[])value;
            return Encoding.Default.GetBytes(value.ToString());
        }

        /// <summary>
        /// Keeps a long field of the result rdr is reading, so the viewer can show it after the
        /// result is closed. A new reader drops the values of the previous one.
        /// </summary>
        internal static void Keep(VeltalinSqlDataReader rdr, string fieldName, int rowNo, object value)
        {
            if (rdr != keptReader)
            {
                keptReader = rdr;
                keptValues.Clear();
            }
            keptValues[fieldName + "\n" + rowNo] = Bytes(value);
        }

        /// <summary>
        /// Shows field fieldName of row rowNo of the statement result read by rdr.
        /// </summary>
        internal static DialogResult ShowDialog(this LVBViewer viewer, ServerConnection sql, VeltalinSqlDataReader rdr, string columnName,
                                                string fieldName, int rowNo, LVBViewer.ViewType viewType)
        {
            byte[] data = null;
            if (rdr == keptReader)
                keptValues.TryGetValue(fieldName + "\n" + rowNo, out data);
            return viewer.ShowDialog(data, columnName + " - row " + (rowNo + 1), viewType);
        }

        /// <summary>
        /// Reads column colName of the row rowid of the table and shows it.
        /// </summary>
        internal static DialogResult ShowDialog(this LVBViewer viewer, ServerConnection sql, string colName, string table, string tableUser,
                                                string rowid, LVBViewer.ViewType viewType)
        {
            VeltalinSqlCommand cmd = sql.CreateCommand("select \"" + colName.Replace("\"", "\"\"") + "\" from " + DialogSql.Name(tableUser, table) + " where rowid = ?");
            cmd.Parameters.Add("rowid", rowid);
            byte[] data = null;
            try
            {
                data = Bytes(cmd.ExecuteScalar());
            }
            catch (VeltalinSqlException ex)
            {
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
                return DialogResult.Cancel;
            }
            return viewer.ShowDialog(data, tableUser + "." + table + "." + colName, viewType);
        }
    }
}
