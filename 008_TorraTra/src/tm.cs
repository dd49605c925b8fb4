/*
 * Thirty-six-byte (0x24) sequential block containing one declared private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x24), NativeCppClass, UnsafeValueType]
internal struct tm
{
	private int data;
}
