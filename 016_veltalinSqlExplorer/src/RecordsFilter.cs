using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The where and order by clauses of the records tab. Cancel gives back the clauses it
    /// was opened with.
    /// </summary>
    public partial class RecordsFilter : Form
    {
        public string where;
        public string orderBy;

        public RecordsFilter(string where, string orderBy)
        {
            InitializeComponent();
            this.where = where;
            this.orderBy = orderBy;
            whereTB.Text = where;
            orderByTB.Text = orderBy;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            where = whereTB.Text.Trim();
            orderBy = orderByTB.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
