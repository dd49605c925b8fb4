namespace veltalinSecurityAdmin
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Asks for a new password twice; Form1 compares password with password_check.
	/// </summary>
	public partial class Pwd : Form
	{
		public string password;
		public string password_check;

		public Pwd()
		{
			InitializeComponent();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			password = passwordBox.Text;
			password_check = checkBox.Text;
		}
	}
}
