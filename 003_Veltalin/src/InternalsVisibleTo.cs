using System.Runtime.CompilerServices;

// The SQL server stand-in (stubs/sqlserver) speaks the same wire format with the client's own
// stream, packet and value classes, and the tests check the client's rules directly.
[assembly: InternalsVisibleTo("VeltalinSqlServer")]
[assembly: InternalsVisibleTo("Tests")]
