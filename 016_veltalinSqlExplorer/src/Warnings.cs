/*
 * Show a dialog in one of two setups. One is a conversion log that can be saved to a text file;
 * the other is a failed view statement that can be edited and run again, with the error in red and
 * the failing character selected. Callers set ErrorMessage, ErrorPosition and ZoomFactor before
 * ShowDialog, and the zoom buttons write the new zoom back to ZoomFactor. A right click records
 * the bounds of the word under the mouse, which the quote menu items then use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    public partial class Warnings : Form
    {
        private Type type;

        public enum Type
        {
            Warning,    // Warning and Conversion Logs
            View,       // CreateView Failure
        }
        /// <summary>
        /// A right click sets these: lowindex is the word's first character, and highindex is one
        /// past the delimiter that ends it, or length + 1 at the end of the text.
        /// </summary>
        int lowindex = 0;
        int highindex = 0;
        public int ErrorPosition = 0;
        public string ErrorMessage;
        public float ZoomFactor;

        public Warnings(Type type)
        {
            InitializeComponent();
            this.type = type;
            // Execute takes the Save To File spot; each type hides one of the two, so they never
            // overlap.
            executeBT.Location = saveToFileBT.Location;

            if (type == Type.Warning)
            {
                this.infoTB.Text = "Conversion completed with the following warnings / errors:";
                executeBT.Visible = false;
                nextBT.Visible = false;
                this.textBox.ContextMenuStrip = null;
            }
            else
            {
                this.Text = "Create View";
                this.saveToFileBT.Visible = false;
            }
        }

        /// <summary>
        /// Because this is declared with new, the setup runs only when called through a Warnings
        /// reference, not through Form.
        /// </summary>
        new public DialogResult ShowDialog()
        {
            if (type == Type.View)
            {
                string Line1 = "Create View failed with the following error:\r\n";
                this.infoTB.Text = Line1;
                this.infoTB.Text += this.ErrorMessage;
                this.infoTB.Text += "\r\nTry to edit and reexecute the statement.\r\n( Look for missing double quotes around objects names - Right click to add them)";
                // RichTextBox stores the \r\n of Line1 as one newline, so the message starts at
                // Line1.Length - 1.
                this.infoTB.Select(Line1.Length - 1, this.ErrorMessage.Length);
                this.infoTB.SelectionColor = Color.Red;
                this.textBox.Select(ErrorPosition, 1);
                this.textBox.ZoomFactor = ZoomFactor;
            }
            return base.ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            saveFileDialog1.FileName = "log.txt";
            if (saveFileDialog1.ShowDialog () == DialogResult.OK)
            {
                Stream strm;
                if ((strm = saveFileDialog1.OpenFile ()) != null)
                {
                    StreamWriter sw = new StreamWriter(strm);
                    foreach (string s in textBox.Lines)
                        sw.WriteLine(s);
                    sw.Close();
                }
            }
        }

        private void surroundWithDoubleQuoteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Inserting at lowindex shifts the word right by one, so highindex then lands right
            // after the word. For example, in ab cd clicked on a, the indexes are 0 and 3, and the
            // quotes wrap ab.
            this.textBox.Text = this.textBox.Text.Insert(lowindex, "\"");
            this.textBox.Text = this.textBox.Text.Insert(highindex, "\"");    
        }

        private void removeDoubleQuotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // the index is either pointing to the beginning or right after the text
            // highindex or lowindex is already pointing to right after the " character
            if( lowindex > 0 && textBox.Text[lowindex-1] == '"' )
            {
                this.textBox.Text = this.textBox.Text.Remove(lowindex - 1, 1);
                // Removing the opening quote shifts the closing one left, so highindex is moved to
                // match.
                highindex--;
            }
            if (highindex > 0 && textBox.Text[highindex - 1] == '"')
                this.textBox.Text = this.textBox.Text.Remove(highindex - 1, 1);
        }

        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Right)
            {
                int index = this.textBox.GetCharIndexFromPosition(new Point(e.X, e.Y));
                lowindex = index;
                highindex = index;
                char ch = this.textBox.Text[lowindex--];
                // char.IsPunctuation is true for '_', so the extra test keeps underscores inside a
                // word. The post-decrement leaves lowindex two before the word start, hence the +
                // 2.
                while (lowindex > -1 && (!char.IsWhiteSpace(ch) && !char.IsPunctuation(ch) || ch == '_'))
                    ch = this.textBox.Text[lowindex--];
                if (lowindex == -1)
                    lowindex = 0;
                else
                    lowindex = lowindex + 2;

                int texlength = this.textBox.Text.Length;
                ch = this.textBox.Text[highindex++];
                while (!char.IsWhiteSpace(ch) && !char.IsPunctuation(ch) || ch == '_' )
                {
                    if (highindex >= texlength)
                    {
                        // At the end of the text, highindex follows the one-past-delimiter rule,
                        // so the closing quote goes after the last character.
                        highindex = texlength + 1;
                        break;
                    }
                    ch = this.textBox.Text[highindex++];
                }
            }
        }

        private void zoomOutBT_Click(object sender, EventArgs e)
        {
            float zoom = this.textBox.ZoomFactor - 0.2f;
            // Steps of 0.2 stay strictly inside the 1/64 to 64 range that RichTextBox.ZoomFactor
            // accepts; a step outside it is ignored.
            if (zoom > 1f / 64)
                this.ZoomFactor = this.textBox.ZoomFactor = zoom;
        }

        private void zoomInBT_Click(object sender, EventArgs e)
        {
            float zoom = this.textBox.ZoomFactor + 0.2f;
            if (zoom < 64f)
                this.ZoomFactor = this.textBox.ZoomFactor = zoom;
        }
    }
}
