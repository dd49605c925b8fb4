using System;
using System.IO;

namespace TorraTra.VeltalinDb
{
    /// <summary>
    /// The debug log of the ctdb class: ctdb.SetDebugFlag opens it when a debug flag is set and
    /// closes it when the flag goes back to NONE. The file is written in the current directory.
    /// </summary>
    internal class TextToFile
    {
        private const string FileName = "ctdbdebug.log";
        private StreamWriter writer;

        /// <summary>
        /// Opens the log for appending; a log that is already open stays as it is.
        /// </summary>
        public void Open()
        {
            if (writer == null)
            {
                writer = new StreamWriter(FileName, true);
                writer.AutoFlush = true;
            }
        }

        public void Close()
        {
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }
    }
}
