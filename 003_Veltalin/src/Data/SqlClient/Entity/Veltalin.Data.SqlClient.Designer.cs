using System.Data.SqlClient;
using Veltalin.Data.SqlClient.Entity;
using System.Data.Common.CommandTrees;

namespace Veltalin.Data.SqlClient.Entity
{
    /// <summary>
    /// Represents a SQL fragment; enables hierarchical SQL composition.
    /// </summary>
    internal interface ISqlFragment
    {
        /// <summary>
        /// Generates the SQL string corresponding to this fragment.
        /// </summary>        
        void WriteSql(SqlWriter writer, SqlGenerator sqlGenerator);
    }

}
