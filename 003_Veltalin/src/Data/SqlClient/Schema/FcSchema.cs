using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace Veltalin.Data.SqlClient.Schema
{
    /// <summary>
    /// Base of the schema collections that are read with a query: the collection builds its SQL
    /// from the restrictions (GetCommandText), the query runs with the restrictions still set
    /// bound in order as :p0, :p1, ... (a restriction the text holds no marker for is not bound),
    /// and the collection may shape the result (ProcessResult).
    /// </summary>
    internal abstract class FcSchema
    {
        protected abstract StringBuilder GetCommandText(string[] restrictions);

        /// <summary>
        /// Collections whose query already gives the final shape keep it as it is.
        /// </summary>
        protected virtual DataTable ProcessResult(DataTable schema)
        {
            return schema;
        }

        public DataTable GetSchema(VeltalinSqlConnection connection, string collectionName, string[] restrictions)
        {
            string sql = GetCommandText(restrictions).ToString();
            DataTable schema = FcSchemaFactory.RunQuery(connection, collectionName, sql, restrictions);
            return ProcessResult(schema);
        }
    }

    sealed partial class FcSchemaFactory
    {
        /// <summary>
        /// Runs the collection's query and returns its rows in a table named after it.
        /// </summary>
        internal static DataTable RunQuery(VeltalinSqlConnection connection, string collectionName, string sql, string[] restrictions)
        {
            using (VeltalinSqlCommand command = new VeltalinSqlCommand(sql, connection))
            {
                if (restrictions != null)
                {
                    int n = 0;
                    foreach (string value in restrictions)
                    {
                        if (value == null)
                            continue;
                        string name = String.Format(CultureInfo.InvariantCulture, "p{0}", n++);
                        if (sql.Contains(":" + name))
                            command.Parameters.Add(new VeltalinSqlParameter(name, value));
                    }
                }
                DataTable schema = new DataTable(collectionName);
                schema.Locale = CultureInfo.InvariantCulture;
                new VeltalinSqlDataAdapter(command).Fill(schema);
                return schema;
            }
        }

        /// <summary>
        /// A collection populated by a query: its PopulationString in the metadata resource, run
        /// with the restrictions bound.
        /// </summary>
        private static DataTable SqlCommandSchema(VeltalinSqlConnection connection, string collectionName, string[] restrictions)
        {
            DataSet metaData = new DataSet();
            metaData.ReadXml(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(ResName));
            DataRow[] row = metaData.Tables[System.Data.Common.DbMetaDataCollectionNames.MetaDataCollections].Select(
                String.Format("CollectionName = '{0}'", collectionName));
            return RunQuery(connection, collectionName, row[0]["PopulationString"].ToString(), restrictions);
        }
    }
}
