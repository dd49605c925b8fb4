using System.Windows.Forms;

namespace DrVeltalin
{
    /// <summary>
    /// Tells the user to pick, in the directory tree, the data file whose records the keys of the
    /// index point at; the main window takes the next file selected as that data file.
    /// </summary>
    public partial class SelectDataFile : Form
    {
        public SelectDataFile()
        {
            InitializeComponent();
        }
    }
}
