/// VERIFY_OUTPUT.cs
/// 
/// Class used to describe the results of a file verification operation.

using System;

namespace TorraTra.Isam
{
	/// <summary>
	/// Results of a file verification operation.
	/// </summary>
	public class VERIFY_OUTPUT
	{
        /// <summary>
        /// total index nodes
        /// </summary>
        public int smtynod;  // total index nodes

        /// <summary>
        /// bad node count
        /// </summary>
        public int sbadnod;  // bad node count

        /// <summary>
        /// unreachable node cnt
        /// </summary>
        public int sununod;  // unreachable node cnt

        /// <summary>
        /// reserve block cnt
        /// </summary>
        public int sresnod;  // reserve block cnt

        /// <summary>
        /// missing node cnt
        /// </summary>
        public int smisnod;  // missing node cnt

        /// <summary>
        /// bad link cnt
        /// </summary>
        public int sbadlnk;  // bad link cnt

		/// <summary>
		/// key count by node
		/// </summary>
		public Int32[] snodcnt; // key count by node;

		/// <summary>
		/// snodcnt is always allocated with 15 entries, so callers may index 0 to 14 without a null
		/// check.
		/// </summary>
		public VERIFY_OUTPUT()
		{
			// The array length is fixed here; any engine data written into it must not exceed 15
			// counts.
			snodcnt = new int[15];
		}
	}
}
