using System.Drawing;
using System.Windows.Forms;

namespace TorraTra.Helper
{
    /// <summary>
    /// A message box with a check box under the message (set its text with ComboText, read it
    /// back with ComboStatus), e.g. "Do not show me this message again". Show() waits for the
    /// user like MessageBox.Show.
    /// </summary>
    public partial class MessageBoxEx : Form
    {
        public MessageBoxEx(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();
            messageLabel.Text = text;
            this.Text = caption;
            switch (icon)
            {
                case MessageBoxIcon.Information:
                    pictureBox1.Image = SystemIcons.Information.ToBitmap();
                    break;
                case MessageBoxIcon.Error:
                    pictureBox1.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Warning:
                    pictureBox1.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case MessageBoxIcon.Question:
                    pictureBox1.Image = SystemIcons.Question.ToBitmap();
                    break;
            }

            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    results = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    results = new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                    break;
                case MessageBoxButtons.YesNoCancel:
                    results = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                    break;
                case MessageBoxButtons.YesNo:
                    results = new DialogResult[] { DialogResult.Yes, DialogResult.No };
                    break;
                case MessageBoxButtons.RetryCancel:
                    results = new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                    break;
                default:
                    results = new DialogResult[] { DialogResult.OK };
                    break;
            }
            // The panel flows right to left, so the buttons are added last one first.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                Button button = new Button();
                button.Text = results[i].ToString();
                button.DialogResult = results[i];
                buttonPanel.Controls.Add(button);
                if (i == 0)
                    this.AcceptButton = button;
            }
        }

        /// <summary>
        /// A logon that the server refused, told by its error code.
        /// </summary>
        public MessageBoxEx(int error, string caption)
            : this(ErrorText(error), caption, MessageBoxButtons.OK, MessageBoxIcon.Error)
        {
        }

        private static string ErrorText(int error)
        {
            switch (error)
            {
                case 133:
                    return "Error : 133\n\nThe server could not be found. Check that it is running and that the server name, port and machine name are right.";
                case 450:
                    return "Error : 450\n\nInvalid user name.";
                case 451:
                    return "Error : 451\n\nInvalid password.";
                case 1001:
                    return "Error : 1001\n\nLogin Error";
                default:
                    return "Error : " + error.ToString();
            }
        }

        /// <summary>The text of the check box; the box shows once it is set.</summary>
        public string ComboText
        {
            get { return checkBox1.Text; }
            set
            {
                checkBox1.Text = value;
                checkBox1.Visible = true;
            }
        }

        /// <summary>True when the user checked the box.</summary>
        public bool ComboStatus
        {
            get { return checkBox1.Checked; }
        }

        public new DialogResult Show()
        {
            return ShowDialog();
        }
    }
}
