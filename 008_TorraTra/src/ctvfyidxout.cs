/*
 * Eighty-four bytes (0x54); its single private int sets four-byte alignment.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=0x54), UnsafeValueType, NativeCppClass]
internal struct ctvfyidxout
{
    private int data;
}
