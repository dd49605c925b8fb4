/*
 * Lists server store versions, each valued at its major version number.
 */
namespace Veltalin.Data.SqlClient
{
    using Veltalin.SqlClient;
    using Veltalin.SqlClient.Common;

    internal enum StoreVersion
    {
        V9 = 9,
        V10 = 10,
        V11 = 11
    }
}
