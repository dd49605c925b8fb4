/// VERIFY_FILE.cs
/// 
/// Structure describing options and parameters for an index verify (chkfil) operation.
///   
/// For more information about verify, see the TorraTra Server(TM) documentation.

using System;

namespace TorraTra.Isam
{
	/// <summary>
	/// Plain option holder with no validation; every field starts at its default, so chkkey starts
	/// at 0.
	/// </summary>
	public class VERIFY_FILE
	{
		/// <summary>
		/// Flags for (VERIFY_FILE_OPTIONS)
		/// </summary>
		public VERIFY_FILE_OPTIONS options;

		/// <summary>
		/// Check key for chkfil(): 0 checks the physical records in the data file,
		/// other values select the index checks to run.
		/// </summary>
		public Int32 chkkey; 
		
		/// <summary>
		/// Path to database file
		/// </summary>
		public String datnam;
		/// <summary>
		/// No comment or check here; left null unless set by the caller.
		/// </summary>
		public String fileword;
	}
}
