using System;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// Chooses how the files are opened: exclusive, shared or read only, the transaction and lock
    /// flags (through FileModes), and whether with their resources. The caller reads OpenMode and
    /// OpenWithResource after OK.
    /// </summary>
    public partial class OpenModeDialog : Form
    {
        /// <summary>
        /// The flags FileModes sets; the access radio buttons set SHARED and READFIL.
        /// </summary>
        private const FILE_MODE FlagsOfFileModes = FILE_MODE.TRNLOG | FILE_MODE.PREIMG |
            FILE_MODE.CHECKLOCK | FILE_MODE.CHECKREAD | FILE_MODE.WRITETHRU;

        private FILE_MODE openMode;

        public OpenModeDialog(FILE_MODE openMode, bool openWithResource)
        {
            InitializeComponent();

            this.openMode = openMode;
            if ((openMode & FILE_MODE.READFIL) == FILE_MODE.READFIL)
                readOnlyRadioButton.Checked = true;
            else if ((openMode & FILE_MODE.SHARED) == FILE_MODE.SHARED)
                sharedRadioButton.Checked = true;
            else
                exclusiveRadioButton.Checked = true;
            resourceCheckBox.Checked = openWithResource;
            ShowFlags();
        }

        /// <summary>
        /// The mode chosen: the access buttons' bit, the flags and the other bits it came with.
        /// </summary>
        public FILE_MODE OpenMode
        {
            get
            {
                FILE_MODE mode = openMode & ~(FILE_MODE.SHARED | FILE_MODE.READFIL);
                if (sharedRadioButton.Checked)
                    mode |= FILE_MODE.SHARED;
                else if (readOnlyRadioButton.Checked)
                    mode |= FILE_MODE.READFIL;
                return mode;
            }
        }

        public bool OpenWithResource
        {
            get { return resourceCheckBox.Checked; }
        }

        private void flagsButton_Click(object sender, EventArgs e)
        {
            FileModes fm = new FileModes();
            fm.mode = openMode & FlagsOfFileModes;
            if (fm.ShowDialog() == DialogResult.OK)
            {
                openMode = (openMode & ~FlagsOfFileModes) | fm.mode;
                ShowFlags();
            }
        }

        private void ShowFlags()
        {
            FILE_MODE flags = openMode & FlagsOfFileModes;
            flagsLabel.Text = flags == 0 ? "no flags" : ((FILE_MODE_DISPLAY)flags).ToString();
        }
    }
}
