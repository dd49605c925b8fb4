using System.Windows.Forms;

namespace DrVeltalin
{
    /// <summary>
    /// Asks for the password that unlocks the updates; the caller reads password back after OK.
    /// </summary>
    public partial class UpdatePassword : Form
    {
        public UpdatePassword()
        {
            InitializeComponent();
        }
    }
}
