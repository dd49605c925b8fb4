/*
 * Reserves 1728 bytes (0x6c0) as one sequential block headed by a long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x6c0), NativeCppClass, UnsafeValueType]
internal struct ctgvars
{
	private long data;
}
