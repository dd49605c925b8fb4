using System;
using System.Windows.Forms;

namespace DrVeltalin
{
    /// <summary>
    /// Shows an index's alternate collating sequence: for each byte value, the weight the key
    /// comparison gives it.
    /// </summary>
    public partial class AlternateSeq : Form
    {
        public AlternateSeq(Int16[] altseq)
        {
            InitializeComponent();

            if (altseq != null)
            {
                for (int i = 0; i < altseq.Length; i++)
                {
                    // Control characters have no glyph of their own and show as '.'.
                    char c = (char)(i & 0xFF);
                    string text = Char.IsControl(c) ? "." : c.ToString();
                    altseqGridView.Rows.Add(new object[] {
                        "0x" + i.ToString("X2"), text, altseq[i], "0x" + ((ushort)altseq[i]).ToString("X4") });
                }
            }
        }
    }
}
