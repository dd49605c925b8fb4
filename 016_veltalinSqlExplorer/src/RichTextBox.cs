using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The script editor's text box: a RichTextBox that can hold back its painting while the
    /// script is re-parsed, and read and set its scroll position in pixels, so a rewrite of the
    /// text puts the view back where it was. In this namespace it stands for RichTextBox, the
    /// plan text box being the only plain one.
    /// </summary>
    public class RichTextBox : System.Windows.Forms.RichTextBox
    {
        private const int WM_PAINT = 0x000F;
        private const int WM_ERASEBKGND = 0x0014;

        private int lockCount;

        /// <summary>
        /// A lone "\r", as the script runner ends its lines, is set as "\n", the line break of
        /// Mono's box; the text keeps its length, so the runner's offsets still hold.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value == null ? null : Regex.Replace(value, "\r(?!\n)", "\n"); }
        }

        /// <summary>
        /// Stops painting until the matching UnLockWindowUpdate.
        /// </summary>
        public void LockWindowUpdate()
        {
            lockCount++;
            SuspendLayout();
        }

        /// <summary>
        /// Paints again once every LockWindowUpdate is matched, and repaints the whole box.
        /// </summary>
        public void UnLockWindowUpdate()
        {
            if (lockCount == 0)
                return;
            lockCount--;
            ResumeLayout();
            if (lockCount == 0)
                Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            if (lockCount > 0 && (m.Msg == WM_PAINT || m.Msg == WM_ERASEBKGND))
            {
                // Validate the region so the paint message is not posted again at once.
                if (m.Msg == WM_PAINT)
                    base.DefWndProc(ref m);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// How far the text is scrolled down, in pixels: the first character sits that far above
        /// the client area.
        /// </summary>
        public int GetVScrollBarPos()
        {
            return -GetPositionFromCharIndex(0).Y;
        }

        /// <summary>
        /// How far the text is scrolled to the right, in pixels.
        /// </summary>
        public int GetHScrollBarPos()
        {
            return -GetPositionFromCharIndex(0).X;
        }

        /// <summary>
        /// True when the text is taller than the client area, so there is something to scroll.
        /// </summary>
        public bool IsVScrollBarVisible()
        {
            if (TextLength == 0)
                return false;
            int bottom = GetPositionFromCharIndex(TextLength - 1).Y + GetVScrollBarPos() + Font.Height;
            return bottom > ClientSize.Height;
        }

        /// <summary>
        /// Scrolls so the point pos of the text (in pixels from the text's top left corner, as
        /// an unscrolled box of the same size gives it) is at the top left of the client area.
        /// </summary>
        public void Scroll(Point pos)
        {
            Scroll(pos.X, pos.Y);
        }

        /// <summary>
        /// Scrolls to h pixels from the left and v pixels from the top (the values that
        /// GetHScrollBarPos and GetVScrollBarPos return). The selection is kept.
        /// </summary>
        public void Scroll(int h, int v)
        {
            if (TextLength == 0)
                return;
            int top = GetPositionFromCharIndex(0).Y;
            int line = 0;
            int lines = Lines.Length;
            // The first line that starts at or below v is brought to the top.
            while (line < lines - 1)
            {
                int first = GetFirstCharIndexFromLine(line);
                if (first < 0 || GetPositionFromCharIndex(first).Y - top >= v)
                    break;
                line++;
            }
            int selStart = SelectionStart;
            int selLength = SelectionLength;
            LockWindowUpdate();
            // Going to the end first makes the caret line come in at the top when scrolling back.
            Select(TextLength, 0);
            ScrollToCaret();
            int target = GetFirstCharIndexFromLine(line);
            Select(target < 0 ? 0 : target, 0);
            ScrollToCaret();
            // Horizontally, the character at h pixels on the top line is brought into view.
            if (h > 0 && !WordWrap)
            {
                int index = GetCharIndexFromPosition(new Point(h + GetPositionFromCharIndex(0).X + ClientSize.Width - 1, 0));
                Select(index, 0);
                ScrollToCaret();
            }
            Select(selStart, selLength);
            UnLockWindowUpdate();
        }
    }
}
