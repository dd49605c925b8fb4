/*
 * Declares an enum with a single member, dummy, whose value is zero.
 */
namespace TorraTra.VeltalinDb.ENUMS;

public enum DUMMY
{
    dummy,
}
