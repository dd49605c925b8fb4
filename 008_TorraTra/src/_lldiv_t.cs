/*
 * Sixteen bytes (0x10), flagged UnsafeValueType, with one private long at the start.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x10), UnsafeValueType, NativeCppClass]
internal struct _lldiv_t
{
	private long data;
}
