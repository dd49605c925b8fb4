using System;

namespace TorraTra.Isam
{
    /// <summary>
    /// Describes a resource - region of data in the file content that is custom data
    /// </summary>
	public struct RESOURCE_STRUCT
	{
		/// <summary>
		/// The parameterless form leaves info null; only the size constructor allocates it.
		/// </summary>
		public System.UInt32 type;
		public System.UInt32 number;
		public System.UInt32 length;
		public System.UInt64 offset;

		public String name;
		public System.Byte[] info;

		/// <summary>
		/// Allocates a zeroed info buffer of exactly size bytes; a size of 0 gives an empty array,
		/// not null.
		/// </summary>
		public RESOURCE_STRUCT( System.UInt32 size ) : this()
		{
			info = new byte[ size ];
		}
	}
}
