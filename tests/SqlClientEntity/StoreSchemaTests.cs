/*
 * Checks the provider's store schema, the StoreSchemaDefinition and StoreSchemaMapping its
 * manifest returns. It loads them beside System.Data.Entity's own conceptual schema information
 * model into one MetadataWorkspace. Then it queries SchemaInformation.TableColumns over an entity
 * connection for a freshly created table. The manifest is first checked for two EDM-to-store type
 * mappings. The rows then show each column's name, store type, maximum length, scale and
 * nullability, in column order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.EntityClient;
using System.Data.Mapping;
using System.Data.Metadata.Edm;
using System.Xml;
using Tests.SqlClient;
using Veltalin.Data.SqlClient;
using Xunit;

namespace Tests.SqlClientEntity
{
    /// <summary>
    /// The provider's store schema (its manifest's StoreSchemaDefinition and StoreSchemaMapping):
    /// System.Data.Entity's schema information model read from the server's catalog.
    /// </summary>
    [Collection("SqlServer")]
    public class StoreSchemaTests
    {
        private readonly SqlServerFixture m_server;

        public StoreSchemaTests(SqlServerFixture server)
        {
            m_server = server;
        }

        [Fact]
        public void SchemaInformationListsATablesColumns()
        {
            EntitySchemas.EntitySchemas.Install();
            // The provider services are obtained through the factory's IServiceProvider, and the
            // manifest is requested for the token "V11".
            DbProviderServices services = (DbProviderServices)((IServiceProvider)VeltalinSqlClientFactory.Instance).GetService(typeof(DbProviderServices));
            DbProviderManifest manifest = services.GetProviderManifest("V11");
            Assert.Equal("timestamp", manifest.GetStoreType(TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.DateTime))).EdmType.Name);
            // The arguments ask for a non-Unicode, fixed-length string, which the manifest maps to
            // char.
            Assert.Equal("char", manifest.GetStoreType(TypeUsage.CreateStringTypeUsage(PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.String), false, true)).EdmType.Name);
            // System.Data.Entity's own schema information model.
            EdmItemCollection edm = new EdmItemCollection(new XmlReader[] { XmlReader.Create(typeof(DbProviderServices).Assembly
                .GetManifestResourceStream("System.Data.Resources.DbProviderServices.ConceptualSchemaDefinition.csdl")) });
            // The store and mapping collections come from the manifest itself; the mapping ties
            // them to the conceptual model loaded from System.Data.Entity's resource.
            StoreItemCollection store = new StoreItemCollection(new XmlReader[] { manifest.GetInformation(DbProviderManifest.StoreSchemaDefinition) });
            StorageMappingItemCollection mapping = new StorageMappingItemCollection(edm, store,
                new XmlReader[] { manifest.GetInformation(DbProviderManifest.StoreSchemaMapping) });
            // All three collections must be registered before the entity connection below can
            // translate queries on SchemaInformation.
            MetadataWorkspace workspace = new MetadataWorkspace();
            workspace.RegisterItemCollection(edm);
            workspace.RegisterItemCollection(store);
            workspace.RegisterItemCollection(mapping);

            using (VeltalinSqlConnection conn = new VeltalinSqlConnection(m_server.ConnectionString()))
            {
                conn.Open();
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("drop table if exists schema_probe", conn))
                    cmd.ExecuteNonQuery();
                // The three columns cover a not-null column, a length-limited string and a numeric
                // with a scale.
                using (VeltalinSqlCommand cmd = new VeltalinSqlCommand("create table schema_probe (id integer not null, label varchar(12), amount numeric(9,3))", conn))
                    cmd.ExecuteNonQuery();
            }
            List<string> columns = new List<string>();
            // This entity connection takes the prepared workspace and a store connection instead
            // of a metadata connection string.
            using (EntityConnection conn = new EntityConnection(workspace, new VeltalinSqlConnection(m_server.ConnectionString())))
            {
                conn.Open();
                // With SequentialAccess the reader's columns must be read in order, as the loop
                // reads them from 0 to 4.
                using (EntityCommand cmd = new EntityCommand("SELECT c.Name, c.ColumnType.TypeName, c.ColumnType.MaxLength, c.ColumnType.Scale, c.IsNullable " +
                    "FROM SchemaInformation.TableColumns AS c WHERE c.Parent.Name = 'schema_probe' ORDER BY c.Ordinal", conn))
                using (DbDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.SequentialAccess))
                {
                    while (reader.Read())
                        columns.Add(reader.GetString(0) + " " + reader.GetString(1) + " " + reader.GetValue(2) + " " + reader.GetValue(3) + " " + reader.GetBoolean(4));
                }
            }
            // Missing values come back as DBNull and print as empty strings. So id, with no length
            // or scale, gives "id integer   False" with three spaces, and amount, with scale 3 but
            // no length, gives "amount numeric  3 True".
            Assert.Equal(new[] { "id integer   False", "label varchar 12  True", "amount numeric  3 True" }, columns);
        }
    }
}
