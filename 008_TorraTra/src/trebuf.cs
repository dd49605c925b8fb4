/*
 * Public 1304-byte (0x518) sequential block with one private long at offset zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x518), NativeCppClass, UnsafeValueType]
public struct trebuf
{
	private long data;
}
