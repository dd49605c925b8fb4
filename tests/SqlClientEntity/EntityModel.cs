/*
 * Defines the example's entity classes and opens System.Data.Entity connections and object
 * contexts over its Shop model through the provider. A static constructor installs the entity
 * schemas before any member is used. Connection builds the entity connection string from the
 * model's three metadata files. Context wraps that connection and maps the classes in this
 * assembly onto the model's types.
 */
using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.IO;

namespace Tests.SqlClientEntity
{
    // The entities of the example's model (examples/EntityExample/Shop.csdl).
    public class Customer
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
    }

    public class Order
    {
        public int Id { get; set; }
        public int CustomerId { get; set; }
        public decimal Total { get; set; }
        public System.DateTime Placed { get; set; }
    }

    /// <summary>
    /// The example's entity model over 003's provider (registered in tests/App.config).
    /// </summary>
    internal static class EntityModel
    {
        /// <summary>
        /// Three directory levels above the test assembly's base directory; the example's model
        /// files and executable are found below it.
        /// </summary>
        internal static readonly string Root =
            Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));

        /// <summary>
        /// Runs once, before the first use of Root, Connection or Context, so the schemas are
        /// installed before any entity connection is built.
        /// </summary>
        static EntityModel()
        {
            EntitySchemas.EntitySchemas.Install();
        }

        internal static EntityConnection Connection(string providerConnectionString)
        {
            string model = Path.Combine(Root, "examples", "EntityExample", "Shop");
            // The csdl, ssdl and msl files share one base path, and the provider connection string
            // is embedded in double quotes.
            return new EntityConnection("metadata=" + model + ".csdl|" + model + ".ssdl|" + model + ".msl;" +
                "provider=Veltalin.Data.SqlClient;provider connection string=\"" + providerConnectionString + "\"");
        }

        internal static ObjectContext Context(string providerConnectionString)
        {
            ObjectContext context = new ObjectContext(Connection(providerConnectionString));
            // With a default container set, CreateObjectSet<Customer> and CreateObjectSet<Order>
            // resolve their entity sets without a container prefix.
            context.DefaultContainerName = "ShopEntities";
            // Loads Customer and Order as the CLR types of the model's entities, so queries return
            // and track instances of these classes.
            context.MetadataWorkspace.LoadFromAssembly(typeof(Customer).Assembly);
            return context;
        }
    }
}
