using System;
using System.Collections;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Chooses which columns of the table the records tab reads: OK sets each Column's
    /// Selected from its check.
    /// </summary>
    public partial class RecordsColumns : Form
    {
        private ArrayList columns;

        public RecordsColumns(ref ArrayList columns)
        {
            InitializeComponent();
            this.columns = columns;
            foreach (Column c in columns)
                columnsLB.Items.Add(c, c.Selected);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < columnsLB.Items.Count; i++)
                ((Column)columnsLB.Items[i]).Selected = columnsLB.GetItemChecked(i);
            DialogResult = DialogResult.OK;
        }
    }
}
