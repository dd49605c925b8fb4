/*
 * A 488-byte (0x1e8) sequential block whose only named member is a private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x1e8), NativeCppClass]
internal struct ctinit
{
	private long data;
}
