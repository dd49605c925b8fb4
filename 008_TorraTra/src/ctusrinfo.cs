/*
 * Forty bytes in size, with only a private int declared at the front.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=40), UnsafeValueType]
internal struct ctusrinfo
{
    private int data;
}
