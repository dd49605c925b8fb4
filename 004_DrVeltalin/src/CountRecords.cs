using System;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// Counts the records of a data file by reading them all, showing the count as it goes, next
    /// to the number the file's header holds.
    /// </summary>
    public partial class CountRecords : Form
    {
        private VeltalinFile file;

        private long counted;

        public CountRecords(VeltalinFile file)
        {
            InitializeComponent();
            this.file = file;
        }

        private void CountRecords_Shown(object sender, EventArgs e)
        {
            Text = "Count Records : " + file.FileName;
            // Lets the dialog paint before the count starts.
            Application.DoEvents();
            Count();
        }

        /// <summary>
        /// Reads every record of the (open) file; the header's count is shown beside it.
        /// </summary>
        private void Count()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                headerCountLabel.Text = file.IsVariableLength ? "(not kept for variable length files)" : file.NumberOfRecords.ToString();
                // The event is static, so the handler is removed again after the count.
                VeltalinFile.EventHandlers.OnRecordCount += ShowCounter;
                try
                {
                    counted = file.GetNumberOfRecords();
                }
                finally
                {
                    VeltalinFile.EventHandlers.OnRecordCount -= ShowCounter;
                }
                countLabel.Text = counted.ToString();
            }
            catch (VeltalinException ex)
            {
                countLabel.Text = "Error = " + ex.Error;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void ShowCounter(int count)
        {
            countLabel.Text = count.ToString();
            countLabel.Refresh();
        }
    }
}
