/*
 * Forty-eight-byte (0x30) sequential block that exposes nothing beyond one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x30), NativeCppClass]
internal struct _iobuf
{
	private long data;
}
