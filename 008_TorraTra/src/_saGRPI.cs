/*
 * A 176-byte (0xb0) block; ctsa holds a static pointer to this type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0xb0), NativeCppClass, UnsafeValueType]
internal struct _saGRPI
{
	private long data;
}
