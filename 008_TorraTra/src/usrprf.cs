/*
 * Provides 144 bytes (0x90) of sequential storage behind a single private int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x90), NativeCppClass, UnsafeValueType]
internal struct usrprf
{
	private int data;
}
