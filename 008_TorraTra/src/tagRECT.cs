/*
 * Sixteen bytes (0x10), marked UnsafeValueType, with one private int at the start.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x10), NativeCppClass, UnsafeValueType]
internal struct tagRECT
{
	private int data;
}
