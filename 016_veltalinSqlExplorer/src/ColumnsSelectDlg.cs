/*
 * Setting Colnames fills the checked list, and setting CheckedColumns then ticks the matching
 * items, so Colnames must be set first: CheckedColumns can only tick items already in the list. OK
 * rebuilds the string from the ticked items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Picks key columns for a constraint: Colnames is the table's columns and CheckedColumns
    /// the chosen ones, both comma separated. Cancel keeps CheckedColumns as it was.
    /// </summary>
    public partial class ColumnsSelectDlg : Form
    {
        private string colnames = "";
        private string checkedColumns = "";

        public ColumnsSelectDlg()
        {
            InitializeComponent();
        }

        public string Colnames
        {
            get { return colnames; }
            set
            {
                colnames = value;
                columnsLB.Items.Clear();
                // Each part is trimmed and blank parts are skipped, so " a, ,b" gives the items
                // "a" and "b", while colnames keeps the raw string.
                foreach (string col in value.Split(','))
                {
                    if (col.Trim().Length > 0)
                        columnsLB.Items.Add(col.Trim());
                }
            }
        }

        public string CheckedColumns
        {
            get { return checkedColumns; }
            set
            {
                checkedColumns = value;
                List<string> chosen = new List<string>();
                // An empty value splits into one empty entry, which matches no item, so every item
                // ends up unticked.
                foreach (string col in value.Split(','))
                    chosen.Add(col.Trim());
                for (int i = 0; i < columnsLB.Items.Count; i++)
                    columnsLB.SetItemChecked(i, chosen.Contains((string)columnsLB.Items[i]));
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<string> chosen = new List<string>();
            // CheckedItems follows list order, so the result follows Colnames order, not the order
            // passed in: "b,a" on a list a,b returns "a,b".
            foreach (object item in columnsLB.CheckedItems)
                chosen.Add((string)item);
            checkedColumns = string.Join(",", chosen.ToArray());
            // The OK button has no DialogResult of its own, so this line is the only way the
            // dialog closes with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
