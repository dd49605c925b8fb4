/*
 * Sixteen-byte (0x10) sequential block declared around one private long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x10), NativeCppClass]
internal struct localeinfo_struct
{
	private long data;
}
