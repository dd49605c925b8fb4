/*
 * Reserves 64 (0x40) bytes; the declared Size, not the single long, sets its extent.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 0x40), NativeCppClass]
internal struct _TP_CALLBACK_ENVIRON_V1
{
	private long data;
}
