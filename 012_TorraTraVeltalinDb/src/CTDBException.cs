using System;
 
namespace TorraTra.VeltalinDb
{
    //////////////////////// class CTException:public Exception ////////////////////////
    /// <summary>
    /// The CTException class is the base class for all exceptions thrown by the SDB API.
    /// This class extends the .NET Exception class.
    /// </summary>
    public
    class CTException : System.Exception
    {
        /// <summary>
        /// The code this exception carries; the enum values in this library start at 4000, with 0
        /// meaning success.
        /// </summary>
        private int     m_error;
        private string  m_msg;
        private string  m_file;
        private int     m_line;

        /// <summary>
        /// Returns the exception message or description associated with this exception.
        /// </summary>
        /// <returns>A string representing the exception message</returns>
        public override string Message
        {
          // The text is built on every read; with an empty message, code 4046 gives "Err = 4046 -
          // ".
          get{ return "Err = " + m_error + " - " + m_msg; }
        }

        /// <summary>
        /// Returns the name of the file where this exception occurred.  If a full file name is
        /// passed in, this function strips off the path and returns just the file name.
        /// </summary>
        /// <param name="SourceFile">The full path name of the file where the exception occurred.</param>
        /// <returns>
        /// If SourceFile is not NULL, then this function extracts the file name from the passed in full path name and
        /// returns that file name.
        /// </returns>
        public static string GetFileName( string SourceFile )
        {
            int     index ;

            // Only a backslash counts as a separator, so a path written with forward slashes comes
            // back whole.
            index = SourceFile.LastIndexOf( '\\' );
            // With no backslash the input is already a bare name and is returned as it stands.
            if( index == -1 )
            {
                return SourceFile;
            }
            // The character after the last backslash starts the name; a path ending in a backslash
            // yields an empty string.
            return SourceFile.Substring( index+ 1 );
        }
        /// <summary>
        /// Constructs a CTException with just an error code.
        /// </summary>
        /// <param name="ErrorCode">The error code that generated this exception</param>
        public
        CTException(int ErrorCode)
        {
            // Every field gets a value, so the getters never return null when this constructor is
            // used.
            m_error = ErrorCode;
            m_msg = "" ;
            m_file = "" ;
            m_line = 0 ;
        }

        /// <summary>
        /// Constructs a CTException with an error code and an error message string.
        /// </summary>
        /// <param name="ErrorCode">The error code that generated this exception</param>
        /// <param name="ErrorMsg">An error message string with further details on the exception</param>
        public
        CTException( int ErrorCode, string ErrorMsg)
        {
            m_error = ErrorCode;
            m_msg = ErrorMsg;
            m_file = "";
            m_line = 0;
        }

        /// <summary>
        /// Constructs a CTException with an error code string and a file name and line number indicating
        /// where the exception occurred.
        /// </summary>
        /// <param name="ErrorCode">The error code that generated this exception</param>
        /// <param name="SourceFile">The name of the source file that contains the code in which the exception occurred</param>
        /// <param name="LineNbr">The line number where the exception occurred</param>
        public
        CTException( int ErrorCode, string SourceFile, int LineNbr)
        {
            m_error = ErrorCode;
            m_msg   = "";
            // A null SourceFile throws from LastIndexOf here, while the exception is still being
            // built.
            m_file  = GetFileName( SourceFile ) ;
            m_line  = LineNbr;
        }

        /// <summary>
        /// Constructs a CTException with an error code string, an error message string, and a file name and
        /// line number indicating where the exception occurred.
        /// </summary>
        /// <param name="ErrorCode">The error code that generated this exception</param>
        /// <param name="ErrorMsg">An error message string with further details on the exception</param>
        /// <param name="SourceFile">The name of the source file that contains the code in which the exception occurred</param>
        /// <param name="LineNbr">The line number where the exception occurred</param>
        public
        CTException( int ErrorCode, string ErrorMsg, string SourceFile, int LineNbr)
        {
            m_error = ErrorCode;
            m_msg   = ErrorMsg;
            m_file  = GetFileName(SourceFile);
            m_line  = LineNbr;
        }

        /// <summary>
        /// Constructs a CTException with an error code and an error message string.
        /// The file and line arguments are not stored.
        /// </summary>
        /// <param name="ErrorCode">The error code that generated this exception</param>
        /// <param name="ErrorMsg">An error message string with further details on the exception</param>
        /// <param name="FILE">Not used</param>
        /// <param name="LINE">Not used</param>
        public
        CTException( int ErrorCode, string ErrorMsg, int FILE, int LINE)
        {
            // The file and line fields keep their defaults here: GetSourceFile returns null and
            // GetLineNbr returns 0.
            m_error = ErrorCode;
            m_msg   = ErrorMsg;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CTException()    {}
        
        /// <summary>
        /// Returns the error code associated with this exception
        /// </summary>
        /// <returns>An integer representing the error code.</returns>
        public virtual int GetErrorCode()
        {
            // Cast the result to CTDBRET to compare it with the engine return codes.
            return m_error ;
        }

        /// <summary>
        /// Returns the error message string associated with this exception
        /// </summary>
        /// <returns>A string with the error further details on the exception.</returns>
        public virtual string GetErrorMsg()
        {
            return m_msg ;
        }

        /// <summary>
        /// Returns the name of the file where the exception occurred.
        /// </summary>
        /// <returns>A string containing the file name where the exception occurred.</returns>
        public virtual string GetSourceFile()
        {
            return m_file ;
        }

        /// <summary>
        /// Returns the line number where the exception occurred.
        /// </summary>
        /// <returns>An integer representing the line number where the exception occurred.</returns>
        public virtual int   GetLineNbr()
        {
            return m_line ;
        } 
    } //////////////////////// class CTException:public Exception ////////////////////////
}
