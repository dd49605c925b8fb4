/*
 * Reserves 24 bytes (0x18); the nested union and data types are declarations only and are never
 * fields of the outer struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x18), NativeCppClass]
internal struct tagPROPVARIANT
{
	private long data;

	/// <summary>
	/// Explicit layout places the long at offset zero, and Size stretches the union to 24 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 0x18), NativeCppClass, UnsafeValueType]
	internal struct PropVariantUnion
	{
		[FieldOffset(0)]
		private long data;

		[StructLayout(LayoutKind.Sequential, Size = 0x18), NativeCppClass]
		internal struct PropVariantData
		{
			private long data;

			[StructLayout(LayoutKind.Explicit, Size = 0x10), NativeCppClass]
			internal struct ValueUnion
			{
				[FieldOffset(0)]
				private long data;
			}
		}
	}
}
