/*
 * Fixes 24 bytes (0x18); its nested types are declared inside it but never embedded as fields, so
 * the outer struct's bytes have no typed view.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x18)]
internal struct tagVARIANT
{
    private long data;

    /// <summary>
    /// Explicit layout with FieldOffset(0): any further field added here at offset zero would
    /// overlap the existing long.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Explicit, Size=0x18), UnsafeValueType]
    internal struct VariantUnion
    {
        [FieldOffset(0)]
        private long data;

        [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x18)]
        internal struct VariantData
        {
            private long data;

            [NativeCppClass, StructLayout(LayoutKind.Explicit, Size=0x10)]
            internal struct ValueUnion
            {
                [FieldOffset(0)]
                private long data;

                /// <summary>
                /// RecordData and its enclosing ValueUnion both declare a size of 16 bytes.
                /// </summary>
                [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x10)]
                internal struct RecordData
                {
                    private long data;
                }
            }
        }
    }
}
