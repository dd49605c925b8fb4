using System;
using System.Data.Metadata.Edm;
using System.Diagnostics;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// Converts between the server version string and the manifest token. Both directions support
    /// only V9, V10 and V11.
    /// </summary>
    internal static class StoreVersionUtils
    {
        internal static StoreVersion GetStoreVersion(VeltalinSqlConnection connection)
        {
            Trace.WriteLine("StoreVersionUtils::GetStoreVersion()");
            // server version can be represented as X.Y.Z - for version determination, only X is 
            // important
            if (connection.ServerVersion.StartsWith(@"V9", StringComparison.Ordinal))
            {
                return StoreVersion.V9;
            }
            else if (connection.ServerVersion.StartsWith(@"V10", StringComparison.Ordinal))
            {
                return StoreVersion.V10;
            }
            else if (connection.ServerVersion.StartsWith(@"V11", StringComparison.Ordinal))
            {
                return StoreVersion.V11;
            }
            else
            {
                // Don't recognize the version -- can't proceed without a version hint
                throw new ArgumentException(@"Server version not supported.");
            }
        }

        /// <summary>
        /// Gets the version information in terms most appropriate for the store.
        /// </summary>
        /// <param name="version">The version to convert</param>
        /// <returns>The converted key.</returns>
        /// <remarks>
        /// This will be used to look up a connection manifest in the "Providers" section
        /// of the configuration file, and should correspond to "ProviderManifestToken"
        /// attributes in that file.
        /// </remarks>
        internal static string GetVersionHint(StoreVersion version)
        {
            switch (version)
            {

                case StoreVersion.V9:
                    return @"V9";

                case StoreVersion.V10:
                    return @"V10";

                case StoreVersion.V11:
                    return @"V11";

                // Reached only for a value outside the three listed members.
                default:
                    throw new ArgumentException(
                        @"Could not determine storage version; a valid storage connection or a version hint is required.");
            }
        }
    }
}
