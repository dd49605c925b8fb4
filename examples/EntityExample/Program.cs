/*
 * Creates two tables through the provider's ADO.NET classes, then opens three object contexts on
 * them one after another. The first adds three customers and three orders and saves them in one
 * call. The second runs LINQ queries (a filter with a sort, a join grouped by name, a skip) and
 * saves an update and a delete. The third reads the results back. Each context is disposed before
 * the next one opens, so each later context sees only what the server holds, not entities tracked
 * in memory. CreateTables must run first, because the model maps onto the tables it creates.
 */
using System;
using System.Data.Objects;
using System.Linq;
using Veltalin.Data.SqlClient;

// Example of 003's Entity Framework provider: a small entity model (Shop.csdl, .ssdl, .msl) over
// two tables, whose entities are inserted, queried, updated and deleted through System.Data.Entity
// with the provider (registered in EntityExample.exe.config).
// Usage: EntityExample.exe [provider connection string]
// (default: the SQL server stand-in of stubs/sqlserver on 127.0.0.1:6597)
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
    public DateTime Placed { get; set; }
}

public class ShopEntities : ObjectContext
{
    /// <summary>
    /// Builds an Entity Framework connection string from the three model resources, the provider's
    /// invariant name and the caller's string in quotes; "ShopEntities" names the default
    /// container.
    /// </summary>
    public ShopEntities(string providerConnectionString)
        : base("metadata=res://EntityExample/Shop.csdl|res://EntityExample/Shop.ssdl|res://EntityExample/Shop.msl;" +
            "provider=Veltalin.Data.SqlClient;provider connection string=\"" + providerConnectionString + "\"", "ShopEntities")
    {
        Customers = CreateObjectSet<Customer>();
        Orders = CreateObjectSet<Order>();
    }

    public ObjectSet<Customer> Customers { get; private set; }
    public ObjectSet<Order> Orders { get; private set; }
}

internal static class Program
{
    private static int Main(string[] args)
    {
        string connString = args.Length > 0 ? args[0] :
            "Data Source=127.0.0.1;Port Number=6597;Initial Catalog=veltalin;User ID=admin;Password=ADMIN";
        // Mono's System.Data.Entity lacks its model schemas: the stand-in supplies them.
        EntitySchemas.EntitySchemas.Install();
        CreateTables(connString);

        using (ShopEntities shop = new ShopEntities(connString))
        {
            // Ids are given by hand because the tables declare id as a plain primary key with no
            // generated value.
            shop.Customers.AddObject(new Customer { Id = 1, Name = "Ada", City = "Lyon" });
            shop.Customers.AddObject(new Customer { Id = 2, Name = "Bert", City = "Graz" });
            shop.Customers.AddObject(new Customer { Id = 3, Name = "Cleo", City = "Lyon" });
            shop.Orders.AddObject(new Order { Id = 11, CustomerId = 1, Total = 7.25m });
            shop.Orders.AddObject(new Order { Id = 12, CustomerId = 3, Total = 30m });
            Order first = new Order { Id = 10, CustomerId = 1, Total = 12.50m };
            shop.Orders.AddObject(first);
            // SaveChanges returns the number of objects written: 6 here, three customers and three
            // orders.
            Console.WriteLine("inserted: " + shop.SaveChanges());
            // Placed is never assigned, so it stays at its default; this prints True only if
            // SaveChanges brought the server's default timestamp back into first.
            Console.WriteLine("order 10 placed (by the server): " + (first.Placed > DateTime.MinValue));
        }

        using (ShopEntities shop = new ShopEntities(connString))
        {
            // A captured local like city reaches the server as a query parameter in Entity
            // Framework's LINQ translation, not as a literal.
            string city = "Lyon";
            foreach (Customer c in shop.Customers.Where(c => c.City == city).OrderBy(c => c.Name))
                Console.WriteLine("in " + city + ": " + c.Name);
            // Inner join, so Bert, who has no orders, is left out: Ada gets orders 10 and 11
            // (count 2, total 12.50 + 7.25 = 19.75) and Cleo gets order 12 (count 1, total 30).
            var totals = from c in shop.Customers
                         join o in shop.Orders on c.Id equals o.CustomerId
                         group o by c.Name into g
                         orderby g.Key
                         select new { Name = g.Key, Count = g.Count(), Total = g.Sum(o => o.Total) };
            foreach (var t in totals)
                Console.WriteLine("orders of " + t.Name + ": " + t.Count + ", " + t.Total.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // LINQ to Entities only accepts Skip on an ordered query; ordered by Id, the second
            // customer is Bert.
            Customer second = shop.Customers.OrderBy(c => c.Id).Skip(1).First();
            Console.WriteLine("second customer: " + second.Name);

            // second is tracked by this context, so the next SaveChanges writes its new city along
            // with the delete, and returns 2.
            second.City = "Linz";
            shop.Orders.DeleteObject(shop.Orders.First(o => o.Id == 11));
            Console.WriteLine("updated and deleted: " + shop.SaveChanges());
        }

        using (ShopEntities shop = new ShopEntities(connString))
        {
            // A fresh context reads from the server, so this prints Linz, and the count below
            // prints 2.
            Console.WriteLine("Bert lives in " + shop.Customers.Single(c => c.Name == "Bert").City);
            Console.WriteLine("orders left: " + shop.Orders.Count());
        }
        return 0;
    }

    /// <summary>
    /// The model's tables, made anew through the ADO.NET provider.
    /// </summary>
    private static void CreateTables(string connString)
    {
        using (VeltalinSqlConnection conn = new VeltalinSqlConnection(connString))
        {
            conn.Open();
            // Each drop is tried on its own, so a table missing on the first run, whose drop
            // throws, doesn't stop the other drop.
            foreach (string table in new string[] { "shop_orders", "shop_customers" })
            {
                try
                {
                    Run(conn, "drop table " + table);   // left over from an earlier run
                }
                catch (VeltalinSqlException)
                {
                }
            }
            Run(conn, "create table shop_customers (id integer not null primary key, name varchar(40), city varchar(40))");
            // The server fills placed through its default, which is what the check on order 10
            // looks at.
            Run(conn, "create table shop_orders (id integer not null primary key, customer_id integer not null, total numeric(10,2) not null, placed timestamp default current_timestamp not null)");
        }
    }

    private static void Run(VeltalinSqlConnection conn, string sql)
    {
        using (VeltalinSqlCommand cmd = new VeltalinSqlCommand(sql, conn))
            cmd.ExecuteNonQuery();
    }
}
