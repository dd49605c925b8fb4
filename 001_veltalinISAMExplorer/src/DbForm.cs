using System;
using System.IO;
using System.Windows.Forms;

namespace veltalinISAMExplorer
{
    /// <summary>
    /// Asks for the name and folder of a table (or of a database): typed in, or picked with the
    /// browse button. After OK, myName and myPath hold them.
    /// </summary>
    public partial class DbForm : Form
    {
        public string myName = "";
        public string myPath = "";
        private bool table;

        public DbForm(bool table)
        {
            InitializeComponent();
            this.table = table;
            nameLabel.Text = table ? "Table Name :" : "Database Name :";
        }

        /// <summary>
        /// Shows or hides the folder box and its browse button.
        /// </summary>
        public void EnablePath(bool enable)
        {
            pathLabel.Visible = pathTB.Visible = browseButton.Visible = enable;
        }

        private void DbForm_Load(object sender, EventArgs e)
        {
            nameTB.Text = myName;
            pathTB.Text = myPath;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            if (table)
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Filter = "Data files (*.dat)|*.dat|All files (*.*)|*.*";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    nameTB.Text = Path.GetFileNameWithoutExtension(fd.FileName);
                    pathTB.Text = Path.GetDirectoryName(fd.FileName);
                }
            }
            else
            {
                FolderBrowserDialog fd = new FolderBrowserDialog();
                if (fd.ShowDialog() == DialogResult.OK)
                    pathTB.Text = fd.SelectedPath;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (nameTB.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter a name", Text);
                DialogResult = DialogResult.None;
                return;
            }
            myName = nameTB.Text.Trim();
            myPath = pathTB.Text.Trim();
        }
    }
}
