/*
 * Centralises message lookup and error reporting: texts are fetched by key from the assembly's
 * string resources, and exception details are formatted into error dialogs. Edit validation errors
 * go to a message box, or, when showing is off, to a public method named EditsErrorHandler found
 * by reflection in the entry assembly. That lookup runs once, and its result is cached in static
 * fields even when it is null.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
	public sealed class dtError
	{
		private static ResourceManager resmgr=new ResourceManager("TorraTra.Dtree.StringResources.Strings",Assembly.GetExecutingAssembly());
		/// <summary>
		/// Set only by ShowError(string, string); holds the text of the last message looked up
		/// there, which may be null.
		/// </summary>
		private static string lastError;
		/// <summary>
		/// Kept apart from the null check on editsErrorHandler so that a failed lookup is not
		/// repeated on every error.
		/// </summary>
		private static bool editsErrorHandlerLoaded=false;
		private static MethodInfo editsErrorHandler=null;

		private enum BeepTypes: long 
		{
			MB_OK              = 0x00000000L, 
			MB_ICONHAND        = 0x00000010L, 
			MB_ICONQUESTION    = 0x00000020L, 
			MB_ICONEXCLAMATION = 0x00000030L, 
			MB_ICONASTERISK    = 0x00000040L, 
			SIMPLE_BEEP        = 0xffffffffL 
		}

		[DllImport("user32.dll", EntryPoint="MessageBeep") ]
		private static extern int MessageBeep( uint n );

		public static void Beep()
		{
			// MessageBeep with MB_ICONEXCLAMATION plays the system exclamation sound; its return
			// value is ignored.
			MessageBeep( (uint) BeepTypes.MB_ICONEXCLAMATION );
		}

		public static string GetMessage(string msg)
		{
			return GetError(msg);
		}

		public static string GetError(string error)
		{
			// Stays empty when the lookup throws; a key with no resource gives null from
			// ResourceManager instead.
			string errorMsg="";
			try
			{
                errorMsg = resmgr.GetString(error, System.Globalization.CultureInfo.CurrentCulture);
			}
			catch(Exception e)
			{
				Show(e.Message);
			}
			return errorMsg;
		}

		public static string GetLastError()
		{
			return lastError;
		}

		public static string ShowError(string error)
		{
            return ShowError(error, "");
		}

        internal static void ShowEditError(string error, bool showError, dtTextBox tb,dtEditItem item)
        {
            // When showError is false and no handler exists, the error is dropped silently.
            if (showError) ShowError(error, "");
            else
            {
                if (!editsErrorHandlerLoaded)
                {
                    editsErrorHandler = LoadHandler();
                    editsErrorHandlerLoaded = true;
                }
                if (editsErrorHandler != null)
                {
                    try
                    {
                        // The call uses a null target, so the handler must be static; it receives
                        // the text box and edit item, and any exception it throws is shown rather
                        // than passed on.
                        editsErrorHandler.Invoke(null, new Object[] { tb, item });
                    }
                    catch (Exception ex)
                    {
                        Show("ShowEditError - Function: EditsErrorHandler\n\n" + ex.Message);
                    }
                }
            }
        }

        internal static void ShowEditError(string error, bool showError, dtComboBox cb)
        {
            if (showError) ShowError(error, "");
            else
            {
                if (!editsErrorHandlerLoaded)
                {
                    editsErrorHandler = LoadHandler();
                    editsErrorHandlerLoaded = true;
                }
                if (editsErrorHandler != null)
                {
                    try
                    {
                        // The combo-box form passes null in the edit-item slot, so the handler
                        // must accept that.
                        editsErrorHandler.Invoke(null, new Object[] { cb, null });
                    }
                    catch (Exception ex)
                    {
                        Show("ShowEditError - Function: EditsErrorHandler\n\n" + ex.Message);
                    }
                }
            }
        }

		public static string ShowError(string error,string extra)
		{
			lastError=GetError(error);
            // A null text from an unknown key shows nothing; extra is appended directly, with no
            // separator.
            if (lastError != null) MessageBox.Show(lastError+extra,"c-tree Plus for .NET Error", MessageBoxButtons.OK, MessageBoxIcon.Warning ,MessageBoxDefaultButton.Button1);      
			return lastError;
		}

		public static void Show(CTException ex,string extra)
		{
			MessageBox.Show(extra + "Error Number : " + ex.GetErrorCode() + "\n\nError Message : " + ex.GetErrorMsg(),"c-tree Plus for .NET Error", 
				MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);      
		}

		public static void Show(CTException ex)
		{
			MessageBox.Show("Error Number : " + ex.GetErrorCode()+"\n\nError Message : " + ex.GetErrorMsg(),"c-tree Plus for .NET Error", MessageBoxButtons.OK, 
				MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		}

        public static void Show(Exception e, string msg)
        {
            MessageBox.Show(msg + "\n\nError Message : " + e.Message + "\n\n"+e.StackTrace,
                "c-tree Plus for .NET Error", MessageBoxButtons.OK,
                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        public static void Show(string msg)
        {
            MessageBox.Show(msg,
                "c-tree Plus for .NET Error", MessageBoxButtons.OK,
                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        private static MethodInfo LoadHandler()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            Type[] types = asm.GetTypes();
            // Types are checked in the order GetTypes returns them, and the first type that
            // declares the method wins.
            foreach (Type form in types)
            {
                try
                {
                    // GetMethod(string) finds public methods only, static or instance; it throws
                    // when the name is overloaded within a type, and that exception is shown
                    // before the scan moves on.
                    MethodInfo ff = form.GetMethod("EditsErrorHandler");
                    if (ff != null)
                    {
                        return ff;
                    }
                }
                catch (Exception ex)
                {
                    Show("ShowEditError - Function: EditsErrorHandler\n\n" + ex.Message);
                }
            }
            return null;
        }

	}

}
