/*
 * Sixty-four-byte (0x40) sequential block whose contents cannot be reached through fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x40), NativeCppClass]
internal struct ctvfyfil
{
	private long data;
}
