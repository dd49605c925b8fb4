/*
 * Sixty-byte sequential block in which only the leading four bytes form a named field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 60), UnsafeValueType, NativeCppClass]
internal struct tagTEXTMETRICW
{
    private int data;
}
