/*
 * Sixty-four bytes (0x40), flagged UnsafeValueType, with only a leading int declared.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x40), NativeCppClass, UnsafeValueType]
internal struct xCREblk
{
	private int data;
}
