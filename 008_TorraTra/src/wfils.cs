/*
 * Public 1552-byte (0x610) block marked UnsafeValueType, holding one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType, StructLayout(LayoutKind.Sequential, Size=0x610), NativeCppClass]
public struct wfils
{
    private long data;
}
