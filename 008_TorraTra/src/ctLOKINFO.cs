/*
 * Fifty-six bytes (0x38), marked UnsafeValueType, with one named long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x38), NativeCppClass, UnsafeValueType]
internal struct ctlokinfo
{
	private long data;
}
