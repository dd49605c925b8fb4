/*
 * Flags enum in which each value is a distinct power of two, so values combine with OR and are
 * tested with AND.
 */
namespace TorraTra.Isam
{
    using System;

    [Flags]
    public enum BLKMODE
    {
        FBAPPOPEN = 0x100,
        FBAUTOPEN = 0x80,
        FBBLOCK = 1,
        FBDIFUSER = 0x200,
        FBISAM = 4,
        FBLOWL = 8,
        FBPERSIST = 0x800,
        FBUNBLOCK = 2
    }
}
