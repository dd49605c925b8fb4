using System;
using System.IO;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// Rebuilds a data file's indexes, or compacts the file (drops its deleted records) and then
    /// rebuilds them, from the IFIL the file holds. The engine reports its progress through the
    /// rebuild callback.
    /// </summary>
    public partial class Rebuild : Form
    {
        private VeltalinSession session;
        private FILE_MODE openMode;

        /// <summary>
        /// The data file, as the main window names it.
        /// </summary>
        public string fileName;

        /// <summary>
        /// The main window's handle on the file, used to read its IFIL.
        /// </summary>
        public VeltalinFile veltalinFile;

        /// <summary>
        /// Kept here so the delegate the engine calls back lives as long as the dialog.
        /// </summary>
        private mVeltalin.RebuildCallBack callback;

        public Rebuild(VeltalinSession session, string fileName, FILE_MODE openMode)
        {
            InitializeComponent();
            this.session = session;
            this.fileName = fileName;
            this.openMode = openMode;
            callback = new mVeltalin.RebuildCallBack(RebuildProgress);
        }

        private void Rebuild_Shown(object sender, EventArgs e)
        {
            Text = "Rebuild : " + fileName;
            memoryUD.Value = Math.Min(session.GetRebuildMemory(), (uint)memoryUD.Maximum);
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            startButton.Enabled = false;
            progressListBox.Items.Clear();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                int ret = RebuildFile();
                progressListBox.Items.Add(ret == 0 ? (compactRadioButton.Checked ? "Compact" : "Rebuild") + " completed" : "Error = " + ret);
            }
            catch (VeltalinException ex)
            {
                progressListBox.Items.Add(ex.Message + " Error = " + ex.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                startButton.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the IFIL from the file, closes it (the engine rebuilds closed files only) and
        /// rebuilds or compacts it. Returns the engine's status.
        /// </summary>
        private int RebuildFile()
        {
            if (!veltalinFile.IsOpen)
                veltalinFile.OpenFile(openMode);
            IFIL_STRUCT ifil;
            try
            {
                ifil = veltalinFile.GetIfil();
            }
            finally
            {
                veltalinFile.CloseFile();
            }

            // The IFIL keeps the name the file was created with; the file is rebuilt where it is
            // now.
            ifil.pfilnam = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));

            session.SetRebuildMemory((uint)memoryUD.Value);
            mVeltalin.SetCallbackOnRebuild(callback, 1);

            if (compactRadioButton.Checked)
                return session.CompactIFile(ref ifil);
            return session.RebuildIFile(ref ifil);
        }

        private void RebuildProgress(uint counter, byte eventType, string message)
        {
            progressListBox.Items.Add(counter + "  " + message);
            progressListBox.TopIndex = progressListBox.Items.Count - 1;
            progressListBox.Refresh();
        }
    }
}
