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

        public VeltalinSqlCommandBuilder(VeltalinSqlDataAdapter adapter)
            : this()
        {
            DataAdapter = adapter;
        }

        public new VeltalinSqlDataAdapter DataAdapter
        {
            get { return (VeltalinSqlDataAdapter)base.DataAdapter; }
            set { base.DataAdapter = value; }
        }

        public new VeltalinSqlCommand GetInsertCommand()
        {
            return (VeltalinSqlCommand)base.GetInsertCommand();
        }

        public new VeltalinSqlCommand GetUpdateCommand()
        {
            return (VeltalinSqlCommand)base.GetUpdateCommand();
        }

        public new VeltalinSqlCommand GetDeleteCommand()
        {
            return (VeltalinSqlCommand)base.GetDeleteCommand();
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

        public override string QuoteIdentifier(string unquotedIdentifier)
        {
            return QuotePrefix + unquotedIdentifier.Replace(QuoteSuffix, QuoteSuffix + QuoteSuffix) + QuoteSuffix;
        }

        public override string UnquoteIdentifier(string quotedIdentifier)
        {
            if (quotedIdentifier.StartsWith(QuotePrefix) && quotedIdentifier.EndsWith(QuoteSuffix) && quotedIdentifier.Length > 1)
                return quotedIdentifier.Substring(1, quotedIdentifier.Length - 2).Replace(QuoteSuffix + QuoteSuffix, QuoteSuffix);
            return quotedIdentifier;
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
