namespace TorraTra.Isam.Types
{
    /// <summary>
    /// The ISAM layer's types (IFIL_STRUCT, HEADER_STRUCT, FILE_MODE, ...) stand in TorraTra.Isam
    /// itself; callers that import this namespace use them from there.
    /// </summary>
    internal static class Types
    {
    }
}
