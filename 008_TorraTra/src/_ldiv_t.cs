/*
 * Eight bytes in size, though only its first int is declared.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct _ldiv_t
{
	private int data;
}
