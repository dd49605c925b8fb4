/*
 * Six bytes, room for three shorts, yet only the first short is named.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 6), NativeCppClass]
public struct iseg
{
	private short data;
}
