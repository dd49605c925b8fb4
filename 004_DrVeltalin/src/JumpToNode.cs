using System;
using System.Windows.Forms;

namespace DrVeltalin
{
    /// <summary>
    /// Asks for the position of an index node, in hex; the caller reads NodeValue after OK.
    /// </summary>
    public partial class JumpToNode : Form
    {
        /// <summary>
        /// The node position entered.
        /// </summary>
        public ulong NodeValue;

        public JumpToNode()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                NodeValue = Convert.ToUInt64(nodeTextBox.Text.Trim(), 16);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The dialog stays open until a valid hex value is entered or it is cancelled.
                MessageBox.Show(ex.Message + "\nNode: " + nodeTextBox.Text, "Error");
                DialogResult = DialogResult.None;
            }
        }
    }
}
