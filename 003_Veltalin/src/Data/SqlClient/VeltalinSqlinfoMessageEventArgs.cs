using System;

namespace Veltalin.Data.SqlClient
{
	/// <summary>
	/// Provides information relating to events that extend the SqlError class.
	/// </summary>
	public sealed class VeltalinSqlInfoMessageEventArgs : EventArgs
	{
		private VeltalinSqlErrorCollection errors = new VeltalinSqlErrorCollection();
		private String message = String.Empty;

		/// <summary>
		/// Gets the collection of errors.
		/// </summary>
        public VeltalinSqlErrorCollection Errors 
        {
            get { return errors; }
        }

        public String Message
        {
            get { return message; }
        }

		internal VeltalinSqlInfoMessageEventArgs(VeltalinSqlException ex )
		{
			message = ex.Message;

			// The errors are copied into a new collection, so later additions to the exception do
			// not affect these args.
			foreach (VeltalinSqlError error in ex.Errors)
            {
				errors.Add(error.Message, error.Number);
			}
		}
	}
}
