using System;
using System.Windows.Forms;

namespace DrVeltalin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application: a file path to open and/or -reset (ignore
        /// the saved window placement).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}
