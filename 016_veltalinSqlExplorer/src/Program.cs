/*
 * Entry point for the Windows Forms application: it installs handlers for unhandled exceptions on
 * the UI thread and on other threads, then runs Form1 with the command-line arguments. UI-thread
 * errors are shown in a dialog and the message loop may go on. Errors from other threads are shown
 * and written to the Windows Application event log, and they end the process when Abort is chosen.
 */
using System;
using System.Diagnostics;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        static void Main(string[] args)
        {
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // Must run before any window is created, since Windows Forms rejects a change of this
            // mode afterwards. CatchException routes UI-thread exceptions to the ThreadException
            // handler instead of ending the app.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }

        /// <summary>
        /// UI-thread errors. A VeltalinSqlException is only shown, and the app carries on. Others get
        /// Abort/Retry/Ignore, where only Abort exits. If showing the message fails, the app exits.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                if (e.Exception is VeltalinSqlException)
                {
                    VeltalinSqlException sqlEx = (VeltalinSqlException)e.Exception;
                    MessageBox.Show("Error : " + sqlEx.ErrorNumber + "\n\nDescription : " + sqlEx.ErrorMessage, "Error");
                    return;
                }
                result = ShowThreadExceptionDialog(e.Exception);
            }
            catch
            {
                try
                {
                    MessageBox.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            // Retry and Ignore both just return, so the message loop carries on after the failed
            // event.
            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Shows the error dialog first and then writes the same details to the event log,
        /// registering the ThreadException source under the Application log when it does not exist
        /// yet. A failure in either step, including a thrown object that is not an Exception, is
        /// reported and ends the application. Abort calls Environment.Exit(1), which ends the
        /// process at once with exit code 1.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                Exception ex = (Exception)e.ExceptionObject;
                result = ShowThreadExceptionDialog(ex);
                string errorMsg = "An error occurred. Please contact Brightwater Software with the following information:\n\n";

                if (!EventLog.SourceExists("ThreadException"))
                {
                    EventLog.CreateEventSource("ThreadException", "Application");
                }

                EventLog myLog = new EventLog();
                myLog.Source = "ThreadException";
                myLog.WriteEntry(errorMsg + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
            }
            catch (Exception exc)
            {
                try
                {
                    MessageBox.Show("Fatal Non-UI Error. Could not write the error to the event log. Reason: " + exc.Message, "Fatal Non-UI Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            if (result == DialogResult.Abort)
            {
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// Puts the message, exception type and stack trace in one Abort/Retry/Ignore box; the
        /// caller acts on the button returned.
        /// </summary>
        private static DialogResult ShowThreadExceptionDialog(Exception e)
        {
            string errorMsg = "An error occurred, please contact Brightwater Software with the following information:\n\n";
            errorMsg = errorMsg + e.Message + "\n\n" + e.GetType() + "\n\nStack Trace:\n" + e.StackTrace;
            return MessageBox.Show(errorMsg, "Application Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
        }
    }
}
