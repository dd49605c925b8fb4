using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Veltalin.Data.SqlClient;
using System.Data.Common;

namespace veltalinSqlExplorer
{
    public enum HandlerType
    {
        LABEL,
        PBARSET,
        PBARSTEP
    }

    /// <summary>
    /// The source side is reached only through IDbConnection and these members; only the target
    /// connection and command are c-tree types.
    /// </summary>
    interface ForeignServer
    {
        /// <summary>
        /// Create tree view from info in server.
        /// </summary>
        void Connect(TreeView tree, string serverAddress, bool Extended);

        /// <summary>
        /// Create a schema for a specific table in the server.
        /// </summary>
        TableSchema CreateTableSchema(IDbConnection sqlConn, string tableName, bool IsUnicodeServer);
        /// <summary>
        /// View and synonym counterparts of CreateTableSchema; they take no IsUnicodeServer flag.
        /// </summary>
        ViewSchema CreateViewSchema(IDbConnection sqlConn, string viewName);
        SynonymSchema CreateSynonymSchema(IDbConnection sqlConn, string synName);
        /// <summary>
        /// Read the names of all the tables in the server.
        /// </summary>
        List<string> ReadServerTables(string connString, string Db);
        List<string> ReadServerViews(string connString, string Db);
        List<string> ReadServerSynonyms(string connString, string Db);

        /// <summary>
        /// Get a connection to a given database in the server.
        /// </summary>
        IDbConnection GetConnection(string connString, string db);

        /// <summary>
        /// Copy table info from server to c-tree
        /// </summary>
        bool CopyRows(IDbConnection conn, VeltalinSqlConnection veltalinConn, VeltalinSqlCommand insert, TableSchema schema, bool IsUnicodeServer, System.Text.StringBuilder warnings, bool createScript, System.IO.StreamWriter sw);
        /// <summary>
        /// Same copy without the createScript flag and script writer. Messages are appended to
        /// warnings in both overloads.
        /// </summary>
        bool CopyRows(IDbConnection conn, VeltalinSqlConnection veltalinConn, VeltalinSqlCommand insert, TableSchema schema, bool IsUnicodeServer, System.Text.StringBuilder warnings);

        bool SupportsIdentity(System.Data.IDbConnection conn);

        void SetDataTypes(TableSchema schema);

        /// <summary>
        /// Stop the conversion if stop is true.
        /// </summary>
        void StopConversion(bool stop);
    };
}
