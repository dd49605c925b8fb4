/*
 * Sixteen-byte block marked UnsafeValueType; only the first four bytes are a named field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x10), NativeCppClass, UnsafeValueType]
internal struct _GUID
{
	private int data;
}
