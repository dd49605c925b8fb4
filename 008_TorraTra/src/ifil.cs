/*
 * Public 56-byte (0x38) sequential block, the same size as iidx, holding one long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x38), NativeCppClass]
public struct ifil
{
	private long data;
}
