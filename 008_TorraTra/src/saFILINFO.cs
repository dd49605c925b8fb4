using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// A 0x1a0-byte file security record, reached through native pointers only: fil_name[256],
/// fil_pass[64], fil_group[32], fil_owner[32], fil_mask[32].
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 0x1a0), NativeCppClass, UnsafeValueType]
internal struct saFILINFO
{
	private long data;
}
