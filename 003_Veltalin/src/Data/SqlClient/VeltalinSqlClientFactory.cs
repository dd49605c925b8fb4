using System;
using System.Data.Common;
using System.Security.Permissions;

namespace Veltalin.Data.SqlClient
{
    public sealed class VeltalinSqlClientFactory : DbProviderFactory, IServiceProvider
    {
        /// <summary>
        /// Shared instance that provider registration resolves by reflection; the public
        /// constructor still allows separate instances.
        /// </summary>
        public static readonly VeltalinSqlClientFactory Instance = new VeltalinSqlClientFactory();

        /// <summary>
        /// Returning false tells generic ADO.NET code not to call CreateDataSourceEnumerator, which
        /// is not overridden here.
        /// </summary>
        public override bool CanCreateDataSourceEnumerator
        {
            get
            {
                return false;
            }
        }

        public VeltalinSqlClientFactory()
        {
        }

        public override DbCommand CreateCommand()
        {
            return new VeltalinSqlCommand();
        }

        public override DbConnection CreateConnection()
        {
            return new VeltalinSqlConnection();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new VeltalinSqlConnectionStringBuilder();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new VeltalinSqlDataAdapter();
        }

        public override DbParameter CreateParameter()
        {
            return new VeltalinSqlParameter();
        }

        public override System.Security.CodeAccessPermission CreatePermission(PermissionState state)
        {
            return new VeltalinSqlClientPermission(state);
        }

        public override DbCommandBuilder CreateCommandBuilder()
        {
            return new VeltalinSqlCommandBuilder();
        }

        /// <summary>
        /// Entity Framework asks the factory for DbProviderServices through this interface; any
        /// other service type gets null, so callers must handle a missing service.
        /// </summary>
        object IServiceProvider.GetService(Type serviceType)
        {
#if ENTITY_FRAMEWORK
            if (serviceType == typeof(DbProviderServices))
            {
                return VeltalinSqlProviderServices.Instance;
            }
#endif
            return null;
        }
    }
}
