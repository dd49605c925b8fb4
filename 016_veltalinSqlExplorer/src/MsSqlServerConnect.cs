using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Asks for the user name and password of a source server of the import.
    /// </summary>
    public partial class MsSqlServerConnect : Form
    {
        public MsSqlServerConnect()
        {
            InitializeComponent();
        }
    }
}
