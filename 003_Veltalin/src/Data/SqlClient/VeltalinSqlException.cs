using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Veltalin.SqlClient.Common;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// .NET Data Provider - VeltalinSqlException Class
    /// </summary>
    [Serializable]
    public sealed class VeltalinSqlException : System.Data.Common.DbException
    {
        private VeltalinSqlErrorCollection m_Errors;
        private int m_ErrorPosition; // relative position (not absolute position at this stage)

        #region constructors

        /// <summary>
        /// Retreives all errors
        /// </summary>
        public VeltalinSqlErrorCollection Errors 
        {
		    get 
            {
                // The collection is created on first access, so Errors is never null, even after
                // deserializing a null value.
                if (m_Errors == null) {
                        m_Errors = new VeltalinSqlErrorCollection();
                
				    }
                    return m_Errors;
	    }
        }

		/// <summary>
		/// Creates an empty VeltalinSqlException instance
		/// </summary>
        internal VeltalinSqlException()
        {
            HResult = CalculateHResult(0, 0);
        }

		/// <summary>
		/// Creates a VeltalinSqlException instance
		/// </summary>
        public VeltalinSqlException(string message)
            : base(message)
        {
            HResult = CalculateHResult(0, 0);
        }

		/// <summary>
		/// Creates a VeltalinSqlException instance
		/// </summary>
        internal VeltalinSqlException(string message, Exception innerException)
            : base(message, innerException)
        {
            // Native exceptions contribute their error code and position; any other exception gets
            // error number -999.
            if (innerException is FcSqlException)
            {
                GetInnerFcSqlExceptionErrors((FcSqlException)innerException);
            }
            else
            {
                GetInnerExceptionErrors(innerException);
            }
        }

		/// <summary>
		/// Creates a VeltalinSqlException instance
		/// </summary>
        internal VeltalinSqlException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
			m_Errors = (VeltalinSqlErrorCollection)info.GetValue("errors", typeof(VeltalinSqlErrorCollection));
        }
        #endregion
        
        #region ISerialization methods
        
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context) 
        {
			// This writes the field directly, so it stores null when Errors was never touched.
			info.AddValue("errors", m_Errors);
			base.GetObjectData(info, context);
        }
        
        #endregion

        /// <summary>
        /// Gets the error number for the first error on the stack
        /// </summary>
		public int ErrorNumber 
        {
            get
            {
		        if (Errors.Count > 0) {
	                return Errors[0].Number;
		        } else {
		            return 0;
		        }
            } 
	    }

        /// <summary>
        /// Gets the error message for the first error on the stack
        /// </summary>
		public string ErrorMessage 
        {
            get
            {
		        if (Errors.Count > 0) {
	                return Errors[0].Message;
		        } else {
		            return "";
		        }
            } 
	    }

        public int ErrorPosition
        {
            get
            {
                return m_ErrorPosition;
            } 
        }

        #region InnerException Error Processing
        
        // Extract the error codes from the inner exception to our DbException errors collection.
        internal void GetInnerFcSqlExceptionErrors(FcSqlException innerException)
        {
            Errors.Add(innerException.Message, (int)innerException.Error);            
            // The code is cast to short, so native codes outside the 16-bit range are truncated.
            HResult = CalculateHResult(0, (short)innerException.Error);
            m_ErrorPosition = innerException.ErrorPosition;
        }

        internal void GetInnerExceptionErrors(Exception innerException)
        {
            Errors.Add(innerException.Message, -999);
        }

        #endregion

        #region private method

        // Stolen from System.Data.OleDb
        private int CalculateHResult(short facility, short code) {
		// Starts from the sign bit, then adds facility shifted left 16 plus code. Example:
		// facility 0 and code 5 give int.MinValue + 5.
		int hresult = int.MinValue;

		hresult += (facility << 16); // Bit field starting at 16.
		hresult += code;

		return hresult;
        }

        #endregion
    }
}
