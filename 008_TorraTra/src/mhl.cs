/*
 * Public sixteen-byte (0x10) value type that holds one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x10), NativeCppClass]
public struct mhl
{
	private long data;
}
