using System;
using System.Runtime.InteropServices;

namespace TorraTra.VeltalinDb
{
    /// <summary>
    /// Options of ctSQLImportTable, which makes an existing data file known to an SQL database:
    /// where the server and database are, who logs on, and which file comes in under which name.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CTSQLIMP_OPTS
    {
        public string server;
        public string database;
        public string user;
        public string password;
        public string file;
        public string table;
    }
}
