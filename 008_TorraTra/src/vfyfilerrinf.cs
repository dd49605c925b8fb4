/*
 * Twelve bytes, room for three ints, of which only the first is named.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=12), NativeCppClass, UnsafeValueType]
internal struct vfyfilerrinf
{
    private int data;
}
