using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TorraTra.Helper
{
    /// <summary>
    /// Shows a large value (a field's or a record's bytes) as a hex dump, as text or as an image.
    /// </summary>
    public partial class LVBViewer : Form
    {
        public enum ViewType
        {
            /// <summary>Offset, hex bytes and their printable characters, 16 bytes a line.</summary>
            GENERIC,
            STRING,
            IMAGE
        }

        public LVBViewer()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(byte[] data, ViewType viewType)
        {
            return ShowDialog(data, "Large Value Viewer", viewType);
        }

        public DialogResult ShowDialog(byte[] data, string title, ViewType viewType)
        {
            // A null field has no bytes.
            if (data == null)
                data = new byte[0];
            this.Text = title + " (" + data.Length.ToString() + " bytes)";
            pictureBox1.Visible = (viewType == ViewType.IMAGE);
            textBox1.Visible = (viewType != ViewType.IMAGE);
            if (viewType == ViewType.IMAGE)
            {
                try
                {
                    pictureBox1.Image = Image.FromStream(new MemoryStream(data));
                }
                catch (ArgumentException)
                {
                    pictureBox1.Visible = false;
                    textBox1.Visible = true;
                    textBox1.Text = "The value is not an image.";
                }
            }
            else if (viewType == ViewType.STRING)
                textBox1.Text = Encoding.Default.GetString(data);
            else
                textBox1.Text = HexDump(data);
            return ShowDialog();
        }

        /// <summary>
        /// "00000010  41 42 ...  |AB...|": the offset, up to 16 bytes in hex, and the same bytes
        /// with those outside printable ASCII shown as '.'.
        /// </summary>
        private static string HexDump(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            for (int line = 0; line < data.Length; line += 16)
            {
                sb.Append(line.ToString("X8")).Append("  ");
                StringBuilder chars = new StringBuilder();
                for (int i = line; i < line + 16; i++)
                {
                    if (i < data.Length)
                    {
                        sb.Append(data[i].ToString("X2")).Append(' ');
                        chars.Append(data[i] >= 0x20 && data[i] < 0x7F ? (char)data[i] : '.');
                    }
                    else
                        sb.Append("   ");
                }
                sb.Append(" |").Append(chars.ToString()).Append("|\r\n");
            }
            return sb.ToString();
        }
    }
}
