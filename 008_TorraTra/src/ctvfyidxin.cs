/*
 * Thirty-two-byte (0x20) block marked UnsafeValueType, with one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x20), NativeCppClass, UnsafeValueType]
internal struct ctvfyidxin
{
	private long data;
}
