using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The program's options. The main window fills the controls and properties before
    /// ShowDialog and reads them back on OK.
    /// </summary>
    public partial class Options : Form
    {
        public int defaultMaxRows;
        private bool isPlugin;

        public Options()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Run as a plug-in, the host connects: connecting at start and remembering the password
        /// are not offered.
        /// </summary>
        public bool IsPlugin
        {
            get { return isPlugin; }
            set
            {
                isPlugin = value;
                autoConnect.Enabled = remPasswd.Enabled = !value;
            }
        }

        public bool MultiConnection
        {
            get { return multiConnCB.Checked; }
            set { multiConnCB.Checked = value; }
        }

        /// <summary>
        /// 0 read uncommitted, 1 read committed, 2 repeatable read, 3 serializable.
        /// </summary>
        public int isoLevel
        {
            get { return isoLevelCB.SelectedIndex; }
            set { isoLevelCB.SelectedIndex = value; }
        }

        public bool UseXPTheme
        {
            get { return xpThemeCB.Checked; }
            set { xpThemeCB.Checked = value; }
        }

        public bool UseEnglishLocale
        {
            get { return englishLocaleCB.Checked; }
            set { englishLocaleCB.Checked = value; }
        }

        public bool ListAllUsers
        {
            get { return listAllUsersCB.Checked; }
            set { listAllUsersCB.Checked = value; }
        }
    }
}
