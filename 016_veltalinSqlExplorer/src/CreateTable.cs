/*
 * Shows one table's columns and primary key in a modal grid dialog that has three modes.
 * ShowDialog stores the connection, owner and mode for later handlers. In SHOW and CLONE it first
 * fills the grid and key box from the catalog through ReadColumns, then adjusts captions and
 * editability. On OK, SHOW just closes. CREATE and CLONE turn the grid into a statement with
 * BuildStatement and close only when DialogSql.Execute returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// A table's columns in a grid (name, type, size, scale, null, default) with its primary
    /// key: CREATE makes a new table from them, SHOW only shows a table, CLONE starts from a
    /// table's columns and creates a copy under a new name.
    /// </summary>
    public partial class CreateTable : Form
    {
        public enum Mode
        {
            CREATE,
            SHOW,
            CLONE,
        }

        private ServerConnection sql;
        private string owner;
        /// <summary>
        /// okButton_Click reads this to choose between just closing and running the statement.
        /// </summary>
        private Mode mode;

        public CreateTable()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(Mode mode, ServerConnection sql, string owner, string name, Form1 form)
        {
            this.sql = sql;
            this.owner = owner;
            this.mode = mode;
            // CREATE opens with an empty grid and ignores name.
            if (mode != Mode.CREATE)
                ReadColumns(name);
            switch (mode)
            {
                case Mode.CREATE:
                    Text = "Create Table";
                    break;
                case Mode.SHOW:
                    Text = "Table " + owner + "." + name;
                    nameTB.Text = name;
                    // Everything becomes read-only and Cancel is hidden, so the renamed button is
                    // the only way out.
                    nameTB.ReadOnly = pkTB.ReadOnly = grid.ReadOnly = true;
                    grid.AllowUserToAddRows = false;
                    cancelButton.Visible = false;
                    okButton.Text = "&Close";
                    break;
                case Mode.CLONE:
                    Text = "Clone Table " + owner + "." + name;
                    // The columns stay editable and a new name is suggested, such as orders giving
                    // orders_copy. The owner is unchanged because BuildStatement uses the same
                    // owner field.
                    nameTB.Text = name + "_copy";
                    break;
            }
            return ShowDialog(form);
        }

        /// <summary>
        /// Fills the grid with the table's columns and the key field with its primary key.
        /// </summary>
        private void ReadColumns(string name)
        {
            VeltalinSqlDataReader reader = null;
            try
            {
                // Columns come in id order, and the parameters are added in the same order as the
                // placeholders.
                VeltalinSqlCommand cmd = sql.CreateCommand("select col, coltype, width, scale, nullflag, dflt_value from admin.syscolumns where tbl = ? and owner = ? order by id");
                cmd.Parameters.Add("name", name);
                cmd.Parameters.Add("owner", owner);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    string type = reader.GetString(1).Trim().ToLower();
                    // Types are lowercased to match the designer's list, and any type not in that
                    // list is added so the combo cell can hold the value.
                    if (!ColType.Items.Contains(type))
                        ColType.Items.Add(type);
                    // Width and scale go through GetValue().ToString(), which accepts any numeric
                    // type. A null flag starting with y or Y checks Null, and a null default
                    // becomes an empty string.
                    grid.Rows.Add(reader.GetString(0).Trim(), type, reader.GetValue(2).ToString(), reader.GetValue(3).ToString(),
                                  reader.GetString(4).Trim().ToLower().StartsWith("y"), reader.IsDBNull(5) ? "" : reader.GetString(5).Trim());
                }
                // The first reader is closed here because the variable is reused; finally closes
                // whichever reader is open last.
                reader.Close();
                // Only constraints of type 'P' count, and their columns come in key position
                // order, so the text reads like "id, line", or stays empty when there is no key.
                cmd = sql.CreateCommand("select colname from admin.sys_keycol_usage k, admin.sys_tbl_constrs c where c.tblname = ? and c.owner = ? and c.cnstrtype = 'P' and k.cnstrname = c.cnstrname and k.owner = c.owner order by k.colposition");
                cmd.Parameters.Add("name", name);
                cmd.Parameters.Add("owner", owner);
                reader = cmd.ExecuteReader();
                List<string> key = new List<string>();
                while (reader.Read())
                    key.Add(reader.GetString(0).Trim());
                pkTB.Text = string.Join(", ", key.ToArray());
            }
            catch (VeltalinSqlException ex)
            {
                // The dialog still opens, with whatever rows were read before the error.
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error");
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// The CREATE TABLE statement of the grid's columns.
        /// </summary>
        internal string BuildStatement()
        {
            List<string> cols = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The grid's new row and rows with a blank column name are skipped.
                if (row.IsNewRow || row.Cells[0].Value == null || row.Cells[0].Value.ToString().Trim().Length == 0)
                    continue;
                string type = row.Cells[1].Value == null ? "char" : row.Cells[1].Value.ToString();
                string size = row.Cells[2].Value == null ? "" : row.Cells[2].Value.ToString().Trim();
                string scale = row.Cells[3].Value == null ? "" : row.Cells[3].Value.ToString().Trim();
                string col = "\"" + row.Cells[0].Value.ToString().Trim().Replace("\"", "\"\"") + "\" " + type;
                // Size and scale are written only for these types, skipped for the l-prefixed
                // ones, and dropped when the size is empty or 0. For example, varchar 40 gives
                // varchar(40), numeric 10/2 gives numeric(10, 2), and lvarchar 100 gives lvarchar.
                if (type.Contains("char") || type.Contains("binary") || type == "numeric" || type == "money")
                {
                    if (size.Length > 0 && size != "0" && !type.StartsWith("l"))
                        col += "(" + size + (scale.Length > 0 && scale != "0" ? ", " + scale : "") + ")";
                }
                // The default is appended exactly as typed, without quoting.
                if (row.Cells[5].Value != null && row.Cells[5].Value.ToString().Trim().Length > 0)
                    col += " DEFAULT " + row.Cells[5].Value.ToString().Trim();
                // An unchecked or untouched Null cell makes the column NOT NULL.
                if (!(row.Cells[4].Value is bool && (bool)row.Cells[4].Value))
                    col += " NOT NULL";
                cols.Add(col);
            }
            if (pkTB.Text.Trim().Length > 0)
            {
                List<string> key = new List<string>();
                // Key names are split on commas, then each is trimmed and quoted, so id, line
                // gives PRIMARY KEY ("id", "line").
                foreach (string k in pkTB.Text.Split(','))
                    key.Add("\"" + k.Trim().Replace("\"", "\"\"") + "\"");
                cols.Add("PRIMARY KEY (" + string.Join(", ", key.ToArray()) + ")");
            }
            return "CREATE TABLE " + DialogSql.Name(owner, nameTB.Text.Trim()) + " (" + string.Join(", ", cols.ToArray()) + ")";
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (mode == Mode.SHOW)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // Only the table name is checked here; the column rows are not.
            if (nameTB.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter the table name.", "Create Table");
                return;
            }
            // If execution fails, the dialog stays open with the grid intact so the input can be
            // corrected.
            if (DialogSql.Execute(sql, BuildStatement()))
                DialogResult = DialogResult.OK;
        }
    }
}
