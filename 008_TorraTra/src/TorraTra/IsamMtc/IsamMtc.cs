namespace TorraTra.IsamMtc
{
    /// <summary>
    /// The multi-threaded client form of the ISAM layer. Its calls are those of TorraTra.Isam
    /// (mVeltalin, VeltalinSession, VeltalinFile over the mtclient library); callers written
    /// against this namespace import it and use the TorraTra.Isam types.
    /// </summary>
    internal static class IsamMtc
    {
    }
}
