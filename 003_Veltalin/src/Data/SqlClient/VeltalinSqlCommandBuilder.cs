using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace Veltalin.Data.SqlClient
{
    /// <summary>
    /// Builds the INSERT, UPDATE and DELETE commands of a data adapter from its SELECT command.
    /// Identifiers are quoted with double quotes; values are bound through '?' markers, in the
    /// order the generated text names them.
    /// </summary>
    public sealed class VeltalinSqlCommandBuilder : DbCommandBuilder
    {
        public VeltalinSqlCommandBuilder()
        {
            QuotePrefix = "\"";
            QuoteSuffix = "\"";
        }

        /// <summary>
        /// The parameter takes its type from the column's provider type in the schema table.
        /// </summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            VeltalinSqlParameter p = (VeltalinSqlParameter)parameter;
            object providerType = row[SchemaTableColumn.ProviderType];
            if (providerType != DBNull.Value)
                p.VeltalinSqlDbType = (VeltalinSqlDbType)Convert.ToInt32(providerType, CultureInfo.InvariantCulture);
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return String.Format(CultureInfo.InvariantCulture, "p{0}", parameterOrdinal);
        }

        protected override string GetParameterName(string parameterName)
        {
            return parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "?";
        }

        private void RowUpdatingHandler(object sender, VeltalinSqlRowUpdatingEventArgs e)
        {
            base.RowUpdatingHandler(e);
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            VeltalinSqlDataAdapter veltalinAdapter = (VeltalinSqlDataAdapter)adapter;
            if (adapter == base.DataAdapter)
                veltalinAdapter.RowUpdating -= RowUpdatingHandler;
            else
                veltalinAdapter.RowUpdating += RowUpdatingHandler;
        }
    }
}
