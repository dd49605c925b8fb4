/*
 * Fixes a 24-byte (0x18) sequential block behind one private long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x18), NativeCppClass]
internal struct _SECURITY_ATTRIBUTES
{
	private long data;
}
