namespace Veltalin.Data.SqlClient
{
    internal partial class VeltalinSqlProviderManifest
    {
        /// <summary>
        /// The names of the string and binary facets that GetStoreType reads from an EDM type.
        /// </summary>
        internal const string MaxLengthFacetName = "MaxLength";
        internal const string UnicodeFacetName = "Unicode";
        internal const string FixedLengthFacetName = "FixedLength";
    }
}
