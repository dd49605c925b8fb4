/*
 * A 262-byte (0x106) block; its short field gives it two-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x106), NativeCppClass, UnsafeValueType]
internal struct ctfilinfo
{
	private short data;
}
