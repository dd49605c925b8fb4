namespace veltalinSecurityAdmin
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// The start of the security administrator: its main window.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
