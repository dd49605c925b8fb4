/*
 * A 504-byte (0x1f8) block; ctsa's SA_USERS import takes a pointer to it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x1f8), NativeCppClass, UnsafeValueType]
internal struct _saUSRI
{
	private long data;
}
