using System.Globalization;
using System.IO;
using System.Text;

namespace Veltalin.Data.SqlClient.Entity
{
    /// <summary>
    /// Collects the text that the SQL fragments write.
    /// </summary>
    internal class SqlWriter : StringWriter
    {
        public SqlWriter(StringBuilder b)
            : base(b, CultureInfo.InvariantCulture)
        {
        }
    }
}
