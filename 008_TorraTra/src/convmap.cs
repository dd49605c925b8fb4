/*
 * Sixteen-byte (0x10) block with one private int at offset zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x10), NativeCppClass, UnsafeValueType]
internal struct convmap
{
	private int data;
}
