/*
 * Public 56-byte (0x38) block in which only the first eight bytes have a field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x38), NativeCppClass]
public struct iidx
{
	private long data;
}
