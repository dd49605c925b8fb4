/*
 * Reserves 48 bytes in sequential layout; only the first eight bytes are a named field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass]
public struct DATOBJ
{
	private long data;
}
