/*
 * Forty-eight bytes (0x30) in sequential layout, with one private long declared.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x30), NativeCppClass]
internal struct tagMSG
{
	private long data;
}
