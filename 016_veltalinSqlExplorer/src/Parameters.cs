using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The values of a statement's parameters: one grid row a parameter (name, value, null),
    /// filled and read by the main window.
    /// </summary>
    public partial class Parameters : Form
    {
        public Parameters()
        {
            InitializeComponent();
        }
    }
}
