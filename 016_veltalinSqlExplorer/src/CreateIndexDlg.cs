/*
 * ShowDialog stores the connection and owner, fills the table list with the owner's tables and,
 * when a table is given, locks it and loads its columns. Picking another table reloads the
 * columns. OK builds a CREATE INDEX statement and passes it to DialogSql.Execute, and the dialog
 * closes only if that returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Creates an index on the checked columns of a table of the user. Opened from a table's
    /// index folder, the table is fixed.
    /// </summary>
    public partial class CreateIndexDlg : Form
    {
        private ServerConnection sql;
        private string owner;

        public CreateIndexDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// sql and owner are stored first because Read and ReadColumns use them. With an empty
        /// table the combo stays enabled and the column list stays empty until a table is picked.
        /// </summary>
        public DialogResult ShowDialog(ServerConnection sql, string owner, string table, Form1 form)
        {
            this.sql = sql;
            this.owner = owner;
            foreach (string tbl in Read("select tbl from admin.systables where owner = ? and tbltype = 'T' order by tbl", owner))
                tableCB.Items.Add(tbl);
            if (table.Length > 0)
            {
                tableCB.Text = table;
                tableCB.Enabled = false;
                ReadColumns(table);
            }
            return ShowDialog(form);
        }

        /// <summary>
        /// Values are added as parameters named p0, p1, … in the order given. On a
        /// VeltalinSqlException the error is shown and the names read so far are returned, possibly
        /// none, and the reader is always closed.
        /// </summary>
        private List<string> Read(string query, params string[] values)
        {
            List<string> names = new List<string>();
            VeltalinSqlDataReader reader = null;
            try
            {
                VeltalinSqlCommand cmd = sql.CreateCommand(query);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.Add("p" + i, values[i]);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                    names.Add(reader.GetString(0).Trim());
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
            return names;
        }

        private void ReadColumns(string table)
        {
            columnsLB.Items.Clear();
            // Columns come back ordered by id, so the list shows them in table order.
            foreach (string col in Read("select col from admin.syscolumns where tbl = ? and owner = ? order by id", table, owner))
                columnsLB.Items.Add(col);
        }

        private void tableCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReadColumns(tableCB.Text);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (nameTB.Text.Trim().Length == 0 || columnsLB.CheckedItems.Count == 0)
            {
                MessageBox.Show("Please enter the index name and check its columns.", "Create Index");
                return;
            }
            List<string> cols = new List<string>();
            foreach (object col in columnsLB.CheckedItems)
                cols.Add("\"" + ((string)col).Replace("\"", "\"\"") + "\"" + (descCB.Checked ? " DESC" : ""));
            // With Unique checked, name ix and columns a and b, this gives CREATE UNIQUE INDEX
            // "ix" ON <DialogSql.Name result> ("a", "b").
            string statement = "CREATE " + (uniqueCB.Checked ? "UNIQUE " : "") + "INDEX \"" + nameTB.Text.Trim().Replace("\"", "\"\"") +
                               "\" ON " + DialogSql.Name(owner, tableCB.Text) + " (" + string.Join(", ", cols.ToArray()) + ")";
            // If Execute returns false, the dialog stays open so the input can be corrected.
            if (DialogSql.Execute(sql, statement))
                DialogResult = DialogResult.OK;
        }
    }
}
